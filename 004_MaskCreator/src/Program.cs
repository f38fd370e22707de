using System;
using System.Windows.Forms;

namespace MaskCreator {
    static class Program
    {
        [STAThread]
        private static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Upgrade runs before any setting is read, so values saved by an earlier build carry
            // over; only at the first start of this build, so that later changes stay.
            var settings = Properties.Settings.Default;
            if (settings.UpgradeRequired) {
                settings.Upgrade();
                settings.UpgradeRequired = false;
                settings.Save();
            }
            if (settings.UseSystemLCID == false) {
                // The UI culture must be set before the form is built so localized resources load
                // in that language.
                System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(settings.LCID);
            }
            Application.Run(new MaskCreatorForm());
        }
    }
}
