/*
 * Exposes an edge trigger's holdoff as two editable views of one "Holdoff" setting, an on/off
 * switch and a time in seconds, both read and written under the "Trigger" category.
 */
using System;
using System.ComponentModel;

namespace Controller.DS5400
{
    public class EdgeTriggerBase : TriggerBase
    {
        public EdgeTriggerBase(DS5400 instrument) : base(instrument, "Trigger") { }

        [Editable]
        public virtual ON_OFF Holdoff
        {
            // Any reading other than "Off" counts as On, so a stored time also reports On.
            get { return DSO.GetString(Category, $"Holdoff") == "Off" ? ON_OFF.Off : ON_OFF.On; }
            set
            {
                if (value == ON_OFF.Off) SetValue("Holdoff", Convert.ToString(0m));
                else SetValue("Holdoff", Convert.ToString(0.0000002m));
            }
        }
        [Editable]
        [Unit("s")]
        [DisplayName("→Time")]
        public virtual Decimal HoldoffTime
        {
            get { return DSO.GetDecimalValue(Category, "Holdoff"); }
            set { SetValue("Holdoff", Convert.ToString(value)); }
        }

    }
}
