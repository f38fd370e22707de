using System;
using System.Windows.Forms;

namespace CS8KSimpleRemote
{
    static class Program
    {
        /// <summary>
        /// The program's entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Carries the settings of an earlier version over before the window reads them.
            Properties.Settings.Default.Upgrade();
            Application.Run(new MainForm());
        }
    }
}
