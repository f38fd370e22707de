/*
 * Let live driver groups and their offline setups stand in for each other: Acquire and
 * AcquireSetup both implement IAcquire, and ChannelsSetup implements IChannels.
 */
namespace Controller.DS5100A
{
    /// <summary>
    /// A DS-51xx, live or as an offline setup: its groups of settings.
    /// </summary>
    public interface IDS5100A
    {
        ISystem System { get; }
        IAcquire Acquire { get; }
        IDisplay Display { get; }
        IChannels Channels { get; }
        ITimebase Timebase { get; }
        ITrigger Trigger { get; }
        IWaveform Waveform { get; }
        IMeasure Measure { get; }
        IStorage Storage { get; }
    }

    public interface ISystem
    {
        string Model { get; }
    }

    public interface IChannels
    {
        /// <summary>
        /// Only Channel1 and Channel2 are named, which ChannelsSetup fills at construction.
        /// </summary>
        IChannel Channel1 { get; }
        IChannel Channel2 { get; }
    }

    /// <summary>
    /// The trigger values that the trigger views (TriggerSettings) show.
    /// </summary>
    public interface ITrigger
    {
        /// <summary>
        /// Status can only be read; the other trigger values can also be set through this
        /// interface.
        /// </summary>
        TRIGSTATUS Status { get; }
        TRIGSLOPE Slope { get; set; }
        TRIGPULSEMODE PulseMode { get; set; }
        decimal Width { get; set; }
        TRIGVIDEOMODE VideoMode { get; set; }
        TRIGVIDEOPOLARITY Polarity { get; set; }
        TRIGVIDEOSTANDARD Standard { get; set; }
        int Line { get; set; }
    }

    /// <summary>
    /// Empty interfaces that only mark which group a type stands for.
    /// </summary>
    public interface IAcquire { }
    public interface IDisplay { }
    public interface IChannel { }
    public interface IFFT { }
    public interface IMath { }
    public interface ITimebase { }
    public interface IWaveform { }
    public interface IMeasure { }
    public interface IStorage { }
}
