/*
 * Exposes the scope's acquisition settings (mode, Equ, roll, memory length and average count) as
 * editable properties. Each getter reads a stored string from DSO by a display label and parses it
 * with EnumAttribute into the property's enum. Each setter turns the enum back into text and
 * passes it to SetValue with a key from the Properties table built in the constructor. The labels
 * used for reading ("Acquisition Mode", "Max Memory", "Average Count") are not the keys used for
 * writing, so the two name sets must be kept in step separately.
 */
using System.ComponentModel;

namespace Controller.DS5600
{
    public class Acquisition : PropertyContainerDS5600, ISetup
    {
        public Acquisition(DS5600 instrument)
            : base(instrument, "Acquisition")
        {
            // Keys are the names that the setters hand to SetValue. In each pair, the first
            // template has a {0} slot for the value text and the second is the matching query
            // form.
            Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
                             {
                                 { "AcquisitionMode", new CommandInfo("ACQ {0}", "ACQ?") },
                                 { "Equ", new CommandInfo("EQU {0}", "EQU?") },
                                 { "Roll", new CommandInfo("ROLL {0}", "ROLL?") },
                                 { "MaxMemory", new CommandInfo("MLEN {0}", "MLEN?") },
                                 { "AverageCount", new CommandInfo("AVGCNT {0}", "AVGCNT?") },
                             };
        }

        /// <summary>
        /// The read label "Acquisition Mode" and the write key "AcquisitionMode" differ. Renaming
        /// one does not rename the other.
        /// </summary>
        [Editable]
        [DisplayName("Mode")]
        public AcqMode AcquisitionMode { get { return EnumAttribute.Parse<AcqMode>(DSO.GetString(Category, "Acquisition Mode")); } set { SetValue("AcquisitionMode", EnumAttribute.ToString(value)); } }
        [Editable]
        public ON_OFF Equ { get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Equ")); } set { SetValue("Equ", EnumAttribute.ToString(value)); } }
        [Editable]
        public ON_OFF Roll { get { return EnumAttribute.Parse<ON_OFF>(DSO.GetString(Category, "Roll")); } set { SetValue("Roll", EnumAttribute.ToString(value)); } }
        [Editable]
        [DisplayName("Max Memory")]
        public MaxMemory MaxMemory { get { return EnumAttribute.Parse<MaxMemory>(DSO.GetString(Category, "Max Memory")); } set { SetValue("MaxMemory", EnumAttribute.ToString(value)); } }
        [Editable]
        [DisplayName("Avg. Count")]
        public AverageCount AverageCount { get { return EnumAttribute.Parse<AverageCount>(DSO.GetString(Category, "Average Count")); } set { SetValue("AverageCount", EnumAttribute.ToString(value)); } }
    }
}
