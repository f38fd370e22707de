using System;
using System.Runtime.InteropServices;

namespace Talvolia
{
    /// <summary>
    /// scpeController Interface
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("7F58F258-2E41-47ee-932A-DA1953C1901A")]
    public interface IScopeController
    {
        /// <summary>
        /// Connect specified device
        /// </summary>
        /// <param name="param">device specific path</param>
        /// <param name="timeout">timeout in ms</param>
        /// <returns>true when connection succeeded</returns>
        bool Connect(string param, int timeout);

        /// <summary>
        /// Disconnect device
        /// </summary>
        /// <returns>true when disconnection succeeded</returns>
        bool Disconnect();

        /// <summary>
        /// Send a command
        /// </summary>
        /// <param name="command">a command string</param>
        /// <returns>true when success</returns>
        bool SendCommand(string command);

        /// <summary>
        /// Send a command with bytes
        /// </summary>
        /// <param name="command">a command string</param>
        /// <param name="buffer">bytes for the command</param>
        bool SendCommandBytes(string command, byte[] buffer);

        /// <summary>
        /// Send a query
        /// </summary>
        /// <param name="query">a query string</param>
        /// <returns>result string</returns>
        string SendQuery(string query);

        /// <summary>
        /// Send a query, and returns response as bytes
        /// </summary>
        /// <param name="query">a query string</param>
        /// <returns>result bytes</returns>
        byte[] SendQueryBytes(string query);

        /// <summary>
        /// Capture a waveform
        /// </summary>
        /// <returns>obtained waveform</returns>
        /// <remarks>
        /// captured waveforms are two dimentional doubles with the first
        /// dimension for the time bins and the second for channels.
        /// consider the size of the array with this in mind.
        /// </remarks>
        double[,] GetWaveform();

        /// <summary>
        /// Capture a waveform along with times
        /// </summary>
        /// <returns>obtained waveform with times at index 0</returns>
        double[,] GetWaveformWithTimes();

        /// <summary>
        /// Reads a waveform file and returns as double arrays
        /// </summary>
        /// <param name="fileName">the path to the waveform file</param>
        /// <param name="withTime">read with time bins or not</param>
        double[,] GetWaveformFromFile(string fileName, bool withTime);

        /// <summary>
        /// Triggering offset in s
        /// </summary>
        double TriggerSkew { get; }

        /// <summary>
        /// Timeout in ms for sending commands.
        /// </summary>
        int SendTimeout { get; set; }

        /// <summary>
        /// Timeout in ms for sending queries.
        /// </summary>
        int ReceiveTimeout { get; set; }
   }
}
