/*
 * Implements the instrument transport over a TCP connection using ASCII text. Open connects
 * synchronously and sets both timeouts, after which IsOpen means only that NetworkStream is set.
 * Every operation returns false or null while it is not. Each write first drains input already
 * waiting, so replies are read against the command just sent. Text replies are gathered until
 * ReadNewLine, while binary replies and uploads use a #8 header with an eight-digit byte count. IO
 * and disposal errors close the connection with CommunicationError, raising Closed; argument
 * errors only return false.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace Controller.RemoteInterfaces
{
    class TcpInterface : RemoteInterface
    {
        protected TcpClient TcpClient;
        protected NetworkStream NetworkStream;

        protected string Host;
        protected int Port;
        protected Encoding Encoding;

        internal TcpInterface(string host, int port, string readNewLine, string writeNewLine, int timeout)
        {
            this.Host = host;
            this.Port = port;
            ReadNewLine = readNewLine;
            WriteNewLine = writeNewLine;
            Timeout = timeout;
        }

        protected string ReadNewLine { get; set; }
        protected string WriteNewLine { get; set; }
        protected int Timeout { get; set; }

        internal override bool Open()
        {
            // Encoding is set only here, so it stays null until Open is called.
            this.Encoding = Encoding.ASCII;
            try
            {
                TcpClient = new TcpClient(Host, Port);
                // Both timeouts are in milliseconds; an expired read surfaces as IOException from
                // the stream, which the send methods treat as a lost connection.
                TcpClient.ReceiveTimeout = Timeout;
                TcpClient.SendTimeout = Timeout;
                NetworkStream = TcpClient.GetStream();

                return true;
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (SocketException)
            {
                // A failed constructor leaves TcpClient at its earlier value, so it is closed only
                // if set; both fields are then cleared and false is returned.
                if (TcpClient != null)
                {
                    TcpClient.Close();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                if (TcpClient != null)
                {
                    TcpClient.Close();
                }
            }
            TcpClient = null;
            NetworkStream = null;
            return false;
        }

        internal override bool IsOpen
        {
            get { return this.NetworkStream != null; }
        }

        internal override void Close(CloseReason reason)
        {
            // TcpClient must be non-null here, so Close is only meant for an open connection.
            TcpClient.Close();
            TcpClient = null;
            NetworkStream = null;
            base.Close(reason);
        }

        internal override bool SendCommand(string command)
        {
            if (IsOpen)
            {
                try
                {
                    WriteLine(command);
                    return true;
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (IOException)
                {
                    Close(CloseReason.CommunicationError);
                }
                catch (ObjectDisposedException)
                {
                    Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }

        internal override bool SendQuery(string query, out string response)
        {
            response = string.Empty;
            if (IsOpen)
            {
                try
                {
                    WriteLine(query);

                    // Data arrives in chunks of up to 256 bytes, and the search runs over
                    // everything gathered so far, so a terminator split across two reads is still
                    // found.
                    var buffer = new byte[256];
                    int bytes;
                    var sb = new StringBuilder();
                    int newLineIndex = -1;
                    do
                    {
                        bytes = NetworkStream.Read(buffer, 0, buffer.Length);
                        // Zero bytes means the peer closed the connection; raising IOException
                        // makes the catch below close this interface.
                        if (bytes == 0)
                            throw new IOException();
                        sb.Append(Encoding.GetString(buffer, 0, bytes));
                        newLineIndex = sb.ToString().IndexOf(this.ReadNewLine);
                    } while (newLineIndex < 0);

                    int length = sb.Length;
                    // Everything from the terminator on is dropped, including extra data from the
                    // same read; for example 1.23 followed by ReadNewLine and X gives 1.23.
                    if (newLineIndex >= 0 && newLineIndex < length)
                        sb.Remove(newLineIndex, length - newLineIndex);

                    response = sb.ToString();
                    return true;
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (IOException)
                {
                    Close(CloseReason.CommunicationError);
                }
                catch (ObjectDisposedException)
                {
                    Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }

        internal override bool SendQuery(string query, byte[] buffer, out int length)
        {
            // The raw length-header query that SerialInterface supports is not available over TCP.
            throw new NotSupportedException();
        }

        internal override byte[] SendQuery(string query)
        {
            if (IsOpen)
            {
                try
                {
                    WriteLine(query);

                    var header = new byte[10];
                    Read(header, header.Length);

                    // The first ten bytes must read #8 and eight digits, for example #800000512
                    // for 512 data bytes; any other header returns null and leaves the connection
                    // open.
                    string headerString = Encoding.ASCII.GetString(header);
                    Regex regex = new Regex(@"#8(?<Length>\d{8})");
                    var match = regex.Match(headerString);

                    int length = 0;
                    if (match.Success)
                        int.TryParse(match.Groups["Length"].Value, out length);
                    else
                        return null;

                    var buffer = new byte[length];
                    Read(buffer, length);

                    // \r\n は捨てちゃう
                    var newline = new byte[this.ReadNewLine.Length];
                    // Consumes ReadNewLine.Length bytes after the data so the stream is aligned
                    // for the next reply.
                    Read(newline, newline.Length);

                    return buffer;
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (IOException)
                {
                    Close(CloseReason.CommunicationError);
                }
                catch (ObjectDisposedException)
                {
                    Close(CloseReason.CommunicationError);
                }
            }
            return null;
        }

        internal override bool SendCommand(string command, byte[] buffer, int start, int length)
        {
            if (IsOpen)
            {
                try
                {
                    // There is no range check here: a start or length beyond buffer makes Write
                    // throw ArgumentOutOfRangeException, which returns false after the command
                    // line was already sent.
                    WriteLine(command);

                    // Same header form as the serial transport: 1024 becomes #800001024, followed
                    // by the raw bytes and WriteNewLine.
                    var head = string.Format("#8{0:D8}", length);
                    var headCharArray = Encoding.GetBytes(head);
                    NetworkStream.Write(headCharArray, 0, headCharArray.Length);
                    NetworkStream.Write(buffer, start, length);
                    headCharArray = Encoding.GetBytes(this.WriteNewLine);
                    NetworkStream.Write(headCharArray, 0, headCharArray.Length);

                    return true;
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (IOException)
                {
                    Close(CloseReason.CommunicationError);
                }
                catch (ObjectDisposedException)
                {
                    Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }

        #region I/O

        private void WriteLine(string text)
        {
            // Clearing pending input before every write keeps leftover data from an earlier reply
            // from being taken as the answer to this one.
            DiscardInBuffer();
            var buffer = Encoding.GetBytes(text + this.WriteNewLine);
            NetworkStream.Write(buffer, 0, buffer.Length);
        }

        private int Read(byte[] buffer, int length)
        {
            // Asking for more bytes than buffer holds throws ArgumentOutOfRangeException, which
            // callers treat as a plain failure.
            if (buffer.Length < length)
                throw new ArgumentOutOfRangeException();
            int readBytes = 0, totalBytes = 0;

            // NetworkStream.Read may return fewer bytes than asked, so this loops until length
            // bytes are in; zero means the peer closed and becomes IOException.
            while (totalBytes < length)
            {
                readBytes = NetworkStream.Read(buffer, totalBytes, length - totalBytes);
                if (readBytes == 0)
                    throw new IOException();
                totalBytes += readBytes;
            }
            return length;
        }

        private void DiscardInBuffer()
        {
            // Only bytes already received are drained; data still in transit after this check is
            // kept.
            while (NetworkStream.DataAvailable)
            {
                var discard_buffer = new byte[256];
                NetworkStream.Read(discard_buffer, 0, discard_buffer.Length);
            }
        }

        #endregion
    }
}
