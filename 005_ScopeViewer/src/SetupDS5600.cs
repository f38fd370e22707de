using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Cursor = ScopeViewer.DS5600.CursorSetup;

namespace ScopeViewer
{
  /// <summary>
  /// A DS-56xx waveform document: the setup parsed from the native waveform file, drawn,
  /// measured with cursors and exported as SetupDS5300 does for the DS-53xx.
  /// </summary>
  public class SetupDS5600 : Controller.DS5600.DS5600Setup, IScope
  {
    private DS5600.Firmware firmware;

    public SetupDS5600()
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
    /// Reads a native waveform file and parses it at once.
    /// </summary>
    public SetupDS5600(string path)
      : this()
    {
      this.bytes = File.ReadAllBytes(path);
      this.Initialize();
    }

    public Cursor Cursors { get; set; }

    /// <summary>
    /// Replaces the model, channel count, channel and timebase settings, waveforms and time
    /// stamp with the values parsed from the raw bytes. Does nothing when no bytes are held.
    /// </summary>
    [Controller.Hidden]
    public void Initialize()
    {
      if (this.bytes == null)
      {
        return;
      }

      var model = string.Empty;
      var numChannels = 0;
      firmware = DS5600.Firmware.CreateInstance(this.bytes, out model, out numChannels);
      if (firmware == null)
      {
        throw new InvalidOperationException();
      }
      this.Model = model;
      // Setting 4 creates channels 3 and 4.
      this.NumChannels = numChannels;
      firmware.CreateChannelSetup(0, this.Channels.Channel1);
      firmware.CreateChannelSetup(1, this.Channels.Channel2);
      this.Waveform.Channel1 = firmware.Waveforms[0];
      this.Waveform.Channel2 = firmware.Waveforms[1];
      if (numChannels == 4)
      {
        firmware.CreateChannelSetup(2, this.Channels.Channel3);
        firmware.CreateChannelSetup(3, this.Channels.Channel4);
        this.Waveform.Channel3 = firmware.Waveforms[2];
        this.Waveform.Channel4 = firmware.Waveforms[3];
      }
      firmware.CreateTimebaseSetup(this.Timebase);
      this.TimeStamp = firmware.CreateDateTime();
    }

    [Controller.Hidden]
    public string[][] Readout { get; set; }
    [Controller.Hidden]
    public string Note { get; set; }
    [Controller.Hidden]
    public ArgbSetup ArgbSetup { get; set; }

    [Controller.Hidden]
    public void UpgradeSetup()
    {
      // The palette follows the channel count, so that ChannelArgb has an entry a channel.
      if (this.ArgbSetup.ChannelArgb.Length != this.NumChannels)
      {
        if (this.NumChannels == 2) { this.ArgbSetup.ChannelArgb = ArgbSetup.ChannelArgb2; }
        if (this.NumChannels == 4) { this.ArgbSetup.ChannelArgb = ArgbSetup.ChannelArgb4; }
      }
      this.Cursors.UpgradeSetup(this);
    }

    /// <summary>
    /// The CSV text comes from the raw capture through the firmware layout. Without parsed
    /// firmware, nothing is written.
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
        var probeValues = new decimal[this.NumChannels];
        var channels = this.GetChannels();
        for (int i = 0; i < probeValues.Length; i++)
        {
          probeValues[i] = channels[i].ProbeValue;
        }

        var csv = this.firmware.ExportCsv(this.Model, this.NumChannels, probeValues);
        using (var stream = File.Open(path, FileMode.Create, FileAccess.Write))
        {
          using (var writer = new StreamWriter(stream, Encoding.ASCII))
          {
            writer.Write(csv);
          }
        }
      }
      catch (IOException)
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
    /// Returns true, with a warning, only when the display is not in Yt mode; the traces are
    /// then left out.
    /// </summary>
    public bool DrawImage(out Image image, out MessageBoxIcon icon, out string message, DrawType drawAll)
    {
      if (this.bytes != null)
      {
        this.Initialize();
      }
      var available = this.Display.Type == Controller.DS5600.DisplayType.YT;

      var channels = this.GetChannels();
      var data = new byte[][] { this.Waveform.Channel1, this.Waveform.Channel2, this.Waveform.Channel3, this.Waveform.Channel4 };
      var traces = new ScopeImage.Trace[channels.Length];
      for (int i = 0; i < channels.Length; i++)
      {
        var channel = channels[i];
        traces[i] = new ScopeImage.Trace
        {
          Visible = channel.Display == Controller.DS5600.ON_OFF.On,
          Argb = this.ArgbSetup.ChannelArgb[i],
          Points = this.firmware != null && data[i] != null ? this.firmware.ToPoint(data[i], channel.Invert == Controller.DS5600.ON_OFF.On) : null,
          Offset = channel.Offset,
          Scale = channel.Scale,
        };
      }

      var cursors = this.Cursors;
      image = ScopeImage.Draw(available, traces, this.ArgbSetup, cursors.X1, cursors.Y1, cursors.X2, cursors.Y2, this.Timebase.Offset, this.Timebase.Scale);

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

    private Controller.DS5600.ChannelSetup[] GetChannels()
    {
      if (this.NumChannels == 4)
      {
        return new[] { this.Channels.Channel1, this.Channels.Channel2, this.Channels.Channel3, this.Channels.Channel4 };
      }
      return new[] { this.Channels.Channel1, this.Channels.Channel2 };
    }

    public Action<Point> ActionCursor(Point e, Size size)
    {
      var cursorSetup = this.Cursors;
      switch (ScopeImage.HitCursor(e, cursorSetup.X1, cursorSetup.Y1, cursorSetup.X2, cursorSetup.Y2))
      {
        case 1:
          return (location) => { cursorSetup.X1 = (location.X - ScopeImage.MarkerWidth).Clamp(0, size.Width); };
        case 2:
          return (location) => { cursorSetup.X2 = (location.X - ScopeImage.MarkerWidth).Clamp(0, size.Width); };
        case 3:
          return (location) => { cursorSetup.Y1 = location.Y.Clamp(0, size.Height); };
        case 4:
          return (location) => { cursorSetup.Y2 = location.Y.Clamp(0, size.Height); };
      }
      return null;
    }

    public System.Windows.Forms.Cursor SetCursor(Point e)
    {
      var cursorSetup = this.Cursors;
      return ScopeImage.SetCursor(e, cursorSetup.X1, cursorSetup.Y1, cursorSetup.X2, cursorSetup.Y2);
    }

    /// <summary>
    /// Writes the raw capture bytes unchanged. Returns false when there is no raw capture.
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
  }
}
