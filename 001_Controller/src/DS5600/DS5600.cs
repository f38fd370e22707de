/*
 * Drives an oscilloscope over a RemoteInterface. CheckDevice identifies the instrument from its
 * *IDN? reply, checks the firmware version on TCP connections, and then builds the per-area
 * sub-objects with the detected channel count. GetSetup pulls the instrument's setup text, or
 * waveform data for a DS5600Setup, and OpenSetup caches it as rows indexed by category and key.
 * The sub-objects read their values back through the indexer and the Get* parsers, so reads
 * reflect the last GetSetup rather than the live instrument. SaveSetup writes the cached rows to a
 * stream, RecallSetup sends a setup file back with $$SET, and HardCopy fetches a PNG screenshot.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Controller.RemoteInterfaces;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Text.RegularExpressions;

#endregion

namespace Controller.DS5600
{

	public class DS5600 : TestInstrument, IDS5600, ISetup, IHardCopy, ISaveRecallSetup
	{
        #region Setup
        /// <summary>
        /// Parses an *IDN? reply of four comma-separated fields: manufacturer, model, serial and
        /// version. Inside the model, the first digit after the series prefix is captured as
        /// Bandwidth and the next as Channels, so a digit pair of 2 then 4 yields Channels = 4.
        /// Trailing A letters are allowed after the digits.
        /// </summary>
        public readonly static string RegexPattern = @"(?<Manufacturer>TALVOLIA),(?<Model>(?<Series>DS-56)(?<Bandwidth>\d)(?<Channels>\d)A*),(?<Serial>[^,]+),(?<Version>[^,]+)";

        [TypeConverter(typeof(ExpandableObjectConverter))]
        internal DS5600(RemoteInterface remoteInterface)
        {
            // Empties the static EnumAttribute.NamesToBeRemoved list, so any entries put there
            // elsewhere are dropped whenever an instance is created.
            EnumAttribute.NamesToBeRemoved.Clear();
			RemoteInterface = remoteInterface;
        }

        /// <summary>
        /// Builds each settings sub-object against this instrument. Only CheckDevice calls this,
        /// after the channel count has been parsed, so these properties stay null until a
        /// CheckDevice succeeds.
        /// </summary>
        void InitProperties(int numChannels)
        {
            System = new System(this);
            Channels = new Channels(this, numChannels);
            Trigger = new Trigger(this);
            Horizontal = new Horizontal(this);
            Acquisition = new Acquisition(this);
            Display = new Display(this);
            Math = new Math(this);
            Cursors = new Cursors(this);
            Measure = new Measure(this);
        }
        
        /// <summary>
        /// Returns true only when the interface opens, the reply matches RegexPattern, the TCP
        /// firmware check passes and the channel digit parses. Model, NumChannels and the
        /// sub-objects are set only on that path. The finally block closes the interface on every
        /// path that opened it, including the early returns.
        /// </summary>
        internal override bool CheckDevice()
        {
            if (RemoteInterface != null && RemoteInterface.Open())
            {
                try
                {
					string result = string.Empty;
					RemoteInterface.SendQuery("*IDN?", out result);
					Regex regex = new Regex(RegexPattern);
					Match match = regex.Match(result);
                    int numChannels = 0;

                    if (match.Success)
                    {
                        // バージョンチェック
                        string version = match.Groups["Version"].Value;
                        // The version gate applies only to TCP connections and is skipped for the
                        // literal version TRUNK; other interfaces accept any version.
                        if (!version.Equals("TRUNK") && RemoteInterface is TcpInterface)
                        {
                            try
                            {
                                regex = new Regex(@"(?<major>\d+)\.(?<minor>\d+)");
                                int major, minor;
                                Match matchVer = regex.Match(version);
                                // Only major and minor are compared. For example, version 0.98
                                // gives Version(0,98), which is below VersionTcp 1.0, so the
                                // device is rejected; 1.02 gives Version(1,2) and passes. A
                                // version without a major.minor pair is also rejected.
                                if (matchVer.Success && int.TryParse(matchVer.Groups["major"].Value, out major) && int.TryParse(matchVer.Groups["minor"].Value, out minor))
                                {
                                    Version ver = new Version(major, minor);
                                    if (VersionTcp > ver) // 禁則バージョン
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        // その他はOKとする。
                                    }
                                }
                                else
                                {
                                    // 判定情報がない場合は非対応とする。
                                    return false;
                                }
                            }
                            catch (ArgumentException) { return false; }
                            catch (FormatException) { return false; }
                            catch (OverflowException) { return false; }
                        }
                        
                        if (Int32.TryParse(match.Groups["Channels"].Value, out numChannels))
                        {
                            Model = match.Groups["Model"].Value;
                            NumChannels = numChannels;
                            InitProperties(numChannels);
                            return true;
                        }

                    }
                }
                catch (ArgumentNullException) { return false; }
                finally { RemoteInterface.Close(CloseReason.CheckDevice); }
            }

            return false;
        }

        [Hidden]
		public string Model { get; private set; }
        [Hidden]
		public int NumChannels { get; private set; }
        public System System { get; private set; }
        public Channels Channels { get; private set; }
        public Trigger Trigger { get; private set; }
        public Horizontal Horizontal { get; private set; }
        public Acquisition Acquisition { get; private set; }
        public Display Display { get; private set; }
        public Math Math { get; private set; }
        public Cursors Cursors { get; private set; }
        public Measure Measure { get; private set; }

        #endregion

        #region ISaveRecallSetup メンバ

        public void RecallSetup(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                RecallSetup(stream);
            }
        }

        public void SaveSetup(string filename)
        {            
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                SaveSetup(stream);
            }
        }

        /// <summary>
        /// Holds the cached setup lines in reply order, including category header lines and lines
        /// without a key. indices maps each (category, key) to its position here. OpenSetup refills
        /// both, and the indexer reads or edits them.
        /// </summary>
        List<string> rows = new List<string>();
        Dictionary<CategoryKeyPair, int> indices = new Dictionary<CategoryKeyPair, int>();

        /// <summary>
        /// Rebuilds rows and indices from ASCII text. A line counts as a key line only when
        /// splitting on '=' gives exactly two parts; a value containing another '=' is therefore
        /// kept as a plain row with no index. The trimmed key is paired with the latest [Category]
        /// header, or with an empty category before any header. Reading stops at the [END OF SETUP]
        /// header, which is not stored. A repeated category/key pair makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        void OpenSetup(Stream stream)
        {
            this.rows.Clear();
            this.indices.Clear();
            string category = string.Empty;
            int index = 0;
            using (StreamReader reader = new StreamReader(stream, global::System.Text.Encoding.ASCII))
            {
                while (true)
                {
                    string row = reader.ReadLine();
                    if (row == null) { break; }

                    string[] parts = row.Split(new char[] { '=' });
                    string key = parts.Length == 2 ? parts[0].Trim() : string.Empty;
                    if (string.IsNullOrEmpty(key)) // カテゴリ行はキーを持たない
                    {
                        Regex regex = new Regex(@"\[(?<Cat>.+)\]");
                        Match match = regex.Match(row);
                        if (match.Success)
                        {
                            category = match.Groups["Cat"].Value;
                            if(category.Equals("END OF SETUP"))
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.indices.Add(new CategoryKeyPair(category, key), index);
                    }
                    // Every kept line is stored, so index always equals the line's position in
                    // rows.
                    this.rows.Add(row);
                    index++;
                }               
            }

        }

        /// <summary>
        /// Writes the cached rows back as ASCII with LF line endings. Because OpenSetup drops the
        /// end marker, the output ends at the last row before it. Disposing the writer also closes
        /// the given stream.
        /// </summary>
        void SaveSetup(Stream stream)
        {
            using (StreamWriter writer = new StreamWriter(stream, global::System.Text.Encoding.ASCII))
            {
                writer.NewLine = "\n";
                foreach (string row in this.rows)
                {
                    writer.WriteLine(row);
                }
            }
        }
  

        /// <summary>
        /// Yields the whole cached line, such as 'Delay = 1.5us', not only the value. An unknown
        /// pair reads as empty and the setter ignores it, so the indexer never adds lines.
        /// </summary>
        internal string this[string category, string key]
        {
            get
            {
                CategoryKeyPair pair = new CategoryKeyPair(category, key);
                int index = 0;
                if (this.indices.TryGetValue(pair, out index) && index < this.rows.Count)
                {
                    return this.rows[index];
                }                
                return string.Empty;
            }
            set
            {
                CategoryKeyPair pair = new CategoryKeyPair(category, key);
                int index = 0;
                if (this.indices.TryGetValue(pair, out index) && index < this.rows.Count)
                {
                    this.rows[index] = value;
                }
            }
        }

        /// <summary>
        /// Replaces the cached line with 'key = value'; for example, key Zoom and value ON give
        /// 'Zoom = ON'. Nothing happens if the pair was not loaded.
        /// </summary>
        internal void SetString(string category, string key, string value)
        {
            this[category, key] = string.Format("{0} = {1}", key, value);
        }

        /// <summary>
        /// Returns decimal.MaxValue as the not-found marker when the line is missing, does not
        /// match, or fails to convert. The pattern skips an optional x before the number and keeps
        /// an optional SI prefix letter in the value while dropping the unit: 'Delay = 1.5us'
        /// captures '1.5u', and 'Probe = x10' captures '10'.
        /// </summary>
        internal decimal GetDecimalValue(string category, string key)
        {
            decimal result = decimal.MaxValue;
            string data = this[category, key];
            if (!string.IsNullOrEmpty(data))
            {
                Regex regex = new Regex(@"[^=]+ = x?(?<Value>[-+]?[0-9.]+[fpnumkMGT]?)([VAWCs%]?|dBm|div|Hz)");
                Match match = regex.Match(data);
                if (match.Success)
                {
                    try
                    {
                        result = Convert.ToDecimal(match.Groups["Value"].Value);
                    }
                    catch (FormatException)
                    {
                        result = decimal.MaxValue;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same contract as GetDecimalValue, for values in exponent form: 'Hz Position = 1.250E3'
        /// captures '1.250E3'. A line without an exponent does not match and yields
        /// decimal.MaxValue.
        /// </summary>
        internal decimal GetDecimalEValue(string category, string key)
        {
            decimal result = decimal.MaxValue;
            string data = this[category, key];
            if (!string.IsNullOrEmpty(data))
            {
                Regex regex = new Regex(@"[^=]+ = x?(?<Value>[-+]?[0-9.]+[eE][-+]?[0-9]+)");
                Match match = regex.Match(data);
                if (match.Success)
                {
                    try
                    {
                        result = Convert.ToDecimalE(match.Groups["Value"].Value);
                    }
                    catch (FormatException)
                    {
                        result = decimal.MaxValue;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// decimal.ToInt32 truncates toward zero. The decimal.MaxValue marker overflows Int32 and
        /// is turned into Int32.MaxValue, so a missing value comes back as Int32.MaxValue.
        /// </summary>
        internal int GetIntValue(string category, string key)
        {
            int result = Int32.MaxValue;
            try
            {
                result = decimal.ToInt32(GetDecimalValue(category, key));
            }
            catch (OverflowException)
            {
                result = Int32.MaxValue;
            }

            return result;
        }

        /// <summary>
        /// Returns the text after ' = ', for example 'Zoom = OFF' gives 'OFF'. It returns empty
        /// when the line is missing or has no ' = ' separator.
        /// </summary>
        internal string GetString(string category, string key)
        {
            string data = this[category, key];
            if (!string.IsNullOrEmpty(data))
            {
                Regex regex = new Regex(@"[^=]+ = (?<Value>[^=]+)");
                Match match = regex.Match(data);
                if (match.Success)
                {
                    return match.Groups["Value"].Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Null until CheckDevice succeeds.
        /// </summary>
        public override string ToString()
        {
            return Model;
        }
        #endregion
                
        #region IHardCopy メンバ

        /// <summary>
        /// Each read queries a fresh PNG screenshot. It returns null when the query returns nothing
        /// or the bytes cannot be turned into a Bitmap. Assignments are ignored.
        /// </summary>
        [Hidden]
        public Image HardCopy
        {
            get
            {
                Image image = null;

                byte[] responce = RemoteInterface.SendQuery("TSCRN? PNG");
				if (responce != null)
				{
					// The stream is not disposed because a Bitmap built from a stream needs that
					// stream open for as long as the image is used.
					MemoryStream stream = new MemoryStream(responce);
					try
					{
						//  PNGデータからのBitmap生成に失敗しているケースがある
						//  (「パラメータが無効です。」と表示される)
						image = new Bitmap(stream);
					}
					catch (ArgumentException)
					{
						image = null;
					}
				}
                return image;
            }
            set { /*nop*/ }
        }

        #endregion

        /// <summary>
        /// WFM保存可能な状態かどうか
        /// </summary>
        /// <returns></returns>
        bool IsDataAvailable()
        {
            // Checks channels 1 to NumChannels in turn, selecting each one as waveform source and
            // asking for its point count. The first channel that reports more than zero points
            // ends the search with true. With NumChannels 0, or no positive count, the result is
            // false.
            int points;
            string response;
            for (int ch = 1; ch <= NumChannels; ch++)
            {
                // This leaves the last probed channel selected as waveform source with DTPOINTS
                // set to 1.
                RemoteInterface.SendCommand(string.Format("WAVESRC CH{0};DTPOINTS 1", ch));
                RemoteInterface.SendQuery("DTPOINTS?", out response);
                if (!string.IsNullOrEmpty(response) && Int32.TryParse(response, out points) && points > 0)
                {
                    return true;
                }
            }

            return false;
        }

		/// <summary>
		/// The setup reply is fetched before the screenshot and parsed into this instrument's cache
		/// only afterwards. For a DS5600Setup, the waveform dump is fetched only when some channel
		/// holds data, and the raw bytes are also stored in its bytes field; other setups get the
		/// $$SET? reply. A null reply leaves the previous cache in place. Display.Type is copied
		/// after OpenSetup has refreshed the cache. The method always returns true.
		/// </summary>
		public override bool GetSetup(ISetup setup)
		{
			if (setup is IModel)
			{
				((IModel)setup).Model = this.Model;
			}


			byte[] response; 

			if (setup != null && setup is DS5600Setup)
			{
				((DS5600Setup)setup).NumChannels = this.NumChannels;

                DS5600Setup ds5600Setup = (DS5600Setup)setup;
                response = IsDataAvailable() ? RemoteInterface.SendQuery("$$WFM?") : null;
                ds5600Setup.bytes = response;
			}
			else
			{
                response = RemoteInterface.SendQuery("$$SET?");
			}

            // Skipped when the target is this instrument itself, whose setter would discard the
            // image.
            if (this != setup && setup is IHardCopy)
            {
                ((IHardCopy)setup).HardCopy = this.HardCopy;
            }

            if (response != null)
            {
                using (MemoryStream stream = new MemoryStream(response))
                {
                    OpenSetup(stream);
                }
            }

			if (setup is DS5600Setup)
			{
				((DS5600Setup)setup).Display.Type = this.Display.Type;
			}
			return true;
		}

        /// <summary>
        /// Reads the whole stream into memory, so it needs a stream with a known Length. Content
        /// lacking the model-name line is rejected with false. The method returns the result of
        /// SendCommand.
        /// </summary>
        public bool RecallSetup(Stream stream)
        {
            byte[] source = new byte[stream.Length];
            stream.Read(source, 0, source.Length);
            byte[] pattern = global::System.Text.Encoding.ASCII.GetBytes("ModelName = TALVOLIA DS-56");
            int pos = ArrayUtilities.BinarySearch(source, pattern);
            if (pos < 0)
            {
                // NG:Model名が違う
                return false;
            }

            //  DS-5600は valid を含んでいることを確認できないので、
            //  ダミー($$SET xxx...)が余分についている場合でも
            //   End of Setup もしくは [END OF SETUP]を見つけることが出来れば
            //  それまでの領域のみを待避するようにして対策とした。
            pattern = global::System.Text.Encoding.ASCII.GetBytes("[END OF SETUP]");
            pos = ArrayUtilities.BinarySearch(source, pattern);
            // For example, a marker found at offset 812 sends bytes 0 to 811; when the marker is
            // absent, all of source is sent.
            int length = (pos < 0) ? source.Length : pos;


            return RemoteInterface.SendCommand("$$SET", source, 0, length);
        }

        /// <summary>
        /// Static flag set of the operations this instrument type offers, the same for every
        /// instance.
        /// </summary>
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
        /// <summary>
        /// Lowest firmware version accepted over TCP; CheckDevice compares only major and minor
        /// against it.
        /// </summary>
        public static readonly Version VersionTcp = new Version("1.00");
        /// <summary>
        /// Key of the indices map, pairing a setup category with a key inside it.
        /// </summary>
        public struct CategoryKeyPair : IEqualityComparer<CategoryKeyPair>
        {
            public string Category;
            public string Key;

            public CategoryKeyPair(string category, string key)
            {
                this.Category = category;
                this.Key = key;
            }
            #region IEqualityComparer<CategoryKeyPair> メンバ

            public bool Equals(CategoryKeyPair x, CategoryKeyPair y)
            {
                return x.Key == y.Key && x.Category == y.Category;
            }

            public int GetHashCode(CategoryKeyPair x)
            {
                return x.GetHashCode();
            }

            #endregion
        }
    }
}
