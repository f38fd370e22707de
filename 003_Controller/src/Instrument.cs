/*
 * Wraps a remote interface behind null-checked send and query methods and relays the interface's
 * Closed event as RemoteInterfaceClosed. Each send or query returns false, or null for byte
 * replies, when no interface was supplied, and otherwise forwards the call. The timeout properties
 * pass straight through to the interface.
 */
using Controller.RemoteInterfaces;
using System;

namespace Controller
{
    class Instrument
    {
        private RemoteInterface remoteInterface = null;
        /// <summary>
        /// A null argument leaves the field null and subscribes nothing, so every later send or
        /// query reports failure.
        /// </summary>
        internal Instrument(RemoteInterface remoteInterface)
        {
            this.RemoteInterface = remoteInterface;
        }

        internal virtual bool SendCommand(string command)
        {
            if (this.RemoteInterface == null)
            {
                return false;
            }
            return this.RemoteInterface.SendCommand(command);
        }

        /// <summary>
        /// Block sends at this level go out without the trailing delimiter. DSO overrides this to
        /// add it.
        /// </summary>
        internal virtual bool SendCommand(string command, byte[] buffer)
        {
            if (this.RemoteInterface == null)
            {
                return false;
            }
            return this.RemoteInterface.SendCommand(command, buffer, false);
        }

        internal virtual bool SendQuery(string query, out string response)
        {
            response = string.Empty;
            if (this.RemoteInterface == null)
            {
                return false;
            }
            return this.RemoteInterface.SendQuery(query, out response);
        }

        /// <summary>
        /// Buffered queries are refused at this level, with zero length and false.
        /// </summary>
        internal virtual bool SendQuery(string query, byte[] buffer, out int length)
        {
            length = 0;
            return false;
        }

        internal virtual byte[] SendQuery(string query)
        {
            if (this.RemoteInterface == null)
            {
                return null;
            }
            // Binary queries at this level do not read a trailing delimiter byte.
            return this.RemoteInterface.SendQuery(query, false);
        }

        internal event EventHandler<ClosedEventArgs> RemoteInterfaceClosed;
        protected RemoteInterface RemoteInterface
        {
            get
            {
                return this.remoteInterface;
            }
            // The setter is private, so the interface is fixed at construction. A non-null value
            // gets OnRemoteInterfaceClosed subscribed to its Closed event.
            private set
            {
                if (value != null)
                {
                    this.remoteInterface = value;
                    this.remoteInterface.Closed += this.OnRemoteInterfaceClosed;
                }
                else
                {
                    // Here value is null, so unsubscribe from the previous interface before clearing it.
                    if (this.remoteInterface != null)
                    {
                        this.remoteInterface.Closed -= this.OnRemoteInterfaceClosed;
                    }
                    this.remoteInterface = value;
                }
            }
        }

        [Hidden]
        internal bool IsOpen
        {
            get
            {
                if (this.RemoteInterface == null)
                {
                    return false;
                }
                return this.RemoteInterface.IsOpen;
            }
        }

        internal virtual bool CheckDevice()
        {
            return true;
        }
        private void OnRemoteInterfaceClosed(object sender, ClosedEventArgs e)
        {
            if (this.RemoteInterfaceClosed != null)
            {
                this.RemoteInterfaceClosed(sender, e);
            }
        }

        /// <summary>
        /// Both timeout properties dereference the interface directly, so they need one to have
        /// been supplied.
        /// </summary>
        internal int SendTimeout
        {
            get
            {
                return this.RemoteInterface.GetSendTimeout();
            }
            set
            {
                this.RemoteInterface.SetSendTimeout(value);
            }
        }
        internal int ReceiveTimeout
        {
            get
            {
                return this.RemoteInterface.GetReceiveTimeout();
            }
            set
            {
                this.RemoteInterface.SetReceiveTimeout(value);
            }
        }
    }
}
