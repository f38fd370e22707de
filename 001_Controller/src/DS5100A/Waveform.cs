/*
 * Reads each channel's screen waveform as bytes with a :WAVeform:DATA? query. WaveformSetup holds
 * the same two arrays for an offline setup.
 */
namespace Controller.DS5100A
{
    /// <summary>
    /// The screen's waveform of each channel, as bytes (a length-prefixed reply of :WAVeform:DATA?).
    /// </summary>
    public class Waveform : PropertyContainer, IWaveform, ISetup
    {
        public Waveform(TestInstrument instrument)
            : base(instrument)
        {
        }

        [Hidden]
        public byte[] Channel1 { get { return GetData(WAVESOURCE.Channel1); } }

        [Hidden]
        public byte[] Channel2 { get { return GetData(WAVESOURCE.Channel2); } }

        private byte[] GetData(WAVESOURCE source)
        {
            // The reply goes into a fixed 1024-byte buffer, and Array.Resize then cuts it to the
            // length that SendQuery reports.
            byte[] buffer = new byte[1024];
            int length;
            if (!Instrument.SendQuery(":WAVeform:DATA? " + WAVESOURCE_Info.ToString(source), buffer, out length))
            {
                // A failed query gives null, not an empty array.
                return null;
            }
            global::System.Array.Resize(ref buffer, length);
            return buffer;
        }
    }

    public class WaveformSetup : IWaveform, ISetup
    {
        public byte[] Channel1 { get; set; }
        public byte[] Channel2 { get; set; }
    }
}
