/*
 * Exposes the oscilloscope's display settings as typed properties. Each getter queries the
 * instrument with DSO.GetString, using Category and a key, then parses the reply with
 * EnumAttribute.Parse. Each setter formats the enum with EnumAttribute.ToString and sends it
 * through SetValue. Cursors reads Type to decide how to interpret its own cursor mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Controller.DS5300
{
  public class Display : PropertyContainerDS5300, ISetup
  {
    public Display(DS5300 instrument)
      : base(instrument, "Display")
    {
      // Maps each property key to a set format, with {0} filled by the value, and the matching
      // query command.
      Properties = new Dictionary<string, PropertyContainer.CommandInfo>
      {
        {
          "Type",
          new PropertyContainer.CommandInfo("XYDS {0}", "XYDS?")
        },
        {
          "Vector",
          new PropertyContainer.CommandInfo("VECT {0}", "VECT?")
        },
        {
          "Graticule",
          new PropertyContainer.CommandInfo("GRAT {0}", "GRAT?")
        },
        {
          "Persist",
          new PropertyContainer.CommandInfo("PERS {0}", "PERS?")
        }
      };
    }

    /// <summary>
    /// Changing this switches the enum family that Cursors.Type and Cursors.Position use.
    /// </summary>
    [Editable]
    public DisplayType Type
    {
      get
      {
        return EnumAttribute.Parse<DisplayType>(DSO.GetString(Category, "Type"));
      }
      set
      {
        SetValue("Type", EnumAttribute.ToString(value));
      }
    }

    [Editable]
    public ON_OFF Vector
    {
      get
      {
        return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Vector"));
      }
      set
      {
        SetValue("Vector", EnumAttribute.ToString(value));
      }
    }

    [Editable]
    public Graticule Graticule
    {
      get
      {
        return EnumAttribute.Parse<Graticule>(DSO.GetString(Category, "Graticule"));
      }
      set
      {
        SetValue("Graticule", EnumAttribute.ToString(value));
      }
    }

    /// <summary>
    /// The getter and setter pass different key strings to the instrument access calls.
    /// </summary>
    [Editable]
    public Persist PersistTime
    {
      get
      {
        return EnumAttribute.Parse<Persist>(DSO.GetString(Category, "Persist. Time"));
      }
      set
      {
        SetValue("Persist", EnumAttribute.ToString(value));
      }
    }

    /// <summary>
    /// Read-only and not marked Editable; DisplayName labels it "Gradation".
    /// </summary>
    [DisplayName("Gradation")]
    public ColorGradation ColorGradation
    {
      get
      {
        return EnumAttribute.Parse<ColorGradation>(DSO.GetString(Category, "Color Gradation"));
      }
    }
  }
}
