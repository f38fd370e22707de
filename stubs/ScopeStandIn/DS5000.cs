// Stand-in for a TALVOLIA oscilloscope: the DS-53xx, DS-54xx(A), DS-55xx and DS-56xx(A) models.
// Their state is the setup text; set commands write its rows, queries read them, "$$SET?" gives
// it, "$$SET" takes it back, and "$$WFM?" gives it followed by a waveform file computed from it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ScopeStandIn
{
    internal sealed partial class DS5000 : Instrument
    {
        private static readonly string[] OnOff = { "On", "Off" };
        private static readonly string[] AcqModes = { "Normal", "Peak Detect|PEAK", "Average", "High Resolution|HIRES" };
        private static readonly string[] Couplings = { "DC", "AC", "GND" };
        private static readonly string[] Bandwidths = { "Full", "20MHz" };
        private static readonly string[] MaxMemories = { "1k", "10k", "100k", "1M" };
        private static readonly string[] AverageCounts = { "2", "4", "8", "16", "32", "64", "128", "256" };
        private static readonly string[] DisplayTypes = { "YT", "XY" };
        private static readonly string[] Graticules = { "Full", "Grid", "Cross", "Frame" };
        private static readonly string[] Persists = { "Off", "Infinite|INF" };
        private static readonly string[] Sweeps = { "Auto", "Normal", "Single", "Stop" };
        private static readonly string[] TriggerTypes = { "Edge", "EdgeALT", "EdgeOR", "Pulse", "Period", "Count", "Dropout", "TV", "OR", "NOR", "AND", "NAND", "UART", "SPI", "I2C" };
        private static readonly string[] Slopes = { "Rise", "Fall" };
        private static readonly string[] CursorTypes = { "Off", "Time", "Amplitude", "Time & Amplitude|TIMEAMPL", "Value at Cursor|VATH" };
        private static readonly string[] Windows = { "Rectangular", "Hanning", "Hamming", "Blackman" };

        private readonly int series;
        private readonly bool aSeries;
        private SetupText setup;
        private byte[] mask = new byte[0];
        private DateTime acquired = DateTime.Now;
        private int waveSource = 1;
        private int dataPoints = 1;

        public DS5000(string model, int channels)
            : base(model, channels)
        {
            this.series = model[4] - '0';
            this.aSeries = model.EndsWith("A");
            this.Reset();

            this.OnBlockReply("$$SET?", c => Encoding.ASCII.GetBytes(this.setup.Render()));
            this.OnBlock("$$SET", c =>
            {
                if (c.Block == null || this.setup.Apply(Encoding.ASCII.GetString(c.Block)) == 0)
                {
                    this.SetError(ExecutionError);
                }
                return null;
            });
            this.OnBlockReply("$$WFM?", c => this.WaveformFile());
            this.OnBlockReply("TSCRN?", c => this.ScreenImage(c.Args));

            // The pass/fail mask: kept as it was sent, given back on the query.
            this.OnBlock("DMSK", c => { this.mask = c.Block ?? new byte[0]; return null; });
            this.OnBlockReply("DMSK?", c => this.mask);

            // The waveform source and the number of points asked for; the query gives how many
            // points the source channel has to give (none while it is not displayed).
            this.On("WAVESRC", c => { this.waveSource = ChannelOf(c.Args); return null; });
            this.On("WAVESRC?", c => "CH" + this.waveSource);
            this.On("DTPOINTS", c => { this.dataPoints = (int)Text.ParseNumber(c.Args); return null; });
            this.On("DTPOINTS?", c =>
            {
                int available = this.waveSource >= 1 && this.waveSource <= this.Channels
                    && this.setup["Channel" + this.waveSource, "Display"] == "On" ? this.RecordLength() : 0;
                int points = this.dataPoints <= 0 ? available : Math.Min(this.dataPoints, available);
                return points.ToString(CultureInfo.InvariantCulture);
            });

            // Run control: TRMD sets the sweep mode, STOP stops, *TRG takes one acquisition.
            this.BindWord("TRMD", "Trigger", "Sweep Mode", Sweeps);
            this.On("TRMD", c =>
            {
                var mode = Match(c.Args, Sweeps);
                this.setup["Trigger", "Sweep Mode"] = mode;
                if (mode == "Single")
                {
                    this.Trigger();
                }
                return null;
            });
            this.On("STOP", c => { this.setup["Trigger", "Sweep Mode"] = "Stop"; return null; });
            this.On("*TRG", c => { this.Trigger(); return null; });
            this.On("ASET", c => { this.AutoSetup(); return null; });

            for (int n = 1; n <= channels; n++)
            {
                var prefix = string.Format("C{0}:", n);
                var category = "Channel" + n;
                int ch = n;
                this.On(prefix + "PROBE", c => { this.setup[category, "Probe"] = ProbeWord(c.Args); return null; });
                this.On(prefix + "PROBE?", c => this.setup[category, "Probe"].ToUpperInvariant());
                this.BindScaled(prefix + "VDIV", category, "Volts/div", () => this.Attenuation(ch));
                this.BindScaled(prefix + "OFST", category, "Offset", () => this.Attenuation(ch) * this.Inversion(ch));
                this.BindScaled(prefix + "RSCB", category, "Rescale(b)", () => this.Attenuation(ch) * this.Inversion(ch) * this.RescaleA(ch));
                this.BindWord(prefix + "CPL", category, "Coupling", Couplings);
                this.BindWord(prefix + "TRA", category, "Display", OnOff);
                this.BindWord(prefix + "BWL", category, "Bandwidth", Bandwidths);
                this.BindWord(prefix + "INV", category, "Invert", OnOff);
                this.BindWord(prefix + "RSCL", category, "Rescale", OnOff);
                this.On(prefix + "RSCA", c => { this.setup[category, "Rescale(a)"] = FormatE(Text.ParseNumber(c.Args)); return null; });
                this.On(prefix + "RSCA?", c => this.setup[category, "Rescale(a)"]);
            }

            this.BindWord("ACQ", "Acquisition", "Acquisition Mode", AcqModes);
            this.BindWord("EQU", "Acquisition", "Equ", OnOff);
            this.BindWord("ROLL", "Acquisition", "Roll", OnOff);
            this.BindWord("MLEN", "Acquisition", "Max Memory", MaxMemories);
            this.BindWord("AVGCNT", "Acquisition", "Average Count", AverageCounts);
            this.BindNumber("TDIV", "Horizontal", "Time/div", "s");
            this.BindNumber("TRDL", "Horizontal", "Delay", "s");
            this.BindWord("XYDS", "Display", "Type", DisplayTypes);
            this.BindWord("VECT", "Display", "Vector", OnOff);
            this.BindWord("GRAT", "Display", "Graticule", Graticules);
            this.BindWord("PERS", "Display", "Persist. Time", Persists);
            this.BindWord("CURM", "Cursors", "Type", CursorTypes);
            this.BindPair("HCUR", "Cursors", "Time C1", "Time C2");
            this.BindPair("VCUR", "Cursors", "Amplitude C1", "Amplitude C2");
            this.BindWord("M1:TRA", "Math", "Display", OnOff);
            this.BindPair("MATHS", "Math", "Source1", "Source2");
            this.BindWord("FWINDOW", "FFT", "Window", Windows);
            this.BindWord("FHZZOOM", "FFT", "Hz/div", null);
            this.BindNumber("FHZPOS", "FFT", "Hz Position", "Hz");
            this.BindWord("M1:VDIV", "FFT", "dBm/div", null);
            this.On("M1:OFST", c => { this.setup["FFT", "dBm Position"] = Text.Plain(Text.ParseNumber(c.Args)) + "dBm"; return null; });
            this.On("M1:OFST?", c => this.setup["FFT", "dBm Position"]);

            this.BindWord("TTYP", "Trigger", "Type", TriggerTypes);
            this.BindWord("TSRC", "Trigger", "Source", this.SourceWords());
            this.BindPerSource("TSLP", "Trigger", "Slope", Slopes, null);
            this.BindPerSource("TLVL", "Trigger", "Level", null, "V");
            this.BindPerSource("TCPL", "Trigger", "Coupling", Couplings, null);
            this.BindPerSource("TSTA", "Logic Trigger", "State", null, null);
            // Holdoff: OFF or 0 turns it off.
            this.On("THTM", c =>
            {
                this.setup["Trigger", "Holdoff"] = c.Args.Equals("OFF", StringComparison.OrdinalIgnoreCase) || Text.ParseNumber(c.Args) == 0
                    ? "Off" : Text.FormatNumber(Text.ParseNumber(c.Args), "s");
                return null;
            });
            this.On("THTM?", c => this.setup["Trigger", "Holdoff"].ToUpperInvariant());
            this.BindRows("TWTM", "Event Trigger", "Pulse Width", "Pulse Time(m)", "Pulse Time(n)");
            this.BindRows("TPTM", "Event Trigger", "Interval Range", "Interval Time");
            this.BindRows("TCOUNT", "Event Trigger", "Pulse Count");
            this.BindRows("TDTM", "Event Trigger", "Dropout Time");
            this.BindRows("TSPI", "SPI Trigger", "Clock Source", "Clock Edge", "Data Source", "CS Type", "CS Source");
            this.BindRows("TSDAT", "SPI Trigger", "Num Bits", "Data");
            this.BindRows("TSTO", "SPI Trigger", "Timeout");
            this.BindRows("TI2C", "I2C Trigger", "Trigger", "SCL Source", "SDA Source");
            this.BindRows("TIDAT", "I2C Trigger", "Address", "Read Write", "Data Length", "Data");
            this.BindRows("TIEEP", "I2C Trigger", "EEPROM If", "EEPROM Data");
            this.BindRows("TUDAT", "UART Trigger", "Num Bits", "Data");
            this.BindRows("TVSTD", "TV Trigger", "Standard");
        }

        /// <summary>The power-on setup.</summary>
        protected override void Reset()
        {
            var s = new SetupText();
            s.Add(string.Empty, "ModelName", "TALVOLIA " + this.Model);
            s.Add("Acquisition", "Acquisition Mode", "Normal");
            s.Add("Acquisition", "Equ", "Off");
            s.Add("Acquisition", "Roll", "Off");
            s.Add("Acquisition", "Max Memory", "10k");
            s.Add("Acquisition", "Average Count", "16");
            for (int n = 1; n <= this.Channels; n++)
            {
                var category = "Channel" + n;
                s.Add(category, "Display", n <= 2 ? "On" : "Off");
                s.Add(category, "Coupling", "DC");
                s.Add(category, "Bandwidth", "Full");
                s.Add(category, "Volts/div", "500mV");
                s.Add(category, "Offset", "0V");
                s.Add(category, "Probe", "1:1");
                s.Add(category, "Auto Probe", "1:1");
                s.Add(category, "Invert", "Off");
                s.Add(category, "Rescale", "Off");
                s.Add(category, "Rescale(a)", "+1.00E+0");
                s.Add(category, "Rescale(b)", "+0V");
                s.Add(category, "Deskew", "0s");
                s.Add(category, "Vfine", "Off");
                s.Add(category, "Unit", "V");
                s.Add(category, "Vzoom", "x1");
            }
            s.Add("Horizontal", "Time/div", "500us");
            s.Add("Horizontal", "Delay", "0s");
            s.Add("Horizontal", "Zoom", "Off");
            s.Add("Horizontal", "Zoom Time/div", "50us");
            s.Add("Horizontal", "Zoom Delay", "0s");
            s.Add("Trigger", "Type", "Edge");
            s.Add("Trigger", "Source", "CH1");
            s.Add("Trigger", "Sweep Mode", "Auto");
            foreach (var source in this.SourceWords())
            {
                if (source != "Ext10")
                {
                    s.Add("Trigger", "Slope(" + source + ")", "Rise");
                }
            }
            foreach (var source in this.SourceWords())
            {
                if (source != "Ext10" && source != "Line")
                {
                    s.Add("Trigger", "Level(" + source + ")", "0V");
                    s.Add("Trigger", "Coupling(" + source + ")", "DC");
                }
            }
            s.Add("Trigger", "Holdoff", "Off");
            s.Add("Event Trigger", "Pulse Width", "LessThan_m");
            s.Add("Event Trigger", "Pulse Time(m)", "1us");
            s.Add("Event Trigger", "Pulse Time(n)", "2us");
            s.Add("Event Trigger", "Interval Range", "LessThan_m");
            s.Add("Event Trigger", "Interval Time", "1ms");
            s.Add("Event Trigger", "Pulse Count", "2");
            s.Add("Event Trigger", "Dropout Time", "1us");
            for (int n = 1; n <= this.Channels; n++)
            {
                s.Add("Logic Trigger", string.Format("State(CH{0})", n), "High");
            }
            s.Add("SPI Trigger", "Clock Source", "CH1");
            s.Add("SPI Trigger", "Clock Edge", "Rise");
            s.Add("SPI Trigger", "Data Source", "CH2");
            s.Add("SPI Trigger", "CS Type", "Timeout");
            s.Add("SPI Trigger", "CS Source", "CH" + this.Channels);
            s.Add("SPI Trigger", "Num Bits", "8");
            s.Add("SPI Trigger", "Data", "XXXXXXXX");
            s.Add("SPI Trigger", "Timeout", "1us");
            s.Add("I2C Trigger", "Trigger", "Start");
            s.Add("I2C Trigger", "SCL Source", "CH1");
            s.Add("I2C Trigger", "SDA Source", "CH2");
            s.Add("I2C Trigger", "Read Write", "Write");
            s.Add("I2C Trigger", "Address", "XXXXXXX");
            s.Add("I2C Trigger", "Data Length", "1");
            s.Add("I2C Trigger", "Data", "XXXXXXXX");
            s.Add("I2C Trigger", "EEPROM If", "Equal");
            s.Add("I2C Trigger", "EEPROM Data", "XXXXXXXX");
            s.Add("UART Trigger", "Trigger", "Start");
            s.Add("UART Trigger", "Num Bits", "8");
            s.Add("UART Trigger", "Data", "XXXXXXXX");
            s.Add("TV Trigger", "Standard", "NTSC");
            s.Add("Cursors", "Type", "Off");
            s.Add("Cursors", "Time C1", "250");
            s.Add("Cursors", "Time C2", "750");
            s.Add("Cursors", "Amplitude C1", "96");
            s.Add("Cursors", "Amplitude C2", "-96");
            s.Add("Cursors", "Amplitude(X) C1", "96");
            s.Add("Cursors", "Amplitude(X) C2", "-96");
            s.Add("Cursors", "Amplitude(Y) C1", "96");
            s.Add("Cursors", "Amplitude(Y) C2", "-96");
            s.Add("Display", "Type", "YT");
            s.Add("Display", "Vector", "On");
            s.Add("Display", "Graticule", "Full");
            s.Add("Display", "Persist. Time", "Off");
            s.Add("Display", "Color Gradation", "Off");
            s.Add("FFT", "Window", "Rectangular");
            s.Add("FFT", "Hz/div", "1kHz");
            s.Add("FFT", "dBm/div", "10dBm");
            s.Add("FFT", "Points", "1000");
            s.Add("FFT", "Hz Position", "0Hz");
            s.Add("FFT", "dBm Position", "0dBm");
            s.Add("Math", "Display", "Off");
            s.Add("Math", "Source1", "CH1");
            s.Add("Math", "Source2", "CH2");
            this.setup = s;
            this.PutSetting("DISP", "ON");
            this.PutSetting("MDSP", "ON");
            this.waveSource = 1;
            this.dataPoints = 1;
        }

        private string[] SourceWords()
        {
            var words = new List<string>();
            for (int n = 1; n <= this.Channels; n++)
            {
                words.Add("CH" + n);
            }
            words.AddRange(new[] { "Ext", "Ext10", "Line" });
            return words.ToArray();
        }

        // ---- bindings of commands to setup rows ----

        /// <summary>A row of words: the set command takes a word (any case, spaces ignored) and the query gives it in upper case.</summary>
        private void BindWord(string header, string category, string key, string[] words)
        {
            this.On(header, c => { this.setup[category, key] = Match(c.Args, words); return null; });
            this.On(header + "?", c => CommandWord(this.setup[category, key], words));
        }

        /// <summary>A number with a unit, kept with an SI prefix.</summary>
        private void BindNumber(string header, string category, string key, string unit)
        {
            this.On(header, c => { this.setup[category, key] = Text.FormatNumber(Text.ParseNumber(c.Args), unit); return null; });
            this.On(header + "?", c => this.setup[category, key]);
        }

        /// <summary>A channel voltage that the command gives at the probe tip and the row keeps at the input.</summary>
        private void BindScaled(string header, string category, string key, Func<double> factor)
        {
            this.On(header, c => { this.setup[category, key] = Text.FormatNumber(Text.ParseNumber(c.Args) / factor(), "V"); return null; });
            this.On(header + "?", c => Text.FormatNumber(Text.ParseNumber(this.setup[category, key]) * factor(), "V"));
        }

        private void BindPair(string header, string category, string key1, string key2)
        {
            this.BindRows(header, category, key1, key2);
        }

        /// <summary>A command whose arguments go to consecutive rows as sent; the query gives them joined by commas.</summary>
        private void BindRows(string header, string category, params string[] keys)
        {
            this.On(header, c =>
            {
                var args = c.ArgList;
                for (int i = 0; i < keys.Length && i < args.Length; i++)
                {
                    this.setup[category, keys[i]] = Text.Unquote(args[i]);
                }
                return null;
            });
            this.On(header + "?", c =>
            {
                var values = new List<string>();
                foreach (var key in keys)
                {
                    values.Add(this.setup[category, key]);
                }
                return string.Join(",", values);
            });
        }

        /// <summary>A row kept per trigger source, "Key(CHn)"; the current source picks the row.</summary>
        private void BindPerSource(string header, string category, string key, string[] words, string unit)
        {
            Func<string> row = () =>
            {
                var source = this.setup["Trigger", "Source"];
                return string.Format("{0}({1})", key, source == "Ext10" ? "Ext" : source);
            };
            this.On(header, c =>
            {
                this.setup[category, row()] = unit != null ? Text.FormatNumber(Text.ParseNumber(c.Args), unit) : Match(c.Args, words);
                return null;
            });
            this.On(header + "?", c => unit != null ? (this.setup[category, row()] ?? string.Empty) : CommandWord(this.setup[category, row()], words));
        }

        /// <summary>The word of a list that an argument names, or the argument itself.</summary>
        private static string Match(string arg, string[] words)
        {
            var wanted = Normalize(Text.Unquote(arg));
            if (words != null)
            {
                foreach (var entry in words)
                {
                    var parts = entry.Split('|');
                    foreach (var part in parts)
                    {
                        if (Normalize(part) == wanted)
                        {
                            return parts[0];
                        }
                    }
                }
            }
            return Text.Unquote(arg);
        }

        private static string CommandWord(string value, string[] words)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (words != null)
            {
                foreach (var entry in words)
                {
                    var parts = entry.Split('|');
                    if (parts[0] == value)
                    {
                        return Normalize(parts[parts.Length - 1]);
                    }
                }
            }
            return Normalize(value);
        }

        private static string Normalize(string word)
        {
            return word.Replace(" ", string.Empty).ToUpperInvariant();
        }

        /// <summary>"10:1", "x10", "10" give "10:1"; "AUTO" gives "Auto".</summary>
        private static string ProbeWord(string arg)
        {
            var text = Text.Unquote(arg).Trim();
            if (text.Equals("AUTO", StringComparison.OrdinalIgnoreCase))
            {
                return "Auto";
            }
            var number = text.TrimStart('x', 'X');
            var colon = number.IndexOf(':');
            if (colon >= 0)
            {
                number = number.Substring(0, colon);
            }
            return ((int)Text.ParseNumber(number)).ToString(CultureInfo.InvariantCulture) + ":1";
        }

        private static int ChannelOf(string arg)
        {
            var text = Text.Unquote(arg).Trim().ToUpperInvariant();
            return text.StartsWith("CH") ? int.Parse(text.Substring(2), CultureInfo.InvariantCulture) : int.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string FormatE(double value)
        {
            int exponent = value == 0 ? 0 : (int)Math.Floor(Math.Log10(Math.Abs(value)));
            double mantissa = value / Math.Pow(10, exponent);
            return string.Format(CultureInfo.InvariantCulture, "{0}{1:0.00}E{2}{3}",
                value < 0 ? "-" : "+", Math.Abs(mantissa), exponent < 0 ? "-" : "+", Math.Abs(exponent));
        }

        // ---- values the rows stand for ----

        /// <summary>The probe factor of a channel: its Probe row, or its Auto Probe row when Probe is Auto (or 1:1 on a DS-56xx).</summary>
        private double Attenuation(int channel)
        {
            var category = "Channel" + channel;
            var probe = this.setup[category, "Probe"];
            if (probe == null || !probe.Contains(":") || (probe == "1:1" && this.series == 6))
            {
                probe = this.setup[category, "Auto Probe"] ?? "1:1";
            }
            return Text.ParseNumber(probe.Substring(0, probe.IndexOf(':')));
        }

        private double Inversion(int channel)
        {
            return this.setup["Channel" + channel, "Invert"] == "On" ? -1 : 1;
        }

        private double RescaleA(int channel)
        {
            return this.setup["Channel" + channel, "Rescale"] == "On" ? Text.ParseNumber(this.setup["Channel" + channel, "Rescale(a)"]) : 1;
        }

        private double Number(string category, string key)
        {
            return Text.ParseNumber(this.setup[category, key]);
        }

        private bool Running
        {
            get
            {
                var mode = this.setup["Trigger", "Sweep Mode"];
                return mode == "Auto" || mode == "Normal";
            }
        }

        /// <summary>One acquisition now: the signal always triggers, so a single sweep stops at once.</summary>
        private void Trigger()
        {
            this.acquired = DateTime.Now;
            this.setup["Trigger", "Sweep Mode"] = "Stop";
        }

        /// <summary>Auto setup: every channel on and scaled to its signal, the time base to show CH1's period about five times.</summary>
        private void AutoSetup()
        {
            for (int n = 1; n <= this.Channels; n++)
            {
                var category = "Channel" + n;
                this.setup[category, "Display"] = "On";
                this.setup[category, "Offset"] = "0V";
                double needed = 2 * Signal.Peak(n) / this.Attenuation(n) / 6;
                double vdiv = VoltsPerDivTable[0];
                foreach (var value in VoltsPerDivTable)
                {
                    if (value >= needed)
                    {
                        vdiv = value;
                    }
                }
                this.setup[category, "Volts/div"] = Text.FormatNumber(vdiv, "V");
            }
            double tdiv = TimePerDivTable[0];
            foreach (var value in TimePerDivTable)
            {
                if (value >= 5 / Signal.Frequency(1) / 10)
                {
                    tdiv = value;
                }
            }
            this.setup["Horizontal", "Time/div"] = Text.FormatNumber(tdiv, "s");
            this.setup["Horizontal", "Delay"] = "0s";
            this.setup["Trigger", "Type"] = "Edge";
            this.setup["Trigger", "Source"] = "CH1";
            this.setup["Trigger", "Slope(CH1)"] = "Rise";
            this.setup["Trigger", "Level(CH1)"] = "0V";
            this.setup["Trigger", "Sweep Mode"] = "Auto";
            this.acquired = DateTime.Now;
        }
    }
}
