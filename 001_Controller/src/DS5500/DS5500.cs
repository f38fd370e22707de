using System.Collections.Generic;
using Controller.RemoteInterfaces;

namespace Controller.DS5500
{
    /// <summary>
    /// Driver of the DS-55xx: display, time base and edge trigger.
    /// </summary>
    public class DS5500 : DS5000
    {
        internal DS5500(RemoteInterface remoteInterface)
            : base(remoteInterface, @"DS-55\d(?<Channels>\d)A*", "DS-55")
        {
        }

        protected override void InitProperties(int numChannels)
        {
            Display = new Display(this);
            Horizontal = new Horizontal(this);
            Trigger = new EdgeTriggerBase(this);
        }

        public Display Display { get; private set; }
        public Horizontal Horizontal { get; private set; }
        public EdgeTriggerBase Trigger { get; private set; }

        /// <summary>
        /// The offline setup also gets the display type.
        /// </summary>
        public override bool GetSetup(ISetup setup)
        {
            base.GetSetup(setup);
            if (setup is DS5500Setup)
            {
                ((DS5500Setup)setup).Display.Type = Display.Type;
            }
            return true;
        }
    }

    public class PropertyContainerDS5500 : PropertyContainerDS5000<DS5500>
    {
        public PropertyContainerDS5500(DS5500 instrument, string category)
            : base(instrument, category)
        {
        }
    }

    /// <summary>
    /// Commands of the trigger settings.
    /// </summary>
    public class TriggerBase : PropertyContainerDS5500
    {
        public TriggerBase(DS5500 instrument, string category)
            : base(instrument, category)
        {
            Properties = new Dictionary<string, CommandInfo>
            {
                { "Holdoff", new CommandInfo("THTM {0}", "THTM?") },
            };
        }

        public override string ToString()
        {
            return string.Empty;
        }
    }
}
