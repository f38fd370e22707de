/*
 * Selects and exposes the active trigger configuration. Trigger keeps one settings object per
 * trigger kind, all built on the same instrument. Settings queries the current trigger type, plus
 * a sub-setting for some kinds, and returns the matching object. TriggerBase installs the command
 * table and the source and slope accessors that every settings object inherits.
 */
using System;
using System.Collections.Generic;

using Properties;

namespace Controller.DS5600
{
    public class Trigger : PropertyContainerDS5600, ISetup
    {
        /// <summary>
        /// One object per kind is created up front and reused, and Settings only chooses among
        /// them.
        /// </summary>
        EdgeTrigger edgeTrigger;
        LineTrigger lineTrigger;
        EdgeALTTrigger edgeALTTrigger;
        EdgeORTrigger edgeORTrigger;
        PulseWidthTriggerMN pulseWidthTriggerMN;
        PulseWidthTriggerM pulseWidthTriggerM;
        PeriodTrigger periodTrigger;
        PulseCountTrigger pulseCountTrigger;
        DropoutTrigger dropoutTrigger;
        TVNtscPalTrigger tvNtscPalTrigger;
        TVCustomTrigger tvCustomTrigger;
        LogicTrigger logicTrigger;
        UARTTrigger uartTrigger;
        UARTDataTrigger uartDataTrigger;
        SPITrigger spiTrigger;
        I2CTrigger i2cTrigger;
        I2CReadWriteTrigger i2cReadWriteTrigger;
        I2CEEPROMTrigger i2cEEPROMTrigger;

        public Trigger(DS5600 instrument)
            : base(instrument, @"Trigger")
        {
            // This table covers only type, slope and sweep mode; each settings object carries
            // TriggerBase's own table.
            this.Properties = new Dictionary<string, CommandInfo>()
            {
                { "Type", new CommandInfo("TTYP {0}", "TTYP?") },
                { "Slope", new CommandInfo("TSLP {0}", "TSLP?") },
                { "Sweep", new CommandInfo("TRMD {0}", "TRMD?") },
            };

            this.edgeTrigger = new EdgeTrigger(this.DSO);
            this.lineTrigger = new LineTrigger(this.DSO);
            this.edgeALTTrigger = new EdgeALTTrigger(this.DSO);
            this.pulseWidthTriggerM = new PulseWidthTriggerM(this.DSO);
            this.pulseWidthTriggerMN = new PulseWidthTriggerMN(this.DSO);
            this.periodTrigger = new PeriodTrigger(this.DSO);
            this.pulseCountTrigger = new PulseCountTrigger(this.DSO);
            this.dropoutTrigger = new DropoutTrigger(this.DSO);
            this.tvNtscPalTrigger = new TVNtscPalTrigger(this.DSO);
            this.tvCustomTrigger = new TVCustomTrigger(this.DSO);
            this.uartTrigger = new UARTTrigger(this.DSO);
            this.uartDataTrigger = new UARTDataTrigger(this.DSO);
            this.spiTrigger = new SPITrigger(this.DSO);
            this.i2cTrigger = new I2CTrigger(this.DSO);
            this.i2cReadWriteTrigger = new I2CReadWriteTrigger(this.DSO);
            this.i2cEEPROMTrigger = new I2CEEPROMTrigger(this.DSO);

            // The OR-edge and logic triggers use separate classes on four-channel instruments, and
            // any other channel count gets the two-channel variants.
            if (instrument.NumChannels == 4)
            {
                this.edgeORTrigger = new EdgeORTrigger(this.DSO);
                this.logicTrigger = new LogicTrigger(this.DSO);
            }
            else
            {
                this.edgeORTrigger = new EdgeORTrigger2CH(this.DSO);
                this.logicTrigger = new LogicTrigger2CH(this.DSO);
            }
        }

        /// <summary>
        /// The type is written as one EnumAttribute string, matching the single placeholder of
        /// "TTYP {0}".
        /// </summary>
        [Editable]
        public TriggerType Type
        {
            get { return EnumAttribute.Parse<TriggerType>(this.DSO.GetString(this.Category, "Type")); }

            set { this.SetValue("Type", new object[] { EnumAttribute.ToString(value) }); }
        }

        public TriggerMode Sweep
        {
            get { return EnumAttribute.Parse<TriggerMode>(this.DSO.GetString(this.Category, "Sweep Mode")); }
        }

        /// <summary>
        /// Each read queries the instrument afresh: first the type, then a second setting wherever
        /// one type maps to several objects. It returns null for a type without a case.
        /// </summary>
        public TriggerBase Settings
        {
            get
            {
                TriggerBase trigger = null;
                switch (this.Type)
                {
                    case TriggerType.Edge:
                        trigger = this.edgeTrigger;
                        // An edge trigger with the Line source is served by the line-trigger
                        // object instead.
                        if (trigger.Source == TriggerSource.Line)
                            trigger = this.lineTrigger;
                        break;
                    case TriggerType.EdgeALT:
                        trigger = this.edgeALTTrigger;
                        break;
                    case TriggerType.EdgeOR:
                        trigger = this.edgeORTrigger;
                        break;
                    case TriggerType.Pulse:
                        // The pulse range is read through the M object. LessThan_m or the enum's
                        // zero value selects that object, and any other range selects the MN
                        // object.
                        PulseRange pr = this.pulseWidthTriggerM.PulseWidth;
                        if (pr == PulseRange.LessThan_m || pr == 0)
                            trigger = this.pulseWidthTriggerM;
                        else
                            trigger = this.pulseWidthTriggerMN;
                        break;
                    case TriggerType.Period:
                        trigger = this.periodTrigger;
                        break;
                    case TriggerType.Count:
                        trigger = this.pulseCountTrigger;
                        break;
                    case TriggerType.Dropout:
                        trigger = this.dropoutTrigger;
                        break;
                    case TriggerType.TV:
                        // The TV standard read through tvNtscPalTrigger decides the object: Custom
                        // selects the custom object.
                        if (this.tvNtscPalTrigger.TVStandard == TVMode.Custom)
                            trigger = this.tvCustomTrigger;
                        else
                            trigger = this.tvNtscPalTrigger;
                        break;
                    case TriggerType.OR:
                    case TriggerType.NOR:
                    case TriggerType.AND:
                    case TriggerType.NAND:
                        trigger = this.logicTrigger;
                        break;
                    case TriggerType.UART:
                        // Any UART condition other than Data uses the plain UART object.
                        if (this.uartTrigger.Trigger != UARTType.Data)
                            trigger = this.uartTrigger;
                        else
                            trigger = this.uartDataTrigger;
                        break;
                    case TriggerType.SPI:
                        trigger = this.spiTrigger;
                        break;
                    case TriggerType.I2C:
                        // Both address-and-data types share the read-write object, and EEPROMRead
                        // uses the EEPROM object. Every other I2C type uses the base I2C object.
                        // Trigger may be queried up to three times here.
                        if (this.i2cTrigger.Trigger == I2CType.AddressData10 || this.i2cTrigger.Trigger == I2CType.AddressData7)
                            trigger = this.i2cReadWriteTrigger;
                        else if (this.i2cTrigger.Trigger == I2CType.EEPROMRead)
                            trigger = this.i2cEEPROMTrigger;
                        else
                            trigger = this.i2cTrigger;
                        break;
                    default:
                        break;
                }
                return trigger;
            }
        }
    }

    /// <summary>
    /// Base for every trigger settings object. The table maps property names to set and query
    /// templates, and the number of {n} placeholders matches the values callers pass; for example,
    /// "I2C" has three, and I2CTrigger sends three.
    /// </summary>
    public class TriggerBase : PropertyContainerDS5600
    {
        public TriggerBase(DS5600 instrument, string category)
            : base(instrument, category)
        {
            this.Properties = new Dictionary<string, CommandInfo>()
            {
                { "Source", new CommandInfo("TSRC {0}", "TSRC?") },
                { "Level", new CommandInfo("TLVL {0}", "TLVL?") },
                { "Coupling", new CommandInfo("TCPL {0}", "TCPL?") },
                { "Holdoff", new CommandInfo("THTM {0}", "THTM?") },
                { "Pulse", new CommandInfo("TWTM {0},{1},{2}", "TWTM?") },
                { "Period", new CommandInfo("TPTM {0},{1}", "TPTM?") },
                { "PulseCount", new CommandInfo("TCOUNT {0}", "TCOUNT?") },
                { "TVStandard", new CommandInfo("TVSTD {0}", "TVSTD?") },
                { "TVSet", new CommandInfo("TVSET {0},{1},{2}", "TVSET?") },
                { "Slope", new CommandInfo("TSLP {0}", "TSLP?") },
                { "TVCustom", new CommandInfo("TVCUST {0},{1}", "TVCUST?") },
                { "State", new CommandInfo("TSTA {0}", "TSTA?") },
                { "DropoutTime", new CommandInfo("TDTM {0}", "TDTM?") },
                { "UART", new CommandInfo("TUART {0},{1},{2},{3},{4},{5},{6}", "TUART?") },
                { "UARTData", new CommandInfo("TUDAT {0}, {1}", "TUDAT?") },
                { "SPI", new CommandInfo("TSPI {0},{1},{2},{3},{4}", "TSPI?") },
                { "SPIData", new CommandInfo("TSDAT {0},{1}", "TSDAT?") },
                { "SPITimeout", new CommandInfo("TSTO {0}", "TSTO?") },
                { "I2C", new CommandInfo("TI2C {0},{1},{2}", "TI2C?") },
                { "I2CData", new CommandInfo("TIDAT {0},{1},{2},{3}", "TIDAT?") },
                { "I2CEEPROM", new CommandInfo("TIEEP {0},{1}", "TIEEP?") },
            };
        }

        /// <summary>
        /// This getter reads under the fixed "Trigger" category rather than the object's own
        /// Category, so all settings objects see one shared source.
        /// </summary>
        [Editable]
        public virtual TriggerSource Source
        {
            get { return EnumAttribute.Parse<TriggerSource>(this.DSO.GetString("Trigger", "Source")); }

            set { this.SetValue("Source", new object[] { EnumAttribute.ToString(value) }); }
        }

        [Editable]
        public virtual TriggerSlope Slope
        {
            get
            {
                // The slope key is built from the source's enum name, with Ext10 folded into Ext,
                // so source Ext10 reads "Slope(Ext)".
                TriggerSource source = this.Source == TriggerSource.Ext10 ? TriggerSource.Ext : this.Source;
                return EnumAttribute.Parse<TriggerSlope>(this.DSO.GetString(this.Category, string.Format("Slope({0})", source)));
            }

            set { this.SetValue("Slope", new object[] { EnumAttribute.ToString(value) }); }
        }

        public override string ToString()
        { return String.Empty; }
    }
}
