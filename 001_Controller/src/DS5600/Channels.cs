/*
 * Gives a live view of two or four scope channels. Channels builds Channel objects with zero-based
 * indexes. Each Channel gets the category "ChannelN" for reads and the prefix "CN:" so that its
 * commands address that channel. Getters read values cached in DSO by label. Numeric getters
 * combine the raw value with probe attenuation, invert and rescale, and several of them read other
 * properties of the same channel, so one read can trigger several lookups. Setters send the plain
 * value through SetValue with no reverse scaling.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Controller.DS5600
{
    public class Channels : PropertyContainerDS5600, ISetup
    {
        public Channels(DS5600 instrument, int numChannels)
            : base(instrument, "Channels")
        {
            // num++ hands out indexes 0, 1, 2, 3, which become Channel1…Channel4 and the prefixes
            // C1:…C4:.
            var num = 0;
            Channel1 = new Channel(instrument, num++);
            Channel2 = new Channel(instrument, num++);
            // Only a count of exactly 4 builds channels 3 and 4. Any other count leaves Channel3
            // and Channel4 null.
            if (numChannels == 4)
            {
                Channel3 = new Channel(instrument, num++);
                Channel4 = new Channel(instrument, num++);
            }
            else
            {
                // Adds CH3 and CH4 to EnumAttribute.NamesToBeRemoved, a list reached through
                // EnumAttribute rather than held by this object. Nothing here takes them out
                // again.
                EnumAttribute.NamesToBeRemoved.AddRange(new[] { "CH3", "CH4" });
            }
        }

        public Channel Channel1 { get; private set; }
        public Channel Channel2 { get; private set; }
        public Channel Channel3 { get; private set; }
        public Channel Channel4 { get; private set; }
    }

    public class Channel : PropertyContainerDS5600, ITrace, ISetup
    {
        public Channel(DS5600 instrument, int index)
            : base(instrument, string.Format("Channel{0}", index + 1))
        {
            // Index 0 gives "C1:". The prefix is passed to every CommandInfo below.
            var channel = string.Format("C{0}:", index + 1);
            Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
                             {
                                 { "Probe", new CommandInfo(channel, "PROBE {0}", "PROBE?") },
                                 { "Volts", new CommandInfo(channel, "VDIV {0}", "VDIV?") },
                                 { "Coupling", new CommandInfo(channel, "CPL {0}", "CPL?") },
                                 { "Display", new CommandInfo(channel, "TRA {0}", "TRA?") },
                                 { "Bandwidth", new CommandInfo(channel, "BWL {0}", "BWL?") },
                                 { "Offset", new CommandInfo(channel, "OFST {0}", "OFST?") },
                                 { "Invert", new CommandInfo(channel, "INV {0}", "INV?") },
                                 { "Rescale", new CommandInfo(channel, "RSCL {0}", "RSCL?") },
                                 { "Rescale(a)", new CommandInfo(channel, "RSCA {0}", "RSCA?") },
                                 { "Rescale(b)", new CommandInfo(channel, "RSCB {0}", "RSCB?") },
                             };
        }

        [Hidden]
        public decimal Vzoom { get { return DSO.GetDecimalValue(Category, "Vzoom"); } }
        [Editable]
        public Probe Probe { get { return EnumAttribute.Parse<Probe>(DSO.GetString(Category, "Probe")); } set { SetValue("Probe", EnumAttribute.ToString(value)); } }
        [Hidden]
        public Probe AutoProbe { get { return EnumAttribute.Parse<Probe>(DSO.GetString(Category, "Auto Probe")); } }
        /// <summary>
        /// A probe setting of x1 falls back to the probe the instrument detects itself.
        /// </summary>
        [Hidden]
        public Probe ProbeValue { get { return Probe == Probe.x1 ? AutoProbe : Probe; } }
        /// <summary>
        /// Maps a probe setting to its attenuation factor. Any other value, including
        /// x1, gives 1.
        /// </summary>
        public static decimal GetProbeAtten(Probe probe)
        {
            if (probe == Probe._10) { return 10; }
            if (probe == Probe._100) { return 100; }
            if (probe == Probe._1000) { return 1000; }
            if (probe == Probe._20) { return 20; }
            if (probe == Probe._200) { return 200; }
            if (probe == Probe._2000) { return 2000; }
            if (probe == Probe._5) { return 5; }
            if (probe == Probe._50) { return 50; }
            if (probe == Probe._500) { return 500; }
            return 1;
        }
        /// <summary>
        /// Example: raw 0.05 V/div with ProbeValue _10 gives 0.5. With Rescale On and Rescale_a 2,
        /// it gives 1.0. decimal.MinValue and decimal.MaxValue are returned untouched. The setter
        /// sends the value unscaled.
        /// </summary>
        [Editable]
        [Unit("V")]
        [Digit(3)]
        public decimal Volts { get { var value = DSO.GetDecimalValue(Category, "Volts/div"); if (value != decimal.MinValue && value != decimal.MaxValue) { value = GetProbeAtten(ProbeValue) * value; if (Rescale == ON_OFF.On) { value *= Rescale_a; } } return value; } set { SetValue("Volts", Convert.ToString(value)); } }
        [Editable]
        public Coupling Coupling { get { return EnumAttribute.Parse<Coupling>(DSO.GetString(Category, "Coupling")); } set { SetValue("Coupling", EnumAttribute.ToString(value)); } }
        [Editable]
        public ON_OFF Display { get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Display")); } set { SetValue("Display", EnumAttribute.ToString(value)); } }
        [Editable]
        public BandWidth Bandwidth { get { return EnumAttribute.Parse<BandWidth>(DSO.GetString(Category, "Bandwidth")); } set { SetValue("Bandwidth", EnumAttribute.ToString(value)); } }
        [Editable]
        public ON_OFF Invert { get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Invert")); } set { SetValue("Invert", EnumAttribute.ToString(value)); } }
        [Unit("s")]
        [Digit(3)]
        public decimal Deskew { get { return DSO.GetDecimalValue(Category, "Deskew"); } }
        [Hidden]
        public ON_OFF Vfine { get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Vfine")); } }
        [Hidden]
        public Unit Unit { get { return EnumAttribute.Parse<Unit>(DSO.GetString(Category, "Unit")); } }
        [Editable]
        [Unit("V")]
        [Digit(3)]
        public decimal Offset { get { var value = DSO.GetDecimalValue(Category, "Offset"); if (value != decimal.MinValue && value != decimal.MaxValue) { value = GetProbeAtten(ProbeValue) * value; if (Invert == ON_OFF.On) { value *= -1.0m; } if (Rescale == ON_OFF.On) { value = value * Rescale_a - Rescale_b; } } return value; } set { SetValue("Offset", Convert.ToString(value)); } }
        [Hidden]
        public decimal Offset_noInv { get { return GetOffset(Offset, Invert); } }
        /// <summary>
        /// The sign is changed on the parameter copy only, so the caller's variable is left
        /// unchanged.
        /// </summary>
        public static decimal GetOffset(decimal offset, ON_OFF invert) { if (invert == ON_OFF.On) { offset *= -1.0m; } return offset; }
        [Editable]
        public ON_OFF Rescale { get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Rescale")); } set { SetValue("Rescale", EnumAttribute.ToString(value)); } }
        [Editable]
        [Exponent(0.01, 1, -6, 3, 2)]
        [DisplayName("Rescale a")]
        public decimal Rescale_a { get { return DSO.GetDecimalEValue(Category, "Rescale(a)"); } set { SetValue("Rescale(a)", Convert.ToString(value)); } }
        [Editable]
        [Unit("V")]
        [Digit(3)]
        [DisplayName("Rescale b")]
        public decimal Rescale_b { get { var value = DSO.GetDecimalValue(Category, "Rescale(b)"); value = value * Rescale_a * GetProbeAtten(ProbeValue); if (Invert == ON_OFF.On) { value *= -1.0m; } return value; } set { SetValue("Rescale(b)", Convert.ToString(value)); } }
    }
}
