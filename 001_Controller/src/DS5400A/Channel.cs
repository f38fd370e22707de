/*
 * Exposes one oscilloscope input channel as a set of properties. Each getter reads a stored value
 * from the DS5400A instance under the channel's category, and each setter sends a value through
 * SetValue. The constructor maps each property key to a command template prefixed with the channel
 * header, such as "C1:" for index 0. Volts, Offset and Rescale_b return scaled values. Each starts
 * from the raw reading, multiplies it by the attenuation of the probe chosen by ProbeValue, and
 * then adjusts it for Invert, and for Rescale_a and Rescale_b when Rescale is on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;

namespace Controller.DS5400A
{
    public class Channel : PropertyContainerDS5400A, ITrace, ISetup
	{
		/// <summary>
		/// The category name and the header are both one-based: index 2 gives "Channel3" and "C3:".
		/// </summary>
		public Channel(DS5400A instrument, int index) : base(instrument, string.Format("Channel{0}", index + 1))
		{
            string header = string.Format("C{0}:", index + 1);

            // These keys are the names passed to SetValue, but some getters read under other
            // labels, such as "Volts/div" for Volts. Vzoom, Deskew, Vfine, Unit and AutoProbe have
            // no entry here and no setter, so they can only be read.
            Properties = new Dictionary<string, CommandInfo>
            {
                {"Probe", new CommandInfo(header, "PROBE {0}", "PROBE?")},
                {"Volts", new CommandInfo(header, "VDIV {0}", "VDIV?")},
                {"Coupling", new CommandInfo(header, "CPL {0}", "CPL?")},
                {"Display", new CommandInfo(header, "TRA {0}", "TRA?")},
                {"Bandwidth", new CommandInfo(header, "BWL {0}", "BWL?")},
                {"Offset", new CommandInfo(header, "OFST {0}", "OFST?")},
                {"Invert", new CommandInfo(header, "INV {0}", "INV?")},
                {"Rescale", new CommandInfo(header, "RSCL {0}", "RSCL?")},
                {"Rescale(a)", new CommandInfo(header, "RSCA {0}", "RSCA?")},
                {"Rescale(b)", new CommandInfo(header, "RSCB {0}", "RSCB?")},
            };
		}

        [Hidden]
        public decimal Vzoom
        {
            get { return DSO.GetDecimalValue(Category, "Vzoom"); }
        }

        [Editable]
        public Probe Probe
        {
            get { return EnumAttribute.Parse<Probe>(DSO.GetString(Category, "Probe")); }
            set { SetValue("Probe", EnumAttribute.ToString(value)); }
        }
        [Hidden]
        public Probe AutoProbe
        {
            get { return EnumAttribute.Parse<Probe>(DSO.GetString(Category, "Auto Probe")); }
        }
        [Hidden]
        public Probe ProbeValue
        {
            get 
            {
                // When the probe is set to automatic, the detected probe from the "Auto Probe"
                // reading is used for attenuation instead.
                return Probe == Probe.PROBEAUTO ? AutoProbe : Probe; 
            }
        }
        /// <summary>
        /// Maps a probe setting to its attenuation factor, and any setting not listed, including
        /// the automatic one, yields 1.
        /// </summary>
        public static decimal GetProbeAtten(Probe probe)
        {
            if (probe == Probe._10)
                return 10;
            else if (probe == Probe._100)
                return 100;
            else if (probe == Probe._1000)
                return 1000;
            else if (probe == Probe._20)
                return 20;
            else if (probe == Probe._200)
                return 200;
            else if (probe == Probe._2000)
                return 2000;
            else if (probe == Probe._5)
                return 5;
            else if (probe == Probe._50)
                return 50;
            else if (probe == Probe._500)
                return 500;
            else
                return 1;
        }

        [Editable]
        [Unit("V")]
        [Digit(3)]
        public decimal Volts
        {
            get 
            {
                decimal decimalValue = DSO.GetDecimalValue(Category, "Volts/div");
                // Readings equal to decimal.MinValue or decimal.MaxValue are returned unscaled.
                if (!decimalValue.Equals(decimal.MinValue) && !decimalValue.Equals(decimal.MaxValue))
                {
                    // Example: a raw 0.5 V/div with a 10x probe and Rescale on with a = 2 gives
                    // 0.5 * 10 * 2 = 10.
                    decimalValue *= GetProbeAtten(ProbeValue);

                    if (Rescale == ON_OFF.On)
                        decimalValue *= Rescale_a;
                }
                return decimalValue;
            }
            // The value is sent as given, without dividing out the probe attenuation or the
            // rescale factor that the getter applies.
            set { SetValue("Volts", Convert.ToString(value)); }
        }
        [Editable]
        public Coupling Coupling
        {
            get { return EnumAttribute.Parse<Coupling>(DSO.GetString(Category, "Coupling")); }
            set { SetValue("Coupling", EnumAttribute.ToString(value)); }
        }
        [Editable]
        public ON_OFF Display
        {
            get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Display")); }
            set { SetValue("Display", EnumAttribute.ToString(value)); }
        }
        [Editable]
        public BandWidth Bandwidth
        {
            get { return EnumAttribute.Parse<BandWidth>(DSO.GetString(Category, "Bandwidth")); }
            set { SetValue("Bandwidth", EnumAttribute.ToString(value)); }
        }
        [Editable]
        public ON_OFF Invert
        {
            get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Invert")); }
            set { SetValue("Invert", EnumAttribute.ToString(value)); }
        }
        [Unit("s")]
        [Digit(3)]
        public decimal Deskew
        {
            get { return DSO.GetDecimalValue(Category, "Deskew"); }
        }
        [Hidden]
        public ON_OFF Vfine
        {
            get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Vfine")); }
        }
        [Hidden]
        public Unit Unit
        {
            get { return EnumAttribute.Parse<Unit>(DSO.GetString(Category, "Unit")); }
        }
        [Editable]
        [Unit("V")]
        [Digit(3)]
        public decimal Offset
        {
            get
            {
                decimal decimalValue = DSO.GetDecimalValue(Category, "Offset");
                if (!decimalValue.Equals(decimal.MinValue) && !decimalValue.Equals(decimal.MaxValue))
                {
                    // The steps run in this order: attenuation, then the sign flip, then the
                    // rescale. Example: a raw 0.1 with a 10x probe gives 1, and Invert on makes it
                    // -1. With a = 2 and Rescale_b returning 0.5, the result is -1 * 2 - 0.5 =
                    // -2.5.
                    decimalValue *= GetProbeAtten(ProbeValue);
                    if (Invert == ON_OFF.On)
                        decimalValue *= -1.0M;
                    if (Rescale == ON_OFF.On)
                        decimalValue = decimalValue * Rescale_a - Rescale_b;
                }
                return decimalValue;
            }
            // As with Volts, the value is sent without undoing the getter's scaling or sign flip.
            set { SetValue("Offset", Convert.ToString(value)); }
        }
        [Hidden]
        public decimal Offset_noInv
        {
            // Negates Offset again when Invert is on, so GetOffset(-2.5, On) gives 2.5, while an
            // Invert of Off returns Offset unchanged.
            get { return GetOffset(Offset, Invert); }
        }
        public static decimal GetOffset(decimal offset, ON_OFF invert)
        {
            if (invert == ON_OFF.On)
                offset *= -1.0M;
            return offset;
        }
        [Editable]
        public ON_OFF Rescale
        {
            get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Rescale")); }
            set { SetValue("Rescale", EnumAttribute.ToString(value)); }
        }
        [Editable]
        [Exponent(0.01, 1, -6, 3, 2)]
        [DisplayName("Rescale a")]
        public decimal Rescale_a
        {
            get { return DSO.GetDecimalEValue(Category, "Rescale(a)"); }
            set { SetValue("Rescale(a)", Convert.ToString(value)); }
        }
        [Editable]
        [Unit("V")]
        [Digit(3)]
        [DisplayName("Rescale b")]
        public decimal Rescale_b
        {
            get
            {
                // Every reading is scaled here, with no exception for the min or max value.
                // Example: a raw 0.05 with a = 2 and a 10x probe gives 1, or -1 when Invert is on.
                decimal decimalValue = DSO.GetDecimalValue(Category, "Rescale(b)");
                // This uses ProbeValue, so with Auto_Setup the attenuation comes from the
                // auto-detected probe.
                decimalValue = decimalValue * Rescale_a * GetProbeAtten(ProbeValue);
                if (Invert == ON_OFF.On)
                    decimalValue *= -1.0M;
                return decimalValue;
            }
            set { SetValue("Rescale(b)", Convert.ToString(value)); }
        }
	}
}
