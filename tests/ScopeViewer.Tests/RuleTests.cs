/*
 * Builds waveform files with WfmFile, opens them with each model's setup class, and checks the
 * header fields, the CSV export and the refusal of bad files. Open deletes the file as soon as the
 * setup is constructed, so each setup class must finish reading in its constructor before the
 * later calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ScopeViewer.Tests
{
    /// <summary>
    /// The native waveform file as each model's document reads it: the two header layouts, the
    /// conversions from table indices and samples, and the CSV columns written from them.
    /// </summary>
    [Collection("ScopeViewer")]
    public class RuleTests
    {
        static IScope Open(string model, bool long92, Func<string, IScope> create)
        {
            var path = Ui.TempFile(".wfm");
            File.WriteAllBytes(path, WfmFile.Build(model, long92));
            try { return create(path); }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// Each row pairs a model with its header layout (long92 true means the 92-byte header) and
        /// the setup class that reads that model.
        /// </summary>
        public static readonly TheoryData<string, bool, Func<string, IScope>> Models = new TheoryData<string, bool, Func<string, IScope>>
        {
            { "DS-5302", false, p => new SetupDS5300(p) },
            { "DS-5402", false, p => new SetupDS5400(p) },
            { "DS-5402A", true, p => new SetupDS5400A(p) },
            { "DS-5502", false, p => new SetupDS5500(p) },
            { "DS-5602A", true, p => new SetupDS5600(p) },
        };

        [Theory]
        [MemberData(nameof(Models))]
        public void HeaderGivesScalesOffsetsTimebaseAndTimeStamp(string model, bool long92, Func<string, IScope> create)
        {
            dynamic setup = Open(model, long92, create);

            Assert.Equal(model, (string)setup.Model);
            Assert.Equal(2, (int)setup.NumChannels);
            Assert.Equal(0.00001m, (decimal)setup.Timebase.Scale);
            Assert.Equal(0.000002m, (decimal)setup.Timebase.Offset);
            Assert.Equal(new DateTime(2026, 12, 13, 10, 20, 30, 40), ((IScope)setup).TimeStamp);
            // A full bank is read for each channel, not just the point count.
            Assert.Equal(WfmFileBankSize, ((byte[])setup.Waveform.Channel1).Length);
            Assert.Equal(10m, (decimal)setup.Channels.Channel1.ProbeValue);
        }

        /// <summary>
        /// This must equal the bank size WfmFile writes for each channel.
        /// </summary>
        const int WfmFileBankSize = 1100;

        [Theory]
        [MemberData(nameof(Models))]
        public void CsvHasHeaderAndOneRowOfVoltsAPoint(string model, bool long92, Func<string, IScope> create)
        {
            var setup = Open(model, long92, create);
            var path = Ui.TempFile(".csv");
            Properties.Settings.Default.CsvWithHeader = true;
            try
            {
                Assert.True(setup.ExportCsv(path, out string message, out MessageBoxIcon icon), message);
                var lines = File.ReadAllLines(path);
                var points = lines.First(l => l.StartsWith("Points,"));
                // The Points row and the number of data rows are both two more than
                // WfmFile.Points, so 1000 points give 1002.
                Assert.Equal(WfmFile.Points + 2, int.Parse(points.Split(',')[1]));
                // The data rows begin two lines after the Points row.
                var rows = lines.Skip(Array.IndexOf(lines, points) + 2).ToArray();
                Assert.Equal(WfmFile.Points + 2, rows.Length);
                // CH1: 1 div x 0.5 V - 0.25 V, times the 10:1 probe; CH2: -2 div x 1 V.
                var cells = rows[0].Split(',');
                Assert.Equal(2.5m, decimal.Parse(cells[0], CultureInfo.InvariantCulture));
                Assert.Equal(-2m, decimal.Parse(cells[1], CultureInfo.InvariantCulture));
                Assert.Equal(string.Empty, cells[2]);
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void TruncatedFileIsRefused()
        {
            var bytes = WfmFile.Build("DS-5602A", true);
            var path = Ui.TempFile(".wfm");
            // Removing 200 bytes cuts into the last channel's 1100-byte bank.
            File.WriteAllBytes(path, bytes.Take(bytes.Length - 200).ToArray());
            try { Assert.Throws<InvalidOperationException>(() => new SetupDS5600(path)); }
            finally { File.Delete(path); }
        }

        [Fact]
        public void TheDS5400DocumentRefusesADS54xxAFile()
        {
            // A file with the 92-byte header, opened by the reader for the 88-byte header, must be
            // refused.
            Assert.Throws<InvalidOperationException>(() => Open("DS-5402A", true, p => new SetupDS5400(p)));
        }
    }
}
