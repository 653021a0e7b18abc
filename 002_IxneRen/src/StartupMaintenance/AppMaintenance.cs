using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace StartupMaintenance
{
    /// <summary>
    /// The running program: its folder, its settings file, the list of books, and the process.
    /// Paths are built by appending string-table fragments to StartupPath, so it ends with a
    /// separator.
    /// </summary>
    class AppMaintenance
    {
        public static string StartupPath = Application.StartupPath + Path.DirectorySeparatorChar;

        /// <summary>
        /// The program's settings file, opened at start.
        /// </summary>
        public static DatabaseAccess.SettingsStore Worker;

        /// <summary>
        /// The books found in the program's folder.
        /// </summary>
        public static SettingsLoader.SettingsStore Installer;

        /// <summary>
        /// The program's executable, started again by a restart.
        /// </summary>
        public static string CompanySuffix = Application.ExecutablePath;

        /// <summary>
        /// The WeChat client of the messages window.
        /// </summary>
        public static object WxClient = new Integration.WxApi();

        public static void KillCurrentProcess()
        {
            Process.GetCurrentProcess().Kill();
        }
    }
}
