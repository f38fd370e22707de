/*
 * Math and FFT settings. The constructor maps each setting name to a command and query pair. The
 * getters parse values from the instrument's cached setup rows, taking most from the FFT section
 * and the sources from the Math section. The setters pass formatted values to SetValue under those
 * names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

namespace Controller.DS5600
{
    public class FFTBase : PropertyContainerDS5600
    {
        public FFTBase(DS5600 instrument)
            : base(instrument, "FFT")
        {
            // VDiv and Offset carry the M1: prefix; the other commands are built without one.
            string prefix = "M1:";
            this.Properties = new Dictionary<string, CommandInfo>
            {
                { "Sources", new CommandInfo("MATHS {0},{1}", "MATHS?") },
                { "Window", new CommandInfo("FWINDOW {0}", "FWINDOW?") },
                { "HzDiv", new CommandInfo("FHZZOOM {0}", "FHZZOOM?") },
                { "HzPosition", new CommandInfo("FHZPOS {0}", "FHZPOS?") },
                { "VDiv", new CommandInfo(prefix, "VDIV {0}", "VDIV?") },
                { "Offset", new CommandInfo(prefix, "OFST {0}", "OFST?") }    
            };
        }
        public override string ToString()
        {
            return string.Empty;
        }

        /// <summary>
        /// The Sources command takes both sources at once, so each setter re-sends the other source
        /// as currently cached. For example, setting Source1 sends MATHS with the new first value
        /// and the cached Source2.
        /// </summary>
        [Editable]
        public virtual MathSource Source1
        {
            get
            {
                return EnumAttribute.Parse<MathSource>(DSO.GetString("Math", "Source1"));
            }
            set
            {
                SetValue("Sources", EnumAttribute.ToString(value), EnumAttribute.ToString(Source2));
            }
        }

        [Editable]
        public virtual MathSource Source2
        {
            get
            {
                return EnumAttribute.Parse<MathSource>(DSO.GetString("Math", "Source2"));
            }
            set
            {
                SetValue("Sources", EnumAttribute.ToString(Source1), EnumAttribute.ToString(value));
            }
        }

        [Editable]
        public FFTWindow Window
        {
            get
            {
                return EnumAttribute.Parse<FFTWindow>(DSO.GetString(Category, "Window"));
            }
            set
            {
                SetValue("Window", EnumAttribute.ToString(value));
            }
        }

        [Editable]
        [DisplayName("Hz/div")]
        public FFTHzDiv HzDiv
        {
            get
            {
                return EnumAttribute.Parse<FFTHzDiv>(DSO.GetString(Category, "Hz/div"));
            }
            set
            {
                SetValue("HzDiv", EnumAttribute.ToString(value));
            }
        }

        /// <summary>
        /// dBm/div is written through the VDiv entry, which is the M1:-prefixed VDIV command.
        /// </summary>
        [Editable]
        [DisplayName("dBm/div")]
        public FFTdBmDiv dbmDiv
        {
            get
            {
                return EnumAttribute.Parse<FFTdBmDiv>(DSO.GetString(Category, "dBm/div"));
            }
            set
            {
                SetValue("VDiv", EnumAttribute.ToString(value));
            }
        }
        /// <summary>
        /// Read-only; returns Int32.MaxValue when the Points line is missing or cannot be parsed.
        /// </summary>
        public int Points
        {
            get
            {
                return DSO.GetIntValue(Category, "Points");
            }
        }

        [Editable]
        [Unit("Hz")]
        [DisplayName("Hz Pos.")]
        public decimal HzPosition
        {
            get
            {
                return DSO.GetDecimalValue(Category, "Hz Position");
            }
            set
            {
                // Formatted in exponent form with three decimals; for example, 1250 becomes
                // 1.250E3.
                SetValue("HzPosition", value.ToString("0.000E0"));
            }
        }

        [Editable]
        [Unit("dBm")]
        [DisplayName("dBm Pos.")]
        public decimal dBmPosition
        {
            get
            {
                return DSO.GetDecimalValue(Category, "dBm Position");
            }
            set
            {
                // dBm position is written through the Offset entry, which is the M1:-prefixed OFST
                // command.
                SetValue("Offset", Convert.ToString(value));
            }
        }

    }
}
