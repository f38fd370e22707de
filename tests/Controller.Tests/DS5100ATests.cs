using System;
using System.Collections.Generic;
using System.Linq;
using Controller.DS5100A;
using Controller.RemoteInterfaces;
using Xunit;

namespace Controller.Tests
{
    public class DS5100ATests
    {
        /// <summary>A SCPI instrument: "A B" sets A to B, "A?" (or "A? B") answers what A (or "A B") holds.</summary>
        static TestScope Scpi(Dictionary<string, string> store) => new TestScope(q =>
        {
            if (q.Contains("?"))
                return store.TryGetValue(q.Replace("?", ""), out var value) ? value : "";
            var space = q.IndexOf(' ');
            if (space > 0)
                store[q.Substring(0, space)] = q.Substring(space + 1);
            return null;
        });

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

        static DS5100A.DS5100A Open(TestScope scope)
        {
            var dso = new DS5100A.DS5100A(new TcpInterface("127.0.0.1", scope.Port, "\n", "\n", 3000));
            Assert.True(dso.CheckDevice());
            Assert.True(dso.RemoteInterface.Open());
            return dso;
        }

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
                Assert.Equal(accepted, new DS5100A.DS5100A(new TcpInterface("127.0.0.1", scope.Port, "\n", "\n", 3000)).CheckDevice());
        }

        [Fact]
        public void SettingsMeasurementsAndRunControlGoOverItsScpiTree()
        {
            var store = Store();
            using (var scope = Scpi(store))
            {
                var dso = Open(scope);
                var channel = (Channel)dso.Channels.Channel1;
                Assert.Equal(0.5m, channel.Scale);
                Assert.Equal(COUPLING.AC, channel.Coupling);
                Assert.Equal("1.20e+00", ((Measure)dso.Measure).Vpp_CH1);
                Assert.Equal(TRIGSOURCE.Channel2, ((Trigger)dso.Trigger).Source);
                Assert.Equal("DS-5102A", dso.System.Model);

                channel.Scale = 0.02m;
                channel.Vernier = VERNIER.Fine;
                ((DS5100A.System)dso.System).Run();
                Assert.Equal("TALVOLIA", ((DS5100A.System)dso.System).Manufacturer);
                Assert.Equal("2E-2", store[":CHANnel1:SCALe"]);
                Assert.Equal("ON", store[":CHANnel1:VERNier"]);
                Assert.Equal(":RUN", scope.Lines[scope.Lines.Count - 2]);

                var start = scope.Lines.Count;
                dso.RemoteReturnToLocal = true;
                ((DS5100A.System)dso.System).Stop();
                Assert.Equal(0.02m, channel.Scale);
                dso.RemoteReturnToLocal = false;
                Assert.Equal("DS-5102A", dso.System.Model);
                Assert.Equal(new[] { ":STOP", ":KEY:LOCK DISable", ":CHANnel1:SCALe?", ":KEY:LOCK DISable", "*IDN?" }, scope.Lines.Skip(start));
            }
        }

        [Theory]
        [InlineData("STOP", true)]
        [InlineData("RUN", false)]
        public void TheSetupIsReadOnlyWhileStopped(string status, bool read)
        {
            using (var scope = Scpi(Store(status)))
            {
                var dso = Open(scope);
                var setup = new DS5100ASetup();
                Assert.Equal(read, dso.GetSetup(setup));
                Assert.Equal("DS-5102A", setup.Model);
                Assert.Equal(read ? 0.5m : 0.1m, setup.Channels.Channel1.Scale);
                Assert.Equal(read ? "1.20e+00" : "", setup.Measure.Vpp_CH1);
                Assert.Equal(read ? TRIGSOURCE.Channel2 : TRIGSOURCE.Channel1, setup.Trigger.Source);
                Assert.Equal(read ? "S0001" : "", setup.System.SerialNumber);
            }
        }
    }
}
