using System;
using System.Diagnostics;
using System.Net;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 通用方法
    /// </summary>
    public static class CommonHelper
    {
        /// <summary>
        /// 类英语语言：true for a language written in words separated by spaces (English, French,
        /// ...), false for Chinese (2052, 1028, 3076, 4100), Japanese (1041), Korean (1042) and Thai (1054).
        /// </summary>
        public static bool IsSimilarEnglishLanguage(this int lanID)
        {
            switch (lanID)
            {
                case 2052:
                case 1028:
                case 3076:
                case 4100:
                case 1041:
                case 1042:
                case 1054:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        public static void OpenRegisteredDefaultBrowser(string url)
        {
            // Mono on Linux no longer opens a URL through Process.Start; xdg-open does.
            if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("xdg-open", url);
            else Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        /// <summary>
        /// 进度换算：done of all mapped into [from, to]; nothing to do counts as finished.
        /// </summary>
        public static int CalcProgress(long done, long all, int from, int to)
        {
            if (all <= 0) return to;
            return from + (int)((to - from) * Math.Min(Math.Max(done, 0), all) / all);
        }

        /// <summary>
        /// 本机名称
        /// </summary>
        public static string getHostIpName()
        {
            return Dns.GetHostName();
        }
    }
}
