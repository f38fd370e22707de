/*
 * Drives the real main window in-process. One test runs the program's entry point on its own STA
 * thread; the others use App.Run, which hands an open MainForm to a callback. Each test first
 * calls App.UseNewFolder, and App.Settings is read or written between runs to check what one run
 * leaves for the next. The checks cover layout and labels, the tabs each measurement mode shows,
 * folder listing and logging, saved settings, the About box and the Excel choices.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CS8KSimpleRemote;
using Talvolia;
using Xunit;

namespace CS8KSimpleRemote.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel with each other, so these window tests
    /// run one at a time.
    /// </summary>
    [Collection("127.0.0.2:5198")]
    public class WindowTests
    {
        /// <summary>
        /// Flattens the control tree depth first: each child is followed by all of its descendants,
        /// and the parent itself is left out.
        /// </summary>
        static Control[] AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
        }

        [Fact]
        public void MainOpensTheWholeWindowWithEveryControlLaidOutAndLabelled()
        {
            App.UseNewFolder();
            var main = typeof(MainForm).Assembly.EntryPoint;
            Form shown = null;
            string[] bad = null;
            string[] tabs = null;
            Exception error = null;
            // Windows Forms needs a single-threaded apartment, so the entry point runs on a new
            // thread set to STA before it starts, and the test thread only waits for it.
            var thread = new Thread(() =>
            {
                try
                {
                    // Main stays in its message loop, so the checks run from the first Idle event
                    // after a form opens; closing that form lets Main return, which the Join below
                    // waits for.
                    Application.Idle += (s, e) =>
                    {
                        if (shown == null && Application.OpenForms.Count > 0)
                        {
                            shown = Application.OpenForms[0];
                            var form = (MainForm)shown;
                            tabs = App.Get<TabControl>(form, "tcMain").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                            // A control counts as bad if it has no width or no height, or if it is
                            // a label, group box, tab page or imageless button without text;
                            // direct children of a FileNamePanel are not counted.
                            bad = AllControls(form)
                                .Where(c => c.Width <= 0 || c.Height <= 0
                                    || ((c is ButtonBase && ((ButtonBase)c).Image == null) || c is Label || c is GroupBox || c is TabPage) && string.IsNullOrEmpty(c.Text))
                                .Where(c => c.Parent != null && !(c.Parent is FileNamePanel))
                                .Select(c => c.Name + " " + c.Bounds).ToArray();
                            shown.Close();
                        }
                    };
                    // The entry point is invoked by reflection, so an exception thrown inside it
                    // arrives wrapped, and its inner exception is the one kept.
                    main.Invoke(null, null);
                }
                catch (TargetInvocationException e) { error = e.InnerException; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // If the window never closes, the Join gives up after 60 seconds and the test fails
            // instead of hanging.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "Main did not return after its window closed");
            Assert.Null(error);
            Assert.IsType<MainForm>(shown);
            Assert.Equal(new[] { "Waveform", "Setup", "Reference", "Screen Capture", "File", "Console" }, tabs);
            Assert.Empty(bad);
        }

        [Fact]
        public void MeasurementModeChoosesTheTabs()
        {
            App.UseNewFolder();
            App.Run(form =>
            {
                var mode = App.Get<ToolStripComboBox>(form, "cbMeasMode");
                var tabs = App.Get<TabControl>(form, "tcMain");
                // Index 1 drops the Waveform, Setup and Reference pages and puts the CV waveform
                // page first; index 0 brings back the six pages in their first order.
                mode.SelectedIndex = 1;
                Assert.Equal(new[] { "tabCVWaveform", "tabScreenCapture", "tabFILE", "tabConsole" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                // The page left selected after the swap must still be visible.
                Assert.True(tabs.SelectedTab.Visible);
                mode.SelectedIndex = 0;
                Assert.Equal(new[] { "tabWaveform", "tabSetup", "tabReference", "tabScreenCapture", "tabFILE", "tabConsole" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
            });
        }

        [Fact]
        public void ChoosingAFolderListsItsFilesAndLogsIt()
        {
            App.UseNewFolder();
            // A new temporary folder holds two waveform files whose extensions differ in case,
            // plus one text file, so the list must match .CTW in any case and leave the text file
            // out.
            string folder = Path.Combine(Path.GetTempPath(), "cs8k-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "A.CTW", "b.ctw", "c.txt" })
            {
                File.WriteAllText(Path.Combine(folder, name), name);
            }
            App.Run(form =>
            {
                // One folder change must update the folder setting, give the CV list the same path
                // with a trailing separator and add a line to the log.
                App.Call(App.Get<SelectFolderPanel>(form, "pnlWaveformFolder"), "ChangePath", folder);
                var list = App.Get<FileListView>(form, "flvBinaryWaveform");
                Assert.Equal(new[] { "A.CTW", "b.ctw" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(folder, App.Settings["WaveformFolder"]);
                Assert.Equal(folder + Path.DirectorySeparatorChar, App.Get<FileListView>(form, "flvCVBinaryWaveform").CurrentPath);
                Assert.Contains("Folder: " + folder, App.Log(form));
            });
        }

        [Fact]
        public void SettingsSavedOnCloseComeBackAtTheNextStart()
        {
            App.UseNewFolder();
            App.Run(form =>
            {
                // The three settings changed here must survive closing the window;
                // App.Settings.Reload is called before the second run, which then checks that they
                // came back.
                App.Get<RadioButton>(form, "rbJPEG").Checked = true;
                App.Get<FileNamePanel>(form, "pnlWaveformFilename").FileNumber = 7;
                App.Get<ToolStripComboBox>(form, "cbMeasMode").SelectedIndex = 1;
            });
            App.Settings.Reload();
            App.Run(form =>
            {
                Assert.True(App.Get<RadioButton>(form, "rbJPEG").Checked);
                // Choosing JPEG also gives the image file name panel the .JPG extension.
                Assert.Equal(".JPG", App.Get<FileNamePanel>(form, "pnlImageFilename").strExt);
                Assert.Equal(7, App.Get<FileNamePanel>(form, "pnlWaveformFilename").FileNumber);
                Assert.Equal(1, App.Get<ToolStripComboBox>(form, "cbMeasMode").SelectedIndex);
            });
        }

        [Fact]
        public void AboutShowsTheProgramAndItsVersion()
        {
            App.UseNewFolder();
            string title = null;
            App.Run(form =>
            {
                // The About box is read and closed from an Idle handler while the click is still
                // being handled; the handler is removed afterwards so it cannot act in later runs.
                EventHandler close = (s, e) =>
                {
                    var about = Application.OpenForms.OfType<AboutBox>().FirstOrDefault();
                    if (about != null && about.Visible)
                    {
                        title = about.Text;
                        about.Close();
                    }
                };
                Application.Idle += close;
                App.Click(form, "aboutToolStripMenuItem_Click");
                Application.Idle -= close;
            });
            Assert.Equal("About CS8KSimpleRemote", title);
        }

        [Fact]
        public void ExcelChoicesAreOffWithoutExcel()
        {
            App.UseNewFolder();
            App.Run(form =>
            {
                // Without Excel, all four Excel radio buttons are disabled, and the XY CSV panel
                // keeps the .CSV extension.
                foreach (string rb in new[] { "rbXYCSVExcel", "rbYTCSVExcel", "rbCVCSVTextExcel", "rbCVCSVReportExcel" })
                {
                    Assert.False(App.Get<RadioButton>(form, rb).Enabled, rb);
                }
                Assert.Equal(".CSV", App.Get<FileNamePanel>(form, "pnlXYCSVFilename").strExt);
            });
            // An Excel choice kept from before falls back to CSV.
            App.Settings["XYFormatCSV"] = false;
            App.Run(form =>
            {
                // With XYFormatCSV stored as false, the start still checks the CSV button and
                // keeps .CSV.
                Assert.True(App.Get<RadioButton>(form, "rbXYCSVCSV").Checked);
                Assert.Equal(".CSV", App.Get<FileNamePanel>(form, "pnlXYCSVFilename").strExt);
            });
        }
    }
}
