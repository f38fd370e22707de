namespace Controller.DS5600
{
    /// <summary>
    /// A DS-56xx, live or as an offline setup.
    /// </summary>
    public interface IDS5600
    {
    }

    public interface IChannels
    {
        IChannel Channel1 { get; }
        IChannel Channel2 { get; }
        IChannel Channel3 { get; }
        IChannel Channel4 { get; }
    }

    public interface IChannel
    {
    }

    public interface ITimebase
    {
    }
}
