/*
 * Driver of the DS-54xxA. The base class matches the *IDN? reply against the model pattern given
 * here, and only on a match calls InitProperties with the channel count, so the groups of settings
 * stay null until then. GetSetup lets the base read the instrument into the setup first, then adds
 * the display type for this model's offline setup.
 */
using Controller.RemoteInterfaces;

namespace Controller.DS5400A
{
    /// <summary>
    /// Driver of the DS-54xxA: channels, acquisition, time base, display and cursors.
    /// </summary>
    public class DS5400A : DS5000
    {
        /// <summary>
        /// The last digit before "A" gives the channel count ("DS-5424A" gives 4). A recalled setup
        /// must hold "ModelName = TALVOLIA DS-54".
        /// </summary>
        internal DS5400A(RemoteInterface remoteInterface)
            : base(remoteInterface, @"DS-54\d(?<Channels>\d)A", "DS-54")
        {
        }

        protected override void InitProperties(int numChannels)
        {
            Channels = new Channels(this, numChannels);
            Acquisition = new Acquisition(this);
            Horizontal = new Horizontal(this);
            Display = new Display(this);
            Cursors = new Cursors(this);
        }

        public Channels Channels { get; private set; }
        public Acquisition Acquisition { get; private set; }
        public Horizontal Horizontal { get; private set; }
        public Display Display { get; private set; }
        public Cursors Cursors { get; private set; }

        /// <summary>
        /// The offline setup also gets the display type.
        /// </summary>
        public override bool GetSetup(ISetup setup)
        {
            base.GetSetup(setup);
            // This runs after the base call has renewed the setup rows.
            if (setup is DS5400ASetup)
            {
                ((DS5400ASetup)setup).Display.Type = Display.Type;
            }
            return true;
        }
    }

    public class PropertyContainerDS5400A : PropertyContainerDS5000<DS5400A>
    {
        public PropertyContainerDS5400A(DS5400A instrument, string category)
            : base(instrument, category)
        {
        }
    }

    /// <summary>
    /// The channels; with two channels, Channel3 and Channel4 stay null.
    /// </summary>
    public class Channels : ChannelsDS5000<DS5400A, Channel>, ISetup
    {
        /// <summary>
        /// ChannelsDS5000 passes zero-based indices: 0 and 1, plus 2 and 3 with four channels.
        /// </summary>
        public Channels(DS5400A instrument, int numChannels)
            : base(instrument, numChannels, index => new Channel(instrument, index))
        {
        }
    }
}
