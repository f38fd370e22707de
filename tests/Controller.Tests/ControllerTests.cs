using System;
using System.Drawing;
using System.IO;
using Controller.RemoteInterfaces;
using ScopeStandIn;
using Xunit;

namespace Controller.Tests
{
    public class ControllerTests
    {
        /// <summary>
        /// Port 0 is passed, and callers read the port actually used back from Port.
        /// </summary>
        static StandInServer Start(string model)
        {
            var scope = new StandInServer(model, 0, "127.0.0.1");
            scope.Start();
            return scope;
        }

        /// <summary>
        /// Follows a dotted path of public property names by reflection, so one test fits every
        /// model's driver types; a name that does not exist ends in a NullReferenceException.
        /// </summary>
        static object Get(object target, string path)
        {
            foreach (var name in path.Split('.'))
                target = target.GetType().GetProperty(name).GetValue(target, null);
            return target;
        }

        [Fact]
        public void TheDS5100AIsListedOnlyWithItsUsbDriver()
        {
            // GetModels leaves DS5100A out, and the two-argument CreateInstance returns null for
            // it.
            Assert.Equal(new[] { Models.DS5300, Models.DS5400, Models.DS5400A, Models.DS5500, Models.DS5600 }, Controller.GetModels());
            Assert.Null(Controller.CreateInstance(Models.DS5100A, 1000));
        }

        /// <summary>
        /// The links must equal the whole flag set; the has flags must be confirmed and the lacks
        /// flags refused, e.g. DS5300 has HardCopy and SaveSET but not ReturnToLocal.
        /// </summary>
        [Theory]
        [InlineData(Models.DS5100A, RemoteCompatibility.USB | RemoteCompatibility.RS232, Functions.ReturnToLocal, Functions.HardCopy)]
        [InlineData(Models.DS5300, RemoteCompatibility.USB | RemoteCompatibility.TCP | RemoteCompatibility.RS232, Functions.HardCopy | Functions.SaveSET, Functions.ReturnToLocal)]
        [InlineData(Models.DS5400, RemoteCompatibility.USB | RemoteCompatibility.RS232, Functions.OpenWFM | Functions.AutoRefresh, Functions.ReturnToLocal)]
        [InlineData(Models.DS5400A, RemoteCompatibility.USB | RemoteCompatibility.RS232, Functions.SaveWFM, Functions.ReturnToLocal | Functions.HardCopy)]
        [InlineData(Models.DS5500, RemoteCompatibility.USB | RemoteCompatibility.TCP | RemoteCompatibility.RS232, Functions.RecallSET, Functions.ReturnToLocal)]
        [InlineData(Models.DS5600, RemoteCompatibility.USB | RemoteCompatibility.TCP | RemoteCompatibility.RS232, Functions.HardCopy | Functions.RecallWFM, Functions.ReturnToLocal)]
        public void EachModelHasItsLinksAndFunctions(Models model, RemoteCompatibility links, Functions has, Functions lacks)
        {
            Assert.Equal(links, Controller.GetRemoteCompatibility(model));
            Assert.True(Controller.ConfirmCompatibility(model, has));
            Assert.False(Controller.ConfirmCompatibility(model, lacks));
        }

        /// <summary>
        /// Only DS5300, DS5500 and DS5600 give a TCP controller, and only for an instrument of
        /// their own series; a serial-only model or a mismatch yields null, which the ?. turns into
        /// a null type.
        /// </summary>
        [Theory]
        [InlineData(Models.DS5300, "DS-5304", typeof(DS5300.DS5300))]
        [InlineData(Models.DS5500, "DS-5522A", typeof(DS5500.DS5500))]
        [InlineData(Models.DS5600, "DS-5622", typeof(DS5600.DS5600))]
        [InlineData(Models.DS5400, "DS-5424", null)]
        [InlineData(Models.DS5300, "DS-5424", null)]
        [InlineData(Models.DS5500, "DS-5624A", null)]
        public void OnlyTheTcpModelsConnectOverTcpAndOnlyToTheirOwnSeries(Models model, string instrument, Type driver)
        {
            using (var scope = Start(instrument))
            using (var controller = Controller.CreateInstanceTcp(model, "127.0.0.1", scope.Port, 3000))
            {
                Assert.Equal(driver, controller?.DSO.GetType());
                if (driver != null)
                    Assert.Equal(instrument, controller.DSO.ToString());
            }
        }

        [Theory]
        [InlineData(Models.DS5400, "DS-5424A")]
        [InlineData(Models.DS5400A, "DS-5424")]
        [InlineData(Models.DS5100A, "DS-5624A")]
        public void ASerialPortConnectsOnlyToTheModelsOwnSeries(Models model, string instrument)
        {
            // Each case offers a model an instrument of another series, including the A and plain
            // DS-54xx pair, so every connect must return null.
            using (var scope = Start(instrument))
            using (var port = new SerialPort(scope.Port))
                Assert.Null(Controller.CreateInstance(model, port.Name, 38400, 3000));
        }

        /// <summary>Each model over a serial port: its setup, a setting, the waveform file, the screen, a setup file, closing.</summary>
        [Theory]
        [InlineData(Models.DS5300, "DS-5304")]
        [InlineData(Models.DS5400, "DS-5424")]
        [InlineData(Models.DS5400A, "DS-5424A")]
        [InlineData(Models.DS5500, "DS-5522")]
        [InlineData(Models.DS5600, "DS-5624A")]
        public void EachModelIsDrivenOverASerialPort(Models model, string instrument)
        {
            // The temporary file holds the saved setup and is deleted in finally even when an
            // assert fails.
            var path = Path.GetTempFileName();
            try
            {
                using (var scope = Start(instrument))
                using (var port = new SerialPort(scope.Port))
                {
                    var controller = Controller.CreateInstance(model, port.Name, 38400, 3000);
                    var dso = controller.DSO;
                    Assert.Equal(instrument, dso.ToString());
                    CloseReason closed = CloseReason.None;
                    // The close reason is captured here so that the Dispose at the end can be
                    // checked to report UserClosing.
                    dso.RemoteInterfaceClosed += (s, e) => closed = e.CloseReason;

                    // GetSetup(dso) rereads the instrument state into the driver, and it is called
                    // again after each change so the asserts see what the instrument reports.
                    Assert.True(dso.GetSetup(dso));
                    var display = Get(dso, "Display");
                    Assert.Equal("YT", EnumAttribute.ToString((Enum)Get(display, "Type")));
                    ((ISaveRecallSetup)dso).SaveSetup(path);
                    // The Type property's enum type differs per model, so XY is parsed into the
                    // current value's own type; recalling the setup saved before this change must
                    // bring YT back.
                    display.GetType().GetProperty("Type").SetValue(display, Enum.Parse(Get(display, "Type").GetType(), "XY"), null);
                    Assert.True(dso.GetSetup(dso));
                    Assert.Equal("XY", EnumAttribute.ToString((Enum)Get(display, "Type")));
                    ((ISaveRecallSetup)dso).RecallSetup(path);
                    Assert.True(dso.GetSetup(dso));
                    Assert.Equal("YT", EnumAttribute.ToString((Enum)Get(display, "Type")));

                    // Each driver's assembly has a type named after the driver plus Setup, and one
                    // plus Copy that takes the instrument name; both are created by reflection so
                    // the test fits every model.
                    var setup = (ISetup)Activator.CreateInstance(dso.GetType().Assembly.GetType(dso.GetType().FullName + "Setup"));
                    Assert.True(dso.GetSetup(setup));
                    Assert.Equal(instrument, ((IModel)setup).Model);
                    // The channel count is the seventh character of the name as a digit: DS-5304
                    // gives 4, and DS-5522 gives 2.
                    Assert.Equal(instrument[6] - '0', Get(setup, "NumChannels"));
                    // The first 40 bytes of the raw setup, read as ASCII, must begin with a
                    // ModelName line that holds the instrument name.
                    Assert.StartsWith("ModelName = TALVOLIA " + instrument, System.Text.Encoding.ASCII.GetString((byte[])Get(setup, "bytes"), 0, 40));
                    Assert.Equal("YT", EnumAttribute.ToString((Enum)Get(setup, "Display.Type")));

                    var copy = (IHardCopy)Activator.CreateInstance(dso.GetType().Assembly.GetType(dso.GetType().FullName + "Copy"), instrument);
                    Assert.True(dso.GetSetup((ISetup)copy));
                    Assert.True(copy.HardCopy.Width > 0);

                    // Disposing the controller must close the DSO and raise RemoteInterfaceClosed
                    // with UserClosing.
                    controller.Dispose();
                    Assert.False(dso.IsOpen);
                    Assert.Equal(CloseReason.UserClosing, closed);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
