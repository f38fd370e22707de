namespace Controller.DS5600
{
    /// <summary>
    /// Offline display values.
    /// </summary>
    public class DisplaySetup : ISetup
    {
        public DisplayType Type { get; set; }
    }

    /// <summary>
    /// The sample bank of each channel, as the waveform file holds it.
    /// </summary>
    public class WaveformSetup : ISetup
    {
        public byte[] Channel1 { get; set; }
        public byte[] Channel2 { get; set; }
        public byte[] Channel3 { get; set; }
        public byte[] Channel4 { get; set; }
    }
}
