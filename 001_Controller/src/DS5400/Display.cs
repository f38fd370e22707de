/*
 * Holds the display settings. Each editable setter sends a command from the Properties table, and
 * each getter parses a cached string read under the "Display" category. Type decides whether
 * Cursors treats its type as YT or XY. ColorGradation can only be read and has no command entry.
 */
using System;

namespace Controller.DS5400
{
	public class Display : PropertyContainerDS5400, ISetup
	{
		public Display(DS5400 instrument)
			: base(instrument, "Display")
		{
			Properties = new System.Collections.Generic.Dictionary<string, CommandInfo>
			{
				{ "Type", new CommandInfo("XYDS {0}", "XYDS?") },
				{ "Vector", new CommandInfo("VECT {0}", "VECT?") },
				{ "Graticule", new CommandInfo("GRAT {0}", "GRAT?") },
				{ "Persist", new CommandInfo("PERS {0}", "PERS?") },
			};
		}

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

		[Editable]
		public Persist PersistTime
		{
			get
			{
				// The read key "Persist. Time" differs from the write key "Persist" used by the
				// setter.
				return EnumAttribute.Parse<Persist>(DSO.GetString(Category, "Persist. Time"));
			}
			set
			{
				SetValue("Persist", EnumAttribute.ToString(value));
			}
		}

		[System.ComponentModel.DisplayName("Gradation")]
		public ColorGradation ColorGradation
		{
			get
			{
				return EnumAttribute.Parse<ColorGradation>(DSO.GetString(Category, "Color Gradation"));
			}
		}
	}
}
