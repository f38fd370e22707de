/*
 * Builds, in code, a fixed-size dialog that shows the running assembly's name and version, with
 * one OK button.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CS8KSimpleRemote.Properties;

namespace CS8KSimpleRemote
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            // Name and Version are read from the assembly that holds this form.
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Text = string.Format(Resources.DIALOG_ABOUT, name.Name);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 100);
            Label label = new Label();
            label.Text = name.Name + "\n" + string.Format(Resources.DIALOG_VERSION, name.Version);
            label.SetBounds(12, 12, 256, 40);
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(193, 64, 75, 26);
            Controls.Add(label);
            Controls.Add(ok);
            // Enter and Esc both press OK, and the button's DialogResult closes the dialog when it
            // is shown with ShowDialog.
            AcceptButton = CancelButton = ok;
        }
    }
}
