/*
 * Per-channel OR trigger settings. LogicTriggerBase hides the single-source Source, Level,
 * Coupling, Holdoff and Slope properties without changing their behavior, and instead shows one
 * level and one coupling per channel, each bound to a fixed TriggerSource. EdgeORTrigger adds a
 * state per channel, switching Source to that channel before reading or writing it.
 * EdgeORTrigger2CH replaces the CH3 and CH4 members with auto-properties that only hold values
 * locally.
 */
using System.Text;
using System.ComponentModel;
using Controller.RemoteInterfaces;

namespace Controller.DS5600
{
    public class LogicTriggerBase : EdgeTrigger
    {
        public LogicTriggerBase(DS5600 instrument) 
            : base(instrument) { }


        /// <summary>
        /// This override and the five after it forward unchanged to EdgeTrigger; they exist only to
        /// carry the Hidden attribute.
        /// </summary>
        [Hidden]
        public override TriggerSource Source
        {
            get
            {
                return base.Source;
            }
            set
            {
                base.Source = value;
            }
        }

        [Hidden]
        public override decimal Level
        {
            get
            {
                return base.Level;
            }
            set
            {
                base.Level = value;
            }
        }

        [Hidden]
        public override TriggerCoupling Coupling
        {
            get
            {
                return base.Coupling;
            }
            set
            {
                base.Coupling = value;
            }
        }

        [Hidden]
        public override ON_OFF Holdoff 
        {
            get
            {
                return base.Holdoff;
            }
            set
            {
                base.Holdoff = value;
            }
        }
        [Hidden]
        public override decimal HoldoffTime
        {
            get
            {
                return base.HoldoffTime;
            }
            set
            {
                base.HoldoffTime = value;
            }
        }
        [Hidden]
        public override TriggerSlope Slope 
        {
            get
            {
                return base.Slope;
            }
            set
            {
                base.Slope = value;
            }
        }

        /// <summary>
        /// Channel-specific level through EdgeTrigger's GetLevel and SetLevel with CH1 fixed as the
        /// source. The CH2 to CH4 properties below repeat this pattern with their own channel.
        /// </summary>
        [Editable]
        [DisplayName("Lvl(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public virtual decimal Level_CH1
        {
            get
            {
                return GetLevel(TriggerSource.CH1);
            }
            set
            {
                SetLevel(value, TriggerSource.CH1);
            }
        }

        /// <summary>
        /// Channel-specific coupling through GetCoupling and SetCoupling, following the same
        /// pattern as the levels.
        /// </summary>
        [Editable]
        [DisplayName("Cpl(CH1)")]
        public virtual TriggerCoupling Coupling_CH1
        {
            get
            {
                return GetCoupling(TriggerSource.CH1);
            }
            set
            {
                SetCoupling(value, TriggerSource.CH1);
            }
        }

        [Editable]
        [DisplayName("Lvl(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public virtual decimal Level_CH2
        {
            get
            {
                return GetLevel(TriggerSource.CH2);
            }
            set
            {
                SetLevel(value, TriggerSource.CH2);
            }
        }

        [Editable]
        [DisplayName("Cpl(CH2)")]
        public virtual TriggerCoupling Coupling_CH2
        {
            get
            {
                return GetCoupling(TriggerSource.CH2);
            }
            set
            {
                SetCoupling(value, TriggerSource.CH2);
            }
        }

        [Editable]
        [DisplayName("Lvl(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public virtual decimal Level_CH3
        {
            get
            {
                return GetLevel(TriggerSource.CH3);
            }
            set
            {
                SetLevel(value, TriggerSource.CH3);
            }
        }

        [Editable]
        [DisplayName("Cpl(CH3)")]
        public virtual TriggerCoupling Coupling_CH3
        {
            get
            {
                return GetCoupling(TriggerSource.CH3);
            }
            set
            {
                SetCoupling(value, TriggerSource.CH3);
            }
        }

        [Editable]
        [DisplayName("Lvl(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public virtual decimal Level_CH4
        {
            get
            {
                return GetLevel(TriggerSource.CH4);
            }
            set
            {
                SetLevel(value, TriggerSource.CH4);
            }
        }

        [Editable]
        [DisplayName("Cpl(CH4)")]
        public virtual TriggerCoupling Coupling_CH4
        {
            get
            {
                return GetCoupling(TriggerSource.CH4);
            }
            set
            {
                SetCoupling(value, TriggerSource.CH4);
            }
        }

    }

    public class EdgeORTrigger : LogicTriggerBase
    {
        public EdgeORTrigger(DS5600 instrument)
            : base(instrument) { }

        #region LogicTriggerBase
        /// <summary>
        /// Switches Source to the channel, then parses the cached 'Logic Trigger' line whose key is
        /// State(source), such as State(CH1). Because the getter assigns Source, merely reading a
        /// slope changes the selected source.
        /// </summary>
        protected virtual LogicSlope GetSlope(TriggerSource source)
        {
            Source = source;
            return EnumAttribute.Parse<LogicSlope>(DSO.GetString("Logic Trigger", string.Format("State({0})", source)));
        }

        /// <summary>
        /// Source is set before sending because the State value passed carries no channel of its
        /// own.
        /// </summary>
        protected virtual void SetSlope(LogicSlope slope, TriggerSource source)
        {
            Source = source;
            SetValue("State", EnumAttribute.ToString(slope));
        }

        /// <summary>
        /// The CH2 to CH4 state properties differ from this one only in the channel they pass.
        /// </summary>
        [Editable]
        [DisplayName("Slp(CH1)")]
        public virtual LogicSlope Slope_CH1
        {
            get
            {
                return GetSlope(TriggerSource.CH1);
            }
            set
            {
                SetSlope(value, TriggerSource.CH1);
            }
        }

        /// <summary>
        /// Forwards to LogicTriggerBase unchanged; the same holds for every Level and Coupling
        /// override in this class.
        /// </summary>
        public override decimal Level_CH1
        {
            get
            {
                return base.Level_CH1;
            }
            set
            {
                base.Level_CH1 = value;
            }
        }

        public override TriggerCoupling Coupling_CH1
        {
            get
            {
                return base.Coupling_CH1;
            }
            set
            {
                base.Coupling_CH1 = value;
            }
        }

        [Editable]
        [DisplayName("Slp(CH2)")]
        public virtual LogicSlope Slope_CH2
        {
            get
            {
                return GetSlope(TriggerSource.CH2);
            }
            set
            {
                SetSlope(value, TriggerSource.CH2);
            }
        }

        public override decimal Level_CH2
        {
            get
            {
                return base.Level_CH2;
            }
            set
            {
                base.Level_CH2 = value;
            }
        }

        public override TriggerCoupling Coupling_CH2
        {
            get
            {
                return base.Coupling_CH2;
            }
            set
            {
                base.Coupling_CH2 = value;
            }
        }

        [Editable]
        [DisplayName("Slp(CH3)")]
        public virtual LogicSlope Slope_CH3
        {
            get
            {
                return GetSlope(TriggerSource.CH3);
            }
            set
            {
                SetSlope(value, TriggerSource.CH3);
            }
        }

        public override decimal Level_CH3
        {
            get
            {
                return base.Level_CH3;
            }
            set
            {
                base.Level_CH3 = value;
            }
        }

        public override TriggerCoupling Coupling_CH3
        {
            get
            {
                return base.Coupling_CH3;
            }
            set
            {
                base.Coupling_CH3 = value;
            }
        }

        [Editable]
        [DisplayName("Slp(CH4)")]
        public virtual LogicSlope Slope_CH4
        {
            get
            {
                return GetSlope(TriggerSource.CH4);
            }
            set
            {
                SetSlope(value, TriggerSource.CH4);
            }
        }

        public override decimal Level_CH4
        {
            get
            {
                return base.Level_CH4;
            }
            set
            {
                base.Level_CH4 = value;
            }
        }

        public override TriggerCoupling Coupling_CH4
        {
            get
            {
                return base.Coupling_CH4;
            }
            set
            {
                base.Coupling_CH4 = value;
            }
        }

        #endregion

    }

    /// <summary>
    /// For two channels, CH3 and CH4 level, coupling and slope become hidden auto-properties. They
    /// store values locally and never query or command the instrument.
    /// </summary>
    public class EdgeORTrigger2CH : EdgeORTrigger
    {
        public EdgeORTrigger2CH(DS5600 instrument)
            : base(instrument) { }

        [Hidden]
        public override TriggerCoupling Coupling_CH3
        {
            get;
            set;
        }

        [Hidden]
        public override decimal Level_CH3
        {
            get;
            set;
        }

        [Hidden]
        public override LogicSlope Slope_CH3
        {
            get;
            set;
        }

        [Hidden]
        public override TriggerCoupling Coupling_CH4
        {
            get;
            set;
        }

        [Hidden]
        public override decimal Level_CH4
        {
            get;
            set;
        }

        [Hidden]
        public override LogicSlope Slope_CH4
        {
            get;
            set;
        }
    }
}
