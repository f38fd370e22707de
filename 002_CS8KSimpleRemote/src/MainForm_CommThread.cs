/*
 * Runs a scope transfer on a background thread while the form keeps handling UI messages, and asks
 * before an existing file is overwritten. StartCommThread disables tcMain, starts thread_body with
 * prms, then polls every 100 ms until the thread ends. An abort request comes either from a
 * getBoolDelgate or from a formProgress's AbortReq. Abort disconnects prms.comm_device and marks
 * the result ERR_ABORT. The worker hands its outcome back through prms, which the caller reads
 * after this method returns.
 */
using System.IO;
using System.Windows.Forms;

using System.Threading;
using System.Net.Sockets;

using Common;
using Talvolia;

namespace CS8KSimpleRemote
{
	public partial class MainForm : Form
	{
        private void StartCommThread(CommThreadParams prms, ParameterizedThreadStart thread_body)
        {
            // Application.DoEvents below lets clicks through during the wait, so the tabs are
            // disabled to block a second operation from starting.
            tcMain.Enabled = false;

			Thread t = new Thread(thread_body);
            // A background thread does not keep the process alive if the form closes during a
            // transfer.
            t.IsBackground = true;
			t.Start(prms);

            bool abort = false;
            // abortChecker may be a delegate, a formProgress, or neither; the delegate form is
            // tried first.
            getBoolDelgate getBoolMethod = prms.abortChecker as getBoolDelgate;
            if (getBoolMethod != null)
            {
				formProgress frmProg = null;
				if (prms.showProgress)
				{
					frmProg = new formProgress();
					// Centres the dialog over this form, e.g. Left 100, Right 900, width 200 gives
					// (1000-200)/2 = 400.
					frmProg.Left = (this.Left + this.Right - frmProg.Width) / 2;
					frmProg.Top = (this.Top + this.Bottom - frmProg.Height) / 2;
					// Here the abort decision belongs to the delegate, so the dialog's own abort
					// control stays off.
					frmProg.Abortable = false;
					frmProg.Show();
				}

				// Join(100) returns false while the thread is still running, so the loop wakes
				// about ten times a second.
				while (!t.Join(100))
				{
					Application.DoEvents();

					if (prms.abortable && getBoolMethod())
					{
						prms.comm_device.Disconnect();
						abort = true;
					}
				}

				if (frmProg != null)
				{
					frmProg.Close();
					frmProg.Dispose();
				}
            }
            else
			{
				bool formCreated = false;
                formProgress f = prms.abortChecker as formProgress;
                if (f == null && prms.showProgress)
                {
                    f = new formProgress();
                    // formCreated records ownership: only a dialog made here is disposed, while a
                    // caller's dialog is only closed.
                    formCreated = true;
				}

				if (prms.showProgress)
                {
                    f.Left = (this.Left + this.Right - f.Width) / 2;
                    f.Top = (this.Top + this.Bottom - f.Height) / 2;
                    f.Abortable = prms.abortable;
					f.Show();
                }

				while (!t.Join(100))
				{
					Application.DoEvents();

					// The showProgress test comes first, so f is never read when it is null.
					if (prms.showProgress && prms.abortable && f.AbortReq)
					{
						prms.comm_device.Disconnect();
						abort = true;
					}
				}

				if (prms.showProgress)
				{
					f.Close();
				}

				if (formCreated)
				{
					f.Dispose();
				}
			}

			// Abort replaces whatever result the worker stored in prms.
			if (abort)
			{
				prms.rslt = COMM_RESULT.ERR_ABORT;
			}

			tcMain.Enabled = true;
        }

		private bool OverwriteConfirm(string filepath)
		{
			// A missing file needs no confirmation.
			if (!File.Exists(filepath)) return true;

			return (MessageBox.Show(
				string.Format(Properties.Resources.MSG_CONF_OVERWRITE, filepath),
				Properties.Resources.CAPTION_CONFIRM,
				MessageBoxButtons.OKCancel) == DialogResult.OK);
		}
	}
}
