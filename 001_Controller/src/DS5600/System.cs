/*
 * Wraps instrument-wide identification and run-control commands. The constructor maps each action
 * name to a CommandInfo, and each public action method issues its command by calling GetValue with
 * that name. Serial and Version are parsed from the "*IDN?" reply with DS5600.RegexPattern, while
 * Model comes straight from DSO.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Properties;

namespace Controller.DS5600
{
    public class System : PropertyContainerDS5600, ISetup
    {
        public System(DS5600 instrument)
            : base(instrument, "")
        {
            // An empty prefix is shared by every entry. The query forms chain *OPC?, which under
            // IEEE 488.2 answers only once pending operations have completed.
            string syscmd = string.Empty;
            this.Properties = new Dictionary<string, CommandInfo>()
            {
                { "*IDN?", new CommandInfo(syscmd, string.Empty, "*IDN?") },
                { "*RST", new CommandInfo(syscmd, "*RST", "*RST;*OPC?") },
                { "AutoSetup", new CommandInfo(syscmd, "ASET", "ASET;*OPC?") },
                { "Auto", new CommandInfo(syscmd, "TRMD AUTO", "TRMD AUTO;*OPC?") },
                { "Normal", new CommandInfo(syscmd, "TRMD NORMAL", "TRMD NORMAL;*OPC?") },
                { "Single", new CommandInfo(syscmd, "*TRG", "TRMD SINGLE;*OPC?") },
                { "Stop", new CommandInfo(syscmd, "STOP", "STOP;*OPC?") },
            };
        }
        
        /// <summary>
        /// Returns the named group from the identification reply, or an empty string when the reply
        /// does not match. A group name that the pattern lacks also yields an empty Value.
        /// </summary>
        private string GetInfoFromIDN(string name)
        {
            var idn = GetValue("*IDN?");
            var regex = new Regex(DS5600.RegexPattern);
            var mc = regex.Match(idn);
            if (mc.Success)
                return mc.Groups[name].Value;
            return string.Empty;
        }

        public string Model
        {
            get
            {
                return this.DSO.Model;
            }
        }

        [Hidden]
        public string Serial
        {
            get
            {
                return GetInfoFromIDN("Serial");
            }
        }

        [Hidden]
        public string Version
        {
            get
            {
                return GetInfoFromIDN("Version");
            }
        }

        [Editable]
        public void Reset()
        {
            this.GetValue("*RST");
        }

        [Editable]
        public void Auto()
        {
            this.GetValue("Auto");
        }

        [Editable]
        public void Normal()
        {
            this.GetValue("Normal");
        }

        [Editable]
        public void Single()
        {
            this.GetValue("Single");
        }

        [Editable]
        public void Stop()
        {
            this.GetValue("Stop");
        }

        [Editable]
        public void AutoSetup()
        {
            this.GetValue("AutoSetup");
        }
    }
}
