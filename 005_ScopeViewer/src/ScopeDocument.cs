using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Controller;

namespace ScopeViewer
{
  /// <summary>
  /// What the DS-54xx, DS-54xxA, DS-55xx and DS-56xx documents do alike, done as SetupDS5300 does
  /// it for the DS-53xx. Their setups, channels and firmware layouts are types of their own, so
  /// each document hands in its model's parts as values and delegates.
  /// </summary>
  internal static class ScopeDocument
  {
    /// <summary>
    /// A firmware layout's CreateInstance: the layout that reads the bytes, or null.
    /// </summary>
    internal delegate TFirmware CreateInstance<TFirmware>(byte[] array, out string model, out int numChannels);

    /// <summary>
    /// What the drawing reads of one channel: whether it is shown and inverted, its offset and
    /// its scale.
    /// </summary>
    internal class Channel
    {
      public readonly bool Visible;
      public readonly bool Invert;
      public readonly decimal Offset;
      public readonly decimal Scale;

      public Channel(bool visible, bool invert, decimal offset, decimal scale)
      {
        this.Visible = visible;
        this.Invert = invert;
        this.Offset = offset;
        this.Scale = scale;
      }
    }

    /// <summary>
    /// The readouts, colours and note of a new document.
    /// </summary>
    internal static void SetDefaults(IScope scope)
    {
      scope.Readout =
        new string[][]
        {
          new string[] { @"Timebase,Scale", @"Timebase,Offset" },
          new string[] { @"Channels\Channel1,Scale" },
          new string[] { @"Channels\Channel2,Scale" },
          new string[0],
          new string[0],
        };
      scope.ArgbSetup = new ArgbSetup();
      scope.Note = Properties.Resources.NOTE_DEFAULT;
    }

    /// <summary>
    /// Channels 1 and 2, and 3 and 4 as well when the document has four.
    /// </summary>
    internal static T[] Channels<T>(int numChannels, T channel1, T channel2, T channel3, T channel4)
    {
      if (numChannels == 4)
      {
        return new[] { channel1, channel2, channel3, channel4 };
      }
      return new[] { channel1, channel2 };
    }

    /// <summary>
    /// Parses the raw bytes into the model's firmware layout and sets the model and the channel
    /// count from it. Returns false, changing nothing, when no bytes are held; throws when no
    /// layout reads them.
    /// </summary>
    internal static bool Parse<TFirmware>(byte[] bytes, CreateInstance<TFirmware> createInstance, ref TFirmware firmware, IModel setup, Action<int> setNumChannels)
      where TFirmware : class
    {
      if (bytes == null)
      {
        return false;
      }

      var model = string.Empty;
      var numChannels = 0;
      firmware = createInstance(bytes, out model, out numChannels);
      if (firmware == null)
      {
        throw new InvalidOperationException();
      }
      setup.Model = model;
      // Setting 4 creates channels 3 and 4.
      setNumChannels(numChannels);
      return true;
    }

    /// <summary>
    /// Fills each channel's setup from the firmware and sets its waveform, one setter a channel.
    /// </summary>
    internal static void Fill<TChannel>(TChannel[] channels, Action<int, TChannel> createChannelSetup, byte[][] waveforms, params Action<byte[]>[] setWaveforms)
    {
      for (int i = 0; i < channels.Length; i++)
      {
        createChannelSetup(i, channels[i]);
        setWaveforms[i](waveforms[i]);
      }
    }

    /// <summary>
    /// The palette follows the channel count, so that ChannelArgb has an entry a channel.
    /// </summary>
    internal static void UpgradeSetup(ArgbSetup argbSetup, int numChannels)
    {
      if (argbSetup.ChannelArgb.Length != numChannels)
      {
        if (numChannels == 2) { argbSetup.ChannelArgb = ArgbSetup.ChannelArgb2; }
        if (numChannels == 4) { argbSetup.ChannelArgb = ArgbSetup.ChannelArgb4; }
      }
    }

    /// <summary>
    /// The probe value of each channel, as the firmware's CSV export takes them.
    /// </summary>
    internal static decimal[] ProbeValues<TChannel>(int numChannels, TChannel[] channels, Func<TChannel, decimal> probeValue)
    {
      var probeValues = new decimal[numChannels];
      for (int i = 0; i < probeValues.Length; i++)
      {
        probeValues[i] = probeValue(channels[i]);
      }
      return probeValues;
    }

    /// <summary>
    /// Writes the CSV text that the firmware layout makes from the raw capture. Without parsed
    /// firmware (csv is null), nothing is written.
    /// </summary>
    internal static bool ExportCsv(string path, Func<string> csv, out string text, out MessageBoxIcon icon)
    {
      if (csv == null)
      {
        text = Properties.Resources.DIALOG_CSV_ERROR;
        icon = MessageBoxIcon.Warning;
        return false;
      }

      try
      {
        var content = csv();
        using (var stream = File.Open(path, FileMode.Create, FileAccess.Write))
        {
          using (var writer = new StreamWriter(stream, Encoding.ASCII))
          {
            writer.Write(content);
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
    /// Draws the traces (points from toPoint, which is null without parsed firmware), cursors
    /// and markers. Returns true, with a warning, only when the display is not in Yt mode
    /// (available is false); the traces are then left out.
    /// </summary>
    internal static bool DrawImage(bool available, Channel[] channels, byte[][] data, Func<byte[], bool, Point[]> toPoint, ArgbSetup argbSetup,
      int x1, int y1, int x2, int y2, decimal timebaseOffset, decimal timebaseScale, out Image image, out MessageBoxIcon icon, out string message)
    {
      var traces = new ScopeImage.Trace[channels.Length];
      for (int i = 0; i < channels.Length; i++)
      {
        var channel = channels[i];
        traces[i] = new ScopeImage.Trace
        {
          Visible = channel.Visible,
          Argb = argbSetup.ChannelArgb[i],
          Points = toPoint != null && data[i] != null ? toPoint(data[i], channel.Invert) : null,
          Offset = channel.Offset,
          Scale = channel.Scale,
        };
      }

      image = ScopeImage.Draw(available, traces, argbSetup, x1, y1, x2, y2, timebaseOffset, timebaseScale);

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
    /// Writes the raw capture bytes unchanged. Returns false when there is no raw capture.
    /// </summary>
    internal static bool Serialize(string path, byte[] bytes)
    {
      if (bytes == null)
      {
        return false;
      }

      File.WriteAllBytes(path, bytes);
      return true;
    }
  }
}
