/*
 * Exposes the EEPROM-read variant of the I2C trigger. The trigger type and the EEPROM If condition
 * are overrides that only forward to I2CTrigger but carry Editable and Hidden(false). Data is
 * routed to the base's EEPROMData instead of its plain auto-property, so reading and writing it
 * reaches the instrument.
 */
using System;

using Properties;

namespace Controller.DS5600
{
    public class I2CEEPROMTrigger : I2CTrigger
    {
        public I2CEEPROMTrigger(DS5600 instrument)
            : base(instrument)
        {
        }

        [Editable]
        public override I2CType Trigger
        {
            get
            {
                return base.Trigger;
            }
            set
            {
                base.Trigger = value;
            }
        }

        [Hidden(false)]
        [Editable]
        public override I2CEEPROMIf If
        {
            get
            {
                return base.If;
            }
            set
            {
                base.If = value;
            }
        }

        [Hidden(false)]
        [Editable]
        public override String Data
        {
            get
            {
                return this.EEPROMData;
            }
            set
            {
                this.EEPROMData = value;
            }
        }
    }
}
