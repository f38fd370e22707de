/*
 * Provides the FFT display switch in two forms: FFTSetup stores a plain value that defaults to
 * OFF, and FFT reads and writes the device through its CommandInfo table.
 */
using Controller.TestInstruments;

namespace Controller.DS5100A
{
	public class FFTSetup : IFFT, ISetup
	{
		public FFTSetup()
		{
			Display = ON_OFF.OFF;
		}

		public ON_OFF Display { get; set; }
	}

	public class FFT : PropertyContainer, IFFT, ISetup
	{
		public FFT(TestInstrument instrument)
			:
			base(instrument)
		{
			string root = ":FFT";
			// The doubled braces leave a literal {0} placeholder in the set format.
			Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>{
				{ "Display", new CommandInfo(root, $":DISPlay {{0}}", $":DISPlay?")}
				};
		}


		[Editable]
		public ON_OFF Display
		{
			get => DS5100A.ON_OFF_Info.FromString(GetValue("Display"));
			set => SetValue("Display", DS5100A.ON_OFF_Info.ToString(value));
		}
	}
}
