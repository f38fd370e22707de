/*
 * Tests ScopeController, which opens a link from a comma-separated parameter string and picks a
 * driver from the *IDN? reply. Most tests run it against TestScope servers whose handlers script
 * every reply; one runs it against a StandInServer reached through a serial pseudo-terminal. Scope
 * builds those handlers: it answers *IDN? with a TALVOLIA identity for the model and passes every
 * other line to an optional second handler. TestScope.Lines then shows what the controller sent
 * and in what order. The checks cover the parameter grammar, both block header sizes, the timeout
 * on silence, the driver each model gets, and waveform scaling.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Talvolia;
using Xunit;

namespace Controller.Tests
{
    public class ScopeControllerTests
    {
        /// <summary>
        /// With no second handler, or a null from it, TestScope sends no reply at all.
        /// </summary>
        static Func<string, object> Scope(string model, Func<string, object> more = null) =>
            q => q == "*IDN?" ? "TALVOLIA," + model + ",S0001,1.00" : more?.Invoke(q);

        /// <summary>
        /// param is a format string whose {0} takes the TestScope's port.
        /// </summary>
        static ScopeController Connect(TestScope scope, string param = "TCP,127.0.0.1,{0}")
        {
            var controller = new ScopeController();
            Assert.True(controller.Connect(string.Format(param, scope.Port), 2000));
            return controller;
        }

        [Fact]
        public void CommandsQueriesAndBlocksGoOverTcpUntilDisconnect()
        {
            // *OPC? is answered "1\r", yet SendQuery must return "1", so the carriage return is
            // stripped along with the "\n" that TestScope adds.
            using (var scope = new TestScope(Scope("CS-8200", q => q == ":TEMP:TRAN?" ? TestScope.Block(new byte[] { 1, 2, 3 }) : q == "*OPC?" ? "1\r" : null)))
            {
                // The optional fourth field is an encoding name, as us-ascii is in the grammar
                // test.
                var controller = Connect(scope, "TCP,127.0.0.1,{0},utf-8");
                Assert.True(controller.SendCommand("RUN"));
                Assert.Equal("1", controller.SendQuery("*OPC?"));
                // Lines must show ":TEMP:TRAN" on its own, so the bytes follow after that line
                // ends, as a block. TestScope keeps that block in Blocks.
                Assert.True(controller.SendCommandBytes(":TEMP:TRAN", new byte[] { 9, 8 }));
                Assert.Equal(new byte[] { 1, 2, 3 }, controller.SendQueryBytes(":TEMP:TRAN?"));
                controller.ReceiveTimeout = 1500;
                controller.SendTimeout = 1200;
                Assert.Equal(1500, controller.ReceiveTimeout);
                Assert.Equal(1200, controller.SendTimeout);
                // For the CS-8200 identity, GetWaveform gives the 1 x 1 zero array that these
                // tests take as no waveform.
                Assert.Equal(new double[1, 1], controller.GetWaveform());
                Assert.True(controller.Disconnect());
                // Once disconnected, commands fail and ReceiveTimeout reads -1.
                Assert.False(controller.SendCommand("RUN"));
                Assert.Equal(-1, controller.ReceiveTimeout);
                // *IDN? is first because Connect sends it. GetWaveform added no line for this
                // model.
                Assert.Equal(new[] { "*IDN?", "RUN", "*OPC?", ":TEMP:TRAN", ":TEMP:TRAN?" }, scope.Lines);
                Assert.Equal(new byte[] { 9, 8 }, scope.Blocks.Single());
            }
        }

        [Fact]
        public void ConnectsOverASerialPort()
        {
            using (var scope = new ScopeStandIn.StandInServer("DS-5304", 0, "127.0.0.1"))
            {
                scope.Start();
                // SerialPort joins a pseudo-terminal to the server's TCP port, so the COM form of
                // the parameters reaches the same server.
                using (var port = new SerialPort(scope.Port))
                {
                    var controller = new ScopeController();
                    // The COM fields are port name, baud rate, parity, data bits and stop bits.
                    Assert.True(controller.Connect("COM," + port.Name + ",38400,NONE,8,1", 3000));
                    Assert.StartsWith("TALVOLIA,DS-5304,", controller.SendQuery("*IDN?"));
                    // The DS-5304 gives one row for each of its four channels.
                    Assert.Equal(4, controller.GetWaveform().GetLength(0));
                    Assert.True(controller.Disconnect());
                    // 115200 baud, and a parity without data and stop bits.
                    Assert.True(controller.Connect("COM," + port.Name + ",115200,NONE", 3000));
                    Assert.True(controller.Disconnect());
                }
            }
        }

        [Theory]
        [InlineData("TCP,127.0.0.1,{0}", 2000, true)]
        [InlineData("tcp,127.0.0.1,{0},us-ascii", 2000, true)]
        [InlineData("TCP,127.0.0.1,{0}", -1, false)]
        [InlineData("TCP,localhost,{0}", 2000, false)]
        [InlineData("TCP,127.0.0.1,{0},", 2000, false)]
        [InlineData("TCP,127.0.0.1,{0} ", 2000, false)]
        [InlineData("COM,/dev/null-lib,1200,NONE", 2000, false)]
        [InlineData("COM,/dev/null-lib,1000", 2000, false)]
        [InlineData("", 2000, false)]
        public void ConnectParametersFollowTheGrammar(string param, int timeout, bool connects)
        {
            using (var scope = new TestScope(Scope("DS-5624A")))
            {
                var controller = new ScopeController();
                // The table expects Connect to refuse a negative timeout, a host name in place of
                // an address, an empty or space-padded field, a 1000 baud rate and an empty
                // string. The TCP keyword is accepted in lower case.
                Assert.Equal(connects, controller.Connect(string.Format(param, scope.Port), timeout));
                // A second Connect must fail while the first link is open. After a refused first
                // attempt it may succeed.
                Assert.False(controller.Connect(string.Format("TCP,127.0.0.1,{0}", scope.Port), 2000) && connects);
            }
        }

        [Theory]
        [InlineData("#8{0:D8}")]
        [InlineData("#9{0:D9}")]
        public void ByteRepliesTakeBothBlockHeaders(string header)
        {
            // The payload holds a newline and a NUL, so the reader has to count bytes from the
            // header instead of stopping at a line end.
            var data = Encoding.ASCII.GetBytes("PNG\n\0data");
            using (var scope = new TestScope(Scope("DS-5624A", q => TestScope.Block(data, header))))
                Assert.Equal(data, Connect(scope).SendQueryBytes("TSCRN? PNG"));
        }

        [Fact]
        public void AQueryThatGetsNoReplyClosesTheLinkAfterTheTimeout()
        {
            using (var scope = new TestScope(Scope("DS-5624A")))
            {
                var controller = new ScopeController();
                Assert.True(controller.Connect("TCP,127.0.0.1," + scope.Port, 300));
                // The handler gives *OPC? no reply, so after the 300 ms timeout SendQuery returns
                // "" and the link is closed. The next command then fails.
                Assert.Equal("", controller.SendQuery("*OPC?"));
                Assert.False(controller.SendCommand("RUN"));
            }
        }

        /// <summary>Which driver each identity gets: the first command that GetWaveform sends.</summary>
        [Theory]
        [InlineData("DS-5304", "$$WFM?")]
        [InlineData("DS-5424", "C1:RSCL OFF")]
        [InlineData("DS-5522", "C1:RSCL OFF")]
        [InlineData("DS-5424A", "$$WFM?")]
        [InlineData("DS-5624A", "$$WFM?")]
        [InlineData("DS-8104", "TRST?")]
        [InlineData("CS-8200", null)]
        [InlineData("DS-5623", "no connection")]
        [InlineData("DS-8102", "no connection")]
        public void TheIdentityChoosesTheDriver(string model, string first)
        {
            // Every query but *IDN? is answered "1" and commands get nothing, so each driver gets
            // as far as sending its first line.
            using (var scope = new TestScope(Scope(model, q => q.EndsWith("?") ? "1" : null)))
            {
                var controller = new ScopeController();
                if (!controller.Connect("TCP,127.0.0.1," + scope.Port, 2000))
                {
                    Assert.Equal("no connection", first);
                    return;
                }
                controller.GetWaveform();
                // Skip(1) passes over the *IDN? that Connect sent. A null here means GetWaveform
                // sent nothing.
                Assert.Equal(first, scope.Lines.Skip(1).FirstOrDefault());
            }
        }

        [Theory]
        [InlineData("DS-5624A")]
        [InlineData("DS-5522")]
        public void WaveformsAreReadFromTheScopesWaveformFile(string model)
        {
            // $$WFM? is answered with a built waveform file as a block, and *OPC? with "1".
            using (var scope = new TestScope(Scope(model, q => q == "$$WFM?" ? TestScope.Block(WaveformFiles.Build(model)) : q == "*OPC?" ? "1" : null)))
            {
                var controller = Connect(scope);
                var plain = controller.GetWaveform();
                var timed = controller.GetWaveformWithTimes();
                // The seventh character of the model is its channel count: DS-5624A gives 4 and
                // DS-5522 gives 2.
                var channels = model[6] - '0';
                Assert.Equal(new[] { channels, 12 }, new[] { plain.GetLength(0), plain.GetLength(1) });
                // The timed array has one extra row, row 0, which holds the times.
                Assert.Equal(new[] { channels + 1, 12 }, new[] { timed.GetLength(0), timed.GetLength(1) });
                for (int i = 0; i < 12; i++)
                {
                    // Point 0 expects ((0 / 32 - 1) + 0.5) * 2 * 10 = -10 V.
                    Assert.Equal(WaveformFiles.Volts(i), plain[0, i], 9);
                    // Channel 2 holds data in the file, but its display is off, and it reads as
                    // zeros.
                    Assert.Equal(0, plain[1, i]);
                    Assert.Equal(WaveformFiles.Time(i), timed[0, i], 12);
                    Assert.Equal(WaveformFiles.Volts(i), timed[1, i], 9);
                }
                // The skew equals the time of point 0, which is (-6 + 0) * 1e-6.
                Assert.Equal(-6e-6, controller.TriggerSkew, 12);
            }
        }

        [Theory]
        [InlineData("DS-5304", 4)]
        [InlineData("DS-5424", 4)]
        [InlineData("DS-5524", 4)]
        [InlineData("DS-5424A", 4)]
        [InlineData("DS-5624", 4)]
        [InlineData("DS-5722", 0)]
        public void WaveformFilesAreReadByTheirModelsLayout(string model, int rows)
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, WaveformFiles.Build(model));
                var controller = new ScopeController();
                // Passing true asks for the times as well, hence rows + 1 rows with the times in
                // row 0.
                var waveform = controller.GetWaveformFromFile(path, true);
                if (rows == 0)
                {
                    // A DS-5722 file is not read, and the 1 x 1 zero array comes back.
                    Assert.Equal(new double[1, 1], waveform);
                    return;
                }
                Assert.Equal(rows + 1, waveform.GetLength(0));
                Assert.Equal(WaveformFiles.Time(5), waveform[0, 5], 12);
                Assert.Equal(WaveformFiles.Volts(5), waveform[1, 5], 9);
                if (rows == 4)
                    Assert.Equal(WaveformFiles.Volts3(5, model.StartsWith("DS-56")), waveform[3, 5], 9);
                // A missing file also gives the zero array rather than an exception.
                Assert.Equal(new double[1, 1], new ScopeController().GetWaveformFromFile(path + ".none", false));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void DS8000WaveformsAreScaledFromItsDataInformation()
        {
            var info = "[Channel1],Volts/div = 500mV,Offset = 0V,Waveform = Available,[Channel2],Waveform = Unavailable,"
                + "[Channel3],Waveform = Unavailable,[Channel4],Waveform = Unavailable,Time/div = 1us,Memory Length = 2,Sampling = 1G,Delay = 0s";
            // These are two 16-bit words, 0x4000 and 0xC000. They match Memory Length = 2 and the
            // "2" from DTPOINTS?.
            var words = new byte[] { 0x40, 0x00, 0xC0, 0x00 };
            using (var scope = new TestScope(Scope("DS-8104", q =>
                q == "TRST?" ? "STOP" : q == "DTINF?" ? info : q.EndsWith(":PROBE?") ? "AUTO,10" : q == "DTPOINTS?" ? "2"
                : q == "DTWAVE?" ? TestScope.Block(words) : q.EndsWith("?") ? "1" : null)))
            {
                var waveform = Connect(scope).GetWaveformWithTimes();
                // Five rows: the times plus four channels, although only channel 1 is marked
                // Available.
                Assert.Equal(new[] { 5, 2 }, new[] { waveform.GetLength(0), waveform.GetLength(1) });
                // 0x4000 is 16384, scaled by the 500mV from the info string, divided by 65536 and
                // multiplied by the probe's 10 from "AUTO,10". 0xC000 gives the negative of this
                // value.
                Assert.Equal(16384 * 0.5 / 65536 * 10, waveform[1, 0], 9);
                Assert.Equal(-16384 * 0.5 / 65536 * 10, waveform[1, 1], 9);
                Assert.Equal(-6000.5e-9, waveform[0, 0], 15);
                // TRST? answers STOP, and the controller must not start the scope with RUN.
                Assert.DoesNotContain("RUN", scope.Lines);
            }
        }
    }
}
