using System;
using System.Diagnostics;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 进程：starts and ends programs. Under Mono a .exe is started through mono.
    /// </summary>
    public static class ExeHelper
    {
        public static void ShellExec(string fileName, string arguments)
        {
            ShellExec(fileName, arguments, false, false);
        }

        /// <summary>
        /// Starts fileName with arguments; hidden: no window; wait: returns when it has ended.
        /// </summary>
        public static void ShellExec(string fileName, string arguments, bool hidden, bool wait)
        {
            ProcessStartInfo info;
            if (Type.GetType("Mono.Runtime") != null && fileName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                info = new ProcessStartInfo("mono", "\"" + fileName + "\" " + arguments) { UseShellExecute = false };
            }
            else
            {
                info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = true };
            }
            if (hidden)
            {
                info.WindowStyle = ProcessWindowStyle.Hidden;
                info.CreateNoWindow = true;
            }
            using (Process process = Process.Start(info))
            {
                if (wait && process != null) process.WaitForExit();
            }
        }

        /// <summary>
        /// Ends every process whose name (without .exe) is processName.
        /// </summary>
        public static void KillExe(string processName)
        {
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                try
                {
                    process.Kill();
                }
                catch (InvalidOperationException)
                {
                    // already ended
                }
            }
        }
    }
}
