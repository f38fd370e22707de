/*
 * Exposes the instrument's horizontal settings as typed properties. Setters pass a string to
 * SetValue under a key that has an entry in Properties, which pairs a set format with a query
 * command. Getters read labelled values through DSO under this container's Category. The zoom
 * values are read-only and marked Hidden.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Controller.DS5400
{
    public class Horizontal : PropertyContainerDS5400, ISetup
    {
		public Horizontal(DS5400 instrument) : base (instrument, "Horizontal") 
        {
            // Keys here must match the names the setters pass to SetValue.
            Properties = new Dictionary<string, PropertyContainer.CommandInfo>()
            {
				{ "Time", new PropertyContainer.CommandInfo("TDIV {0}", "TDIV?") },
				{ "Delay", new PropertyContainer.CommandInfo("TRDL {0}", "TRDL?") },
			};
		}

		[Editable]
		public Time Time
		{
			get 
            {
				// The read uses the label "Time/div", not the Properties key "Time", so reads and
				// writes go by different names.
				return EnumAttribute.Parse<Time>(DSO.GetString(Category, "Time/div"));
			}
			set
			{
				SetValue("Time", EnumAttribute.ToString(value));
			}
		}

		[Editable]
		[Unit("s")]
		[Digit(5)]
		public decimal Delay
		{
			get
			{
				return DSO.GetDecimalValue(Category, "Delay");
			}
			set
			{
				// The invariant culture keeps the decimal separator sent to the instrument
				// independent of the machine's locale.
				SetValue("Delay", Convert.ToString(value));
			}
		}

		[Hidden]
		public ON_OFF Zoom
        {
			get 
            {
				return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Zoom"));
			}
		}
		/// <summary>
		/// The zoom labels have no entry in Properties, so these properties have no setters.
		/// </summary>
		[Hidden]
		public Time ZoomTime
		{
			get
			{
				return EnumAttribute.Parse<Time>(DSO.GetString(Category, "Zoom Time/div"));
			}
		}
		[Hidden]
		[Unit("s")]
		public decimal ZoomDelay
		{
			get
			{
				return DSO.GetDecimalValue(Category, "Zoom Delay");
			}
		}
	}
}
