/*
 * Presents one oscilloscope channel's settings as properties. Setters go through SetValue with a
 * key from the Properties table. Getters read strings or decimals from the instrument under this
 * channel's Category, using their own keys such as "Volts/div". The probe, inversion and rescale
 * settings feed into the scaled Volts, Offset and Rescale_b getters, so those readings change
 * whenever any of those settings change.
 */
using System;

namespace Controller.DS5400
{
	public class Channel : PropertyContainerDS5400, ITrace, ISetup
	{
		/// <summary>
		/// The index is zero-based. Index 0 gives the category "Channel1" and the command header
		/// "C1:".
		/// </summary>
		public Channel(DS5400 instrument, int index)
			: base(instrument, string.Format("Channel{0}", index + 1))
		{
			var header = string.Format("C{0}:", index + 1);
			// Each key here must match the name that a setter passes to SetValue. The {0} in each
			// pattern takes the formatted value.
			Properties = new System.Collections.Generic.Dictionary<string, CommandInfo>
			{
				{ "Probe", new CommandInfo(header, "PROBE {0}", "PROBE?") },
				{ "Volts", new CommandInfo(header, "VDIV {0}", "VDIV?") },
				{ "Coupling", new CommandInfo(header, "CPL {0}", "CPL?") },
				{ "Display", new CommandInfo(header, "TRA {0}", "TRA?") },
				{ "Bandwidth", new CommandInfo(header, "BWL {0}", "BWL?") },
				{ "Offset", new CommandInfo(header, "OFST {0}", "OFST?") },
				{ "Invert", new CommandInfo(header, "INV {0}", "INV?") },
				{ "Rescale", new CommandInfo(header, "RSCL {0}", "RSCL?") },
				{ "Rescale(a)", new CommandInfo(header, "RSCA {0}", "RSCA?") },
				{ "Rescale(b)", new CommandInfo(header, "RSCB {0}", "RSCB?") },
			};
		}

		[Hidden]
		public Decimal Vzoom
		{
			get
			{
				return DSO.GetDecimalValue(Category, "Vzoom");
			}
		}

		[Editable]
		public Probe Probe
		{
			get
			{
				return EnumAttribute.Parse<Probe>(DSO.GetString(Category, "Probe"));
			}
			set
			{
				SetValue("Probe", EnumAttribute.ToString(value));
			}
		}

		[Hidden]
		public Probe AutoProbe
		{
			get
			{
				return EnumAttribute.Parse<Probe>(DSO.GetString(Category, "Auto Probe"));
			}
		}

		[Hidden]
		public Probe ProbeValue
		{
			get
			{
				// When the probe is set to Auto, the detected attenuation is used instead of the
				// setting itself.
				return Probe == Probe.Auto ? AutoProbe : Probe;
			}
		}

		/// <summary>
		/// Any probe value not listed here, including Auto, counts as a 1x probe.
		/// </summary>
		public static decimal GetProbeAtten(Probe probe)
		{
			if (probe == Probe._10)
				return 10;
			if (probe == Probe._100)
				return 100;
			if (probe == Probe._1000)
				return 1000;
			if (probe == Probe._20)
				return 20;
			if (probe == Probe._200)
				return 200;
			if (probe == Probe._2000)
				return 2000;
			if (probe == Probe._5)
				return 5;
			if (probe == Probe._50)
				return 50;
			if (probe == Probe._500)
				return 500;

			return 1;
		}

		[Editable]
		[Unit("V")]
		[Digit(3)]
		public Decimal Volts
		{
			get
			{
				// The raw reading is per division, before the probe factor is applied.
				var value = DSO.GetDecimalValue(Category, "Volts/div");
				// A reading of decimal.MinValue or MaxValue is returned unscaled, because
				// multiplying it could overflow.
				if (value != decimal.MinValue && value != decimal.MaxValue)
				{
					// Example: a raw 0.5 V/div with a 10x probe gives 5. With Rescale on and
					// Rescale_a equal to 2, the result is 10.
					value = GetProbeAtten(ProbeValue) * value;
					if (Rescale == ON_OFF.On)
						value *= Rescale_a;
				}
				return value;
			}
			set
			{
				SetValue("Volts", Convert.ToString(value));
			}
		}

		[Editable]
		public Coupling Coupling
		{
			get
			{
				return EnumAttribute.Parse<Coupling>(DSO.GetString(Category, "Coupling"));
			}
			set
			{
				SetValue("Coupling", EnumAttribute.ToString(value));
			}
		}

		[Editable]
		public ON_OFF Display
		{
			get
			{
				return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Display"));
			}
			set
			{
				SetValue("Display", EnumAttribute.ToString(value));
			}
		}

		[Editable]
		public BandWidth Bandwidth
		{
			get
			{
				return EnumAttribute.Parse<BandWidth>(DSO.GetString(Category, "Bandwidth"));
			}
			set
			{
				SetValue("Bandwidth", EnumAttribute.ToString(value));
			}
		}

		[Editable]
		public ON_OFF Invert
		{
			get
			{
				return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Invert"));
			}
			set
			{
				SetValue("Invert", EnumAttribute.ToString(value));
			}
		}

		[Unit("s")]
		[Digit(3)]
		public Decimal Deskew
		{
			get
			{
				return DSO.GetDecimalValue(Category, "Deskew");
			}
		}

		[Hidden]
		public ON_OFF Vfine
		{
			get
			{
				return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Vfine"));
			}
		}

		[Hidden]
		public Unit Unit
		{
			get
			{
				return EnumAttribute.Parse<Unit>(DSO.GetString(Category, "Unit"));
			}
		}

		[Editable]
		[Unit("V")]
		[Digit(3)]
		public Decimal Offset
		{
			get
			{
				// The probe factor is applied first, then inversion, then rescaling.
				var value = DSO.GetDecimalValue(Category, "Offset");
				if (value != decimal.MinValue && value != decimal.MaxValue)
				{
					value = GetProbeAtten(ProbeValue) * value;
					if (Invert == ON_OFF.On)
						value *= -1.0M;
					// Rescale_b is already scaled by Rescale_a, the probe factor and inversion.
					// Example: raw offset 0.1 with a 10x probe, Invert on, a = 2 and raw b = 0.5
					// gives -1, then -2. Rescale_b becomes -10, so the result is -2 - (-10) = 8.
					if (Rescale == ON_OFF.On)
						value = (value * Rescale_a) - Rescale_b;
				}
				return value;
			}
			set
			{
				SetValue("Offset", Convert.ToString(value));
			}
		}

		[Hidden]
		public Decimal Offset_noInv
		{
			get
			{
				// When Invert is On, this negates the scaled Offset again. Without rescaling, that
				// turns the inverted -1 back into 1.
				return GetOffset(Offset, Invert);
			}
		}

		/// <summary>
		/// Returns the offset unchanged unless invert is On.
		/// </summary>
		public static Decimal GetOffset( Decimal offset, ON_OFF invert)
		{
			if (invert == ON_OFF.On)
				offset *= -1.0M;
			return offset;
		}

		[Editable]
		public ON_OFF Rescale
		{
			get
			{
				return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Rescale"));
			}
			set
			{
				SetValue("Rescale", EnumAttribute.ToString(value));
			}
		}

		[Editable]
		[Exponent(0.01, 1d, -6, 3, 2)]
		[System.ComponentModel.DisplayName("Rescale a")]
		public Decimal Rescale_a
		{
			get
			{
				// Read through GetDecimalEValue, unlike the other decimal readings here.
				return DSO.GetDecimalEValue(Category, "Rescale(a)");
			}
			set
			{
				SetValue("Rescale(a)", Convert.ToString(value));
			}
		}

		[Editable]
		[Unit("V")]
		[Digit(3)]
		[System.ComponentModel.DisplayName("Rescale b")]
		public Decimal Rescale_b
		{
			get
			{
				// Unlike Volts and Offset, this value is scaled without first checking for
				// MinValue or MaxValue.
				var value = DSO.GetDecimalValue(Category, "Rescale(b)");
				// Uses ProbeValue, so under Auto the attenuation comes from the detected probe.
				value = value * Rescale_a * GetProbeAtten(ProbeValue);
				if (Invert == ON_OFF.On)
					value *= -1.0M;
				return value;
			}
			set
			{
				SetValue("Rescale(b)", Convert.ToString(value));
			}
		}
	}
}
