using System;
using Controller;

namespace Talvolia {
    /// <summary>
    /// Represents the Scope DS5500
    /// </summary>
	class DS5500 : DS5300 {
        /// <summary>
        /// Create a scope instance
        /// </summary>
        internal DS5500(int channels, Controller.RemoteInterfaces.RemoteInterface remoteInterface) : base(channels, remoteInterface) {
		}

        /// <summary>
        /// Retrieve the waveforms from the scope. 
        /// </summary>
        /// <param name="triggerSkew"> The inter-channel trigger skew</param>
        /// <returns>An array of voltage, or array of voltage then array of time</returns>
        internal override double[,] GetWaveform(bool withTimes, out double triggerSkew) {
			string txtResponse;
			for (int channelNumber = 1; channelNumber <= NumChannels; channelNumber++) {
				RemoteInterface.SendCommand("C" + channelNumber + ":RSCL OFF");
				// *OPC? is the standard operation-complete query; waiting for its reply lets each
				// channel's rescale change finish before the next command or the waveform read.
				RemoteInterface.SendQuery("*OPC?", out txtResponse);
			}
			return base.GetWaveform(withTimes, out triggerSkew);
		}

        /// <summary>
        /// Set or get the display on or off. 
        /// If display is off, many wasteful display related functions will be disabled. 
        /// The display is turned back on before each capture.
        /// </summary>
		internal override bool Disp {
			get {
				string txtResponse;
				RemoteInterface.SendQuery("DISP?", out txtResponse);
				return EnumAttribute.Parse<ON_OFF>(txtResponse) == ON_OFF.On;
			}
			set {
				string txtResponse;
				// Disable display, then disable all display related functions to speed up the capture.
				if (!value) {
					RemoteInterface.SendQuery("DISP?", out txtResponse);
					// Only an exact, case-sensitive "OFF" reply skips the sequence; any other
					// reply runs it.
					if (!txtResponse.Equals("OFF")) {
						RemoteInterface.SendCommand("TRMD STOP");
						// Each setting is read back, so the next command goes out only after the
						// scope answers.
						RemoteInterface.SendQuery("TRMD?", out txtResponse);
						RemoteInterface.SendCommand("M1:TRA OFF");
						RemoteInterface.SendQuery("M1:TRA?", out txtResponse);
						RemoteInterface.SendCommand("XYDS YT");
						RemoteInterface.SendQuery("XYDS?", out txtResponse);
						RemoteInterface.SendQuery("CURM?", out txtResponse);
						// Only the VATH mode is switched off; other modes stay.
						if (txtResponse.Equals("VATH")) {
							RemoteInterface.SendCommand("CURM OFF");
							RemoteInterface.SendQuery("CURM?", out txtResponse);
						}
						RemoteInterface.SendCommand("MDSP OFF");
						RemoteInterface.SendQuery("MDSP?", out txtResponse);
						RemoteInterface.SendCommand("ROLL OFF");
						RemoteInterface.SendQuery("ROLL?", out txtResponse);
						RemoteInterface.SendQuery("ACQ?", out txtResponse);
						// Only averaging is reset to normal; other modes stay.
						if (txtResponse.Equals("AVERAGE")) {
							RemoteInterface.SendCommand("ACQ NORMAL");
							RemoteInterface.SendQuery("ACQ?", out txtResponse);
						}
						RemoteInterface.SendCommand("EQU OFF");
						RemoteInterface.SendQuery("EQU?", out txtResponse);
					}
				}

				// Runs for both values; switching on restores none of the features disabled above.
				RemoteInterface.SendCommand("DISP " + (value ? "ON" : "OFF"));
				RemoteInterface.SendQuery("DISP?", out txtResponse);
			}
		}

	}
}
