// Stand-in for a TALVOLIA oscilloscope, started from the command line:
//   ScopeStandIn.exe <model> [--port N] [--address A] [--version V] [--quiet]
// It listens until Ctrl+C is pressed or the process is ended.
using System;
using System.Globalization;
using System.Threading;

namespace ScopeStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string model = null;
            int port = 5198;
            string address = "127.0.0.1";
            string version = null;
            bool quiet = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port" && i + 1 < args.Length)
                {
                    port = int.Parse(args[++i], CultureInfo.InvariantCulture);
                }
                else if (args[i] == "--address" && i + 1 < args.Length)
                {
                    address = args[++i];
                }
                else if (args[i] == "--version" && i + 1 < args.Length)
                {
                    version = args[++i];
                }
                else if (args[i] == "--quiet")
                {
                    quiet = true;
                }
                else if (model == null && !args[i].StartsWith("--"))
                {
                    model = args[i];
                }
                else
                {
                    model = null;
                    break;
                }
            }
            if (model == null)
            {
                Console.Error.WriteLine("usage: ScopeStandIn <model> [--port N] [--address A] [--version V] [--quiet]");
                Console.Error.WriteLine("models: DS-53x2/4, DS-54x2/4, DS-54x2/4A, DS-55x2/4, DS-56x2/4(A), DS-51x2A, DS-8xx4/8, CS-8xxx");
                return 2;
            }

            using (var done = new ManualResetEvent(false))
            using (var server = new StandInServer(model, port, address))
            {
                if (!quiet)
                {
                    server.Log = Console.Out;
                }
                if (version != null)
                {
                    server.Version = version;
                }
                server.Start();
                Console.WriteLine("TALVOLIA {0} stand-in listening on {1}:{2}", server.Model, address, server.Port);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                done.WaitOne();
            }
            return 0;
        }
    }
}
