/*
 * Implements the remote transport over a serial port. The constructors only store the settings,
 * and Open applies them when it builds a new SerialPort. Every write goes through WriteLine, which
 * first discards pending input, so a stale reply is not read as the answer. Text replies are read
 * byte by byte up to a line end, and binary replies are IEEE 488.2 blocks with an eight-digit
 * length. Timeouts and access errors close the port and raise Closed, while argument and state
 * errors only return failure.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Controller.RemoteInterfaces
{
    class SerialInterface : RemoteInterface
    {
        private SerialPort port;
        /// <summary>
        /// Handshake defaults to none here, and the overload below replaces it after this
        /// constructor runs.
        /// </summary>
        internal SerialInterface(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, string writeNewLine, bool dtrEnable, bool rtsEnable, int timeout)
        {
            this.PortName = portName;
            this.BaudRate = baudRate;
            this.Parity = parity;
            this.DataBits = dataBits;
            this.StopBits = stopBits;
            this.WriteNewLine = writeNewLine;
            this.DtrEnable = dtrEnable;
            this.RtsEnable = rtsEnable;
            this.SendTimeout = timeout;
            this.ReceiveTimeout = timeout;
            this.Handshake = Handshake.None;  //ハンドシェイクは未使用とする
        }
        internal SerialInterface(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, string writeNewLine, bool dtrEnable, bool rtsEnable, Handshake handshake, int timeout):this(portName, baudRate, parity, dataBits, stopBits, writeNewLine, dtrEnable, rtsEnable, timeout)
        { 
            this.Handshake = handshake;
        }

        /// <summary>
        /// Form of the drivers. Replies are read up to LF or CR LF whatever readNewLine says.
        /// </summary>
        internal SerialInterface(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, string readNewLine, string writeNewLine, bool dtrEnable, bool rtsEnable, int timeout) : this(portName, baudRate, parity, dataBits, stopBits, writeNewLine, dtrEnable, rtsEnable, timeout)
        {
        }

        protected string PortName { get; set; }
        protected int BaudRate { get; set; }
        protected Parity Parity { get; set; }
        protected int DataBits { get; set; }
        protected StopBits StopBits { get; set; }
        protected string WriteNewLine { get; set; }
        protected bool DtrEnable { get; set; }
        protected bool RtsEnable { get; set; }
        protected int SendTimeout { get; set; }
        protected int ReceiveTimeout { get; set; }
        protected Handshake Handshake { get; set; }

        /// <summary>
        /// Each call creates a new SerialPort from the stored settings. On failure it returns false
        /// and leaves the unopened port object assigned, which IsOpen still reports as closed.
        /// </summary>
        internal override bool Open()
        {
            try
            {
                this.port = new SerialPort(this.PortName, this.BaudRate, this.Parity, this.DataBits, this.StopBits);
                this.port.DtrEnable = this.DtrEnable;
                this.port.RtsEnable = this.RtsEnable;
                this.port.Handshake = this.Handshake;
                this.port.ReadTimeout = this.ReceiveTimeout;
                this.port.WriteTimeout = this.SendTimeout;
                this.port.Open();
                return true;
            }
            catch (InvalidOperationException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (System.IO.IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            return false;
        }

        internal override bool IsOpen
        {
            get
            {
                return this.port != null && this.port.IsOpen;
            }
        }

        /// <summary>
        /// A port that isn't open returns without raising Closed. Otherwise the port reference is
        /// dropped and Closed is raised in the finally block, even when Close throws.
        /// </summary>
        internal override void Close(CloseReason reason)
        {
            if (!this.IsOpen)
            {
                return;
            }
            try
            {
                this.port.Close();
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                this.port = null;
                base.Close(reason);
            }
        }

        /// <summary>
        /// Success means the bytes were written, not that the instrument accepted them.
        /// </summary>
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
                catch (InvalidOperationException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }

        internal override bool SendQuery(string query, out string response)
        {
            if (this.IsOpen)
            {
                // Only UnauthorizedAccessException and TimeoutException close the port. The other
                // caught exceptions just return false with an empty response.
                try
                {
                    this.WriteLine(query);
                    response = this.ReadLine();
                    return true;
                }
                catch (ArgumentNullException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
            }
            response = string.Empty;
            return false;
        }

        /// <summary>
        /// Reads a 4-byte length prefix in host byte order that counts its own 4 bytes, so 4 is
        /// subtracted. Example: a prefix of 10 leaves 6 payload bytes. If the payload outgrows
        /// buffer, length becomes the number of bytes stored so far, false is returned, and the
        /// rest stays unread until the next WriteLine discards it.
        /// </summary>
        internal override bool SendQuery(string query, byte[] buffer , out int length)
        {
            if (this.IsOpen)
            {
                try
                {
                    length = 0;
                    this.WriteLine(query);
                    byte[] len32 = new byte[4];
                    for (int i = 0; i < len32.Length; i++)
                    {
                        len32[i] = (byte)this.port.ReadByte();
                    }
                    length = BitConverter.ToInt32(len32, 0);
                    length -= len32.Length;
                    for (int i = 0; i < length; i++)
                    {
                        if (i >= buffer.Length)
                        {
                            length = i;
                            return false;
                        }
                        buffer[i] = (byte)this.port.ReadByte();
                    }
                    return true;
                }
                catch (ArgumentNullException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
            }
            length = 0;
            return false;
        }

        /// <summary>
        /// The 10-byte header must read "#8" followed by eight digits. Example: "#800001000" gives
        /// a 1000-byte payload. Any other header returns null with the payload left unread. With
        /// delimiter set, one trailing byte is also consumed.
        /// </summary>
        internal override byte[] SendQuery(string query, bool delimiter)
        {
            byte[] buffer = null;
            if (this.IsOpen)
            {
                try
                {
                    // コマンドを送出
                    this.WriteLine(query);
                    // IEEE488 .2 の根野データ長に関する文字列から送られてくるデータ長を取得するoffset 文字列の区切り　予約数数字　第一桁数－第一桁数
                    byte[] header = new byte[10];
                    this.Read(header, header.Length);
                    //データ数の読みD取り
                    string headerText = Encoding.ASCII.GetString(header);
                    Match m = Regex.Match(headerText, @"#8(?<Length>\d{8})");
                    int length = 0;
                    if (m.Success)
                    {
                        int.TryParse(m.Groups["Length"].Value, out length);
                    }
                    else
                    {
                        return null;
                    }

                    // 波形データ読み取り
                    // バッファを初期化
                    buffer = new byte[length];
                    this.Read(buffer, length);
                    // CR/LFを読み取る
                    if (delimiter)
                    {
                        byte[] nl = new byte[1];
                        this.Read(nl, nl.Length);
                    }
                }
                catch (ArgumentNullException)
                {
                    buffer = null;
                }
                catch (InvalidOperationException)
                {
                    buffer = null;
                }
                catch (UnauthorizedAccessException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    buffer = null;
                    this.Close(CloseReason.CommunicationError);
                }
            }
            return buffer;
        }
        /// <summary>
        /// A range running past the end of buffer is refused before anything is written. Otherwise
        /// the method sends the command line, an "#8" header with the length padded to eight
        /// digits, and the data in chunks of at most 256 bytes. Example: length 600 goes out as
        /// "#800000600", then 256, 256 and 88 bytes.
        /// </summary>
        internal override bool SendCommand(string command, byte[] buffer, int start, int length, bool delimiter)
        {
            if (this.IsOpen)
            {
                if (start + length > buffer.Length)
                {
                    return false;
                }
                try
                {
                    // コマンドを送出
                    this.WriteLine(command);
                    // データ長またはその情報へのポインタ
                    string temp = string.Format("#8{0:D8}", length);
                    byte[] header = Encoding.ASCII.GetBytes(temp);
                    this.port.Write(header, 0, header.Length);

                    int n;
                    for (int i = 0; i < length; i += 256)
                    {
                        n = length - i;
                        this.port.Write(buffer, start + i, n >= 256 ? 256 : n);
                    }

                    // CR/LF をIEEE 488.2ブロック・データに追加

                    if (delimiter)
                    {
                        header = Encoding.ASCII.GetBytes(this.WriteNewLine);
                        this.port.Write(header, 0, header.Length);
                    }
                    return true;
                }
                catch (ArgumentException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    this.Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }
        /// <summary>
        /// Discarding input first drops leftover bytes from an earlier exchange, so the next read
        /// sees only the answer to this text.
        /// </summary>
        private void WriteLine(string text)
        {
            this.port.DiscardInBuffer();
            this.port.Write(text + this.WriteNewLine);
        }

        /// <summary>
        /// Ends at LF or at CR followed by LF, and neither is kept. A CR followed by any other byte
        /// keeps both the CR and that byte. Example: bytes A CR B CR LF give "A\rB".
        /// </summary>
        private string ReadLine()
        {
            List<byte> buffer = new List<byte>();
            byte b = 0;
            while(true)
            {
                b = (byte)this.port.ReadByte();
                if (b == CR || b == LF)
                {
                    if (b == CR)
                    {
                        b = (byte)this.port.ReadByte();
                    }
                    if (b == LF)
                    {
                        break;
                    }
                    buffer.Add(CR);
                }
                buffer.Add(b);
            }
            return Encoding.ASCII.GetString(buffer.ToArray());
            
        }
        /// <summary>
        /// バイナリデータ受信
        /// </summary>
        /// <returns></returns>
        private void Read(byte[] buffer, int length)
        {
            // Reads one byte at a time. ReadTimeout bounds each byte, and the resulting
            // TimeoutException makes the callers close the port.
            for (int i = 0; i < length; i++)
            {
                buffer[i] = (byte)this.port.ReadByte();
            }
        }

        /// <summary>
        /// Writes to the port directly, so it needs a port that Open has created and Close has not
        /// cleared.
        /// </summary>
        internal override void SetSendTimeout(int timeout)
        {
            this.port.WriteTimeout = timeout;
            this.SendTimeout = timeout;
        }

        internal override int GetSendTimeout()
        {
            return this.SendTimeout;
        }

        internal override void SetReceiveTimeout(int timeout)
        {
            this.port.ReadTimeout = timeout;
            this.ReceiveTimeout = timeout;
        }

        internal override int GetReceiveTimeout()
        {
            return this.ReceiveTimeout;
        }
    }
}
