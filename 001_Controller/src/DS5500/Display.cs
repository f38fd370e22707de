/*
 * Exposes the display and horizontal settings of a DS5500 instrument as typed properties. Each
 * class fills Properties in its constructor, mapping a key to a set-command template and a query
 * command. Setters pass that key and a value string to SetValue. Getters parse text fetched from
 * DSO by category and a label, which can differ from the key, such as "Time/div" for "Time". Enum
 * values are converted both ways through EnumAttribute, and properties without a setter are
 * read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Controller.DS5500
{
	public class Display : PropertyContainerDS5500, ISetup
	{
		public Display(DS5500 instrument) : base(instrument, "Display")
		{
			// Keys are the names SetValue receives, and the {0} slot in each set template is where
			// the value string goes.
			this.Properties = new System.Collections.Generic.Dictionary<string, CommandInfo>()
			{
				{ "Type",					new CommandInfo("XYDS {0}","XYDS?")},
				{ "Vector",					new CommandInfo("VECT {0}","VECT?")},
				{ "Graticule",			    new CommandInfo("GRAT {0}","GRAT?")},
				{ "Persist",				new CommandInfo("PERS {0}","PERS?")}
			};
		}

		[Editable]
		public DisplayType Type
		{
			get => EnumAttribute.Parse<DisplayType>(DSO.GetString(Category, "Type")); 
			set => SetValue("Type", EnumAttribute.ToString(value));
		}

		[Editable]
		public ON_OFF Vector
		{
			get => EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Vector"));
			set => SetValue("Vector", EnumAttribute.ToString(value));
		}

		[Editable]
		public Graticule Graticule
		{
			get => EnumAttribute.Parse<Graticule>(DSO.GetString(Category, "Graticule")); 
			set => SetValue("Graticule", EnumAttribute.ToString(value));
		}

		[Editable]
		public Persist PersistTime
		{
			// The read label "Persist. Time" differs from the key "Persist" that the setter uses.
			get => EnumAttribute.Parse<Persist>(DSO.GetString(Category, "Persist. Time"));
			set => SetValue("Persist", EnumAttribute.ToString(value));
		}

		/// <summary>
		/// There is no setter and no Editable mark, and DisplayName makes property grids label this
		/// Gradation.
		/// </summary>
		[DisplayName("Gradation")]
		public ColorGradation ColorGradation
		{
			get => EnumAttribute.Parse<ColorGradation>(DSO.GetString(Category, "Color Gradation"));
		}

	}//ende public class Display

	public class Horizontal : PropertyContainerDS5500, ISetup
	{
		public Horizontal(DS5500 instrument) : base(instrument, "Horizontal")
		{
			this.Properties = new System.Collections.Generic.Dictionary<string, CommandInfo>()
			{
				{ "Time",					new CommandInfo("TDIV {0}","TDIV?")},
				{ "Delay",					new CommandInfo("TRDL {0}","TRDL?")}
			};
		}

		[Editable]
		public Time Time
		{
			get => EnumAttribute.Parse<Time>(DSO.GetString(Category, "Time/div"));
			set => SetValue("Time", EnumAttribute.ToString(value));
		}

		[Editable]
		[Unit("s")]
		[Digit(5)]
		public decimal Delay
		{
			get => DSO.GetDecimalValue(Category, "Delay");
			// Formatted with the invariant culture, so the TRDL command always carries a period
			// as decimal separator.
			set => SetValue("Delay", Convert.ToString(value));
		}

		/// <summary>
		/// The zoom values are read-only and marked Hidden, and none of them has an entry in
		/// Properties.
		/// </summary>
		[Hidden]
		public ON_OFF Zoom
		{
			get => EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Zoom"));
		}

		[Hidden]
		public Time ZoomTime
		{
			get => EnumAttribute.Parse<Time>(DSO.GetString(Category, "Zoom Time/div"));
		}

		[Hidden]
		[Unit("s")]
		public decimal ZoomDelay
		{
			get => DSO.GetDecimalValue(Category, "Zoom Delay");
		}

	}
}
