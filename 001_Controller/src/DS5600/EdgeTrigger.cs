using System.ComponentModel;

namespace Controller.DS5600
{
    /// <summary>
    /// Edge trigger: level and coupling of the trigger source, and holdoff. Level and coupling are
    /// kept per source ("Level(CH1)", "Coupling(CH1)"); setting them for another source selects
    /// that source first, since TLVL and TCPL apply to the current one.
    /// </summary>
    public class EdgeTrigger : TriggerBase
    {
        public EdgeTrigger(DS5600 instrument)
            : base(instrument, "Trigger")
        {
        }

        [Editable]
        [Unit("V")]
        [Digit(3)]
        public virtual decimal Level { get { return GetLevel(Source); } set { SetLevel(value, Source); } }

        [Editable]
        public virtual TriggerCoupling Coupling { get { return GetCoupling(Source); } set { SetCoupling(value, Source); } }

        /// <summary>
        /// Off when the instrument reports exactly "Off"; on writes a 200 ns holdoff.
        /// </summary>
        [Editable]
        public virtual ON_OFF Holdoff
        {
            get { return DSO.GetString("Trigger", "Holdoff") == "Off" ? ON_OFF.Off : ON_OFF.On; }
            set { SetValue("Holdoff", Convert.ToString(value == ON_OFF.Off ? 0m : 0.0000002m)); }
        }

        [Editable]
        [Unit("s")]
        [DisplayName("→Time")]
        public virtual decimal HoldoffTime { get { return DSO.GetDecimalValue("Trigger", "Holdoff"); } set { SetValue("Holdoff", Convert.ToString(value)); } }

        protected decimal GetLevel(TriggerSource source)
        {
            return DSO.GetDecimalValue("Trigger", string.Format("Level({0})", source));
        }

        protected void SetLevel(decimal value, TriggerSource source)
        {
            SelectSource(source);
            SetValue("Level", Convert.ToString(value));
        }

        protected TriggerCoupling GetCoupling(TriggerSource source)
        {
            return EnumAttribute.Parse<TriggerCoupling>(DSO.GetString("Trigger", string.Format("Coupling({0})", source)));
        }

        protected void SetCoupling(TriggerCoupling value, TriggerSource source)
        {
            SelectSource(source);
            SetValue("Coupling", EnumAttribute.ToString(value));
        }

        private void SelectSource(TriggerSource source)
        {
            if (Source != source)
            {
                Source = source;
            }
        }
    }

    /// <summary>
    /// Edge trigger on the mains line: it has no level or coupling.
    /// </summary>
    public class LineTrigger : EdgeTrigger
    {
        public LineTrigger(DS5600 instrument)
            : base(instrument)
        {
        }

        [Hidden]
        public override decimal Level { get { return base.Level; } set { base.Level = value; } }

        [Hidden]
        public override TriggerCoupling Coupling { get { return base.Coupling; } set { base.Coupling = value; } }
    }

    /// <summary>
    /// Edge trigger alternating between the channels.
    /// </summary>
    public class EdgeALTTrigger : EdgeTrigger
    {
        public EdgeALTTrigger(DS5600 instrument)
            : base(instrument)
        {
        }
    }

    /// <summary>
    /// Logic trigger (OR, NOR, AND, NAND of the channels' states).
    /// </summary>
    public class LogicTrigger : EdgeORTrigger
    {
        public LogicTrigger(DS5600 instrument)
            : base(instrument)
        {
        }
    }

    /// <summary>
    /// Two-channel version: the CH3 and CH4 members never reach the instrument.
    /// </summary>
    public class LogicTrigger2CH : LogicTrigger
    {
        public LogicTrigger2CH(DS5600 instrument)
            : base(instrument)
        {
        }

        [Hidden]
        public override TriggerCoupling Coupling_CH3 { get; set; }
        [Hidden]
        public override decimal Level_CH3 { get; set; }
        [Hidden]
        public override LogicSlope Slope_CH3 { get; set; }
        [Hidden]
        public override TriggerCoupling Coupling_CH4 { get; set; }
        [Hidden]
        public override decimal Level_CH4 { get; set; }
        [Hidden]
        public override LogicSlope Slope_CH4 { get; set; }
    }

    /// <summary>
    /// TV trigger on the NTSC or PAL standard.
    /// </summary>
    public class TVNtscPalTrigger : EdgeTrigger
    {
        public TVNtscPalTrigger(DS5600 instrument)
            : base(instrument)
        {
        }

        [Editable]
        [DisplayName("Standard")]
        public TVMode TVStandard { get { return EnumAttribute.Parse<TVMode>(DSO.GetString("TV Trigger", "Standard")); } set { SetValue("TVStandard", EnumAttribute.ToString(value)); } }
    }

    /// <summary>
    /// TV trigger on a custom standard.
    /// </summary>
    public class TVCustomTrigger : TVNtscPalTrigger
    {
        public TVCustomTrigger(DS5600 instrument)
            : base(instrument)
        {
        }
    }

    /// <summary>
    /// Base of the serial bus triggers, whose signals each have their source, level and coupling.
    /// </summary>
    public class SerialTriggerBase : EdgeTrigger
    {
        public SerialTriggerBase(DS5600 instrument)
            : base(instrument)
        {
        }
    }

    /// <summary>
    /// UART trigger: the condition, and for a data condition the number of bits and the data.
    /// </summary>
    public class UARTTriggerBase : SerialTriggerBase
    {
        public UARTTriggerBase(DS5600 instrument)
            : base(instrument)
        {
        }

        public UARTType Trigger { get { return EnumAttribute.Parse<UARTType>(DSO.GetString("UART Trigger", "Trigger")); } }

        [Editable]
        [DisplayName("Bits")]
        public virtual int NumBits { get { return DSO.GetIntValue("UART Trigger", "Num Bits"); } set { SetValue("UARTData", value, Data); } }

        [Editable]
        public virtual string Data { get { return DSO.GetString("UART Trigger", "Data"); } set { SetValue("UARTData", NumBits, value); } }
    }
}
