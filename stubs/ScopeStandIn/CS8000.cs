// Stand-in for a TALVOLIA instrument: the CS-8xxx curve tracers. It keeps a set of measured
// curves (drain, gate, SMU and sense values for each gate step and drain point), C-V curves,
// setup nodes (the template), four reference slots and two file stores, and gives them in the
// formats described in the README.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ScopeStandIn
{
    internal sealed partial class CS8000 : Instrument
    {
        /// <summary>The measured items, in the order of their columns.</summary>
        private static readonly string[] Items = { "DRAIN_V", "DRAIN_I", "GATE_V", "GATE_I", "SMU_V", "SMU_I", "SE_I" };
        private static readonly string[] ItemNodes = { "NODE_CDSP.v", "NODE_CDSP.i", "NODE_GBSP.v", "NODE_GBSP.i", "NODE_EXSP.v", "NODE_EXSP.i", "NODE_EXTRA_SENSE.i" };
        private static readonly string[] ReferenceSlots = { ":DISP:REFE:TRAN", ":ANAL:COMP:HIGH:REFE:TRAN", ":ANAL:COMP:LOW:REFE:TRAN", ":MATH:REFE:TRAN" };
        private const int YtSamples = 5;

        /// <summary>The setup nodes, "NODE_X.key" = value, in the order of the template text.</summary>
        private List<KeyValuePair<string, string>> nodes;
        /// <summary>[item, secondary step, primary point]</summary>
        private double[,,] curves;
        /// <summary>C-V curves: [0] drain voltage, [1] Ciss, [2] Coss, [3] Crss, by point.</summary>
        private double[,] cv;
        private readonly Dictionary<string, byte[]> references = new Dictionary<string, byte[]>();
        private DateTime measured = DateTime.Now;

        public CS8000(string model)
            : base(model, 0)
        {
            this.Reset();
            this.Files = new FileStore();
            this.FillFiles();

            this.On(":CONF:MMOD", c => { this.SetNode("NODE_COMMON.meas_mode", c.Args.ToUpperInvariant().Contains("CV") ? "CV" : "STANDARD"); return null; });
            this.On(":CONF:MMOD?", c => this.Node("NODE_COMMON.meas_mode"));
            string[] sources = { ":DSP", ":GSP", ":SMU", ":SEMU" };
            string[] sourceNodes = { "NODE_CDSP", "NODE_GBSP", "NODE_EXSP", "NODE_EXTRA_SENSE" };
            for (int i = 0; i < sources.Length; i++)
            {
                var node = sourceNodes[i];
                this.On(sources[i] + ":AVAI?", c => this.Node(node + ".available"));
                this.On(sources[i] + ":VOLT:TITL?", c => Text.Quote(this.Node(node + ".v_title")));
                this.On(sources[i] + ":CURR:TITL?", c => Text.Quote(this.Node(node + ".i_title")));
                this.On(sources[i] + ":VOLT:TITL", c => { this.SetNode(node + ".v_title", Text.Unquote(c.Args)); return null; });
                this.On(sources[i] + ":CURR:TITL", c => { this.SetNode(node + ".i_title", Text.Unquote(c.Args)); return null; });
            }
            foreach (var item in Items)
            {
                var node = "NODE_DISP.yt_" + item.ToLowerInvariant() + "_visible";
                this.On(":DISP:YT:" + item + ":VISI?", c => this.Node(node));
                this.On(":DISP:YT:" + item + ":VISI", c => { this.SetNode(node, OneOrZero(c.Args)); return null; });
            }
            this.On(":DEBUG:$$ITEM?", c =>
            {
                var value = this.Node(Text.Unquote(c.Args));
                if (value == null)
                {
                    this.SetError(QueryError);
                }
                return value ?? string.Empty;
            });
            this.On(":DEBUG:$$ITEM", c =>
            {
                var args = c.ArgList;
                this.SetNode(Text.Unquote(args[0]), Text.Unquote(args[1]));
                return null;
            });
            this.On(":MATH:TYPE?", c => this.Node("NODE_MATH.type"));
            this.On(":MATH:TYPE", c => { this.SetNode("NODE_MATH.type", c.Args.ToUpperInvariant()); return null; });
            this.On(":ACQ:SEC?", c => this.Node("NODE_ACQ.secondary"));
            this.On(":ACQ:CONS?", c => this.Node("NODE_ACQ.constant"));
            this.On(":ACQ:CONS", c => { this.SetNode("NODE_ACQ.constant", c.Args.ToUpperInvariant()); return null; });

            this.OnBlockReply(":SCOP:TRAN?", c => this.ScreenImage(c.ArgList));

            this.On(":WAVE:AVAI?", c => this.Standard() ? this.Secondaries.ToString(CultureInfo.InvariantCulture) : "0");
            this.OnBlockReply(":WAVE:BIN:TRAN?", c => this.Standard() ? this.WaveformFile(c.ArgList) : this.Refuse());
            this.OnBlock(":WAVE:BIN:TRAN", c => { this.LoadWaveform(c.Block); return null; });
            this.OnBlockReply(":WAVE:XY:TRAN?", c => this.Standard() ? this.XyCsv(c.ArgList) : this.Refuse());
            this.On(":WAVE:YT:COUN?", c => this.Standard() ? this.YtRecords(c.ArgList, true).Count.ToString(CultureInfo.InvariantCulture) : "0");
            this.OnBlockReply(":WAVE:YT:TRAN?", c => this.Standard() ? this.YtCsv(c.ArgList) : this.Refuse());

            this.OnBlockReply(":CV:WAVE:BIN:TRAN?", c => this.Cv() ? this.CvFile() : this.Refuse());
            this.OnBlock(":CV:WAVE:BIN:TRAN", c => { this.LoadCv(c.Block); return null; });
            this.OnBlockReply(":CV:WAVE:REPO:TRAN?", c => this.Cv() ? this.CvReport(c.ArgList) : this.Refuse());
            this.OnBlockReply(":CV:WAVE:CV:TRAN?", c => this.Cv() ? this.CvText(c.ArgList) : this.Refuse());

            this.OnBlockReply(":TEMP:TRAN?", c => this.Template(c.Args));
            this.OnBlock(":TEMP:TRAN", c => { this.LoadTemplate(c.Block); return null; });

            foreach (var slot in ReferenceSlots)
            {
                var name = slot;
                this.OnBlock(name, c =>
                {
                    if (c.Block == null || c.Block.Length == 0)
                    {
                        this.SetError(ExecutionError);
                    }
                    else
                    {
                        this.references[name] = c.Block;
                    }
                    return null;
                });
                this.OnBlockReply(name + "?", c =>
                {
                    byte[] data;
                    return this.references.TryGetValue(name, out data) ? data : new byte[0];
                });
            }

            this.On(":FILE:LIST?", c => this.FileList(c.ArgList));
            this.On(":FILE:INFO?", c => this.FileInfo(c.ArgList));
            this.OnBlockReply(":FILE:TRAN?", c => this.FileRead(c.ArgList));
            this.OnBlock(":FILE:TRAN", c => { this.FileWrite(c.ArgList, c.Block); return null; });
        }

        public FileStore Files { get; private set; }

        protected override void Reset()
        {
            this.nodes = new List<KeyValuePair<string, string>>();
            this.SetNode("NODE_COMMON.comment", "\"\"");
            this.SetNode("NODE_COMMON.comment_visible", "OFF");
            this.SetNode("NODE_COMMON.meas_mode", "STANDARD");
            this.SetNode("NODE_ACQ.recall_meas_status", "STOP");
            this.SetNode("NODE_ACQ.secondary", "GATE_V");
            this.SetNode("NODE_ACQ.constant", "NONE");
            this.SetNode("NODE_ACQ.secondary_start", "3");
            this.SetNode("NODE_ACQ.secondary_step", "1");
            this.SetNode("NODE_ACQ.secondary_count", "5");
            this.SetNode("NODE_ACQ.primary_stop", "10");
            this.SetNode("NODE_ACQ.primary_count", "51");
            this.SetNode("NODE_MATH.type", "OFF");
            string[] titles = { "Vds", "Id", "Vgs", "Ig", "Vsmu", "Ismu", "Ise" };
            for (int i = 0; i < Items.Length; i++)
            {
                this.SetNode(ItemNodes[i] + "_acq_enable", "1");
                this.SetNode(ItemNodes[i].Substring(0, ItemNodes[i].Length - 1) + (ItemNodes[i].EndsWith("v") ? "v_title" : "i_title"), titles[i]);
            }
            foreach (var node in new[] { "NODE_CDSP", "NODE_GBSP", "NODE_EXSP", "NODE_EXTRA_SENSE" })
            {
                this.SetNode(node + ".available", "1");
            }
            for (int i = 0; i < Items.Length; i++)
            {
                this.SetNode("NODE_DISP.yt_" + Items[i].ToLowerInvariant() + "_visible", i < 4 ? "1" : "0");
            }
            this.SetNode("NODE_CV.vds_stop", "200");
            this.SetNode("NODE_CV.count", "41");
            this.Measure();
        }

        /// <summary>
        /// Takes the curves: gate steps from secondary_start by secondary_step; drain swept from 0
        /// to primary_stop; the drain current of a MOSFET with a 2.5 V threshold. Also the C-V curves.
        /// </summary>
        private void Measure()
        {
            // Unlike a curve tracer, which measures a device, this stub computes every curve from
            // fixed formulas over the setup nodes. The drain current follows a 2.5 V threshold,
            // the gate current is 1e-9 times the gate voltage, the SMU voltage is always 5 and the
            // sense current is 0.98 of the drain current.
            int secondaries = (int)this.Number("NODE_ACQ.secondary_count");
            int primaries = (int)this.Number("NODE_ACQ.primary_count");
            double start = this.Number("NODE_ACQ.secondary_start"), step = this.Number("NODE_ACQ.secondary_step");
            double stop = this.Number("NODE_ACQ.primary_stop");
            this.curves = new double[Items.Length, secondaries, primaries];
            for (int s = 0; s < secondaries; s++)
            {
                double vgs = start + s * step;
                for (int p = 0; p < primaries; p++)
                {
                    double vds = primaries > 1 ? stop * p / (primaries - 1) : 0;
                    double over = Math.Max(0, vgs - 2.5);
                    double id = over > 0 ? 0.5 * over * over * Math.Tanh(2 * vds / over) : 1e-9 * vds;
                    double[] values = { vds, id, vgs, 1e-9 * vgs, 5.0, id / 100, 0.98 * id };
                    for (int i = 0; i < Items.Length; i++)
                    {
                        this.curves[i, s, p] = values[i];
                    }
                }
            }
            // The C-V values are not measured either: fixed capacitance formulas give them over
            // the drain voltages from 0 to vds_stop.
            int points = (int)this.Number("NODE_CV.count");
            double cvStop = this.Number("NODE_CV.vds_stop");
            this.cv = new double[4, points];
            for (int p = 0; p < points; p++)
            {
                double v = points > 1 ? cvStop * p / (points - 1) : 0;
                double crss = 50e-12 / Math.Sqrt(1 + v / 0.7);
                double cds = 400e-12 / Math.Sqrt(1 + v / 0.7);
                this.cv[0, p] = v;
                this.cv[1, p] = 1500e-12 + crss;
                this.cv[2, p] = cds + crss;
                this.cv[3, p] = crss;
            }
            this.measured = DateTime.Now;
        }

        private int Secondaries { get { return this.curves.GetLength(1); } }
        private int Primaries { get { return this.curves.GetLength(2); } }

        private string Node(string key)
        {
            foreach (var pair in this.nodes)
            {
                if (pair.Key == key)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        private void SetNode(string key, string value)
        {
            for (int i = 0; i < this.nodes.Count; i++)
            {
                if (this.nodes[i].Key == key)
                {
                    this.nodes[i] = new KeyValuePair<string, string>(key, value);
                    return;
                }
            }
            this.nodes.Add(new KeyValuePair<string, string>(key, value));
        }

        private double Number(string key)
        {
            return Text.ParseNumber(this.Node(key));
        }

        private static string OneOrZero(string arg)
        {
            var text = arg.Trim().ToUpperInvariant();
            return text == "1" || text == "ON" ? "1" : "0";
        }

        private bool Standard()
        {
            return this.Node("NODE_COMMON.meas_mode") == "STANDARD";
        }

        private bool Cv()
        {
            return this.Node("NODE_COMMON.meas_mode") == "CV";
        }

        /// <summary>A transfer that the present measurement mode does not have: an execution error and an empty block.</summary>
        private object Refuse()
        {
            this.SetError(ExecutionError);
            return new byte[0];
        }

        private static string Format(double value)
        {
            return value.ToString("G6", CultureInfo.InvariantCulture);
        }

        private string Stamp
        {
            get { return this.measured.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
        }
    }
}
