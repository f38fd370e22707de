// Stand-in for a TALVOLIA oscilloscope: the instrument model it plays, with the common IEEE 488.2
// commands, the status register and the store of settings that no other part claims.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace ScopeStandIn
{
    /// <summary>One command of a line: its header, whether it asks, its arguments and its block.</summary>
    internal sealed class Command
    {
        public string Header;   // upper case, without the '?'
        public bool IsQuery;
        public string Args;     // as sent, trimmed
        public byte[] Block;

        /// <summary>The arguments split at commas outside quotes, each trimmed.</summary>
        public string[] ArgList { get { return Text.SplitArgs(this.Args); } }
    }

    internal abstract class Instrument
    {
        /// <summary>Event status register bits.</summary>
        protected const int OperationComplete = 1, QueryError = 4, ExecutionError = 16;

        private readonly Dictionary<string, Func<Command, object>> handlers = new Dictionary<string, Func<Command, object>>();
        private readonly HashSet<string> blockCommands = new HashSet<string>();
        private readonly Dictionary<string, object> emptyReplies = new Dictionary<string, object>();
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>();
        private string lastHeader = string.Empty;
        private int esr;

        protected Instrument(string model, int channels)
        {
            this.Model = model;
            this.Channels = channels;
            this.Serial = MakeSerial(model);
            this.Version = "5.10";
            this.On("*IDN?", c => string.Format("TALVOLIA,{0},{1},{2}", this.Model, this.Serial, this.Version));
            this.On("*CLS", c => { this.esr = 0; return null; });
            this.On("*ESR?", c => { var value = this.esr; this.esr = 0; return value.ToString(CultureInfo.InvariantCulture); });
            this.On("*OPC", c => { this.esr |= OperationComplete; return null; });
            this.On("*OPC?", c => "1");
            this.On("*WAI", c => null);
            this.On("*RST", c => { this.settings.Clear(); this.Reset(); return null; });
        }

        public string Model { get; private set; }
        public string Serial { get; private set; }
        public string Version { get; set; }
        public int Channels { get; private set; }

        /// <summary>
        /// The instrument for a model name: DS-53xx, DS-54xx, DS-54xxA, DS-55xx(A), DS-56xx(A),
        /// DS-51xxA, DS-8xxx, CS-8xxx. The last digit of a DS model gives its channel count.
        /// </summary>
        public static Instrument Create(string model)
        {
            var name = (model ?? string.Empty).Trim().ToUpperInvariant();
            var m = Regex.Match(name, @"^DS-5(?<Series>\d)\d(?<Channels>\d)(?<A>A?)B?$");
            if (m.Success)
            {
                int channels = int.Parse(m.Groups["Channels"].Value);
                var series = m.Groups["Series"].Value;
                if (series == "1")
                {
                    return new DS5100A(name);
                }
                if ((channels == 2 || channels == 4) && "3456".Contains(series))
                {
                    return new DS5000(name, channels);
                }
            }
            m = Regex.Match(name, @"^DS-8\d\d(?<Channels>\d)$");
            if (m.Success && (m.Groups["Channels"].Value == "4" || m.Groups["Channels"].Value == "8"))
            {
                return new DS8000(name, int.Parse(m.Groups["Channels"].Value));
            }
            if (Regex.IsMatch(name, @"^CS-8\d\d\d$"))
            {
                return new CS8000(name);
            }
            throw new ArgumentException("Unknown model: " + model
                + " (DS-53xx, DS-54xx, DS-54xxA, DS-55xx, DS-56xx(A), DS-51xxA, DS-8xxx, CS-8xxx)");
        }

        /// <summary>Puts the settings of the model back to their power-on values.</summary>
        protected virtual void Reset()
        {
        }

        /// <summary>Registers the handler of a header such as "C1:VDIV" or "C1:VDIV?".</summary>
        protected void On(string header, Func<Command, object> handler)
        {
            this.handlers[header.ToUpperInvariant()] = handler;
        }

        /// <summary>Registers a query answered by a block; a refused argument gets an empty one.</summary>
        protected void OnBlockReply(string header, Func<Command, object> handler, object empty = null)
        {
            this.On(header, handler);
            this.emptyReplies[header.ToUpperInvariant()] = empty ?? new byte[0];
        }

        /// <summary>Registers a command that is followed by a block.</summary>
        protected void OnBlock(string header, Func<Command, object> handler)
        {
            this.On(header, handler);
            this.blockCommands.Add(header.ToUpperInvariant());
        }

        protected void SetError(int bits)
        {
            this.esr |= bits;
        }

        /// <summary>The value a plain set command stored, or null.</summary>
        protected string GetSetting(string header, string fallback = null)
        {
            string value;
            return this.settings.TryGetValue(header.ToUpperInvariant(), out value) ? value : fallback;
        }

        protected void PutSetting(string header, string value)
        {
            this.settings[header.ToUpperInvariant()] = value;
        }

        public bool TakesBlock(string line)
        {
            var parts = Text.SplitCommands(line);
            if (parts.Count != 1)
            {
                return false;
            }
            var header = parts[0].Split(new[] { ' ', '\t' }, 2)[0].ToUpperInvariant();
            return this.blockCommands.Contains(header);
        }

        /// <summary>Runs each command of a line and gives the replies in order.</summary>
        public List<object> Execute(string line, byte[] block)
        {
            var replies = new List<object>();
            foreach (var part in Text.SplitCommands(line))
            {
                var pieces = part.Trim().Split(new[] { ' ', '\t' }, 2);
                if (pieces[0].Length == 0)
                {
                    continue;
                }
                var command = new Command();
                var header = pieces[0].ToUpperInvariant();
                command.IsQuery = header.EndsWith("?");
                command.Header = header.TrimEnd('?');
                command.Args = pieces.Length > 1 ? pieces[1].Trim() : string.Empty;
                command.Block = block;
                object reply;
                try
                {
                    reply = this.Run(command);
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
                {
                    // A malformed or refused argument: the instrument flags it and, for a query, still
                    // answers, with an empty block where a block is due.
                    object empty;
                    this.esr |= ExecutionError;
                    reply = !command.IsQuery ? null : this.emptyReplies.TryGetValue(command.Header + "?", out empty) ? empty : string.Empty;
                }
                if (reply != null)
                {
                    replies.Add(reply);
                }
            }
            return replies;
        }

        /// <summary>A block that came without a command that takes one is kept with the last command.</summary>
        public void TakeStrayBlock(byte[] block)
        {
            this.PutSetting(this.lastHeader + "#BLOCK", Convert.ToBase64String(block ?? new byte[0]));
        }

        private object Run(Command command)
        {
            Func<Command, object> handler;
            var key = command.IsQuery ? command.Header + "?" : command.Header;
            if (this.handlers.TryGetValue(key, out handler))
            {
                return handler(command);
            }
            if (!command.IsQuery)
            {
                // Any other set command is kept and answered by its query.
                this.lastHeader = command.Header;
                this.settings[command.Header] = command.Args;
                if (command.Block != null)
                {
                    this.settings[command.Header + "#BLOCK"] = Convert.ToBase64String(command.Block);
                }
                return null;
            }
            string value;
            if (this.settings.TryGetValue(command.Header + "#BLOCK", out value))
            {
                return Convert.FromBase64String(value);
            }
            if (this.settings.TryGetValue(command.Header, out value))
            {
                return value;
            }
            this.esr |= QueryError;
            return string.Empty;
        }

        private static string MakeSerial(string model)
        {
            uint hash = 2166136261;
            foreach (var ch in model)
            {
                hash = (hash ^ ch) * 16777619;
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}{1:D6}", model.StartsWith("CS") ? "CS" : "DS", hash % 1000000);
        }
    }

    /// <summary>Text helpers shared by the instrument parts.</summary>
    internal static class Text
    {
        /// <summary>Splits a line at ';' outside double quotes.</summary>
        public static List<string> SplitCommands(string line)
        {
            return Split(line, ';');
        }

        public static string[] SplitArgs(string args)
        {
            if (string.IsNullOrEmpty(args))
            {
                return new string[0];
            }
            return Split(args, ',').ConvertAll(a => a.Trim()).ToArray();
        }

        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            foreach (var ch in text)
            {
                if (ch == '"')
                {
                    quoted = !quoted;
                }
                if (ch == separator && !quoted)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(ch);
                }
            }
            parts.Add(current.ToString());
            return parts;
        }

        /// <summary>"a""b" in quotes gives a"b; text without quotes comes back trimmed.</summary>
        public static string Unquote(string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            }
            return text;
        }

        public static string Quote(string text)
        {
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        private static readonly string Prefixes = "fpnum kMGT";

        /// <summary>
        /// A number with an optional SI prefix and unit: "500mV", "-1.5", "2E-3", "10k".
        /// </summary>
        public static double ParseNumber(string text)
        {
            var m = Regex.Match(text.Trim(), @"^x?(?<Num>[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?)\s*(?<Prefix>[fpnumkMGT]?)");
            if (!m.Success)
            {
                throw new FormatException("Not a number: " + text);
            }
            double value = double.Parse(m.Groups["Num"].Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            var prefix = m.Groups["Prefix"].Value;
            if (prefix.Length == 1)
            {
                // "m" followed by nothing but a unit is milli; a bare "M" is mega.
                value *= Math.Pow(10, 3 * (Prefixes.IndexOf(prefix[0]) - 5));
            }
            return value;
        }

        /// <summary>A value with an SI prefix and a unit, three significant digits: 0.0005, "V" gives "500uV".</summary>
        public static string FormatNumber(double value, string unit)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
            {
                return "0" + unit;
            }
            int exponent = (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3);
            exponent = Math.Max(-5, Math.Min(4, exponent));
            double scaled = value / Math.Pow(10, 3 * exponent);
            scaled = Math.Round(scaled, 3);
            if (Math.Abs(scaled) >= 1000 && exponent < 4)
            {
                scaled /= 1000;
                exponent++;
            }
            var prefix = exponent == 0 ? string.Empty : Prefixes[exponent + 5].ToString();
            return scaled.ToString("0.###", CultureInfo.InvariantCulture) + prefix + unit;
        }

        public static string Plain(double value)
        {
            return value.ToString("G6", CultureInfo.InvariantCulture);
        }
    }
}
