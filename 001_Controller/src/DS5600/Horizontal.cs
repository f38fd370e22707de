/*
 * Timebase settings. Time per division and delay are read from the Horizontal section of the
 * cached setup and written with the TDIV and TRDL commands. Zoom state, zoom time/div and zoom
 * delay are read-only and hidden from the editor.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using Controller.RemoteInterfaces;

#endregion

namespace Controller.DS5600
{
    public class Horizontal : PropertyContainerDS5600, ISetup
    {
        public Horizontal(DS5600 instrument)
            : base(instrument, "Horizontal")
        {
            this.Properties = new Dictionary<string, CommandInfo>
            {
                { "Time", new CommandInfo("TDIV {0}", "TDIV?") },
                { "Delay", new CommandInfo("TRDL {0}", "TRDL?") }
            };
        }

        #region IHorizontal メンバ

        [Editable]
        public Time Time
        {
            get
            {
                // Parsed from the 'Time/div' line, although written under the Time entry.
                return EnumAttribute.Parse<Time>(DSO.GetString(Category, "Time/div"));
            }
            set
            {
                SetValue("Time", EnumAttribute.ToString(value));
            }
        }

        [Editable]
        [Unit("s")]
        [Digit(5)]
        public decimal Delay
        {
            get
            {
                // Returns decimal.MaxValue when the Delay line is absent from the cache.
                return DSO.GetDecimalValue(Category, "Delay");
            }
            set
            {
                SetValue("Delay", Convert.ToString(value));
            }
        }

        [Hidden]
        public ON_OFF Zoom
        {
            get
            {
                return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Zoom"));
            }
        }

        [Hidden]
        public Time ZoomTime
        {
            get
            {
                return EnumAttribute.Parse<Time>(DSO.GetString(Category, "Zoom Time/div"));
            }
        }

        [Hidden]
        [Unit("s")]
        public decimal ZoomDelay
        {
            get
            {
                return DSO.GetDecimalValue(Category, "Zoom Delay");
            }
        }

        #endregion
    }


}
