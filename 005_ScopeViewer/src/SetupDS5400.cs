using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cursor = ScopeViewer.DS5400.CursorSetup;

namespace ScopeViewer
{
  /// <summary>
  /// A DS-54xx waveform document: the setup parsed from the native waveform file, drawn,
  /// measured with cursors and exported by ScopeDocument as SetupDS5300 does for the DS-53xx.
  /// </summary>
  public class SetupDS5400 : Controller.DS5400.DS5400Setup, IScope
  {
    private DS5400.Firmware firmware;

    public SetupDS5400()
      : base()
    {
      this.Cursors = new Cursor();
      ScopeDocument.SetDefaults(this);
    }

    /// <summary>
    /// Reads a native waveform file and parses it at once.
    /// </summary>
    public SetupDS5400(string path)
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
      if (ScopeDocument.Parse(this.bytes, DS5400.Firmware.CreateInstance, ref this.firmware, this, n => this.NumChannels = n))
      {
        ScopeDocument.Fill(this.GetChannels(), this.firmware.CreateChannelSetup, this.firmware.Waveforms,
          w => this.Waveform.Channel1 = w, w => this.Waveform.Channel2 = w, w => this.Waveform.Channel3 = w, w => this.Waveform.Channel4 = w);
        this.firmware.CreateTimebaseSetup(this.Timebase);
        this.TimeStamp = this.firmware.CreateDateTime();
      }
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
      ScopeDocument.UpgradeSetup(this.ArgbSetup, this.NumChannels);
      this.Cursors.UpgradeSetup(this);
    }

    public bool ExportCsv(string path, out string text, out MessageBoxIcon icon)
    {
      return ScopeDocument.ExportCsv(path,
        this.firmware == null ? null : () => this.firmware.ExportCsv(this.Model, this.NumChannels, ScopeDocument.ProbeValues(this.NumChannels, this.GetChannels(), c => c.ProbeValue)),
        out text, out icon);
    }

    public bool DrawImage(out Image image, out MessageBoxIcon icon, out string message, DrawType drawAll)
    {
      this.Initialize();
      var cursors = this.Cursors;
      return ScopeDocument.DrawImage(this.Display.Type == Controller.DS5400.DisplayType.YT, Array.ConvertAll(this.GetChannels(), Read),
        new[] { this.Waveform.Channel1, this.Waveform.Channel2, this.Waveform.Channel3, this.Waveform.Channel4 }, this.firmware == null ? null : this.firmware.ToPoint,
        this.ArgbSetup, cursors.X1, cursors.Y1, cursors.X2, cursors.Y2, this.Timebase.Offset, this.Timebase.Scale, out image, out icon, out message);
    }

    public Action<Point> ActionCursor(Point e, Size size)
    {
      var cursorSetup = this.Cursors;
      return ScopeImage.ActionCursor(e, size, cursorSetup.X1, cursorSetup.Y1, cursorSetup.X2, cursorSetup.Y2,
        x => cursorSetup.X1 = x, x => cursorSetup.X2 = x, y => cursorSetup.Y1 = y, y => cursorSetup.Y2 = y);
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
      return ScopeDocument.Serialize(path, this.bytes);
    }

    private Controller.DS5400.ChannelSetup[] GetChannels() =>
      ScopeDocument.Channels(this.NumChannels, this.Channels.Channel1, this.Channels.Channel2, this.Channels.Channel3, this.Channels.Channel4);

    private static ScopeDocument.Channel Read(Controller.DS5400.ChannelSetup channel) =>
      new ScopeDocument.Channel(channel.Display == Controller.DS5400.ON_OFF.On, channel.Invert == Controller.DS5400.ON_OFF.On, channel.Offset, channel.Scale);
  }
}
