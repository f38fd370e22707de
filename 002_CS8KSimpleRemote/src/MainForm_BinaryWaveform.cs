/*
 * Moves binary waveforms between the instrument and files, and keeps the channel checkboxes in
 * step with the instrument. Save, recall and title reload follow one pattern. They probe the
 * address with testConnect, run the measurement-mode check on a new ScopeController and do the
 * work. They then disconnect and re-enable their buttons in finally, check the *ESR? reply and map
 * the COMM_RESULT to a log message. Binary transfers go through StartCommThread with a
 * CommThreadParams that carries the command, any payload, and the returned result and data. The
 * shared canConnect field becomes VALID after a passed mode check, INVALID on a failed connection
 * and UNKNOWN when the address changes.
 */
using Common;
using Common.CVStudio;
using ExcelAPI;
using Talvolia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace CS8KSimpleRemote
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Saves the instrument's binary waveform to the file named by the folder and filename
        /// panels. The number in the filename advances only after a successful write, so a failed
        /// save leaves the same name for the next try.
        /// </summary>
        private void butSaveWaveform_Click(object sender, EventArgs e)
        {
            // A fresh controller is made per click; on every path that gets past testConnect it is
            // disconnected in the finally block below.
            ScopeController scopeCtrl = new ScopeController();
            String resource = GetConnectResource();
            // Holds the *ESR? reply; it stays empty when the transfer does not succeed, and an
            // empty value would fail the parse check after the finally block.
            String eventReg = String.Empty;
            COMM_RESULT commRsult = COMM_RESULT.SUCCESS;

            // Update the waveform filename
            this.pnlWaveformFilename.updateFilename();
            // Filename & path
            String waveformFilePath = this.pnlWaveformFolder.ActualSelectedPath + this.pnlWaveformFilename.Filename;
            // The filename is refreshed first so the path confirmed here is the one written; the
            // path is plain string concatenation, so ActualSelectedPath must already end with a
            // separator. Declining the overwrite returns before any connection is made.
            if (!this.OverwriteConfirm(waveformFilePath)) return;

            String strVersion = String.Empty;
            CS8K_MODEL cs8kModel = CS8K_MODEL.UNKNOWN;
            // testConnect fills strVersion and cs8kModel by reference, and strVersion then feeds
            // the mode check; if the probe fails nothing else runs and the result is ERR_CONNECT.
            if (testConnect(tbIPAddress.Text, ref strVersion, ref cs8kModel, 500))
            {
                // The button stays disabled for the whole exchange and is re-enabled in finally,
                // even when an exception escapes.
                butSaveWaveform.Enabled = false;
                try
                {
                    // Any result other than SUCCESS skips every command below and goes straight to
                    // the message switch.
                    commRsult = testMeasModeCompatibility(scopeCtrl, strVersion, resource);
                    if (commRsult == COMM_RESULT.SUCCESS)
                    {
                        canConnect = Connectability.VALID;
                        // *CLS clears the instrument status first, so the *ESR? read after the
                        // transfer reflects only this operation.
                        scopeCtrl.SendCommand("*CLS");

                        // The combo box text is sent as the type argument as it stands; Value is
                        // only used to detect ALL.
                        String ytType = this.TargetYTType.Text;
                        String otherOptions = "";
                        if (this.TargetYTType.Value == CTW_YT.ALL)
                        {
                            // Any checked channel box keeps ALL; with none checked, the type
                            // falls to NONE.
                            if (this.cbDCVoltAll.Checked || this.cbDCCurrAll.Checked || 
                                this.cbGBVoltAll.Checked || this.cbGBCurrAll.Checked ||
                                this.cbSMUVoltAll.Checked || this.cbSMUCurrAll.Checked || this.cbSECurrAll.Checked)
                            {
                                List<String> options = new List<String>();
                                if (this.cbDCVoltAll.Checked) options.Add("DRAIN_V");
                                if (this.cbDCCurrAll.Checked) options.Add("DRAIN_I");
                                if (this.cbGBVoltAll.Checked) options.Add("GATE_V");
                                if (this.cbGBCurrAll.Checked) options.Add("GATE_I");
                                if (this.cbSMUVoltAll.Checked) options.Add("SMU_V");
                                if (this.cbSMUCurrAll.Checked) options.Add("SMU_I");
                                if (this.cbSECurrAll.Checked) options.Add("SE_I");
                                // The leading comma joins the token list onto the type argument;
                                // the list is never empty here because the guard above needs at
                                // least one checked box.
                                otherOptions = "," + String.Join(",", options.ToArray());
                            }
                            else
                                ytType = "NONE";
                        }

                        // Save
                        SetTimeout(scopeCtrl, 240000, 240000);
                        // Builds the query from the selected type plus any per-channel tokens;
                        // with ALL and DC volt plus GB current checked this gives ":WAVE:BIN:TRAN?
                        // ALL,DRAIN_V,GATE_I". With ALL and none of the channel boxes checked, the
                        // type becomes NONE and no tokens are appended.
                        String qstr = String.Format(":WAVE:BIN:TRAN? {0}{1}", ytType, otherOptions);
                        // The read thread gets only the query string and no payload, hence the
                        // null data; its outcome comes back through param.rslt and
                        // param.data_array.
                        CommThreadParams param = new CommThreadParams(scopeCtrl, qstr, null);
                        StartCommThread(param, new ParameterizedThreadStart(BinaryReadThreadFunc));

                        // A transfer result other than SUCCESS skips the status read and the file
                        // write, leaving eventReg empty.
                        commRsult = param.rslt;
                        if (commRsult == COMM_RESULT.SUCCESS)
                        {
                            Byte[] recvData = param.data_array;
                            // The status is read before the file is written but judged only after
                            // disconnecting, where any non-zero or unparsable reply turns SUCCESS
                            // into ERR_EXEC, e.g. "0" passes and "16" fails. A file already
                            // written stays on disk in that case.
                            eventReg = scopeCtrl.SendQuery("*ESR?");
                            // A successful transfer that returns no data array counts as ERR_EXEC
                            // and writes no file.
                            if (recvData != null)
                            {
                                try
                                {
                                    // Access and IO errors while writing are turned into ERR_FILE.
                                    File.WriteAllBytes(waveformFilePath, recvData);
                                }
                                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException)
                                {
                                    commRsult = COMM_RESULT.ERR_FILE;
                                }
                                // The number only advances when the write succeeded and the panel
                                // is set to auto-number.
                                if (commRsult == COMM_RESULT.SUCCESS && this.pnlWaveformFilename.IsNumIncrement)
                                {
                                    this.pnlWaveformFilename.IncreaseNumber();
                                }
                            }
                            else
                            {
                                commRsult = COMM_RESULT.ERR_EXEC;
                            }
                        }
                    }
                }
                finally
                {
                    // Runs on every path past testConnect, including exceptions, so the controller
                    // is closed before the result is judged.
                    scopeCtrl.Disconnect();
                    butSaveWaveform.Enabled = true;
                }
                Int32 evReg;
                // The status check can only downgrade a SUCCESS; an earlier error keeps its own
                // code and message.
                if (commRsult == COMM_RESULT.SUCCESS && (!Int32.TryParse(eventReg, out evReg) || evReg != 0))
                {
                    commRsult = COMM_RESULT.ERR_EXEC;
                }
            }
            else
            {
                commRsult = COMM_RESULT.ERR_CONNECT;
            }

            String msg = String.Empty;
            // ERR_CONDITION and ERR_EXEC share the generic save-failed text, while a file error
            // names the path that could not be written.
            switch (commRsult)
            {
                case COMM_RESULT.SUCCESS:
                    msg = String.Format(Properties.Resources.RSLT_SUCCESS_WAVESAVE, waveformFilePath);
                    break;
                case COMM_RESULT.ERR_CONNECT:
                    msg = Properties.Resources.RSLT_ERR_CONNECT;
                    // A failed connection marks the address INVALID, replacing any earlier VALID
                    // state.
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                case COMM_RESULT.ERR_EXEC:
                    msg = Properties.Resources.RSLT_ERR_WAVESAVE;
                    break;
                case COMM_RESULT.ERR_COMM:
                    msg = Properties.Resources.RSLT_ERR_COMM;
                    break;
                case COMM_RESULT.ERR_FILE:
                    msg = String.Format(Properties.Resources.RSLT_ERR_FILEWRITE, waveformFilePath);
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
            // Only a non-empty message is logged, so a result value with no case above produces no
            // log entry.
            if (!String.IsNullOrEmpty(msg))
            {
                this.pnlLog.AddLog(msg);
            }
        }

        /// <summary>
        /// Shows the channel panel matching the chosen YT target, then refreshes titles without
        /// logging. SelectedIndex is cast straight to CTW_YT, so the combo items must be in the
        /// enum's order. An index of -1 or any value other than DISPLAYED and ALL hides both panels
        /// and the reload button.
        /// </summary>
        private void cbYT_SelectedIndexChanged(object sender, EventArgs e)
        {
            var sel = (CTW_YT)this.cbYT.SelectedIndex;
            Boolean bDisplayed = false, bAll = false, bReloadDispayed = false;
            switch (sel) 
            {
                case CTW_YT.DISPLAYED:
                    bDisplayed = bReloadDispayed = true;
                    break;
                case CTW_YT.ALL:
                    bAll = bReloadDispayed = true;
                    break;
                default:
                    break;
            }
            pnlDisplayedYTChannels.Visible = bDisplayed;
            pnlAllYTChannels.Visible = bAll;
            butYTTitleReloadDisplayed.Visible = bReloadDispayed;
            // Passing false suppresses the result message, so each change of selection talks to
            // the instrument without logging success or failure.
            ReloadSaveYTTitles(false);
        }

        /// <summary>
        /// Reads source availability, channel titles, YT display visibility and option state from
        /// the instrument and copies them into the four checkbox groups each channel has (All,
        /// Displayed, YT CSV, XY CSV). bMsg controls only whether the final result is logged; the
        /// checkbox changes happen either way.
        /// </summary>
        private void ReloadSaveYTTitles(Boolean bMsg = true)
        {
            ScopeController scopeCtrl = new ScopeController();
            String resource = GetConnectResource();
            String reply = String.Empty;
            COMM_RESULT commRsult = COMM_RESULT.SUCCESS;
            String reloadSource = String.Empty;

            String strVersion = String.Empty;
            CS8K_MODEL cs8kModel = CS8K_MODEL.UNKNOWN;
            if (testConnect(tbIPAddress.Text, ref strVersion, ref cs8kModel, 100))
            {
                // Both reload buttons are disabled together and restored in finally, because
                // either one can lead into this method.
                butYTTitleReloadAll.Enabled = false;
                butYTTitleReloadDisplayed.Enabled = false;
                // Both sources default to valid, so when the version check fails the DC and GB
                // titles are still queried without an availability test.
                Boolean sourceDCValid = true;
                Boolean sourceGBValid = true;
                try
                {
                    commRsult = testMeasModeCompatibility(scopeCtrl, strVersion, resource);
                    if (commRsult == COMM_RESULT.SUCCESS)
                    {
                        canConnect = Connectability.VALID;
                        scopeCtrl.SendCommand("*CLS");

                        // A reply other than exactly "1" marks the source unavailable and skips
                        // its title queries, leaving the old checkbox text in place.
                        if (testVersionCompatibility(strVersion, 3, 5))
                        {
                            reply = scopeCtrl.SendQuery(":DSP:AVAI?");
                            sourceDCValid = reply.Equals("1");
                            reply = scopeCtrl.SendQuery(":GSP:AVAI?");
                            sourceGBValid = reply.Equals("1");
                        }

                        // DC source
                        if (sourceDCValid)
                        {
                            String title;
                            // The reply goes through QuotedStr2Str, and its out value becomes the
                            // text of the DC voltage box in all four groups, so every view names
                            // the channel alike.
                            Funcs.QuotedStr2Str(scopeCtrl.SendQuery(":DSP:VOLT:TITL?"), out title);
                            cbDCVoltAll.Text = cbDCVoltDisplayed.Text = cbYTCSVDCVolt.Text = cbXYCSVDCVolt.Text = title;
                            Funcs.QuotedStr2Str(scopeCtrl.SendQuery(":DSP:CURR:TITL?"), out title);
                            cbDCCurrAll.Text = cbDCCurrDisplayed.Text = cbYTCSVDCCurr.Text = cbXYCSVDCCurr.Text = title;
                        }
                        // GB source
                        if (sourceGBValid)
                        {
                            String title;
                            Funcs.QuotedStr2Str(scopeCtrl.SendQuery(":GSP:VOLT:TITL?"), out title);
                            cbGBVoltAll.Text = cbGBVoltDisplayed.Text = cbYTCSVGBVolt.Text = cbXYCSVGBVolt.Text = title;
                            Funcs.QuotedStr2Str(scopeCtrl.SendQuery(":GSP:CURR:TITL?"), out title);
                            cbGBCurrAll.Text = cbGBCurrDisplayed.Text = cbYTCSVGBCurr.Text = cbXYCSVGBCurr.Text = title;
                        }

                        // All of visibility
                        reply = scopeCtrl.SendQuery(":DISP:YT:DRAIN_V:VISI?");
                        // Only the Displayed boxes follow the instrument's YT visibility; the All
                        // and CSV boxes keep the user's own choices.
                        cbDCVoltDisplayed.Checked = reply.Equals("1") ? true : false;
                        reply = scopeCtrl.SendQuery(":DISP:YT:DRAIN_I:VISI?");
                        cbDCCurrDisplayed.Checked = reply.Equals("1") ? true : false;
                        reply = scopeCtrl.SendQuery(":DISP:YT:GATE_V:VISI?");
                        cbGBVoltDisplayed.Checked = reply.Equals("1") ? true : false;
                        reply = scopeCtrl.SendQuery(":DISP:YT:GATE_I:VISI?");
                        cbGBCurrDisplayed.Checked = reply.Equals("1") ? true : false;

                        // SMU, SE, option and XY extra queries need the same version check;
                        // otherwise the else branch unchecks and hides every SMU and SE control
                        // and the whole XY CSV target group.
                        if (testVersionCompatibility(strVersion, 3, 5))
                        {
                            // SMU source
                            reply = scopeCtrl.SendQuery(":SMU:AVAI?");
                            // Unlike DC and GB, the SMU and SE titles are queried only when their
                            // availability reply is "1".
                            if (reply.Equals("1"))
                            {
                                String title;
                                Funcs.QuotedStr2Str(scopeCtrl.SendQuery(":SMU:VOLT:TITL?"), out title);
                                cbSMUVoltAll.Text = cbSMUVoltDisplayed.Text = cbYTCSVSMUVolt.Text = cbXYCSVSMUVolt.Text = title;
                                Funcs.QuotedStr2Str(scopeCtrl.SendQuery(":SMU:CURR:TITL?"), out title);
                                cbSMUCurrAll.Text = cbSMUCurrDisplayed.Text = cbYTCSVSMUCurr.Text = cbXYCSVSMUCurr.Text = title;
                            }
                            // SE source
                            reply = scopeCtrl.SendQuery(":SEMU:AVAI?");
                            if (reply.Equals("1"))
                            {
                                String title;
                                Funcs.QuotedStr2Str(scopeCtrl.SendQuery(":SEMU:CURR:TITL?"), out title);
                                cbSECurrAll.Text = cbSECurrDisplayed.Text = cbYTCSVSECurr.Text = cbXYCSVSECurr.Text = title;
                            }
                            // All of visibility
                            reply = scopeCtrl.SendQuery(":DISP:YT:SMU_V:VISI?");
                            cbSMUVoltDisplayed.Checked = reply.Equals("1") ? true : false;
                            reply = scopeCtrl.SendQuery(":DISP:YT:SMU_I:VISI?");
                            cbSMUCurrDisplayed.Checked = reply.Equals("1") ? true : false;
                            reply = scopeCtrl.SendQuery(":DISP:YT:SE_I:VISI?");
                            cbSECurrDisplayed.Checked = reply.Equals("1") ? true : false;

                            // DC item option valid?
                            reply = scopeCtrl.SendQuery(":DEBUG:$$ITEM? \"NODE_CDSP.v_acq_enable\"");
                            // For each channel, an item reply other than "1" unchecks the channel
                            // in all four groups before hiding them. The save handler reads
                            // Checked without looking at Visible, so a hidden box must not stay
                            // checked.
                            if (!reply.Equals("1"))
                                cbDCVoltAll.Checked = cbDCVoltDisplayed.Checked = cbYTCSVDCVolt.Checked = cbXYCSVDCVolt.Checked = false;
                            // Visibility comes from the same reply, so a later reload that gets
                            // "1" shows the boxes again but leaves them unchecked.
                            cbDCVoltAll.Visible = cbDCVoltDisplayed.Visible = cbYTCSVDCVolt.Visible = cbXYCSVDCVolt.Visible = reply.Equals("1") ? true : false;
                            reply = scopeCtrl.SendQuery(":DEBUG:$$ITEM? \"NODE_CDSP.i_acq_enable\"");
                            if (!reply.Equals("1"))
                                cbDCCurrAll.Checked = cbDCCurrDisplayed.Checked = cbYTCSVDCCurr.Checked = cbXYCSVDCCurr.Checked = false;
                            cbDCCurrAll.Visible = cbDCCurrDisplayed.Visible = cbYTCSVDCCurr.Visible = cbXYCSVDCCurr.Visible = reply.Equals("1") ? true : false;
                            // GB item option valid?
                            reply = scopeCtrl.SendQuery(":DEBUG:$$ITEM? \"NODE_GBSP.v_acq_enable\"");
                            if (!reply.Equals("1"))
                                cbGBVoltAll.Checked = cbGBVoltDisplayed.Checked = cbYTCSVGBVolt.Checked = cbXYCSVGBVolt.Checked = false;
                            cbGBVoltAll.Visible = cbGBVoltDisplayed.Visible = cbYTCSVGBVolt.Visible = cbXYCSVGBVolt.Visible = reply.Equals("1") ? true : false;
                            reply = scopeCtrl.SendQuery(":DEBUG:$$ITEM? \"NODE_GBSP.i_acq_enable\"");
                            if (!reply.Equals("1"))
                                cbGBCurrAll.Checked = cbGBCurrDisplayed.Checked = cbYTCSVGBCurr.Checked = cbXYCSVGBCurr.Checked = false;
                            cbGBCurrAll.Visible = cbGBCurrDisplayed.Visible = cbYTCSVGBCurr.Visible = cbXYCSVGBCurr.Visible = reply.Equals("1") ? true : false;
                            // SMU item option valid?
                            reply = scopeCtrl.SendQuery(":DEBUG:$$ITEM? \"NODE_EXSP.v_acq_enable\"");
                            if (!reply.Equals("1"))
                                cbSMUVoltAll.Checked = cbSMUVoltDisplayed.Checked = cbYTCSVSMUVolt.Checked = cbXYCSVSMUVolt.Checked = false;
                            cbSMUVoltAll.Visible = cbSMUVoltDisplayed.Visible = cbYTCSVSMUVolt.Visible = cbXYCSVSMUVolt.Visible = reply.Equals("1") ? true : false;
                            reply = scopeCtrl.SendQuery(":DEBUG:$$ITEM? \"NODE_EXSP.i_acq_enable\"");
                            if (!reply.Equals("1"))
                                cbSMUCurrAll.Checked = cbSMUCurrDisplayed.Checked = cbYTCSVSMUCurr.Checked = cbXYCSVSMUCurr.Checked = false;
                            cbSMUCurrAll.Visible = cbSMUCurrDisplayed.Visible = cbYTCSVSMUCurr.Visible = cbXYCSVSMUCurr.Visible = reply.Equals("1") ? true : false;
                            // SE item option valid?
                            reply = scopeCtrl.SendQuery(":DEBUG:$$ITEM? \"NODE_EXTRA_SENSE.i_acq_enable\"");
                            if (!reply.Equals("1"))
                                cbSECurrAll.Checked = cbSECurrDisplayed.Checked = cbYTCSVSECurr.Checked = cbXYCSVSECurr.Checked = false;
                            cbSECurrAll.Visible = cbSECurrDisplayed.Visible = cbYTCSVSECurr.Visible = cbXYCSVSECurr.Visible = reply.Equals("1") ? true : false;

                            // M+, Sout, CONST option valid?
                            reply = scopeCtrl.SendQuery(":MATH:TYPE?");
                            // The XY CSV extras use the reverse test: they are unchecked and
                            // hidden only on the exact replies "OFF" or "NONE", and any other
                            // reply, including an empty one, keeps them shown.
                            if (reply.Equals("OFF"))
                                cbXYCSVMATH.Checked = false;
                            cbXYCSVMATH.Visible = reply.Equals("OFF") ? false : true;
                            reply = scopeCtrl.SendQuery(":ACQ:SEC?");
                            if (reply.Equals("NONE"))
                                cbXYCSVSout.Checked = false;
                            cbXYCSVSout.Visible = reply.Equals("NONE") ? false : true;
                            reply = scopeCtrl.SendQuery(":ACQ:CONS?");
                            if (reply.Equals("NONE"))
                                cbXYCSVConstant.Checked = false;
                            cbXYCSVConstant.Visible = reply.Equals("NONE") ? false : true;
                        }
                        else
                        {
                            // Unchecking happens before hiding here too, so the save handler's
                            // Checked test sees false for every SMU and SE channel.
                            gbXYCSVTarget.Visible = false;
                            cbSMUVoltAll.Checked = cbSMUVoltDisplayed.Checked = cbYTCSVSMUVolt.Checked = cbXYCSVSMUVolt.Checked = false;
                            cbSMUCurrAll.Checked = cbSMUCurrDisplayed.Checked = cbYTCSVSMUCurr.Checked = cbXYCSVSMUCurr.Checked = false;
                            cbSECurrAll.Checked = cbSECurrDisplayed.Checked = cbYTCSVSECurr.Checked = cbXYCSVSECurr.Checked = false;
                            lblSMU.Visible = lblSMUAll.Visible = lblYTCSVSMU.Visible = lblXYCSVSMU.Visible = false;
                            lblSE.Visible = lblSEAll.Visible = lblYTCSVSE.Visible = lblXYCSVSE.Visible = false;
                            cbSMUVoltAll.Visible = cbSMUVoltDisplayed.Visible = cbYTCSVSMUVolt.Visible = cbXYCSVSMUVolt.Visible = false;
                            cbSMUCurrAll.Visible = cbSMUCurrDisplayed.Visible = cbYTCSVSMUCurr.Visible = cbXYCSVSMUCurr.Visible = false;
                            cbSECurrAll.Visible = cbSECurrDisplayed.Visible = cbYTCSVSECurr.Visible = cbXYCSVSECurr.Visible = false;
                        }

                        // The *ESR? reply is the last query and stays in reply for the check after
                        // disconnecting; an error flagged by any query since *CLS shows up in it.
                        reply = scopeCtrl.SendQuery("*ESR?");
                    }
                }
                finally
                {
                    scopeCtrl.Disconnect();
                    butYTTitleReloadAll.Enabled = true;
                    butYTTitleReloadDisplayed.Enabled = true;
                }
                Int32 evReg;
                // Only a SUCCESS result is tested here; an empty or non-numeric reply, or any
                // non-zero value, becomes ERR_EXEC.
                if (commRsult == COMM_RESULT.SUCCESS && (!Int32.TryParse(reply, out evReg) || evReg != 0))
                {
                    commRsult = COMM_RESULT.ERR_EXEC;
                }
            }
            else
            {
                commRsult = COMM_RESULT.ERR_CONNECT;
            }

            String msg = String.Empty;
            switch (commRsult)
            {
                case COMM_RESULT.SUCCESS:
                    msg = String.Format(Properties.Resources.RSLT_SUCCESS_TITLERELOAD, reloadSource);
                    break;
                case COMM_RESULT.ERR_CONNECT:
                    msg = Properties.Resources.RSLT_ERR_CONNECT;
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                case COMM_RESULT.ERR_EXEC:
                // ERR_FILE is grouped with the generic reload-failed text here.
                case COMM_RESULT.ERR_FILE:
                    msg = Properties.Resources.RSLT_ERR_TITLERELOAD;
                    break;
                case COMM_RESULT.ERR_COMM:
                    msg = Properties.Resources.RSLT_ERR_COMM;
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
            // With bMsg false nothing is logged, yet the ERR_CONNECT case above has still set
            // canConnect to INVALID.
            if (bMsg && !String.IsNullOrEmpty(msg))
            {
                this.pnlLog.AddLog(msg);
            }
        }

        private void butNameReloadAll_Click(object sender, EventArgs e)
        {
            // Reloads with logging on, since bMsg defaults to true.
            this.ReloadSaveYTTitles();
        }

        /// <summary>
        /// Sends a previously saved binary waveform file back to the instrument. The file's
        /// existence is checked before connecting, and its bytes are read only after the mode check
        /// passes.
        /// </summary>
        private void butRecallWaveform_Click(object sender, EventArgs e)
        {
            ScopeController scopeCtrl = new ScopeController();
            String resource = GetConnectResource();
            String eventReg = String.Empty;
            COMM_RESULT commRsult = COMM_RESULT.SUCCESS;

            // Filename & path
            String waveformFilePath = this.pnlWaveformFolder.ActualSelectedPath + this.flvBinaryWaveform.SelectedFile;
            // A missing file is logged and the handler returns without probing the instrument, so
            // canConnect is left unchanged.
            if (!File.Exists(waveformFilePath))
            {
                pnlLog.AddLog(String.Format(Properties.Resources.RSLT_ERR_FILENOTFOUND, waveformFilePath));
                return;
            }

            String strVersion = String.Empty;
            CS8K_MODEL cs8kModel = CS8K_MODEL.UNKNOWN;
            if (testConnect(tbIPAddress.Text, ref strVersion, ref cs8kModel, 500))
            {
                butRecallWaveform.Enabled = false;
                try
                {
                    commRsult = testMeasModeCompatibility(scopeCtrl, strVersion, resource);
                    if (commRsult == COMM_RESULT.SUCCESS)
                    {
                        canConnect = Connectability.VALID;

                        Byte[] recvData = null;
                        try
                        {
                            recvData = File.ReadAllBytes(waveformFilePath);
                        }
                        catch
                        {
                            // Any read exception, not only IO errors, becomes ERR_FILE, which is
                            // reported with the path.
                            commRsult = COMM_RESULT.ERR_FILE;
                        }
                        if (commRsult == COMM_RESULT.SUCCESS)
                        {
                            if (recvData != null)
                            {
                                // Reads and clears the status register before the upload, so the
                                // later *ESR? covers only this transfer; this value is replaced
                                // when the upload succeeds.
                                eventReg = scopeCtrl.SendQuery("*ESR?;*CLS");

                                SetTimeout(scopeCtrl, 240000, 240000);
                                String qstr = ":WAVE:BIN:TRAN";
                                // Unlike the save, the file bytes are the payload and the command
                                // has no question mark, and the write thread function is used
                                // instead of the read one.
                                CommThreadParams param = new CommThreadParams(scopeCtrl, qstr, recvData);
                                StartCommThread(param, new ParameterizedThreadStart(BinaryWriteThreadFunc));

                                commRsult = param.rslt;
                                if (commRsult == COMM_RESULT.SUCCESS)
                                {
                                    // The status is read after a fixed 500 ms pause that runs on
                                    // the UI thread, so the form does not respond during it.
                                    Thread.Sleep(500);

                                    eventReg = scopeCtrl.SendQuery("*ESR?");
                                }
                            }
                            else
                            {
                                commRsult = COMM_RESULT.ERR_FILE;
                            }
                        }
                    }
                }
                finally
                {
                    scopeCtrl.Disconnect();
                    butRecallWaveform.Enabled = true;
                }

                Int32 evReg;
                // Same status check as the save handler: a non-zero or unparsable reply turns
                // SUCCESS into ERR_EXEC.
                if (commRsult == COMM_RESULT.SUCCESS && (!Int32.TryParse(eventReg, out evReg) || evReg != 0))
                {
                    commRsult = COMM_RESULT.ERR_EXEC;
                }
            }
            else
            {
                commRsult = COMM_RESULT.ERR_CONNECT;
            }

            String msg = String.Empty;
            switch (commRsult)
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
                // A file error here reports a read failure with the path, where the save handler
                // reports a write failure.
                case COMM_RESULT.ERR_FILE:
                    msg = String.Format(Properties.Resources.RSLT_ERR_FILEREAD, waveformFilePath);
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
            if (!String.IsNullOrEmpty(msg))
            {
                this.pnlLog.AddLog(msg);
            }
        }

        /// <summary>
        /// Uses testConnect alone, with no controller opened and no mode check, so VALID here means
        /// only that the probe succeeded.
        /// </summary>
        private void butTestConnection_Click(object sender, EventArgs e)
        {
            String strVersion = String.Empty;
            CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
            // The resolved version and model are not used here; only reachability updates the log
            // and the canConnect state.
            if (testConnect(this.tbIPAddress.Text, ref strVersion, ref model, 500))
            {
                this.pnlLog.AddLog(String.Format(Properties.Resources.MSG_VALID_ADDRESS, this.tbIPAddress.Text));
                canConnect = Connectability.VALID;
            }
            else
            {
                this.pnlLog.AddLog(String.Format(Properties.Resources.MSG_INVALID_ADDRESS, this.tbIPAddress.Text));
                canConnect = Connectability.INVALID;
            }
        }

        private void tbIPAddress_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the address resets canConnect to UNKNOWN, so a result for the old
            // address is not carried over.
            canConnect = Connectability.UNKNOWN;
        }

        private void pnlWaveformFolder_PathChanged(object sender, PathChangedArgs pca)
        {
            // Both the binary and the CV binary file lists follow the selected folder, so the file
            // picked for recall comes from the folder whose path it is joined to.
            this.flvBinaryWaveform.UpdateFileList(pca.Path);
            this.flvCVBinaryWaveform.UpdateFileList(pca.Path);
        }

        /// <summary>
        /// Shared CheckedChanged handler: the sender is compared by reference with each radio
        /// button, and the matching value box is enabled while its radio is checked. The range
        /// radio enables both its start and end boxes, and a sender matching none of them changes
        /// nothing.
        /// </summary>
        private void rbIndexEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == this.rbXYCSVSecondaryIndexSelected)
            {
                this.vbXYCSVSecondaryIndex.Enabled = this.rbXYCSVSecondaryIndexSelected.Checked;
            }
            else if (sender == this.rbYTCSVPrimaryIndexSelected)
            {
                this.vbYTCSVPrimaryIndex.Enabled = this.rbYTCSVPrimaryIndexSelected.Checked;
            }
            else if (sender == this.rbYTCSVSecondaryIndexSelected)
            {
                this.vbYTCSVSecondaryIndex.Enabled = this.rbYTCSVSecondaryIndexSelected.Checked;
            }
            else if (sender == this.rbYTCSVPrimaryIndexRange)
            {
                this.vbYTCSVPrimaryIndexStart.Enabled = this.vbYTCSVPrimaryIndexEnd.Enabled =
                    this.rbYTCSVPrimaryIndexRange.Checked;
            }
        }

        /// <summary>
        /// The extension follows the CSV radio alone: checked gives ".CSV", unchecked gives
        /// ".xlsx". This relies on the CSV radio raising CheckedChanged when picking the other
        /// option clears it.
        /// </summary>
        private void rbFileFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == this.rbXYCSVCSV)
            {
                this.pnlXYCSVFilename.strExt = this.rbXYCSVCSV.Checked ? ".CSV" : ".xlsx";
            }
            else if (sender == this.rbYTCSVCSV)
            {
                this.pnlYTCSVFilename.strExt = this.rbYTCSVCSV.Checked ? ".CSV" : ".xlsx";
            }
        }

        /// <summary>
        /// Same rule as the handler above, applied to the CV text and report filename panels.
        /// </summary>
        private void rbCVFileFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == this.rbCVCSVTextCSV)
            {
                this.pnlCVCSVTextFilename.strExt = this.rbCVCSVTextCSV.Checked ? ".CSV" : ".xlsx";
            }
            else if (sender == this.rbCVCSVReportCSV)
            {
                this.pnlCVCSVReportFilename.strExt = this.rbCVCSVReportCSV.Checked ? ".CSV" : ".xlsx";
            }
        }

        /// <summary>
        /// Static, so it touches no form state and returns a plain Boolean to its caller.
        /// </summary>
        static Boolean checkExcelExists()
        {
            // Excel counts as present when its COM ProgID is registered; this does not start
            // Excel. Where COM activation is not supported the lookup throws, and Excel counts as
            // absent.
            try
            {
                return Type.GetTypeFromProgID("Excel.Application") != null;
            }
            catch (NotImplementedException)
            {
                return false;
            }
        }
    }
}
