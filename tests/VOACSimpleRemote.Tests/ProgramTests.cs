/*
 * Runs the program's entry point on its own STA thread, closes its first window once the message
 * loop goes idle, and checks that Main returns without throwing and that the window was a Form1.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VOACSimpleRemote.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainOpensTheMainWindowAndReturnsWhenItCloses()
        {
            var main = typeof(Form1).Assembly.EntryPoint;
            Form shown = null;
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    Application.Idle += (s, e) =>
                    {
                        // Idle fires repeatedly, so the null check makes the handler close only
                        // the first form it sees.
                        if (shown == null && Application.OpenForms.Count > 0)
                        {
                            shown = Application.OpenForms[0];
                            shown.Close();
                        }
                    };
                    // Passes an empty argument array only when Main declares a parameter.
                    main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { new string[0] });
                }
                catch (TargetInvocationException e) { error = e.InnerException; }
            });
            // Windows Forms needs a single-threaded apartment to run its message loop.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "Main did not return after its window closed");
            Assert.Null(error);
            Assert.IsType<Form1>(shown);
        }
    }
}
