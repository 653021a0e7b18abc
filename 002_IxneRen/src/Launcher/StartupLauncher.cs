/*
 * Tells the user the program is exiting, starts the process named by AppMaintenance.CompanySuffix,
 * then kills the current process.
 */
using System.Windows.Forms;

using Newtonsoft.Json;
using System.Diagnostics;
using IxneRen;
using StartupMaintenance;
namespace Launcher
{
    class StartupLauncher
    {
        public static void RunStartup()
        {
            MessageBox.Show("正常退出，如果失败可以关闭本程序，重新运行。", "提示");
            Process.Start(AppMaintenance.CompanySuffix);
            AppMaintenance.KillCurrentProcess();
        }
    }
}
