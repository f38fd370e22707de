/*
 * Exposes the instrument's acquisition settings as editable enum properties under the
 * "Acquisition" category. Each setter turns the enum into text with EnumAttribute.ToString and
 * passes it to SetValue under a Properties key, whose entry pairs a set-command template, where
 * {0} takes the value, with a query command. Each getter instead reads a labelled string from DSO
 * and parses it back to the enum.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Controller.DS5400
{
	public class Acquisition : PropertyContainerDS5400, ISetup
	{
		public Acquisition(DS5400 instrument) : base(instrument, "Acquisition") {
			// Keys must equal the names the setters pass to SetValue; getters use separate labels
			// such as "Average Count".
			Properties = new Dictionary<string, CommandInfo> {
				{ "AcquisitionMode", new CommandInfo("ACQ {0}", "ACQ?") },
				{ "Equ", new CommandInfo("EQU {0}", "EQU?") },
				{ "Roll", new CommandInfo("ROLL {0}", "ROLL?") },
				{ "MaxMemory", new CommandInfo("MLEN {0}", "MLEN?") },
				{ "AverageCount", new CommandInfo("AVGCNT {0}", "AVGCNT?") }
			};
		}

		[Editable]
		[DisplayName("Mode")]
		public AcqMode AcquisitionMode
		{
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
