/*
 * Starts the program through its real entry point, then checks that the language menu writes its
 * choice to the saved settings. Both tests run on the shared form thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MaskCreator.Properties;
using Xunit;

namespace MaskCreator.Tests
{
    [Collection("settings")]
    public class ProgramTests
    {
        [Fact]
        public void MainOpensTheMainWindowAndExitEndsIt()
        {
            var main = typeof(MaskCreatorForm).Assembly.EntryPoint;
            Form shown = null;
            Ui.Run(() =>
            {
                // Main blocks in its message loop, so the idle handler exits the first window it
                // sees; the null check on shown keeps it from acting twice.
                Application.Idle += (s, e) =>
                {
                    if (shown == null && Application.OpenForms.Count > 0)
                    {
                        shown = Application.OpenForms[0];
                        Ui.Exit((MaskCreatorForm)shown);
                    }
                };
                // A null instance and a null argument list fit a static, parameterless Main.
                main.Invoke(null, null);
            });
            Assert.IsType<MaskCreatorForm>(shown);
        }

        [Fact]
        public void TheLanguageChoiceIsKeptForTheNextStart()
        {
            Ui.Run(() =>
            {
                var main = new MaskCreatorForm();
                main.Show();
                // Changing the language shows another form, which is closed here; the handler is
                // set again before each click because it runs only once.
                Ui.WhenShown<Form>(box => box.Close(), f => !(f is MaskCreatorForm));
                Ui.Click(main, "Language", "Japanese");
                Assert.False(Settings.Default.UseSystemLCID);
                Assert.Equal(1041, Settings.Default.LCID);
                Ui.WhenShown<Form>(box => box.Close(), f => !(f is MaskCreatorForm));
                Ui.Click(main, "Language", "System");
                Assert.True(Settings.Default.UseSystemLCID);
                Ui.Exit(main);
            });
        }
    }
}
