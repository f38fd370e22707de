/*
 * Carries the CloseReason a RemoteInterface passes when it raises its Closed event.
 */
using System;

namespace Controller.RemoteInterfaces
{
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(CloseReason reason)
        {
            CloseReason = reason;
        }

        public CloseReason CloseReason { get; set; }
    }
}
