/*
 * Loads a DS5300 data file and fills the inherited channel, timebase, waveform and time stamp
 * settings from it. Those settings are then rendered as a 500 by 400 plot with a 16-pixel marker
 * strip, exported as CSV, or written back as a copy of the raw file. The raw bytes are the shared
 * source. Initialize parses them into a firmware object, and DrawImage re-runs Initialize first
 * whenever bytes are present. Two or four channels are handled, following the count the file
 * reports. Cursor hit tests mirror the drawing offset, so cursor values stay relative to the plot.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Cursor = ScopeViewer.DS5300.CursorSetup;

namespace ScopeViewer
{
  // 2016/01/21:カーソルを加算
  // 2016/01/23: XLS, CSV の出力は一旦停止
  // 2016/03/31: CSV 出力を再度実装
  // 2016/04/21: オプション - カーソルラインを作成
  // 2016/07/26: Timestamp を追加
  // 2016/08/04: Timestamp を修正
  // 2020/03/25: エクスポート・書き允許「ラベル」をサポート
  // 2020/03/29: オプション - タイムスタンプ追加

  public class SetupDS5300 : Controller.DS5300.DS5300Setup, IScope
  {
    const Int32 Height = 400;
    /// <summary>
    /// The plot is 500 pixels wide here, giving 10 horizontal divisions of 50 pixels.
    /// </summary>
    const Int32 Width = 500;
    const Int32 MarkerWidth = 16;

    /// <summary>
    /// Parser built from the loaded bytes. It stays null when no file was loaded, which ExportCsv
    /// checks before exporting.
    /// </summary>
    private DS5300.Firmware firmware;

    public SetupDS5300()
      : base()
    {
      this.Cursors = new Cursor();
      this.Readout =
        new string[][]
        {
          new string[] { @"Timebase,Scale", @"Timebase,Offset" },
          new string[] { @"Channels\Channel1,Scale" },
          new string[] { @"Channels\Channel2,Scale" },
          new string[0],
          new string[0],
        };
      this.ArgbSetup = new ArgbSetup();
      this.Note = Properties.Resources.NOTE_DEFAULT;
    }

    /// <summary>
    /// Reads the whole file into memory and parses it at once; a file that cannot be read or
    /// recognised throws from here.
    /// </summary>
    public SetupDS5300(string path)
      : this()
    {
      this.bytes = File.ReadAllBytes(path);
      this.Initialize();
    }

    #region プロパティ
    public Cursor Cursors { get; set; }

    /// <summary>
    /// Does nothing when no bytes are loaded. Otherwise it parses them and throws
    /// InvalidOperationException when CreateInstance returns null. It then copies model, channel
    /// count, channel and timebase settings, waveforms and time stamp into this setup.
    /// </summary>
    [Controller.Hidden]
    public void Initialize()
    {
      // Firmware
      if (this.bytes == null)
      {
        return;
      }

      var model = string.Empty;
      var numChannels = 0;
      firmware = DS5300.Firmware.CreateInstance(this.bytes, out model, out numChannels);
      if (firmware == null)
      {
        throw new InvalidOperationException();
      }
      this.Model = model;
      this.NumChannels = numChannels;
      firmware.CreateChannelSetup(0, this.Channels.Channel1);
      firmware.CreateChannelSetup(1, this.Channels.Channel2);
      // Channels 3 and 4 may be absent in a setup built for two channels, so they are created
      // before being filled.
      if (numChannels == 4)
      {
        if (this.Channels.Channel3 == null)
        {
          this.Channels.Channel3 = new Controller.DS5300.ChannelSetup();
        }
        if (this.Channels.Channel4 == null)
        {
          this.Channels.Channel4 = new Controller.DS5300.ChannelSetup();
        }

        firmware.CreateChannelSetup(2, this.Channels.Channel3);
        firmware.CreateChannelSetup(3, this.Channels.Channel4);
      }

      firmware.CreateTimebaseSetup(this.Timebase);

      this.Waveform.Channel1 = firmware.Waveforms[0];
      this.Waveform.Channel2 = firmware.Waveforms[1];
      if (numChannels == 4)
      {
        this.Waveform.Channel3 = firmware.Waveforms[2];
        this.Waveform.Channel4 = firmware.Waveforms[3];
      }

      this.TimeStamp = firmware.CreateDateTime();
    }

    [Controller.Hidden]
    public string[][] Readout { get; set; }
    [Controller.Hidden]
    public string Note { get; set; }
    [Controller.Hidden]
    public ArgbSetup ArgbSetup { get; set; }

    /// <summary>
    /// Replaces the channel colour array with the shared two- or four-colour default when its
    /// length differs from the channel count; other counts leave it unchanged. The cursor upgrade
    /// runs afterwards.
    /// </summary>
    [Controller.Hidden]
    public void UpgradeSetup()
    {
      if (this.ArgbSetup.ChannelArgb.Length != this.NumChannels)
      {
        if (this.NumChannels == 2) { this.ArgbSetup.ChannelArgb = ArgbSetup.ChannelArgb2; }
        if (this.NumChannels == 4) { this.ArgbSetup.ChannelArgb = ArgbSetup.ChannelArgb4; }
      }
      // Version 2.12.8
      this.Cursors.UpgradeSetup(this);
    }
    #endregion

    #region 画像出力
    /// <summary>
    /// The firmware object builds the CSV text; this method only supplies probe values per channel
    /// and writes the text, replacing any existing file. Returns false with a warning when nothing
    /// was loaded, or with an error when the write fails. Other exceptions pass through.
    /// </summary>
    public bool ExportCsv(string path, out string text, out MessageBoxIcon icon)
    {
      if (this.firmware == null)
      {
        text = Properties.Resources.DIALOG_CSV_ERROR;
        icon = MessageBoxIcon.Warning;
        return false;
      }

      try
      {
        decimal[] probeValues = null;
        // Probe values follow channel order. For a count other than 2 or 4, null is passed on.
        if (this.NumChannels == 2)
        {
          probeValues = new decimal[] { this.Channels.Channel1.ProbeValue, this.Channels.Channel2.ProbeValue };
        }
        if (this.NumChannels == 4)
        {
          probeValues = new decimal[] { this.Channels.Channel1.ProbeValue, this.Channels.Channel2.ProbeValue, this.Channels.Channel3.ProbeValue, this.Channels.Channel4.ProbeValue };
        }

        var csv = this.firmware.ExportCsv(this.Model, this.NumChannels, probeValues);
        using (var stream = File.Open(path, FileMode.Create, FileAccess.Write))
        {
          // ASCII encoding writes any character above 127 as a question mark.
          using (var writer = new StreamWriter(stream, Encoding.ASCII))
          {
            writer.Write(csv);
          }
        }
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
    /// Returns true only when the display type is not YT, with a warning message. The image still
    /// carries cursors, trigger marker, grid and channel markers in that case.
    /// </summary>
    public bool DrawImage(out Image image, out MessageBoxIcon icon, out string message, DrawType drawAll)
    {
      // Re-parses the bytes on each draw, so the drawn values come from the file.
      if (this.bytes != null)
      {
        this.Initialize();
      }
      var available = this.Display.Type == Controller.DS5300.DisplayType.Yt;

      // ChannelArgb must hold at least as many colours as there are channels or the indexing below
      // throws; UpgradeSetup matches its length to NumChannels.
      DrawInfo[] args = null;
      if (this.NumChannels == 4)
      {
        args = new DrawInfo[]
          {
            new DrawInfo(this.Channels.Channel1, this.ArgbSetup.ChannelArgb[0], this.Waveform.Channel1),
            new DrawInfo(this.Channels.Channel2, this.ArgbSetup.ChannelArgb[1], this.Waveform.Channel2),
            new DrawInfo(this.Channels.Channel3, this.ArgbSetup.ChannelArgb[2], this.Waveform.Channel3),
            new DrawInfo(this.Channels.Channel4, this.ArgbSetup.ChannelArgb[3], this.Waveform.Channel4),
          };
      }
      else
      {
        args = new DrawInfo[]
          {
            new DrawInfo(this.Channels.Channel1, this.ArgbSetup.ChannelArgb[0], this.Waveform.Channel1),
            new DrawInfo(this.Channels.Channel2, this.ArgbSetup.ChannelArgb[1], this.Waveform.Channel2),
          };
      }

      image = new Bitmap(Width + MarkerWidth, Height);
      using (var graphics = Graphics.FromImage(image))
      {
        graphics.TranslateTransform(MarkerWidth, 0);

        if (available == true)
        {
          foreach (var element in args)
          {
            // Null entries or channels are skipped; only channels set to ON that have data are
            // drawn, with pixels mapped by the firmware object.
            if (element != null && element.Channel != null)
            {
              if (element.Channel.Display == Controller.DS5300.ON_OFF.ON &&
                element.Data != null)
              {
                var points = this.ToPoint(element.Data);
                using (var pen = new Pen(Color.FromArgb(element.Argb)))
                {
                  graphics.DrawLines(pen, points);
                }
              }
            }
          }
        }

        // カーソル
        var setup = this.Cursors;
        // Cursor positions are plot coordinates of the translated Graphics; dash-dot marks the
        // first pair and dash-dot-dot the second.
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
        using (var brush = new SolidBrush(Color.FromArgb(this.ArgbSetup.ForeArgb)))
        {
          var graphWidth = image.Width - MarkerWidth;
          // Positive offsets move the marker right. Example: an offset equal to one scale gives
          // delay -50, so center = 250 + 50 = 300 and the arrow goes at x = 293.
          var delayPixels = -(this.Timebase.Offset / this.Timebase.Scale) * graphWidth / 10;
          var center = (graphWidth / 2) - (int)delayPixels;
          var leftRule = center < 0;
          var rightRule = center > graphWidth - 1;
          var arrowPoint = new Point(center - 7, 0);
          // A trigger point off the plot pins a different arrow to the near edge.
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
        }

        // The grid is drawn last in this Graphics, so its lines overlay the traces; Grid opens its
        // own translated Graphics.
        this.Grid(image, Color.FromArgb(this.ArgbSetup.GridArgb));
      }

      #region チャンネルマーカー
      // An untranslated Graphics draws the channel markers into the left strip.
      using (var graphics = Graphics.FromImage(image))
      {
        foreach (var element in args)
        {
          if (element != null && element.Channel != null)
          {
            if (element.Channel.Display == Controller.DS5300.ON_OFF.ON)
            {
              // Uses 50 pixels per division, measured from row 193. Example: an offset equal to
              // minus the scale gives 193 + 50 = 243. Values past row 0 or 399 pin an edge arrow.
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
    #endregion

    #region カーソル
    /// <summary>
    /// Tests X1, X2, Y1 and Y2 in that order after removing MarkerWidth from X. It returns a
    /// callback that drags only the hit line and clamps it to 0..size, or null when no line is hit.
    /// </summary>
    public Action<Point> ActionCursor(Point e, Size size)
    {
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
    /// Uses the ActionCursor hit order: VSplit over a vertical line, HSplit over a horizontal one,
    /// otherwise the default pointer.
    /// </summary>
    public System.Windows.Forms.Cursor SetCursor(Point e)
    {
      e.X = e.X - MarkerWidth;
      var setup = this.Cursors;
      if (e.X.Contains(setup.X1))
      {
        return System.Windows.Forms.Cursors.VSplit;
      }
      if (e.X.Contains(setup.X2))
      {
        return System.Windows.Forms.Cursors.VSplit;
      }
      if (e.Y.Contains(setup.Y1))
      {
        return System.Windows.Forms.Cursors.HSplit;
      }
      if (e.Y.Contains(setup.Y2))
      {
        return System.Windows.Forms.Cursors.HSplit;
      }
      return System.Windows.Forms.Cursors.Default;
    }
    #endregion

    #region プライベート メソッド
    private Image Grid(Image image, Color color)
    {
      var width = Width;
      var height = Height;
      using (var graphics = Graphics.FromImage(image))
      {
        using (var pen = new Pen(color))
        {
          graphics.TranslateTransform(MarkerWidth, 0);

          // グリッド - 枠
          graphics.DrawRectangle(pen, 0, 0, width - 1, height - 1);

          // グリッド - 破線 は横線
          pen.DashPattern = new Single[] { 2, 396 };
          for (int j = 0 * 50; j <= width - 1; j += 50)
          {
            graphics.DrawLine(pen, j, 0, j, height);
          }

          // グリッド - 破線 は縦線
          pen.DashPattern = new Single[] { 2, 496 };
          for (int j = 0 * 50; j <= height - 1; j += 50)
          {
            graphics.DrawLine(pen, 0, j, width, j);
          }

          // グリッド - 点線 は横線
          pen.DashPattern = new Single[] { 1.0f, 49 };
          // Columns 248, 249, 251 and 252 sit beside the centre column 250; dotted every 50
          // pixels, they give division marks along the axis.
          var tempWidths = new int[] { 248, 249, 251, 252 };
          foreach (var item in tempWidths)
          {
            graphics.DrawLine(pen, item, 0, item, height);
          }

          // グリッド - 点線 は縦線
          var heights = new int[] { 198, 199, 201, 202 };
          foreach (var item in heights)
          {
            graphics.DrawLine(pen, 0, item, width, item);
          }

          // グリッド - 点線 は横線 x :横線
          pen.DashPattern = new Single[] { 1.0f, 9 };
          var tempWidths2 = new int[] { 250 };
          foreach (var item in tempWidths2)
          {
            graphics.DrawLine(pen, item, 0, item, height);
          }

          // グリッド - 点線 は縦線
          var heights2 = new int[] { 200 };
          foreach (var item in heights2)
          {
            graphics.DrawLine(pen, 0, item, width, item);
          }

          // ここから - 枠内ガイド の横線
          pen.DashPattern = new Single[] { 1, 9 };
          for (int j = 0 * 50; j <= width - 1; j += 50)
          {
            graphics.DrawLine(pen, j, 0, j, height);
          }

          // ここから - 枠内ガイド の縦線
          for (int j = 0 * 50; j <= height - 1; j += 50)
          {
            graphics.DrawLine(pen, 0, j, width, j);
          }
        }
      }

      return image;
    }

    /// <summary>
    /// The pixel mapping comes from the firmware object, so Initialize must have run on loaded
    /// bytes first.
    /// </summary>
    private Point[] ToPoint(byte[] data)
    {
      return firmware.ToPoint(data);
    }
    #endregion

    /// <summary>
    /// Writes back the bytes exactly as loaded, not the edited settings, and returns false when
    /// nothing was loaded. Write errors are not caught here.
    /// </summary>
    public bool Serialize(string path)
    {
      if (this.bytes == null)
      {
        return false;
      }

      File.WriteAllBytes(path, this.bytes);
      return true;
    }
    #region Class - DrawInfo
    /// <summary>
    /// Holds one channel's settings, colour and waveform so the drawing loops treat two and four
    /// channels alike.
    /// </summary>
    class DrawInfo
    {
      public Controller.DS5300.ChannelSetup Channel;
      public Int32 Argb;
      public byte[] Data;
      public DrawInfo(Controller.DS5300.ChannelSetup channel, Int32 argb, byte[] data)
      {
        this.Channel = channel;
        this.Argb = argb;
        this.Data = data;
      }
    }
    #endregion

    #region IScope
    /// <summary>
    /// Explicit interface member forwarding to the inherited TimeStamp, which Initialize sets from
    /// the file.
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
