/*
 * Tests the DS5100A driver against a TestScope that answers from a dictionary and is reached
 * through a SerialPort on its port. Store builds the answers of a stopped scope, and each test
 * changes what it needs before connecting. The tests check values read through the driver, what
 * its setters wrote into the store, and the exact commands recorded in scope.Lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Controller.DS5100A;
using Xunit;

namespace Controller.Tests
{
    public class DS5100ATests
    {
        /// <summary>
        /// A SCPI instrument: "A B" sets A to B, "A?" (or "A? B") answers what A (or "A B") holds; the
        /// waveform of channel n is 600 bytes of n, after their 4-byte little-endian length (itself included).
        /// </summary>
        static TestScope Scpi(Dictionary<string, string> store) => new TestScope(q =>
        {
            // Waveform queries are matched first because they also contain a question mark; the
            // channel digit is the last character of the query.
            if (q.StartsWith(":WAVeform:DATA? Channel"))
                return BitConverter.GetBytes(604).Concat(Enumerable.Repeat((byte)(q.Last() - '0'), 600)).ToArray();
            // A query for an unknown header answers an empty string rather than nothing.
            if (q.Contains("?"))
                return store.TryGetValue(q.Replace("?", ""), out var value) ? value : "";
            // A command without a space, such as :RUN, changes nothing and gets no reply.
            var space = q.IndexOf(' ');
            if (space > 0)
                store[q.Substring(0, space)] = q.Substring(space + 1);
            return null;
        });

        /// <summary>
        /// Keys compare without regard to case, so the driver's casing of a header need not match
        /// the mixed case written here.
        /// </summary>
        static Dictionary<string, string> Store(string status = "STOP") => new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["*IDN"] = "TALVOLIA,DS-5102A,S0001,1.02",
            [":TRIGger:STATus"] = status,
            [":TRIGger:MODE"] = "Edge",
            [":TRIGger:Edge:SOURce"] = "CHANNEL2",
            [":CHANnel1:SCALe"] = "5.000e-01",
            [":CHANnel1:COUPling"] = "ac",
            [":MEASure:VPP Channel1"] = "1.20e+00",
            [":TIMebase:FORMat"] = "YT",
        };

        /// <summary>A DS-51xx is reached over a serial port (here socat to the scripted instrument).</summary>
        static Controller Connect(SerialPort port) => Controller.CreateInstance(Models.DS5100A, port.Name, 38400, 3000);

        /// <summary>
        /// Fails at once if the connect is refused, then casts to the concrete driver so its own
        /// members can be used.
        /// </summary>
        static DS5100A.DS5100A Open(SerialPort port)
        {
            var controller = Connect(port);
            Assert.NotNull(controller);
            return (DS5100A.DS5100A)controller.DSO;
        }

        /// <summary>
        /// Both DS-51 answers with four fields are accepted, while the three-field answer and
        /// another series are refused.
        /// </summary>
        [Theory]
        [InlineData("TALVOLIA,DS-5102A,S0001,1.02", true)]
        [InlineData("TALVOLIA,DS-5104B,S0001,1.02", true)]
        [InlineData("TALVOLIA,DS-5102,S0001", false)]
        [InlineData("TALVOLIA,DS-5624A,S0001,1.02", false)]
        public void TheDeviceMustBeADS51(string idn, bool accepted)
        {
            var store = Store();
            store["*IDN"] = idn;
            using (var scope = Scpi(store))
            using (var port = new SerialPort(scope.Port))
                Assert.Equal(accepted, Connect(port) != null);
        }

        [Fact]
        public void SettingsMeasurementsAndRunControlGoOverItsScpiTree()
        {
            var store = Store();
            using (var scope = Scpi(store))
            using (var port = new SerialPort(scope.Port))
            {
                var dso = Open(port);
                var channel = (Channel)dso.Channels.Channel1;
                Assert.Equal(0.5m, channel.Scale);
                Assert.Equal(COUPLING.AC, channel.Coupling);
                Assert.Equal("1.20e+00", ((Measure)dso.Measure).Vpp_CH1);
                Assert.Equal(TRIGSOURCE.Channel2, ((Trigger)dso.Trigger).Source);
                Assert.Equal("DS-5102A", dso.System.Model);

                // Scale is written in exponent form, 0.02 as 2E-2, and Fine vernier as ON; :RUN is
                // second to last because the Manufacturer read adds one more line.
                channel.Scale = 0.02m;
                channel.Vernier = VERNIER.Fine;
                ((DS5100A.System)dso.System).Run();
                Assert.Equal("TALVOLIA", ((DS5100A.System)dso.System).Manufacturer);
                Assert.Equal("2E-2", store[":CHANnel1:SCALe"]);
                Assert.Equal("ON", store[":CHANnel1:VERNier"]);
                Assert.Equal(":RUN", scope.Lines[scope.Lines.Count - 2]);

                // With RemoteReturnToLocal on, each exchange is followed by :KEY:LOCK DISable, and
                // Scale is queried again rather than taken from memory; once it is off, *IDN? gets
                // no unlock after it.
                var start = scope.Lines.Count;
                dso.RemoteReturnToLocal = true;
                ((DS5100A.System)dso.System).Stop();
                Assert.Equal(0.02m, channel.Scale);
                dso.RemoteReturnToLocal = false;
                Assert.Equal("DS-5102A", dso.System.Model);
                Assert.Equal(new[] { ":STOP", ":KEY:LOCK DISable", ":CHANnel1:SCALe?", ":KEY:LOCK DISable", "*IDN?" }, scope.Lines.Skip(start));
            }
        }

        /// <summary>
        /// GetSetup reads only while the trigger status is STOP; while running it returns false and
        /// the setup keeps its defaults (scale 0.1, source Channel1, empty texts, no waveform),
        /// though the model is still filled in.
        /// </summary>
        [Theory]
        [InlineData("STOP", true)]
        [InlineData("RUN", false)]
        public void TheSetupIsReadOnlyWhileStopped(string status, bool read)
        {
            using (var scope = Scpi(Store(status)))
            using (var port = new SerialPort(scope.Port))
            {
                var dso = Open(port);
                var setup = new DS5100ASetup();
                Assert.Equal(read, dso.GetSetup(setup));
                Assert.Equal("DS-5102A", setup.Model);
                Assert.Equal(read ? 0.5m : 0.1m, setup.Channels.Channel1.Scale);
                Assert.Equal(read ? "1.20e+00" : "", setup.Measure.Vpp_CH1);
                Assert.Equal(read ? TRIGSOURCE.Channel2 : TRIGSOURCE.Channel1, setup.Trigger.Source);
                Assert.Equal(read ? "S0001" : "", setup.System.SerialNumber);
                // Channel 2's waveform is the 600 bytes of 2 that Scpi serves, without the length
                // prefix.
                Assert.Equal(read ? Enumerable.Repeat((byte)2, 600) : null, setup.Waveform.Channel2);
            }
        }
    }
}
