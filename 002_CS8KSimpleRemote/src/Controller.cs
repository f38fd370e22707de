/*
 * Declares a connection-state enum and a file-type filter enum whose members each pair a display
 * label with a parameter keyword.
 */
using Common;

namespace CS8KSimpleRemote
{
    public enum Connectability
    {
        /// <summary>
        /// As the first member, this is the default value 0 of an uninitialized Connectability.
        /// </summary>
        UNKNOWN,
        VALID,
        INVALID
    }
    public enum FILE_FILTER { [Text("All (*.*)"), Parameter("FILE")] ALL, [Text("Image (*.png,*.bmp,*.jpg,*.jpeg)"), Parameter("IMAGE")] IMAGE, [Text("BMP (*.bmp)"), Parameter("BMP")] BMP, [Text("PNG (*.png)"), Parameter("PNG")] PNG, [Text("JPG (*.jpg,*.jpeg)"), Parameter("JPG")] JPG, [Text("Waveform (*.ctw)"), Parameter("CTW")]CTW, [Text("Template (*.ctt)"), Parameter("CTT")] CTT, [Text("CSV (*.csv)"), Parameter("CSV")]CSV, [Text("Text (*.csv,*.txt,*.text)"), Parameter("TEXT")] TEXT };
}
