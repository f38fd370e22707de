/*
 * Models the SPI trigger. Each setting is read from DSO under the "SPI Trigger" sub-category and
 * written in groups through SetValue. Clock source, clock edge, data source, chip-select type and
 * chip-select source travel together under "SPI", so each of those setters re-reads the other four
 * and resends all five. Bit count and data pattern go together under "SPIData", and the
 * chip-select timeout goes alone under "SPITimeout". The nested views forward to protected
 * members, and ChipSelect picks a chip-select view from the current type.
 */
using System;

using Properties;

namespace Controller.DS5600
{
    public class SPITrigger : SerialTriggerBase
    {
        /// <summary>
        /// Both chip-select views are built once, and ChipSelect chooses between them on each read.
        /// </summary>
        SPIChipSelect chipSelect;
        SPITimeout timeout;

        public SPITrigger(DS5600 instrument)
            : base(instrument)
        {
            this.SubCategory = "SPI Trigger";

            this.Clock = new SPIClock(this);
            this.Data = new SPIData(this);
            this.chipSelect = new SPIChipSelect(this);
            this.timeout = new SPITimeout(this);
        }

        protected string SubCategory
        {
            get;
            private set;
        }

        public SPIClock Clock
        {
            get;
            private set;
        }

        public SPIData Data
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads CSType from the instrument on every call. Timeout returns the view that exposes
        /// the timeout value, and any other type returns the view that exposes source, coupling and
        /// level. Both views read and write the same CSType.
        /// </summary>
        public SPIChipSelectBase ChipSelect
        {
            get
            {
                if (this.chipSelect.Type == SPICSType.Timeout)
                    return this.timeout;
                else
                    return this.chipSelect;
            }
        }

        protected void SetValue(TriggerSource clksrc, TriggerSlope clkedg, TriggerSource datsrc, SPICSType cstyp, TriggerSource cssrc)
        {
            this.SetValue("SPI", new Object[] { EnumAttribute.ToString(clksrc), EnumAttribute.ToString(clkedg), EnumAttribute.ToString(datsrc), EnumAttribute.ToString(cstyp), EnumAttribute.ToString(cssrc) });
        }

        protected virtual TriggerSource ClockSource
        {
            get { return EnumAttribute.Parse<TriggerSource>(this.DSO.GetString(this.SubCategory, "Clock Source")); }

            set { this.SetValue(value, this.ClockEdge, this.DataSource, this.CSType, this.CSSource); }
        }

        /// <summary>
        /// Coupling and level are looked up by the current clock source, so they follow a source
        /// change; the data and chip-select pairs below work the same way.
        /// </summary>
        protected virtual TriggerCoupling ClockCoupling
        {
            get { return this.GetCoupling(this.ClockSource); }

            set { this.SetCoupling(value, this.ClockSource); }
        }

        protected virtual decimal ClockLevel
        {
            get { return this.GetLevel(this.ClockSource); }

            set { this.SetLevel(value, this.ClockSource); }
        }

        protected virtual TriggerSlope ClockEdge
        {
            get { return EnumAttribute.Parse<TriggerSlope>(this.DSO.GetString(this.SubCategory, "Clock Edge")); }

            set { this.SetValue(this.ClockSource, value, this.DataSource, this.CSType, this.CSSource); }
        }

        protected virtual TriggerSource DataSource
        {
            get { return EnumAttribute.Parse<TriggerSource>(this.DSO.GetString(this.SubCategory, "Data Source")); }

            set { this.SetValue(this.ClockSource, this.ClockEdge, value, this.CSType, this.CSSource); }
        }

        protected virtual TriggerCoupling DataCoupling
        {
            get { return this.GetCoupling(this.DataSource); }

            set { this.SetCoupling(value, this.DataSource); }
        }

        protected virtual decimal DataLevel
        {
            get { return this.GetLevel(this.DataSource); }

            set { this.SetLevel(value, this.DataSource); }
        }

        /// <summary>
        /// Fits a pattern to exactly numBits characters: longer input is cut, and shorter input is
        /// padded on the right with 'X'. With numBits 8, "101" becomes "101XXXXX" and "1010101011"
        /// becomes "10101010". A numBits of 0 gives an empty string.
        /// </summary>
        string GetData(int numBits, string data)
        {
            if (data.Length >= numBits)
                return data.Substring(0, numBits);
            else
                return data + new String('X', (numBits - data.Length));
        }

        /// <summary>
        /// Changing the bit count resends the stored pattern refitted to the new count. The pattern
        /// is first read under the old count, then refitted, so going from 4 to 8 turns "1010" into
        /// "1010XXXX".
        /// </summary>
        protected virtual int NumBits
        {
            get
            {
                return this.DSO.GetIntValue(this.SubCategory, "Num Bits");
            }

            set { this.SetValue("SPIData", new Object[] { value, GetData(value, this.DataPattern) }); }
        }

        /// <summary>
        /// The getter fits the raw stored string to the instrument's current bit count. The setter
        /// fits the new pattern the same way and resends it with the unchanged count.
        /// </summary>
        protected virtual string DataPattern
        {
            get
            {
                String data = this.DSO.GetString(this.SubCategory, "Data");
                return GetData(this.NumBits, data);
            }

            set { this.SetValue("SPIData", new Object[] { this.NumBits, GetData(this.NumBits, value) }); }
        }

        protected virtual SPICSType CSType
        {
            get { return EnumAttribute.Parse<SPICSType>(this.DSO.GetString(this.SubCategory, "CS Type")); }

            set { this.SetValue(this.ClockSource, this.ClockEdge, this.DataSource, value, this.CSSource); }
        }

        protected virtual TriggerSource CSSource
        {
            get { return EnumAttribute.Parse<TriggerSource>(this.DSO.GetString(this.SubCategory, "CS Source")); }

            set { this.SetValue(this.ClockSource, this.ClockEdge, this.DataSource, this.CSType, value); }
        }

        protected virtual TriggerCoupling CSCoupling
        {
            get { return this.GetCoupling(this.CSSource); }

            set { this.SetCoupling(value, this.CSSource); }
        }

        protected virtual decimal CSLevel
        {
            get { return this.GetLevel(this.CSSource); }

            set { this.SetLevel(value, this.CSSource); }
        }

        /// <summary>
        /// The timeout is sent on its own, so it leaves the five-field SPI group untouched.
        /// </summary>
        protected virtual decimal CSTimeout
        {
            get
            {
                return this.DSO.GetDecimalValue(this.SubCategory, "Timeout");
            }

            set { this.SetValue("SPITimeout", new Object[] { value }); }
        }

        /// <summary>
        /// Base for the nested views. It keeps the owning trigger to reach its protected members,
        /// and its ToString returns an empty string.
        /// </summary>
        public class SPISignal : PropertyContainerBase
        {
            public SPISignal(SPITrigger spi)
            {
                this.SPI = spi;
            }

            protected SPITrigger SPI
            {
                get;
                private set;
            }

            public override string ToString()
            { return String.Empty; }
        }

        public class SPIClock : SPISignal
        {
            public SPIClock(SPITrigger spi)
                : base(spi)
            {
            }

            [Editable]
            public TriggerSource Source
            {
                get { return SPI.ClockSource; }
                set { SPI.ClockSource = value; }
            }

            [Editable]
            public TriggerCoupling Coupling
            {
                get { return SPI.ClockCoupling; }
                set { SPI.ClockCoupling = value; }
            }

            [Editable]
            [Unit("V")]
            [Digit(3)]
            public decimal Level
            {
                get { return SPI.ClockLevel; }
                set { SPI.ClockLevel = value; }
            }

            [Editable]
            public TriggerSlope Edge
            {
                get { return SPI.ClockEdge; }
                set { SPI.ClockEdge = value; }
            }
        }

        public class SPIData : SPISignal
        {
            public SPIData(SPITrigger spi)
                : base(spi)
            {
            }

            [Editable]
            public virtual TriggerSource Source
            {
                get { return SPI.DataSource; }
                set { SPI.DataSource = value; }
            }

            [Editable]
            public virtual TriggerCoupling Coupling
            {
                get { return SPI.DataCoupling; }
                set { SPI.DataCoupling = value; }
            }

            [Editable]
            [Unit("V")]
            [Digit(3)]
            public virtual decimal Level
            {
                get { return SPI.DataLevel; }
                set { SPI.DataLevel = value; }
            }

            /// <summary>
            /// NumBits and Data go through the refitting in the owning trigger, so writing either
            /// one keeps the pattern length equal to the bit count.
            /// </summary>
            [Editable]
            [Unit("bit")]
            public int NumBits
            {
                get { return SPI.NumBits; }
                set { SPI.NumBits = value; }
            }

            [Editable]
            public String Data
            {
                get { return SPI.DataPattern; }
                set { SPI.DataPattern = value; }
            }
        }

        /// <summary>
        /// Shared base for both chip-select views. It carries the type that decides which view
        /// ChipSelect returns, so changing Type through either view can switch the object handed
        /// out next.
        /// </summary>
        public class SPIChipSelectBase : SPISignal
        {
            public SPIChipSelectBase(SPITrigger spi)
                : base(spi)
            {
            }
            [Editable]
            public virtual SPICSType Type
            {
                get { return SPI.CSType; }

                set { SPI.CSType = value; }
            }
        }

        /// <summary>
        /// Chip-select view for the Timeout type, exposing the timeout in seconds next to the type.
        /// </summary>
        public class SPITimeout : SPIChipSelectBase
        {
            public SPITimeout(SPITrigger spi)
                : base(spi)
            {
            }

            public override SPICSType Type
            {
                get
                {
                    return base.Type;
                }
                set
                {
                    base.Type = value;
                }
            }

            [Editable]
            [Unit("s")]
            [Digit(3)]
            public decimal Timeout
            {
                get { return SPI.CSTimeout; }
                set { SPI.CSTimeout = value; }
            }
        }

        /// <summary>
        /// Chip-select view for the other types, exposing the chip-select line's source, coupling
        /// and level next to the type.
        /// </summary>
        public class SPIChipSelect : SPIChipSelectBase
        {
            public SPIChipSelect(SPITrigger spi)
                : base(spi)
            {
            }

            public override SPICSType Type
            {
                get
                {
                    return base.Type;
                }
                set
                {
                    base.Type = value;
                }
            }

            [Editable]
            public TriggerSource Source
            {
                get { return SPI.CSSource; }
                set { SPI.CSSource = value; }
            }

            [Editable]
            public TriggerCoupling Coupling
            {
                get { return SPI.CSCoupling; }
                set { SPI.CSCoupling = value; }
            }

            [Editable]
            [Unit("V")]
            [Digit(3)]
            public decimal Level
            {
                get { return SPI.CSLevel; }
                set { SPI.CSLevel = value; }
            }
        }
    }
}
