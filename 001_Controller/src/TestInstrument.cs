/*
 * Base for an instrument driven through a RemoteInterface. Its send methods forward to the
 * assigned interface and report failure when none is set. The interface's Closed event is
 * re-raised as RemoteInterfaceClosed, with the interface as sender.
 */
using System;

namespace Controller
{
    public class TestInstrument : PropertyContainerBase, ISetup
    {
        private RemoteInterfaces.RemoteInterface remoteInterface;

        internal virtual bool SendCommand(string command)
        {
            return RemoteInterface != null && RemoteInterface.SendCommand(command);
        }

        internal virtual bool SendQuery(string query, out string response)
        {
            response = string.Empty;
            // With no interface, response stays empty and false is returned.
            return RemoteInterface != null && RemoteInterface.SendQuery(query, out response);
        }

        internal virtual bool SendQuery(string query, byte[] buffer, out int length)
        {
            if (RemoteInterface != null)
                return RemoteInterface.SendQuery(query, buffer, out length);
            length = 0;
            return false;
        }

        internal RemoteInterfaces.RemoteInterface RemoteInterface
        {
            get
            {
                return this.remoteInterface;
            }
            set
            {
                // The value must be non-null, since the Closed handler is attached right away.
                this.remoteInterface = value;
                this.remoteInterface.Closed += new EventHandler<RemoteInterfaces.ClosedEventArgs>(this.OnRemoteInterfaceClosed);
            }
        }

		internal virtual bool CheckDevice()
        {
            // Default check that always passes; subclasses can override it.
            return true;
        }

        [Hidden]
        public bool IsOpen
        {
            get
            {
                return RemoteInterface != null && RemoteInterface.IsOpen;
            }
        }

        private void OnRemoteInterfaceClosed(object sender, RemoteInterfaces.ClosedEventArgs e)
        {
            if (RemoteInterfaceClosed != null)
                RemoteInterfaceClosed(sender, e);
        }

        public event EventHandler<RemoteInterfaces.ClosedEventArgs> RemoteInterfaceClosed;
    }
}
