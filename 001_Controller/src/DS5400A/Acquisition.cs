/*
 * Maps the acquisition settings of a DS5400A to instrument commands. The constructor fills
 * Properties with a write format and a query for each property name. Each setter converts its enum
 * to text with EnumAttribute and passes that text to SetValue under the property's name. Each
 * getter reads text from DSO under the "Acquisition" category and parses it back into the enum.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Controller.DS5400A
{
    public class Acquisition : PropertyContainerDS5400A, ISetup
    {
        public Acquisition(DS5400A instrument) : base(instrument, "Acquisition")
        {
            // These keys match the names the setters pass to SetValue, while the getters read
            // spaced keys such as "Max Memory" from DSO.
            this.Properties = new Dictionary<string, PropertyContainer.CommandInfo>
            {
                { "AcquisitionMode", new PropertyContainer.CommandInfo("ACQ {0}", "ACQ?") },
                { "Equ", new PropertyContainer.CommandInfo("EQU {0}", "EQU?") },
                { "Roll", new PropertyContainer.CommandInfo("ROLL {0}", "ROLL?") },
                { "MaxMemory", new PropertyContainer.CommandInfo("MLEN {0}", "MLEN?") },
                { "AverageCount", new PropertyContainer.CommandInfo("AVGCNT {0}", "AVGCNT?") },
            };
        }

        [Editable]
        [DisplayName("Mode")]
        public AcqMode AcquisitionMode
        {
            // The getter returns a value only when the stored text matches an AcqMode value that
            // EnumAttribute can parse.
            get { return EnumAttribute.Parse<AcqMode>(DSO.GetString(Category, "Acquisition Mode")); }
            set { SetValue("AcquisitionMode", EnumAttribute.ToString(value)); }
        }

        [Editable]
        public ON_OFF Equ
        {
            get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Equ")); }
            set { SetValue("Equ", EnumAttribute.ToString(value)); }
        }

        [Editable]
        public ON_OFF Roll
        {
            get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Roll")); }
            set { SetValue("Roll", EnumAttribute.ToString(value)); }
        }

        [Editable]
        [DisplayName("Max Memory")]
        public MaxMemory MaxMemory
        {
            get { return EnumAttribute.Parse<MaxMemory>(DSO.GetString(Category, "Max Memory")); }
            set { SetValue("MaxMemory", EnumAttribute.ToString(value)); }
        }

        [Editable]
        [DisplayName("Avg. Count")]
        public AverageCount AverageCount
        {
            get { return EnumAttribute.Parse<AverageCount>(DSO.GetString(Category, "Average Count")); }
            set { SetValue("AverageCount", EnumAttribute.ToString(value)); }
        }

    }
}
