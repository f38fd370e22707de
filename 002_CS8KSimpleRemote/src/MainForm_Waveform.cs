/*
 * Captures the scope screen to an image file over a dedicated ScopeController opened with a 5000
 * ms timeout. The click confirms any overwrite and runs testConnect before connecting. It then
 * runs the ":SCOP:TRAN?" query on a worker via StartCommThread and BinaryReadThreadFunc.
 * Afterwards it checks *ESR?, writes the bytes, logs the outcome and can show the image. The
 * file-name panel's number advances only after a successful write.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Threading;


using Common;
using Talvolia;

namespace CS8KSimpleRemote
{
	public partial class MainForm : Form
	{
		private void butCapt_Click(object sender, EventArgs e)
		{
			ScopeController scope = new ScopeController();

			// Scope‚É‚Â‚È‚°‚éRESOURCE‚ðì¬
			string ip_interface = GetConnectResource();

			// ƒGƒ‰[‚Ìå—v‚È—vˆö
			string strBufESR = string.Empty;
			COMM_RESULT rslt = COMM_RESULT.SUCCESS;

            // updateFilename runs first so the path uses the current name and extension.
            pnlImageFilename.updateFilename();
            string filepath = pnlImageFolder.ActualSelectedPath + pnlImageFilename.Filename;
			// Declining the overwrite ends the click before any scope traffic.
			if (!OverwriteConfirm(filepath))
			{
				return;
			}

			// Scope‚ÉÚ‘±‚Å‚«‚é‚©Hƒl
			string strVersion = string.Empty;
			CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
			if (testConnect(tbIPAddress.Text, ref strVersion, ref model, 500))
			{
				// The button stays disabled until the finally block, even if the capture throws.
				butCaptureScreen.Enabled = false;

				try
				{
					// Scope‚ÉÚ‘±
					if (scope.Connect(ip_interface, 5000))
					{
						// The next statement's *CLS clears status, so the later *ESR? covers only
						// this capture.
						canConnect = Connectability.VALID;

						// Scope‚É’ÇŒ‚½‚Ü‚Á‚Ä‚½ƒGƒ‰[‚ðƒNƒŠƒA
						scope.SendCommand("*CLS");

						//>> BMP -> .bmp
						//>> JPEG -> .jpg
						//>> PNG -> .png
						string strFormat = "PNG";
						// The format word matches the extension ImageFormatChanged sets on
						// pnlImageFilename; PNG is used when no button is checked.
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

						//>> "WHITE" or "BLACK"
						string typeBW = rbBlack.Checked ? "BLACK" : "WHITE";

						//>> "GRAY" or "COLOR"
						string typeColor = rbColor.Checked ? "COLOR" : "GRAY";

						// Example query: ":SCOP:TRAN? PNG,WHITE,GRAY" for a white, gray PNG.
						string query = string.Format(":SCOP:TRAN? {0},{1},{2}", strFormat, typeBW, typeColor);
						// StartCommThread returns only when the worker ends; its result, including
						// ERR_ABORT on a user abort, and the image bytes come back in prms.
						CommThreadParams prms = new CommThreadParams(scope, query, null);
						StartCommThread(prms, new ParameterizedThreadStart(BinaryReadThreadFunc));
						rslt = prms.rslt;

						if (rslt == COMM_RESULT.SUCCESS)
						{
							// f[ƒ^‚ª‚ ‚é‚©H
							byte[] bytes = prms.data_array;

							// Scope‚ðÚ‘±‚µ‚½‚Ç‚»‚Ì‚Ù‚©ESR‚ð‹‚­‚½‚ß‚Ì‚àƒXƒe[ƒ^ƒX
							strBufESR = scope.SendQuery("*ESR?");

							if (bytes != null)
							{
								try
								{
									File.WriteAllBytes(filepath, bytes);
								}
								catch (Exception ex) when (ex is System.UnauthorizedAccessException || ex is IOException)
								{
									// Access-denied and I/O errors are mapped here; any other
									// exception escapes, and the finally block still disconnects.
									rslt = COMM_RESULT.ERR_FILE;
								}

								// The number advances only when the write succeeded.
								if (rslt == COMM_RESULT.SUCCESS && pnlImageFilename.IsNumIncrement)
									pnlImageFilename.IncreaseNumber();
							}
							else
							{
								// —LŒø‚ÈƒCƒ[ƒW‚ðŽæ“¾‚Å‚«‚È‚©‚Á‚½
								rslt = COMM_RESULT.ERR_COMM;
							}
						}
					}
					else
					{
						rslt = COMM_RESULT.ERR_CONNECT;
					}
				}
				finally
				{
					// Always closes the dedicated connection and re-enables the button.
					scope.Disconnect();
					butCaptureScreen.Enabled = true;
				}

				// STATUS ERROR ƒŒƒWƒXƒ^‚ÌÚA‚µ‚¢‚±‚Æ‚Í’m‚ç‚È‚¢A"0"‚ðŠú‘Ò
				int esrValue;
				if (rslt == COMM_RESULT.SUCCESS)
				{
					// An *ESR? reply other than "0", including an unparsable one, turns success
					// into ERR_EXEC.
					if (!int.TryParse(strBufESR, out esrValue) || esrValue != 0)
					{
						rslt = COMM_RESULT.ERR_EXEC;
					}
				}
			}
			else
			{
				rslt = COMM_RESULT.ERR_CONNECT;
			}

			// ŒãÜ––
			string report = string.Empty;
			switch (rslt)
			{
				case COMM_RESULT.SUCCESS:
					report = string.Format(Properties.Resources.RSLT_SUCCESS_CAPTURE, filepath);
					break;

				case COMM_RESULT.ERR_CONNECT:
					report = Properties.Resources.RSLT_ERR_CONNECT;
					// A connect failure also marks canConnect INVALID.
					canConnect = Connectability.INVALID;
					break;

                case COMM_RESULT.ERR_CONDITION:
				case COMM_RESULT.ERR_EXEC:
					report = Properties.Resources.RSLT_ERR_CAPTURE;
					break;

				case COMM_RESULT.ERR_COMM:
					report = Properties.Resources.RSLT_ERR_COMM;
					break;

				case COMM_RESULT.ERR_FILE:
					report = string.Format(Properties.Resources.RSLT_ERR_FILEWRITE, filepath);
					break;

				case COMM_RESULT.ERR_ABORT:
					report = Properties.Resources.RSLT_ERR_ABORT;
					break;

				case COMM_RESULT.ERR_UNKNOWN:
					report = Properties.Resources.RSLT_ERR_UNKNOWN;
					break;
			}

			// Nothing is logged when the result has no case above.
			if (!string.IsNullOrEmpty(report))
			{
				pnlLog.AddLog(report);
			}

            //if capture-screen was successful then popup the image
            if (rslt == COMM_RESULT.SUCCESS && cbCapturePopup.Checked)
            {// pop-up the image only if it's checked
                // The popup opens only after a successful capture and only if cbCapturePopup is
                // checked.
                using (ImagePopup popup = new ImagePopup(filepath))
                {
                    popup.ShowDialog();
                }
            }
		}
	}
}
