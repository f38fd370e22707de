/*
 * Driver for DS-53 models that builds only the display and cursor containers. GetSetup adds the
 * live display type to an offline DS5300Setup after the common setup is read.
 * PropertyContainerDS5300 gives containers a DS5300-typed instrument.
 */
using Controller.RemoteInterfaces;

namespace Controller.DS5300
{
    /// <summary>
    /// Driver of the DS-53xx: display and cursors.
    /// </summary>
    public class DS5300 : DS5000
    {
        /// <summary>
        /// The named group Channels captures the second digit after "DS-53", for example "4" in
        /// "DS-5304".
        /// </summary>
        internal DS5300(RemoteInterface remoteInterface)
            : base(remoteInterface, @"DS-53\d(?<Channels>\d)", "DS-53")
        {
        }

        protected override void InitProperties(int numChannels)
        {
            Display = new Display(this);
            Cursors = new Cursors(this);
        }

        public Display Display { get; private set; }
        public Cursors Cursors { get; private set; }

        /// <summary>
        /// The offline setup also gets the display type.
        /// </summary>
        public override bool GetSetup(ISetup setup)
        {
            base.GetSetup(setup);
            if (setup is DS5300Setup)
            {
                ((DS5300Setup)setup).Display.Type = Display.Type;
            }
            // Returns true whatever base.GetSetup returned.
            return true;
        }
    }

    public class PropertyContainerDS5300 : PropertyContainerDS5000<DS5300>
    {
        public PropertyContainerDS5300(DS5300 instrument, string category)
            : base(instrument, category)
        {
        }
    }
}
