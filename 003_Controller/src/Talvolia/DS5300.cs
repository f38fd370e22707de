using System.IO;
using Controller;

namespace Talvolia {
    /// <summary>
    /// Represents the Scope DS5300 (and the DS5400/DS5500, whose waveform file has the same layout).
    /// </summary>
    class DS5300 : DSO {
        private readonly int numChannels;

        /// <summary>
        /// Create a scope instance
        /// </summary>
        internal DS5300(int channels, Controller.RemoteInterfaces.RemoteInterface remoteInterface) : base(remoteInterface) {
            this.numChannels = channels;
        }

        internal override int NumChannels {
            get { return this.numChannels; }
        }

        /// <summary>
        /// Display control is not supported on this model: the getter always reports true and
        /// writes are ignored.
        /// </summary>
        internal override bool Disp { get { return true; } set { } }

        /// <summary>
        /// The layout of this model's waveform file.
        /// </summary>
        internal virtual WaveformFile FileFormat {
            get { return WaveformFile.DS5300; }
        }

        /// <summary>
        /// Retrieve the waveforms from the scope: the waveform file ($$WFM?) read as from a file.
        /// </summary>
        internal override double[,] GetWaveform(bool withTimes, out double triggerSkew) {
            triggerSkew = 0;
            var data = SendQuery("$$WFM?");
            if (data == null) {
                return new double[1, 1];
            }
            return FileFormat.Read(data, withTimes, out triggerSkew);
        }

        /// <summary>
        /// Reads the waveforms of a DS5300/DS5400/DS5500 waveform file.
        /// </summary>
        internal static double[,] GetWaveform(string fileName, bool withTimes, out double triggerSkew) {
            return WaveformFile.DS5300.Read(File.ReadAllBytes(fileName), withTimes, out triggerSkew);
        }
    }
}
