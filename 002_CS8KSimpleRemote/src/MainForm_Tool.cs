/*
 * Exports waveform data from the instrument to CSV or Excel files, and copies files from the
 * instrument's storage to a local folder and back. Each button handler follows the same sequence:
 * probe the connection, check the firmware version, send *CLS, run the transfer through
 * StartCommThread with a shared CommThreadParams, read *ESR?, then map the COMM_RESULT to one log
 * line. The save handlers write the received bytes either straight to the target path or to a
 * temporary CSV that convertCSVtoXlsx turns into a workbook through late-bound COM.
 * butDownload_Click loops downloadFile over the selected files. The scope connection is closed and
 * the button re-enabled in finally blocks, so both happen even if the transfer throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CS8KSimpleRemote {
	using Talvolia;
	using Common;

    public partial class MainForm : Form {
		/// <summary>
		/// Drives Excel through late-bound COM (InvokeMember) rather than an interop assembly. It
		/// opens the CSV as text with fixed positional arguments, saves it to dest using format
		/// code 51, then closes and quits. Any exception makes the result false. The finally block
		/// releases the workbook, the Workbooks collection and the application in that order, so no
		/// COM references stay behind on either path.
		/// </summary>
		private static bool convertCSVtoXlsx(string src, string dest) {
			bool ret = true;
			object excel = null, workbooks = null, workbook = null;
			try {
				Type t_excel = Type.GetTypeFromProgID("Excel.Application");
				excel = Activator.CreateInstance(t_excel);
				// Turning alerts off stops SaveAs from showing a blocking overwrite prompt when
				// dest already exists.
				excel.GetType().InvokeMember("DisplayAlerts", System.Reflection.BindingFlags.SetProperty, null, excel, new object[] { false });
				workbooks = excel.GetType().InvokeMember("Workbooks", System.Reflection.BindingFlags.GetProperty, null, excel, null);
				workbooks.GetType().InvokeMember("OpenText", System.Reflection.BindingFlags.InvokeMethod, null, workbooks, new object[] { src, 65001, 1, 1, 1, false, false, false, true, false, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing });
				// Workbooks is indexed from 1, so Item(Count) is the last workbook in the
				// collection, which is the one taken as the opened text file.
				object count = workbooks.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, workbooks, null);
				workbook = workbooks.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, workbooks, new object[] { count });
				workbook.GetType().InvokeMember("SaveAs", System.Reflection.BindingFlags.InvokeMethod, null, workbook, new object[] { dest, 51 });
				workbook.GetType().InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, workbook, null);
				excel.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, excel, null);

			} catch {
				ret = false;
			} finally {
				// Each reference is checked with IsComObject before release, because a step that
				// failed early leaves later references null.
				if (workbook != null && System.Runtime.InteropServices.Marshal.IsComObject(workbook)) {
					System.Runtime.InteropServices.Marshal.FinalReleaseComObject(workbook);
					workbook = null;
				}
				if (workbooks != null && System.Runtime.InteropServices.Marshal.IsComObject(workbooks)) {
					System.Runtime.InteropServices.Marshal.FinalReleaseComObject(workbooks);
					workbooks = null;
				}
				if (excel != null && System.Runtime.InteropServices.Marshal.IsComObject(excel)) {
					System.Runtime.InteropServices.Marshal.FinalReleaseComObject(excel);
					excel = null;
				}
			}
			return ret;
		}
		/// <summary>
		/// Saves XY waveform data. The result code ret is threaded through every step, and each
		/// stage runs only while ret is still SUCCESS. The final switch turns ret into a log
		/// message. The target file name is refreshed and confirmed before any connection is made,
		/// so a declined overwrite returns without touching the instrument.
		/// </summary>
		private void butSaveXYCSV_Click(object sender, EventArgs e) {
			ScopeController scope = new ScopeController();
			string resource = GetConnectResource();

			string res = string.Empty;
			COMM_RESULT ret = COMM_RESULT.SUCCESS;
			string dstFilePath = string.Empty, addString = string.Empty;

			pnlXYCSVFilename.updateFilename();
			dstFilePath = pnlWaveformFolder.ActualSelectedPath + pnlXYCSVFilename.Filename;

			if (!OverwriteConfirm(dstFilePath)) return;
			string strVersion = string.Empty;
			CS8K_MODEL usedModel = CS8K_MODEL.UNKNOWN;
			// A short 500 ms probe runs first. It fills strVersion, which later gates which
			// command features are used; firmware older than 1.15 is rejected with ERR_VERSION.
			if (testConnect(tbIPAddress.Text, ref strVersion, ref usedModel, 500)) {
				if (testVersionCompatibility(strVersion, 1, 15)) {
					// The button is disabled for the whole transfer so it cannot be started twice,
					// and the finally block below turns it back on.
					butSaveXYCSV.Enabled = false;
					try {
						ret = testMeasModeCompatibility(scope, strVersion, resource);
						if (ret == COMM_RESULT.SUCCESS) {
							canConnect = Connectability.VALID;
						}

						if (ret == COMM_RESULT.SUCCESS) {
							// *CLS clears the standard event status register, so the *ESR? read
							// after the transfer reflects only this command.
							scope.SendCommand("*CLS");
							res = scope.SendQuery(":WAVE:AVAI?");
							int availability = 0;
							// A reply that is not an integer is treated as ERR_EXEC. A count of 0
							// means no XY data is available, which is reported with the XY-save
							// error text.
							if (int.TryParse(res, out availability)) {
								if (availability == 0) {
									ret = COMM_RESULT.ERR_CONDITION;
								} else {
									string condition = "";
									string secondaryIndex = "ALL";
									condition = (cbCondition.Checked) ? "ON" : "OFF";
									// The secondary index is sent either as the literal ALL or as
									// the numeric value of the selector.
									secondaryIndex = (!rbXYCSVSecondaryIndexALL.Checked) ? vbXYCSVSecondaryIndex.Value.ToString() : "ALL";

									string itemList = "";
									// The optional item list is only sent to firmware 3.5 or
									// later; older firmware gets the command without it. The list
									// is given a leading comma so it can be appended directly
									// after the secondary index.
									if (testVersionCompatibility(strVersion, 3, 5)) {
										List<string> items = new List<string>();
										if (cbXYCSVDCVolt.Checked) {
											items.Add("DRAIN_V");
										}
										if (cbXYCSVDCCurr.Checked) {
											items.Add("DRAIN_I");
										}
										if (cbXYCSVGBVolt.Checked) {
											items.Add("GATE_V");
										}
										if (cbXYCSVGBCurr.Checked) {
											items.Add("GATE_I");
										}
										if (cbXYCSVSMUVolt.Checked) {
											items.Add("SMU_V");
										}
										if (cbXYCSVSMUCurr.Checked) {
											items.Add("SMU_I");
										}
										if (cbXYCSVSECurr.Checked) {
											items.Add("SE_I");
										}
										if (cbXYCSVMATH.Checked) {
											items.Add("MATH");
										}
										if (cbXYCSVPout.Checked) {
											items.Add("PRIMARY");
										}
										if (cbXYCSVSout.Checked) {
											items.Add("SECONDARY");
										}
										if (cbXYCSVConstant.Checked) {
											items.Add("CONSTANT");
										}
										// For example, with condition ON, secondary ALL and only
										// DRAIN_V and GATE_I checked, the command becomes
										// ":WAVE:XY:TRAN? ON,ALL,DRAIN_V,GATE_I". With nothing
										// checked it ends at ALL.
										if (items.Count > 0) {
											itemList = string.Join(",", items.ToArray());
										}
										if (!string.IsNullOrEmpty(itemList)) {
											itemList = "," + itemList;
										}
									}

									// The timeout is set before the transfer starts, because a
									// large XY block can take far longer than a normal query.
									SetTimeout(scope, 240000, 240000); //240秒
									string cmd = string.Format(":WAVE:XY:TRAN? {0},{1}{2}", condition, secondaryIndex, itemList);
									CommThreadParams param = new CommThreadParams(scope, cmd);
									StartCommThread(param, BinaryReadThreadFunc);
									// param.rslt and param.data_array are read as soon as
									// StartCommThread returns, so that call must have finished
									// filling them by then.
									ret = param.rslt;
									if (ret == COMM_RESULT.SUCCESS) {
										byte[] data_array = param.data_array;
										// ESR is read right after the transfer but checked only
										// after the connection is closed. It is stored in res,
										// overwriting the availability reply.
										res = scope.SendQuery("*ESR?");
										if (data_array != null) {
											bool useExcel = rbXYCSVExcel.Checked;
											// In Excel mode the raw CSV goes to a temporary file
											// and only the converted workbook lands at
											// dstFilePath. In CSV mode the bytes are written to
											// the target directly.
											string csvFilePath = useExcel ? Path.GetTempFileName() : dstFilePath;
											try {
												File.WriteAllBytes(csvFilePath, data_array);
											} catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
												ret = COMM_RESULT.ERR_FILE;
											}
											if (ret == COMM_RESULT.SUCCESS) {
												if (useExcel) {
													// On a failed conversion ret becomes ERR_UNKNOWN,
													// which has no case in the switch below, so the
													// Excel error text set here is what gets logged. The
													// temporary CSV is deleted whether or not conversion
													// succeeded.
													if (!convertCSVtoXlsx(csvFilePath, dstFilePath)) {
														ret = COMM_RESULT.ERR_UNKNOWN;
														addString = Properties.Resources.RSLT_ERR_EXCEL;
													}
													File.Delete(csvFilePath);
												}

												// The file-name counter advances whenever the raw
												// bytes were written, before the ESR check below.
												if (pnlXYCSVFilename.IsNumIncrement) {
													pnlXYCSVFilename.IncreaseNumber();
												}
											}
										} else {
											ret = COMM_RESULT.ERR_EXEC;
										}
									}
								}

							} else {
								ret = COMM_RESULT.ERR_EXEC;
							}
						}
					} finally {
						// Disconnect runs on every path once the button has been disabled,
						// including when an exception escapes the transfer.
						scope.Disconnect();
						butSaveXYCSV.Enabled = true;
					}
					//波形取得に成功しているが、ファイルは空という現象が起きるため、最後にエラーチェックを追加
					int esr;
					// A SUCCESS result is downgraded to ERR_EXEC when the ESR reply is unreadable
					// or nonzero, which logs the empty-result message.
					if (ret == COMM_RESULT.SUCCESS
						&& (!int.TryParse(res, out esr) || esr != 0)) {
						ret = COMM_RESULT.ERR_EXEC;
					}
				} else {
					ret = COMM_RESULT.ERR_VERSION;
				}
			} else {
				ret = COMM_RESULT.ERR_CONNECT;
			}

			// Cases not listed here, such as ERR_UNKNOWN, keep whatever addString an earlier step
			// set. A connect failure also marks canConnect INVALID.
			switch (ret) {
				case COMM_RESULT.SUCCESS:
					addString = string.Format(Properties.Resources.RSLT_SUCCESS_XYSAVE, dstFilePath);
					break;
				case COMM_RESULT.ERR_CONNECT:
					addString = Properties.Resources.RSLT_ERR_CONNECT;
					canConnect = Connectability.INVALID;
					break;
				case COMM_RESULT.ERR_CONDITION:
					addString = Properties.Resources.RSLT_ERR_XYSAVE;
					break;
				case COMM_RESULT.ERR_EXEC:
					addString = Properties.Resources.RSLT_ERR_EMPTY;
					break;
				case COMM_RESULT.ERR_COMM:
					addString = Properties.Resources.RSLT_ERR_COMM;
					break;
				case COMM_RESULT.ERR_FILE:
					addString = string.Format(Properties.Resources.RSLT_ERR_FILEWRITE, dstFilePath);
					break;
				case COMM_RESULT.ERR_ABORT:
					addString = Properties.Resources.RSLT_ERR_ABORT;
					break;
				case COMM_RESULT.ERR_VERSION:
					addString = Properties.Resources.RSLT_ERR_VERSION;
					break;
				case COMM_RESULT.ERR_MEASMODE:
					addString = Properties.Resources.RSLT_ERR_MEASMODE;
					break;
			}

			if (!string.IsNullOrEmpty(addString)) {
				pnlLog.AddLog(addString);
			}
		}
		/// <summary>
		/// Saves YT waveform data. It follows the same stages as the XY save, but checks the record
		/// count before transferring and adapts the command to three firmware levels: 1.15 minimum,
		/// 1.18 for the time-base choice, and 3.5 for index ranges and item lists.
		/// </summary>
		private void butSaveYTCSV_Click(object sender, EventArgs e) {
			ScopeController scope = new ScopeController();
			string resource = GetConnectResource();

			string res = string.Empty;
			COMM_RESULT ret = COMM_RESULT.SUCCESS;
			string dstFilePath = string.Empty, addString = string.Empty;
			bool ytNumberSupported = false;
			bool ytIncludeMathSupported = false;

			pnlYTCSVFilename.updateFilename();
			dstFilePath = pnlWaveformFolder.ActualSelectedPath + pnlYTCSVFilename.Filename;
			if (!OverwriteConfirm(dstFilePath)) return;
			string strVersion = string.Empty;
			CS8K_MODEL usedModel = CS8K_MODEL.UNKNOWN;
			if (testConnect(tbIPAddress.Text, ref strVersion, ref usedModel, 500)) {
				if (testVersionCompatibility(strVersion, 1, 15)) {
					// The assignment inside the condition records 1.18 support for later use.
					// Older firmware forces the Number time base and disables the TimeStamp option
					// in the UI.
					if (ytNumberSupported = testVersionCompatibility(strVersion, 1, 18)) {
						rbYTCSVTimeBaseTimeStamp.Enabled = true;
					} else {
						rbYTCSVTimeBaseNumber.Checked = true;
						rbYTCSVTimeBaseTimeStamp.Enabled = false;
					}
					ytIncludeMathSupported = testVersionCompatibility(strVersion, 3, 5);
					butSaveYTCSV.Enabled = false;
					try {
						ret = testMeasModeCompatibility(scope, strVersion, resource);
						if (ret == COMM_RESULT.SUCCESS) {
							canConnect = Connectability.VALID;
						}

						if (ret == COMM_RESULT.SUCCESS) {
							scope.SendCommand("*CLS");
							string secondaryIndex = "-1";
							string primaryIndex = "-1";
							// "-1" selects all indexes. A range is sent as "start-end", for
							// example 3 and 7 give "3-7". Firmware older than 3.5 receives only
							// the start value.
							primaryIndex = rbYTCSVPrimaryIndexALL.Checked ? "-1" : vbYTCSVPrimaryIndex.Value.ToString();
							if (rbYTCSVPrimaryIndexRange.Checked) {
								if (ytIncludeMathSupported) {
									primaryIndex = vbYTCSVPrimaryIndexStart.Value.ToString() + "-" + vbYTCSVPrimaryIndexEnd.Value.ToString();
								} else {
									primaryIndex = vbYTCSVPrimaryIndexStart.Value.ToString();
								}
							}
							secondaryIndex = rbYTCSVSecondaryIndexALL.Checked ? "-1" : vbYTCSVSecondaryIndex.Value.ToString();
							// The count query uses the same index arguments as the transfer, so
							// the limit below is checked against exactly the data that would be
							// sent.
							res = scope.SendQuery(string.Format(":WAVE:YT:COUN? {0},{1}", secondaryIndex, primaryIndex));
							int count = 0;
							if (int.TryParse(res, out count)) {
								// Excel output is capped at 1000 records and CSV output at 10000.
								// A count of 0 or one above the cap sets ERR_UNKNOWN with its own
								// message, which the switch leaves as it is.
								int maxDataCount = rbYTCSVExcel.Checked ? 1000 : 10000;
								if (count == 0) {
									ret = COMM_RESULT.ERR_UNKNOWN;
									addString = Properties.Resources.RSLT_ERR_EMPTY;
								}
								if (count > maxDataCount) {
									ret = COMM_RESULT.ERR_UNKNOWN;
									addString = Properties.Resources.RSLT_ERR_TOOMANY;
								}
								if (ret == COMM_RESULT.SUCCESS) {
									string itemList = "";
									List<string> items = new List<string>();
									if (cbYTCSVDCVolt.Checked) {
										items.Add("DRAIN_V");
									}
									if (cbYTCSVDCCurr.Checked) {
										items.Add("DRAIN_I");
									}
									if (cbYTCSVGBVolt.Checked) {
										items.Add("GATE_V");
									}
									if (cbYTCSVGBCurr.Checked) {
										items.Add("GATE_I");
									}
									if (cbYTCSVSMUVolt.Checked) {
										items.Add("SMU_V");
									}
									if (cbYTCSVSMUCurr.Checked) {
										items.Add("SMU_I");
									}
									if (cbYTCSVSECurr.Checked) {
										items.Add("SE_I");
									}
									if (items.Count > 0) {
										itemList = string.Join(",", items.ToArray());
									}
									if (!string.IsNullOrEmpty(itemList)) {
										itemList = "," + itemList;
									}

									// With 1.18 support the time base is inserted before the
									// items, for example ":WAVE:YT:TRAN? -1,3-7,NUMBER,SMU_V".
									// Otherwise only the two indexes and the items are sent.
									SetTimeout(scope, 300000, 300000); //300秒(最大10,000回を考慮して)
									string cmd;
									if (ytNumberSupported) {
										string timebase = rbYTCSVTimeBaseNumber.Checked ? "NUMBER" : "TIMESTAMP";
										cmd = string.Format(":WAVE:YT:TRAN? {0},{1},{2}{3}", secondaryIndex, primaryIndex, timebase, itemList);
									} else {
										cmd = string.Format(":WAVE:YT:TRAN? {0},{1}{2}", secondaryIndex, primaryIndex, itemList);
									}
									CommThreadParams param = new CommThreadParams(scope, cmd);
									StartCommThread(param, BinaryReadThreadFunc);
									ret = param.rslt;
									if (ret == COMM_RESULT.SUCCESS) {
										byte[] data_array = param.data_array;
										res = scope.SendQuery("*ESR?");
										if (data_array != null) {
											bool useExcel = rbYTCSVExcel.Checked;
											// The output handling mirrors the XY save: Excel mode
											// uses a temporary CSV that is converted and then
											// deleted, while CSV mode writes the target directly.
											string csvFilePath = useExcel ? Path.GetTempFileName() : dstFilePath;
											try {
												File.WriteAllBytes(csvFilePath, data_array);
											} catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
												ret = COMM_RESULT.ERR_FILE;
											}
											if (ret == COMM_RESULT.SUCCESS) {
												if (useExcel) {
													if (!convertCSVtoXlsx(csvFilePath, dstFilePath)) {
														ret = COMM_RESULT.ERR_UNKNOWN;
														addString = Properties.Resources.RSLT_ERR_EXCEL;
													}
													File.Delete(csvFilePath);
												}

												if (pnlYTCSVFilename.IsNumIncrement) {
													pnlYTCSVFilename.IncreaseNumber();
												}

											}

										} else {
											ret = COMM_RESULT.ERR_EXEC;
										}
									}
								}
							} else {
								ret = COMM_RESULT.ERR_EXEC;
							}
						}
					} finally {
						scope.Disconnect();
						butSaveYTCSV.Enabled = true;
					}
					//波形取得に成功しているが、ファイルは空という現象が起きるため、最後にエラーチェックを追加
					int esr;
					// As in the XY save, a nonzero or unreadable ESR turns SUCCESS into ERR_EXEC,
					// which is logged here with the YT-save error text.
					if (ret == COMM_RESULT.SUCCESS
						&& (!int.TryParse(res, out esr) || esr != 0)) {
						ret = COMM_RESULT.ERR_EXEC;
					}
				} else {
					ret = COMM_RESULT.ERR_VERSION;
				}
			} else {
				ret = COMM_RESULT.ERR_CONNECT;
			}

			switch (ret) {
				case COMM_RESULT.SUCCESS:
					addString = string.Format(Properties.Resources.RSLT_SUCCESS_YTSAVE, dstFilePath);
					break;
				case COMM_RESULT.ERR_CONNECT:
					addString = Properties.Resources.RSLT_ERR_CONNECT;
					canConnect = Connectability.INVALID;
					break;
				case COMM_RESULT.ERR_CONDITION:
				case COMM_RESULT.ERR_EXEC:
					addString = Properties.Resources.RSLT_ERR_YTSAVE;
					break;
				case COMM_RESULT.ERR_COMM:
					addString = Properties.Resources.RSLT_ERR_COMM;
					break;
				case COMM_RESULT.ERR_FILE:
					addString = string.Format(Properties.Resources.RSLT_ERR_FILEWRITE, dstFilePath);
					break;
				case COMM_RESULT.ERR_ABORT:
					addString = Properties.Resources.RSLT_ERR_ABORT;
					break;
				case COMM_RESULT.ERR_VERSION:
					addString = Properties.Resources.RSLT_ERR_VERSION;
					break;
				case COMM_RESULT.ERR_MEASMODE:
					addString = Properties.Resources.RSLT_ERR_MEASMODE;
					break;
			}

			if (!string.IsNullOrEmpty(addString)) {
				pnlLog.AddLog(addString);
			}

		}
		/// <summary>
		/// Refreshes the instrument-side file list whenever the instrument folder selection
		/// changes.
		/// </summary>
		private void pnlCSFolder_PathChanged(object sender, PathChangedArgs pca) {
			flvCSFile.UpdateFileList(pca.Path);
		}

		/// <summary>
		/// Refreshes the local file list whenever the local folder selection changes.
		/// </summary>
		private void pnlPCFolder_PathChanged(object sender, PathChangedArgs pca) {
			flvPCFile.UpdateFileList(pca.Path);
		}

		/// <summary>
		/// Downloads one file over an already connected scope. dstFolder must already end with a
		/// directory separator, and srcPath with "/", because the paths are joined by plain
		/// concatenation. It returns ERR_ABORT if the user declines to overwrite, and ERR_UNKNOWN
		/// with addMsg set when the file info is unusable. On a write failure it returns ERR_FILE
		/// and puts the local path in addMsg for the caller's message.
		/// </summary>
		private COMM_RESULT downloadFile(ScopeController scope, string srcStorage, string srcPath, string srcFile, string dstFolder, ref string addMsg, getBoolDelgate chkAbortReq = null) {
            string dstFilePath = dstFolder + srcFile;
            if (!OverwriteConfirm(dstFilePath)) return COMM_RESULT.ERR_ABORT;

            scope.SendCommand("*CLS");

            string cmd = string.Format(":FILE:INFO? {0},{1}", srcStorage, Funcs.Str2QuotedStr(srcPath + srcFile, "\""));
            // The info reply must have exactly two comma-separated fields, and the first is parsed
            // as the byte size. Any other shape, or a size of 0 or less, stops the download before
            // the transfer starts.
            string[] info = Funcs.SplitQuotedString(scope.SendQuery(cmd), ",");

            long size;
            if (info.Length != 2 || !long.TryParse(info[0], out size)) {
                addMsg = CS8KSimpleRemote.Properties.Resources.RSLT_ERR_READ_FINFO;
                return COMM_RESULT.ERR_UNKNOWN;
            }

            if (size <= 0) {
                addMsg = CS8KSimpleRemote.Properties.Resources.RSLT_ERR_SIZEZERO;
                return COMM_RESULT.ERR_UNKNOWN;
            }

            cmd = string.Format(":FILE:TRAN? {0},{1}", srcStorage, Funcs.Str2QuotedStr(srcPath + srcFile, "\""));

            CommThreadParams param = new CommThreadParams(scope, cmd);
			param.showProgress = false;	//無しにしよう
			// The abort checker lets the read thread stop when the caller's progress form requests
			// an abort.
			param.abortChecker = chkAbortReq;
            StartCommThread(param, BinaryReadThreadFunc);

            if (param.rslt != COMM_RESULT.SUCCESS) {
                return param.rslt;
            }

            if (param.data_array == null) {
                return COMM_RESULT.ERR_EXEC;
            }

            COMM_RESULT comm_rslt = COMM_RESULT.SUCCESS;
            int esr;
            // ESR is checked before writing. A nonzero value marks the result as ERR_EXEC, but the
            // received bytes are still written to disk.
            if (!int.TryParse(scope.SendQuery("*ESR?"), out esr) || esr != 0) {
                comm_rslt = COMM_RESULT.ERR_EXEC;
            }

            try {
                File.WriteAllBytes(dstFilePath, param.data_array);
            } catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
                addMsg = dstFilePath;
                comm_rslt = COMM_RESULT.ERR_FILE;
            }

            string addString = string.Empty;
            if (comm_rslt == COMM_RESULT.SUCCESS) {
                // Each successful file gets its own log entry, named as storage, path and file
                // joined, for example "USB" + "/data/" + "a.csv".
                addString = string.Format(CS8KSimpleRemote.Properties.Resources.RSLT_SUCCESS_DOWNLOAD, string.Format("{0}{1}{2}", srcStorage, srcPath, srcFile));
            }

            if (!string.IsNullOrEmpty(addString)) {
                pnlLog.AddLog(addString);
            }
            return comm_rslt;
        }
        /// <summary>
        /// Downloads the selected instrument files into the chosen local folder, one by one, behind
        /// an abortable progress form. It returns silently when the folder or file selection is
        /// empty, and stops at the first file that does not return SUCCESS.
        /// </summary>
        private void butDownload_Click(object sender, EventArgs e) {
            string srcFolder = pnlCSFolder.SelectedPath;
            string[] srcFiles = flvCSFile.SelectedFiles;
            string dstFolder = pnlPCFolder.ActualSelectedPath;

            if (string.IsNullOrEmpty(srcFolder) || srcFiles == null || srcFiles.Length == 0 || string.IsNullOrEmpty(dstFolder)) return;

            // Both folders are normalized to end with their separator, because downloadFile joins
            // folder and file name directly.
            if (!srcFolder.EndsWith("/")) srcFolder += "/";
            if (!dstFolder.EndsWith(Path.DirectorySeparatorChar.ToString())) dstFolder += Path.DirectorySeparatorChar.ToString();

            ScopeController scope = new ScopeController();
            string resource = GetConnectResource();
            COMM_RESULT comm_rslt = COMM_RESULT.SUCCESS;
            string addMsg = string.Empty;
            string log = string.Empty;

            string strVersion = string.Empty;
            CS8K_MODEL usedModel = CS8K_MODEL.UNKNOWN;
            if (testConnect(tbIPAddress.Text, ref strVersion, ref usedModel, 500)) {
                if (testVersionCompatibility(strVersion, 1, 15)) {
                    butDownload.Enabled = false;
                    try {

                        // A single connection with a 180000 ms timeout is shared by all the file
                        // transfers in the loop.
                        if (scope.Connect(resource, 180000)) {
                            canConnect = Connectability.VALID;
                            scope.SendCommand("*CLS");

                            // The first path segment selects the storage, and only INTERNAL and
                            // USB are accepted. An empty path or any other name gives ERR_EXEC.
                            string[] splitted = srcFolder.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

                            string srcStorage = null;
                            if (splitted.Length == 0) {
                                comm_rslt = COMM_RESULT.ERR_EXEC;
                            } else if (splitted[0].Equals("INTERNAL")) {
                                srcStorage = "INTERNAL";
                            } else if (splitted[0].Equals("USB")) {
                                srcStorage = "USB";
                            } else {
                                comm_rslt = COMM_RESULT.ERR_EXEC;
                            }

                            if (srcStorage != null) {
                                // Only the storage name's length is cut from the front. This
                                // yields a rooted path only when srcFolder starts with the name
                                // itself, for example "USB/data/" becomes "/data/".
                                string srcPath = srcFolder.Remove(0, srcStorage.Length);

                                using (formProgress prgFrm = new formProgress()) {
                                    //appearance
                                    prgFrm.Left = (Left + Right - prgFrm.Width) / 2;
                                    prgFrm.Top = (Top + Bottom - prgFrm.Height) / 2;
                                    prgFrm.Abortable = true;
                                    prgFrm.Show();

                                    getBoolDelgate abortChk = () => {
                                        return prgFrm.AbortReq;
                                    };

                                    for (int i = 0; i < srcFiles.Length; i++) {
                                        // DoEvents lets the progress form process clicks between
                                        // files, so an abort request is seen before the next
                                        // download starts.
                                        Application.DoEvents();
                                        if (prgFrm.AbortReq) {
                                            scope.Disconnect();
                                            comm_rslt = COMM_RESULT.ERR_ABORT;
                                            break;
                                        }

                                        // addMsg is shared across iterations, so after a failure
                                        // it holds the message from the file that failed.
                                        comm_rslt = downloadFile(scope, srcStorage, srcPath, srcFiles[i], dstFolder, ref addMsg, abortChk);
                                        if (comm_rslt != COMM_RESULT.SUCCESS) {
                                            break;
                                        }
                                    }

                                    prgFrm.Close();
                                }
                            }

                        } else {
                            comm_rslt = COMM_RESULT.ERR_CONNECT;
                        }
                    } finally {
                        scope.Disconnect();
                        butDownload.Enabled = true;
                    }
                } else {
                    comm_rslt = COMM_RESULT.ERR_VERSION;
                }
            } else {
                comm_rslt = COMM_RESULT.ERR_CONNECT;
            }

            // SUCCESS has no case because each downloaded file was already logged by downloadFile.
            // ERR_UNKNOWN prefers the specific message from downloadFile and falls back to the
            // generic text.
            switch (comm_rslt) {
                case COMM_RESULT.ERR_CONNECT:
                    log = Properties.Resources.RSLT_ERR_CONNECT;
                    canConnect = Connectability.INVALID;
                    break;
                case COMM_RESULT.ERR_CONDITION:
                case COMM_RESULT.ERR_EXEC:
                    log = Properties.Resources.RSLT_ERR_DOWNLOAD;
                    break;
                case COMM_RESULT.ERR_COMM:
                    log = Properties.Resources.RSLT_ERR_COMM;
                    break;
                case COMM_RESULT.ERR_FILE:
                    log = string.Format(Properties.Resources.RSLT_ERR_FILEWRITE, addMsg);
                    break;
                case COMM_RESULT.ERR_ABORT:
                    log = Properties.Resources.RSLT_ERR_ABORT;
                    break;
                case COMM_RESULT.ERR_UNKNOWN:
                    log = string.IsNullOrEmpty(addMsg) ? Properties.Resources.RSLT_ERR_UNKNOWN : addMsg;
                    break;
                case COMM_RESULT.ERR_VERSION:
                    log = Properties.Resources.RSLT_ERR_VERSION;
                    break;
            }

            if (!string.IsNullOrEmpty(log)) {
                pnlLog.AddLog(log);
            }
        }

        /// <summary>
        /// Uploads one local file to dstStorage at dstPath over an already connected scope. dstPath
        /// is expected to end with "/" because it is concatenated with the file name. It returns
        /// ERR_ABORT on a declined overwrite, ERR_FILE with addMsg set when the local file cannot
        /// be read, the thread result on a transfer failure, or ERR_EXEC on a nonzero ESR.
        /// </summary>
        private COMM_RESULT uploadFile(ScopeController scope, string srcFolder, string srcFile, string dstStorage, string dstPath, ref string addMsg, getBoolDelgate chkAbortReq = null) {
            COMM_RESULT comm_rslt = COMM_RESULT.SUCCESS;

            string cmd = string.Format(":FILE:LIST? {0},{1},FILE", dstStorage, Funcs.Str2QuotedStr(dstPath, "\""));
            // The listed names come back quoted and are unquoted in place. The existence check is
            // then an exact, case-sensitive match against srcFile.
            string[] itemList = Funcs.SplitQuotedString(scope.SendQuery(cmd), ",");
            for (int i = 0; i < itemList.Length; i++) {
                Funcs.QuotedStr2Str(itemList[i], out itemList[i], "\"");
            }
            if (Array.IndexOf(itemList, srcFile) >= 0) {
                if (MessageBox.Show(string.Format(Properties.Resources.MSG_CONF_OVERWRITE, srcFile), Properties.Resources.CAPTION_CONFIRM, MessageBoxButtons.OKCancel) != DialogResult.OK) {
                    return COMM_RESULT.ERR_ABORT;
                }
            }

            cmd = string.Format(":FILE:TRAN {0},{1},true", dstStorage, Funcs.Str2QuotedStr(dstPath + srcFile, "\""));

            byte[] dat; //スコープに送信するデータ
            try {
                // Any read exception, not just I/O errors, is reported as ERR_FILE with the full
                // local path.
                dat = File.ReadAllBytes(srcFolder + srcFile);
            } catch {
                addMsg = srcFolder + srcFile;
                return COMM_RESULT.ERR_FILE;
            }

            if (dat == null) {
                return COMM_RESULT.ERR_EXEC;
            }

            // Unlike the download path, the payload is passed into the params and sent by the
            // write thread function.
            CommThreadParams param = new CommThreadParams(scope, cmd, dat);
			param.showProgress = false;
            param.abortChecker = chkAbortReq;
            StartCommThread(param, BinaryWriteThreadFunc);
            if (param.rslt != COMM_RESULT.SUCCESS) {
                return param.rslt;
            }

            // A reply that cannot be parsed counts as a failure in the same way as a nonzero
            // status value.
            string esr = scope.SendQuery("*ESR?");

            if (comm_rslt == COMM_RESULT.SUCCESS) {
                int esrValue;
                if (!int.TryParse(esr, out esrValue) || esrValue != 0) {
                    comm_rslt = COMM_RESULT.ERR_EXEC;
                }
            }

            string addString = string.Empty;
            if (comm_rslt == COMM_RESULT.SUCCESS) {
                // Only successful uploads are logged here; failures are left for the caller to
                // report.
                addString = string.Format(CS8KSimpleRemote.Properties.Resources.RSLT_SUCCESS_UPLOAD, srcFolder + srcFile);
            }

            if (!string.IsNullOrEmpty(addString)) {
                pnlLog.AddLog(addString);
            }

            return comm_rslt;
        }
    }
}
