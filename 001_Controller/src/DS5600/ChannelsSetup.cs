/*
 * Holds up to four stored ChannelSetup objects. Only Channel1 and Channel2 are created here.
 * Channel3 and Channel4 stay null until DS5600Setup.NumChannels is set to 4. Explicit IChannels
 * members expose each channel as IChannel, marked to expand in property grids, while the public
 * typed properties serve direct access.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Controller.DS5600
{
    public class ChannelsSetup : IChannels, ISetup
    {
        public ChannelsSetup()
        {
            Channel1 = new ChannelSetup();
            Channel2 = new ChannelSetup();
        }

        [Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
        IChannel IChannels.Channel1 { get { return Channel1; } }
        public ChannelSetup Channel1 { get; set; }
        [Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
        IChannel IChannels.Channel2 { get { return Channel2; } }
        public ChannelSetup Channel2 { get; set; }
        [Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
        IChannel IChannels.Channel3 { get { return Channel3; } }
        public ChannelSetup Channel3 { get; set; }
        [Category("Channels"), TypeConverter(typeof(ExpandableObjectConverter))]
        IChannel IChannels.Channel4 { get { return Channel4; } }
        public ChannelSetup Channel4 { get; set; }
    }
}
