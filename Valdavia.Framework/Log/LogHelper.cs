using System;
using System.IO;
using log4net;
using log4net.Config;

namespace Valdavia.Framework.Log
{
    /// <summary>
    /// 日志：writes through log4net, configured from log4net.config beside this assembly (the
    /// add-in's folder); the log files go to its Log folder.
    /// </summary>
    public class LogHelper
    {
        private static readonly ILog logInfo;
        private static readonly ILog logError;
        private static readonly ILog logDebug;
        private static readonly ILog logWeb;

        static LogHelper()
        {
            // The trailing separator lets file and folder names be appended directly.
            string dir = Path.GetDirectoryName(typeof(LogHelper).Assembly.Location) + Path.DirectorySeparatorChar;
            // Set before the config is read, so appender paths that use the LogPath property see
            // it.
            GlobalContext.Properties["LogPath"] = dir + "Log" + Path.DirectorySeparatorChar;
            FileInfo config = new FileInfo(dir + "log4net.config");
            // Without the file no appenders are set up, so nothing is written.
            if (config.Exists)
            {
                // Watching reloads the config when the file changes, without restarting the host.
                XmlConfigurator.ConfigureAndWatch(config);
            }
            // Four named loggers; the config decides the level and the appenders of each.
            logInfo = LogManager.GetLogger("LogInfo");
            logError = LogManager.GetLogger("LogError");
            logDebug = LogManager.GetLogger("LogDebug");
            logWeb = LogManager.GetLogger("LogWeb");
        }

        /// <summary>
        /// 使用记录与错误上报的日志（its appenders send to the web）
        /// </summary>
        public static ILog LogWeb
        {
            get { return logWeb; }
        }

        public static void InfoLog(string info)
        {
            if (logInfo.IsInfoEnabled) logInfo.Info(info);
        }

        public static void DebugLog(string info)
        {
            if (logDebug.IsDebugEnabled) logDebug.Debug(info);
        }

        public static void DebugLog(string info, Exception ex)
        {
            if (logDebug.IsDebugEnabled) logDebug.Debug(info, ex);
        }

        public static void ErrorLog(Exception ex)
        {
            // A null exception logs an empty message.
            ErrorLog(ex == null ? "" : ex.Message, ex);
        }

        public static void ErrorLog(string info, Exception ex)
        {
            if (logError.IsErrorEnabled) logError.Error(info, ex);
        }

        public static void WarningLog(string info, Exception ex)
        {
            // Warnings go to the error logger, so its configured level decides whether they
            // appear.
            if (logError.IsWarnEnabled) logError.Warn(info, ex);
        }

        /// <summary>调试跟踪：a message of the tracing the code does while it runs.</summary>
        public static void TestMsg(string info)
        {
            DebugLog(info);
        }

        public static void TestMsg(Exception ex)
        {
            DebugLog(ex == null ? "" : ex.Message, ex);
        }

        public static void TestEnterMethod(string method)
        {
            DebugLog("Enter " + method);
        }

        public static void TestExitMethod(string method)
        {
            DebugLog("Exit " + method);
        }

        /// <summary>
        /// 记录书签：its name and the span of its range.
        /// </summary>
        public static void LogBookmark(string info, object bookmark)
        {
            // The bookmark is read late-bound, so it must have Name and Range.Start/End; a missing
            // member throws at run time.
            if (!logDebug.IsDebugEnabled || bookmark == null) return;
            dynamic bm = bookmark;
            logDebug.Debug(string.Format("{0} {1} ({2},{3})", info, bm.Name, bm.Range.Start, bm.Range.End));
        }
    }
}
