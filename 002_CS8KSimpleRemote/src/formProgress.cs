/*
 * A small fixed dialog with a marquee bar, shown while a transfer runs. It keeps no progress
 * count, only the abort request that the transfer loop polls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CS8KSimpleRemote
{
    /// <summary>
    /// Shown while a transfer runs. When Abortable, its Abort button sets AbortReq, which the
    /// transfer loop reads.
    /// </summary>
    public class formProgress : Form
    {
        private readonly Button butAbort = new Button();

        public formProgress()
        {
            Text = "Transferring";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            // With manual placement, the dialog opens at its Location rather than centred.
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(300, 90);
            ProgressBar bar = new ProgressBar();
            bar.Style = ProgressBarStyle.Marquee;
            bar.SetBounds(12, 15, 276, 20);
            butAbort.Text = "Abort";
            butAbort.SetBounds(112, 50, 75, 26);
            // The button disables itself, so AbortReq turns true once and nothing in this form
            // clears it.
            butAbort.Click += (s, e) => { AbortReq = true; butAbort.Enabled = false; };
            Controls.Add(bar);
            Controls.Add(butAbort);
        }

        public bool AbortReq { get; private set; }

        public bool Abortable
        {
            get { return butAbort.Visible; }
            set { butAbort.Visible = value; }
        }
    }
}
