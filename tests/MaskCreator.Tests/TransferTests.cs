using System.Drawing;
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
                    Ui.Mouse(panel, "OnMouseDown", new Point(100, 100), MouseButtons.Left);
                    Ui.Drag(panel, new Point(110, 116), new Point(200, 300));

                    Ui.WhenShown<RemoteTransferForm>(dlg =>
                    {
                        ((RadioButton)dlg.Controls.Find("pcToDsoradioButton", true).Single()).Checked = true;
                        Ui.Press(dlg, "startButton");
                    });
                    Ui.Click(main, "File", "Transfer...");
                    Setup.Save(out var sent, drawn.MaskAreas, null);
                    var controller = new ScopeController();
                    Assert.True(controller.Connect("TCP,127.0.0.1," + scope.Port, 5000));
                    Assert.Equal(sent, controller.SendQueryBytes("DMSK?"));
                    controller.Disconnect();

                    Ui.WhenShown<RemoteTransferForm>(dlg =>
                    {
                        ((RadioButton)dlg.Controls.Find("dsoToPcRadioButton", true).Single()).Checked = true;
                        Ui.Press(dlg, "startButton");
                    });
                    Ui.Click(main, "File", "Transfer...");
                    var received = main.MdiChildren.OfType<MaskCreatorChildForm>().Last();
                    Assert.NotSame(drawn, received);
                    Setup.Save(out var back, received.MaskAreas, null);
                    Assert.Equal(sent, back);
                    Ui.Exit(main);
                });
            }
        }
    }
}
