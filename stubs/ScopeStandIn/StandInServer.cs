// Stand-in for a TALVOLIA oscilloscope: a TCP server that plays one instrument model so that the
// suite's programs and tests can run without the device. It is not the instrument's firmware; it
// serves the commands the suite's code sends, with replies built from its own state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ScopeStandIn
{
    /// <summary>
    /// Listens on one address and port and serves each connection on its own thread. All
    /// connections share one instrument, whose state is guarded by a lock.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Instrument instrument;
        private readonly IPAddress address;
        private readonly int requestedPort;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private TcpListener listener;
        private Thread acceptThread;
        private volatile bool stopping;

        public StandInServer(string model, int port, string address)
        {
            this.instrument = Instrument.Create(model);
            this.requestedPort = port;
            this.address = IPAddress.Parse(string.IsNullOrEmpty(address) ? "127.0.0.1" : address);
        }

        /// <summary>The port it listens on; the one the system chose when 0 was asked.</summary>
        public int Port { get; private set; }

        public string Model { get { return this.instrument.Model; } }

        /// <summary>The firmware version that "*IDN?" gives (5.10 unless set).</summary>
        public string Version
        {
            get { return this.instrument.Version; }
            set { this.instrument.Version = value; }
        }

        /// <summary>Where each received line and each reply is echoed; null for none.</summary>
        internal TextWriter Log { get; set; }

        /// <summary>Starts listening; connections are accepted once it returns.</summary>
        public void Start()
        {
            this.listener = new TcpListener(this.address, this.requestedPort);
            this.listener.Start();
            this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
            this.acceptThread = new Thread(this.AcceptLoop) { IsBackground = true, Name = "StandIn accept" };
            this.acceptThread.Start();
        }

        public void Dispose()
        {
            this.stopping = true;
            if (this.listener != null)
            {
                this.listener.Stop();
            }
            lock (this.clients)
            {
                foreach (var client in this.clients)
                {
                    // Reset rather than close, so that no TIME_WAIT keeps the port from the next server.
                    client.Client.LingerState = new LingerOption(true, 0);
                    client.Close();
                }
                this.clients.Clear();
            }
            if (this.acceptThread != null)
            {
                this.acceptThread.Join(2000);
            }
        }

        private void AcceptLoop()
        {
            while (!this.stopping)
            {
                TcpClient client;
                try
                {
                    client = this.listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                catch (InvalidOperationException)
                {
                    break;
                }
                lock (this.clients)
                {
                    this.clients.Add(client);
                }
                new Thread(() => this.Serve(client)) { IsBackground = true, Name = "StandIn client" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                client.NoDelay = true;
                var stream = client.GetStream();
                var reader = new BlockReader(stream);
                while (!this.stopping)
                {
                    int first = reader.Peek();
                    if (first < 0)
                    {
                        break;
                    }
                    if (first == '#')
                    {
                        // A block that no command line announced: it belongs to the last command.
                        var stray = reader.ReadBlock();
                        this.Trace("<< block of {0} bytes", stray == null ? 0 : stray.Length);
                        lock (this.instrument)
                        {
                            this.instrument.TakeStrayBlock(stray);
                        }
                        continue;
                    }
                    string line = reader.ReadLine();
                    if (line == null)
                    {
                        break;
                    }
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    this.Trace("<< {0}", line);
                    byte[] block = null;
                    if (this.instrument.TakesBlock(line))
                    {
                        block = reader.ReadBlock();
                        this.Trace("<< block of {0} bytes", block == null ? 0 : block.Length);
                    }
                    List<object> replies;
                    lock (this.instrument)
                    {
                        replies = this.instrument.Execute(line, block);
                    }
                    this.Write(stream, replies);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
            finally
            {
                lock (this.clients)
                {
                    this.clients.Remove(client);
                }
                client.Close();
            }
        }

        /// <summary>
        /// Text replies of one line are joined with ';' into one line ending in "\n"; a binary
        /// reply goes as "#8" + 8 digits (from 10^8 bytes on "#9" + 9 digits) + data + "\n", written at once.
        /// </summary>
        private void Write(Stream stream, List<object> replies)
        {
            var texts = new List<string>();
            var output = new MemoryStream();
            foreach (var reply in replies)
            {
                if (reply is string text)
                {
                    texts.Add(text);
                }
                else if (reply is LengthPrefixed prefixed)
                {
                    this.Trace(">> {0} bytes after their length", prefixed.Data.Length);
                    output.Write(BitConverter.GetBytes(prefixed.Data.Length + 4), 0, 4);
                    output.Write(prefixed.Data, 0, prefixed.Data.Length);
                }
                else if (reply is byte[] data)
                {
                    this.Trace(">> block of {0} bytes", data.Length);
                    var header = Encoding.ASCII.GetBytes(data.Length < 100000000
                        ? string.Format("#8{0:D8}", data.Length) : string.Format("#9{0:D9}", data.Length));
                    output.Write(header, 0, header.Length);
                    output.Write(data, 0, data.Length);
                    output.WriteByte((byte)'\n');
                }
            }
            if (texts.Count > 0)
            {
                var line = string.Join(";", texts);
                this.Trace(">> {0}", line);
                var bytes = Encoding.UTF8.GetBytes(line + "\n");
                output.Write(bytes, 0, bytes.Length);
            }
            if (output.Length > 0)
            {
                var buffer = output.ToArray();
                stream.Write(buffer, 0, buffer.Length);
                stream.Flush();
            }
        }

        private void Trace(string format, params object[] args)
        {
            var log = this.Log;
            if (log != null)
            {
                lock (log)
                {
                    log.WriteLine(format, args);
                    log.Flush();
                }
            }
        }
    }

    /// <summary>A binary reply sent as a 4-byte little-endian length (counting itself) and the data.</summary>
    internal sealed class LengthPrefixed
    {
        public byte[] Data;
    }

    /// <summary>
    /// Reads command lines and "#n" blocks from one stream.
    /// </summary>
    internal sealed class BlockReader
    {
        private readonly Stream stream;
        private readonly byte[] buffer = new byte[65536];
        private int start;
        private int end;

        public BlockReader(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>The next byte without taking it, or -1 at the end of the stream.</summary>
        public int Peek()
        {
            if (this.start == this.end && !this.Fill())
            {
                return -1;
            }
            return this.buffer[this.start];
        }

        /// <summary>One line without its "\n" (and a "\r" before it); null at the end.</summary>
        public string ReadLine()
        {
            var line = new MemoryStream();
            while (true)
            {
                if (this.start == this.end && !this.Fill())
                {
                    return line.Length > 0 ? Decode(line) : null;
                }
                int lf = Array.IndexOf(this.buffer, (byte)'\n', this.start, this.end - this.start);
                if (lf >= 0)
                {
                    line.Write(this.buffer, this.start, lf - this.start);
                    this.start = lf + 1;
                    return Decode(line);
                }
                line.Write(this.buffer, this.start, this.end - this.start);
                this.start = this.end;
            }
        }

        /// <summary>
        /// A block "#" + digit n + n length digits + data. Returns null, taking nothing, when the
        /// next byte is not '#'.
        /// </summary>
        public byte[] ReadBlock()
        {
            if (this.Peek() != '#')
            {
                return null;
            }
            this.ReadExactly(1);
            int digits = this.ReadExactly(1)[0] - '0';
            if (digits < 1 || digits > 9)
            {
                return new byte[0];
            }
            int length = int.Parse(Encoding.ASCII.GetString(this.ReadExactly(digits)));
            return this.ReadExactly(length);
        }

        private byte[] ReadExactly(int count)
        {
            var data = new byte[count];
            int done = 0;
            while (done < count)
            {
                if (this.start == this.end && !this.Fill())
                {
                    throw new EndOfStreamException();
                }
                int n = Math.Min(count - done, this.end - this.start);
                Array.Copy(this.buffer, this.start, data, done, n);
                this.start += n;
                done += n;
            }
            return data;
        }

        private bool Fill()
        {
            int n = this.stream.Read(this.buffer, 0, this.buffer.Length);
            this.start = 0;
            this.end = n;
            return n > 0;
        }

        private static string Decode(MemoryStream line)
        {
            var text = Encoding.UTF8.GetString(line.ToArray());
            return text.EndsWith("\r") ? text.Substring(0, text.Length - 1) : text;
        }
    }
}
