using System.Collections.Generic;
using System.Globalization;

namespace Controller
{
    /// <summary>
    /// A group of settings that an instrument reads and sets by commands: Properties names, for
    /// each key, the command that sets it and the query that reads it.
    /// </summary>
    public class PropertyContainer : PropertyContainerBase
    {
        public PropertyContainer(TestInstrument instrument)
        {
            Instrument = instrument;
            Properties = new Dictionary<string, CommandInfo>();
        }

        protected TestInstrument Instrument { get; private set; }

        protected Dictionary<string, CommandInfo> Properties { get; set; }

        /// <summary>
        /// Sends the key's query (its root and its query text, with args put in for {0}, {1} ...)
        /// and returns the reply; an empty string when the key has no query or no reply came.
        /// </summary>
        protected string GetValue(string key, params object[] args)
        {
            CommandInfo info = Properties[key];
            string response = string.Empty;
            if (!string.IsNullOrEmpty(info.Get))
            {
                Instrument.SendQuery(info.Root + string.Format(CultureInfo.InvariantCulture, info.Get, args), out response);
            }
            return response;
        }

        /// <summary>
        /// Sends the key's command with args put in for {0}, {1} ...; false when the key has no
        /// command or the sending failed.
        /// </summary>
        protected bool SetValue(string key, params object[] args)
        {
            CommandInfo info = Properties[key];
            return !string.IsNullOrEmpty(info.Set)
                && Instrument.SendCommand(info.Root + string.Format(CultureInfo.InvariantCulture, info.Set, args));
        }

        /// <summary>
        /// A command and a query that share a root, such as ":CHANnel1" + ":SCALe {0}".
        /// </summary>
        public class CommandInfo
        {
            public CommandInfo(string root, string set, string get)
            {
                Root = root;
                Set = set;
                Get = get;
            }

            public CommandInfo(string set, string get)
                : this(string.Empty, set, get)
            {
            }

            public string Root { get; private set; }
            public string Set { get; private set; }
            public string Get { get; private set; }
        }
    }
}
