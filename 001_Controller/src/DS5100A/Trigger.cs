/*
 * Maps trigger properties onto :TRIGger commands by name through a table of command formats, and
 * converts each value to and from text with the matching *_Info helper. Source, Level, Sweep and
 * Coupling put the current mode's word into their command path, so each access to them first reads
 * Mode. The pulse, video and slope properties always address their own subsystem, whatever the
 * mode. Settings builds a view object chosen by Mode.
 */
using System.Collections.Generic;

namespace Controller.DS5100A
{
    /// <summary>
    /// Trigger settings. Source, level, sweep and coupling belong to the current trigger mode
    /// (":TRIGger:EDGE:SOURce" ...); Settings gives the view of the mode's own values.
    /// </summary>
    public class Trigger : PropertyContainer, ITrigger, ISetup
    {
        public Trigger(TestInstrument instrument)
            : base(instrument)
        {
            // Every entry starts with this root. In a format with two slots, {0} takes the mode
            // word and {1} the value: if the mode word were EDGE and Level 0.5, the set text would
            // be ":TRIGger:EDGE:LEVel 5E-1".
            string root = ":TRIGger";
            // Entries with one slot take only the value. Status has an empty set format because it
            // is only ever queried.
            Properties = new Dictionary<string, CommandInfo>
            {
                { "Mode", new CommandInfo(root, ":MODE {0}", ":MODE?") },
                { "Source", new CommandInfo(root, ":{0}:SOURce {1}", ":{0}:SOURce?") },
                { "Level", new CommandInfo(root, ":{0}:LEVel {1}", ":{0}:LEVel?") },
                { "Sweep", new CommandInfo(root, ":{0}:SWEep {1}", ":{0}:SWEep?") },
                { "Coupling", new CommandInfo(root, ":{0}:COUPling {1}", ":{0}:COUPling?") },
                { "HoldOff", new CommandInfo(root, ":HOLDoff {0}", ":HOLDoff?") },
                { "Status", new CommandInfo(root, string.Empty, ":STATus?") },
                { "Slope", new CommandInfo(root, ":EDGE:SLOPe {0}", ":EDGE:SLOPe?") },
                { "PulseMode", new CommandInfo(root, ":PULSe:MODE {0}", ":PULSe:MODE?") },
                { "Width", new CommandInfo(root, ":PULSe:WIDTh {0}", ":PULSe:WIDTh?") },
                { "VideoMode", new CommandInfo(root, ":VIDEO:MODE {0}", ":VIDEO:MODE?") },
                { "Polarity", new CommandInfo(root, ":VIDEO:POLarity {0}", ":VIDEO:POLarity?") },
                { "Standard", new CommandInfo(root, ":VIDEO:STANdard {0}", ":VIDEO:STANdard?") },
                { "Line", new CommandInfo(root, ":VIDEO:LINE {0}", ":VIDEO:LINE?") },
            };
        }

        /// <summary>
        /// Turns the current Mode back into its command word for the {0} slot. It reads Mode on
        /// every use, so if Mode changes between two accesses, they go to different subsystems.
        /// </summary>
        private string ModeText
        {
            get { return TRIGMODE_Info.ToString(Mode); }
        }

        [Editable]
        public TRIGMODE Mode
        {
            get { return TRIGMODE_Info.FromString(GetValue("Mode")); }
            // Setting Mode changes which subsystem Source, Level, Sweep and Coupling address, and
            // which view Settings returns.
            set { SetValue("Mode", TRIGMODE_Info.ToString(value)); }
        }
        [Editable]
        public TRIGSOURCE Source
        {
            // ModeText fills the {0} of ":{0}:SOURce", so the source is read and written for the
            // current mode only.
            get { return TRIGSOURCE_Info.FromString(GetValue("Source", ModeText)); }
            set { SetValue("Source", ModeText, TRIGSOURCE_Info.ToString(value)); }
        }
        [Editable, Unit("V")]
        public decimal Level
        {
            // DecimalInfo parses in invariant culture, returns decimal.MaxValue for a reply that
            // is no number, and writes 0.25 as "2.5E-1".
            get { return DecimalInfo.FromString(GetValue("Level", ModeText)); }
            set { SetValue("Level", ModeText, DecimalInfo.ToString(value)); }
        }
        [Editable]
        public TRIGSWEEP Sweep
        {
            get { return TRIGSWEEP_Info.FromString(GetValue("Sweep", ModeText)); }
            set { SetValue("Sweep", ModeText, TRIGSWEEP_Info.ToString(value)); }
        }
        [Editable]
        public TRIGCOUPLING Coupling
        {
            get { return TRIGCOUPLING_Info.FromString(GetValue("Coupling", ModeText)); }
            set { SetValue("Coupling", ModeText, TRIGCOUPLING_Info.ToString(value)); }
        }
        [Editable, Unit("s")]
        public decimal HoldOff
        {
            get { return DecimalInfo.FromString(GetValue("HoldOff")); }
            set { SetValue("HoldOff", DecimalInfo.ToString(value)); }
        }
        /// <summary>
        /// Read-only, matching the empty set format of its entry.
        /// </summary>
        public TRIGSTATUS Status
        {
            get { return TRIGSTATUS_Info.FromString(GetValue("Status")); }
        }
        /// <summary>
        /// Slope and the properties below name their subsystem in the command itself, so they do
        /// not depend on Mode.
        /// </summary>
        [Hidden]
        public TRIGSLOPE Slope
        {
            get { return TRIGSLOPE_Info.FromString(GetValue("Slope")); }
            set { SetValue("Slope", TRIGSLOPE_Info.ToString(value)); }
        }
        [Hidden]
        public TRIGPULSEMODE PulseMode
        {
            get { return TRIGPULSEMODE_Info.FromString(GetValue("PulseMode")); }
            set { SetValue("PulseMode", TRIGPULSEMODE_Info.ToString(value)); }
        }
        [Hidden, Unit("s")]
        public decimal Width
        {
            get { return DecimalInfo.FromString(GetValue("Width")); }
            set { SetValue("Width", DecimalInfo.ToString(value)); }
        }
        [Hidden]
        public TRIGVIDEOMODE VideoMode
        {
            get { return TRIGVIDEOMODE_Info.FromString(GetValue("VideoMode")); }
            set { SetValue("VideoMode", TRIGVIDEOMODE_Info.ToString(value)); }
        }
        [Hidden]
        public TRIGVIDEOPOLARITY Polarity
        {
            get { return TRIGVIDEOPOLARITY_Info.FromString(GetValue("Polarity")); }
            set { SetValue("Polarity", TRIGVIDEOPOLARITY_Info.ToString(value)); }
        }
        [Hidden]
        public TRIGVIDEOSTANDARD Standard
        {
            get { return TRIGVIDEOSTANDARD_Info.FromString(GetValue("Standard")); }
            set { SetValue("Standard", TRIGVIDEOSTANDARD_Info.ToString(value)); }
        }
        [Hidden]
        public int Line
        {
            // IntInfo parses through DecimalInfo and truncates, so "1.7" gives 1 and a reply that
            // is no number gives int.MaxValue.
            get { return IntInfo.FromString(GetValue("Line")); }
            set { SetValue("Line", IntInfo.ToString(value)); }
        }

        /// <summary>
        /// The editable view of the current mode's values.
        /// </summary>
        public TriggerSettings Settings
        {
            get
            {
                // A new view is built on each read. Any mode other than Pulse or Video gets the
                // edge view.
                switch (Mode)
                {
                    case TRIGMODE.Pulse: return new PulseTrigger(this);
                    case TRIGMODE.Video: return new VideoTrigger(this);
                    default: return new EdgeTrigger(this);
                }
            }
        }
    }
}
