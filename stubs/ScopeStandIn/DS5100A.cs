// Stand-in for a TALVOLIA oscilloscope: the DS-51xxA models (two channels) and their SCPI tree.
// Settings are kept under their long command names and answered as plain numbers or words;
// measurements and the 600-point waveform are computed from the settings and the signals.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ScopeStandIn
{
    internal sealed class DS5100A : Instrument
    {
        private const int Points = 600;
        private bool running = true;

        public DS5100A(string model)
            : base(model, 2)
        {
            this.Reset();
            this.On(":RUN", c => { this.running = true; return null; });
            this.On(":STOP", c => { this.running = false; return null; });
            this.On(":FORCETRIG", c => { this.running = false; return null; });
            this.On(":AUTO", c => { this.AutoScale(); return null; });
            this.On(":TRIG%50", c => { this.PutSetting(":TRIGGER:EDGE:LEVEL", "0"); return null; });
            this.On(":STORAGE:FACTORY:LOAD", c => { this.Reset(); return null; });
            this.On(":DISPLAY:CLEAR", c => null);
            this.On(":HARDCOPY", c => null);
            this.On(":MEASURE:CLEAR", c => null);
            this.On(":TRIGGER:STATUS?", c => this.running ? (this.Setting(":TRIGGER:" + this.Setting(":TRIGGER:MODE").ToUpperInvariant() + ":SWEEP").Equals("Auto", StringComparison.OrdinalIgnoreCase) ? "AUTO" : "RUN") : "STOP");
            this.OnBlockReply(":WAVEFORM:DATA?", c => new LengthPrefixed { Data = this.Waveform(c.Args) }, new LengthPrefixed { Data = new byte[0] });
            var measures = new Dictionary<string, Func<Measurement, double>>
            {
                { "VPP", m => m.Max - m.Min }, { "VMAX", m => m.Max }, { "VMIN", m => m.Min },
                { "VAMPLITUDE", m => m.Max - m.Min }, { "VTOP", m => m.Max }, { "VBASE", m => m.Min },
                { "VAVERAGE", m => m.Average }, { "VRMS", m => m.Rms }, { "OVERSHOOT", m => 0 }, { "PRESHOOT", m => 0 },
                { "FREQUENCY", m => 1 / m.Period }, { "PERIOD", m => m.Period }, { "RISETIME", m => m.Rise },
                { "FALLTIME", m => m.Fall }, { "PWIDTH", m => m.Width }, { "NWIDTH", m => m.Period - m.Width },
                { "PDUTYCYCLE", m => 100 * m.Width / m.Period }, { "NDUTYCYCLE", m => 100 - 100 * m.Width / m.Period },
            };
            foreach (var pair in measures)
            {
                var f = pair.Value;
                this.On(":MEASURE:" + pair.Key + "?", c => Format(f(this.Measure(this.ChannelOf(c.Args)))));
            }
            // Delays from CH1 to CH2: rising edges (PDELay) and falling edges (NDELay).
            this.On(":MEASURE:PDELAY?", c => Format(this.Measure(2).FirstRise - this.Measure(1).FirstRise));
            this.On(":MEASURE:NDELAY?", c => Format(this.Measure(2).FirstFall - this.Measure(1).FirstFall));
        }

        protected override void Reset()
        {
            for (int n = 1; n <= 2; n++)
            {
                var channel = string.Format(":CHANNEL{0}:", n);
                this.PutSetting(channel + "BWLIMIT", "OFF");
                this.PutSetting(channel + "COUPLING", "DC");
                this.PutSetting(channel + "DISPLAY", "ON");
                this.PutSetting(channel + "INVERT", "OFF");
                this.PutSetting(channel + "OFFSET", "0");
                this.PutSetting(channel + "PROBE", "1");
                this.PutSetting(channel + "SCALE", "0.5");
                this.PutSetting(channel + "FILTER", "OFF");
                this.PutSetting(channel + "MEMORYDEPTH", "16384");
                this.PutSetting(channel + "VERNIER", "OFF");
            }
            this.PutSetting(":DISPLAY:TYPE", "Vectors");
            this.PutSetting(":DISPLAY:GRID", "Full");
            this.PutSetting(":DISPLAY:PERSIST", "OFF");
            this.PutSetting(":DISPLAY:MNUDISPLAY", "INFinite");
            this.PutSetting(":DISPLAY:MNUSTATUS", "ON");
            this.PutSetting(":DISPLAY:BRIGHTNESS", "48");
            this.PutSetting(":DISPLAY:INTENSITY", "60");
            this.PutSetting(":FFT:DISPLAY", "OFF");
            this.PutSetting(":MATH:DISPLAY", "OFF");
            this.PutSetting(":MATH:OPERATE", "A+B");
            this.PutSetting(":TIMEBASE:MODE", "Main");
            this.PutSetting(":TIMEBASE:OFFSET", "0");
            this.PutSetting(":TIMEBASE:SCALE", "0.0005");
            this.PutSetting(":TIMEBASE:FORMAT", "YT");
            this.PutSetting(":TIMEBASE:DELAYED:OFFSET", "0");
            this.PutSetting(":TIMEBASE:DELAYED:SCALE", "0.00005");
            this.PutSetting(":MEASURE:TOTAL", "OFF");
            this.PutSetting(":ACQUIRE:TYPE", "Normal");
            this.PutSetting(":ACQUIRE:MODE", "RTIMe");
            this.PutSetting(":ACQUIRE:AVERAGES", "16");
            this.PutSetting(":TRIGGER:MODE", "Edge");
            foreach (var mode in new[] { "EDGE", "PULSE", "VIDEO" })
            {
                this.PutSetting(":TRIGGER:" + mode + ":SOURCE", "Channel1");
                this.PutSetting(":TRIGGER:" + mode + ":SWEEP", "Auto");
                this.PutSetting(":TRIGGER:" + mode + ":COUPLING", "DC");
                this.PutSetting(":TRIGGER:" + mode + ":LEVEL", "0");
            }
            this.PutSetting(":TRIGGER:HOLDOFF", "5E-7");
            this.PutSetting(":TRIGGER:EDGE:SLOPE", "Positive");
            this.PutSetting(":TRIGGER:PULSE:MODE", "+GREaterthan");
            this.PutSetting(":TRIGGER:PULSE:WIDTH", "1E-6");
            this.PutSetting(":TRIGGER:VIDEO:MODE", "AllLines");
            this.PutSetting(":TRIGGER:VIDEO:POLARITY", "Positive");
            this.PutSetting(":TRIGGER:VIDEO:STANDARD", "NTSC");
            this.PutSetting(":TRIGGER:VIDEO:LINE", "1");
            this.running = true;
        }

        private string Setting(string header)
        {
            return this.GetSetting(header, string.Empty);
        }

        private double Number(string header)
        {
            return Text.ParseNumber(this.Setting(header));
        }

        private static string Format(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? "9.9E37" : value.ToString("0.000E+00", CultureInfo.InvariantCulture);
        }

        /// <summary>"Channel1", "CHANnel2", "CH1" or "1" give the channel number.</summary>
        private int ChannelOf(string arg)
        {
            var text = arg.Trim().ToUpperInvariant();
            return text.EndsWith("2") ? 2 : 1;
        }

        /// <summary>The signal a channel shows at time t: inverted when asked.</summary>
        private double Volts(int channel, double t)
        {
            return (this.Setting(string.Format(":CHANNEL{0}:INVERT", channel)) == "ON" ? -1 : 1) * Signal.Volts(channel, t);
        }

        /// <summary>
        /// ":WAVeform:DATA? source": 600 bytes (sent after their length, as the serial and USB links read it) across the 12 divisions of the screen, byte
        /// b = 125 - (volts + offset) / scale * 25, kept within 0..255.
        /// </summary>
        private byte[] Waveform(string args)
        {
            int channel = this.ChannelOf(args);
            var prefix = string.Format(":CHANNEL{0}:", channel);
            double scale = this.Number(prefix + "SCALE"), offset = this.Number(prefix + "OFFSET");
            double tdiv = this.Number(":TIMEBASE:SCALE"), delay = this.Number(":TIMEBASE:OFFSET");
            var data = new byte[Points];
            for (int i = 0; i < Points; i++)
            {
                double t = delay - 6 * tdiv + i * 12 * tdiv / Points;
                data[i] = (byte)Math.Max(0, Math.Min(255, Math.Round(125 - (this.Volts(channel, t) + offset) / scale * 25)));
            }
            return data;
        }

        /// <summary>Auto: both channels on, scaled to about six divisions of their signal, the time base to five periods of CH1.</summary>
        private void AutoScale()
        {
            double[] steps = { 10, 5, 2, 1, 0.5, 0.2, 0.1, 0.05, 0.02, 0.01, 0.005, 0.002 };
            for (int n = 1; n <= 2; n++)
            {
                var prefix = string.Format(":CHANNEL{0}:", n);
                double scale = steps[0];
                foreach (var step in steps)
                {
                    if (step >= 2 * Signal.Peak(n) / 6)
                    {
                        scale = step;
                    }
                }
                this.PutSetting(prefix + "DISPLAY", "ON");
                this.PutSetting(prefix + "OFFSET", "0");
                this.PutSetting(prefix + "SCALE", Text.Plain(scale));
            }
            this.PutSetting(":TIMEBASE:SCALE", Text.Plain(5 / Signal.Frequency(1) / 12));
            this.PutSetting(":TIMEBASE:OFFSET", "0");
            this.running = true;
        }

        private sealed class Measurement
        {
            public double Max = double.MinValue, Min = double.MaxValue, Average, Rms;
            public double Period = double.NaN, Width = double.NaN, Rise = double.NaN, Fall = double.NaN;
            public double FirstRise = double.NaN, FirstFall = double.NaN;
        }

        /// <summary>The measurements of a channel over the screen (12 divisions, 6000 samples); NaN where the screen holds no edge.</summary>
        private Measurement Measure(int channel)
        {
            var m = new Measurement();
            if (this.Setting(string.Format(":CHANNEL{0}:DISPLAY", channel)) != "ON")
            {
                m.Max = m.Min = m.Average = m.Rms = double.NaN;
                return m;
            }
            const int count = 6000;
            double tdiv = this.Number(":TIMEBASE:SCALE"), start = this.Number(":TIMEBASE:OFFSET") - 6 * tdiv, step = 12 * tdiv / count;
            var v = new double[count];
            double sum = 0, squares = 0;
            for (int i = 0; i < count; i++)
            {
                v[i] = this.Volts(channel, start + i * step);
                m.Max = Math.Max(m.Max, v[i]);
                m.Min = Math.Min(m.Min, v[i]);
                sum += v[i];
                squares += v[i] * v[i];
            }
            m.Average = sum / count;
            m.Rms = Math.Sqrt(squares / count);
            double mid = (m.Max + m.Min) / 2, low = m.Min + 0.1 * (m.Max - m.Min), high = m.Min + 0.9 * (m.Max - m.Min);
            var rises = new List<double>();
            var falls = new List<double>();
            double lastLow = double.NaN, lastHigh = double.NaN, riseSum = 0, fallSum = 0;
            int riseCount = 0, fallCount = 0;
            for (int i = 1; i < count; i++)
            {
                double t = start + i * step;
                if (v[i - 1] < low && v[i] >= low) lastLow = t;
                if (v[i - 1] > high && v[i] <= high) lastHigh = t;
                if (v[i - 1] < high && v[i] >= high && !double.IsNaN(lastLow)) { riseSum += t - lastLow; riseCount++; lastLow = double.NaN; }
                if (v[i - 1] > low && v[i] <= low && !double.IsNaN(lastHigh)) { fallSum += t - lastHigh; fallCount++; lastHigh = double.NaN; }
                if (v[i - 1] < mid && v[i] >= mid) rises.Add(t);
                if (v[i - 1] > mid && v[i] <= mid) falls.Add(t);
            }
            m.Rise = riseCount > 0 ? Math.Max(step, riseSum / riseCount) : double.NaN;
            m.Fall = fallCount > 0 ? Math.Max(step, fallSum / fallCount) : double.NaN;
            if (rises.Count > 0) m.FirstRise = rises[0];
            if (falls.Count > 0) m.FirstFall = falls[0];
            if (rises.Count > 1)
            {
                m.Period = (rises[rises.Count - 1] - rises[0]) / (rises.Count - 1);
                int fall = falls.FindIndex(t => t > rises[0]);
                m.Width = fall >= 0 ? falls[fall] - rises[0] : double.NaN;
            }
            return m;
        }
    }
}
