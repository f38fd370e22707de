using System.Collections.Generic;
using Controller.RemoteInterfaces;

namespace Controller.DS5400
{
    /// <summary>
    /// Driver of the DS-54xx: channels, acquisition, time base, display, cursors and edge trigger.
    /// </summary>
    public class DS5400 : DS5000
    {
        internal DS5400(RemoteInterface remoteInterface)
            : base(remoteInterface, @"DS-54\d(?<Channels>\d)", "DS-54")
        {
        }

        protected override void InitProperties(int numChannels)
        {
            Channels = new Channels(this, numChannels);
            Acquisition = new Acquisition(this);
            Horizontal = new Horizontal(this);
            Display = new Display(this);
            Cursors = new Cursors(this);
            Trigger = new EdgeTriggerBase(this);
        }

        public Channels Channels { get; private set; }
        public Acquisition Acquisition { get; private set; }
        public Horizontal Horizontal { get; private set; }
        public Display Display { get; private set; }
        public Cursors Cursors { get; private set; }
        public EdgeTriggerBase Trigger { get; private set; }

        /// <summary>
        /// The offline setup also gets the display type.
        /// </summary>
        public override bool GetSetup(ISetup setup)
        {
            base.GetSetup(setup);
            if (setup is DS5400Setup)
            {
                ((DS5400Setup)setup).Display.Type = Display.Type;
            }
            return true;
        }
    }

    public class PropertyContainerDS5400 : PropertyContainerDS5000<DS5400>
    {
        public PropertyContainerDS5400(DS5400 instrument, string category)
            : base(instrument, category)
        {
        }
    }

    /// <summary>
    /// The channels; with two channels, Channel3 and Channel4 stay null.
    /// </summary>
    public class Channels : ChannelsDS5000<DS5400, Channel>, ISetup
    {
        public Channels(DS5400 instrument, int numChannels)
            : base(instrument, numChannels, index => new Channel(instrument, index))
        {
        }
    }

    /// <summary>
    /// Commands of the trigger settings.
    /// </summary>
    public class TriggerBase : PropertyContainerDS5400
    {
        public TriggerBase(DS5400 instrument, string category)
            : base(instrument, category)
        {
            Properties = new Dictionary<string, CommandInfo>
            {
                { "Source", new CommandInfo("TSRC {0}", "TSRC?") },
                { "Holdoff", new CommandInfo("THTM {0}", "THTM?") },
            };
        }

        [Editable]
        public virtual TriggerSource Source { get { return EnumAttribute.Parse<TriggerSource>(DSO.GetString("Trigger", "Source")); } set { SetValue("Source", EnumAttribute.ToString(value)); } }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
