using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CS8KSimpleRemote;
using Talvolia;
using Xunit;

namespace CS8KSimpleRemote.Tests
{
    /// <summary>
    /// Runs MainForm as the program does, on an STA thread with its own message loop, and reaches
    /// its controls and handlers.
    /// </summary>
    static class App
    {
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        public static ApplicationSettingsBase Settings
        {
            get { return (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("CS8KSimpleRemote.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        /// <summary>
        /// Sets the settings to their defaults, the address to the tests' own, and every PC folder of
        /// the program to a new empty folder, which it returns.
        /// </summary>
        public static string UseNewFolder(string address = "127.0.0.2")
        {
            string folder = Path.Combine(Path.GetTempPath(), "cs8k-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (SettingsProperty setting in Settings.Properties)
            {
                Settings[setting.Name] = TypeDescriptor.GetConverter(setting.PropertyType).ConvertFromInvariantString((string)setting.DefaultValue);
            }
            foreach (string key in new[] { "WaveformFolder", "ImageFolder", "TemplateFolder", "ReferenceFolder", "FileIOLocalFolder" })
            {
                Settings[key] = folder;
            }
            Settings["IPAddress"] = address;
            Settings.Save();
            return folder;
        }

        public static T Get<T>(MainForm form, string field)
        {
            return (T)typeof(MainForm).GetField(field, Members).GetValue(form);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Members).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Calls a Click-style handler of the form.</summary>
        public static void Click(MainForm form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>Brings a tab to the front, as the user does before using its controls.</summary>
        public static void Show(MainForm form, string page, string subTabs = null, int subPage = 0)
        {
            Get<TabControl>(form, "tcMain").SelectedTab = Get<TabPage>(form, page);
            if (subTabs != null)
            {
                Get<TabControl>(form, subTabs).SelectedIndex = subPage;
            }
            for (int i = 0; i < 5; ++i)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static string Log(MainForm form)
        {
            return Get<LogPanel>(form, "pnlLog").Controls[0].Text;
        }

        /// <summary>
        /// Creates and shows MainForm, runs body once it is shown, then closes it (saving the
        /// settings as the program does).
        /// </summary>
        public static void Run(Action<MainForm> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    var form = new MainForm();
                    form.Shown += (s, e) =>
                    {
                        try
                        {
                            body(form);
                        }
                        catch (Exception ex)
                        {
                            error = ex;
                        }
                        form.Close();
                    };
                    Application.Run(form);
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the window did not close");
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
