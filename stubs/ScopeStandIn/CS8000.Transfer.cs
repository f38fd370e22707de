// Stand-in for a TALVOLIA instrument: what the CS-8xxx models transfer (waveform files, CSV text,
// templates, screen images) and their file stores.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace ScopeStandIn
{
    internal sealed partial class CS8000
    {
        // ---- measured curves ----

        /// <summary>The value of a column: a measured item, or MATH (drain power), PRIMARY, SECONDARY, CONSTANT.</summary>
        private double Value(string column, int s, int p)
        {
            int item = Array.IndexOf(Items, column);
            if (item >= 0)
            {
                return this.curves[item, s, p];
            }
            switch (column)
            {
                case "MATH": return this.curves[0, s, p] * this.curves[1, s, p];
                case "PRIMARY": return this.curves[0, s, p];
                case "SECONDARY": return this.curves[2, s, p];
                case "CONSTANT": return 0;
                default: throw new ArgumentException("Unknown item: " + column);
            }
        }

        private string Title(string column)
        {
            int item = Array.IndexOf(Items, column);
            if (item < 0)
            {
                return column;
            }
            var node = ItemNodes[item];
            return this.Node(node.Substring(0, node.Length - 1) + (node.EndsWith("v") ? "v_title" : "i_title"));
        }

        /// <summary>The columns named after the first <paramref name="skip"/> arguments; DRAIN_V and DRAIN_I when none are.</summary>
        private static List<string> Columns(string[] args, int skip)
        {
            var columns = new List<string>();
            for (int i = skip; i < args.Length; i++)
            {
                columns.Add(args[i].ToUpperInvariant());
            }
            if (columns.Count == 0)
            {
                columns.AddRange(new[] { "DRAIN_V", "DRAIN_I" });
            }
            return columns;
        }

        /// <summary>
        /// The indexes an argument selects: "ALL" or "-1" all, "n" one, "s-e" a range (0-based).
        /// Out of range is an error, unless <paramref name="clip"/> asks for the measured ones only.
        /// </summary>
        private static List<int> Select(string arg, int count, bool clip = false)
        {
            var list = new List<int>();
            arg = arg.Trim().ToUpperInvariant();
            if (arg == "ALL" || arg == "-1")
            {
                for (int i = 0; i < count; i++)
                {
                    list.Add(i);
                }
                return list;
            }
            var range = arg.Split('-');
            int first = int.Parse(range[0], CultureInfo.InvariantCulture);
            int last = range.Length > 1 ? int.Parse(range[1], CultureInfo.InvariantCulture) : first;
            if (clip)
            {
                first = Math.Max(0, first);
                last = Math.Min(count - 1, last);
            }
            else if (first < 0 || last >= count || first > last)
            {
                throw new ArgumentException("Index out of range: " + arg);
            }
            for (int i = first; i <= last; i++)
            {
                list.Add(i);
            }
            return list;
        }

        private void Conditions(StringBuilder text)
        {
            text.AppendFormat("Model,{0}\nDate,{1}\n", this.Model, this.Stamp);
            text.AppendFormat("Primary,DRAIN_V,0,{0},{1}\n", this.Node("NODE_ACQ.primary_stop"), this.Primaries);
            text.AppendFormat("Secondary,{0},{1},{2},{3}\n", this.Node("NODE_ACQ.secondary"), this.Node("NODE_ACQ.secondary_start"),
                this.Node("NODE_ACQ.secondary_step"), this.Secondaries);
        }

        /// <summary>":WAVE:XY:TRAN? ON|OFF,ALL|n[,items]": CSV, conditions first when ON, then "Secondary,Point,titles" and a row a point.</summary>
        private byte[] XyCsv(string[] args)
        {
            var text = new StringBuilder();
            if (args[0].ToUpperInvariant() == "ON")
            {
                this.Conditions(text);
            }
            var columns = Columns(args, 2);
            text.Append("Secondary,Point");
            foreach (var column in columns)
            {
                text.Append(',').Append(this.Title(column));
            }
            text.Append('\n');
            foreach (int s in Select(args[1], this.Secondaries))
            {
                for (int p = 0; p < this.Primaries; p++)
                {
                    text.AppendFormat(CultureInfo.InvariantCulture, "{0},{1}", s, p);
                    foreach (var column in columns)
                    {
                        text.Append(',').Append(Format(this.Value(column, s, p)));
                    }
                    text.Append('\n');
                }
            }
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>The (secondary, primary) pairs of the YT records that "sec,pri" selects; for a count, steps not measured hold none.</summary>
        private List<int[]> YtRecords(string[] args, bool clip = false)
        {
            var records = new List<int[]>();
            foreach (int s in Select(args[0], this.Secondaries, clip))
            {
                foreach (int p in Select(args[1], this.Primaries, clip))
                {
                    records.Add(new[] { s, p });
                }
            }
            return records;
        }

        /// <summary>
        /// ":WAVE:YT:TRAN? sec,pri[,NUMBER|TIMESTAMP][,items]": CSV "Secondary,Primary,Number|Time,titles",
        /// five samples a record, 10 us apart, settling to the measured value.
        /// </summary>
        private byte[] YtCsv(string[] args)
        {
            bool time = args.Length > 2 && args[2].ToUpperInvariant() == "TIMESTAMP";
            int skip = args.Length > 2 && (args[2].ToUpperInvariant() == "TIMESTAMP" || args[2].ToUpperInvariant() == "NUMBER") ? 3 : 2;
            var columns = Columns(args, skip);
            var text = new StringBuilder();
            text.Append(time ? "Secondary,Primary,Time" : "Secondary,Primary,Number");
            foreach (var column in columns)
            {
                text.Append(',').Append(this.Title(column));
            }
            text.Append('\n');
            foreach (var record in this.YtRecords(args))
            {
                for (int k = 0; k < YtSamples; k++)
                {
                    text.AppendFormat(CultureInfo.InvariantCulture, "{0},{1},{2}", record[0], record[1], time ? Format(k * 10e-6) : k.ToString(CultureInfo.InvariantCulture));
                    foreach (var column in columns)
                    {
                        text.Append(',').Append(Format(this.Value(column, record[0], record[1]) * (1 - Math.Exp(-(k + 1) / 1.5))));
                    }
                    text.Append('\n');
                }
            }
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>
        /// The waveform file (.CTW): "CS8K WAVEFORM", MODEL, DATE, SECONDARY and PRIMARY counts,
        /// "XY" and a row "s,p,items" a point, then "YT=items" and their records, then "END".
        /// </summary>
        private byte[] WaveformFile(string[] args)
        {
            var type = args.Length > 0 ? args[0].ToUpperInvariant() : "NONE";
            var yt = new List<string>();
            if (type == "ALL")
            {
                yt = args.Length > 1 ? Columns(args, 1) : new List<string>(Items);
            }
            else if (type == "DISPLAYED")
            {
                foreach (var item in Items)
                {
                    if (this.Node("NODE_DISP.yt_" + item.ToLowerInvariant() + "_visible") == "1")
                    {
                        yt.Add(item);
                    }
                }
            }
            var text = new StringBuilder();
            text.AppendFormat("CS8K WAVEFORM\nMODEL={0}\nDATE={1}\nSECONDARY={2}\nPRIMARY={3}\nXY={4}\n",
                this.Model, this.Stamp, this.Secondaries, this.Primaries, string.Join(",", Items));
            for (int s = 0; s < this.Secondaries; s++)
            {
                for (int p = 0; p < this.Primaries; p++)
                {
                    text.AppendFormat(CultureInfo.InvariantCulture, "{0},{1}", s, p);
                    for (int i = 0; i < Items.Length; i++)
                    {
                        text.Append(',').Append(Format(this.curves[i, s, p]));
                    }
                    text.Append('\n');
                }
            }
            if (yt.Count > 0)
            {
                var query = new List<string> { "-1", "-1", "NUMBER" };
                query.AddRange(yt);
                var records = Encoding.ASCII.GetString(this.YtCsv(query.ToArray()));
                text.Append("YT=").Append(string.Join(",", yt)).Append('\n');
                text.Append(records.Substring(records.IndexOf('\n') + 1));
            }
            text.Append("END\n");
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>Takes a waveform file back as the measured curves; anything else is an execution error.</summary>
        private void LoadWaveform(byte[] block)
        {
            try
            {
                var lines = Encoding.ASCII.GetString(block ?? new byte[0]).Split('\n');
                if (lines[0] != "CS8K WAVEFORM")
                {
                    throw new FormatException();
                }
                int secondaries = int.Parse(Field(lines, "SECONDARY"), CultureInfo.InvariantCulture);
                int primaries = int.Parse(Field(lines, "PRIMARY"), CultureInfo.InvariantCulture);
                int row = Array.FindIndex(lines, l => l.StartsWith("XY=")) + 1;
                var loaded = new double[Items.Length, secondaries, primaries];
                for (int n = 0; n < secondaries * primaries; n++)
                {
                    var cells = lines[row + n].Split(',');
                    int s = int.Parse(cells[0], CultureInfo.InvariantCulture), p = int.Parse(cells[1], CultureInfo.InvariantCulture);
                    for (int i = 0; i < Items.Length; i++)
                    {
                        loaded[i, s, p] = double.Parse(cells[2 + i], CultureInfo.InvariantCulture);
                    }
                }
                this.curves = loaded;
                this.measured = DateTime.Now;
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException || e is ArgumentException)
            {
                this.SetError(ExecutionError);
            }
        }

        private static string Field(string[] lines, string key)
        {
            foreach (var line in lines)
            {
                if (line.StartsWith(key + "="))
                {
                    return line.Substring(key.Length + 1);
                }
            }
            throw new FormatException("No " + key);
        }

        // ---- C-V curves ----

        private static readonly string[] CvColumns = { "Vds", "Ciss", "Coss", "Crss" };

        /// <summary>The C-V file (.CVW): "CS8K CV WAVEFORM", MODEL, DATE, POINTS, "Vds,Ciss,Coss,Crss" and a row a point, "END".</summary>
        private byte[] CvFile()
        {
            var text = new StringBuilder();
            text.AppendFormat("CS8K CV WAVEFORM\nMODEL={0}\nDATE={1}\nPOINTS={2}\n{3}\n", this.Model, this.Stamp, this.cv.GetLength(1), string.Join(",", CvColumns));
            this.CvRows(text, new[] { 1, 2, 3 }, false);
            text.Append("END\n");
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        private void LoadCv(byte[] block)
        {
            try
            {
                var lines = Encoding.ASCII.GetString(block ?? new byte[0]).Split('\n');
                if (lines[0] != "CS8K CV WAVEFORM")
                {
                    throw new FormatException();
                }
                int points = int.Parse(Field(lines, "POINTS"), CultureInfo.InvariantCulture);
                int row = Array.IndexOf(lines, string.Join(",", CvColumns)) + 1;
                var loaded = new double[4, points];
                for (int p = 0; p < points; p++)
                {
                    var cells = lines[row + p].Split(',');
                    for (int i = 0; i < 4; i++)
                    {
                        loaded[i, p] = double.Parse(cells[i], CultureInfo.InvariantCulture);
                    }
                }
                this.cv = loaded;
                this.measured = DateTime.Now;
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException || e is ArgumentException)
            {
                this.SetError(ExecutionError);
            }
        }

        /// <summary>Rows "Vds,C..." of the given curves (1 Ciss, 2 Coss, 3 Crss), with Cgs and Cds when asked.</summary>
        private void CvRows(StringBuilder text, int[] curves, bool cgsCds, int every = 1)
        {
            int points = this.cv.GetLength(1);
            for (int p = 0; p < points; p += every)
            {
                text.Append(Format(this.cv[0, p]));
                foreach (var curve in curves)
                {
                    text.Append(',').Append(Format(this.cv[curve, p]));
                }
                if (cgsCds)
                {
                    text.Append(',').Append(Format(this.cv[1, p] - this.cv[3, p])).Append(',').Append(Format(this.cv[2, p] - this.cv[3, p]));
                }
                text.Append('\n');
            }
        }

        private void CvConditions(StringBuilder text)
        {
            text.AppendFormat("Model,{0}\nDate,{1}\nVds,0,{2},{3}\n", this.Model, this.Stamp, Format(this.cv[0, this.cv.GetLength(1) - 1]), this.cv.GetLength(1));
        }

        /// <summary>":CV:WAVE:REPO:TRAN? cond,CgsCds": CSV of every tenth point, Cgs and Cds added when ON.</summary>
        private byte[] CvReport(string[] args)
        {
            var text = new StringBuilder();
            if (args[0].ToUpperInvariant() == "ON")
            {
                this.CvConditions(text);
            }
            bool cgsCds = args.Length > 1 && args[1].ToUpperInvariant() == "ON";
            text.Append(string.Join(",", CvColumns)).Append(cgsCds ? ",Cgs,Cds\n" : "\n");
            this.CvRows(text, new[] { 1, 2, 3 }, cgsCds, 10);
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        /// <summary>":CV:WAVE:CV:TRAN? cond,ALL|DISPLAYED": CSV of all points, of all curves or of the displayed ones.</summary>
        private byte[] CvText(string[] args)
        {
            var text = new StringBuilder();
            if (args[0].ToUpperInvariant() == "ON")
            {
                this.CvConditions(text);
            }
            var curves = new List<int>();
            text.Append("Vds");
            for (int i = 1; i <= 3; i++)
            {
                if (args.Length < 2 || args[1].ToUpperInvariant() != "DISPLAYED" || this.Node("NODE_CV." + CvColumns[i].ToLowerInvariant() + "_visible") != "0")
                {
                    curves.Add(i);
                    text.Append(',').Append(CvColumns[i]);
                }
            }
            text.Append('\n');
            this.CvRows(text, curves.ToArray(), false);
            return Encoding.ASCII.GetBytes(text.ToString());
        }

        // ---- template ----

        /// <summary>":TEMP:TRAN? STOP|SINGLE|REPEAT": the nodes, "KEY=VALUE" a line, recall_meas_status being the one asked.</summary>
        private byte[] Template(string status)
        {
            var text = new StringBuilder();
            foreach (var pair in this.nodes)
            {
                var value = pair.Key == "NODE_ACQ.recall_meas_status" && status.Length > 0 ? status.Trim().ToUpperInvariant() : pair.Value;
                text.Append(pair.Key).Append('=').Append(value).Append('\n');
            }
            return Encoding.UTF8.GetBytes(text.ToString());
        }

        /// <summary>Takes "NODE_...=VALUE" lines into the nodes and measures again; no such line is an execution error.</summary>
        private void LoadTemplate(byte[] block)
        {
            int taken = 0;
            var lines = Encoding.UTF8.GetString(block ?? new byte[0]).Split('\n');
            foreach (var raw in lines)
            {
                var line = raw.TrimEnd('\r');
                int equals = line.IndexOf('=');
                if (equals > 0 && line.StartsWith("NODE_"))
                {
                    this.SetNode(line.Substring(0, equals), line.Substring(equals + 1));
                    taken++;
                }
            }
            if (taken == 0)
            {
                this.SetError(ExecutionError);
                return;
            }
            try
            {
                this.Measure();
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
            {
                this.SetError(ExecutionError);
            }
        }

        // ---- screen ----

        /// <summary>":SCOP:TRAN? PNG|BMP|JPG,BLACK|WHITE,COLOR|GRAY": the curves (or C-V curves) drawn on the screen.</summary>
        private byte[] ScreenImage(string[] args)
        {
            var name = args.Length > 0 ? args[0].ToUpperInvariant() : "PNG";
            bool white = args.Length > 1 && args[1].ToUpperInvariant() == "WHITE";
            bool gray = args.Length > 2 && args[2].ToUpperInvariant() == "GRAY";
            const int width = 640, height = 480, left = 60, top = 40, plotWidth = 540, plotHeight = 380;
            Color back = white ? Color.White : Color.Black, fore = white ? Color.Black : Color.White;
            Color[] colors = { Color.Yellow, Color.Cyan, Color.Magenta, Color.LimeGreen, Color.Orange, Color.DodgerBlue };
            using (var bitmap = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericMonospace, 9))
            using (var grid = new Pen(Color.Gray))
            using (var text = new SolidBrush(fore))
            {
                g.Clear(back);
                for (int i = 0; i <= 10; i++)
                {
                    g.DrawLine(grid, left + i * plotWidth / 10, top, left + i * plotWidth / 10, top + plotHeight);
                    g.DrawLine(grid, left, top + i * plotHeight / 10, left + plotWidth, top + i * plotHeight / 10);
                }
                var series = new List<double[][]>();
                if (this.Standard())
                {
                    for (int s = 0; s < this.Secondaries; s++)
                    {
                        var x = new double[this.Primaries];
                        var y = new double[this.Primaries];
                        for (int p = 0; p < this.Primaries; p++)
                        {
                            x[p] = this.curves[0, s, p];
                            y[p] = this.curves[1, s, p];
                        }
                        series.Add(new[] { x, y });
                    }
                }
                else
                {
                    int points = this.cv.GetLength(1);
                    for (int curve = 1; curve <= 3; curve++)
                    {
                        var x = new double[points];
                        var y = new double[points];
                        for (int p = 0; p < points; p++)
                        {
                            x[p] = this.cv[0, p];
                            y[p] = this.cv[curve, p];
                        }
                        series.Add(new[] { x, y });
                    }
                }
                double maxX = 1e-30, maxY = 1e-30;
                foreach (var xy in series)
                {
                    foreach (var v in xy[0]) maxX = Math.Max(maxX, v);
                    foreach (var v in xy[1]) maxY = Math.Max(maxY, v);
                }
                for (int n = 0; n < series.Count; n++)
                {
                    var color = colors[n % colors.Length];
                    if (gray)
                    {
                        int level = (int)(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);
                        color = Color.FromArgb(level, level, level);
                    }
                    var points = new PointF[series[n][0].Length];
                    for (int p = 0; p < points.Length; p++)
                    {
                        points[p] = new PointF(left + (float)(series[n][0][p] / maxX * plotWidth), top + plotHeight - (float)(series[n][1][p] / maxY * plotHeight));
                    }
                    using (var pen = new Pen(color, 2))
                    {
                        if (points.Length > 1)
                        {
                            g.DrawLines(pen, points);
                        }
                    }
                }
                g.DrawString(string.Format("TALVOLIA {0}  {1}  {2}", this.Model, this.Node("NODE_COMMON.meas_mode"), this.Stamp), font, text, left, 10);
                g.DrawString(this.Standard()
                    ? string.Format("{0} / {1}  full scale {2} / {3}  steps of {4}", this.Title("DRAIN_I"), this.Title("DRAIN_V"), Text.FormatNumber(maxY, "A"), Text.FormatNumber(maxX, "V"), this.Title("GATE_V"))
                    : string.Format("Ciss Coss Crss / Vds  full scale {0} / {1}", Text.FormatNumber(maxY, "F"), Text.FormatNumber(maxX, "V")),
                    font, text, left, top + plotHeight + 10);
                var format = name.StartsWith("BMP") ? ImageFormat.Bmp : name.StartsWith("JP") ? ImageFormat.Jpeg : ImageFormat.Png;
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, format);
                    return stream.ToArray();
                }
            }
        }

        // ---- files ----

        /// <summary>The first files: a CSV and a screen image in INTERNAL /DATA/, a template in /SETUP/, a waveform in /WAVE/; USB empty.</summary>
        private void FillFiles()
        {
            this.Files.Write("INTERNAL", "/DATA/XY0001.CSV", this.XyCsv(new[] { "ON", "ALL", "DRAIN_V", "DRAIN_I" }));
            this.Files.Write("INTERNAL", "/DATA/SCREEN0001.PNG", this.ScreenImage(new[] { "PNG", "BLACK", "COLOR" }));
            this.Files.Write("INTERNAL", "/SETUP/SETUP0001.CTT", this.Template("STOP"));
            this.Files.Write("INTERNAL", "/WAVE/WAVE0001.CTW", this.WaveformFile(new[] { "NONE" }));
            this.Files.Folder("USB", "/");
        }

        /// <summary>":FILE:LIST? st,"/path/",filter": quoted names joined by commas, "" when none.</summary>
        private string FileList(string[] args)
        {
            var names = this.Files.List(args[0], Text.Unquote(args[1]), args.Length > 2 ? args[2] : "FILE");
            if (names == null)
            {
                this.SetError(ExecutionError);
                return "\"\"";
            }
            return names.Count == 0 ? "\"\"" : string.Join(",", names.ConvertAll(Text.Quote));
        }

        /// <summary>":FILE:INFO? st,"/path/name"": size,"yyyy-MM-dd HH:mm:ss".</summary>
        private string FileInfo(string[] args)
        {
            var file = this.Files.Find(args[0], Text.Unquote(args[1]));
            if (file == null)
            {
                this.SetError(ExecutionError);
                return string.Empty;
            }
            return string.Format(CultureInfo.InvariantCulture, "{0},\"{1:yyyy-MM-dd HH:mm:ss}\"", file.Data.Length, file.Time);
        }

        private byte[] FileRead(string[] args)
        {
            var file = this.Files.Find(args[0], Text.Unquote(args[1]));
            if (file == null)
            {
                this.SetError(ExecutionError);
                return new byte[0];
            }
            return file.Data;
        }

        private void FileWrite(string[] args, byte[] block)
        {
            if (block == null || args.Length < 2 || !this.Files.Write(args[0], Text.Unquote(args[1]), block))
            {
                this.SetError(ExecutionError);
            }
        }
    }

    /// <summary>The CS-8xxx storages (INTERNAL, USB): folders and files with their bytes and times.</summary>
    internal sealed class FileStore
    {
        public sealed class Entry
        {
            public byte[] Data;
            public DateTime Time;
        }

        private static readonly Dictionary<string, string[]> Filters = new Dictionary<string, string[]>
        {
            { "IMAGE", new[] { ".PNG", ".BMP", ".JPG", ".JPEG" } },
            { "BMP", new[] { ".BMP" } },
            { "PNG", new[] { ".PNG" } },
            { "JPG", new[] { ".JPG", ".JPEG" } },
            { "CTW", new[] { ".CTW" } },
            { "CTT", new[] { ".CTT" } },
            { "CSV", new[] { ".CSV" } },
            { "TEXT", new[] { ".CSV", ".TXT", ".TEXT" } },
        };

        private readonly Dictionary<string, Entry> files = new Dictionary<string, Entry>();
        private readonly HashSet<string> folders = new HashSet<string>();

        private static string Key(string storage, string path)
        {
            storage = storage.Trim().ToUpperInvariant();
            if (storage != "INTERNAL" && storage != "USB")
            {
                throw new ArgumentException("Unknown storage: " + storage);
            }
            path = "/" + path.Trim().Replace('\\', '/').Trim('/');
            return storage + path;
        }

        public void Folder(string storage, string path)
        {
            var key = Key(storage, path);
            while (true)
            {
                this.folders.Add(key.TrimEnd('/') + "/");
                int slash = key.TrimEnd('/').LastIndexOf('/');
                if (slash < 0)
                {
                    break;
                }
                key = key.Substring(0, slash);
            }
        }

        public bool Write(string storage, string path, byte[] data)
        {
            var key = Key(storage, path);
            int slash = key.LastIndexOf('/');
            if (slash == key.Length - 1 || this.folders.Contains(key + "/"))
            {
                return false;
            }
            this.Folder(storage, key.Substring(key.IndexOf('/'), slash - key.IndexOf('/') + 1));
            this.files[key] = new Entry { Data = data, Time = DateTime.Now };
            return true;
        }

        public Entry Find(string storage, string path)
        {
            Entry entry;
            return this.files.TryGetValue(Key(storage, path), out entry) ? entry : null;
        }

        /// <summary>The names in a folder that a filter takes (FOLDER: its sub-folders); null when there is no such folder.</summary>
        public List<string> List(string storage, string folder, string filter)
        {
            var prefix = Key(storage, folder).TrimEnd('/') + "/";
            if (!this.folders.Contains(prefix))
            {
                return null;
            }
            filter = filter.Trim().ToUpperInvariant();
            var names = new List<string>();
            if (filter == "FOLDER")
            {
                foreach (var sub in this.folders)
                {
                    if (sub.Length > prefix.Length && sub.StartsWith(prefix) && sub.IndexOf('/', prefix.Length) == sub.Length - 1)
                    {
                        names.Add(sub.Substring(prefix.Length, sub.Length - prefix.Length - 1));
                    }
                }
            }
            else
            {
                string[] extensions;
                Filters.TryGetValue(filter, out extensions);
                foreach (var key in this.files.Keys)
                {
                    if (key.StartsWith(prefix) && key.IndexOf('/', prefix.Length) < 0
                        && (extensions == null || Array.IndexOf(extensions, Path.GetExtension(key).ToUpperInvariant()) >= 0))
                    {
                        names.Add(key.Substring(prefix.Length));
                    }
                }
            }
            names.Sort(StringComparer.Ordinal);
            return names;
        }
    }
}
