/*
 * Keeps a single running copy: startup quits when another process shares this one's name.
 */
using System.Diagnostics;
using System.Windows;

namespace PaperNotes.WPF
{
    public partial class App : Application
    {
        protected override void OnExit(ExitEventArgs e)
        {
            Trace.WriteLine("程序退出");
            base.OnExit(e);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            string currentProcessName = Process.GetCurrentProcess().ProcessName;
            // The count includes this process, so more than one means another copy is already
            // running.
            if (Process.GetProcessesByName(currentProcessName).Length > 1)
            {
                Application.Current.Shutdown();
                return;
            }
            base.OnStartup(e);
        }
    }
}
