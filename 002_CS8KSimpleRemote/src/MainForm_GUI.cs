/*
 * Restores the form's choices from application settings on load and saves them on close. It
 * handles connect and disconnect of the long-lived myScope link and owner-draws the tab headers.
 * It also forwards console, log, folder and image-format options to child panels. Connected state
 * is read from butConnect.Enabled: false means a connection is open. While connected, the transfer
 * tabs and tab switching are locked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Common;
using Talvolia;

namespace CS8KSimpleRemote
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Radio groups are stored as small integers that MainForm_Load reads back: image PNG 0,
		/// BMP 1, JPEG 2; recall status STOP 0, SINGLE 1, REPEAT 2.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// ‰æ–Ê‚ÌÝ’è‚ð•Û‘¶
			Properties.Settings.Default.ImageFormat = rbJPEG.Checked ? 2 : (rbBMP.Checked ? 1 : 0);
			Properties.Settings.Default.TemplateRecallMeasureStatus = rbREPEAT.Checked ? 2 : (rbSINGLE.Checked ? 1 : 0);
			Properties.Settings.Default.WaveformYTType = cbYT.SelectedIndex;
            Properties.Settings.Default.CVTextTarget = cbCVCSVTextTarget.SelectedIndex;
            Properties.Settings.Default.MeasModeIndex = cbMeasMode.SelectedIndex;

			// Without Save the values above would last only for this session.
			Properties.Settings.Default.Save();
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
            string[] cmdarg = System.Environment.GetCommandLineArgs();
            // Only a first argument exactly equal to "/DEBUG" sets isfactory; any other or no
            // argument leaves it false.
            isfactory = false;
            if (cmdarg.Length > 1)
                if (cmdarg[1].CompareTo("/DEBUG") == 0)
                    isfactory = true;
            
            // PNG is checked first as the default, then BMP and JPEG follow the stored code; with
            // 0 both are set false and PNG stays, with 2 JPEG ends up checked.
            rbPNG.Checked = true;
			rbBMP.Checked = (Properties.Settings.Default.ImageFormat == 1);
			rbJPEG.Checked = (Properties.Settings.Default.ImageFormat == 2);
			// Called directly so pnlImageFilename gets the extension of the restored format, e.g.
			// ".JPG".
			ImageFormatChanged(this, new EventArgs());

			// Same pattern as the image format: STOP is the default unless the stored code is 1 or
			// 2.
			rbSTOP.Checked = true;
			rbSINGLE.Checked = (Properties.Settings.Default.TemplateRecallMeasureStatus == 1);
			rbREPEAT.Checked = (Properties.Settings.Default.TemplateRecallMeasureStatus == 2);

			// Each pair is forced to exactly one checked button, taking the designer state of the
			// second button as given.
			rbGray.Checked = !rbColor.Checked;
			rbWhite.Checked = !rbBlack.Checked;

			// A stored index beyond the list's items makes SelectedIndex throw; -1 clears the
			// selection.
			cbYT.SelectedIndex = Properties.Settings.Default.WaveformYTType;

            cbCVCSVTextTarget.SelectedIndex = Properties.Settings.Default.CVTextTarget;

            cbMeasMode.SelectedIndex = Properties.Settings.Default.MeasModeIndex;

			// filevieŒx
			flvImage.UpdateFileList(pnlImageFolder.ActualSelectedPath);
			flvTemplate.UpdateFileList(pnlTemplateFolder.ActualSelectedPath);
			flvReference.UpdateFileList(pnlReferenceFolder.ActualSelectedPath);
			flvBinaryWaveform.UpdateFileList(pnlWaveformFolder.ActualSelectedPath);
			flvPCFile.UpdateFileList(pnlPCFolder.ActualSelectedPath);
            flvCSFile.UpdateFileList(pnlCSFolder.SelectedPath);
            flvCVBinaryWaveform.UpdateFileList(pnlCVWaveformFolder.ActualSelectedPath);
			
			// terminal
			pnlConsole.Delimiter.Value = DELIM.LF;

            // Same one-of-two rule for the XY, YT and CV export options.
            rbXYCSVSecondaryIndexSelected.Checked = !rbXYCSVSecondaryIndexALL.Checked;
            rbXYCSVExcel.Checked = !rbXYCSVCSV.Checked;
            
            rbYTCSVPrimaryIndexSelected.Checked = !rbYTCSVPrimaryIndexALL.Checked;
            rbYTCSVSecondaryIndexSelected.Checked = !rbYTCSVSecondaryIndexALL.Checked;
            rbYTCSVTimeBaseTimeStamp.Checked = !rbYTCSVTimeBaseNumber.Checked;
            rbYTCSVExcel.Checked = !rbYTCSVCSV.Checked;

            rbCVCSVTextExcel.Checked = !rbCVCSVTextCSV.Checked;
            rbCVCSVReportExcel.Checked = !rbCVCSVReportCSV.Checked;
            
            // When checkExcelExists reports false, every Excel choice is forced to CSV and greyed
            // out, whatever was restored above.
            if (!checkExcelExists())
            {
                rbXYCSVExcel.Checked = false;
                rbXYCSVCSV.Checked = true;
                rbXYCSVExcel.Enabled = false;
                
                rbYTCSVExcel.Checked = false;
                rbYTCSVCSV.Checked = true;
                rbYTCSVExcel.Enabled = false;

                rbCVCSVTextExcel.Checked = false;
                rbCVCSVTextCSV.Checked = true;
                rbCVCSVTextExcel.Enabled = false;
                
                rbCVCSVReportExcel.Checked = false;
                rbCVCSVReportCSV.Checked = true;
                rbCVCSVReportExcel.Enabled = false;
            }
            
            // Extensions follow the final radio state, so a missing Excel always yields ".CSV".
            pnlXYCSVFilename.strExt = (rbXYCSVCSV.Checked) ? ".CSV" : ".xlsx";
            pnlYTCSVFilename.strExt = (rbYTCSVCSV.Checked) ? ".CSV" : ".xlsx";

            pnlCVCSVTextFilename.strExt = (rbCVCSVTextCSV.Checked) ? ".CSV" : ".xlsx";
            pnlCVCSVReportFilename.strExt = (rbCVCSVReportCSV.Checked) ? ".CSV" : ".xlsx";

			// Dependent inputs start enabled only if their controlling option is on.
			tbReplaceComment.Enabled = cbReplaceComment.Checked;
            vbXYCSVSecondaryIndex.Enabled = rbXYCSVSecondaryIndexSelected.Checked;
            vbYTCSVPrimaryIndex.Enabled = rbYTCSVPrimaryIndexSelected.Checked;
            vbYTCSVSecondaryIndex.Enabled = rbYTCSVSecondaryIndexSelected.Checked;
		
			//”Œ‰Šú‰»ÏÝ‚Ý
            pnlLog.IsLogging = true;
        }

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (AboutBox ab = new AboutBox())
			{
				ab.ShowDialog();
			}
		}

		private void butHelp_Click(object sender, EventArgs e)
		{
			// The help file is looked up in a Manual folder beside the executable.
			string helpfilepath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Manual\\" + Properties.Resources.HELP_FILENAME;

			if (File.Exists(helpfilepath))
			{
				Help.ShowHelp(this, helpfilepath);
			}
			else
			{
				MessageBox.Show(Properties.Resources.HELP_NOTFOUND);
			}
		}

		/// <summary>
		/// testConnect's boolean result is not used here; the model it fills in decides, and
		/// UNTESTED counts as unreachable. Only then is the persistent myScope connection opened
		/// with the user's timeout.
		/// </summary>
		private void butConnect_Click(object sender, EventArgs e)
		{
			// Scope‚ÉÚ‘±‚·‚é‚½‚ß‚ÌIPvRESOURCEö•ñ
			string ip_interface = GetConnectResource();

			// ƒGƒ‰[‚Ìå—v‚È—vˆö
			COMM_RESULT rslt = COMM_RESULT.SUCCESS;

            // The button is disabled up front and re-enabled only on failure, so afterwards its
            // Enabled flag means "not connected" for the lines below.
            butConnect.Enabled = false;

			// Scope‚ÉÚ‘±‚Å‚«‚é‚©Hƒl
            string strVersion = string.Empty;
			CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
			testConnect(tbIPAddress.Text, ref strVersion, ref model, 500);
			if (model != CS8K_MODEL.UNTESTED)
			{
				// Scope‚ÉÚ‘±
				if (!myScope.Connect(ip_interface, decimal.ToInt32(vbTimeout.Value)))
				{
					rslt = COMM_RESULT.ERR_CONNECT;
				}
			}
			else
			{
				rslt = COMM_RESULT.ERR_CONNECT;
			}

			if (rslt != COMM_RESULT.SUCCESS)
			{
                butConnect.Enabled = true;
            }

            // Timeout and measurement mode stay editable only while disconnected; the console
            // works only while connected.
            vbTimeout.Enabled = butConnect.Enabled;
			pnlConsole.Enabled = !butConnect.Enabled;
			cbMeasMode.Enabled = butConnect.Enabled;
 			// On success focus moves to the control after butDisconnect in tab order.
 			if (pnlConsole.Enabled)
				SelectNextControl(butDisconnect, true, true, true, true);
            butDisconnect.Enabled = !butConnect.Enabled;

			refreshTabControl(!butConnect.Enabled);

			// canConnect records the outcome of this attempt.
			canConnect = (rslt == COMM_RESULT.SUCCESS) ? Connectability.VALID : Connectability.INVALID;

			pnlLog.AddLog((rslt == COMM_RESULT.SUCCESS) ? Properties.Resources.RSLT_CONNECT : Properties.Resources.RSLT_ERR_CONNECT);

		}

		/// <summary>
		/// myScope is disconnected first, then every control goes back to the disconnected layout.
		/// </summary>
		private void butDisconnect_Click(object sender, EventArgs e)
		{
			myScope.Disconnect();

            butConnect.Enabled = true;
            vbTimeout.Enabled = true;
			pnlConsole.Enabled = false;
            butDisconnect.Enabled = false;
			cbMeasMode.Enabled = true;

			refreshTabControl(!butConnect.Enabled);
			pnlLog.AddLog(Properties.Resources.RSLT_DISCONNECT);
		}

		/// <summary>
		/// bConnected true disables the transfer tabs and the test button, so they cannot run while
		/// myScope holds the connection.
		/// </summary>
		private void refreshTabControl(bool bConnected)
		{
			tabWaveform.Enabled = !bConnected;
			tabCVWaveform.Enabled = !bConnected;
			tabSetup.Enabled = !bConnected;
			tabReference.Enabled = !bConnected;
			tabScreenCapture.Enabled = !bConnected;
			tabFILE.Enabled = !bConnected;//for FILE tab
			// Refresh repaints the headers so tcMain_DrawItem can grey out the disabled ones.
			tcMain.Refresh();

			butTestConnection.Enabled = !bConnected;
		}

        /// <summary>
        /// While connected, leaving the current tab is cancelled.
        /// </summary>
        private void tcMain_Deselecting(object sender, TabControlCancelEventArgs e)
		{
			// Connect‚³‚ê‚Ä‚¢‚é‚Æ‚«ADisable‚É‚·‚é
			if (!butConnect.Enabled)
			{
				e.Cancel = true;
			}
		}

		private void tcMain_DrawItem(object sender, DrawItemEventArgs e)
		{
			System.Drawing.StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;

			TabPage page = tcMain.TabPages[e.Index];
			// The selected tab's text is drawn 2 px higher than the others.
			int change = page.Equals(tcMain.SelectedTab) ? 2 : 0;
			RectangleF rect = new RectangleF(e.Bounds.X, e.Bounds.Y - change, e.Bounds.Width, e.Bounds.Height);

			// Background is lightest for the selected tab, the page colour when enabled and
			// ControlLight when disabled; text turns ControlDark when disabled.
			using (SolidBrush backbr = new SolidBrush(
					page.Equals(tcMain.SelectedTab) ? SystemColors.ControlLightLight
					: (page.Enabled == true) ? page.BackColor : SystemColors.ControlLight))
			using (SolidBrush brush = new SolidBrush(
					(page.Enabled == true) ? page.ForeColor : SystemColors.ControlDark))
			{
				e.Graphics.FillRectangle(backbr, e.Bounds);
				e.Graphics.DrawString(page.Text, e.Font, brush, rect, sf);
			}
		}
	
        private void cbSendLog_CheckStateChanged(object sender, EventArgs e)
		{
			pnlConsole.SendLog = cbSendLog.Checked;
		}

		private void cbRecvLog_CheckStateChanged(object sender, EventArgs e)
		{
			pnlConsole.RecvLog = cbRecvLog.Checked;
		}

		private void tbSendPrefix_TextChanged(object sender, EventArgs e)
		{
			pnlConsole.SendLogPrefix = tbSendPrefix.Text;
		}

		private void tbRecvPrefix_TextChanged(object sender, EventArgs e)
		{
			pnlConsole.RecvLogPrefix = tbRecvPrefix.Text;
		}

		private void pnlImageFolder_PathChanged(object sender, PathChangedArgs pca)
		{
			flvImage.UpdateFileList(pca.Path);
		}

		/// <summary>
		/// PNG is also the result when no button is checked; the extension is built as e.g. ".BMP".
		/// </summary>
		private void ImageFormatChanged(object sender, EventArgs e)
		{
			string strFormat = "PNG";
			if (rbPNG.Checked)
			{
				strFormat = "PNG";
			}
			else if (rbBMP.Checked)
			{
				strFormat = "BMP";
			}
			else if (rbJPEG.Checked)
			{
				strFormat = "JPG";
			}
            pnlImageFilename.strExt = string.Format(".{0}", strFormat);
    	}

		private void butView_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(flvImage.SelectedFile))
			{
                // Folder path and file name are joined by plain concatenation, with no separator
                // added here.
                using (ImagePopup popup = new ImagePopup(pnlImageFolder.ActualSelectedPath + flvImage.SelectedFile))
                {
                    popup.ShowDialog();
                }
			}
		}

		private void flvImage_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter in the list opens the selected image.
			if (e.KeyChar.Equals('\r'))
				butView_Click(sender, e);
		}

		private void pnlTemplateFolder_PathChanged(object sender, PathChangedArgs pca)
		{
			flvTemplate.UpdateFileList(pca.Path);
		}
	}
}
