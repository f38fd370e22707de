/*
 * Starts the app: enables visual styles, carries user settings over from an earlier version once,
 * then runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace VOACSimpleRemote
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 前バージョンの設定ファイルを引き継ぎ
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                // Clearing and saving the flag keeps the upgrade from repeating on later starts.
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }
            Application.Run(new Form1());
        }
    }
}
