/*
 * Turns the stored DS5100A settings and its two channel waveforms into a bitmap or a CSV file, and
 * maps mouse positions on that bitmap to four movable cursor lines. DrawImage draws waveforms,
 * cursor lines and the trigger marker into a 600 by 400 plot to the right of a 16-pixel marker
 * strip, then overlays the grid, then draws channel offset markers into the strip. ExportCsv and
 * DrawImage read the same inherited Waveform, Channels and Timebase values. The cursor methods
 * change the same Cursors object that drawing reads, so a drag shows on the next draw.
 */
using System.Drawing;
using System.Globalization;
using System.Drawing.Drawing2D;
using System.IO;
using System;
using System.Text;
using System.Windows.Forms;
using Cursor = ScopeViewer.DS5100A.CursorSetup;

namespace ScopeViewer
{
	// 2016/01/30: 横軸を変更
	// 2016/02/15: WAVEFORM_DATA_LENGTH を 600 へ
	// 2016/02/29: 電圧レンジを下方向に拡張
	// 2016/04/01: キャッシュのエラー修正
	// 2016/04/21: オプション - カーソルラインを作成
	// 2020/03/29: オプション - タイムスタンプ追加

	public class SetupDS5100A : Controller.DS5100A.DS5100ASetup, IScope
	{
		/// <summary>
		/// Samples per channel that export and drawing expect; it is also the plot width in pixels,
		/// because ToPoint uses the sample index as x.
		/// </summary>
		const Int32 WaveformLength = 600;
		const Int32 Height = 400;
		const Int32 Width = 600;
		/// <summary>
		/// Width of the left strip holding channel offset arrows; drawing and the mouse hit tests
		/// both shift X by this amount.
		/// </summary>
		const Int32 MarkerWidth = 16;

		public SetupDS5100A()
			: base()
		{
			this.Cursors = new Cursor();
			this.Readout =
				new string[][]
				{
					new string[0],
					new string[] { @"Channels\Channel1,Scale" },
					new string[] { @"Channels\Channel2,Scale" },
					new string[] { @"Timebase,Scale", @"Timebase,Offset" },
					new string[] { @"Trigger,Source", @"Trigger,Level" },
				};
			this.ArgbSetup = new ArgbSetup();
			this.Note = Properties.Resources.NOTE_DEFAULT;
		}

		#region プロパティ
		public Cursor Cursors { get; set; }

		[Controller.Hidden]
		public string[][] Readout { get; set; }
		[Controller.Hidden]
		public string Note { get; set; }
		[Controller.Hidden]
		public ArgbSetup ArgbSetup { get; set; }

		/// <summary>
		/// Delegates to Cursors.UpgradeSetup with this setup; no other setting is changed here.
		/// </summary>
		[Controller.Hidden]
		public void UpgradeSetup()
		{
			// Version 2.12.8
			this.Cursors.UpgradeSetup(this);
		}
		#endregion

		#region 画像出力
		/// <summary>
		/// Writes one row per sample: the time of that sample, then the voltage of each channel
		/// that had valid data. Returns false with a warning text when no channel qualifies, or
		/// with an error text when the file cannot be written; on success text is empty and icon is
		/// None. Exceptions other than IOException and UnauthorizedAccessException pass through.
		/// </summary>
		public bool ExportCsv(string path, out string text, out MessageBoxIcon icon)
		{
			const string Comma = ",";

			var channels =
				new[]
				{
					new { Data = this.Waveform.Channel1, Channel = this.Channels.Channel1 },
					new { Data = this.Waveform.Channel2, Channel = this.Channels.Channel2 },
				};

			// One slot per channel, in the same order as 'channels'; a null slot drops that
			// channel's column from every row.
			var voltages = new decimal[channels.Length][];
			{
				int index = 0;
				Boolean enable = false;
				// The slot index must stay in step with the order of 'channels', so it is advanced on
				// every pass, including passes that store null.
				foreach (var element in channels)
				{
					// 有効データが無い場合は null
					if (element.Channel.Display == Controller.DS5100A.ON_OFF.ON ||
						element.Data == null ||
						element.Data.Length < WaveformLength)
					{
						voltages[index] = null;
					}
					else
					{
						voltages[index] = ToVoltage(element.Data, element.Channel.Scale, element.Channel.Offset);
						enable = true;
					}
					index++;
				}
				// Returns before any text is built or the file is opened, so an existing file at
				// path is left as it was.
				if (enable == false)
				{
					text = Properties.Resources.DIALOG_CSV_ERROR;
					icon = MessageBoxIcon.Warning;
					return false;
				}
			}

			var builder = new StringBuilder();
			var timebase = this.Timebase;

			// The header follows the null slots in 'voltages', so it matches the row columns.
			if (Properties.Settings.Default.CsvWithHeader == true)
			{
				builder.Append(@"Timebase");
				if (voltages[0] != null)
				{
					builder.Append(Comma);
					builder.Append(@"Channel1");
				}
				if (voltages[1] != null)
				{
					builder.Append(Comma);
					builder.Append(@"Channel2");
				}
				builder.AppendLine();
			}
			decimal scale = timebase.Scale;//500m
			// The time axis spans 12 divisions centred on the timebase offset. Example: scale 0.5
			// and offset 0 give left = -3 and step = 6 / 600 = 0.01, so the rows run from -3 to
			// 2.99.
			decimal left = (-scale * 6) + timebase.Offset;//-3.0+0
			decimal step = (scale * 12) / WaveformLength;
			{
				for (int index = 0; index < WaveformLength; index++)
				{
					// Invariant culture keeps the decimal point a period under any locale, so
					// commas stay the only separators.
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0}", left);
					foreach (var element in voltages)
					{
						if (element != null)
						{
							builder.Append(Comma);
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0}", element[index]);
						}
					}
					left += step;
					builder.AppendLine();
				}
			}

			try
			{
				// Without an encoding argument WriteAllText writes UTF-8 with no byte order mark,
				// replacing any existing file.
				File.WriteAllText(path, builder.ToString());
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				text = string.Format(Properties.Resources.DIALOG_FAILED_TO_SAVE, path);
				icon = MessageBoxIcon.Error;
				return false;
			}
			text = string.Empty;
			icon = MessageBoxIcon.None;
			return true;
		}

		/// <summary>
		/// Returns true only when the waveforms could not be drawn, with icon Warning and a
		/// message; the image still carries cursors, trigger marker, grid and channel markers in
		/// that case.
		/// </summary>
		public bool DrawImage(out Image image, out MessageBoxIcon icon, out string message, DrawType drawAll)
		{
			var available = this.IsAvailable();

			var channels = new[]
			{
				new { Channel = this.Channels.Channel1, Argb = this.ArgbSetup.ChannelArgb[0], Data = this.Waveform.Channel1 },
				new { Channel = this.Channels.Channel2, Argb = this.ArgbSetup.ChannelArgb[1], Data = this.Waveform.Channel2 },
			};

			// The bitmap is the plot width plus the marker strip; the translate below moves
			// everything drawn on this Graphics into the plot area.
			image = new Bitmap(Width + MarkerWidth, Height);
			using (var graphics = Graphics.FromImage(image))
			{
				graphics.TranslateTransform(MarkerWidth, 0);

				if (available == true)
				{
					foreach (var element in channels)
					{
						// ToPoint reads 600 bytes, and IsAvailable has already rejected any
						// non-null channel of another length, so this never reads past the array.
						if (element.Channel.Display != Controller.DS5100A.ON_OFF.ON && element.Data != null)
						{
							var points = this.ToPoint(element.Data);
							using (var pen = new Pen(Color.FromArgb(element.Argb)))
							{
								graphics.DrawLines(pen, points);
							}
						}
					}
				}

				// カーソル
				var setup = this.Cursors;
				// Cursor positions are plot coordinates of the translated Graphics. The first pair
				// is dash-dot and the second dash-dot-dot so the two cursors can be told apart.
				// The lines run the full bitmap size.
				using (var pen = new Pen(Color.FromArgb(this.ArgbSetup.CursorsArgb)))
				{
					pen.DashStyle = DashStyle.DashDot;
					graphics.DrawLine(pen, setup.X1, 0, setup.X1, image.Height);
					graphics.DrawLine(pen, 0, setup.Y1, image.Width, setup.Y1);

					pen.DashStyle = DashStyle.DashDotDot;
					graphics.DrawLine(pen, setup.X2, 0, setup.X2, image.Height);
					graphics.DrawLine(pen, 0, setup.Y2, image.Width, setup.Y2);
				}

				// トリガーマーカー
				var color = Color.FromArgb(this.ArgbSetup.ForeArgb);
				// The trigger marker takes the source channel's colour; any other source keeps the
				// foreground colour.
				if (this.Trigger.Source == Controller.DS5100A.TRIGSOURCE.Channel1)
				{
					color = Color.FromArgb(this.ArgbSetup.ChannelArgb[0]);
				}
				else if (this.Trigger.Source == Controller.DS5100A.TRIGSOURCE.Channel2)
				{
					color = Color.FromArgb(this.ArgbSetup.ChannelArgb[1]);
				}
				using (var brush = new SolidBrush(color))
				{
					// オフセットの位置を算出
					var graphWidth = image.Width - MarkerWidth;
					// The plot has 12 horizontal divisions of 50 pixels. Example: an offset equal
					// to one scale gives 600 / 12 = 50 pixels, so center = 300 - 50 = 250 and the
					// arrow is placed at x = 243.
					var delayPixels = (this.Timebase.Offset / this.Timebase.Scale) * graphWidth / 12;

					var center = (graphWidth / 2) - (int)delayPixels;
					var leftRule = center < 0;
					var rightRule = center > graphWidth - 1;
					var arrowPoint = new Point(center - 7, 0);
					// When the trigger point lies off the plot, a different arrow is pinned to the
					// near edge.
					if (leftRule == true)
					{
						arrowPoint.X = 0;
						graphics.DrawArrow4(brush, arrowPoint);
					}
					else if (rightRule == true)
					{
						arrowPoint.X = graphWidth - Properties.Resources.Allow.Height;
						graphics.DrawArrow6(brush, arrowPoint);
					}
					else
					{
						graphics.DrawArrow2(brush, arrowPoint);
					}

					// 立下りと立ち上がりのの位置を算出
					if (color != Color.FromArgb(this.ArgbSetup.ForeArgb))
					{
						// Only a channel-sourced trigger whose colour differs from the foreground
						// reaches here; x is reused to put the level arrow against the right edge
						// of the plot.
						center = graphWidth - Properties.Resources.Allow.Height;
						var channel = this.Trigger.Source == Controller.DS5100A.TRIGSOURCE.Channel1 ? this.Channels.Channel1 : this.Channels.Channel2;
						var trigLevel = this.Trigger.Level;
						var trigOffset = channel.Offset;
						var trigScale = channel.Scale;

						// Vertical scale is 8 divisions of 50 pixels about row 200. Example: level
						// plus offset equal to one scale gives 400 / 8 = 50, so arrowY = 200 - 7 -
						// 50 = 143.
						var arrowY = image.Height / 2 - 7 - (int)(((trigLevel + trigOffset) / trigScale) * ((decimal)image.Height) / 8);
						arrowPoint = new Point(center, arrowY);
						var topRule = arrowY < 0;
						var bottomRule = arrowY > image.Height - 1;
						if (topRule == true)
						{
							arrowPoint.Y = 0;
							graphics.DrawArrow8(brush, arrowPoint);
						}
						else if (bottomRule == true)
						{
							arrowPoint.Y = image.Height - Properties.Resources.Allow.Height;
							graphics.DrawArrow2(brush, arrowPoint);
						}
						else
						{
							graphics.DrawArrow6(brush, arrowPoint);
						}
					}
				}

				// The grid is drawn after waveforms, cursors and trigger marker, so its lines lie
				// on top of them; Grid opens its own Graphics with its own translation.
				Grid(image, Color.FromArgb(this.ArgbSetup.GridArgb));
			}

			#region チャンネルマーカー
			// A fresh, untranslated Graphics draws into the 16-pixel strip at the left of the
			// bitmap.
			using (var graphics = Graphics.FromImage(image))
			{
				foreach (var element in channels)
				{
					if (element.Channel.Display != Controller.DS5100A.ON_OFF.ON)
					{
						// Uses 50 pixels per division, measured from row 193. Example: an offset
						// twice the scale gives 193 - 100 = 93. Values above row 0 or below row
						// 399 pin a different arrow to that edge.
						var offset = (193 - (int)((element.Channel.Offset / element.Channel.Scale) * Height / 8));
						var point = new Point(0, offset);
						using (var brush = new SolidBrush(Color.FromArgb(element.Argb)))
						{
							var topRule = offset < 0;
							var bottomRule = offset > 399;
							if (topRule == true)
							{
								point.Y = 0;
								graphics.DrawArrow8(brush, point);
							}
							else if (bottomRule == true)
							{
								point.Y = Height - Properties.Resources.Allow.Height;
								graphics.DrawArrow2(brush, point);
							}
							else
							{
								graphics.DrawArrow6(brush, point);
							}
						}
					}
				}
			}
			#endregion

			icon = MessageBoxIcon.None;
			message = string.Empty;
			if (available == false)
			{
				icon = MessageBoxIcon.Warning;
				message = Properties.Resources.CAN_NOT_DISPLAY;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only YT format timebases are shown. A channel that is null passes the length test, but
		/// any non-null channel with a wrong length blocks display.
		/// </summary>
		bool IsAvailable()
		{
			// 正しいタイムベースのときのみ表示
			var available = this.Timebase.Format == Controller.DS5100A.TIMEFORMAT.YT;

			// WAVEFORM データの数が正しいときのみ表示
			if (this.Waveform.Channel1 != null &&
				 this.Waveform.Channel1.Length != WaveformLength)
			{
				return false;
			}
			if (this.Waveform.Channel2 != null &&
				 this.Waveform.Channel2.Length != WaveformLength)
			{
				return false;
			}
			return available;
		}
		#endregion

		#region カーソル
		/// <summary>
		/// Picks the first cursor line under the pointer, testing X1, X2, Y1 and Y2 in that order,
		/// and returns a callback that moves only that line; null means no line was hit. The
		/// callback keeps this Cursors object and size, removes MarkerWidth from X again and clamps
		/// to 0..size, so a drag past the edge stops at the border.
		/// </summary>
		public Action<Point> ActionCursor(Point e, Size size)
		{
			// Only X is shifted because the plot is offset horizontally; Y is already in plot
			// coordinates.
			e.X = e.X - MarkerWidth;
			Action<Point> action = null;

			var cursorSetup = this.Cursors;
			if (e.X.Contains(cursorSetup.X1))
			{
				action =
					(location) =>
					{
						cursorSetup.X1 = (location.X - MarkerWidth).Clamp(0, size.Width);
					};
			}
			else if (e.X.Contains(cursorSetup.X2))
			{
				action =
					(location) =>
					{
						cursorSetup.X2 = (location.X - MarkerWidth).Clamp(0, size.Width);
					};
			}
			else if (e.Y.Contains(cursorSetup.Y1))
			{
				action =
					(location) =>
					{
						cursorSetup.Y1 = (location.Y).Clamp(0, size.Height);
					};
			}
			else if (e.Y.Contains(cursorSetup.Y2))
			{
				action =
					(location) =>
					{
						cursorSetup.Y2 = (location.Y).Clamp(0, size.Height);
					};
			}
			return action;
		}

		/// <summary>
		/// Uses the same hit order as ActionCursor so the pointer shape matches the line a drag
		/// would move: VSplit over the vertical X lines, HSplit over the horizontal Y lines.
		/// </summary>
		public System.Windows.Forms.Cursor SetCursor(Point e)
		{
			e.X = e.X - MarkerWidth;
			var setup = this.Cursors;
			if (e.X.Contains(setup.X1))
			{
				return global::System.Windows.Forms.Cursors.VSplit;
			}
			if (e.X.Contains(setup.X2))
			{
				return global::System.Windows.Forms.Cursors.VSplit;
			}
			if (e.Y.Contains(setup.Y1))
			{
				return global::System.Windows.Forms.Cursors.HSplit;
			}
			if (e.Y.Contains(setup.Y2))
			{
				return global::System.Windows.Forms.Cursors.HSplit;
			}
			return global::System.Windows.Forms.Cursors.Default;
		}
		#endregion

		#region プライベート メソッド
		/// <summary>
		/// Draws the frame, edge ticks, centre-axis marks and dotted guides in the plot area. Dash
		/// patterns count in pen widths, here 1 pixel. For example pattern 2, 396 on a 400-pixel
		/// line gives a 2-pixel dash, a 396-pixel gap, then another 2-pixel dash, so each line
		/// leaves only a tick at the top and bottom edge.
		/// </summary>
		private Image Grid(Image image, Color color)
		{
			var width = WaveformLength;
			var height = Height;
			using (var graphics = Graphics.FromImage(image))
			{
				using (var pen = new Pen(color))
				{
					graphics.TranslateTransform(MarkerWidth, 0);

					// グリッド - 枠
					graphics.DrawRectangle(pen, 0, 0, width - 1, height - 1);

					// グリッド - 破線 横
					pen.DashPattern = new Single[] { 2, 396 };
					// Short ticks every 10 pixels; the next loop repeats every 50 pixels with
					// 4-pixel ticks.
					for (int j = 0 * 10; j <= width - 1; j += 10)
					{
						graphics.DrawLine(pen, j, 0, j, height);
					}
					pen.DashPattern = new Single[] { 4, 392 };
					for (int j = 0 * 50; j <= width - 1; j += 50)
					{
						graphics.DrawLine(pen, j, 0, j, height);
					}

					// グリッド - 破線 縦
					pen.DashPattern = new Single[] { 2, 596 };
					for (int j = 0 * 10; j <= height - 1; j += 10)
					{
						graphics.DrawLine(pen, 0, j, width, j);
					}
					pen.DashPattern = new Single[] { 4, 592 };
					for (int j = 0 * 50; j <= height - 1; j += 50)
					{
						graphics.DrawLine(pen, 0, j, width, j);
					}

					// グリッド - 点線 横
					pen.DashPattern = new Single[] { 1.0f, 49 };
					// Columns one and two pixels either side of the centre column 300, dotted
					// every 50 pixels, give division marks along the centre axis.
					var tempWidths = new int[] { 298, 299, 301, 302 };
					foreach (var item in tempWidths)
					{
						graphics.DrawLine(pen, item, 0, item, height);
					}

					// グリッド - 点線 縦
					var heights = new int[] { 198, 199, 201, 202 };
					foreach (var item in heights)
					{
						graphics.DrawLine(pen, 0, item, width, item);
					}

					// グリッド - 点線 横軸
					pen.DashPattern = new Single[] { 1.0f, 9 };
					// The centre column itself is dotted every 10 pixels.
					var tempWidths2 = new int[] { 300 };
					foreach (var item in tempWidths2)
					{
						graphics.DrawLine(pen, item, 0, item, height);
					}

					// グリッド - 点線 縦軸
					var heights2 = new int[] { 200 };
					foreach (var item in heights2)
					{
						graphics.DrawLine(pen, 0, item, width, item);
					}

					// ここから - 枠内ガイド 横軸
					pen.DashPattern = new Single[] { 1, 9 };
					// Dotted guides every 50 pixels across the whole plot, one dot per 10 pixels.
					for (int j = 0 * 50; j <= width - 1; j += 50)
					{
						graphics.DrawLine(pen, j, 0, j, height);
					}

					// ここから - 枠内ガイド 縦軸
					for (int j = 0 * 50; j <= height - 1; j += 50)
					{
						graphics.DrawLine(pen, 0, j, width, j);
					}
				}
			}

			return image;
		}

		private Point[] ToPoint(Byte[] data)
		{
			return ToPoint(0, WaveformLength, data);
		}

		private decimal[] ToVoltage(Byte[] data, decimal scale, decimal offset)
		{
			return ToVoltage(0, WaveformLength, data, scale, offset);
		}

		/// <summary>
		/// x is the sample index and y = (byte - 25) * 2. Example: byte 25 maps to row 0, 125 to
		/// the centre row 200 and 225 to row 400.
		/// </summary>
		private Point[] ToPoint(int x, int length, Byte[] data)
		{
			var points = new Point[length];
			for (int index = 0; index < length; index++)
			{
				points[index] =
					new Point(
						index,
						(data[index + x] - 25) * 2);
			}
			return points;
		}

		/// <summary>
		/// Uses 25 counts per division with 125 at the centre, times scale, minus the channel
		/// offset. Example: byte 100 with scale 0.5 and offset 0 gives (25 / 25) * 0.5 = 0.5.
		/// </summary>
		private decimal[] ToVoltage(int x, int length, Byte[] data, decimal scale, decimal offset)
		{
			var voltages = new decimal[length];
			for (int index = 0; index < length; index++)
			{
				voltages[index] =
					((-data[index + x] + 125) / 25m) * scale - offset;
			}
			return voltages;
		}

		#endregion

		#region IScope  
		/// <summary>
		/// Explicit interface member that forwards to the inherited TimeStamp, so IScope callers
		/// read and write the same value.
		/// </summary>
		DateTime IScope.TimeStamp
		{
			get
			{
				return this.TimeStamp;
			}
			set
			{
				this.TimeStamp = value;
			}
		}
		#endregion
	}
}
