/*
 * Implements the instrument transport over a serial port. The constructor only stores settings,
 * and Open must succeed before any send, since every operation checks IsOpen and otherwise returns
 * false, an empty string or null. Outgoing lines get WriteNewLine appended by hand, while incoming
 * lines end at ReadNewLine, which Open installs as the port's NewLine. Binary data moves either
 * with a raw 4-byte length header or as a #8 block with an eight-digit length. Timeouts and access
 * errors close the port with CommunicationError, raising Closed; argument and state errors only
 * return false.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;

namespace Controller.RemoteInterfaces
{
    class SerialInterface : RemoteInterface
    {
        private SerialPort port;

        internal SerialInterface(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, string readNewLine, string writeNewLine, bool dtrEnable, bool rtsEnable, int timeout)
        {
            PortName = portName;
            BaudRate = baudRate;
            Parity = parity;
            DataBits = dataBits;
            StopBits = stopBits;
            ReadNewLine = readNewLine;
            WriteNewLine = writeNewLine;
            DtrEnable = dtrEnable;
            RtsEnable = rtsEnable;
            Timeout = timeout;
        }

        protected string PortName { get; set; }
        protected int BaudRate { get; set; }
        protected Parity Parity { get; set; }
        protected int DataBits { get; set; }
        protected StopBits StopBits { get; set; }
        protected string ReadNewLine { get; set; }
        protected string WriteNewLine { get; set; }
        protected bool DtrEnable { get; set; }
        protected bool RtsEnable { get; set; }
        protected int Timeout { get; set; }

        internal override bool Open()
        {
            try
            {
                // A new SerialPort is built on every Open; if opening throws, the unopened object
                // stays in port and IsOpen still reports false.
                port = new SerialPort(PortName, BaudRate, Parity, DataBits, StopBits);
                port.Open();
                // These are applied after opening; NewLine affects only ReadLine, since writes add
                // WriteNewLine themselves, and both timeouts are in milliseconds.
                port.DtrEnable = DtrEnable;
                port.RtsEnable = RtsEnable;
                port.NewLine = ReadNewLine;
                port.ReadTimeout = Timeout;
                port.WriteTimeout = Timeout;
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
            catch (IOException)
            {
                
            }
            catch (UnauthorizedAccessException)
            {
                
            }
            return false;
        }

        internal override bool IsOpen
        {
            get { return port != null && port.IsOpen; }
        }

        internal override void Close(CloseReason reason)
        {
            // Closing an interface that is not open does nothing and raises no Closed event.
            if (IsOpen)
            {
                try
                {
                    port.Close();
                }
                catch (UnauthorizedAccessException)
                {

                }
                catch (InvalidOperationException)
                {
                    
                }
                finally
                {
                    // Runs even when port.Close throws, so once the port was open the reference is
                    // always dropped and Closed is always raised.
                    port = null;
                    base.Close(reason);
                }
            }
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
                catch (InvalidOperationException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                    // Access and timeout failures are treated as a lost link and end the
                    // connection; the other caught errors leave the port open.
                    Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }

        internal override bool SendQuery(string query, out string response)
        {
			if (IsOpen)
            {
                try
                {
                    WriteLine(query);
                    // ReadLine blocks until ReadNewLine arrives or ReadTimeout elapses, and the
                    // returned text excludes the terminator.
                    response = port.ReadLine();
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
                    Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    Close(CloseReason.CommunicationError);
                }
            }
            response = string.Empty;
            return false;
        }

        internal override bool SendQuery(string query, byte[] buffer, out int length)
        {
            if (IsOpen)
            {
                try
                {
                    // Stale bytes from earlier traffic are dropped so the first four bytes read
                    // are this reply's header.
                    port.DiscardInBuffer();
                    length = 0;

					WriteLine(query);

                    var header = new byte[] { (byte)port.ReadByte(), (byte)port.ReadByte(), (byte)port.ReadByte(), (byte)port.ReadByte() };

                    // The header is a 32-bit count in the machine's byte order that includes the
                    // header itself; for example a value of 104 leaves 100 payload bytes.
                    length = BitConverter.ToInt32(header, 0);
                    length = length - 4;
                    var totalSize = buffer.Length;

                    for (int i = 0; i < length; i++)
                    {
                        // If the payload is larger than buffer, reading stops once buffer is full
                        // and length becomes the bytes stored. False is then returned with the
                        // rest left unread; for example 100 payload bytes into a 64-byte buffer
                        // give length 64.
                        if(i >= totalSize)
                        {
                            length = i;
                            return false;
                        }
                        buffer[i] = (byte)port.ReadByte();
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
                    Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    Close(CloseReason.CommunicationError);
                }
            }
            length = 0;
            return false;
        }

        internal override byte[] SendQuery(string query)
        {
            byte[] outBuffer = null;
            if (IsOpen)
            {
                try
                {
                    port.DiscardInBuffer();

                    WriteLine(query);

                    var header = new byte[10];
                    Read(header, header.Length);

                    string headerString = Encoding.ASCII.GetString(header);
                    // The reply is a definite-length block of #8 plus eight decimal digits, so
                    // #800001024 means 1024 data bytes follow.
                    Regex regex = new Regex(@"#8(?<Length>\d{8})");
                    var match = regex.Match(headerString);

                    // A header that does not match returns null without closing the port.
                    int length = 0;
                    if (match.Success)
                        int.TryParse(match.Groups["Length"].Value, out length);
                    else
                        return null;

                    outBuffer = new byte[length];
                    Read(outBuffer, length);

                    // \r\n は捨てちゃう
                    var newline = new byte[port.NewLine.Length];
                    // NewLine is the ReadNewLine set in Open, so exactly that many trailing bytes
                    // are consumed, leaving the port aligned for the next reply.
                    Read(newline, newline.Length);
                }
                catch (ArgumentNullException)
                {
                    outBuffer = null;
                }
                catch (InvalidOperationException)
                {
                    outBuffer = null;
                }
                catch (UnauthorizedAccessException)
                {
                    Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    outBuffer = null;
                    Close(CloseReason.CommunicationError);
                }
            }
            return outBuffer;
        }

        internal override bool SendCommand(string command, byte[] buffer, int start, int length)
        {
            if (IsOpen)
            {
                // The range check runs before anything is written, so a bad start or length sends
                // nothing.
                if (start + length > buffer.Length)
                    return false;
                try
                {
                    port.DiscardInBuffer();
                    // The command line, ended by WriteNewLine, goes out before the block, and the
                    // block is followed by another WriteNewLine.
                    WriteLine(command);

                    // D8 pads the length to eight digits, so 1024 becomes #800001024; the length
                    // must fit in eight digits for the header to keep this form.
                    var head = string.Format("#8{0:D8}", length);
                    var headCharArray = Encoding.ASCII.GetBytes(head);
                    port.Write(headCharArray, 0, headCharArray.Length);
                    port.Write(buffer, start, length);
                    headCharArray = Encoding.ASCII.GetBytes(WriteNewLine);
                    port.Write(headCharArray, 0, headCharArray.Length);
                    
                    return true;
                }
                catch(ArgumentException)
                {
                }
                catch (InvalidOperationException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                    Close(CloseReason.CommunicationError);
                }
                catch (TimeoutException)
                {
                    Close(CloseReason.CommunicationError);
                }
            }
            return false;
        }

        #region I/O

        private void WriteLine(string text)
        {
            // SerialPort.Write(string) encodes with the port's Encoding, which Open leaves at its
            // default.
            this.port.Write(text + this.WriteNewLine);
        }

        private void Read(byte[] buffer, int length)
        {
            // Each ReadByte blocks up to ReadTimeout, so a short reply ends in TimeoutException
            // rather than a partly filled buffer.
            for (int i = 0; i < length; i++)
            {
                buffer[i] = (byte)port.ReadByte();
            }
        }

        #endregion
    }
}
