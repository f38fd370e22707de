namespace Controller.DS5400A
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
        Yt,
        XY,
    }

    /// <summary>
    /// Probe ratio; PROBEAUTO stands for the probe the instrument detects itself (Auto Probe).
    /// </summary>
    [Enum(new[] { "Auto", "1:1", "5:1", "10:1", "20:1", "50:1", "100:1", "200:1", "500:1", "1000:1", "2000:1" })]
    public enum Probe
    {
        PROBEAUTO,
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
    /// Offline copy of a DS-54xxA: its setup and waveforms from a waveform file.
    /// </summary>
    public class DS5400ASetup : DS5000Setup<ChannelsSetup, ChannelSetup, TimebaseSetup, WaveformSetup, DisplaySetup> { }

    /// <summary>
    /// Screen image of a DS-54xxA.
    /// </summary>
    public class DS5400ACopy : DS5000Copy
    {
        public DS5400ACopy(string model) : base(model) { }
    }
}
