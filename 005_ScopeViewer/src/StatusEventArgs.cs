using System;
using System.Windows.Forms;

namespace ScopeViewer
{
    /// <summary>
    /// A message for the status bar. Icon chooses the picture shown beside it.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(MessageBoxIcon icon, string message)
        {
            Icon = icon;
            Message = message;
        }

        public MessageBoxIcon Icon { get; private set; }

        public string Message { get; private set; }
    }
}
