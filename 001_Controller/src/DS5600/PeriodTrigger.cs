/*
 * Period event trigger. Range and interval time are read from the Event Trigger section and
 * written together by one Period command, so changing either one re-sends the other as currently
 * cached. Holdoff is replaced by hidden local auto-properties.
 */
using System;
using System.Text;
using System.ComponentModel;
using Controller.RemoteInterfaces;

namespace Controller.DS5600
{
    public class PeriodTrigger : EdgeTrigger
    {
        string eventCategory;

        public PeriodTrigger(DS5600 instrument)
			: base(instrument)
        {
            eventCategory = "Event Trigger";
        }

        #region EdgeTrigger

        [Editable]
        [DisplayName("When")]
        public IntervalRange IntervalRange
        {
            get
            {
                return EnumAttribute.Parse<IntervalRange>(DSO.GetString(eventCategory, "Interval Range"));
            }
            set
            {
                // Setting the range keeps the cached interval time and passes it as the second
                // argument.
                SetValue(
                    "Period",
                    EnumAttribute.ToString(value),
                    Convert.ToString(IntervalTime));
            }
        }

        [Editable]
        [Unit("s")]
        [DisplayName("m")]
        [Digit(3)]
        public decimal IntervalTime
        {
            get
            {
                return DSO.GetDecimalValue(eventCategory, "Interval Time");
            }
            set
            {
                SetValue(
                    "Period",
                    EnumAttribute.ToString(this.IntervalRange),
                    Convert.ToString(value));
            }
        }

        [Hidden]
        public override decimal HoldoffTime { get; set; }

        [Hidden]
        public override ON_OFF Holdoff { get; set; }

        #endregion
    }
}
