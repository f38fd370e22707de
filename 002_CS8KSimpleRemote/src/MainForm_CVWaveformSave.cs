/*
 * Saves a CV waveform from the instrument to a file when its button is clicked. The path comes
 * from the folder and filename panels, and the user confirms any overwrite before the connection
 * is tested. The measurement mode is checked, status is cleared with *CLS, and the binary transfer
 * query runs through StartCommThread; the returned bytes are written to disk. A nonzero or
 * non-numeric *ESR? reply turns a successful transfer into an execution error, and the final
 * result code picks the message added to the log panel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Talvolia;

using CS8KSimpleRemote.Properties;

namespace CS8KSimpleRemote
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The button is disabled only after the connection test succeeds, and the finally block
        /// re-enables it, even when the transfer or a file write throws.
        /// </summary>
        private void btnCVWaveformSave_Click(object sender, EventArgs e)
        {
            ScopeController scc = new ScopeController();
            string resource = GetConnectResource();
            string query_resp_str = string.Empty;
            COMM_RESULT rslt = COMM_RESULT.SUCCESS;
            string log_message;
            pnlCVWaveformFilename.updateFilename();
            // Folder and filename are joined by plain string concatenation, with no separator
            // inserted between them.
            string fullPath = pnlCVWaveformFolder.ActualSelectedPath + pnlCVWaveformFilename.Filename;

            // Returning here skips the logging at the end, so a declined overwrite leaves no log
            // entry.
            if (!OverwriteConfirm(fullPath)) return;

            string strVersion = string.Empty;
            CS8K_MODEL model = CS8K_MODEL.UNKNOWN;


            if (testConnect(tbIPAddress.Text, ref strVersion, ref model, 500))
            {
                btnCVWaveformSave.Enabled = false;
                
                try
                {
                    // The mode check sits inside the try so scc is still disconnected when it
                    // fails; any non-success result skips the transfer and goes straight to
                    // logging.
                    rslt = testMeasModeCompatibility(scc, strVersion, resource);

                    if (rslt == COMM_RESULT.SUCCESS)
                    {
                        canConnect = Connectability.VALID;

                        // *CLS送信＆ESRクリア
                        scc.SendCommand("*CLS");

                        // 指令
                        string cmd_str = ":CV:WAVE:BIN:TRAN?";

                        // 通信処理デリゲートの準備
                        CommThreadParams cparam = new CommThreadParams(scc, cmd_str, null);

                        // 通信処理デリゲートを呼び出し
                        StartCommThread(cparam, BinaryReadThreadFunc);

                        // 処理結果確認
                        rslt = cparam.rslt;

                        if (rslt == COMM_RESULT.SUCCESS)
                        {
                            // 正常終了
                            byte[] rd_data_array = cparam.data_array;

                            // The ESR is read only after a successful transfer, so the ESR check
                            // below never runs on an empty reply.
                            query_resp_str = scc.SendQuery("*ESR?");

                            if (rd_data_array != null)
                            {
                                // 取得したはずのデータが空っぽな場合以外はファイルに書き出す
                                try
                                {
                                    // Only a null array counts as missing data; a zero-length
                                    // array still writes an empty file, overwriting any existing
                                    // one.
                                    File.WriteAllBytes(fullPath, rd_data_array);
                                }
                                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                                {
                                    // Only access and I/O errors become ERR_FILE; any other
                                    // exception escapes after the finally block runs, so nothing
                                    // is logged.
                                    rslt = COMM_RESULT.ERR_FILE;
                                }

                                // The number advances only after a successful write, so a failed
                                // save reuses the same filename next time.
                                if (rslt == COMM_RESULT.SUCCESS && pnlCVWaveformFilename.IsNumIncrement)
                                {
                                    pnlCVWaveformFilename.IncreaseNumber();
                                }
                            }
                            else
                            {
                                // 取得したはずのデータが空っぽ
                                rslt = COMM_RESULT.ERR_EXEC;
                            }
                        }
                    }
                }
                finally
                {
                    scc.Disconnect();
                    this.btnCVWaveformSave.Enabled = true;
                }
                
                // 通信は成功してても*ESRが0以外だったら実行エラー扱い
                if (rslt == COMM_RESULT.SUCCESS
                    && (!Int32.TryParse(query_resp_str, out int esr_res) || esr_res != 0)
                    )
                {
                    // For example, a reply of "4" or a non-numeric reply turns an otherwise
                    // successful save into ERR_EXEC.
                    rslt = COMM_RESULT.ERR_EXEC;
                }


            }
            else
            {
                // 通信接続失敗
                rslt = COMM_RESULT.ERR_CONNECT;
            }


            log_message = string.Empty;
            // ERR_CONDITION and ERR_EXEC share one message; a result code not listed here leaves
            // log_message empty, so nothing is logged.
            switch (rslt)
            {
                case COMM_RESULT.SUCCESS:
                    log_message = string.Format(Resources.RSLT_SUCCESS_WAVESAVE, fullPath);
                    break;
                case COMM_RESULT.ERR_CONNECT:
                    log_message = Resources.RSLT_ERR_CONNECT;
                    // Marking the connection invalid undoes the VALID set after a passed mode
                    // check on an earlier click.
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                case COMM_RESULT.ERR_EXEC:
                    log_message = Resources.RSLT_ERR_WAVESAVE;
                    break;
                case COMM_RESULT.ERR_COMM:
                    log_message = Resources.RSLT_ERR_COMM;
                    break;
                case COMM_RESULT.ERR_FILE:
                    log_message = string.Format(Resources.RSLT_ERR_FILEWRITE, fullPath);
                    break;
                case COMM_RESULT.ERR_ABORT:
                    log_message = Resources.RSLT_ERR_ABORT;
                    break;
                case COMM_RESULT.ERR_UNKNOWN:
                    log_message = Resources.RSLT_ERR_UNKNOWN;
                    break;
                case COMM_RESULT.ERR_MEASMODE:
                    log_message = Resources.RSLT_ERR_MEASMODE;
                    break;
            }
            if (!String.IsNullOrEmpty(log_message))
            {
                pnlLog.AddLog(log_message);
            }

        }
    }
}
