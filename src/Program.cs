using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace payloadSDK_C__
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The UI thread starts in the saved language; the panels read the same setting.
            CultureInfo culture = new CultureInfo(Properties.Settings.Default.UserLanguage);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
