/*
 * Presents trigger holdoff as two views of one "Holdoff" value: an on/off switch and a time in
 * seconds.
 */
using System.ComponentModel;
using System.Globalization;

namespace Controller.DS5500
{
	public class EdgeTriggerBase : TriggerBase
	{
		public EdgeTriggerBase(DS5500 instrument) : base(instrument, "Trigger") { }

		[Editable]
		public virtual ON_OFF Holdoff
		{
			// Any text other than exactly "Off" reads as On.
			get { return (DSO.GetString(Category, "Holdoff") == "Off") ? ON_OFF.Off : ON_OFF.On; }
			set
			{
				// On writes a fixed 0.0000002 s (200 ns), formatted with a dot in any culture.
				if (value == ON_OFF.Off)
					SetValue("Holdoff", 0.ToString());
				else
					SetValue("Holdoff", 0.000000200m.ToString(CultureInfo.InvariantCulture));
			}
		}
		
		[Editable]
		[Unit("s")]
		[DisplayName("→Time")]
		public virtual decimal HoldoffTime
		{
			get { return DSO.GetDecimalValue(Category, "Holdoff"); }
			set { SetValue("Holdoff", value.ToString(CultureInfo.InvariantCulture)); }
		}
	}
}
