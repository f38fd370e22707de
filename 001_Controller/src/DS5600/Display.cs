/*
 * Exposes the scope's display settings: XY or YT type, vector drawing, graticule, persistence and
 * colour gradation. Getters read labelled strings from DSO and parse them into enums, and setters
 * send enum text through the keys below. Cursors reads Type on every access to pick its cursor
 * enum and position class.
 */
namespace Controller.DS5600
{
    public class Display : PropertyContainerDS5600, ISetup
    {
        public Display(DS5600 instrument)
            : base(instrument, "Display")
        {
            Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
                             {
                                 { "Type", new CommandInfo("XYDS {0}", "XYDS?") },
                                 { "Vector", new CommandInfo("VECT {0}", "VECT?") },
                                 { "Graticule", new CommandInfo("GRAT {0}", "GRAT?") },
                                 { "Persist", new CommandInfo("PERS {0}", "PERS?") },
                             };
        }

        /// <summary>
        /// Changing this changes how Cursors.Type parses the stored cursor mode and which class
        /// Cursors.Position builds.
        /// </summary>
        [Editable]
        public DisplayType Type { get { return EnumAttribute.Parse<DisplayType>(DSO.GetString(Category, "Type")); } set { SetValue("Type", EnumAttribute.ToString(value)); } }
        [Editable]
        public ON_OFF Vector { get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Vector")); } set { SetValue("Vector", EnumAttribute.ToString(value)); } }
        [Editable]
        public Graticule Graticule { get { return EnumAttribute.Parse<Graticule>(DSO.GetString(Category, "Graticule")); } set { SetValue("Graticule", EnumAttribute.ToString(value)); } }
        /// <summary>
        /// Reads the label "Persist. Time" but writes the key "Persist".
        /// </summary>
        [Editable]
        public Persist PersistTime { get { return EnumAttribute.Parse<Persist>(DSO.GetString(Category, "Persist. Time")); } set { SetValue("Persist", EnumAttribute.ToString(value)); } }
        /// <summary>
        /// Read-only: Properties has no key for it, so it cannot be sent.
        /// </summary>
        [global::System.ComponentModel.DisplayName("Gradation")]
        public ColorGradation ColorGradation { get { return EnumAttribute.Parse<ColorGradation>(DSO.GetString(Category, "Color Gradation")); } }
    }
}
