/*
 * Carries the CloseReason that a remote interface passes along when it raises Closed.
 */
using System;

namespace Controller.RemoteInterfaces
{
    class ClosedEventArgs : EventArgs
    {
        internal ClosedEventArgs(CloseReason reason)
        {
            this.CloseReason = reason;
        }
        internal CloseReason CloseReason { get; set; }
    }
}
