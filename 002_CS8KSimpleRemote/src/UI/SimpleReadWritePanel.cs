using System;
using System.Windows.Forms;
using Common;

namespace Talvolia
{
    /// <summary>
    /// Sends a command or query and returns an error text, empty on success; a query's reply comes
    /// back in response.
    /// </summary>
    public delegate string ReadWriteHandler(string command, ref string response);

    /// <summary>
    /// A console: the typed text is sent with Write (OnCmdSend) or Query (OnQuery, shown only with
    /// RecvByRead). Sent and received lines are kept in the history below and, with SendLog and
    /// RecvLog, logged through OnPutLog with their prefixes. An error text is logged and handed to
    /// OnError. Delimiter holds the line ending chosen by the owner; the owner's link adds it.
    /// </summary>
    public class SimpleReadWritePanel : UserControl
    {
        private readonly TextBox tbCommand = new TextBox();
        private readonly Button butWrite = new Button();
        private readonly Button butQuery = new Button();
        private readonly TextBox tbHistory = new TextBox();

        public SimpleReadWritePanel()
        {
            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 28;
            butWrite.Text = "Write";
            butQuery.Text = "Query";
            butWrite.Dock = butQuery.Dock = DockStyle.Right;
            tbCommand.Dock = DockStyle.Fill;
            tbCommand.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    Send(RecvByRead && tbCommand.Text.Contains("?"));
                    e.SuppressKeyPress = true;
                }
            };
            butWrite.Click += (s, e) => Send(false);
            butQuery.Click += (s, e) => Send(true);
            top.Controls.AddRange(new Control[] { tbCommand, butWrite, butQuery });
            tbHistory.Multiline = true;
            tbHistory.ReadOnly = true;
            tbHistory.ScrollBars = ScrollBars.Vertical;
            tbHistory.Dock = DockStyle.Fill;
            Controls.Add(tbHistory);
            Controls.Add(top);
            Delimiter = new EnumEntity<DELIM>(DELIM.LF);
        }

        public event ReadWriteHandler OnCmdSend;

        public event ReadWriteHandler OnQuery;

        public event ReadWriteHandler OnError;

        public event PutLogHandler OnPutLog;

        public bool SendLog { get; set; }

        public bool RecvLog { get; set; }

        public string SendLogPrefix { get; set; }

        public string RecvLogPrefix { get; set; }

        public bool RecvByRead
        {
            get { return butQuery.Visible; }
            set { butQuery.Visible = value; }
        }

        public EnumEntity<DELIM> Delimiter { get; private set; }

        private void Send(bool query)
        {
            string command = tbCommand.Text;
            string response = string.Empty;
            ReadWriteHandler handler = query ? OnQuery : OnCmdSend;
            string error = handler == null ? string.Empty : handler(command, ref response);
            AddLine(SendLog, SendLogPrefix, command);
            if (!string.IsNullOrEmpty(error))
            {
                AddLine(true, string.Empty, error);
                if (OnError != null)
                {
                    OnError(error, ref response);
                }
            }
            else if (query)
            {
                AddLine(RecvLog, RecvLogPrefix, response);
            }
        }

        private void AddLine(bool log, string prefix, string text)
        {
            string line = (prefix ?? string.Empty) + text;
            tbHistory.AppendText(line + Environment.NewLine);
            if (log && OnPutLog != null)
            {
                OnPutLog(line);
            }
        }
    }
}
