/*
 * Models the I2C trigger. Each setting is read from DSO under the "I2C Trigger" sub-category and
 * written in groups through SetValue under the keys "I2C", "I2CData" and "I2CEEPROM". Every setter
 * re-reads the other members of its group and resends them with the new value, so a single change
 * keeps its siblings. The nested I2CSCL and I2CSDA objects forward source, coupling and level for
 * each line to protected members here. Subclasses replace the Data auto-property with the
 * read-write or EEPROM data.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Properties;

namespace Controller.DS5600
{
    public class I2CTrigger : SerialTriggerBase
    {
        public I2CTrigger(DS5600 instrument)
            : base(instrument)
        {
            this.SubCategory = "I2C Trigger";

            this.SCL = new I2CSCL(this);
            this.SDA = new I2CSDA(this);
        }

        protected string SubCategory
        {
            get;
            private set;
        }

        /// <summary>
        /// Sends the trigger type and both line sources as one group, each converted to a string by
        /// EnumAttribute.
        /// </summary>
        void SetValue(I2CType trig, TriggerSource sclsrc, TriggerSource sdasrc)
        {
            this.SetValue("I2C", new Object[] { EnumAttribute.ToString(trig), EnumAttribute.ToString(sclsrc), EnumAttribute.ToString(sdasrc) });
        }

        void SetValue(String address, I2CReadWrite rw, int length, String data)
        {
            this.SetValue("I2CData", new Object[] { address, EnumAttribute.ToString(rw), length, data });
        }

        void SetValue(I2CEEPROMIf condition, String data)
        {
            this.SetValue("I2CEEPROM", new Object[] { EnumAttribute.ToString(condition), data });
        }

        [Editable]
        public virtual I2CType Trigger
        {
            get { return EnumAttribute.Parse<I2CType>(this.DSO.GetString(this.SubCategory, "Trigger")); }

            set { this.SetValue(value, this.SCLSource, this.SDASource); }
        }

        /// <summary>
        /// Truncates the stored data to two characters per byte of length. For example, length 3
        /// keeps at most the first 6 characters, and shorter data is returned unchanged. A length
        /// of 0 yields an empty string.
        /// </summary>
        String GetData(int length)
        {
            String data = this.DSO.GetString(this.SubCategory, "Data");
            length *= 2;
            if (data.Length > length)
                return data.Substring(0, length);
            return data;
        }

        /// <summary>
        /// Turns a binary address string into hex digits, one digit per four bits counted from the
        /// right end; the leftmost group may be shorter. The width is 10 bits for AddressData10 and
        /// 7 otherwise, read again from the instrument through Trigger. With 7 bits, "1010011"
        /// splits into "101" and "0011", giving "53". A group that is not valid binary, such as
        /// "1X1", becomes "X". The string must hold at least that many characters, or Substring
        /// throws.
        /// </summary>
        String GetAddress(String address)
        {
            int size = this.Trigger == I2CType.AddressData10 ? 10 : 7;
            List<String> tokens = new List<string>();
            // The loop walks from the right. For 10 bits, i takes 6, 2 and -2, so the last,
            // partial group covers only the first two characters.
            for (int i = size - 4; i > -4; i -= 4)
            {
                if (i >= 0)
                    tokens.Add(address.Substring(i, 4));
                else
                    tokens.Add(address.Substring(0, i + 4));
            }
            // The groups were collected right to left, so they are reversed to emit the most
            // significant digit first.
            tokens.Reverse();
            StringBuilder sb = new StringBuilder();
            foreach (String bitGroup in tokens)
            {
                try
                {
                    sb.Append(Convert.ToUInt32(bitGroup, 2).ToString("X"));
                }
                catch (FormatException)
                {
                    sb.Append("X");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The ReadWrite, Address, Length and ReadWriteData setters all send the full "I2CData"
        /// group, rebuilding the unchanged fields from current instrument readings.
        /// </summary>
        [Hidden]
        public virtual I2CReadWrite ReadWrite
        {
            get { return EnumAttribute.Parse<I2CReadWrite>(this.DSO.GetString(this.SubCategory, "Read Write")); }

            set { this.SetValue(this.Address, value, this.Length, this.GetData(this.Length)); }
        }

        [Hidden]
        public virtual String Address
        {
            get
            {
                return GetAddress(this.DSO.GetString(this.SubCategory, "Address"));
            }

            set { this.SetValue(value, this.ReadWrite, this.Length, this.GetData(this.Length)); }
        }

        /// <summary>
        /// Setting Length also trims the current data to the new length before sending.
        /// </summary>
        [Hidden]
        public virtual int Length
        {
            get
            {
                return this.DSO.GetIntValue(this.SubCategory, "Data Length");
            }

            set { this.SetValue(this.Address, this.ReadWrite, value, this.GetData(value)); }
        }

        String GetEEPROMData()
        {
            return this.DSO.GetString(this.SubCategory, "EEPROM Data");
        }

        /// <summary>
        /// The EEPROM group pairs this condition with the data currently stored on the instrument.
        /// </summary>
        [Hidden]
        public virtual I2CEEPROMIf If
        {
            get { return EnumAttribute.Parse<I2CEEPROMIf>(this.DSO.GetString(this.SubCategory, "EEPROM If")); }

            set { this.SetValue(value, this.GetEEPROMData()); }
        }

        protected String ReadWriteData
        {
            get { return this.GetData(this.Length); }

            set { this.SetValue(this.Address, this.ReadWrite, this.Length, value); }
        }

        protected String EEPROMData
        {
            get { return this.GetEEPROMData(); }

            set { this.SetValue(this.If, value); }
        }

        /// <summary>
        /// This is plain storage here; the read-write and EEPROM subclasses override it to reach
        /// the instrument.
        /// </summary>
        [Hidden]
        public virtual String Data
        {
            get;
            set;
        }

        public I2CSCL SCL
        {
            get;
            private set;
        }

        public I2CSDA SDA
        {
            get;
            private set;
        }

        protected TriggerSource SCLSource
        {
            get { return EnumAttribute.Parse<TriggerSource>(this.DSO.GetString(this.SubCategory, "SCL Source")); }

            set { this.SetValue(this.Trigger, value, this.SDASource); }
        }

        /// <summary>
        /// Coupling and level are looked up by the line's current source, so changing the source
        /// changes which coupling and level these read and write.
        /// </summary>
        protected TriggerCoupling SCLCoupling
        {
            get { return this.GetCoupling(this.SCLSource); }

            set { this.SetCoupling(value, this.SCLSource); }
        }

        protected decimal SCLLevel
        {
            get { return this.GetLevel(this.SCLSource); }

            set { this.SetLevel(value, this.SCLSource); }
        }

        protected TriggerSource SDASource
        {
            get { return EnumAttribute.Parse<TriggerSource>(this.DSO.GetString(this.SubCategory, "SDA Source")); }

            set { this.SetValue(this.Trigger, this.SCLSource, value); }
        }

        protected TriggerCoupling SDACoupling
        {
            get { return this.GetCoupling(this.SDASource); }

            set { this.SetCoupling(value, this.SDASource); }
        }

        protected decimal SDALevel
        {
            get { return this.GetLevel(this.SDASource); }

            set { this.SetLevel(value, this.SDASource); }
        }

        /// <summary>
        /// Base for the per-line views. It holds the owning trigger so the nested properties can
        /// reach its protected members, and its ToString returns an empty string.
        /// </summary>
        public class I2CSignal : PropertyContainerBase
        {
            public I2CSignal(I2CTrigger i2c)
            {
                this.I2C = i2c;
            }

            protected I2CTrigger I2C
            {
                get;
                private set;
            }

            public override string ToString()
            { return String.Empty; }
        }

        public class I2CSCL : I2CSignal
        {
            public I2CSCL(I2CTrigger i2c)
                : base(i2c)
            {
            }

            [Editable]
            public TriggerSource Source
            {
                get { return I2C.SCLSource; }
                set { I2C.SCLSource = value; }
            }

            [Editable]
            public TriggerCoupling Coupling
            {
                get { return I2C.SCLCoupling; }
                set { I2C.SCLCoupling = value; }
            }

            [Editable]
            [Unit("V")]
            [Digit(3)]
            public decimal Level
            {
                get { return I2C.SCLLevel; }
                set { I2C.SCLLevel = value; }
            }
        }

        public class I2CSDA : I2CSignal
        {
            public I2CSDA(I2CTrigger i2c)
                : base(i2c)
            {
            }

            [Editable]
            public TriggerSource Source
            {
                get { return I2C.SDASource; }
                set { I2C.SDASource = value; }
            }

            [Editable]
            public TriggerCoupling Coupling
            {
                get { return I2C.SDACoupling; }
                set { I2C.SDACoupling = value; }
            }

            [Editable]
            [Unit("V")]
            [Digit(3)]
            public decimal Level
            {
                get { return I2C.SDALevel; }
                set { I2C.SDALevel = value; }
            }
        }
    }
}
