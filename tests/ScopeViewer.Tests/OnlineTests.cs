/*
 * Runs the viewer's main window against a StandInServer reached over TCP or a serial port. The
 * tests call the window's menu and toolbar handlers directly, then check the settings, the status
 * bar, the control window and the documents that result. StartScope writes the shared
 * Settings.Default, so each test sets these values before Ui.WithMainForm builds the window.
 * Connect, AddItem and Item read private fields out of the forms, and All walks the control tree
 * so a readout can be found however deeply the panel nests it. Most tests hold the server in a
 * using block so that it is disposed when the test ends.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Controller;
using Controller.Tests;
using ScopeStandIn;
using ScopeViewer.Properties;
using Xunit;

namespace ScopeViewer.Tests
{
    /// <summary>
    /// The online jobs against the stand-in instrument. The program connects over TCP to port
    /// 5198 at the address in its settings, here 127.0.0.3.
    /// </summary>
    [Collection("ScopeViewer")]
    public class OnlineTests
    {
        /// <summary>
        /// Both the server's listening host and the TcpHost setting use this value, so the program
        /// dials the address the StandInServer listens on; the online status text checked in the
        /// connect test contains it too.
        /// </summary>
        const string Address = "127.0.0.3";
        /// <summary>
        /// One empty event argument, handed to every handler the tests call.
        /// </summary>
        static readonly EventArgs None = EventArgs.Empty;

        /// <summary>
        /// Points the shared settings at the instrument before any window reads them: the model,
        /// the TCP interface and host, a 3 s timeout and a zero remote interval. It then starts a
        /// server on the fixed port and returns it for the caller to dispose.
        /// </summary>
        static StandInServer StartScope(string model, Models setting)
        {
            var settings = Settings.Default;
            settings.Model = setting;
            settings.RemoteInterface = RemoteInterfaces.TCP;
            settings.TcpHost = Address;
            settings.RemoteTimeoutInMilliSeconds = 3000;
            settings.RemoteIntervalInMilliSeconds = 0;
            // ControlItems is emptied so that readouts kept by an earlier test do not come back
            // into this test's control window.
            settings.ControlItems.Clear();
            var scope = new StandInServer(model, 5198, Address);
            scope.Start();
            return scope;
        }

        /// <summary>
        /// Runs the Connect menu handler, requires the form to report online, and returns the
        /// ControlForm the main window keeps in its controlForm field; a test that expects the
        /// connection to fail calls the handler itself instead.
        /// </summary>
        static ControlForm Connect(ScopeViewerForm form)
        {
            Ui.Call(form, "connectToolStripMenuItem_Click", null, None);
            Assert.True(form.IsOnline);
            return Ui.Field<ControlForm>(form, "controlForm");
        }

        /// <summary>Adds a value of the instrument to the control window through Add items.</summary>
        static ReadoutItem AddItem(ControlForm control, string group, string name)
        {
            Ui.Call(control, "showAddItemFormToolStripButton_Click", null, None);
            var properties = Ui.Field<PropertiesForm>(control, "propertiesForm");
            var tree = Ui.Field<TreeView>(properties.Panel, "treeView");
            // Tree keys join group and name with a comma, and the group may itself be a backslash
            // path such as Channels\Channel1. Find searches every level under the first root node,
            // and Single fails the test if the key is missing or appears twice.
            tree.SelectedNode = tree.Nodes[0].Nodes.Find(group + "," + name, true).Single();
            Ui.Call(properties, "addButton_Click", null, None);
            properties.Close();
            // The new readout is found by its name, not by its position in the panel.
            return Item(control, name);
        }

        /// <summary>
        /// Returns the first ReadoutItem anywhere under the readout panel whose ItemInfo names the
        /// value and skips items without ItemInfo; First throws when nothing matches, so a missing
        /// readout fails the test.
        /// </summary>
        static ReadoutItem Item(ControlForm control, string name)
        {
            return All(Ui.Field<ReadoutPanel>(control, "readoutPanel")).OfType<ReadoutItem>()
                .First(i => i.ItemInfo != null && i.ItemInfo.Info.Name == name);
        }

        /// <summary>
        /// Yields every descendant lazily, depth first and each parent before its children; the
        /// root itself is never yielded.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in All(c))
                    yield return d;
            }
        }

        [Fact]
        public void CommunicationSetupStoresInterfaceAddressAndOptions()
        {
            // The test starts from USB so that the stored TCP value proves the dialog changed the
            // interface.
            Settings.Default.Model = Models.DS5600;
            Settings.Default.RemoteInterface = RemoteInterfaces.USB;
            Ui.WithMainForm(form =>
            {
                bool refreshShown = false;
                // This callback answers the dialog in place of a user. It picks TCP, types a host
                // and sets the interval, then selects the second tab before reading Visible,
                // because a control on a hidden tab page reports Visible as false. It closes with
                // OK so the handler stores the values.
                Ui.Answer<RemoteInterfaceForm>(f =>
                {
                    Ui.Field<RadioButton>(f, "tcpRadioButton").Checked = true;
                    Ui.Field<AddressBox>(f, "hostaddressBox").Text = "127.0.0.9";
                    Ui.Field<NumericUpDown>(f, "intervalNumericUpDown").Value = 300;
                    Ui.Field<TabControl>(f, "tabControl1").SelectedIndex = 1;
                    var autoRefresh = Ui.Field<NumericUpDown>(f, "autoRefreshIntervalNumericUpDown");
                    refreshShown = autoRefresh.Visible;
                    autoRefresh.Value = 2;
                    f.DialogResult = DialogResult.OK;
                });
                // The answer is registered before the menu handler opens the dialog.
                Ui.Call(form, "comSetupToolStripMenuItem_Click", null, None);
                Assert.Equal(RemoteInterfaces.TCP, Settings.Default.RemoteInterface);
                Assert.Equal("127.0.0.9", Settings.Default.TcpHost);
                Assert.Equal(300, Settings.Default.RemoteIntervalInMilliSeconds);
                // A DS-56xx refreshes its hard copy by itself, so its interval is offered.
                Assert.True(refreshShown);
                Assert.Equal(2, Settings.Default.AutoRefreshIntervalInSeconds);
            });
        }

        [Theory]
        [InlineData("DS-5624A", Models.DS5600)]
        [InlineData("DS-5524", Models.DS5500)]
        [InlineData("DS-5304", Models.DS5300)]
        public void ConnectOpensTheControlWindowAndDisconnectClosesIt(string model, Models setting)
        {
            using (StartScope(model, setting))
            {
                Ui.WithMainForm(form =>
                {
                    var control = Connect(form);
                    Assert.True(control.Visible);
                    Assert.Equal("Online (TCP 127.0.0.3)", Ui.Field<ToolStripStatusLabel>(form, "onlineToolStripStatusLabel").Text);
                    // The toolbar's online button goes offline again.
                    Ui.Call(form, "onlineToolStripButton_Click", null, None);
                    Assert.False(form.IsOnline);
                    // Going offline disposes the control window; hiding it would not pass this
                    // check.
                    Assert.True(control.IsDisposed);
                    Assert.Equal("Offline", Ui.Field<ToolStripStatusLabel>(form, "onlineToolStripStatusLabel").Text);
                });
            }
        }

        [Theory]
        [InlineData("DS-5624A", Models.DS5600, "Channels\\Channel1", "Volts", "200m", "500mV", "200mV")]
        [InlineData("DS-5524", Models.DS5500, "Display", "Vector", "Off", "On", "Off")]
        [InlineData("DS-5304", Models.DS5300, "Display", "Vector", "Off", "On", "Off")]
        public void ControlWindowShowsAndChangesTheInstrumentsValues(string model, Models setting, string group, string name, string input, string before, string after)
        {
            using (StartScope(model, setting))
            {
                Ui.WithMainForm(form =>
                {
                    var control = Connect(form);
                    var item = AddItem(control, group, name);
                    // The readout shows the value read from the server at connect, for example
                    // 500mV for channel 1's Volts.
                    Assert.Equal(before, item.Value);

                    // InputForm offers either a list or a text box for the value. The callback
                    // fills whichever one is visible, so one test covers both chosen and typed
                    // values.
                    Ui.Answer<InputForm>(f =>
                    {
                        var list = Ui.Field<ComboBox>(f, "valueComboBox");
                        if (list.Visible)
                            list.SelectedIndex = list.FindStringExact(input);
                        else
                            Ui.Field<TextBox>(f, "valueTextBox").Text = input;
                        f.DialogResult = DialogResult.OK;
                    });
                    // A double-click on the readout's name opens the InputForm answered above.
                    Ui.Call(item, "nameLabel_DoubleClicked", null, None);
                    // The refresh after the change read the stand-in's new setup.
                    Assert.Equal(after, Item(control, name).Value);
                    // The added readout's group,name key appears in the panel's Items list.
                    Assert.Contains(group + "," + name, Ui.Field<ReadoutPanel>(control, "readoutPanel").Items);
                });
            }
        }

        [Fact]
        public void MethodButtonRunsTheInstrumentsAction()
        {
            using (StartScope("DS-5624A", Models.DS5600))
            {
                Ui.WithMainForm(form =>
                {
                    var control = Connect(form);
                    // Sweep is first read as Auto, so reading Stop later proves that the button
                    // changed it.
                    Assert.Equal("Auto", AddItem(control, "Trigger", "Sweep").Value);
                    // The action is added through the same tree as a value, but it becomes a
                    // MethodButton rather than a ReadoutItem, so AddItem's lookup cannot find it.
                    Ui.Call(control, "showAddItemFormToolStripButton_Click", null, None);
                    var properties = Ui.Field<PropertiesForm>(control, "propertiesForm");
                    var tree = Ui.Field<TreeView>(properties.Panel, "treeView");
                    tree.SelectedNode = tree.Nodes[0].Nodes.Find("System,Stop", true).Single();
                    Ui.Call(properties, "addButton_Click", null, None);
                    properties.Close();

                    // The button's Name is the same group,name key as its tree node.
                    var stop = All(Ui.Field<ReadoutPanel>(control, "readoutPanel")).OfType<MethodButton>().Single(b => b.Name == "System,Stop");
                    stop.PerformClick();
                    // Refresh rereads the readouts so the Sweep value shows the effect of the
                    // action.
                    Ui.Call(control, "refreshToolStripButton_Click", null, None);
                    Assert.Equal("Stop", Item(control, "Sweep").Value);
                });
            }
        }

        [Fact]
        public void EveryReadoutOfTheControlWindowCanBeScrolledTo()
        {
            using (StartScope("DS-5624A", Models.DS5600))
            {
                Ui.WithMainForm(form =>
                {
                    var control = Connect(form);
                    Ui.Call(control, "showAddItemFormToolStripButton_Click", null, None);
                    var properties = Ui.Field<PropertiesForm>(control, "propertiesForm");
                    var tree = Ui.Field<TreeView>(properties.Panel, "treeView");
                    foreach (var group in new[] { "Trigger", "Horizontal", "Acquisition", "Display", "System" })
                    {
                        // A group node is selected instead of a leaf, and adding it puts all of
                        // that group's values in the panel, so five groups fill it well past its
                        // visible height.
                        tree.SelectedNode = tree.Nodes[0].Nodes[group];
                        Ui.Call(properties, "addButton_Click", null, None);
                    }
                    properties.Close();
                    Ui.Call(control, "refreshToolStripButton_Click", null, None);

                    // Each value keeps the panel's item width, and the panel scrolls to the last
                    // group's buttons.
                    var container = Ui.Field<ReadoutContainerPanel>(Ui.Field<ReadoutPanel>(control, "readoutPanel"), "readoutContainerPanel");
                    Assert.All(All(container).OfType<ReadoutItemEx>(), i => Assert.Equal(container.ItemWidth, i.Width));
                    var stop = container.Controls.OfType<MethodButton>().Single(b => b.Name == "System,Stop");
                    // Stop starts outside the client area, so the assertion after scrolling shows
                    // that ScrollControlIntoView moved it into view.
                    Assert.False(container.ClientRectangle.Contains(stop.Bounds));
                    container.ScrollControlIntoView(stop);
                    Assert.True(container.ClientRectangle.Contains(stop.Bounds));
                });
            }
        }

        [Fact]
        public void SaveAndOpenSetupGoThroughTheInstrument()
        {
            var path = Ui.TempFile(".set");
            using (StartScope("DS-5624A", Models.DS5600))
            {
                try
                {
                    Ui.WithMainForm(form =>
                    {
                        var control = Connect(form);
                        var volts = AddItem(control, "Channels\\Channel1", "Volts");
                        // The next file dialog is answered with the temp path; the open below
                        // answers it again with the same path.
                        Ui.AnswerFileDialog(path);
                        Ui.Call(control, "saveToolStripButton_Click", null, None);
                        var text = File.ReadAllText(path);
                        // The saved file is the instrument's setup text, which begins with its
                        // model line.
                        Assert.StartsWith("ModelName = TALVOLIA DS-5624A", text);

                        // Recall the saved setup with channel 1 at 2 V/div.
                        var channel1 = text.IndexOf("[Channel1]");
                        // The search for the Volts/div row starts at the [Channel1] header so that
                        // another channel's row is not changed. The end index is the newline
                        // closing that row, and the rewrite keeps it.
                        var row = text.IndexOf("Volts/div = ", channel1);
                        var end = text.IndexOf('\n', row);
                        File.WriteAllText(path, text.Substring(0, row) + "Volts/div = 2V" + text.Substring(end));
                        Ui.AnswerFileDialog(path);
                        Ui.Call(control, "openToolStripButton_Click", null, None);
                        // After the open, the readout shows the edited value, so the load went
                        // through the instrument and was read back.
                        Assert.Equal("2V", Item(control, "Volts").Value);
                    });
                }
                finally { File.Delete(path); }
            }
        }

        [Theory]
        [InlineData("DS-5624A", Models.DS5600)]
        [InlineData("DS-5524", Models.DS5500)]
        [InlineData("DS-5304", Models.DS5300)]
        public void NewCapturesTheWaveformIntoADocument(string model, Models setting)
        {
            using (StartScope(model, setting))
            {
                Ui.WithMainForm(form =>
                {
                    Connect(form);
                    // New captures the waveform into exactly one MDI child; Single fails if there
                    // is none or more than one.
                    Ui.Call(form, "newToolStripButton_Click", null, None);
                    var document = (WaveformForm)form.MdiChildren.Single();
                    // Setup is read dynamically because each model has its own setup type. A Scale
                    // of 0.5 is channel 1 at 500 mV/div, the same value the readout test starts
                    // from.
                    dynamic setup = document.Setup;
                    Assert.Equal(model, (string)setup.Model);
                    Assert.NotNull((byte[])setup.bytes);
                    Assert.Equal(0.5m, (decimal)setup.Channels.Channel1.Scale);
                    Assert.NotNull(Ui.Field<PictureBox>(document, "pictureBox1").Image);
                });
            }
        }

        [Theory]
        [InlineData("DS-5624A", Models.DS5600)]
        [InlineData("DS-5524", Models.DS5500)]
        [InlineData("DS-5304", Models.DS5300)]
        public void HardCopyShowsTheScreenAndAutoRefreshReadsItAgain(string model, Models setting)
        {
            using (StartScope(model, setting))
            {
                // This is set before the window opens so that auto-refresh runs every second.
                Settings.Default.AutoRefreshIntervalInSeconds = 1;
                Ui.WithMainForm(form =>
                {
                    Connect(form);
                    Ui.Call(form, "hardcopyToolStripMenuItem_Click", null, None);
                    var copy = Ui.Field<CopyForm>(form, "copyForm");
                    // The captured screen is compared by identity below, so each new read must
                    // produce a new image object.
                    var first = ((IHardCopy)copy.Setup).HardCopy;
                    Assert.NotNull(first);
                    Assert.Same(first, Ui.Field<PictureBox>(copy, "copyPictureBox").BackgroundImage);

                    // Refresh reads the screen again.
                    copy.Activate();
                    // The copy window is activated first so that the main Refresh acts on it.
                    Ui.Call(form, "refreshToolStripButton_Click", null, None);
                    Assert.NotSame(first, ((IHardCopy)copy.Setup).HardCopy);
                    first = ((IHardCopy)copy.Setup).HardCopy;

                    // Checking the button turns auto-refresh on. The loop pumps messages so that
                    // timer ticks run on this thread, and it polls every 50 ms for up to 5 s until
                    // the image object changes.
                    Ui.Field<ToolStripButton>(form, "autoRefreshToolStripButton").Checked = true;
                    var until = DateTime.Now.AddSeconds(5);
                    while (((IHardCopy)copy.Setup).HardCopy == first && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                    Assert.NotSame(first, ((IHardCopy)copy.Setup).HardCopy);
                });
            }
        }

        [Theory]
        [InlineData("DS-5624A", Models.DS5600)]
        [InlineData("DS-5524", Models.DS5500)]
        [InlineData("DS-5304", Models.DS5300)]
        public void ASerialPortCarriesTheSameJobs(string model, Models setting)
        {
            // Port 0 on loopback lets the server take any free port; scope.Port is the port the
            // SerialPort is built on.
            using (var scope = new StandInServer(model, 0, "127.0.0.1"))
            {
                scope.Start();
                using (var port = new SerialPort(scope.Port))
                {
                    var settings = Settings.Default;
                    settings.Model = setting;
                    settings.RemoteInterface = RemoteInterfaces.COM;
                    settings.ComPortName = port.Name;
                    settings.ComBaudRate = 9600;
                    settings.ControlItems.Clear();
                    Ui.WithMainForm(form =>
                    {
                        Connect(form);
                        // With a serial port the status text shows only the port name, where TCP
                        // shows the interface and host.
                        Assert.Equal("Online (" + port.Name + ")", Ui.Field<ToolStripStatusLabel>(form, "onlineToolStripStatusLabel").Text);
                        Ui.Call(form, "newToolStripButton_Click", null, None);
                        dynamic setup = ((WaveformForm)form.MdiChildren.Single()).Setup;
                        Assert.Equal(model, (string)setup.Model);
                    });
                }
            }
        }

        [Fact]
        public void NoInstrumentLeavesTheProgramOffline()
        {
            // No server is started here, so connecting to the usual host fails.
            Settings.Default.Model = Models.DS5600;
            Settings.Default.RemoteInterface = RemoteInterfaces.TCP;
            Settings.Default.TcpHost = Address;
            Ui.WithMainForm(form =>
            {
                bool asked = false;
                // The error message box is answered with OK, and the callback records that it was
                // shown.
                Ui.AnswerMessageBox(DialogResult.OK, () => asked = true);
                Ui.Call(form, "connectToolStripMenuItem_Click", null, None);
                Assert.True(asked);
                Assert.False(form.IsOnline);
                // A failed connect leaves no control window behind.
                Assert.Null(Ui.Field<ControlForm>(form, "controlForm"));
            });
        }

        [Fact]
        public void DroppedLinkClosesTheControlWindow()
        {
            // The server is not in a using block because the test disposes it partway through to
            // cut the link.
            var scope = StartScope("DS-5624A", Models.DS5600);
            Ui.WithMainForm(form =>
            {
                var control = Connect(form);
                scope.Dispose();
                // The refresh is the first command after the link is lost; it must close the
                // control window, take the program offline and show the communication error
                // status.
                Ui.Call(control, "refreshToolStripButton_Click", null, None);
                Assert.True(control.IsDisposed);
                Assert.False(form.IsOnline);
                Assert.Equal(Resources.STATUS_COMMUNICATION_ERROR, Ui.Field<ToolStripStatusLabel>(form, "statusToolStripStatusLabel").Text);
            });
        }
    }
}
