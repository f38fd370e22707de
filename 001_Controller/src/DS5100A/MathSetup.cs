/*
 * Mirrors the FFT pair for the math display: MathSetup stores an ON_OFF that defaults to OFF,
 * while Math maps Display to commands under the :Math root.
 */
using Controller.TestInstruments;

namespace Controller.DS5100A
{
	public class MathSetup : IMath, ISetup
	{
		public MathSetup()
		{
			Display = ON_OFF.OFF;
		}

		public ON_OFF Display { get; set; }
	}

	public class Math : PropertyContainer, IMath, ISetup
	{
		public Math(TestInstrument instrument)
			:
			base(instrument)
		{
			string root = ":Math";
			Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>{
				{ "Display", new CommandInfo(root, $":DISPlay {{0}}", $":DISPlay?")}
				};
		}


		[Editable]
		public ON_OFF Display
		{
			// Reads go through GetValue and then ON_OFF_Info.FromString; writes are converted with
			// ToString before SetValue.
			get => DS5100A.ON_OFF_Info.FromString(GetValue("Display"));
			set => SetValue("Display", DS5100A.ON_OFF_Info.ToString(value));
		}
	}
}
