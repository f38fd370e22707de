/*
 * Implements the remote transport over a TCP stream. The constructor stores the settings, and Open
 * resolves the encoding, connects and keeps the stream. IsOpen means only that a stream is held.
 * Each write passes through WriteLine, which first drains unread bytes. Text replies are gathered
 * up to a LF, and binary replies are IEEE 488.2 blocks with an eight- or nine-digit length. I/O
 * and disposal errors close the connection and raise Closed, while argument errors only return
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Sockets;

namespace Controller.RemoteInterfaces
{
    /// <summary>TCP/IPポートを介してオシロスコープを制御するクラス</summary>
    class TcpInterface : RemoteInterface
    {
        protected TcpClient TcpClient;
        protected NetworkStream NetworkStream;
        protected string Host;
        protected int Port;
        /// <summary>
        /// Used for every text conversion, including headers and block lengths, and set by Open.
        /// </summary>
        protected Encoding Encoding;

        internal TcpInterface(string host, int port, string writeNewLine, int timeout, string encoderName)
        {
            this.Host = host;
            this.Port = port;
            this.WriteNewLine = writeNewLine;
            this.SendTimeout = timeout;
            this.ReceiveTimeout = timeout;
            this.EncoderName = encoderName;
        }

        /// <summary>
        /// Form of the drivers: ASCII, replies read up to LF (a trailing CR is dropped).
        /// </summary>
        internal TcpInterface(string host, int port, string readNewLine, string writeNewLine, int timeout) : this(host, port, writeNewLine, timeout, "us-ascii")
        {
        }

        protected string WriteNewLine { get; set; }
        protected int SendTimeout { get; set; }
        protected int ReceiveTimeout { get; set; }
        protected string EncoderName { get; set; }

        internal override bool Open()
        {
            // Falls back to ASCII when GetEncoding rejects EncoderName.
            this.Encoding = Encoding.ASCII;
            try
            {
                Encoding = Encoding.GetEncoding(this.EncoderName);
            }
            catch (ArgumentException)
            {
            }
            try
            {
                // The TcpClient constructor connects before returning, so an unreachable or
                // unresolvable host surfaces here as SocketException.
                this.TcpClient = new TcpClient(this.Host, this.Port);
                this.TcpClient.ReceiveTimeout = this.ReceiveTimeout;
                this.TcpClient.SendTimeout = this.SendTimeout;
                this.NetworkStream = this.TcpClient.GetStream();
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
                if (this.TcpClient != null)
                {
                    this.TcpClient.Close();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                if (this.TcpClient != null)
                {
                    this.TcpClient.Close();
                }
            }
            // Every failure path ends with no client and no stream, so IsOpen reports false.
            this.TcpClient = null;
            this.NetworkStream = null;
            return false;
        }

        internal override bool IsOpen
        {
            get
            {
                return this.NetworkStream != null;
            }
        }

        /// <summary>
        /// Dereferences TcpClient without a check, so it needs a live connection. The calls in this
        /// class come only from inside IsOpen branches.
        /// </summary>
        internal override void Close(CloseReason reason)
        {
            this.TcpClient.Close();
            this.TcpClient = null;
            this.NetworkStream = null;
            base.Close(reason);
        }

        internal override bool SendCommand(string command)
        {
            if (this.IsOpen)
            {
                try
                {
                    this.WriteLine(command);
                    return true;
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (System.IO.IOException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (ObjectDisposedException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }

        /// <summary>
        /// Reads in 256-byte chunks until a LF appears, decodes everything before the first LF, and
        /// drops one trailing CR. Example: bytes "1.00" CR LF give "1.00". Bytes after the LF in
        /// the last chunk are discarded. A zero-byte read, which means the peer closed, becomes an
        /// IOException, so the connection is closed.
        /// </summary>
        internal override bool SendQuery(string query, out string response)
        {
            response = string.Empty;
            if (this.IsOpen)
            {
                try
                {
                    this.WriteLine(query);
                    byte[] buffer = new byte[256];
                   int byteRead;
                    byte[] data = new byte[0];
                    int offset = 0;
                    StringBuilder builder = new StringBuilder();
                    int lfIndex = -1;
                    do
                    {
                        byteRead = this.NetworkStream.Read(buffer, 0, buffer.Length);
                        if (byteRead == 0)
                        {
                            throw new System.IO.IOException();
                        }
                        Array.Resize<byte>(ref data, offset + byteRead);
                        Array.Copy(buffer, 0, data, offset, byteRead);
                        offset = data.Length;
                        lfIndex = Array.IndexOf<byte>(data, LF, 0, offset);
                    } while (lfIndex < 0);
                    builder.Append(this.Encoding.GetString(data, 0, lfIndex));
                    int len = builder.Length;
                    // The char is compared with the CR byte by numeric value.
                    if (len >= 1 && builder[len - 1] == CR)
                    {
                        builder.Remove(len - 1, 1); //改行コードは削除
                    }
                    response = builder.ToString();
                    return true;
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (System.IO.IOException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (ObjectDisposedException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }

        /// <summary>
        /// Buffered queries are not supported over TCP: this always returns zero length and false.
        /// </summary>
        internal override bool SendQuery(string query, byte[] buffer, out int length)
        {
            length = 0;
            return false;
        }
        internal override byte[] SendQuery(string query, bool delimiter)
        {
            if (this.IsOpen)
            {
                try
                {
                    WriteLine(query);

                    // Only the 2-byte prefix is read first, so the digit count can size the length
                    // read. Example: "#9000001000" gives 9 digits and then a 1000-byte payload.
                    byte[] data = new byte[2];

                    Read(data, data.Length);
                    string headerText = this.Encoding.GetString(data);
                    // Takes "#8" or "#9" followed by that many length digits. Any other header
                    // gives null with no payload read.
                    Match m = Regex.Match(headerText, @"#(?<Digits>[89])");

                    int length = 0;
                    if (m.Success)
                    {
                            int digits = int.Parse(m.Groups["Digits"].Value);
                            byte[] lengthBuffer = new byte[digits];
                            Read(lengthBuffer, digits);
                            // Length digits that are not numeric give null, with the payload
                            // unread and the connection left open.
                            if (!int.TryParse(this.Encoding.GetString(lengthBuffer), out length))
                            {
                                return null;
                            }
                    }
                    else
                    {
                        return null;
                    }
                    
                    byte[] buffer = new byte[length];
                    // A zero length skips the read and returns an empty array, not null.
                    if (length != 0)
                    {
                        Read(buffer, length);
                    }

                    if (delimiter)
                    {
                        byte[] nl = new byte[1];
                        // Consumes exactly one delimiter byte.
                        Read(nl, nl.Length);
                    }
                    return buffer;
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (System.IO.IOException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (ObjectDisposedException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
            }
            return null;
        }
        /// <summary>
        /// Uses "#8" with eight digits for lengths below 100000000 and "#9" with nine digits
        /// otherwise. Example: 1500 bytes go out as "#800001500" followed by the data in a single
        /// write.
        /// </summary>
        internal override bool SendCommand(string command, byte[] buffer, int start, int length, bool delimiter)
        {
            if (this.IsOpen)
            {
                try
                {
                    this.WriteLine(command);
                    // データ長またはその情報へのポインタ
                    string temp;
                    if (length < 100000000)
                    {
                        temp = string.Format("#8{0:D8}", length);
                    }
                    else
                    {
                        temp = string.Format("#9{0:D9}", length);
                    }
                    byte[] header = this.Encoding.GetBytes(temp);
                    this.NetworkStream.Write(header, 0, header.Length);
                    this.NetworkStream.Write(buffer, start, length);
                    // CR/LF をIEEE 488.2ブロック・データに追加 
                    if (delimiter)
                    {
                        header = this.Encoding.GetBytes(this.WriteNewLine);
                        this.NetworkStream.Write(header, 0, header.Length);
                    }
                    return true;
                }
                catch (ArgumentNullException)
                {
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                catch (System.IO.IOException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (ObjectDisposedException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }
        /// <summary>
        /// Draining first keeps replies to earlier commands from being read as the answer to this
        /// one.
        /// </summary>
        private void WriteLine(string text)
        {
            this.DiscardInBuffer();
            byte[] buffer = this.Encoding.GetBytes(text + this.WriteNewLine);
            this.NetworkStream.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// バイナリデータ受信
        /// </summary>
        /// <returns></returns>
        private int Read(byte[] buffer, int length)
        {
            // Loops because NetworkStream.Read can return fewer bytes than asked for, and a
            // zero-byte read is raised as IOException. A buffer shorter than length throws
            // ArgumentOutOfRangeException, which the callers catch without closing.
            if (buffer.Length < length)
            {
                throw new ArgumentOutOfRangeException();
            }
            int byteRead = 0;
            int offset = 0;
            while (offset < length)
            {
                byteRead = this.NetworkStream.Read(buffer, offset, length - offset);
                if (byteRead == 0)
                {
                    throw new System.IO.IOException();
                }
                offset += byteRead;
            }
            return length;
        }

        /// <summary>
        /// Reads only bytes that have already arrived and does not wait for bytes still in transit.
        /// </summary>
        private void DiscardInBuffer()
        {
            while (this.NetworkStream.DataAvailable)
            {
                byte[] buffer = new byte[256];
                this.NetworkStream.Read(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Applies the timeout to the live TcpClient, so it needs an open connection. The stored
        /// value is what later calls to Open use.
        /// </summary>
        internal override void SetReceiveTimeout(int timeout)
        {
            this.TcpClient.ReceiveTimeout = timeout;
            this.ReceiveTimeout = timeout;
        }

        internal override int GetReceiveTimeout()
        {
            return this.ReceiveTimeout;
        }

        internal override void SetSendTimeout(int timeout)
        {
            this.TcpClient.SendTimeout = timeout;
            this.SendTimeout = timeout;
        }

        internal override int GetSendTimeout()
        {
            return this.SendTimeout;
        }
    }
}
