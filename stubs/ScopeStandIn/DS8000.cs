// Stand-in for a TALVOLIA oscilloscope: the DS-8xxx models (4 or 8 channels) and their waveform
// transfer commands. Channel values (Volts/div, Offset) are kept at the input, before the probe.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ScopeStandIn
{
    internal sealed class DS8000 : Instrument
    {
        private sealed class Channel
        {
            public double VoltsPerDiv = 5;
            public double Offset;
            public bool Display = true;
            public bool AutoProbe;
            public int Probe = 1;
        }

        private Channel[] inputs;
        private double timePerDiv;
        private double delay;
        private int memoryLength;
        private string sweep;
        private bool running;
        private int source;
        private int start;
        private int points;
        private bool word;
        private bool highFirst;

        public DS8000(string model, int channels)
            : base(model, channels)
        {
            this.Reset();
            this.On("RUN", c => { this.running = true; return null; });
            this.On("STOP", c => { this.running = false; return null; });
            this.On("*TRG", c => { this.running = false; return null; });
            this.On("TRMD", c =>
            {
                this.sweep = c.Args.ToUpperInvariant();
                this.running = this.sweep != "STOP" && this.sweep != "SINGLE";
                return null;
            });
            this.On("TRMD?", c => this.running ? this.sweep : "STOP");
            // The trigger state: STOP while stopped, else AUTO in the auto sweep and READY otherwise.
            this.On("TRST?", c => !this.running ? "STOP" : this.sweep == "AUTO" ? "AUTO" : "READY");
            this.On("TDIV", c => { this.timePerDiv = Text.ParseNumber(c.Args); return null; });
            this.On("TDIV?", c => Text.FormatNumber(this.timePerDiv, "s"));
            this.On("TRDL", c => { this.delay = Text.ParseNumber(c.Args); return null; });
            this.On("TRDL?", c => Text.FormatNumber(this.delay, "s"));
            this.On("MLEN", c => { this.memoryLength = (int)Text.ParseNumber(c.Args); return null; });
            this.On("MLEN?", c => this.memoryLength.ToString(CultureInfo.InvariantCulture));
            for (int n = 1; n <= channels; n++)
            {
                var prefix = string.Format("C{0}:", n);
                int ch = n;
                this.On(prefix + "VDIV", c => { this.inputs[ch - 1].VoltsPerDiv = Text.ParseNumber(c.Args); return null; });
                this.On(prefix + "VDIV?", c => Text.FormatNumber(this.inputs[ch - 1].VoltsPerDiv, "V"));
                this.On(prefix + "OFST", c => { this.inputs[ch - 1].Offset = Text.ParseNumber(c.Args); return null; });
                this.On(prefix + "OFST?", c => Text.FormatNumber(this.inputs[ch - 1].Offset, "V"));
                this.On(prefix + "TRA", c => { this.inputs[ch - 1].Display = c.Args.ToUpperInvariant() == "ON"; return null; });
                this.On(prefix + "TRA?", c => this.inputs[ch - 1].Display ? "ON" : "OFF");
                // "AUTO", "AUTO,10", "MANUAL,10" or a bare ratio; the query gives "AUTO,10" or "MANUAL,1".
                this.On(prefix + "PROBE", c =>
                {
                    var target = this.inputs[ch - 1];
                    foreach (var arg in c.ArgList)
                    {
                        var word = arg.ToUpperInvariant();
                        if (word == "AUTO" || word == "MANUAL")
                        {
                            target.AutoProbe = word == "AUTO";
                        }
                        else
                        {
                            target.Probe = (int)Text.ParseNumber(word.TrimStart('X'));
                        }
                    }
                    return null;
                });
                this.On(prefix + "PROBE?", c => string.Format(CultureInfo.InvariantCulture, "{0},{1}",
                    this.inputs[ch - 1].AutoProbe ? "AUTO" : "MANUAL", this.inputs[ch - 1].Probe));
            }
            this.On("WAVESRC", c => { this.source = int.Parse(c.Args.Trim().ToUpperInvariant().Replace("CH", string.Empty), CultureInfo.InvariantCulture); return null; });
            this.On("WAVESRC?", c => "CH" + this.source);
            this.On("DTSTART", c => { this.start = (int)Text.ParseNumber(c.Args); return null; });
            this.On("DTSTART?", c => this.start.ToString(CultureInfo.InvariantCulture));
            this.On("DTPOINTS", c => { this.points = (int)Text.ParseNumber(c.Args); return null; });
            this.On("DTPOINTS?", c => this.Points().ToString(CultureInfo.InvariantCulture));
            this.On("DTFORM", c => { this.word = c.Args.ToUpperInvariant() != "BYTE"; return null; });
            this.On("DTFORM?", c => this.word ? "WORD" : "BYTE");
            this.On("DTBORD", c => { this.highFirst = c.Args.ToUpperInvariant() != "L/H"; return null; });
            this.On("DTBORD?", c => this.highFirst ? "H/L" : "L/H");
            this.On("DTINF?", c => this.Information());
            this.OnBlockReply("DTWAVE?", c => this.Samples());
        }

        protected override void Reset()
        {
            this.inputs = new Channel[this.Channels];
            for (int n = 0; n < this.Channels; n++)
            {
                this.inputs[n] = new Channel { Display = n < 2 };
            }
            this.timePerDiv = 0.001;
            this.delay = 0;
            this.memoryLength = 12000;
            this.sweep = "AUTO";
            this.running = true;
            this.source = 1;
            this.start = 0;
            this.points = this.memoryLength;
            this.word = true;
            this.highFirst = true;
        }

        /// <summary>Samples a second over the twelve divisions of the record, as the text gives it.</summary>
        private string SamplingText
        {
            get { return Text.FormatNumber(this.memoryLength / (12 * this.timePerDiv), "S/s"); }
        }

        /// <summary>
        /// One line: per channel "[ChannelN]", its Volts/div, Offset and Waveform, and the shared
        /// Time/div, Memory Length, Sampling and Delay; "No Waveform" when no channel is displayed.
        /// </summary>
        private string Information()
        {
            var items = new List<string>();
            for (int n = 1; n <= this.Channels; n++)
            {
                var input = this.inputs[n - 1];
                items.Add(string.Format("[Channel{0}]", n));
                items.Add("Volts/div = " + Text.FormatNumber(input.VoltsPerDiv, "V"));
                items.Add("Offset = " + Text.FormatNumber(input.Offset, "V"));
                items.Add("Waveform = " + (input.Display ? "Available" : "Not Available"));
                items.Add("Time/div = " + Text.FormatNumber(this.timePerDiv, "s"));
                items.Add("Memory Length = " + this.memoryLength.ToString(CultureInfo.InvariantCulture));
                items.Add("Sampling = " + this.SamplingText);
                items.Add("Delay = " + Text.FormatNumber(this.delay, "s"));
            }
            return Array.Exists(this.inputs, i => i.Display) ? string.Join(",", items) : "No Waveform";
        }

        private int Points()
        {
            if (this.source < 1 || this.source > this.Channels || !this.inputs[this.source - 1].Display)
            {
                return 0;
            }
            int left = Math.Max(0, this.memoryLength - this.start);
            return this.points <= 0 ? left : Math.Min(this.points, left);
        }

        /// <summary>
        /// The source channel's samples from DTSTART on: sample i stands for the time
        /// -(S * 12 * T/div + 1) / 2 / S + i / S - delay (S samples a second), coded as
        /// (volts / probe + offset) * 65536 / (Volts/div).
        /// </summary>
        private byte[] Samples()
        {
            int count = this.Points();
            if (count == 0)
            {
                return new byte[0];
            }
            var input = this.inputs[this.source - 1];
            double sampling = Text.ParseNumber(this.SamplingText);
            double first = (sampling * 12 * this.timePerDiv + 1) / -2 / sampling - this.delay;
            var data = new byte[count * (this.word ? 2 : 1)];
            for (int i = 0; i < count; i++)
            {
                double t = first + (this.start + i) / sampling;
                double code = (Signal.Volts(this.source, t) / input.Probe + input.Offset) * 65536 / input.VoltsPerDiv;
                int value = (int)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(code)));
                if (!this.word)
                {
                    data[i] = (byte)(sbyte)(value >> 8);
                }
                else if (this.highFirst)
                {
                    data[2 * i] = (byte)(value >> 8);
                    data[2 * i + 1] = (byte)value;
                }
                else
                {
                    data[2 * i] = (byte)value;
                    data[2 * i + 1] = (byte)(value >> 8);
                }
            }
            return data;
        }
    }
}
