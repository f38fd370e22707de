/*
 * Exposes the oscilloscope's cursor settings as properties that read from and write to the
 * instrument through command strings. The cursor mode is parsed into one of two enum families,
 * chosen by the display's current Yt or XY setting. Position then uses that mode to decide which
 * position object to hand back. Both getters query the instrument on every access instead of
 * caching.
 */
using System;
using System.Collections.Generic;

namespace Controller.DS5300
{
  public class Cursors : PropertyContainerDS5300, ISetup
  {
    public Cursors(DS5300 instrument)
      : base(instrument, "Cursors")
    {
      // Each entry pairs a set-command format with its query command; the Time and Amplitude set
      // commands take two arguments, filling {0} and {1}.
      Properties = new Dictionary<string, PropertyContainer.CommandInfo>
      {
        {
          "Type",
          new PropertyContainer.CommandInfo("CURM {0}", "CURM?")
        },
        {
          "Time",
          new PropertyContainer.CommandInfo("HCUR {0},{1}", "HCUR?")
        },
        {
          "Amplitude",
          new PropertyContainer.CommandInfo("VCUR {0},{1}", "VCUR?")
        }
      };
    }

    [Editable]
    public Enum Type
    {
      get
      {
        // The display type is read first because the same cursor-mode reply is parsed into
        // YtCursorType in Yt mode and into XyCursorType otherwise. The cast to Enum gives both
        // branches one common type.
        return DSO.Display.Type == DisplayType.Yt ? EnumAttribute.Parse<YtCursorType>(DSO.GetString(Category, "Type")) : (Enum) EnumAttribute.Parse<XyCursorType>(DSO.GetString(Category, "Type"));
      }
      set
      {
        // The value may belong to either cursor enum, because EnumAttribute.ToString accepts any
        // Enum.
        SetValue("Type", EnumAttribute.ToString(value));
      }
    }

    /// <summary>
    /// Each read queries the display type and cursor mode again and builds a new position object.
    /// </summary>
    public CursorPositionBase Position
    {
      get
      {
        if (DSO.Display.Type == DisplayType.Yt)
        {
          // The cast depends on Type having returned a YtCursorType, which it does whenever the
          // display reads as Yt.
          switch ((YtCursorType)Type)
          {
            case YtCursorType.Time:
              return new YtCursorPosition_DH(DSO);
            case YtCursorType.Amplitude:
              return new YtCursorPosition_DV(DSO);
            case YtCursorType.Time_Amplitude:
              return new YtCursorPosition_DHDV(DSO);
            case YtCursorType.ValueAtCursor:
              return new VatCursorPosition(DSO);
            // Any mode without a dedicated class falls back to the base position object.
            default:
              return new CursorPositionBase(DSO);
          }
        }
        else
        {
          switch ((XyCursorType)Type)
          {
            case XyCursorType.Amplitude_X:
              return new XyCursorPosition_DH(DSO);
            case XyCursorType.Amplitude_Y:
              return new XyCursorPosition_DV(DSO);
            case XyCursorType.Amplitude_X_Y:
              return new XyCursorPosition_DHDV(DSO);
            default:
              return new CursorPositionBase(DSO);
          }
        }
      }
    }
  }
}
