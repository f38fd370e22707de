/*
 * Moves files and waveform data between the PC and a connected instrument through a
 * ScopeController session. It uploads selected PC files to instrument storage, saves reference, CV
 * report and CV text data read from the instrument to local files, and sends local reference or CV
 * binary waveform files back. Each transfer handler follows the same sequence: a quick testConnect
 * probe with a 500 limit, a version check where one is needed, disabling its button, opening the
 * session, clearing status with *CLS, transferring, and disconnecting in a finally block. Every
 * handler except the upload then requires *ESR? to read as zero before it reports success. The
 * final COMM_RESULT becomes a localized message in pnlLog, and canConnect is set VALID after a
 * working session and INVALID on connection failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;
using Talvolia;
using System.Net.Sockets;
using LANVOVIK;


namespace CS8KSimpleRemote
{
	public partial class MainForm : Form
	{
		/// <summary>
        /// アップロードボタンイベント
        /// </summary>
        private void butUpload_Click(object sender, EventArgs e)
		{
			// The local folder comes from ActualSelectedPath, while the instrument folder is a
			// '/'-separated path whose first segment names the storage medium.
			string srcPath = pnlPCFolder.ActualSelectedPath;
			string[] srcFiles = flvPCFile.SelectedFiles;
			string dstPath = pnlCSFolder.SelectedPath;

			// Any missing input ends the handler silently, with no log entry and no connection
			// attempt.
			if (string.IsNullOrEmpty(srcPath)) return;
			if (srcFiles == null) return;
			if (srcFiles.Length == 0) return;
			if (string.IsNullOrEmpty(dstPath)) return;

			// Both folders are made to end in a separator, the local one with the platform
			// character and the instrument one with '/', so "USB/DATA" becomes "USB/DATA/" before
			// it is split and trimmed below.
			if (!srcPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				srcPath = srcPath + System.IO.Path.DirectorySeparatorChar;

			if (!dstPath.EndsWith("/"))
				dstPath = dstPath + "/";

			// The controller is only created here; it connects later, after the probe and version
			// check pass.
			ScopeController controller = new ScopeController();

			string resource = GetConnectResource();
			COMM_RESULT rslt = COMM_RESULT.SUCCESS;
			string msg = string.Empty;
			string filename = string.Empty;
			string ver = string.Empty;
			CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
            // testConnect is a short probe that also fills ver and model; only ver is used in this
            // handler.
            if (testConnect(tbIPAddress.Text, ref ver, ref model, 500))
            {
                // An incompatible version ends with ERR_VERSION before the controller ever
                // connects.
                if (!testVersionCompatibility(ver, 1, 15))
                {
                    rslt = COMM_RESULT.ERR_VERSION;
                }
                else
                {
                    // The button stays disabled for the whole transfer, because the DoEvents call
                    // in the loop below processes clicks and could otherwise start a second upload
                    // on top of this one.
                    butUpload.Enabled = false;

                    try
                    {
                        // If Connect fails, the result is ERR_CONNECT, and the switch below then
                        // marks the connection invalid.
                        if (controller.Connect(resource, 180000))
                        {
                            canConnect = Connectability.VALID;

                            // *CLS clears the instrument's status before any file is sent.
                            controller.SendCommand("*CLS");

                            //dstPathが正常ではない
                            //先頭が空文字になるので
                            string[] dstSegments = dstPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                            // RemoveEmptyEntries means "/USB/A/" gives ["USB","A"]; only a path
                            // made of nothing but slashes gives zero segments, which is treated as
                            // an execution error.
                            if (dstSegments.Length == 0)
                            {
                                rslt = COMM_RESULT.ERR_EXEC;
                                // The goto lands on UpLoadFin, which is still inside the try, so
                                // the finally block below still disconnects and re-enables the
                                // button.
                                goto UpLoadFin;
                            }
                            string mediaPath;
                            // The first segment must match "INTERNAL" or "USB" exactly; Equals
                            // here is case-sensitive, so any other spelling fails with ERR_EXEC.
                            if (dstSegments[0].Equals("INTERNAL"))
                                mediaPath = "INTERNAL";
                            else if (dstSegments[0].Equals("USB"))
                                mediaPath = "USB";
                            else
                            {
                                //なにかおかしい
                                rslt = COMM_RESULT.ERR_EXEC;
                                goto UpLoadFin;
                            }
                            // The medium name is cut from the front to leave the path inside the
                            // medium; for example, "USB/DATA/" with mediaPath "USB" gives
                            // "/DATA/".
                            string mediaContentPath = dstPath.Remove(0, mediaPath.Length);

                            //ファイル数だけのループ
                            using (formProgress prgFrm = new formProgress())
                            {
                                // Centres the progress window over the main form; for example,
                                // Left 100, Right 900 and Width 400 give (100+900-400)/2 = 300.
                                prgFrm.Left = (Left + Right - prgFrm.Width) / 2;
                                prgFrm.Top = (Top + Bottom - prgFrm.Height) / 2;
                                // Abortable lets the user raise AbortReq, which is checked both
                                // between files and, through abortChk, by uploadFile.
                                prgFrm.Abortable = true;
                                prgFrm.Show();
                                // The delegate lets uploadFile poll the abort request while a
                                // single file is still being sent.
                                getBoolDelgate abortChk = new getBoolDelgate
                                    (
                                        delegate ()
                                        {
                                            return prgFrm.AbortReq;
                                        }
                                    );

                                // Files go up in selection order, and the loop stops at the first
                                // one that does not return SUCCESS.
                                for (int i = 0; i < srcFiles.Length; ++i)
                                {
									//SendCommandを実行すると、データ高速化のためにウィンドウが非表示になっているので
									//全部のケースでApplicationのIDLE時のイベントのDoEventsを呼び出す
									System.Windows.Forms.Application.DoEvents();
									// An abort is noticed only between files here; the controller
									// is disconnected at once, and the finally block calls
									// Disconnect again.
									if (prgFrm.AbortReq)
                                    {
                                        controller.Disconnect();
                                        rslt = COMM_RESULT.ERR_ABORT;
                                        break;
                                    }

                                    // uploadFile returns the per-file result and sets filename,
                                    // which the ERR_FILE message below reports.
                                    rslt = uploadFile(
                                        controller,
                                        srcPath,
                                        srcFiles[i],
                                        mediaPath,
                                        mediaContentPath,
                                        ref filename,
                                        abortChk
                                        );

                                    if (rslt != COMM_RESULT.SUCCESS)
                                        break;
                                }
                                // The window is closed explicitly before the using block disposes
                                // it.
                                prgFrm.Close();
                            }

                        // This label is the target of both early exits; the empty statement is
                        // there because a label must mark a statement.
                        UpLoadFin:
                            ;
                        }
                        else
                        {
                            rslt = COMM_RESULT.ERR_CONNECT;
                        }
                    }
                    finally
                    {
                        // This runs on normal completion, on the gotos and on exceptions alike, so
                        // the session never stays open and the button is always re-enabled.
                        controller.Disconnect();
                        butUpload.Enabled = true;
                    }

                    //ファイルかフォルダかわからなくなったので、表示を更新する
                    flvCSFile.UpdateFileList(dstPath);
                }
            }
            else
            {
                rslt = COMM_RESULT.ERR_CONNECT;
            }

            // SUCCESS leaves msg empty, and any result without a case here also produces no log
            // entry.
            switch (rslt)
			{
				//特に何もしない
				case COMM_RESULT.SUCCESS:break;
				case COMM_RESULT.ERR_CONNECT:
					msg = Properties.Resources.RSLT_ERR_CONNECT;
					// A failed connection marks the instrument as unreachable for the rest of the
					// form.
					canConnect = Connectability.INVALID;
					break;
				case COMM_RESULT.ERR_CONDITION:
				case COMM_RESULT.ERR_EXEC:
					msg = CS8KSimpleRemote.Properties.Resources.RSLT_ERR_UPLOAD;
					break;
				case COMM_RESULT.ERR_COMM:
					msg = CS8KSimpleRemote.Properties.Resources.RSLT_ERR_COMM;
					break;
				case COMM_RESULT.ERR_FILE:
					// filename holds whatever uploadFile last set, which is the file that failed
					// to be read.
					msg = String.Format(CS8KSimpleRemote.Properties.Resources.RSLT_ERR_FILEREAD, filename);
					break;
				case COMM_RESULT.ERR_ABORT:
					msg = CS8KSimpleRemote.Properties.Resources.RSLT_ERR_ABORT;
					break;
				case COMM_RESULT.ERR_UNKNOWN:
					msg = CS8KSimpleRemote.Properties.Resources.RSLT_ERR_UNKNOWN;
					break;
                case COMM_RESULT.ERR_VERSION:
                    msg = CS8KSimpleRemote.Properties.Resources.RSLT_ERR_VERSION;
                    break;
            }

			// Only a non-empty message is logged, which is why SUCCESS leaves msg empty.
			if (!string.IsNullOrEmpty(msg)) pnlLog.AddLog(msg);
		}


		/// <summary>
		/// Applies the file filter to the instrument file list only when the data binding finished
		/// successfully, so a failed binding leaves the old filter in place.
		/// </summary>
		private void csFileFilter_BindingComplete(object sender, BindingCompleteEventArgs e)
		{
			if (e.BindingCompleteState == BindingCompleteState.Success)
			{
				flvCSFile.FileFilter = Common.EnumEx.GetEnumParameterString(CSFileFilter.Value);

				//フォルダかファイルかわからなくなったので、表示を更新する
				flvCSFile.UpdateFileList();
			}
		}

		/// <summary>
		/// The replacement comment can only be edited while its checkbox is ticked.
		/// </summary>
		private void cbReplaceComment_CheckedChanged(object sender, EventArgs e)
		{
			tbReplaceComment.Enabled = cbReplaceComment.Checked;
		}


		private void button1_Click(object sender, EventArgs e)
		{

		}

        /// <summary>
        /// Reloads the reference file list whenever the selected folder changes.
        /// </summary>
        private void pnlReferenceFolder_PathChanged(object sender, PathChangedArgs pca)
        {
            flvReference.UpdateFileList(pca.Path);
        }

        /// <summary>
        /// Reads a reference waveform from the instrument and writes its raw bytes to a local file.
        /// </summary>
        private void butGetReference_Click(object sender, EventArgs e)
        {
            ScopeController controller = new ScopeController();

            string resource = GetConnectResource();
            string strBufESR = string.Empty;
            COMM_RESULT rslt = COMM_RESULT.SUCCESS;
            string msg = string.Empty;

            // The filename panel is refreshed first, so the target path uses the panel's current
            // name and number.
            pnlReferenceFilename.updateFilename();
            string dstFilePath = pnlReferenceFolder.ActualSelectedPath + pnlReferenceFilename.Filename;

            // The overwrite prompt runs before any connection; declining ends the handler without
            // a log entry.
            if (OverwriteConfirm(dstFilePath) == false)
            {
                return;
            }

            string ver = string.Empty;
            CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
            if (testConnect(tbIPAddress.Text, ref ver, ref model, 500))
            {
                // Reference transfer is checked against 1, 18, a different pair from the upload's
                // 1, 15.
                if (!testVersionCompatibility(ver, 1, 18))
                {
                    rslt = COMM_RESULT.ERR_VERSION;
                }
                else
                {
                    butGetReference.Enabled = false;

                    try
                    {
                        // No separate Connect call follows, so the commands below rely on the
                        // session that testMeasModeCompatibility leaves on the controller when it
                        // returns SUCCESS.
                        rslt = testMeasModeCompatibility(controller, ver, resource);
                        if (rslt == COMM_RESULT.SUCCESS)
                        {
                            canConnect = Connectability.VALID;

                            controller.SendCommand("*CLS");
                            // The secondary index is written into the query straight from the
                            // control's Value, for example ":WAVE:XY:TRAN? OFF,2".
                            string cltCmd = string.Format(":WAVE:XY:TRAN? OFF,{0}", vbReferenceSecondaryIndex.Value);
                            CommThreadParams commThreadParams = new CommThreadParams(controller, cltCmd, null);
                            // rslt and data_array are read as soon as StartCommThread returns, so
                            // the read must be finished by then.
                            StartCommThread(commThreadParams, BinaryReadThreadFunc);
                            rslt = commThreadParams.rslt;
                            if (rslt == COMM_RESULT.SUCCESS)
                            {
                                byte[] responseData = commThreadParams.data_array;
                                // The status byte is read now but only checked after the finally
                                // block, once the connection is closed.
                                strBufESR = controller.SendQuery("*ESR?");

                                // A null response becomes ERR_EXEC, which this handler reports
                                // with RSLT_ERR_EMPTY.
                                if (responseData != null)
                                {
                                    try
                                    {
                                        // Only access and I/O errors are caught and turned into
                                        // ERR_FILE; any other exception passes through the finally
                                        // block to the caller.
                                        File.WriteAllBytes(dstFilePath, responseData);
                                    }

                                    catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                                    {
                                        rslt = COMM_RESULT.ERR_FILE;
                                    }

                                    // The number advances only after a successful write, but
                                    // before the *ESR? check, so a nonzero status still uses up a
                                    // number.
                                    if (rslt == COMM_RESULT.SUCCESS && pnlReferenceFilename.IsNumIncrement)
                                    {
                                        pnlReferenceFilename.IncreaseNumber();
                                    }
                                }
                                else
                                {
                                    rslt = COMM_RESULT.ERR_EXEC;
                                }
                            }
                        }
                    }
                    finally
                    {
                        controller.Disconnect();
                        butGetReference.Enabled = true;
                    }
                    int esrValue;
                    // Success requires *ESR? to parse as an integer equal to zero; a reply of "0"
                    // passes, while an empty or nonzero reply turns SUCCESS into ERR_EXEC.
                    if (rslt == COMM_RESULT.SUCCESS && (int.TryParse(strBufESR, out esrValue) == false || esrValue != 0))
                    {
                        rslt = COMM_RESULT.ERR_EXEC;
                    }
                }
            }
            else
            {
                rslt = COMM_RESULT.ERR_CONNECT;
            }

            // In this handler ERR_EXEC maps to the empty-data message, not to a generic execution
            // error.
            switch (rslt)
            {
                case COMM_RESULT.SUCCESS:
                    msg = String.Format(Properties.Resources.RSLT_SUCCESS_REFSAVE, dstFilePath);
                    break;
                case COMM_RESULT.ERR_CONNECT:
                    msg = Properties.Resources.RSLT_ERR_CONNECT;
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                    msg = Properties.Resources.RSLT_ERR_REFSAVE;
                    break;
                case COMM_RESULT.ERR_EXEC:
                    msg = Properties.Resources.RSLT_ERR_EMPTY;
                    break;
                case COMM_RESULT.ERR_COMM:
                    msg = Properties.Resources.RSLT_ERR_COMM;
                    break;
                case COMM_RESULT.ERR_FILE:
                    msg = String.Format(Properties.Resources.RSLT_ERR_FILEWRITE, dstFilePath);
                    break;
                case COMM_RESULT.ERR_ABORT:
                    msg = Properties.Resources.RSLT_ERR_ABORT;
                    break;
                case COMM_RESULT.ERR_VERSION:
                    msg = Properties.Resources.RSLT_ERR_VERSION;
                    break;
                case COMM_RESULT.ERR_MEASMODE:
                    msg = Properties.Resources.RSLT_ERR_MEASMODE;
                    break;
            }

            if (!string.IsNullOrEmpty(msg)) pnlLog.AddLog(msg);
        }

        /// <summary>
        /// Sends a local file's bytes to the instrument under the given command and logs the
        /// outcome; the four reference buttons below call it with different commands.
        /// </summary>
        private void loadReferenceData(string cmd, string filePath)
        {
            ScopeController controller = new ScopeController();

            string resource = GetConnectResource();
            string strBufESR = string.Empty;
            COMM_RESULT rslt = COMM_RESULT.SUCCESS;

            // A missing file is logged and the method returns before any connection is attempted.
            if (!File.Exists(filePath))
            {
                pnlLog.AddLog(string.Format(CS8KSimpleRemote.Properties.Resources.RSLT_ERR_FILENOTFOUND, filePath));
                return;
            }

            string ver = string.Empty;
            CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
            string msg;
            if (testConnect(tbIPAddress.Text, ref ver, ref model, 500))
            {
                // Reference recall needs the same 1, 18 version as reference saving.
                if (!testVersionCompatibility(ver, 1, 18))
                {
                    rslt = COMM_RESULT.ERR_VERSION;
                }
                else
                {
                    butRefToDisp.Enabled = false;

                    try
                    {
                        // As in butGetReference_Click, later commands use the session opened by
                        // testMeasModeCompatibility.
                        rslt = testMeasModeCompatibility(controller, ver, resource);
                        if (rslt == COMM_RESULT.SUCCESS)
                        {
                            canConnect = Connectability.VALID;

                            byte[] data = null;
                            try
                            {
                                // The bare catch turns any read failure into ERR_FILE, so nothing
                                // is sent.
                                data = File.ReadAllBytes(filePath);
                            }
                            catch
                            {
                                rslt = COMM_RESULT.ERR_FILE;
                            }

                            if (rslt == COMM_RESULT.SUCCESS)
                            {
                                if (data != null)
                                {
                                    controller.SendCommand("*CLS");
                                    // The whole file goes in one SendCommandBytes call, followed
                                    // by a 100 ms pause before the status query.
                                    controller.SendCommandBytes(cmd, data);
                                    System.Threading.Thread.Sleep(100);
                                    strBufESR = controller.SendQuery("*ESR?");
                                }
                                else
                                {
                                    rslt = COMM_RESULT.ERR_FILE;
                                }
                            }
                        }
                    }

                    finally
                    {
                        controller.Disconnect();
                        butRefToDisp.Enabled = true;
                    }
                    int esrValue;
                    // The same zero-status rule as the other transfers decides whether the recall
                    // counts as successful.
                    if (rslt == COMM_RESULT.SUCCESS && (int.TryParse(strBufESR, out esrValue) == false || esrValue != 0))
                    {
                        rslt = COMM_RESULT.ERR_EXEC;
                    }
                }
            }
            else
            {
                rslt = COMM_RESULT.ERR_CONNECT;
            }

            // msg is declared without a value, so it is set to empty here; results without a case
            // then log nothing.
            msg = string.Empty;
            switch (rslt)
            {
                case COMM_RESULT.SUCCESS:
                    msg = String.Format(Properties.Resources.RSLT_SUCCESS_REFRECALL, filePath);
                    break;
                case COMM_RESULT.ERR_CONNECT:
                    msg = Properties.Resources.RSLT_ERR_CONNECT;
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                case COMM_RESULT.ERR_EXEC:
                    msg = Properties.Resources.RSLT_ERR_REFRECALL;
                    break;
                case COMM_RESULT.ERR_COMM:
                    msg = Properties.Resources.RSLT_ERR_COMM;
                    break;
                case COMM_RESULT.ERR_FILE:
                    msg = String.Format(Properties.Resources.RSLT_ERR_FILEREAD, filePath);
                    break;
                case COMM_RESULT.ERR_ABORT:
                    msg = Properties.Resources.RSLT_ERR_ABORT;
                    break;
                case COMM_RESULT.ERR_UNKNOWN:
                    msg = Properties.Resources.RSLT_ERR_UNKNOWN;
                    break;
                case COMM_RESULT.ERR_VERSION:
                    msg = Properties.Resources.RSLT_ERR_VERSION;
                    break;
                case COMM_RESULT.ERR_MEASMODE:
                    msg = Properties.Resources.RSLT_ERR_MEASMODE;
                    break;
            }

            if (!string.IsNullOrEmpty(msg)) pnlLog.AddLog(msg);
        }

        /// <summary>
        /// The four reference buttons differ only in the command string passed to
        /// loadReferenceData; with no file selected they do nothing.
        /// </summary>
        private void butRefToDisp_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(flvReference.SelectedFile))
            {
                return;
            }

            // The folder path and file name are joined by plain concatenation, without
            // Path.Combine.
            string filePath = pnlReferenceFolder.ActualSelectedPath + flvReference.SelectedFile;
            loadReferenceData(":DISP:REFE:TRAN", filePath);
        }

        private void butRefToHigh_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(flvReference.SelectedFile))
            {
                return;
            }

            string filePath = pnlReferenceFolder.ActualSelectedPath + flvReference.SelectedFile;
            // Same flow as butRefToDisp_Click, with the high-limit command.
            loadReferenceData(":ANAL:COMP:HIGH:REFE:TRAN", filePath);
        }

        private void butRefToLow_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(flvReference.SelectedFile))
            {
                return;
            }

            string filePath = pnlReferenceFolder.ActualSelectedPath + flvReference.SelectedFile;
            // Same flow as butRefToDisp_Click, with the low-limit command.
            loadReferenceData(":ANAL:COMP:LOW:REFE:TRAN", filePath);
        }

        private void butRefToMath_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(flvReference.SelectedFile))
            {
                return;
            }

            string filePath = pnlReferenceFolder.ActualSelectedPath + flvReference.SelectedFile;
            // Same flow as butRefToDisp_Click, with the math command.
            loadReferenceData(":MATH:REFE:TRAN", filePath);
        }

        private void cbMeasMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 shows the tab-page set given by the standard bitfield, and every other index
            // shows the CV set.
            const int STANDARD_TABPAGE_BITFIELD = 125;
            const int CV_TABPAGE_BITFIELD = 114;
            switch (cbMeasMode.SelectedIndex)
            {
                case 0:
                    tabPageManager.ChangeTabPagesVisible(STANDARD_TABPAGE_BITFIELD);
                    break;
                default:
                    tabPageManager.ChangeTabPagesVisible(CV_TABPAGE_BITFIELD);
                    break;
            }
        }

        /// <summary>
        /// Sends a local CV binary waveform file to the instrument; unlike the reference handlers,
        /// there is no firmware version check here.
        /// </summary>
        private void btnCVWaveformRecall_Click(object sender, EventArgs e)
        {
            ScopeController controller = new ScopeController();

            string resource = GetConnectResource();
            string strBufESR = string.Empty;
            COMM_RESULT rslt = COMM_RESULT.SUCCESS;

            // If no file is selected, the path is just the folder, and File.Exists returns false
            // for a directory, so it is logged as not found.
            string filePath = pnlCVWaveformFolder.ActualSelectedPath + flvCVBinaryWaveform.SelectedFile;

            if (!File.Exists(filePath))
            {
                pnlLog.AddLog(string.Format(CS8KSimpleRemote.Properties.Resources.RSLT_ERR_FILENOTFOUND, filePath));
                return;
            }

            string ver = string.Empty;
            CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
            string msg;
            if (testConnect(tbIPAddress.Text, ref ver, ref model, 500))
            {
                btnCVWaveformRecall.Enabled = false;

                try
                {
                    // The session again comes from testMeasModeCompatibility, with no explicit
                    // Connect.
                    rslt = testMeasModeCompatibility(controller, ver, resource);
                    if (rslt == COMM_RESULT.SUCCESS)
                    {
                        canConnect = Connectability.VALID;

                        byte[] data = null;
                        try
                        {
                            // The bare catch turns any read failure into ERR_FILE.
                            data = File.ReadAllBytes(filePath);
                        }
                        catch
                        {
                            rslt = COMM_RESULT.ERR_FILE;
                        }

                        if (rslt == COMM_RESULT.SUCCESS)
                        {
                            if (data != null)
                            {
                                // Status is read and cleared in a single message before the
                                // transfer.
                                strBufESR = controller.SendQuery("*ESR?;*CLS");
                                string cmd = ":CV:WAVE:BIN:TRAN";
                                CommThreadParams commThreadParams = new CommThreadParams(controller, cmd, data);
                                // The upload runs in BinaryWriteThreadFunc, and its result is
                                // taken from commThreadParams once StartCommThread returns.
                                StartCommThread(commThreadParams, BinaryWriteThreadFunc);
                                rslt = commThreadParams.rslt;
                                if (commThreadParams.rslt == COMM_RESULT.SUCCESS)
                                {
                                    // After a successful write, the code waits 500 ms before the
                                    // final *ESR?, whose value replaces the earlier reply.
                                    System.Threading.Thread.Sleep(500);
                                    strBufESR = controller.SendQuery("*ESR?");
                                }
                            }
                            else
                            {
                                rslt = COMM_RESULT.ERR_FILE;
                            }
                        }
                    }
                }

                finally
                {
                    controller.Disconnect();
                    btnCVWaveformRecall.Enabled = true;
                }
                int esrValue;
                if (rslt == COMM_RESULT.SUCCESS && (int.TryParse(strBufESR, out esrValue) == false || esrValue != 0))
                {
                    rslt = COMM_RESULT.ERR_EXEC;
                }
            }
            else
            {
                rslt = COMM_RESULT.ERR_CONNECT;
            }

            msg = string.Empty;
            // There is no ERR_VERSION case because this handler never performs a version check.
            switch (rslt)
            {
                case COMM_RESULT.SUCCESS:
                    msg = Properties.Resources.RSLT_SUCCESS_WAVERECALL;
                    break;
                case COMM_RESULT.ERR_CONNECT:
                    msg = Properties.Resources.RSLT_ERR_CONNECT;
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                case COMM_RESULT.ERR_EXEC:
                    msg = Properties.Resources.RSLT_ERR_WAVERECALL;
                    break;
                case COMM_RESULT.ERR_COMM:
                    msg = Properties.Resources.RSLT_ERR_COMM;
                    break;
                case COMM_RESULT.ERR_FILE:
                    msg = String.Format(Properties.Resources.RSLT_ERR_FILEREAD, filePath);
                    break;
                case COMM_RESULT.ERR_ABORT:
                    msg = Properties.Resources.RSLT_ERR_ABORT;
                    break;
                case COMM_RESULT.ERR_UNKNOWN:
                    msg = Properties.Resources.RSLT_ERR_UNKNOWN;
                    break;
                case COMM_RESULT.ERR_MEASMODE:
                    msg = Properties.Resources.RSLT_ERR_MEASMODE;
                    break;
            }

            if (!string.IsNullOrEmpty(msg)) pnlLog.AddLog(msg);
        }

        /// <summary>
        /// Reads a CV report from the instrument and saves it either as the raw CSV or converted to
        /// an Excel workbook.
        /// </summary>
        private void btnCVSaveXYReport_Click(object sender, EventArgs e)
        {
            ScopeController controller = new ScopeController();

            string resource = GetConnectResource();
            string strBufESR = string.Empty;
            COMM_RESULT rslt = COMM_RESULT.SUCCESS;
            string dstPath = string.Empty;
            string msg = string.Empty;

            pnlCVCSVReportFilename.updateFilename();
            // The report is written to the CV waveform folder under the name from the report
            // filename panel.
            dstPath = pnlCVWaveformFolder.ActualSelectedPath + pnlCVCSVReportFilename.Filename;

            if (OverwriteConfirm(dstPath) == false)
            {
                return;
            }

            string ver = string.Empty;
            CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
            if (testConnect(tbIPAddress.Text, ref ver, ref model, 500))
            {
                btnCVSaveXYReport.Enabled = false;

                try
                {
                    rslt = testMeasModeCompatibility(controller, ver, resource);
                    if (rslt == COMM_RESULT.SUCCESS)
                    {
                        canConnect = Connectability.VALID;

                        controller.SendCommand("*CLS");
                        string condition = "";
                        string cgsCds = "";
                        condition = cbCVCSVReportCondition.Checked ? "ON" : "OFF";
                        cgsCds = cbCVCSVReportCgsCds.Checked ? "ON" : "OFF";
                        // Two checkboxes become ON or OFF arguments; for example, both ticked
                        // gives ":CV:WAVE:REPO:TRAN? ON,ON".
                        string cltCmd = string.Format(":CV:WAVE:REPO:TRAN? {0},{1}", condition, cgsCds);
                        CommThreadParams commThreadParams = new CommThreadParams(controller, cltCmd, null);
                        StartCommThread(commThreadParams, BinaryReadThreadFunc);
                        rslt = commThreadParams.rslt;
                        if (rslt == COMM_RESULT.SUCCESS)
                        {
                            byte[] responseData = commThreadParams.data_array;
                            strBufESR = controller.SendQuery("*ESR?");

                            if (responseData != null)
                            {
                                // For Excel output the CSV goes to a temporary file first, and
                                // only the converted workbook is written to dstPath.
                                bool downloadAsExcel = rbCVCSVReportExcel.Checked;

                                // Select output path.
                                string ouputPath = downloadAsExcel ? Path.GetTempFileName() : dstPath;

                                try
                                {
                                    File.WriteAllBytes(ouputPath, responseData);
                                }
                                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                                {
                                    rslt = COMM_RESULT.ERR_FILE;
                                }

                                // A write failure jumps past the conversion and numbering; the
                                // jump leaves the try, so the finally block still disconnects
                                // first.
                                if (rslt != COMM_RESULT.SUCCESS)
                                {
                                    goto CloseExit;
                                }

                                // Convert csv data to xlsx if selected.
                                if (downloadAsExcel)
                                {
                                    // A failed conversion sets ERR_UNKNOWN and presets msg; the
                                    // switch below has no ERR_UNKNOWN case, so this preset message
                                    // is the one logged.
                                    if (!convertCSVtoXlsx(ouputPath, dstPath))
                                    {
                                        rslt = COMM_RESULT.ERR_UNKNOWN;
                                        msg = Properties.Resources.RSLT_ERR_EXCEL;
                                    }

                                    // Delete tempolary csv file.
                                    File.Delete(ouputPath);
                                }

                                // The number advances even when the Excel conversion failed,
                                // because this check ignores rslt.
                                if (pnlCVCSVReportFilename.IsNumIncrement)
                                {
                                    pnlCVCSVReportFilename.IncreaseNumber();
                                }
                            }
                            else
                            {
                                rslt = COMM_RESULT.ERR_EXEC;
                            }
                        }
                    }
                }
                finally
                {
                    controller.Disconnect();
                    btnCVSaveXYReport.Enabled = true;
                }
            // Reached both by the goto and by normal flow; on the goto path rslt is already an
            // error, so the status check is skipped.
            CloseExit:
                int esrValue;
                if (rslt == COMM_RESULT.SUCCESS && (int.TryParse(strBufESR, out esrValue) == false || esrValue != 0))
                {
                    rslt = COMM_RESULT.ERR_EXEC;
                }
            }
            else
            {
                rslt = COMM_RESULT.ERR_CONNECT;
            }

            // For a successful save, msg is replaced with the success text that includes dstPath.
            switch (rslt)
            {
                case COMM_RESULT.SUCCESS:
                    msg = String.Format(Properties.Resources.RSLT_SUCCESS_XYSAVE, dstPath);
                    break;
                case COMM_RESULT.ERR_CONNECT:
                    msg = Properties.Resources.RSLT_ERR_CONNECT;
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                    msg = Properties.Resources.RSLT_ERR_XYSAVE;
                    break;
                case COMM_RESULT.ERR_EXEC:
                    msg = Properties.Resources.RSLT_ERR_EMPTY;
                    break;
                case COMM_RESULT.ERR_COMM:
                    msg = Properties.Resources.RSLT_ERR_COMM;
                    break;
                case COMM_RESULT.ERR_FILE:
                    msg = String.Format(Properties.Resources.RSLT_ERR_FILEWRITE, dstPath);
                    break;
                case COMM_RESULT.ERR_ABORT:
                    msg = Properties.Resources.RSLT_ERR_ABORT;
                    break;
                case COMM_RESULT.ERR_VERSION:
                    msg = Properties.Resources.RSLT_ERR_VERSION;
                    break;
                case COMM_RESULT.ERR_MEASMODE:
                    msg = Properties.Resources.RSLT_ERR_MEASMODE;
                    break;
            }

            if (!string.IsNullOrEmpty(msg)) pnlLog.AddLog(msg);
        }

        /// <summary>
        /// Reads CV text data for the chosen target and saves it as CSV or Excel, following the
        /// same steps as the report handler.
        /// </summary>
        private void btnCVSaveXYText_Click(object sender, EventArgs e)
        {
            ScopeController controller = new ScopeController();

            string resource = GetConnectResource();
            string strBufESR = string.Empty;
            COMM_RESULT rslt = COMM_RESULT.SUCCESS;
            string dstPath = string.Empty;
            string msg = string.Empty;

            pnlCVCSVTextFilename.updateFilename();
            dstPath = pnlCVWaveformFolder.ActualSelectedPath + pnlCVCSVTextFilename.Filename;

            if (OverwriteConfirm(dstPath) == false)
            {
                return;
            }

            string ver = string.Empty;
            CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
            if (testConnect(tbIPAddress.Text, ref ver, ref model, 500))
            {
                btnCVSaveXYText.Enabled = false;

                try
                {
                    rslt = testMeasModeCompatibility(controller, ver, resource);
                    if (rslt == COMM_RESULT.SUCCESS)
                    {
                        canConnect = Connectability.VALID;

                        controller.SendCommand("*CLS");
                        string condition = "";
                        // The target is the combo box's displayed text, inserted into the query
                        // unchanged, for example ":CV:WAVE:CV:TRAN? OFF,<target>".
                        string target = cbCVCSVTextTarget.Text;
                        condition = cbCVCSVTextCondition.Checked ? "ON" : "OFF";
                        string cltCmd = string.Format(":CV:WAVE:CV:TRAN? {0},{1}", condition, target);
                        CommThreadParams commThreadParams = new CommThreadParams(controller, cltCmd, null);
                        StartCommThread(commThreadParams, BinaryReadThreadFunc);
                        rslt = commThreadParams.rslt;
                        if (rslt == COMM_RESULT.SUCCESS)
                        {
                            byte[] responseData = commThreadParams.data_array;
                            strBufESR = controller.SendQuery("*ESR?");

                            if (responseData != null)
                            {
                                // As with the report, Excel output is staged through a temporary
                                // CSV file that is deleted after conversion.
                                bool downloadAsExcel = rbCVCSVTextExcel.Checked;

                                // Select output path.
                                string ouputPath = downloadAsExcel ? Path.GetTempFileName() : dstPath;

                                try
                                {
                                    File.WriteAllBytes(ouputPath, responseData);
                                }
                                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                                {
                                    rslt = COMM_RESULT.ERR_FILE;
                                }

                                // A write failure skips conversion and numbering and goes straight
                                // to CloseExit, after the finally block.
                                if (rslt != COMM_RESULT.SUCCESS)
                                {
                                    goto CloseExit;
                                }

                                // Convert csv data to xlsx if selected.
                                if (downloadAsExcel)
                                {
                                    // A conversion failure keeps the preset Excel message, since
                                    // ERR_UNKNOWN has no case in the switch below.
                                    if (!convertCSVtoXlsx(ouputPath, dstPath))
                                    {
                                        rslt = COMM_RESULT.ERR_UNKNOWN;
                                        msg = Properties.Resources.RSLT_ERR_EXCEL;
                                    }

                                    // Delete tempolary csv file.
                                    File.Delete(ouputPath);
                                }

                                // The text filename number advances whenever the data was written,
                                // whatever the conversion result.
                                if (pnlCVCSVTextFilename.IsNumIncrement)
                                {
                                    pnlCVCSVTextFilename.IncreaseNumber();
                                }
                            }
                            else
                            {
                                rslt = COMM_RESULT.ERR_EXEC;
                            }
                        }
                    }
                }
                finally
                {
                    controller.Disconnect();
                    btnCVSaveXYText.Enabled = true;
                }
            CloseExit:
                int esrValue;
                // Same zero-status rule: only "0" from *ESR? keeps the result at SUCCESS.
                if (rslt == COMM_RESULT.SUCCESS && (int.TryParse(strBufESR, out esrValue) == false || esrValue != 0))
                {
                    rslt = COMM_RESULT.ERR_EXEC;
                }
            }
            else
            {
                rslt = COMM_RESULT.ERR_CONNECT;
            }

            // Both CV save handlers report success with the same XY-save message format.
            switch (rslt)
            {
                case COMM_RESULT.SUCCESS:
                    msg = String.Format(Properties.Resources.RSLT_SUCCESS_XYSAVE, dstPath);
                    break;
                case COMM_RESULT.ERR_CONNECT:
                    msg = Properties.Resources.RSLT_ERR_CONNECT;
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                    msg = Properties.Resources.RSLT_ERR_XYSAVE;
                    break;
                case COMM_RESULT.ERR_EXEC:
                    msg = Properties.Resources.RSLT_ERR_EMPTY;
                    break;
                case COMM_RESULT.ERR_COMM:
                    msg = Properties.Resources.RSLT_ERR_COMM;
                    break;
                case COMM_RESULT.ERR_FILE:
                    msg = String.Format(Properties.Resources.RSLT_ERR_FILEWRITE, dstPath);
                    break;
                case COMM_RESULT.ERR_ABORT:
                    msg = Properties.Resources.RSLT_ERR_ABORT;
                    break;
                case COMM_RESULT.ERR_VERSION:
                    msg = Properties.Resources.RSLT_ERR_VERSION;
                    break;
                case COMM_RESULT.ERR_MEASMODE:
                    msg = Properties.Resources.RSLT_ERR_MEASMODE;
                    break;
            }

            if (!string.IsNullOrEmpty(msg)) pnlLog.AddLog(msg);
        }
    }
}
