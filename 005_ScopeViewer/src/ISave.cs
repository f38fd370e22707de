/*
 * Declares the enums and interfaces shared across the viewer: file saving, image export and the
 * members each scope implementation provides. IScope extends ISetup with timestamp, readout and
 * note data, plus CSV export, image rendering and cursor handling. The export and drawing methods
 * report success through their bool result and hand back an icon and text through out parameters.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Controller;

namespace ScopeViewer
{
    public enum Indent { None, Level1, Level2 }
    public enum DrawType { None, Cursors, All}
    public enum EditType { None, Remove, MoveUp, MoveDown }
    public enum RemoteInterfaces { None, USB, COM, TCP }
    /// <summary>
    /// Interface file save
    /// </summary>
    public interface ISave
    {
        void Save(bool saveas);
        bool Changed { get; }
        String Path { get; }
    }

    public interface IExportImage
    {
        Bitmap DrawToBitmap();

        void ExportImage(string filename, ImageFormat format);
    }

    /// <summary>
    /// Interface to use with Scopes
    /// </summary>
    public interface IScope : ISetup
    {
        void UpgradeSetup();
        ArgbSetup ArgbSetup { get; set; }
        [Hidden] DateTime TimeStamp { get; set; }
        String[][] Readout { get; set; }
        string Note { get; set; }

        /// <summary>
        /// Generate a CSV file
        /// </summary>
        bool ExportCsv(String path, out String text, out MessageBoxIcon icon);

        /// <summary>
        /// Generate a Image file to display
        /// </summary>
        bool DrawImage(out Image image, out MessageBoxIcon icon, out String message, DrawType drawAll);

        /// <summary>
        /// Returns the action to run for the pointer position e within a drawing of the given size.
        /// CursorSetup.Empty is a matching no-op.
        /// </summary>
        Action<Point> ActionCursor(Point e, Size size);
        Cursor SetCursor(Point e);
    }
}
