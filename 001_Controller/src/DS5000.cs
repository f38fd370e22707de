using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Controller.RemoteInterfaces;

namespace Controller
{
    /// <summary>
    /// What the DS-53xx, DS-54xx, DS-54xxA and DS-55xx drivers share, as the DS-56xx driver does it:
    /// the check of the identity, the setup text ($$SET?) kept as rows that the settings are read
    /// from, the waveform file ($$WFM?), the screen image (TSCRN? PNG), and saving and recalling a
    /// setup ($$SET).
    /// </summary>
    public abstract class DS5000 : TestInstrument, ISetup, IHardCopy, ISaveRecallSetup
    {
        private readonly Regex identity;
        private readonly string series;
        private readonly List<string> rows = new List<string>();
        private readonly Dictionary<string, int> indices = new Dictionary<string, int>();

        /// <param name="model">The model in the *IDN? reply, with its group Channels, e.g. @"DS-53\d(?&lt;Channels&gt;\d)".</param>
        /// <param name="series">The start of the model name, e.g. "DS-53".</param>
        internal DS5000(RemoteInterface remoteInterface, string model, string series)
        {
            // The list of enum names to remove is static; it would otherwise carry over from another instrument.
            EnumAttribute.NamesToBeRemoved.Clear();
            this.identity = new Regex(@"(?<Manufacturer>TALVOLIA),(?<Model>" + model + @"),(?<Serial>[^,]+),(?<Version>[^,]+)");
            this.series = series;
            RemoteInterface = remoteInterface;
        }

        /// <summary>
        /// Creates the groups of settings once the number of channels is known.
        /// </summary>
        protected abstract void InitProperties(int numChannels);

        /// <summary>
        /// Opens the interface, asks the identity and closes it again; true when it is one of this
        /// driver's models.
        /// </summary>
        internal override bool CheckDevice()
        {
            if (RemoteInterface != null && RemoteInterface.Open())
            {
                try
                {
                    string result;
                    RemoteInterface.SendQuery("*IDN?", out result);
                    Match match = identity.Match(result);
                    if (match.Success)
                    {
                        Model = match.Groups["Model"].Value;
                        NumChannels = int.Parse(match.Groups["Channels"].Value);
                        InitProperties(NumChannels);
                        return true;
                    }
                }
                finally
                {
                    RemoteInterface.Close(CloseReason.CheckDevice);
                }
            }
            return false;
        }

        [Hidden]
        public string Model { get; private set; }
        [Hidden]
        public int NumChannels { get; private set; }

        [Hidden]
        public static Functions Functions
        {
            get
            {
                return Functions.HardCopy | Functions.OpenWFM
                    | Functions.SaveWFM | Functions.RecallWFM
                    | Functions.SaveSET | Functions.RecallSET
                    | Functions.AutoRefresh;
            }
        }

        public override string ToString()
        {
            return Model;
        }

        #region Setup rows

        /// <summary>
        /// Keeps each line of the setup text up to "[END OF SETUP]"; a line "Key = Value" is found
        /// by its category ("[Category]") and key. A key that stands twice in a category throws.
        /// </summary>
        private void OpenSetup(Stream stream)
        {
            rows.Clear();
            indices.Clear();
            string category = string.Empty;
            using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
            {
                string row;
                while ((row = reader.ReadLine()) != null)
                {
                    string[] parts = row.Split('=');
                    string key = parts.Length == 2 ? parts[0].Trim() : string.Empty;
                    if (string.IsNullOrEmpty(key))
                    {
                        Match match = Regex.Match(row, @"\[(?<Cat>.+)\]");
                        if (match.Success)
                        {
                            category = match.Groups["Cat"].Value;
                            if (category.Equals("END OF SETUP"))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        indices.Add(category + "\n" + key, rows.Count);
                    }
                    rows.Add(row);
                }
            }
        }

        /// <summary>
        /// The whole row "Key = Value", or an empty string.
        /// </summary>
        private string GetRow(string category, string key)
        {
            int index;
            return indices.TryGetValue(category + "\n" + key, out index) ? rows[index] : string.Empty;
        }

        /// <summary>
        /// The value of a row, or an empty string.
        /// </summary>
        internal string GetString(string category, string key)
        {
            Match match = Regex.Match(GetRow(category, key), @"[^=]+ = (?<Value>[^=]+)");
            return match.Success ? match.Groups["Value"].Value : string.Empty;
        }

        /// <summary>
        /// A number with an SI prefix and a unit ("12.5mV" gives 0.0125); decimal.MaxValue when
        /// the row is missing or holds no number.
        /// </summary>
        internal decimal GetDecimalValue(string category, string key)
        {
            Match match = Regex.Match(GetRow(category, key), @"[^=]+ = x?(?<Value>[-+]?[0-9.]+[fpnumkMGT]?)([VAWCs%]?|dBm|div|Hz)");
            try
            {
                return match.Success ? Convert.ToDecimal(match.Groups["Value"].Value) : decimal.MaxValue;
            }
            catch (FormatException)
            {
                return decimal.MaxValue;
            }
        }

        /// <summary>
        /// A number with an exponent ("1.5E-3"); decimal.MaxValue when there is none.
        /// </summary>
        internal decimal GetDecimalEValue(string category, string key)
        {
            Match match = Regex.Match(GetRow(category, key), @"[^=]+ = x?(?<Value>[-+]?[0-9.]+[eE][-+]?[0-9]+)");
            try
            {
                return match.Success ? Convert.ToDecimalE(match.Groups["Value"].Value) : decimal.MaxValue;
            }
            catch (FormatException)
            {
                return decimal.MaxValue;
            }
        }

        /// <summary>
        /// Int32.MaxValue when the row is missing or holds no whole number.
        /// </summary>
        internal int GetIntValue(string category, string key)
        {
            decimal value = GetDecimalValue(category, key);
            return value > int.MaxValue || value < int.MinValue ? int.MaxValue : decimal.ToInt32(value);
        }

        #endregion

        #region ISaveRecallSetup

        public void SaveSetup(string filename)
        {
            using (StreamWriter writer = new StreamWriter(new FileStream(filename, FileMode.Create, FileAccess.Write), Encoding.ASCII))
            {
                writer.NewLine = "\n";
                foreach (string row in rows)
                {
                    writer.WriteLine(row);
                }
            }
        }

        public void RecallSetup(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                RecallSetup(stream);
            }
        }

        /// <summary>
        /// Sends a saved setup to the instrument, up to its "[END OF SETUP]"; false when the setup
        /// is not one of this series.
        /// </summary>
        public bool RecallSetup(Stream stream)
        {
            byte[] source = new byte[stream.Length];
            stream.Read(source, 0, source.Length);
            if (ArrayUtilities.BinarySearch(source, Encoding.ASCII.GetBytes("ModelName = TALVOLIA " + series)) < 0)
            {
                return false;
            }
            int end = ArrayUtilities.BinarySearch(source, Encoding.ASCII.GetBytes("[END OF SETUP]"));
            return RemoteInterface.SendCommand("$$SET", source, 0, end < 0 ? source.Length : end);
        }

        #endregion

        /// <summary>
        /// The screen image; null when there is none.
        /// </summary>
        [Hidden]
        public Image HardCopy
        {
            get
            {
                byte[] response = RemoteInterface.SendQuery("TSCRN? PNG");
                try
                {
                    return response == null ? null : new Bitmap(new MemoryStream(response));
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            set { }
        }

        /// <summary>
        /// True as soon as a channel has waveform points.
        /// </summary>
        private bool IsDataAvailable()
        {
            for (int ch = 1; ch <= NumChannels; ch++)
            {
                string response;
                int points;
                RemoteInterface.SendCommand(string.Format("WAVESRC CH{0};DTPOINTS 1", ch));
                RemoteInterface.SendQuery("DTPOINTS?", out response);
                if (int.TryParse(response, out points) && points > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the instrument into a setup: an offline waveform setup gets the waveform file
        /// (when there is a waveform), any other setup the setup text; a screen-image setup also
        /// gets the screen image. The rows the settings are read from are renewed either way.
        /// </summary>
        public override bool GetSetup(ISetup setup)
        {
            if (setup is IModel)
            {
                ((IModel)setup).Model = Model;
            }
            byte[] response;
            IWaveformFile waveformSetup = setup as IWaveformFile;
            if (waveformSetup != null)
            {
                waveformSetup.NumChannels = NumChannels;
                response = IsDataAvailable() ? RemoteInterface.SendQuery("$$WFM?") : null;
                waveformSetup.bytes = response;
            }
            else
            {
                response = RemoteInterface.SendQuery("$$SET?");
            }
            if (this != setup && setup is IHardCopy)
            {
                ((IHardCopy)setup).HardCopy = HardCopy;
            }
            if (response != null)
            {
                OpenSetup(new MemoryStream(response));
            }
            return true;
        }
    }

    /// <summary>
    /// A group of settings of a DS-5xxx: the instrument and the setup category its values stand in.
    /// </summary>
    public class PropertyContainerDS5000<T> : PropertyContainer where T : DS5000
    {
        public PropertyContainerDS5000(T instrument, string category)
            : base(instrument)
        {
            DSO = instrument;
            Category = category;
        }

        protected T DSO { get; private set; }
        protected string Category { get; private set; }
    }

    /// <summary>
    /// The channels of a DS-5xxx; with two channels, Channel3 and Channel4 stay null (and CH3, CH4
    /// are not offered).
    /// </summary>
    public class ChannelsDS5000<T, TChannel> : PropertyContainerDS5000<T> where T : DS5000
    {
        public ChannelsDS5000(T instrument, int numChannels, Func<int, TChannel> channel)
            : base(instrument, "Channels")
        {
            Channel1 = channel(0);
            Channel2 = channel(1);
            if (numChannels == 4)
            {
                Channel3 = channel(2);
                Channel4 = channel(3);
            }
            else
            {
                EnumAttribute.NamesToBeRemoved.AddRange(new[] { "CH3", "CH4" });
            }
        }

        public TChannel Channel1 { get; private set; }
        public TChannel Channel2 { get; private set; }
        public TChannel Channel3 { get; private set; }
        public TChannel Channel4 { get; private set; }
    }
}
