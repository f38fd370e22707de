/*
 * Defines the common transport contract for instruments: open, close, text commands, text queries
 * and binary block transfers, with a Closed event raised when a connection ends.
 */
using System;

namespace Controller.RemoteInterfaces
{
	abstract class RemoteInterface
	{
		internal abstract bool Open();

        /// <summary>
        /// Overrides must call this base version, since it is the only place that raises Closed.
        /// </summary>
        internal virtual void Close(CloseReason reason)
        {
            OnClosed(reason);
        }

		internal abstract bool SendCommand(string command);

		internal abstract bool SendQuery(string query, out string response);

		internal abstract bool SendQuery(string query, byte[] buffer, out int length);

		internal bool SendCommand(string command, byte[] buffer)
		{
			// Sends the whole buffer; buffer must not be null.
			return SendCommand(command, buffer, 0, buffer.Length);
		}

		internal abstract byte[] SendQuery(string query);

		internal abstract bool SendCommand(string command, byte[] buffer, int start, int length);

        internal event EventHandler<ClosedEventArgs> Closed;

        internal abstract bool IsOpen { get; }

        private void OnClosed(CloseReason reason)
        {
            if (Closed != null)
                Closed(this, new ClosedEventArgs(reason));
        }
	}
}
