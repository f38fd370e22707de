/*
 * Sends masks to a scope and receives them back over TCP through the main window's File > Transfer
 * dialog. It also checks the status text when a transfer fails or is cancelled. Each test points
 * Settings.Default at a local server listening on a free port. The dialog's answer is registered
 * with Ui.WhenShown before the menu item is clicked, because the modal dialog keeps the click from
 * returning until it closes.
 */
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Forms;
using MaskCreator.Properties;
using ScopeStandIn;
using Talvolia;
using Xunit;

namespace MaskCreator.Tests
{
    [Collection("settings")]
    public class TransferTests
    {
        [Fact]
        public void AMaskSentToTheScopeComesBackUnchanged()
        {
            // Port 0 lets the system pick a free port, which is read back from scope.Port.
            using (var scope = new StandInServer("DS-5624A", 0, "127.0.0.1"))
            {
                scope.Start();
                Settings.Default.RemoteInterface = RemoteInterfaces.TCP;
                Settings.Default.TcpHost = "127.0.0.1," + scope.Port;
                Ui.Run(() =>
                {
                    var main = new MaskCreatorForm();
                    main.Show();
                    Ui.Click(main, "File", "New");
                    var drawn = (MaskCreatorChildForm)main.MdiChildren.Single();
                    var panel = Ui.Panel(drawn);
                    Ui.Click(main, "Edit", "Add Mask");
                    // The press and drag that follow draw into the new mask; Ui.Mouse shifts each
                    // point by 4 px into panel coordinates.
                    Ui.Mouse(panel, "OnMouseDown", new Point(100, 100), MouseButtons.Left);
                    Ui.Drag(panel, new Point(110, 116), new Point(200, 300));

                    Ui.WhenShown<RemoteTransferForm>(dlg =>
                    {
                        ((RadioButton)dlg.Controls.Find("pcToDsoradioButton", true).Single()).Checked = true;
                        Ui.Press(dlg, "startButton");
                    });
                    Ui.Click(main, "File", "Transfer...");
                    // The bytes the scope now holds must equal the block that Setup.Save makes
                    // from the drawn document's columns.
                    Setup.Save(out var sent, drawn.MaskAreas, null);
                    var controller = new ScopeController();
                    // A separate controller reads the scope's memory directly, so this check does
                    // not depend on the program's own receive path.
                    Assert.True(controller.Connect("TCP,127.0.0.1," + scope.Port, 5000));
                    Assert.Equal(sent, controller.SendQueryBytes("DMSK?"));
                    controller.Disconnect();

                    Ui.WhenShown<RemoteTransferForm>(dlg =>
                    {
                        ((RadioButton)dlg.Controls.Find("dsoToPcRadioButton", true).Single()).Checked = true;
                        Ui.Press(dlg, "startButton");
                    });
                    Ui.Click(main, "File", "Transfer...");
                    // The received mask opens as a new child, the last one, rather than going into
                    // the drawn document.
                    var received = main.MdiChildren.OfType<MaskCreatorChildForm>().Last();
                    Assert.NotSame(drawn, received);
                    Setup.Save(out var back, received.MaskAreas, null);
                    // The mask read back from the scope must give the same block that was sent.
                    Assert.Equal(sent, back);
                    Ui.Exit(main);
                });
            }
        }

        /// <summary>
        /// File > Transfer against a stand-in that is absent, of another series, of old firmware,
        /// or holding no mask: the status bar tells why.
        /// </summary>
        [Theory]
        [InlineData(null, "5.10", false, "REMOTE_STATUS_NOT_FOUND")]
        [InlineData("DS-5304", "5.10", false, "REMOTE_STATUS_NOT_FOUND")]
        [InlineData("DS-5524A", "4.05", false, "REMOTE_STATUS_VER_ERROR")]
        [InlineData("DS-5624A", "5.10", true, "REMOTE_STATUS_COM_ERROR")]
        public void AFailedTransferReportsWhy(string model, string version, bool fromDso, string message)
        {
            // A null model still starts a server so that a port is fixed, then disposes it so
            // nothing answers on that port.
            using (var scope = new StandInServer(model ?? "DS-5624A", 0, "127.0.0.1"))
            {
                scope.Version = version;
                scope.Start();
                Settings.Default.RemoteInterface = RemoteInterfaces.TCP;
                Settings.Default.TcpHost = "127.0.0.1," + scope.Port;
                if (model == null)
                {
                    scope.Dispose();
                }
                Ui.Run(() =>
                {
                    var main = new MaskCreatorForm();
                    main.Show();
                    Ui.Click(main, "File", "New");
                    Ui.WhenShown<RemoteTransferForm>(dlg =>
                    {
                        ((RadioButton)dlg.Controls.Find(fromDso ? "dsoToPcRadioButton" : "pcToDsoradioButton", true).Single()).Checked = true;
                        Ui.Press(dlg, "startButton");
                    });
                    Ui.Click(main, "File", "Transfer...");
                    // Items[1] of the status strip holds the transfer result, formatted with the
                    // model name.
                    Assert.Equal(string.Format(Resources.ResourceManager.GetString(message), Resources.DSO_MODEL_NAME),
                        main.Controls.OfType<StatusStrip>().Single().Items[1].Text);
                    Ui.Exit(main);
                });
            }
        }

        /// <summary>
        /// A transfer closed while the scope has not answered yet (the scope here answers its first
        /// *IDN? only once the dialog is closing): the status bar says it was cancelled.
        /// </summary>
        [Fact]
        public void ATransferClosedWhileRunningIsCancelled()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var closing = new ManualResetEventSlim();
            // The server answers *IDN? only after the dialog starts closing, or never if 5 s pass
            // first, so the transfer is still waiting when Close is called.
            var scope = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream()))
                {
                    // NewLine is a bare line feed, so each reply ends without a carriage return.
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                    // ReadLine returns null once the program closes its connection, which ends the
                    // server task.
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        if (line == "*IDN?" && closing.Wait(5000))
                        {
                            writer.WriteLine("TALVOLIA,DS-5624A,S0001,5.10");
                        }
                    }
                }
            });
            Settings.Default.RemoteInterface = RemoteInterfaces.TCP;
            Settings.Default.TcpHost = "127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port;
            Ui.Run(() =>
            {
                var main = new MaskCreatorForm();
                main.Show();
                Ui.Click(main, "File", "New");
                Ui.WhenShown<RemoteTransferForm>(dlg =>
                {
                    ((RadioButton)dlg.Controls.Find("pcToDsoradioButton", true).Single()).Checked = true;
                    // FormClosing releases the server, so the reply arrives only after
                    // cancellation has begun.
                    dlg.FormClosing += (s, e) => closing.Set();
                    Ui.Press(dlg, "startButton");
                    dlg.Close();
                });
                Ui.Click(main, "File", "Transfer...");
                Assert.Equal(string.Format(Resources.REMOTE_STATUS_CANCELLED, Resources.DSO_MODEL_NAME),
                    main.Controls.OfType<StatusStrip>().Single().Items[1].Text);
                Ui.Exit(main);
            });
            // The server task must finish, which shows the program closed the connection after
            // cancelling.
            Assert.True(scope.Wait(5000));
            listener.Stop();
        }
    }
}
