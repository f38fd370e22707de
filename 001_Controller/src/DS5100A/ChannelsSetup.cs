/*
 * Holds two offline channel setups made at construction; the explicit IChannels members hand back
 * the same objects as the public properties.
 */
namespace Controller.DS5100A
{
    public class ChannelsSetup : IChannels, ISetup
    {
        public ChannelsSetup()
        {
            Channel1 = new ChannelSetup();
            Channel2 = new ChannelSetup();
        }

        IChannel IChannels.Channel1 { get { return Channel1; } }
        public ChannelSetup Channel1 { get; set; }
        IChannel IChannels.Channel2 { get { return Channel2; } }
        public ChannelSetup Channel2 { get; set; }
    }
}
