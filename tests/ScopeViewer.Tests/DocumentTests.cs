/*
 * Drives the viewer's main window through its private menu and button handlers, on waveform files
 * fetched from a local StandInServer. It covers WFM import and export, saving and reopening
 * documents, readout editing, cursor dragging, colour schemes, image and CSV export, printing and
 * copying. WaveformFile fetches a file for a model, Import opens it as the newest MDI child, and
 * Readout and All find readout items nested in a document's panels. Each dialog's answer is queued
 * with Ui.AnswerFileDialog, Ui.Answer or Ui.AnswerMessageBox before the handler that shows the
 * dialog. Settings a test changes are put back in finally blocks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Controller;
using ScopeViewer.Properties;
using Xunit;

namespace ScopeViewer.Tests
{
    /// <summary>
    /// The jobs on waveform documents, run from the main window through its handlers, on files
    /// that the stand-in instrument wrote ($$WFM?).
    /// </summary>
    [Collection("ScopeViewer")]
    public class DocumentTests
    {
        /// <summary>
        /// Shared empty event arguments for handlers called with no event data.
        /// </summary>
        static readonly EventArgs None = EventArgs.Empty;

        /// <summary>The waveform file that a stand-in of the model sends for $$WFM?.</summary>
        static string WaveformFile(string model)
        {
            // The server lives only for this query; the bytes are on disk before it is disposed.
            using (var server = new ScopeStandIn.StandInServer(model, 0, "127.0.0.1"))
            {
                server.Start();
                var scope = new Talvolia.ScopeController();
                Assert.True(scope.Connect("TCP,127.0.0.1," + server.Port, 5000));
                var path = Ui.TempFile(".wfm");
                File.WriteAllBytes(path, scope.SendQueryBytes("$$WFM?"));
                scope.Disconnect();
                return path;
            }
        }

        /// <summary>File > Import > WFM file, as the user answers the file dialog.</summary>
        static WaveformForm Import(ScopeViewerForm form, string path)
        {
            // The answer is queued before the handler runs, since the handler shows the file
            // dialog itself.
            Ui.AnswerFileDialog(path);
            Ui.Call(form, "wFMFileToolStripMenuItem_Click", null, None);
            // The imported document is taken to be the newest MDI child.
            return (WaveformForm)form.MdiChildren.Last();
        }

        static ReadoutItem Readout(WaveformForm document, string panel, string name)
        {
            var readoutPanel = Ui.Field<ReadoutPanel>(document, panel);
            // Searches every nested control, skips items with no ItemInfo and returns the first
            // whose name matches; First throws if none does.
            return All(readoutPanel).OfType<ReadoutItem>().First(i => i.ItemInfo != null && i.ItemInfo.Info.Name == name);
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Depth first: each control is yielded before its own children, at any depth.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in All(c))
                    yield return d;
            }
        }

        [Theory]
        [InlineData("DS-5304", Models.DS5300)]
        [InlineData("DS-5424", Models.DS5400)]
        [InlineData("DS-5424A", Models.DS5400A)]
        [InlineData("DS-5524", Models.DS5500)]
        [InlineData("DS-5624A", Models.DS5600)]
        public void ImportWfmOpensTheDocumentDrawnFromTheFileAndExportWritesItBack(string model, Models setting)
        {
            // The model setting is set to the series that matches the server's model before the
            // import.
            Settings.Default.Model = setting;
            var path = WaveformFile(model);
            var copy = Ui.TempFile(".wfm");
            try
            {
                Ui.WithMainForm(form =>
                {
                    var document = Import(form, path);
                    // The setup is dynamic because its type differs by model, while each type has
                    // Model and Channels.
                    dynamic setup = document.Setup;
                    Assert.Equal(model, (string)setup.Model);
                    // The stand-in's channel 1 is at 500 mV/div, shown in the first channel readout.
                    Assert.Equal(0.5m, (decimal)setup.Channels.Channel1.Scale);
                    Assert.StartsWith("500", Readout(document, "readoutPanel2", "Scale").Value);
                    // Channel 1's trace is drawn in its colour.
                    var image = (Bitmap)Ui.Field<PictureBox>(document, "pictureBox1").Image;
                    var yellow = Color.FromArgb(ArgbSetup.ChannelArgb4[0]).ToArgb();
                    // Scans columns 16 to 515 and rows 0 to 399 of the picture for at least one
                    // pixel in channel 1's colour; starting at 16 skips the marker strip.
                    Assert.Contains(Enumerable.Range(16, 500), x => Enumerable.Range(0, 400).Any(y => image.GetPixel(x, y).ToArgb() == yellow));

                    // Export > WFM file writes the same file back.
                    Ui.AnswerFileDialog(copy);
                    Ui.Call(form, "wFMToolStripMenuItem_Click", null, None);
                    // Exporting an imported file must give back its bytes unchanged.
                    Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(copy));
                });
            }
            finally { File.Delete(path); File.Delete(copy); }
        }

        [Fact]
        public void SaveOpenAndSaveAllKeepNoteCursorsAndReadouts()
        {
            Settings.Default.Model = Models.DS5600;
            var wfm = WaveformFile("DS-5624A");
            var path = Ui.TempFile(".d56");
            try
            {
                Ui.WithMainForm(form =>
                {
                    var document = Import(form, wfm);
                    Ui.Field<TextBox>(document, "noteTextBox").Text = "first note";
                    ((DS5600.CursorSetup)((SetupDS5600)document.Setup).Cursors).X1 = 200;
                    Ui.AnswerFileDialog(path);
                    // Passing saveAsToolStripMenuItem as the sender makes the shared handler ask
                    // for a path, answered with path; the document then takes the file's name as
                    // its title.
                    Ui.Call(form, "saveToolStripButton_Click", Ui.Field<ToolStripMenuItem>(form, "saveAsToolStripMenuItem"), None);
                    Assert.Equal(Path.GetFileNameWithoutExtension(path), document.Text);

                    Ui.AnswerFileDialog(path);
                    Ui.Call(form, "openToolStripButton_Click", null, None);
                    var opened = (WaveformForm)form.MdiChildren.Last();
                    var setup = (SetupDS5600)opened.Setup;
                    Assert.NotSame(document, opened);
                    Assert.Equal("first note", setup.Note);
                    Assert.Equal(200, setup.Cursors.X1);
                    // bytes holds the raw waveform file, kept unchanged inside the saved document.
                    Assert.Equal(File.ReadAllBytes(wfm), setup.bytes);
                    Assert.Equal(((SetupDS5600)document.Setup).Readout[1], setup.Readout[1]);
                    // The time stamp box shows the setup's time formatted in the UI culture.
                    Assert.Equal(setup.TimeStamp.ToString(System.Threading.Thread.CurrentThread.CurrentUICulture), Ui.Field<TextBox>(opened, "timeStampTextBox").Text);

                    // Save all writes every document that has a file, without asking.
                    Ui.Field<TextBox>(opened, "noteTextBox").Text = "second note";
                    // With saveAllToolStripButton as the sender no dialog answer is queued, so the
                    // save has to go to the document's existing path.
                    Ui.Call(form, "saveToolStripButton_Click", Ui.Field<ToolStripButton>(form, "saveAllToolStripButton"), None);
                    // The saved document is XML text, so the note can be found as an element.
                    Assert.Contains("<Note>second note</Note>", File.ReadAllText(path));
                });
            }
            finally { File.Delete(wfm); File.Delete(path); }
        }

        [Fact]
        public void DocumentsOpenAtExitAreReopenedAtTheNextStart()
        {
            Settings.Default.Model = Models.DS5600;
            var wfm = WaveformFile("DS-5624A");
            var kept = Ui.TempFile(".d56");
            var closed = Ui.TempFile(".d56");
            try
            {
                Ui.WithMainForm(form =>
                {
                    foreach (var path in new[] { kept, closed })
                    {
                        // Both documents come from the same waveform and are saved to different
                        // files.
                        Import(form, wfm);
                        Ui.AnswerFileDialog(path);
                        Ui.Call(form, "saveToolStripButton_Click", Ui.Field<ToolStripMenuItem>(form, "saveAsToolStripMenuItem"), None);
                    }
                    // The user closes one document and exits with the other open.
                    form.MdiChildren.Last().Close();
                    // Exit asks a question, answered Yes here before the handler shows it.
                    Ui.AnswerMessageBox(DialogResult.Yes);
                    Ui.Call(form, "exitToolStripMenuItem_Click", null, None);
                });
                // A second main window stands for the next start and must reopen only the document
                // left open at exit.
                Ui.WithMainForm(form =>
                    Assert.Equal(new[] { Path.GetFileNameWithoutExtension(kept) }, form.MdiChildren.Select(f => f.Text)));
            }
            finally
            {
                // Clears the paths remembered at exit, whose files are deleted just below, so
                // later main windows do not start with them.
                Settings.Default.SetupPaths.Clear();
                foreach (var f in new[] { wfm, kept, closed })
                    File.Delete(f);
            }
        }

        [Fact]
        public void ReadoutsAreDraggedFromThePropertiesPaneMovedAndRemoved()
        {
            Settings.Default.Model = Models.DS5600;
            var wfm = WaveformFile("DS-5624A");
            try
            {
                Ui.WithMainForm(form =>
                {
                    var document = Import(form, wfm);
                    var pane = Ui.Field<PropertiesPanel>(form, "propertiesPanel");
                    // The properties pane follows the newly imported document.
                    Assert.Same(document.Setup, pane.SelectedSetup);

                    // Drag the Timebase group from the pane onto the fifth readout panel.
                    var tree = Ui.Field<TreeView>(pane, "treeView");
                    // Finds the Timebase node directly under the first root node.
                    tree.SelectedNode = tree.Nodes[0].Nodes.Find("Timebase", false).Single();
                    var target = Ui.Field<ReadoutPanel>(document, "readoutPanel5");
                    // Builds the drag data from the pane's selection, as a drag would.
                    var data = new DataObject(pane.GetSelectedItems());
                    var drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                    // DragOver runs before DragDrop, in the same order as a real drag.
                    Ui.Call(target, "OnDragOver", drag);
                    Ui.Call(target, "OnDragDrop", drag);
                    // The group drops as its two members; they are sorted because the drop order
                    // is not checked.
                    Assert.Equal(new[] { "Timebase,Offset", "Timebase,Scale" }, target.Items.OrderBy(i => i));

                    var first = All(target).OfType<ReadoutItem>().First(i => i.ItemInfo != null && i.ItemInfo.Path == target.Items[0]);
                    target.ActiveControl = first;
                    // With the first of two items active, MoveDown puts it at index 1.
                    target.EditSelectedControl(EditType.MoveDown);
                    Assert.Equal(first.ItemInfo.Path, target.Items[1]);
                    // Remove then takes it out, and the edit marks the document changed.
                    target.EditSelectedControl(EditType.Remove);
                    Assert.DoesNotContain(first.ItemInfo.Path, target.Items);
                    Assert.True(document.Changed);
                });
            }
            finally { File.Delete(wfm); }
        }

        [Fact]
        public void DraggingACursorMovesItsReading()
        {
            Settings.Default.Model = Models.DS5600;
            var wfm = WaveformFile("DS-5624A");
            try
            {
                Ui.WithMainForm(form =>
                {
                    var document = Import(form, wfm);
                    var setup = (SetupDS5600)document.Setup;
                    // Mouse positions below are plot pixels plus the 16 px strip, so 16 + 125
                    // presses on the cursor at X1 = 125.
                    Assert.Equal(125, setup.Cursors.X1);
                    // The plot starts after the 16 px marker strip.
                    Ui.Call(document, "pictureBox1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 16 + 125, 10, 0));
                    Ui.Call(document, "pictureBox1_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 1, 16 + 300, 10, 0));
                    Ui.Call(document, "pictureBox1_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 16 + 300, 10, 0));
                    // After release, X1 holds the plot pixel where the mouse was let go: 316 - 16
                    // = 300.
                    Assert.Equal(300, setup.Cursors.X1);
                    // One division right of the centre at the document's time/div, less its delay.
                    Assert.Equal(setup.Timebase.Scale - setup.Timebase.Offset, setup.Cursors.X1_Horz);
                });
            }
            finally { File.Delete(wfm); }
        }

        [Fact]
        public void ColorSchemeRepaintsTheDocument()
        {
            Settings.Default.Model = Models.DS5600;
            var wfm = WaveformFile("DS-5624A");
            try
            {
                Ui.WithMainForm(form =>
                {
                    var document = Import(form, wfm);
                    Ui.Answer<ColorSchemeForm>(f =>
                    {
                        // The scheme is read, changed and assigned back so the dialog holds the
                        // new background, and setting DialogResult closes it as accepted.
                        var scheme = f.Setup;
                        scheme.BackArgb = Color.Navy.ToArgb();
                        f.Setup = scheme;
                        f.DialogResult = DialogResult.OK;
                    });
                    Ui.Call(form, "colorSchemeToolStripButton_Click", null, None);
                    // The new background reaches both the document's setup and the window's
                    // BackColor.
                    Assert.Equal(Color.Navy.ToArgb(), ((IScope)document.Setup).ArgbSetup.BackArgb);
                    Assert.Equal(Color.Navy.ToArgb(), document.BackColor.ToArgb());
                });
            }
            finally { File.Delete(wfm); }
        }

        [Fact]
        public void ExportWritesImageAndCsvAsTheExportationSetupSays()
        {
            Settings.Default.Model = Models.DS5600;
            var wfm = WaveformFile("DS-5624A");
            var png = Ui.TempFile(".png");
            var csv = Ui.TempFile(".csv");
            try
            {
                Ui.WithMainForm(form =>
                {
                    var document = Import(form, wfm);
                    Ui.Answer<ExportationSetup>(f =>
                    {
                        // Unchecking both boxes and accepting must persist to the two settings
                        // checked below.
                        Ui.Field<CheckBox>(f, "readoutPanelsCheckBox").Checked = false;
                        Ui.Field<CheckBox>(f, "headerCheckBox").Checked = false;
                        f.DialogResult = DialogResult.OK;
                    });
                    Ui.Call(form, "exportationSetupToolStripMenuItem_Click", null, None);
                    Assert.False(Settings.Default.ImageWithReadoutPanels);
                    Assert.False(Settings.Default.CsvWithHeader);

                    Ui.AnswerFileDialog(png);
                    Ui.Call(form, "exportImageToolStripButton_Click", null, None);
                    using (var image = new Bitmap(png))
                    {
                        // Without readout panels, the image is exactly the size of panel2.
                        Assert.Equal(Ui.Field<Panel>(document, "panel2").Size, image.Size);
                        // The picture box's trace is in the image, in channel 1's colour.
                        var yellow = Color.FromArgb(ArgbSetup.ChannelArgb4[0]).ToArgb();
                        Assert.Contains(Enumerable.Range(0, image.Width), x => Enumerable.Range(0, image.Height).Any(y => image.GetPixel(x, y).ToArgb() == yellow));
                    }

                    // Under a locale with a decimal comma too, the samples keep their '.'.
                    var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    // de-DE writes decimals with a comma, which would split a CSV field if it were
                    // used for the samples.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    Ui.AnswerFileDialog(csv);
                    Ui.Call(form, "exportCsvToolStripButton_Click", null, None);
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                    // Without a header the file starts with the samples, one row a point.
                    var first = File.ReadLines(csv).First();
                    // Four comma-separated fields show that no number was split by a decimal
                    // comma.
                    Assert.Equal(4, first.Split(',').Length);
                    // Throws, and so fails the test, unless the first field parses with '.' as the
                    // decimal point.
                    decimal.Parse(first.Split(',')[0], System.Globalization.CultureInfo.InvariantCulture);

                });
            }
            finally
            {
                // Puts both settings back to true for later tests.
                Settings.Default.ImageWithReadoutPanels = true;
                Settings.Default.CsvWithHeader = true;
                foreach (var f in new[] { wfm, png, csv })
                    File.Delete(f);
            }
        }

        [Fact]
        public void PrintPageAndCopyDrawTheDocument()
        {
            Settings.Default.Model = Models.DS5600;
            var wfm = WaveformFile("DS-5624A");
            try
            {
                Ui.WithMainForm(form =>
                {
                    var document = Import(form, wfm);
                    using (var page = new Bitmap(850, 1100))
                    using (var graphics = Graphics.FromImage(page))
                    {
                        // The margins cover x 100 to 750 and y 100 to 1000 of the 850 by 1100
                        // page.
                        var margins = new Rectangle(100, 100, 650, 900);
                        Ui.Call(form, "printDocument_PrintPage", null, new System.Drawing.Printing.PrintPageEventArgs(graphics, margins, new Rectangle(0, 0, 850, 1100), new System.Drawing.Printing.PageSettings()));
                        // The document's black background lands inside the margins only.
                        Assert.Equal(Color.Black.ToArgb(), page.GetPixel(300, 300).ToArgb());
                        // A new Bitmap starts with every pixel at 0, so (50, 50), outside the
                        // margins, stays untouched.
                        Assert.Equal(0, page.GetPixel(50, 50).ToArgb());
                    }

                    Ui.Call(form, "copyToolStripButton_Click", null, None);
                    // Copy must leave an image on the clipboard.
                    Assert.True(Clipboard.ContainsImage());
                });
            }
            finally { File.Delete(wfm); }
        }
    }
}
