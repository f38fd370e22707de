namespace Controller.DS5400
{
    // The words are the ones the instrument takes in its commands and writes in its setup text.

    [Enum(new[] { "On", "Off" })]
    public enum ON_OFF
    {
        On,
        Off,
    }

    [Enum(new[] { "YT", "XY" })]
    public enum DisplayType
    {
        YT,
        XY,
    }

    /// <summary>
    /// Probe ratio; Auto stands for the probe the instrument detects itself (Auto Probe).
    /// </summary>
    [Enum(new[] { "Auto", "1:1", "5:1", "10:1", "20:1", "50:1", "100:1", "200:1", "500:1", "1000:1", "2000:1" })]
    public enum Probe
    {
        Auto,
        x1,
        _5,
        _10,
        _20,
        _50,
        _100,
        _200,
        _500,
        _1000,
        _2000,
    }

    public class ChannelSetup : ChannelSetupBase<ON_OFF, Probe> { }
    public class ChannelsSetup : ChannelsSetupBase<ChannelSetup> { }
    public class TimebaseSetup : TimebaseSetupBase { }
    public class WaveformSetup : WaveformSetupBase { }
    public class DisplaySetup : ISetup { public DisplayType Type { get; set; } }

    /// <summary>
    /// Offline copy of a DS-54xx: its setup and waveforms from a waveform file.
    /// </summary>
    public class DS5400Setup : DS5000Setup<ChannelsSetup, ChannelSetup, TimebaseSetup, WaveformSetup, DisplaySetup> { }

    /// <summary>
    /// Screen image of a DS-54xx.
    /// </summary>
    public class DS5400Copy : DS5000Copy
    {
        public DS5400Copy(string model) : base(model) { }
    }
}
