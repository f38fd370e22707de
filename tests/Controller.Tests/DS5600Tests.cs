/*
 * Checks the DS5600 driver against a StandInServer on 127.0.0.1. Each test starts a server for a
 * model, connects the driver over TCP and reads its setup. It then changes settings or runs
 * actions and reads the setup again to see what the instrument kept. Start and Open are the shared
 * helpers, and each server is disposed at the end of its using block. Values are only compared
 * after a fresh GetSetup, because that is the call that brings the driver's properties back in
 * line with the instrument.
 */
using System;
using System.IO;
using System.Linq;
using Controller.DS5600;
using ScopeStandIn;
using Xunit;

namespace Controller.Tests
{
    public class DS5600Tests
    {
        /// <summary>A DS5600 driver on the stand-in, as ScopeViewer connects it, with its setup read.</summary>
        static DS5600.DS5600 Open(StandInServer scope)
        {
            // The cast throws if the driver is not a DS5600. Reading .DSO throws if
            // CreateInstanceTcp refuses the device and returns null, which the version test shows
            // it can.
            var dso = (DS5600.DS5600)Controller.CreateInstanceTcp(Models.DS5600, "127.0.0.1", scope.Port, 3000).DSO;
            // GetSetup is given the driver itself as the object to fill, so afterwards the
            // driver's own properties hold the instrument's settings.
            Assert.True(dso.GetSetup(dso));
            return dso;
        }

        static StandInServer Start(string model = "DS-5624A")
        {
            var scope = new StandInServer(model, 0, "127.0.0.1");
            scope.Start();
            return scope;
        }

        [Theory]
        [InlineData("DS-5624A", "5.10", true)]
        [InlineData("DS-5622", "1.00", true)]
        [InlineData("DS-5624A", "TRUNK", true)]
        [InlineData("DS-5624A", "0.99", false)]
        [InlineData("DS-5624A", "V", false)]
        [InlineData("DS-5524", "5.10", false)]
        public void TheDeviceMustBeADS56WithTcpFirmwareFrom100(string model, string version, bool accepted)
        {
            using (var scope = Start(model))
            {
                // The version is set before the driver connects, so the identity the server
                // answers with carries it. Expected: 1.00 and later pass, 0.99 and "V" fail,
                // "TRUNK" passes, and a DS-5524 fails whatever its version.
                scope.Version = version;
                var controller = Controller.CreateInstanceTcp(Models.DS5600, "127.0.0.1", scope.Port, 3000);
                // A refused device comes back as null rather than as an exception.
                Assert.Equal(accepted, controller != null);
                if (accepted)
                    Assert.Equal(model, controller.DSO.ToString());
            }
        }

        [Fact]
        public void SettingsAreReadFromTheSetupAndSetByTheirCommands()
        {
            using (var scope = Start())
            {
                var dso = Open(scope);
                var ch1 = dso.Channels.Channel1;
                // The server's starting settings are 0.5 V/div, 500 us and an edge trigger.
                Assert.Equal(0.5m, ch1.Volts);
                Assert.Equal(Time._500us, dso.Horizontal.Time);
                Assert.Equal(TriggerType.Edge, dso.Trigger.Type);
                Assert.IsType<EdgeTrigger>(dso.Trigger.Settings);

                // Probe is written through one property and read back through ProbeValue.
                ch1.Probe = Probe._10;
                ch1.Volts = 2m;
                ch1.Rescale = ON_OFF.On;
                ch1.Rescale_a = 3m;
                dso.Horizontal.Time = Time._2ms;
                dso.Horizontal.Delay = -0.001m;
                ((EdgeTrigger)dso.Trigger.Settings).Level = 0.25m;
                dso.Trigger.Type = TriggerType.Pulse;
                dso.Cursors.Type = YtCursorType.Time;
                Assert.True(dso.GetSetup(dso));

                Assert.Equal(Probe._10, ch1.ProbeValue);
                // With rescale on, Volts reads 2 V/div times rescale a = 3, which is 6.
                Assert.Equal(6m, ch1.Volts);
                Assert.Equal(Time._2ms, dso.Horizontal.Time);
                Assert.Equal(-0.001m, dso.Horizontal.Delay);
                // The pulse trigger's settings can still be cast to EdgeTrigger, and the level
                // written while the trigger was edge carries over.
                Assert.IsType<PulseWidthTriggerM>(dso.Trigger.Settings);
                Assert.Equal(0.25m, ((EdgeTrigger)dso.Trigger.Settings).Level);
                // Switching the cursors to Time gives a YtCursorPosition_DH position whose first
                // horizontal cursor reads -2.5.
                Assert.IsType<DS5600.YtCursorPosition_DH>(dso.Cursors.Position);
                Assert.Equal(-2.5m, ((DS5600.YtCursorPosition_DH)dso.Cursors.Position).HorizontalC1);
            }
        }

        [Theory]
        [InlineData("Stop", TriggerMode.Stop)]
        [InlineData("Auto", TriggerMode.Auto)]
        [InlineData("Normal", TriggerMode.Normal)]
        [InlineData("Single", TriggerMode.Stop)]
        [InlineData("Reset", TriggerMode.Auto)]
        public void RunControlChangesTheSweep(string action, TriggerMode sweep)
        {
            using (var scope = Start())
            {
                var dso = Open(scope);
                // Normal first puts the sweep in the same state before every action.
                dso.System.Normal();
                // The action is found by name through reflection, so each InlineData string must
                // match a public parameterless method of DS5600.System. Single is expected to end
                // in Stop and Reset in Auto.
                typeof(DS5600.System).GetMethod(action).Invoke(dso.System, null);
                Assert.True(dso.GetSetup(dso));
                Assert.Equal(sweep, dso.Trigger.Sweep);
            }
        }

        [Fact]
        public void ASavedSetupIsRecalledToTheInstrument()
        {
            var path = Path.GetTempFileName();
            try
            {
                using (var scope = Start())
                {
                    var dso = Open(scope);
                    dso.Channels.Channel2.Volts = 0.02m;
                    dso.GetSetup(dso);
                    dso.SaveSetup(path);
                    // The saved file starts with the model line and uses "\n" line ends.
                    Assert.StartsWith("ModelName = TALVOLIA DS-5624A\n", File.ReadAllText(path));

                    dso.Channels.Channel2.Volts = 5m;
                    dso.GetSetup(dso);
                    Assert.Equal(5m, dso.Channels.Channel2.Volts);
                    // RecallSetup takes a path here and a stream below. The recalled 0.02 shows
                    // only after the next GetSetup.
                    dso.RecallSetup(path);
                    dso.GetSetup(dso);
                    Assert.Equal(0.02m, dso.Channels.Channel2.Volts);

                    File.WriteAllText(path, "ModelName = TALVOLIA DS-5524\n[END OF SETUP]\n");
                    // A setup file naming another model is refused with false.
                    Assert.False(dso.RecallSetup(File.OpenRead(path)));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheWaveformFileAndScreenImageAreRead()
        {
            using (var scope = Start())
            {
                var dso = Open(scope);
                // A separate DS5600Setup can be filled instead of the driver. Its bytes keep the
                // setup text, which is checked in its first 40 bytes.
                var setup = new DS5600Setup();
                Assert.True(dso.GetSetup(setup));
                Assert.Equal("DS-5624A", setup.Model);
                Assert.Equal(4, setup.NumChannels);
                Assert.NotNull(setup.Channels.Channel4);
                Assert.StartsWith("ModelName = TALVOLIA DS-5624A", System.Text.Encoding.ASCII.GetString(setup.bytes, 0, 40));
                Assert.Equal(DisplayType.YT, setup.Display.Type);

                // DS5600Copy is built from the model name, and the same GetSetup call gives it a
                // screen image of nonzero size.
                var copy = new DS5600Copy("DS-5624A");
                Assert.True(dso.GetSetup(copy));
                Assert.True(copy.HardCopy.Width > 0 && copy.HardCopy.Height > 0);
                Assert.Equal("DS-5624A", copy.Model);
            }
        }
    }
}
