/*
 * Acquire reads and writes the acquisition type and mode on the instrument, turning enum values
 * into command words and back through ACQTYPE_Info and ACQMODE_Info; AcquireSetup keeps the same
 * two values offline, and both serve as IAcquire.
 */
using System.Collections.Generic;

namespace Controller.DS5100A
{
    /// <summary>
    /// Acquisition type and mode.
    /// </summary>
    public class Acquire : PropertyContainer, IAcquire, ISetup
    {
        public Acquire(TestInstrument instrument)
            : base(instrument)
        {
            // Each entry gets this root along with its own command and query.
            string root = ":ACQuire";
            Properties = new Dictionary<string, CommandInfo>
            {
                { "Type", new CommandInfo(root, ":TYPE {0}", ":TYPE?") },
                { "Mode", new CommandInfo(root, ":MODE {0}", ":MODE?") },
            };
        }

        [Editable]
        public ACQTYPE Type
        {
            get { return ACQTYPE_Info.FromString(GetValue("Type")); }
            set { SetValue("Type", ACQTYPE_Info.ToString(value)); }
        }

        [Editable]
        public ACQMODE Mode
        {
            get { return ACQMODE_Info.FromString(GetValue("Mode")); }
            set { SetValue("Mode", ACQMODE_Info.ToString(value)); }
        }
    }

    public class AcquireSetup : IAcquire, ISetup
    {
        public ACQTYPE Type { get; set; }
        public ACQMODE Mode { get; set; }
    }
}
