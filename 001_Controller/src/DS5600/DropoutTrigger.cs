/*
 * Event trigger with a dropout time. The getter reads 'Dropout Time' from the Event Trigger
 * section of the instrument's cached setup, and the setter sends the value under DropoutTime
 * through SetValue. The holdoff settings are replaced by hidden auto-properties that never reach
 * the instrument.
 */
using System;
using System.ComponentModel;
using Controller.RemoteInterfaces;

namespace Controller.DS5600
{
    public class DropoutTrigger : EdgeTrigger
    {
        string eventCategory;

        public DropoutTrigger(DS5600 instrument)
            : base(instrument)
        {
            eventCategory = "Event Trigger";
        }

        #region EdgeTrigger

        [Editable]
        [Unit("s")]
        [DisplayName("Time")]
        [Digit(3)]
        public decimal DropoutTime
        {
            get
            {
                return DSO.GetDecimalValue(eventCategory, "Dropout Time");
            }
            set
            {
                SetValue("DropoutTime", Convert.ToString(value));
            }
        }

        [Hidden]
        public override decimal HoldoffTime { get; set; }

        [Hidden]
        public override ON_OFF Holdoff { get; set; }

        #endregion
    }
}
