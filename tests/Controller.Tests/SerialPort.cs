using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Controller.Tests
{
    /// <summary>
    /// A serial port to a TCP instrument: socat's pseudo-terminal at /tmp/scope-tty-port, gone on Dispose.
    /// </summary>
    sealed class SerialPort : IDisposable
    {
        readonly Process socat;

        public SerialPort(int port)
        {
            Name = "/tmp/scope-tty-" + port;
            // A link left by an earlier run with this port would be taken for socat's before socat makes its own.
            File.Delete(Name);
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,link={Name},raw,echo=0 tcp:127.0.0.1:{port}") { UseShellExecute = false });
            for (int i = 0; i < 50 && !File.Exists(Name); i++)
                Thread.Sleep(100);
        }

        public string Name { get; }

        public void Dispose()
        {
            // Kill is SIGKILL under Mono: socat can't remove its link itself.
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Name);
        }
    }
}
