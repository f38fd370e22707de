/*
 * An abstract transport for instrument commands. Subclasses supply opening, line and block I/O and
 * the timeouts. The base adds overloads that fill in default delimiter settings, and it raises
 * Closed when Close runs.
 */
using System;

namespace Controller.RemoteInterfaces
{
    /// <summary>オシロスコープのリモートインターフェースを表す</summary>
    abstract class RemoteInterface
    {
        protected static readonly byte CR = (byte)'\x0D';
        protected static readonly byte LF = (byte)'\x0A';

        internal abstract bool Open();
        internal abstract bool SendCommand(string command);
        internal abstract bool SendQuery(string query, out string response);
        internal abstract bool SendQuery(string query, byte[] buffer, out int length);
        internal abstract byte[] SendQuery(string query, bool delimiter);
        internal abstract bool SendCommand(string command, byte[] buffer, int start, int length, bool delimiter);
        /// <summary>
        /// Sends the whole buffer from offset 0. A null buffer throws here before the subclass is
        /// reached.
        /// </summary>
        internal bool SendCommand(string command, byte[] buffer, bool delimiter)
{
           return this.SendCommand(command, buffer, 0, buffer.Length, delimiter);
        }
        /// <summary>
        /// Block transfers of the drivers: the block is followed by the newline delimiter.
        /// </summary>
        internal bool SendCommand(string command, byte[] buffer, int start, int length)
        {
            return this.SendCommand(command, buffer, start, length, true);
        }
        /// <summary>
        /// Binary queries through this overload read the trailing delimiter byte.
        /// </summary>
        internal byte[] SendQuery(string query)
        {
            return this.SendQuery(query, true);
        }
        internal abstract bool IsOpen { get; }
        /// <summary>
        /// Overrides call this after tearing down their connection, so subscribers such as
        /// Instrument learn of the close and its reason.
        /// </summary>
        internal virtual void Close(CloseReason reason)
        {
            this.OnClosed(reason);
        }

        private void OnClosed(CloseReason reason)
        {
            if (this.Closed != null)
            {
                this.Closed(this, new ClosedEventArgs(reason));
            }
        }

        internal event EventHandler<ClosedEventArgs> Closed;
        internal abstract void SetSendTimeout(int timeout);
        internal abstract int GetSendTimeout();
        internal abstract void SetReceiveTimeout(int timeout);
        internal abstract int GetReceiveTimeout();
    }
}
