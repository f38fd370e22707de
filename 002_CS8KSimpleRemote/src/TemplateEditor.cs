/*
 * Shows a fixed-size dialog, titled with a template's file name, that edits the template's
 * comment, whether that comment is shown, and which measurement status applies after recall. The
 * constructor fills the controls from the values passed in. Once the dialog closes, the caller
 * reads Comment, CommentVisible and RecallAction, which return the controls' current state.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace CS8KSimpleRemote
{
    /// <summary>
    /// Edits the comment, its visibility and the measurement status of a template file.
    /// </summary>
    public class TemplateEditor : Form
    {
        private readonly TextBox tbComment = new TextBox();
        private readonly CheckBox cbCommentVisible = new CheckBox();
        /// <summary>
        /// There is one radio button per status name. Index i stands for the MEAS_STATUS whose
        /// integer value is i, and both the constructor and RecallAction depend on that order.
        /// </summary>
        private readonly RadioButton[] rbStatus = new RadioButton[EnumEntity<MEAS_STATUS>.Names.Count];

        public TemplateEditor(string fileName, MEAS_STATUS recallStatus, string comment, bool commentVisible)
        {
            Text = fileName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 170);

            Label lblComment = new Label();
            lblComment.Text = "Comment";
            lblComment.SetBounds(12, 15, 80, 20);
            tbComment.Text = comment;
            tbComment.SetBounds(95, 12, 253, 20);
            cbCommentVisible.Text = "Show comment";
            cbCommentVisible.Checked = commentVisible;
            cbCommentVisible.SetBounds(95, 40, 200, 22);

            GroupBox gbStatus = new GroupBox();
            gbStatus.Text = "Measurement after recall";
            gbStatus.SetBounds(12, 68, 336, 50);
            for (int i = 0; i < rbStatus.Length; ++i)
            {
                rbStatus[i] = new RadioButton();
                rbStatus[i].Text = EnumEntity<MEAS_STATUS>.Names[i];
                // The buttons sit 105 pixels apart, at x = 10, 115 and 220 for the first three.
                // The third ends at 320, inside the 336-wide group box.
                rbStatus[i].SetBounds(10 + 105 * i, 20, 100, 22);
                // Only the button whose index equals recallStatus's integer value starts checked.
                // A value outside the range leaves no button checked.
                rbStatus[i].Checked = i == (int)recallStatus;
                gbStatus.Controls.Add(rbStatus[i]);
            }

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(192, 132, 75, 26);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(273, 132, 75, 26);

            Controls.AddRange(new Control[] { lblComment, tbComment, cbCommentVisible, gbStatus, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Comment
        {
            get { return tbComment.Text; }
        }

        public bool CommentVisible
        {
            get { return cbCommentVisible.Checked; }
        }

        public MEAS_STATUS RecallAction
        {
            get
            {
                for (int i = 0; i < rbStatus.Length; ++i)
                {
                    if (rbStatus[i].Checked)
                    {
                        return (MEAS_STATUS)i;
                    }
                }
                // This line is reached only when no button is checked, for example after an
                // out-of-range recallStatus, and STOP is returned.
                return MEAS_STATUS.STOP;
            }
        }
    }
}
