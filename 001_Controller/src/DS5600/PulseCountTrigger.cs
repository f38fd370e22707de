/*
 * Pulse-count event trigger. The count is read as an integer from the Event Trigger section,
 * returning Int32.MaxValue when missing, and is sent under PulseCount. Holdoff is replaced by
 * hidden local auto-properties.
 */
using System.ComponentModel;
using Controller.RemoteInterfaces;

namespace Controller.DS5600
{
    public class PulseCountTrigger : EdgeTrigger
    {
        string eventCategory;

        public PulseCountTrigger(DS5600 instrument)
            : base(instrument)
        {
            eventCategory = "Event Trigger";
        }

        #region EdgeTrigger

        [Editable]
        [DisplayName("Count")]
        public int PulseCount
        {
            get
            {
                return DSO.GetIntValue(eventCategory, "Pulse Count");
            }
            set
            {
                SetValue("PulseCount", value.ToString());
            }
        }

        [Hidden]
        public override decimal HoldoffTime { get; set; }

        [Hidden]
        public override ON_OFF Holdoff { get; set; }

        #endregion
    }
}
