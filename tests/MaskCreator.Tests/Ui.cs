using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MaskCreator.Tests
{
    /// <summary>
    /// Runs forms on an STA thread and drives them as a user does: menu items, buttons, mouse.
    /// </summary>
    static class Ui
    {
        public static void Run(Action action)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                // A failed test leaves no window behind for the next one.
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the forms did not finish");
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Runs act on the first open form of type T once the message loop is idle (a modal
        /// dialog being shown), once.
        /// </summary>
        public static void WhenShown<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal && (which == null || which(f)));
                if (form != null)
                {
                    Application.Idle -= idle;
                    act(form);
                }
            };
            Application.Idle += idle;
        }

        public static void Click(MaskCreatorForm main, params string[] path)
        {
            ToolStripItemCollection items = main.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (var text in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == text);
                items = item.DropDownItems;
            }
            item.PerformClick();
        }

        /// <summary>
        /// Closes the program, its documents taken as saved.
        /// </summary>
        public static void Exit(MaskCreatorForm main)
        {
            foreach (var child in main.MdiChildren)
            {
                Panel(child).Changed = false;
            }
            Click(main, "File", "Exit");
        }

        public static void Press(Control form, string name)
        {
            ((Button)form.Controls.Find(name, true).Single()).PerformClick();
        }

        public static MaskCreatorPanel Panel(Form child)
        {
            return child.Controls.OfType<MaskCreatorPanel>().Single();
        }

        /// <summary>
        /// Presses the left button at from (mask coordinates), moves to to and releases there.
        /// </summary>
        public static void Drag(MaskCreatorPanel panel, Point from, Point to)
        {
            Mouse(panel, "OnMouseDown", from, MouseButtons.Left);
            Mouse(panel, "OnMouseMove", to, MouseButtons.Left);
            Mouse(panel, "OnMouseUp", to, MouseButtons.Left);
        }

        public static void Mouse(MaskCreatorPanel panel, string handler, Point at, MouseButtons button)
        {
            typeof(MaskCreatorPanel).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { new MouseEventArgs(button, 1, at.X + 4, at.Y + 4, 0) });
        }
    }
}
