using System;
using System.Windows.Forms;

namespace Talvolia
{
    /// <summary>
    /// Receives a line of text to log.
    /// </summary>
    public delegate void PutLogHandler(string message);

    /// <summary>
    /// A read-only list of time-stamped messages, newest last. Messages are dropped while
    /// IsLogging is false.
    /// </summary>
    public class LogPanel : UserControl
    {
        private readonly TextBox tbLog = new TextBox();

        public LogPanel()
        {
            tbLog.Multiline = true;
            tbLog.ReadOnly = true;
            tbLog.ScrollBars = ScrollBars.Vertical;
            tbLog.Dock = DockStyle.Fill;
            Controls.Add(tbLog);
        }

        public bool IsLogging { get; set; }

        public void AddLog(string message)
        {
            if (!IsLogging)
            {
                return;
            }
            tbLog.AppendText(string.Format("{0:HH:mm:ss} {1}{2}", DateTime.Now, message, Environment.NewLine));
        }
    }
}
