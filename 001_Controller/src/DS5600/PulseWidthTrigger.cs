/*
 * Pulse-width event trigger with two times, m and n. The Pulse command always carries the range
 * plus both times, so each setter reads the other values from the cached setup. Each time setter
 * then clamps its own value and adjusts the other so that m ≤ n ≤ 500·m before sending.
 * PulseWidthTriggerM hides n from the editor while keeping its behavior.
 */
using System;
using System.Text;
using System.ComponentModel;
using Controller.RemoteInterfaces;

namespace Controller.DS5600
{
    public class PulseWidthTriggerMN : EdgeTrigger
    {
        string eventCategory;
        /// <summary>
        /// Clamp bounds applied to both times: 15 ns to 50 s.
        /// </summary>
        decimal pulseTime_min = 0.000000015m;
        decimal pulseTime_max = 50m;

        public PulseWidthTriggerMN(DS5600 instrument)
            : base(instrument)
        {
            eventCategory = "Event Trigger";
        }

        #region EdgeTrigger

        [Editable]
        [DisplayName("When")]
        public PulseRange PulseWidth
        {
            get
            {
                return EnumAttribute.Parse<PulseRange>(DSO.GetString(eventCategory, "Pulse Width"));
            }
            set
            {
                SetValue(
                    "Pulse",
                    EnumAttribute.ToString(value),
                    Convert.ToString(PulseTimeM),
                    Convert.ToString(PulseTimeN));
            }
        }

        /// <summary>
        /// Clamps into [pulseTime_min, pulseTime_max]; for example, 1e-9 becomes 1.5e-8 and 80
        /// becomes 50.
        /// </summary>
        protected decimal GetPulseTime(decimal time)
        {
            if (time < pulseTime_min) { time = pulseTime_min; }
            else if (pulseTime_max < time) { time = pulseTime_max; }
            return time;
        }

        [Editable]
        [Unit("s")]
        [DisplayName("m")]
        [Digit(3)]
        public virtual decimal PulseTimeM
        {
            get
            {
                return DSO.GetDecimalValue(eventCategory, "Pulse Time(m)");
            }
            set
            {
                decimal valueM = GetPulseTime(value);
                decimal valueN = PulseTimeN;
                // Moves n to keep m ≤ n ≤ 500·m. For example, m = 1e-6 with a cached n of 1e-3
                // exceeds 500·m = 5e-4, so n is sent as 5e-4. Setting m = 2e-3 with n = 1e-3
                // raises n to 2e-3.
                if (valueN < valueM)
                {
                    valueN = valueM;
                }
                else if (500 * valueM < valueN)
                {
                    valueN = 500 * valueM;
                }

                SetValue(
                    "Pulse",
                    EnumAttribute.ToString(PulseWidth),
                    Convert.ToString(valueM),
                    Convert.ToString(valueN));
            }
        }

        [Editable]
        [Unit("s")]
        [DisplayName("n")]
        [Digit(3)]
        public virtual decimal PulseTimeN
        {
            get
            {
                return DSO.GetDecimalValue(eventCategory, "Pulse Time(n)");
            }
            set
            {
                decimal valueM = PulseTimeM;
                decimal valueN = GetPulseTime(value);
                // Moves m instead of n. For example, n = 1e-3 with a cached m of 1e-6 gives m =
                // 1e-3/500 = 2e-6, and an n below m pulls m down to n.
                if (valueN < valueM)
                {
                    valueM = valueN;
                }
                else if (500 * valueM < valueN)
                {
                    valueM = valueN / 500;
                }

                SetValue(
                    "Pulse",
                    EnumAttribute.ToString(PulseWidth),
                    Convert.ToString(valueM),
                    Convert.ToString(valueN));
            }
        }

        /// <summary>
        /// Same behavior as EdgeTrigger's Slope, shown under the name Polarity.
        /// </summary>
        [Editable]
        [DisplayName("Polarity")]
        public override TriggerSlope Slope
        {
            get { return base.Slope; }
            set { base.Slope = value; }
        }

        [Hidden]
        public override decimal HoldoffTime { get; set; }

        [Hidden]
        public override ON_OFF Holdoff { get; set; }

        #endregion
    }

    public class PulseWidthTriggerM : PulseWidthTriggerMN
    {
        public PulseWidthTriggerM(DS5600 instrument)
            : base(instrument) { }

        [Hidden]
        public override decimal PulseTimeN
        {
            get
            {
                return base.PulseTimeN;
            }
            set
            {
                base.PulseTimeN = value;
            }
        }
    }
}
