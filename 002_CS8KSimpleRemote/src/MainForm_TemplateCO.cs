/*
 * Copies scope template (setup) data to disk and back, each time over its own short-lived
 * ScopeController, and edits header fields of saved template files. Save checks the target file,
 * runs testConnect and testMeasModeCompatibility, clears status with *CLS, and queries
 * ":TEMP:TRAN?" with the chosen recall status. It then writes the bytes and can rewrite the
 * comment line. Recall reads the file and sends it with ":TEMP:TRAN". Both reject an *ESR? reply
 * that is not "0". Editing needs no scope: FindLine and ReplaceLine read and rewrite "key=value"
 * lines by regex. Each result maps to one resource message in pnlLog.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Threading;

using System.Text.RegularExpressions;

using Common;
using Talvolia;

namespace CS8KSimpleRemote
{
	public partial class MainForm : Form
	{
        private void butSaveTemplate_Click(object sender, EventArgs e)
        {
			// This controller is separate from myScope; it is passed to testMeasModeCompatibility
			// and always disconnected in the finally block.
			ScopeController scope = new ScopeController();
			// Scope‚É‚Â‚È‚°‚éRESOURCE‚ðì¬
			string ip_interface = GetConnectResource();
			// ƒGƒ‰[‚Ìå—v‚È—vˆö
			string strBufESR = string.Empty;
			COMM_RESULT rslt = COMM_RESULT.SUCCESS;
			// ”CˆÓ‚Ìî•ñƒƒbƒZ[ƒW
			string msg = string.Empty;

            // updateFilename runs before Filename is read so the path reflects the panel's current
            // settings.
            pnlTemplateFilename.updateFilename();
            string filepath = pnlTemplateFolder.ActualSelectedPath + pnlTemplateFilename.Filename;
			// Declining the overwrite ends the click before the scope is contacted.
			if (!OverwriteConfirm(filepath))
			{
				return;
			}

			// Scope‚ÉÚ‘±‚Å‚«‚é‚©Hƒl
			string strVersion = string.Empty;
			CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
			if (testConnect(tbIPAddress.Text, ref strVersion, ref model, 500))
			{
				butSaveTemplate.Enabled = false;

				try
				{
					rslt = testMeasModeCompatibility(scope, strVersion, ip_interface);
					if (rslt == COMM_RESULT.SUCCESS)
					{
						// The next statement's *CLS clears the scope's event status, so the later
						// *ESR? reflects only this transfer.
						canConnect = Connectability.VALID;

						// Scope‚É’ÇŒ‚½‚Ü‚Á‚Ä‚½ƒGƒ‰[‚ðƒNƒŠƒA
						scope.SendCommand("*CLS");

						//>> STOP / SINGLE / REPEAT
						string strStatus = "STOP";
						// The recall status sent with the query follows the radio buttons, STOP
						// when none is checked.
						if (rbSTOP.Checked)
						{
							strStatus = "STOP";
						}
						else if (rbSINGLE.Checked)
						{
							strStatus = "SINGLE";
						}
						else if (rbREPEAT.Checked)
						{
							strStatus = "REPEAT";
						}

						// ƒf[ƒ^Žæ“¾
						byte[] bytes = scope.SendQueryBytes(":TEMP:TRAN? " + strStatus);
						// *ESR? is read right after the transfer, even when no data came back.
						strBufESR = scope.SendQuery("*ESR?");

						// f[ƒ^‚ª‚ ‚é‚©H
						if (bytes != null)
						{
							try
							{
								File.WriteAllBytes(filepath, bytes);
							}
							catch (Exception ex) when (ex is System.UnauthorizedAccessException || ex is IOException)
							{
								rslt = COMM_RESULT.ERR_FILE;
							}

							if (rslt == COMM_RESULT.SUCCESS)
							{
								// The file number advances only after a successful write, so a
								// failed write reuses the same name next time.
								if (pnlTemplateFilename.IsNumIncrement)
									pnlTemplateFilename.IncreaseNumber();

                                if (cbReplaceComment.Checked == true)
                                {
                                    // Embedded quotes are doubled before wrapping, e.g. say "hi"
                                    // becomes NODE_COMMON.comment="say ""hi""".
                                    string strReplaceComment = tbReplaceComment.Text.Replace("\"", "\"\"");
									// ReplaceLine replaces every matching line, or appends the
									// line when none matches.
									int r_lines = ReplaceLine(filepath, "^NODE_COMMON.comment=.*",
										string.Format("NODE_COMMON.comment=\"{0}\"", strReplaceComment));

									// ERR_UNKNOWN has no case in the switch below, so this message
									// is the one that gets logged.
									if (r_lines == -1)
									{
										// comments‚Ì’uŠ·ƒGƒ‰[
										rslt = COMM_RESULT.ERR_UNKNOWN;
										msg = Properties.Resources.RSLT_ERR_REPLACE_COMMENT;
									}
								}
							}
						}
						else
						{
							// —LŒø‚Èƒf[ƒ^‚ðŽæ“¾‚Å‚«‚È‚©‚Á‚½
							rslt = COMM_RESULT.ERR_EXEC;
						}
					}
				}
				finally
				{
					// Runs on every path, including exceptions, so the link is closed and the
					// button comes back.
					scope.Disconnect();
					butSaveTemplate.Enabled = true;
				}

				// STATUS ERROR ƒŒƒWƒXƒ^‚ÌÚA‚µ‚¢‚±‚Æ‚Í’m‚ç‚È‚¢A"0"‚ðŠú‘Ò
				int esrValue;
				if (rslt == COMM_RESULT.SUCCESS)
				{
					// The status string was captured earlier; "0" passes, while "32" or an empty
					// reply both turn success into ERR_EXEC.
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
			switch (rslt)
			{
				case COMM_RESULT.SUCCESS:
					msg = string.Format(Properties.Resources.RSLT_SUCCESS_SETUPSAVE, filepath);
					break;

				// A connect failure also marks canConnect INVALID.
				case COMM_RESULT.ERR_CONNECT:
					msg = Properties.Resources.RSLT_ERR_CONNECT;
					canConnect = Connectability.INVALID;
					break;

				case COMM_RESULT.ERR_CONDITION:
				case COMM_RESULT.ERR_EXEC:
					msg = Properties.Resources.RSLT_ERR_SETUPSAVE;
					break;

				case COMM_RESULT.ERR_COMM:
					msg = Properties.Resources.RSLT_ERR_COMM;
					break;

				case COMM_RESULT.ERR_FILE:
					msg = string.Format(Properties.Resources.RSLT_ERR_FILEWRITE, filepath);
					break;

				case COMM_RESULT.ERR_ABORT:
					msg = Properties.Resources.RSLT_ERR_ABORT;
					break;

				case COMM_RESULT.ERR_MEASMODE:
					msg = Properties.Resources.RSLT_ERR_MEASMODE;
					break;
			}

			// msg stays empty only for a result with no case above.
			if (!string.IsNullOrEmpty(msg))
			{
				pnlLog.AddLog(msg);
			}
        }

		private void butRecallTemplate_Click(object sender, EventArgs e)
		{
			ScopeController scope = new ScopeController();
			// Scope‚É‚Â‚È‚°‚éRESOURCE‚ðì¬
			string ip_interface = GetConnectResource();
			// ƒGƒ‰[‚Ìå—v‚È—vˆö
			string strBufESR = string.Empty;
			COMM_RESULT rslt = COMM_RESULT.SUCCESS;

			// The file's existence is checked before any connection attempt.
			string filepath = pnlTemplateFolder.ActualSelectedPath + flvTemplate.SelectedFile;
            //check the source file's presence
            if (File.Exists(filepath) == false)
            {
				pnlLog.AddLog(string.Format(Properties.Resources.RSLT_ERR_FILENOTFOUND, filepath));
                return;
            }

			// Scope‚ÉÚ‘±‚Å‚«‚é‚©Hƒl
			string strVersion = string.Empty;
			CS8K_MODEL model = CS8K_MODEL.UNKNOWN;
			if (testConnect(tbIPAddress.Text, ref strVersion, ref model, 500))
			{
				butRecallTemplate.Enabled = false;

				try
				{
					rslt = testMeasModeCompatibility(scope, strVersion, ip_interface);
					if (rslt == COMM_RESULT.SUCCESS)
					{
						canConnect = Connectability.VALID;

						byte[] bytes = null;
						try
						{
							// Any read failure, not just I/O errors, becomes ERR_FILE.
							bytes = File.ReadAllBytes(filepath);
						}
						catch
						{
							rslt = COMM_RESULT.ERR_FILE;
						}

						if (rslt == COMM_RESULT.SUCCESS)
						{
							// f[ƒ^‚ª‚ ‚é‚©H
							if (bytes != null)
							{
								// Scope‚É’ÇŒ‚½‚Ü‚Á‚Ä‚½ƒGƒ‰[‚ðƒNƒŠƒA
								scope.SendCommand("*CLS");

								// The whole file is sent as the command's binary payload; a fixed
								// 100 ms pause follows before the status query.
								scope.SendCommandBytes(":TEMP:TRAN", bytes);

								System.Threading.Thread.Sleep(100);

								// Scope‚ðÚ‘±‚µ‚½‚Ç‚»‚Ì‚Ù‚©ESR‚ð‹‚­‚½‚ß‚Ì‚àƒXƒe[ƒ^ƒX
								strBufESR = scope.SendQuery("*ESR?");
							}
							else
							{
								// —LŒø‚Èƒf[ƒ^‚ðŽæ“¾‚Å‚«‚È‚©‚Á‚½
								rslt = COMM_RESULT.ERR_FILE;
							}
						}
					}
				}
				finally
				{
					scope.Disconnect();
					butRecallTemplate.Enabled = true;
				}

				// STATUS ERROR ƒŒƒWƒXƒ^‚ÌÚA‚µ‚¢‚±‚Æ‚Í’m‚ç‚È‚¢A"0"‚ðŠú‘Ò
				int esrValue;
				if (rslt == COMM_RESULT.SUCCESS)
				{
					// Same rule as saving: only an *ESR? reply of "0" keeps SUCCESS.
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
			string msg = string.Empty;
			switch (rslt)
			{
				case COMM_RESULT.SUCCESS:
					msg = Properties.Resources.RSLT_SUCCESS_SETUPRECALL;
					break;

				case COMM_RESULT.ERR_CONNECT:
					msg = Properties.Resources.RSLT_ERR_CONNECT;
					canConnect = Connectability.INVALID;
					break;

				case COMM_RESULT.ERR_CONDITION:
				case COMM_RESULT.ERR_EXEC:
					msg = Properties.Resources.RSLT_ERR_SETUPRECALL;
					break;

				case COMM_RESULT.ERR_COMM:
					msg = Properties.Resources.RSLT_ERR_COMM;
					break;

				case COMM_RESULT.ERR_FILE:
					msg = string.Format(Properties.Resources.RSLT_ERR_FILEREAD, filepath);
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

			if (!string.IsNullOrEmpty(msg))
			{
				pnlLog.AddLog(msg);
			}
		}

        /// <summary>
        /// Reads the comment, its visibility and the recall status from the selected file and shows
        /// them in TemplateEditor. On OK only fields that differ from the file are rewritten. When
        /// several rewrites fail, the last failure's message is logged.
        /// </summary>
        private void butEditTemplate_Click(object sender, EventArgs e)
        {
			string msg = string.Empty;

			string filepath = pnlTemplateFolder.ActualSelectedPath + flvTemplate.SelectedFile;
            if (File.Exists(filepath) == true)
            {
				string strComment = string.Empty;

				// comment
				string comment_line = FindLine(filepath, "^NODE_COMMON.comment=.*");
				if (!string.IsNullOrEmpty(comment_line))
				{
					// Only a quote-aware split into exactly two parts is used; otherwise the
					// comment stays empty.
					string[] items = Funcs.SplitQuotedString(comment_line, "=");
					if (items.Length == 2)
					{
						Funcs.QuotedStr2Str(items[1], out strComment, "\"");
					}
				}

				// comment_visible
				bool bCommentVisible = false;
				string comment_visible_line = FindLine(filepath, "^NODE_COMMON.comment_visible=.*");
				if (!string.IsNullOrEmpty(comment_visible_line))
				{
					string[] items = Funcs.SplitQuotedString(comment_visible_line, "=");
					// Only the exact value "ON" counts as visible; "on" or "OFF" leave it false.
					if (items.Length == 2 && items[1].Equals("ON"))
					{
						bCommentVisible = true;
					}
				}

				// recall_meas_status
				MEAS_STATUS ms = MEAS_STATUS.STOP;
				// STOP is the fallback; a value not found in Names gives IndexOf -1 and leaves
				// STOP in place.
				string strRecallMeasStatus = EnumEntity<MEAS_STATUS>.Names[(int)ms];
				string measurement_status_line = FindLine(filepath, "^NODE_ACQ.recall_meas_status=.*");
				if (!string.IsNullOrEmpty(measurement_status_line))
				{
					string[] items = Funcs.SplitQuotedString(measurement_status_line, "=");
					if (items.Length == 2)
					{
						strRecallMeasStatus = items[1];
					}
				}
				// The cast treats a name's position in Names as the enum value.
				int ms_index = EnumEntity<MEAS_STATUS>.Names.IndexOf(strRecallMeasStatus);
				if (ms_index >= 0)
				{
					ms = (MEAS_STATUS)ms_index;
				}

				using (TemplateEditor te = new TemplateEditor(
					Path.GetFileName(filepath),
					ms, strComment, bCommentVisible))
				{
					if (te.ShowDialog() == DialogResult.OK)
					{
						msg = string.Format(Properties.Resources.RSLT_EDIT_TEMPLATE, filepath);

						// comments
						if (!strComment.Equals(te.Comment))
						{
							string strReplaceComment = te.Comment.Replace("\"", "\"\"");
							int r_line = ReplaceLine(
								filepath,
								"^NODE_COMMON.comment=.*",
								string.Format("NODE_COMMON.comment=\"{0}\"", strReplaceComment));

							// Any negative code (missing file, read failure, write failure)
							// replaces the success message.
							if (r_line < 0)
							{
								// comments‚Ì’uŠ·ƒGƒ‰[
								msg = Properties.Resources.RSLT_ERR_UNKNOWN;
							}
						}

						// CommentVisible
						if (bCommentVisible != te.CommentVisible)
						{
							var strCommentVisible = te.CommentVisible ? "ON" : "OFF";
							int r_line = ReplaceLine(
								filepath,
								"^NODE_COMMON.comment_visible=.*",
								string.Format("NODE_COMMON.comment_visible={0}", strCommentVisible));

							if (r_line < 0)
							{
								// CommentVisible‚Ì’uŠ·ƒGƒ‰[
								msg = Properties.Resources.RSLT_ERR_UNKNOWN;
							}
						}

						// RecallMeasStatus
						if (ms != te.RecallAction)
						{
							string strRecallAction = EnumEntity<MEAS_STATUS>.Names[(int)te.RecallAction];
							int r_lines = ReplaceLine(
								filepath,
								"^NODE_ACQ.recall_meas_status=.*",
								string.Format("NODE_ACQ.recall_meas_status={0}", strRecallAction));

							if (r_lines < 0)
							{
								// recall_meas_status‚Ì’uŠ·ƒGƒ‰[
								msg = Properties.Resources.RSLT_ERR_UNKNOWN;
							}
						}
					}
					else
					{
						// Cancelling the editor logs the abort message and leaves the file
						// untouched.
						msg = Properties.Resources.RSLT_ERR_ABORT;
					}
				}
			}
			else
			{
				msg = string.Format(Properties.Resources.RSLT_ERR_FILENOTFOUND, filepath);
			}

			if (!string.IsNullOrEmpty(msg))
			{
				pnlLog.AddLog(msg);
			}
        }

		private void flvTemplate_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.Equals('\r'))
				butEditTemplate_Click(sender, e);
		}

//////////////// HELPERS ////////////////

		private static string FindLine(string filepath, string match_ptn)
		{
            string found_line = string.Empty;

			if (!File.Exists(filepath))
				return found_line;

			// The pattern is matched anywhere in a line unless it is anchored; callers pass "^"
			// patterns. File.ReadAllLines exceptions are not caught here.
			var rx = new Regex(match_ptn);
			string[] lines = File.ReadAllLines(filepath);
			for (int i = 0; i < lines.Length; ++i)
			{
				if (rx.Match(lines[i]).Success)
				{
					found_line = lines[i];
					break;
				}
			}

            return found_line;
		}

		/// <summary>
		/// Returns how many lines matched and were replaced, 0 when the line was appended instead,
		/// -1 for a missing file, -2 if reading fails and -3 if writing fails.
		/// </summary>
		private static int ReplaceLine(string filepath, string match_ptn, string strReplace)
		{
			if (!File.Exists(filepath))
				return -1;

			// match_ptn ‚ÉˆêvƒKƒX‚³‚ê‚½s‚Ì”
			int matched_lines = 0;

			var rx = new Regex(match_ptn);
			string[] lines;
			try
			{
				lines = File.ReadAllLines(filepath);
			}
			catch
			{
				return -2;
			}

			for (int i = 0; i < lines.Length; ++i)
			{
				if (rx.Match(lines[i]).Success)
				{
					lines[i] = strReplace;
					++matched_lines;
				}
			}

			if (matched_lines == 0)
			{
				// With no match the new line is added at the end, e.g. a 10-line file becomes 11
				// lines and 0 is returned.
				Array.Resize(ref lines, lines.Length + 1);
				lines[lines.Length - 1] = strReplace;
			}

			try
			{
				// The whole file is rewritten from the line array.
				File.WriteAllLines(filepath, lines);
			}
			catch
			{
				return -3;
			}

			return matched_lines;
        }
	}
}
