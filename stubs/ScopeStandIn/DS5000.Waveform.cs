// Stand-in for a TALVOLIA oscilloscope: the DS-5xxx waveform file ("$$WFM?") and screen image
// ("TSCRN?"), both computed from the setup rows and the signals.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace ScopeStandIn
{
    internal sealed partial class DS5000
    {
        private const double Femto = 1e15;

        /// <summary>Volts per division that the file can name, by index.</summary>
        private static readonly double[] VoltsPerDivTable = { 10, 5, 2, 1, 0.5, 0.2, 0.1, 0.05, 0.02, 0.01, 0.005, 0.002 };

        /// <summary>Seconds per division that the file can name, by index: 50 s down to 500 ps.</summary>
        private static readonly double[] TimePerDivTable = MakeTimeTable();

        /// <summary>The sample periods (fs) that the file can name, by index, for the older and the newer models.</summary>
        private static readonly long[] SampleTableOld = MakeSampleTable(false);
        private static readonly long[] SampleTableNew = MakeSampleTable(true);

        /// <summary>DS-54xxA and DS-56xx write the 92-byte header; the others the 88-byte one.</summary>
        private bool NewLayout { get { return this.series == 6 || (this.series == 4 && this.aSeries); } }

        private static double[] MakeTimeTable()
        {
            var table = new List<double>();
            for (int e = 1; e >= -9; e--)
            {
                table.Add(5 * Math.Pow(10, e));
                table.Add(2 * Math.Pow(10, e));
                table.Add(1 * Math.Pow(10, e));
            }
            table.Add(5e-10);
            return table.ToArray();
        }

        private static long[] MakeSampleTable(bool newLayout)
        {
            var table = new List<long>();
            if (!newLayout)
            {
                for (int k = 0; k <= 10; k++)
                {
                    long decade = (long)Math.Round(Femto / Math.Pow(10, k));
                    table.AddRange(new[] { decade, decade / 2, decade * 2 / 5, decade / 5 });
                }
                table.Add(10000);
            }
            else
            {
                table.AddRange(new[] { 1000000000000000L, 1250000000000000L });
                for (int g = 0; g < 10; g++)
                {
                    long decade = (long)Math.Round(1e14 / Math.Pow(10, g));
                    table.AddRange(new[] { decade * 5, decade * 4, decade * 2, decade, decade * 5 / 4 });
                }
                table.AddRange(new[] { 50000L, 40000L, 20000L, 10000L });
            }
            return table.ToArray();
        }

        private static int Nearest(double[] table, double value)
        {
            int best = 0;
            for (int i = 1; i < table.Length; i++)
            {
                if (Math.Abs(Math.Log(table[i] / value)) < Math.Abs(Math.Log(table[best] / value)))
                {
                    best = i;
                }
            }
            return best;
        }

        /// <summary>The time base as the file names it: indexes and values in fs.</summary>
        private void TimeBase(out int timIndex, out long tim, out int sampleIndex, out long sample, out int length)
        {
            timIndex = Nearest(TimePerDivTable, Math.Abs(this.Number("Horizontal", "Time/div")));
            tim = (long)Math.Round(TimePerDivTable[timIndex] * Femto);
            var table = this.NewLayout ? SampleTableNew : SampleTableOld;
            sampleIndex = -1;
            for (int i = 0; i < table.Length; i++)
            {
                // The slowest clock that still gives 1000 points over the ten divisions.
                if (table[i] <= tim / 100 && (sampleIndex < 0 || table[i] > table[sampleIndex]))
                {
                    sampleIndex = i;
                }
            }
            if (sampleIndex < 0)
            {
                sampleIndex = table.Length - 1;
            }
            sample = table[sampleIndex];
            length = (int)(10 * tim / sample);
        }

        private int RecordLength()
        {
            int timIndex, sampleIndex, length;
            long tim, sample;
            this.TimeBase(out timIndex, out tim, out sampleIndex, out sample, out length);
            return length;
        }

        /// <summary>
        /// The setup text, one "\n" after "[END OF SETUP]", the big-endian header and one block of
        /// samples per channel. Sample i of a block stands for the time
        /// -delay - (mleng / 2 + 1) * period + (i - 3) * period, so that the file's reader puts the
        /// record across the ten divisions; values are 32 counts a division (int8), or 8192 (int16)
        /// when averaged or of high resolution.
        /// </summary>
        private byte[] WaveformFile()
        {
            if (this.Running)
            {
                this.acquired = DateTime.Now;
            }
            int timIndex, sampleIndex, length;
            long tim, sample;
            this.TimeBase(out timIndex, out tim, out sampleIndex, out sample, out length);

            var mode = this.setup["Acquisition", "Acquisition Mode"];
            ushort flags = 1;
            if (mode == "Peak Detect")
            {
                flags = 2;
            }
            else if (mode == "Average")
            {
                flags = 8;
            }
            else if (mode == "High Resolution" && this.series == 6)
            {
                flags = 0x40;
            }
            if (this.setup["Acquisition", "Roll"] == "On")
            {
                flags |= 0x10;
            }
            bool word = (flags & 0x48) != 0;
            int bankSize = length + 8;
            const int validAddress = 0;
            double delay = this.Number("Horizontal", "Delay");

            var header = new BigEndian(this.NewLayout ? 92 : 88);
            long picoseconds = (long)Math.Round(Math.Abs(delay) * 1e12);
            header.SByte(0, delay < 0 ? -1 : 1);
            header.UInt(4, (uint)(picoseconds / 1000000000000L));
            header.UInt(8, (uint)(picoseconds % 1000000000000L / 1000000L));
            header.UInt(12, (uint)(picoseconds % 1000000L));
            var stamp = this.acquired;
            header.UShort(16, stamp.Year);
            header.Byte(18, stamp.Month);
            header.Byte(19, stamp.Day);
            header.Byte(20, stamp.Hour);
            header.Byte(21, stamp.Minute);
            header.Byte(22, stamp.Second);
            header.Byte(23, Math.Min(stamp.Millisecond, 255));
            int banks = 0;
            while ((8 << banks) < bankSize)
            {
                banks++;
            }
            header.UInt(24, (uint)banks);
            header.UInt(28, (uint)length);
            header.UInt(32, (uint)bankSize);
            header.UInt(36, 0);
            header.UInt(40, validAddress);
            int averages = (int)Text.ParseNumber(this.setup["Acquisition", "Average Count"]);
            int channelBase;
            if (this.NewLayout)
            {
                header.UInt(44, (uint)averages);
                header.UShort(48, flags);
                header.SByte(50, timIndex);
                header.SByte(51, sampleIndex);
                channelBase = 60;
            }
            else
            {
                header.UShort(44, flags);
                header.UShort(46, averages);
                header.SByte(48, timIndex);
                header.SByte(49, sampleIndex);
                channelBase = 56;
            }

            var data = new MemoryStream();
            // Unlike an oscilloscope, which digitizes an input, this stub computes each sample
            // below from the signal model at that sample's time.
            double start = -delay - (length / 2 + 1) * sample / Femto - (length % 2 != 0 ? sample / 2 / Femto : 0);
            for (int n = 1; n <= 4; n++)
            {
                int at = channelBase + 8 * (n - 1);
                if (n > this.Channels)
                {
                    header.SByte(at + 4, 4);
                    continue;
                }
                var category = "Channel" + n;
                int vdivIndex = Nearest(VoltsPerDivTable, Math.Abs(this.Number(category, "Volts/div")));
                double vdiv = VoltsPerDivTable[vdivIndex];
                double offset = this.Number(category, "Offset");
                header.Int(at, (int)Math.Round(offset / vdiv * 3200));
                header.SByte(at + 4, vdivIndex);
                header.Byte(at + 5, 1);

                double attenuation = this.Attenuation(n);
                double inversion = this.Inversion(n);
                for (int i = 0; i < bankSize; i++)
                {
                    double t = start + (i - 3) * sample / Femto;
                    double divisions = (inversion * Signal.Volts(n, t) / attenuation + offset) / vdiv;
                    if (word)
                    {
                        int value = (int)Math.Max(-32767, Math.Min(32767, Math.Round(divisions * 8192)));
                        data.WriteByte((byte)(value >> 8));
                        data.WriteByte((byte)value);
                    }
                    else
                    {
                        int value = (int)Math.Max(-127, Math.Min(127, Math.Round(divisions * 32)));
                        data.WriteByte((byte)(sbyte)value);
                    }
                }
            }

            var file = new MemoryStream();
            var text = Encoding.ASCII.GetBytes(this.setup.Render());
            file.Write(text, 0, text.Length);
            file.Write(header.Bytes, 0, header.Bytes.Length);
            data.WriteTo(file);
            return file.ToArray();
        }

        /// <summary>The screen: graticule, traces and read-outs drawn from the setup; PNG unless BMP or JPG is asked.</summary>
        private byte[] ScreenImage(string args)
        {
            if (this.Running)
            {
                this.acquired = DateTime.Now;
            }
            const int width = 640, height = 480, left = 70, top = 40, gridWidth = 500, gridHeight = 400;
            Color[] colors = { Color.Yellow, Color.Cyan, Color.Magenta, Color.LimeGreen };
            double tdiv = this.Number("Horizontal", "Time/div");
            double delay = this.Number("Horizontal", "Delay");
            bool xy = this.setup["Display", "Type"] == "XY";
            // The picture is not copied from a display: it is drawn anew on each call at a fixed
            // 640 by 480, from the setup values and the signal model.
            using (var bitmap = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericMonospace, 9))
            {
                g.Clear(Color.Black);
                using (var grid = new Pen(Color.FromArgb(90, 90, 90)))
                {
                    for (int i = 0; i <= 10; i++)
                    {
                        g.DrawLine(grid, left + i * 50, top, left + i * 50, top + gridHeight);
                    }
                    for (int i = 0; i <= 8; i++)
                    {
                        g.DrawLine(grid, left, top + i * 50, left + gridWidth, top + i * 50);
                    }
                }
                g.SetClip(new Rectangle(left, top, gridWidth + 1, gridHeight + 1));
                if (xy && this.Channels >= 2)
                {
                    var points = new List<PointF>();
                    for (int i = 0; i <= 1000; i++)
                    {
                        double t = i / 1000.0 / Signal.Frequency(1);
                        points.Add(new PointF(left + 250 + (float)(this.Divisions(1, t) * 50), top + 200 - (float)(this.Divisions(2, t) * 50)));
                    }
                    using (var pen = new Pen(colors[0]))
                    {
                        g.DrawLines(pen, points.ToArray());
                    }
                }
                else
                {
                    for (int n = 1; n <= this.Channels; n++)
                    {
                        if (this.setup["Channel" + n, "Display"] != "On")
                        {
                            continue;
                        }
                        var points = new List<PointF>();
                        for (int x = 0; x <= gridWidth; x++)
                        {
                            double t = -delay - 5 * tdiv + x * 10 * tdiv / gridWidth;
                            points.Add(new PointF(left + x, top + 200 - (float)(this.Divisions(n, t) * 50)));
                        }
                        using (var pen = new Pen(colors[n - 1]))
                        {
                            g.DrawLines(pen, points.ToArray());
                        }
                    }
                }
                g.ResetClip();
                using (var brush = new SolidBrush(Color.White))
                {
                    g.DrawString(string.Format("TALVOLIA {0}   {1}   {2}", this.Model, this.setup["Trigger", "Sweep Mode"].ToUpperInvariant(),
                        this.acquired.ToString("yyyy-MM-dd HH:mm:ss")), font, brush, left, 10);
                    g.DrawString(string.Format("{0}/div  Delay {1}  Trig {2} {3}", this.setup["Horizontal", "Time/div"], this.setup["Horizontal", "Delay"],
                        this.setup["Trigger", "Type"], this.setup["Trigger", "Source"]), font, brush, left, top + gridHeight + 8);
                }
                for (int n = 1; n <= this.Channels; n++)
                {
                    using (var brush = new SolidBrush(colors[n - 1]))
                    {
                        var category = "Channel" + n;
                        var text = string.Format("CH{0} {1} {2}/div", n, this.setup[category, "Display"],
                            Text.FormatNumber(this.Number(category, "Volts/div") * this.Attenuation(n), "V"));
                        g.DrawString(text, font, brush, left + (n - 1) * 130, top + gridHeight + 24);
                    }
                }
                var format = ImageFormat.Png;
                var name = (args ?? string.Empty).Trim().ToUpperInvariant();
                if (name.StartsWith("BMP"))
                {
                    format = ImageFormat.Bmp;
                }
                else if (name.StartsWith("JP"))
                {
                    format = ImageFormat.Jpeg;
                }
                using (var stream = new MemoryStream())
                {
                    bitmap.Save(stream, format);
                    return stream.ToArray();
                }
            }
        }

        /// <summary>Where a channel's trace stands at time t, in divisions from the centre line.</summary>
        private double Divisions(int channel, double t)
        {
            var category = "Channel" + channel;
            return (this.Inversion(channel) * Signal.Volts(channel, t) / this.Attenuation(channel) + this.Number(category, "Offset"))
                / this.Number(category, "Volts/div");
        }
    }

    /// <summary>Writes big-endian fields into a fixed-size header.</summary>
    internal sealed class BigEndian
    {
        public BigEndian(int size)
        {
            this.Bytes = new byte[size];
        }

        public byte[] Bytes { get; private set; }

        public void Byte(int at, int value)
        {
            this.Bytes[at] = (byte)value;
        }

        public void SByte(int at, int value)
        {
            this.Bytes[at] = (byte)(sbyte)value;
        }

        public void UShort(int at, int value)
        {
            this.Bytes[at] = (byte)(value >> 8);
            this.Bytes[at + 1] = (byte)value;
        }

        public void UInt(int at, uint value)
        {
            this.Int(at, (int)value);
        }

        public void Int(int at, int value)
        {
            this.Bytes[at] = (byte)(value >> 24);
            this.Bytes[at + 1] = (byte)(value >> 16);
            this.Bytes[at + 2] = (byte)(value >> 8);
            this.Bytes[at + 3] = (byte)value;
        }
    }
}
