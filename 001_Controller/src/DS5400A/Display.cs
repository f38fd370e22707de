/*
 * Exposes the scope's display settings as enum properties. Each is read from the instrument under
 * the "Display" category and written through SetValue with the command templates built in the
 * constructor. Cursors reads Type from here to choose which cursor enum to parse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace Controller.DS5400A
{
	public class Display : PropertyContainerDS5400A, ISetup
	{
		public Display(DS5400A instrument) : base(instrument, "Display")
		{
            Properties = new Dictionary<string, CommandInfo> 
            {
                {"Type", new CommandInfo("XYDS {0}", "XYDS?")},
                {"Vector", new CommandInfo("VECT {0}", "VECT?")},
                {"Graticule", new CommandInfo("GRAT {0}", "GRAT?")},
                {"Persist", new CommandInfo("PERS {0}", "PERS?")},
            };
        }
        [Editable]
        public DisplayType Type
        {
            get { return EnumAttribute.Parse<DisplayType>(DSO.GetString(Category, "Type")); }
            set { SetValue("Type", EnumAttribute.ToString(value)); }
        }
        [Editable]
        public ON_OFF Vector
        {
            get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Vector")); }
            set { SetValue("Vector", EnumAttribute.ToString(value)); }
        }
        [Editable]
        public Graticule Graticule
        {
            get { return EnumAttribute.Parse<Graticule>(DSO.GetString(Category, "Graticule")); }
            set { SetValue("Graticule", EnumAttribute.ToString(value)); }
        }
        [Editable]
        public Persist PersistTime
        {
            // Reads the label "Persist. Time" but writes under the "Persist" key, which selects
            // the PERS command.
            get { return EnumAttribute.Parse<Persist>(DSO.GetString(Category, "Persist. Time")); }
            set { SetValue("Persist", EnumAttribute.ToString(value)); }
        }
        /// <summary>
        /// This property can only be read: it has no setter and no command entry, and its stored
        /// label is "Color Gradation".
        /// </summary>
        [DisplayName("Gradation")]
        public ColorGradation ColorGradation
        {
            get { return EnumAttribute.Parse<ColorGradation>(DSO.GetString(Category, "Color Gradation")); }
        }
	}
}
