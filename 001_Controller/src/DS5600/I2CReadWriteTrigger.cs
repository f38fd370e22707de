/*
 * Exposes the address-and-data variant of the I2C trigger. Trigger, ReadWrite, Address and Length
 * are overrides that only forward to I2CTrigger while carrying Editable and Hidden(false). Data is
 * mapped onto the base's ReadWriteData, so writing it resends address, direction and length
 * together with the new data in one SetValue call.
 */
using System;

using Properties;

namespace Controller.DS5600
{
    public class I2CReadWriteTrigger : I2CTrigger
    {
        public I2CReadWriteTrigger(DS5600 instrument)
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
        public override I2CReadWrite ReadWrite
        {
            get
            {
                return base.ReadWrite;
            }
            set
            {
                base.ReadWrite = value;
            }
        }

        [Hidden(false)]
        [Editable]
        public override String Address
        {
            get
            {
                return base.Address;
            }
            set
            {
                base.Address = value;
            }
        }

        /// <summary>
        /// Length counts bytes, and the base trims Data to two characters per byte. Lowering Length
        /// therefore also shortens what Data returns.
        /// </summary>
        [Hidden(false)]
        [Editable]
        [Unit("Byte")]
        public override int Length
        {
            get
            {
                return base.Length;
            }
            set
            {
                base.Length = value;
            }
        }

        [Hidden(false)]
        [Editable]
        public override String Data
        {
            get
            {
                return this.ReadWriteData;
            }
            set
            {
                this.ReadWriteData = value;
            }
        }
    }
}
