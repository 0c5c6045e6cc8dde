/*
 * Extends the framework log helper with info-level dumps of cloud library selection states and
 * with a statistics record written through the framework's LogWeb logger. The WebLog overloads
 * chain from fewest to most arguments, adding the calling assembly's name and, when none is given,
 * the current product version from the system configuration before building one pipe-delimited
 * line.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using System.Reflection;
using System;
using System.Text;
using Valdavia.Common.Data;
using Valdavia.Framework.Log;

namespace Valdavia.Common.Service
{

    /// <summary>
    /// 日志帮助类
    /// </summary>
    public class LogHelper : Valdavia.Framework.Log.LogHelper
    {
        /// <summary>
        /// 记录云库状态
        /// </summary>
        /// <param name="msg">前缀字符串</param>
        /// <param name="cloudLibs">云库列表</param>
        public static void LogCloudTermCheckedList(string msg, List<CloudTermChecked> cloudLibs)
        {
            try
            {
                // Null and empty lists both log a fixed empty marker after the prefix; otherwise
                // each library takes one "name [id] - checked flag" line after a leading line
                // break. Any exception while formatting or logging is swallowed.
                if (cloudLibs != null && cloudLibs.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine();
                    foreach (var item in cloudLibs)
                    {
                        sb.AppendFormat("{0} [{1}] - checked {2}\n", item.LibraryName, item.LibraryId, item.IsChecked);
                    }
                    InfoLog(msg + ": " + sb.ToString());
                }
                else
                {
                    InfoLog(msg + ": " + "为空");
                }
            }
            catch { }
        }

        /// <summary>
        /// 记录云库状态
        /// </summary>
        /// <param name="msg">前缀字符串</param>
        /// <param name="cloudLib">云库</param>
        public static void LogCloudTermChecked(string msg, CloudTermChecked cloudLib)
        {
            try
            {
                // A null library logs the same fixed empty marker instead of a formatted line.
                if (cloudLib != null)
                {
                    string strLog = string.Format("{0} [{1}] - checked {2}\n", cloudLib.LibraryName, cloudLib.LibraryId, cloudLib.IsChecked);
                    InfoLog(msg + ": " + strLog);
                }
                else
                {
                    InfoLog(msg + ": " + "为空");
                }
            }
            catch { }
        }


        /// <summary>
        /// 记录段句范围
        /// </summary>
        /// <param name="msg">描述</param>
        /// <param name="listSentences"></param>
        public static void LogSentences(string msg, List<Range> listSentences)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (var item in listSentences)
                {
                    sb.AppendFormat("({0},{1})-{2}\n", item.Start, item.End, item.Text);
                }
            }
            catch
            {
            }
        }        

        /// <summary>
        /// 记录重要日志及日志统计日志
        /// </summary>
        /// <param name="pt"></param>
        public static void WebLog(Valdavia.Framework.ProgramType pt)
        {
            WebLog(pt, "", "");
        }

        /// <summary>
        /// 记录重要日志及日志统计日志
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="productVersion"></param>
        public static void WebLog(Valdavia.Framework.ProgramType pt, string productVersion, string officeVersion)
        {
            // GetCallingAssembly yields the assembly whose code called this overload, and its full
            // name becomes the code field of the record.
            WebLog(pt, productVersion, officeVersion, Assembly.GetCallingAssembly().FullName);
        }

        /// <summary>
        /// 记录重要日志及日志统计日志
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="productVersion"></param>
        public static void WebLog(Valdavia.Framework.ProgramType pt, string productVersion, string officeVersion, string code)
        {
            // The configured current version is used only when none was passed and configuration
            // loading reported no error; otherwise the field keeps the value passed in.
            if (string.IsNullOrEmpty(productVersion))
            {
                if (!SystemConfigManager.Instance.InitError)
                {
                    productVersion = SystemConfigManager.Instance.SystemConfig.Update.CurrVer;
                }
            }
            // The record is built only when LogWeb has Error enabled, since it is written at that
            // level.
            if (Valdavia.Framework.Log.LogHelper.LogWeb.IsErrorEnabled)
            {
                string fromLang = string.Empty;
                string toLang = string.Empty;
                // Without a document configuration both language names stay empty.
                if (ConfigFactory.DocumentConfig != null)
                {
                    fromLang = LanguageTypeTurner.GetLangName(ConfigFactory.DocumentConfig.SrcLanID);
                    toLang = LanguageTypeTurner.GetLangName(ConfigFactory.DocumentConfig.TarLanID);
                }

                // The leading 1 marks the record type; then come user name, an empty field, local
                // time, the numeric program type, code, product version, CLR version, OS version,
                // Office version, a constant 1, source and target language names, and the machine
                // code hash. Values are not escaped, so a pipe inside any of them shifts every
                // later field.
                string str = string.Format("1|{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}", ConfigEnvironment.GetUserName(),
                    "", DateTime.Now.ToString(), (int)pt, code, productVersion, Environment.Version.ToString(),
                    Environment.OSVersion.VersionString,
                    officeVersion, 1,fromLang,toLang,Valdavia.Framework.Utility.MachineCode.CurrentMachineCode.Hash);
                Valdavia.Framework.Log.LogHelper.LogWeb.Error(str);
            }
        }
    }
}
