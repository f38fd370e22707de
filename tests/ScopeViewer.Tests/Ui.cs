/*
 * Runs a test body inside ScopeViewerForm's message loop on a new STA thread, then rethrows any
 * failure on the test's own thread. Reflection helpers reach handlers and fields by name,
 * including non-public ones declared on base classes. The Answer helpers hook Application.Idle,
 * which also fires inside a modal dialog's loop, so they find and close a dialog that the body
 * opens. They must be registered before the call that opens it, because that call blocks until the
 * dialog closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ScopeViewer.Tests
{
    /// <summary>
    /// Runs a test on an STA thread inside the main window's message loop, and reaches the
    /// window's handlers and fields by name.
    /// </summary>
    static class Ui
    {
        public static void WithMainForm(Action<ScopeViewerForm> body)
        {
            // Written on the STA thread and read only after Join has returned.
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var form = new ScopeViewerForm();
                    // ExitThread in finally ends Application.Run even when body throws, so Join
                    // can return.
                    form.Shown += (s, e) =>
                    {
                        try { body(form); }
                        catch (Exception ex) { error = ex; }
                        finally { Application.ExitThread(); }
                    };
                    Application.Run(form);
                }
                catch (Exception ex) { error = error ?? ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A dialog that is never answered leaves the loop running, so the test fails after 60
            // s instead of hanging.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the test did not finish");
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>Calls a handler or method of the object, public or not.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            var methods = new System.Collections.Generic.List<MethodInfo>();
            // GetMethods does not return private methods of base types, so each type in the chain
            // is searched with DeclaredOnly.
            for (var type = target.GetType(); type != null; type = type.BaseType)
                methods.AddRange(type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            // Takes the first method whose parameter count matches and whose arguments are each
            // null or fit their parameter, e.g. (form, EventArgs.Empty) for a Click handler. First
            // throws if nothing matches.
            var method = methods
                .First(m => m.Name == name && m.GetParameters().Length == args.Length
                    && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(x => x));
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Field<T>(object target, string name)
        {
            // Walks the base types because GetField without FlattenHierarchy misses fields
            // declared on a base class.
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// When the next modal window of the type appears, hands it to act, which closes it (by
        /// setting its DialogResult).
        /// </summary>
        public static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f is T, f => act((T)f));
        }

        /// <summary>
        /// Answers the next file dialog: types the path into its file name box and presses its
        /// Open or Save button.
        /// </summary>
        public static void AnswerFileDialog(string path)
        {
            // Matches the first visible form holding an editable drop-down combo box, taken to be
            // the file name box.
            Answer(f => Controls(f).OfType<ComboBox>().Any(c => c.DropDownStyle == ComboBoxStyle.DropDown), f =>
            {
                Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Controls(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
            });
        }

        /// <summary>
        /// Depth-first, each control before its children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var d in Controls(c))
                    yield return d;
            }
        }

        /// <summary>Answers the next message box with the given button.</summary>
        public static void AnswerMessageBox(DialogResult result, Action shown = null)
        {
            // Matched by type name, since the message box's form type is never referenced
            // directly.
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                if (shown != null)
                    shown();
                f.DialogResult = result;
            });
        }

        static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // Unhooks before act, so only one window is answered even if act starts
                    // another idle pass.
                    Application.Idle -= idle;
                    act(form);
                }
            };
            Application.Idle += idle;
        }

        public static string TempFile(string extension)
        {
            // The Guid makes each name unique; no file is created here.
            return Path.Combine(Path.GetTempPath(), "ScopeViewer.Tests." + Guid.NewGuid().ToString("N") + extension);
        }
    }
}
