using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CS8KSimpleRemote;
using ScopeStandIn;
using Talvolia;
using Xunit;

namespace CS8KSimpleRemote.Tests
{
    /// <summary>
    /// Each job run from MainForm's handlers against the stand-in playing a CS-8200 at the tests'
    /// own address (the program fixes port 5198).
    /// </summary>
    [Collection("127.0.0.2:5198")]
    public class DeviceTests
    {
        /// <summary>
        /// This must match App.UseNewFolder's default address, or the form would connect somewhere
        /// other than the server these tests start.
        /// </summary>
        const string Address = "127.0.0.2";

        /// <summary>
        /// Start runs before returning, so the listener is bound before the form or Direct
        /// connects. A null version keeps the server's default firmware version. The caller owns
        /// the server and disposes it with using.
        /// </summary>
        static StandInServer StandIn(string model = "CS-8200", string version = null)
        {
            var scope = new StandInServer(model, 5198, Address);
            if (version != null)
            {
                scope.Version = version;
            }
            scope.Start();
            return scope;
        }

        /// <summary>Talks to the stand-in directly, to set it up or read its state.</summary>
        sealed class Link : IDisposable
        {
            readonly ScopeController scope = new ScopeController();

            public Link()
            {
                // The assertion fails the test unless a server started by StandIn is already
                // listening. Direct is therefore only called inside such a using block.
                Assert.True(scope.Connect("TCP," + Address + ",5198,utf-8", 5000));
            }

            public void SendCommand(string command) { scope.SendCommand(command); }

            public string SendQuery(string query) { return scope.SendQuery(query); }

            public byte[] SendQueryBytes(string query) { return scope.SendQueryBytes(query); }

            public void Dispose() { scope.Disconnect(); }
        }

        static Link Direct()
        {
            return new Link();
        }

        /// <summary>The lines of a waveform file but its time stamp.</summary>
        static string[] WithoutDate(byte[] file)
        {
            // The text is split on '\n' and every line starting with "DATE" is dropped. That lets
            // a file saved earlier be compared with a fresh transfer of the same data. Any '\r'
            // stays on both sides alike.
            return Encoding.ASCII.GetString(file).Split('\n').Where(line => !line.StartsWith("DATE")).ToArray();
        }

        static void Select(ListView list, string name)
        {
            // Single throws when no item, or more than one, has that text, so a missing file fails
            // the test here.
            list.Items.Cast<ListViewItem>().Single(i => i.Text == name).Selected = true;
        }

        /// <summary>Runs a job that opens a dialog; act is done on the dialog once it shows.</summary>
        static void WithDialog<T>(Action job, Action<T> act) where T : Form
        {
            // This is the Windows Forms timer, so Tick runs on the UI thread and keeps firing
            // while job runs a dialog's message loop. The timer is stopped before act, so act runs
            // at most once. If no visible T ever shows, act is never called and the timer is
            // disposed once job returns.
            var timer = new Timer { Interval = 1 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    act(dialog);
                }
            };
            timer.Start();
            job();
            timer.Dispose();
        }

        [Fact]
        public void TestConnectionMarksTheAddressValid()
        {
            App.UseNewFolder();
            using (StandIn())
            {
                App.Run(form =>
                {
                    App.Click(form, "butTestConnection_Click");
                    // Index 1 marks a connection that was accepted; the failure test below expects
                    // 2.
                    Assert.Equal(1, App.Get<ToolStripButton>(form, "butTestConnection").ImageIndex);
                    Assert.Contains("A CS-8000 series instrument answers at 127.0.0.2.", App.Log(form));
                });
            }
        }

        [Fact]
        public void ScreenCaptureWritesEachImageFormatAndViewsIt()
        {
            string folder = App.UseNewFolder();
            string viewed = null;
            Color corner = Color.Empty;
            using (StandIn())
            {
                App.Run(form =>
                {
                    // Three captures in the order PNG, BMP, JPEG give IMAGE0000.PNG, IMAGE0001.BMP
                    // and IMAGE0002.JPG, since the number counts up across formats. The format
                    // handler is called directly after setting Checked.
                    foreach (string format in new[] { "rbPNG", "rbBMP", "rbJPEG" })
                    {
                        App.Get<RadioButton>(form, format).Checked = true;
                        App.Click(form, "ImageFormatChanged");
                        App.Click(form, "butCapt_Click");
                    }
                    // Sub-tab 1 holds the file list that Select searches.
                    App.Show(form, "tabScreenCapture", "tcImage", 1);
                    Select(App.Get<FileListView>(form, "flvImage"), "IMAGE0002.JPG");
                    WithDialog<ImagePopup>(() => App.Click(form, "butView_Click"), popup =>
                    {
                        viewed = popup.Text;
                        var picture = popup.Controls.OfType<PictureBox>().Single();
                        // What the popup shows on the screen: the top left of the captured image.
                        picture.Refresh();
                        // Copying from the screen checks what is really drawn, so the popup must
                        // be visible and uncovered. Pixel (2,2) of the 8 by 8 area is read.
                        using (var shown = new Bitmap(8, 8))
                        using (var graphics = Graphics.FromImage(shown))
                        {
                            graphics.CopyFromScreen(picture.PointToScreen(Point.Empty), Point.Empty, shown.Size);
                            corner = shown.GetPixel(2, 2);
                        }
                        popup.Close();
                    });
                });
            }
            var formats = new[] { Tuple.Create("IMAGE0000.PNG", ImageFormat.Png), Tuple.Create("IMAGE0001.BMP", ImageFormat.Bmp), Tuple.Create("IMAGE0002.JPG", ImageFormat.Jpeg) };
            foreach (var file in formats)
            {
                using (var image = Image.FromFile(Path.Combine(folder, file.Item1)))
                {
                    // Comparing RawFormat proves the bytes are in that format, not only that the
                    // name has its extension.
                    Assert.Equal(file.Item2.Guid, image.RawFormat.Guid);
                }
            }
            Assert.Equal("IMAGE0002.JPG", viewed);
            Assert.Equal(Color.Black.ToArgb(), corner.ToArgb());
        }

        [Fact]
        public void BinaryWaveformIsSavedAndRecalled()
        {
            string folder = App.UseNewFolder();
            using (StandIn())
            {
                App.Run(form =>
                {
                    // With the defaults, this save gives WAVE0000.CTW; the second save below gives
                    // WAVE0001.CTW.
                    App.Click(form, "butSaveWaveform_Click");
                    App.Show(form, "tabWaveform", "tcWaveform", 1);
                    Select(App.Get<FileListView>(form, "flvBinaryWaveform"), "WAVE0000.CTW");
                    App.Click(form, "butRecallWaveform_Click");
                    Assert.Contains("Waveform recalled.", App.Log(form));
                    // ALL with only an SMU box checked keeps ALL and names that item.
                    form.TargetYTType.Value = CTW_YT.ALL;
                    foreach (string box in new[] { "cbDCVoltAll", "cbDCCurrAll", "cbGBVoltAll", "cbGBCurrAll", "cbSMUVoltAll" })
                    {
                        App.Get<CheckBox>(form, box).Checked = box == "cbSMUVoltAll";
                    }
                    App.Click(form, "butSaveWaveform_Click");
                });
                using (var direct = Direct())
                {
                    // The first file must match a transfer with NONE and the second one with
                    // ALL,SMU_V, which ties each checkbox setting to the argument it sends.
                    Assert.Equal(WithoutDate(File.ReadAllBytes(Path.Combine(folder, "WAVE0000.CTW"))), WithoutDate(direct.SendQueryBytes(":WAVE:BIN:TRAN? NONE")));
                    Assert.Equal(WithoutDate(File.ReadAllBytes(Path.Combine(folder, "WAVE0001.CTW"))), WithoutDate(direct.SendQueryBytes(":WAVE:BIN:TRAN? ALL,SMU_V")));
                }
            }
        }

        [Fact]
        public void ChannelTitlesComeFromTheInstrument()
        {
            App.UseNewFolder();
            using (StandIn())
            {
                using (var direct = Direct())
                {
                    // The title is set on the shared instrument before the form opens. It can only
                    // reach the form through the reload handler.
                    direct.SendCommand(":DSP:VOLT:TITL \"Vce\"");
                }
                App.Run(form =>
                {
                    App.Click(form, "butNameReloadAll_Click");
                    Assert.Equal("Vce", App.Get<CheckBox>(form, "cbDCVoltAll").Text);
                    // A single reload updates both the YT checkbox and the XY checkbox.
                    Assert.Equal("Vce", App.Get<CheckBox>(form, "cbXYCSVDCVolt").Text);
                    Assert.Contains("Channel titles reloaded.", App.Log(form));
                });
            }
        }

        [Fact]
        public void XyAndYtDataAreSavedAsCsv()
        {
            string folder = App.UseNewFolder();
            using (StandIn())
            {
                App.Run(form =>
                {
                    App.Click(form, "butSaveXYCSV_Click");
                    App.Click(form, "butSaveYTCSV_Click");
                });
            }
            foreach (string name in new[] { "XY0000.CSV", "YT0000.CSV" })
            {
                // ReadAllLines throws when the file is missing, so this also checks that both
                // files were written.
                string[] lines = File.ReadAllLines(Path.Combine(folder, name));
                Assert.True(lines.Length > 2, name);
                Assert.Contains(",", lines[1]);
            }
        }

        [Fact]
        public void CvWaveformIsSavedRecalledAndExported()
        {
            string folder = App.UseNewFolder();
            string file = Path.Combine(folder, "CVWAVE0000.CVW");
            using (StandIn())
            {
                using (var direct = Direct())
                {
                    // The instrument and the form's mode box (index 1 below) must agree on CV.
                    // With only the form set, the job is refused, as
                    // AnotherMeasurementModeIsRefused shows.
                    direct.SendCommand(":CONF:MMOD CV");
                }
                App.Run(form =>
                {
                    App.Get<ToolStripComboBox>(form, "cbMeasMode").SelectedIndex = 1;
                    App.Click(form, "btnCVWaveformSave_Click");
                    // The saved file is changed before it is recalled. If it contains "E-09", the
                    // final equality shows that the instrument now holds the recalled file's data
                    // rather than its own earlier data.
                    File.WriteAllText(file, File.ReadAllText(file).Replace("E-09", "E-08"));
                    App.Show(form, "tabCVWaveform", "tcCVWaveform", 1);
                    Select(App.Get<FileListView>(form, "flvCVBinaryWaveform"), "CVWAVE0000.CVW");
                    App.Click(form, "btnCVWaveformRecall_Click");
                    App.Click(form, "btnCVSaveXYReport_Click");
                    App.Click(form, "btnCVSaveXYText_Click");
                });
                using (var direct = Direct())
                {
                    Assert.Equal(WithoutDate(File.ReadAllBytes(file)), WithoutDate(direct.SendQueryBytes(":CV:WAVE:BIN:TRAN?")));
                }
            }
            // Both exports are read after the form has closed. More than one line means something
            // beyond a single line was written.
            Assert.True(File.ReadAllLines(Path.Combine(folder, "CVREPORT0000.CSV")).Length > 1);
            Assert.True(File.ReadAllLines(Path.Combine(folder, "CVTEXT0000.CSV")).Length > 1);
        }

        [Fact]
        public void TemplateIsSavedEditedAndRecalled()
        {
            string folder = App.UseNewFolder();
            string file = Path.Combine(folder, "SETUP0000.CTT");
            using (StandIn())
            {
                App.Run(form =>
                {
                    App.Get<CheckBox>(form, "cbReplaceComment").Checked = true;
                    App.Get<TextBox>(form, "tbReplaceComment").Text = "say \"hi\"";
                    App.Click(form, "butSaveTemplate_Click");
                    // A quote inside the comment is written doubled inside the quoted value: say
                    // "hi" becomes "say ""hi""".
                    Assert.Contains("NODE_COMMON.comment=\"say \"\"hi\"\"\"", File.ReadAllLines(file));

                    App.Show(form, "tabSetup", "tcTemplate", 1);
                    Select(App.Get<FileListView>(form, "flvTemplate"), "SETUP0000.CTT");
                    WithDialog<TemplateEditor>(() => App.Click(form, "butEditTemplate_Click"), editor =>
                    {
                        // The editor gives the comment back with the doubled quotes undone.
                        Assert.Equal("say \"hi\"", editor.Comment);
                        editor.Controls.OfType<TextBox>().Single().Text = "edited";
                        editor.Controls.OfType<GroupBox>().Single().Controls.OfType<RadioButton>().Single(r => r.Text == "REPEAT").Checked = true;
                        editor.AcceptButton.PerformClick();
                    });
                    App.Click(form, "butRecallTemplate_Click");
                    Assert.Contains("Template recalled.", App.Log(form));
                });
                Assert.Contains("NODE_ACQ.recall_meas_status=REPEAT", File.ReadAllLines(file));
                using (var direct = Direct())
                {
                    string template = Encoding.UTF8.GetString(direct.SendQueryBytes(":TEMP:TRAN? STOP"));
                    // The template the instrument holds after the recall carries the edited
                    // comment, so the recall sent the edited file.
                    Assert.Contains("NODE_COMMON.comment=\"edited\"", template);
                }
            }
        }

        [Fact]
        public void ReferenceIsTakenAndSentToTheHighLimit()
        {
            string folder = App.UseNewFolder();
            using (StandIn())
            {
                App.Run(form =>
                {
                    App.Click(form, "butGetReference_Click");
                    App.Show(form, "tabReference", "tcReference", 1);
                    Select(App.Get<FileListView>(form, "flvReference"), "REF0000.CSV");
                    App.Click(form, "butRefToHigh_Click");
                    Assert.Contains("Reference sent: " + Path.Combine(folder, "REF0000.CSV"), App.Log(form));
                });
                using (var direct = Direct())
                {
                    Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "REF0000.CSV")), direct.SendQueryBytes(":ANAL:COMP:HIGH:REFE:TRAN?"));
                    // Only the high limit got the reference; the low one answers an empty
                    // transfer.
                    Assert.Empty(direct.SendQueryBytes(":ANAL:COMP:LOW:REFE:TRAN?"));
                }
            }
        }

        [Fact]
        public void InstrumentFilesAreListedFilteredUploadedAndDownloaded()
        {
            string folder = App.UseNewFolder();
            File.WriteAllText(Path.Combine(folder, "up.txt"), "uploaded");
            // This is set after UseNewFolder has saved the defaults, in the same settings object
            // the form reads when it opens. "INTERNAL/DATA" matches the drive INTERNAL and path
            // /DATA in the queries at the end.
            App.Settings["FileIOCSFolder"] = "INTERNAL/DATA";
            using (StandIn())
            {
                App.Run(form =>
                {
                    App.Show(form, "tabFILE");
                    var csList = App.Get<LANVOVIK.WAVERUNNER.UTILITY.CSFileListView>(form, "flvCSFile");
                    // The names are sorted before comparing because the test does not rely on the
                    // list's order.
                    Assert.Equal(new[] { "SCREEN0001.PNG", "XY0001.CSV" }, csList.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n));
                    App.Get<Company.Windows.Forms.ComboBoxEx>(form, "cbCSFileFilter").SelectedIndex = (int)FILE_FILTER.PNG;
                    Assert.Equal(new[] { "SCREEN0001.PNG" }, csList.Items.Cast<ListViewItem>().Select(i => i.Text));

                    Select(App.Get<FileListView>(form, "flvPCFile"), "up.txt");
                    App.Click(form, "butUpload_Click");
                    // The filter goes back to ALL before XY0001.CSV is selected, because the PNG
                    // filter hides it.
                    App.Get<Company.Windows.Forms.ComboBoxEx>(form, "cbCSFileFilter").SelectedIndex = (int)FILE_FILTER.ALL;
                    Select(csList, "XY0001.CSV");
                    App.Click(form, "butDownload_Click");
                    Assert.Contains("Uploaded: " + Path.Combine(folder, "up.txt"), App.Log(form));
                });
                using (var direct = Direct())
                {
                    Assert.Equal("uploaded", Encoding.UTF8.GetString(direct.SendQueryBytes(":FILE:TRAN? INTERNAL,\"/DATA/up.txt\"")));
                    // The downloaded file must hold the same bytes the instrument gives for that
                    // path.
                    Assert.Equal(direct.SendQueryBytes(":FILE:TRAN? INTERNAL,\"/DATA/XY0001.CSV\""), File.ReadAllBytes(Path.Combine(folder, "XY0001.CSV")));
                }
            }
        }

        [Fact]
        public void ConsoleSendsCommandsAndShowsReplies()
        {
            App.UseNewFolder();
            using (StandIn())
            {
                App.Run(form =>
                {
                    App.Show(form, "tabConsole");
                    App.Click(form, "butConnect_Click");
                    var console = App.Get<SimpleReadWritePanel>(form, "pnlConsole");
                    Assert.True(console.Enabled);
                    var command = console.Controls[1].Controls.OfType<TextBox>().Single();
                    var buttons = console.Controls[1].Controls.OfType<Button>().ToArray();
                    command.Text = ":CONF:MMOD CV";
                    // Write sends the command without a reply; Query then reads the mode back. The
                    // log's "<<CV" line shows the reply.
                    buttons.Single(b => b.Text == "Write").PerformClick();
                    command.Text = ":CONF:MMOD?";
                    buttons.Single(b => b.Text == "Query").PerformClick();
                    App.Click(form, "butDisconnect_Click");
                    Assert.Contains("<<CV", App.Log(form));
                    // Disconnecting disables the panel again, and Connect had enabled it.
                    Assert.False(console.Enabled);
                });
            }
        }

        [Fact]
        public void WithoutAnInstrumentAJobReportsNoConnection()
        {
            App.UseNewFolder();
            // No server is started, so nothing answers at the tests' address and port.
            App.Run(form =>
            {
                App.Click(form, "butSaveXYCSV_Click");
                Assert.Contains("Cannot connect to the instrument.", App.Log(form));
                // Index 2 marks a failed connection, against 1 for an accepted one.
                Assert.Equal(2, App.Get<ToolStripButton>(form, "butTestConnection").ImageIndex);
            });
        }

        [Fact]
        public void AnotherModelIsNotAccepted()
        {
            App.UseNewFolder();
            // The server plays a DS-5xxx model here, which the test-connection check rejects.
            using (StandIn("DS-5624A"))
            {
                App.Run(form =>
                {
                    App.Click(form, "butTestConnection_Click");
                    Assert.Contains("No CS-8000 series instrument answers at 127.0.0.2.", App.Log(form));
                });
            }
        }

        [Fact]
        public void OldFirmwareRefusesTheCsvExport()
        {
            string folder = App.UseNewFolder();
            // The model stays CS-8200 and only the version reported for "*IDN?" changes.
            using (StandIn(version: "1.10"))
            {
                App.Run(form =>
                {
                    App.Click(form, "butSaveXYCSV_Click");
                    Assert.Contains("The instrument's firmware does not support this function.", App.Log(form));
                });
            }
            // This is checked after the form has closed: the refused export wrote no file.
            Assert.False(File.Exists(Path.Combine(folder, "XY0000.CSV")));
        }

        [Fact]
        public void AnotherMeasurementModeIsRefused()
        {
            string folder = App.UseNewFolder();
            using (StandIn())
            {
                App.Run(form =>
                {
                    // The instrument keeps its default mode while the form selects index 1, which
                    // is CV in CvWaveformIsSavedRecalledAndExported.
                    App.Get<ToolStripComboBox>(form, "cbMeasMode").SelectedIndex = 1;
                    App.Click(form, "btnCVWaveformSave_Click");
                    Assert.Contains("The instrument is not in the selected measurement mode.", App.Log(form));
                });
            }
            Assert.False(File.Exists(Path.Combine(folder, "CVWAVE0000.CVW")));
        }

        [Theory]
        [InlineData("rbYTCSVSecondaryIndexSelected", "vbYTCSVSecondaryIndex", "butSaveYTCSV_Click")]
        [InlineData("rbXYCSVSecondaryIndexSelected", "vbXYCSVSecondaryIndex", "butSaveXYCSV_Click")]
        public void AnIndexWithoutDataIsReportedAsNoData(string choice, string index, string handler)
        {
            // YT: the count query answers 0. XY: the transfer answers an empty block and an error.
            App.UseNewFolder();
            using (StandIn())
            {
                App.Run(form =>
                {
                    App.Get<RadioButton>(form, choice).Checked = true;
                    // Setting 99 with the secondary-index choice makes the job use that index
                    // instead of the default one.
                    App.Get<LANVOVIK.ValueBox>(form, index).Value = 99;
                    App.Click(form, handler);
                    Assert.Contains("There is no data.", App.Log(form));
                });
            }
        }
    }
}
