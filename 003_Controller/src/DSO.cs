/*
 * An abstract base for oscilloscopes that adds the channel count, waveform and display members. It
 * sends block transfers and binary queries to the remote interface with the trailing delimiter
 * turned on, where Instrument sends them without it or refuses them.
 */
using System.Runtime.CompilerServices;
using Controller.RemoteInterfaces;

namespace Controller
{
    /// <summary>DSO Class</summary>
    abstract class DSO : Instrument
    {
        internal DSO(RemoteInterface remoteInterface):base(remoteInterface)
        {

        }

        internal abstract int NumChannels { get; }

        internal abstract double[,] GetWaveform(bool withTimes, out double triggerSkew);
        internal override bool SendCommand(string command, byte[] buffer)
        {
            if (this.RemoteInterface == null)
            {
                return false;
            }
            return this.RemoteInterface.SendCommand(command, buffer, true);
        }

        /// <summary>
        /// Forwards to the interface, where Instrument's version always reports failure.
        /// </summary>
        internal override bool SendQuery(string query, byte[] buffer, out int length)
        {
            if (this.RemoteInterface == null)
            {
                length = 0;
                return false;
            }
            return this.RemoteInterface.SendQuery(query, buffer, out length);
        }


        internal override byte[] SendQuery(string query)
        {
            if (this.RemoteInterface == null)
            {
                return null;
            }
            return this.RemoteInterface.SendQuery(query, true);
        }
        internal abstract bool Disp { get; set; }
    }
}
