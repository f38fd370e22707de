using System.IO;

namespace Talvolia {
    /// <summary>
    /// Represents the Scope DS5600 (and the DS5400A, whose waveform file has the same layout).
    /// </summary>
    class DS5600 : DS5300 {
        internal DS5600(int channels, Controller.RemoteInterfaces.RemoteInterface remoteInterface) : base(channels, remoteInterface) {
        }

        internal override WaveformFile FileFormat {
            get { return WaveformFile.DS5600; }
        }

        /// <summary>
        /// Reads the waveforms of a DS5400A/DS5600 waveform file.
        /// </summary>
        internal static new double[,] GetWaveform(string fileName, bool withTimes, out double triggerSkew) {
            return WaveformFile.DS5600.Read(File.ReadAllBytes(fileName), withTimes, out triggerSkew);
        }
    }
}
