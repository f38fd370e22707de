/*
 * Tests the program's entry point and the main window's own menu handlers, checking the settings
 * they store and what the window shows. Model and language choices are written to Settings.Default
 * and only take effect at the next start. The tests therefore answer the restart question with No,
 * and they restore the settings they changed in finally blocks for the tests that follow.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Controller;
using ScopeViewer.Properties;
using Xunit;

namespace ScopeViewer.Tests
{
    /// <summary>
    /// The program's start and the main window's own jobs: model choice, language, layout, About
    /// and Exit.
    /// </summary>
    [Collection("ScopeViewer")]
    public class ProgramTests
    {
        static readonly EventArgs None = EventArgs.Empty;

        /// <summary>
        /// Yields each item, then recursively the drop-down items of each menu item, so items in
        /// nested submenus are included too.
        /// </summary>
        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                var menu = item as ToolStripMenuItem;
                if (menu != null)
                    foreach (var sub in Items(menu.DropDownItems))
                        yield return sub;
            }
        }

        [Fact]
        public void MainOpensTheMainWindowWithEveryMenuNamed()
        {
            // The entry point is invoked by reflection on a thread of its own, set to STA as
            // WinForms requires, and it runs its message loop there.
            var main = typeof(ScopeViewerForm).Assembly.EntryPoint;
            Form shown = null;
            string[] unnamed = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // Idle fires whenever the loop has nothing to do. The handler inspects the
                    // first open form only once, then ends the loop.
                    Application.Idle += (s, e) =>
                    {
                        if (shown == null && Application.OpenForms.Count > 0)
                        {
                            shown = Application.OpenForms[0];
                            var menu = Ui.Field<MenuStrip>(shown, "menuStrip1");
                            var tools = Ui.Field<ToolStrip>(shown, "toolStrip");
                            // Collects the names of every item that is not a separator and has
                            // empty Text, so any item without a caption fails the test.
                            unnamed = Items(menu.Items).Concat(Items(tools.Items))
                                .Where(i => !(i is ToolStripSeparator) && string.IsNullOrEmpty(i.Text)).Select(i => i.Name).ToArray();
                            // Exit without the question that a user's close asks.
                            Application.Exit();
                        }
                    };
                    // Invoke wraps an exception thrown from Main in a TargetInvocationException,
                    // and the inner exception is kept for the assertion.
                    main.Invoke(null, null);
                }
                catch (TargetInvocationException e) { error = e.InnerException; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The join is bounded so that a window that never closes fails the test instead of
            // hanging it.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "Main did not return");
            Assert.Null(error);
            Assert.IsType<ScopeViewerForm>(shown);
            Assert.Empty(unnamed);
            Assert.Equal("ScopeViewer", shown.Text);
        }

        [Fact]
        public void SelectDsoStoresTheModelForTheNextStart()
        {
            Settings.Default.Model = Models.DS5600;
            try
            {
                Ui.WithMainForm(form =>
                {
                    Ui.Answer<ModelSelectorForm>(f =>
                    {
                        var list = Ui.Field<ListBox>(f, "modelListBox");
                        // The model is picked by the text the list displays.
                        list.SelectedIndex = list.Items.IndexOf("DS-5500");
                        f.DialogResult = DialogResult.OK;
                    });
                    // Restart later.
                    Ui.AnswerMessageBox(DialogResult.No);
                    Ui.Call(form, "selectDsoToolStripMenuItem_Click", null, None);
                    Assert.Equal(Models.DS5500, Settings.Default.Model);
                    // The running window keeps its model until the restart.
                    Assert.Equal(Models.DS5600, form.Model);
                });
            }
            finally { Settings.Default.Model = Models.DS5600; }
        }

        [Fact]
        public void LanguageIsStoredForTheNextStart()
        {
            try
            {
                Ui.WithMainForm(form =>
                {
                    Ui.AnswerMessageBox(DialogResult.No);
                    var japanese = Ui.Field<ToolStripMenuItem>(form, "japaneseToolStripMenuItem");
                    // The one shared handler is called with the Japanese item as its sender, just
                    // as the menu passes whichever item was clicked.
                    Ui.Call(form, "languagesToolStripMenuItem_Click", japanese, None);
                    Assert.True(japanese.Checked);
                    Assert.False(Settings.Default.UseSystemLCID);
                    Assert.Equal(1041, Settings.Default.LCID);
                });
            }
            finally { Settings.Default.UseSystemLCID = true; }
        }

        [Fact]
        public void ResetLayoutCentresTheDefaultSizeAndPaneWidth()
        {
            Ui.WithMainForm(form =>
            {
                // The window and the pane are shrunk first so that the reset has something to
                // undo.
                form.ClientSize = new Size(500, 400);
                Ui.Field<PropertiesPanel>(form, "propertiesPanel").Width = 100;
                Ui.Call(form, "resetWindowLayoutToolStripMenuItem_Click", null, None);
                var area = Screen.PrimaryScreen.WorkingArea;
                // Both widths are capped to the working area, because on a screen narrower than
                // 1024 the window cannot reach its default width.
                Assert.Equal(Math.Min(1024, area.Width), Math.Min(form.ClientSize.Width, area.Width));
                Assert.Equal(210, Ui.Field<PropertiesPanel>(form, "propertiesPanel").Width);
                // The window is centred horizontally in the working area: an area at X 0 and 1920
                // wide with a window 1040 wide gives X 440.
                Assert.Equal(area.X + (area.Width - form.Width) / 2, form.Location.X);
            });
        }

        [Fact]
        public void AboutNamesTheProgramAndItsVersion()
        {
            Ui.WithMainForm(form =>
            {
                string title = null, version = null;
                Ui.Answer<AboutBox>(f =>
                {
                    title = f.Text;
                    version = Ui.Field<Label>(f, "versionLabel").Text;
                    f.DialogResult = DialogResult.OK;
                });
                Ui.Call(form, "aboutToolStripMenuItem_Click", null, None);
                Assert.Equal("About ScopeViewer", title);
                // The version label is built from the assembly version.
                Assert.Equal("Version " + typeof(ScopeViewerForm).Assembly.GetName().Version, version);
                Assert.Equal("&About ScopeViewer...", Ui.Field<ToolStripMenuItem>(form, "aboutToolStripMenuItem").Text);
            });
        }

        [Fact]
        public void ExitAsksBeforeClosing()
        {
            Ui.WithMainForm(form =>
            {
                // No keeps the window open; Yes below disposes it.
                Ui.AnswerMessageBox(DialogResult.No);
                Ui.Call(form, "exitToolStripMenuItem_Click", null, None);
                Assert.False(form.IsDisposed);
                Ui.AnswerMessageBox(DialogResult.Yes);
                Ui.Call(form, "exitToolStripMenuItem_Click", null, None);
                Assert.True(form.IsDisposed);
            });
        }
    }
}
