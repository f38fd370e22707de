/*
 * Exposes the scope's horizontal timebase as typed properties: setters fill the TDIV and TRDL
 * command templates registered in Properties, while getters parse values that DSO returns for the
 * Horizontal category. The zoom values are hidden and read-only.
 */
using System;
using System.Collections.Generic;

namespace Controller.DS5400A {
	public class Horizontal: PropertyContainerDS5400A, ISetup {
		public Horizontal(DS5400A instrument)
			:base(instrument, "Horizontal") {
			// Keys here must match the names passed to SetValue; each pairs a set template with a
			// {0} slot and its query.
			this.Properties = new Dictionary<string, CommandInfo>() {
				{ "Time",	new CommandInfo("TDIV {0}",	"TDIV?") },
				{ "Delay",	new CommandInfo("TRDL {0}",	"TRDL?") },
			};
		}
		[Editable]
		public Time Time {
			// Reads under the label "Time/div", not the "Time" key used for writing.
			get { return EnumAttribute.Parse<Time>(DSO.GetString(Category, "Time/div")); }
			set { SetValue("Time", EnumAttribute.ToString(value)); }
		}
		[Editable]
		[Unit("s")]
		[Digit(5)]
		public decimal Delay {
			get { return DSO.GetDecimalValue(Category, "Delay"); }
			// Convert.ToString uses the invariant culture, so the sent command always has a
			// '.' decimal separator.
			set { SetValue("Delay", Convert.ToString(value)); }
		}
		[Hidden]
		public ON_OFF Zoom {
			get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Zoom")); }
		}
		[Hidden]
		public Time ZoomTime {
			get { return EnumAttribute.Parse<Time>(DSO.GetString(Category, "Zoom Time/div")); }
		}
		[Hidden]
		[Unit("s")]
		public decimal ZoomDelay {
			get { return DSO.GetDecimalValue(Category, "Zoom Delay"); }
		}
	}
}
