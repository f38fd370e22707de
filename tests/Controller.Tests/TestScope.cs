/*
 * Serves scripted replies on a loopback port the system picks. A background thread handles one
 * client connection at a time and splits what it reads into text lines and definite-length blocks.
 * Each finished line is recorded, passed to the handler, and the handler's reply is written back
 * at once. A block is only recorded. Additions to Lines and Blocks both lock Lines. Dispose stops
 * the listener, and Serve catches the socket, I/O and disposal exceptions that can follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Controller.Tests
{
    /// <summary>
    /// A scripted instrument on 127.0.0.1: answers each line with what the test's handler returns
    /// (a string gets "\n", bytes go as they are, null sends nothing) and records every line and block it gets.
    /// </summary>
    sealed class TestScope : IDisposable
    {
        /// <summary>
        /// Port 0 has the system choose a free port, which is read back through Port.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly Func<string, object> handler;
        public readonly List<string> Lines = new List<string>();
        public readonly List<byte[]> Blocks = new List<byte[]>();

        public TestScope(Func<string, object> handler)
        {
            this.handler = handler;
            listener.Start();
            // A background thread does not keep the test process alive while Serve is still
            // waiting.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>A block reply: "#8" + 8 digits + data + "\n".</summary>
        public static byte[] Block(byte[] data, string header = "#8{0:D8}")
        {
            // For 3 bytes, "#8{0:D8}" becomes "#800000003".
            var head = Encoding.ASCII.GetBytes(string.Format(header, data.Length));
            var all = new byte[head.Length + data.Length + 1];
            head.CopyTo(all, 0);
            data.CopyTo(all, head.Length);
            all[all.Length - 1] = (byte)'\n';
            return all;
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var line = new StringBuilder();
                        int b;
                        while ((b = stream.ReadByte()) >= 0)
                        {
                            // A '#' starts a block only at the start of a line. Anywhere else it
                            // is text.
                            if (b == '#' && line.Length == 0)
                            {
                                // The digit after '#' gives the count of length digits, so both #8
                                // and #9 headers are read.
                                var digits = stream.ReadByte() - '0';
                                var length = int.Parse(Encoding.ASCII.GetString(Read(stream, digits)));
                                lock (Lines) Blocks.Add(Read(stream, length));
                                // The "\n" after a block is consumed here and never counts as a
                                // line. Any other byte becomes the start of the next line.
                                if ((b = stream.ReadByte()) != '\n')
                                    line.Append((char)b);
                            }
                            else if (b != '\n')
                                line.Append((char)b);
                            else
                            {
                                var text = line.ToString();
                                line.Clear();
                                lock (Lines) Lines.Add(text);
                                var reply = handler(text);
                                // Any reply that is neither bytes nor null is sent as text
                                // followed by "\n".
                                var bytes = reply as byte[] ?? (reply == null ? new byte[0] : Encoding.ASCII.GetBytes(reply + "\n"));
                                stream.Write(bytes, 0, bytes.Length);
                            }
                        }
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is IOException || e is ObjectDisposedException) { }
        }

        static byte[] Read(Stream stream, int length)
        {
            // Reading byte by byte fills the whole array even when TCP delivers the data in
            // several pieces.
            var data = new byte[length];
            for (int i = 0; i < length; i++)
                data[i] = (byte)stream.ReadByte();
            return data;
        }

        public void Dispose() => listener.Stop();
    }
}
