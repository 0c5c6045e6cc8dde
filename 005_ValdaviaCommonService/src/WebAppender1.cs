/*
 * Reports exceptions from log events to a remote logging endpoint as form-encoded posts. Append
 * does nothing in this override; when PostStrToServer receives an array of events, each one
 * carrying an exception is sent separately and the rest are skipped.
 */
using log4net.Appender;
using Valdavia.Framework;
using Valdavia.Framework.Log;
using log4net.Core;
using System.Text;
using System.Net;
using Valdavia.Common.Data;
using System;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    public class WebAppender1 : MemAppender
    {
        protected override void Append(LoggingEvent loggingEvent)
        {
        }

        protected override void PostStrToServer(LoggingEvent[] logList)
        {
            foreach (var item in logList)
            {
                if (item.ExceptionObject != null)
                {
                    SendExceptionRecord(item.ExceptionObject);
                }
            }
        }

        public void SendExceptionRecord(Exception e)
        {
            try
            {
                // Exception text and message are URL-encoded before JSON serialization; Office and
                // program versions stay empty and the program ID is 0. Any failure while building
                // or posting is swallowed.
                ExceptionRecordParam ex = new ExceptionRecordParam();
                ex.EInfo = e.ToString().UrlEncodeString();
                ex.EType = e.Message.UrlEncodeString();
                ex.frameworkVersion = GetFramework();
                ex.osVersion = GetOsVersion();
                ex.officeVersion = "";
                ex.programID = 0;
                ex.programVersion = "";
                ex.userName = GetUserName();
                // The body has the form method=exceptionrecord&data=<json>, matching the
                // form-encoded content type set when posting.
                string strData = string.Format("method=exceptionrecord&data={0}", Valdavia.Framework.JsonHelper.ToJSON(ex));

                PostStrToServer(strData, "http://logs.example/log.php");
            }
            catch { }
        }

        private void PostStrToServer(string content, string url)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Headers[HttpRequestHeader.ContentType] = @"application/x-www-form-urlencoded"; //采取POST方式必须加的header 
                wc.Encoding = Encoding.UTF8;
                // The upload is only started asynchronously and not awaited, so no response or
                // error reaches the caller.
                wc.UploadStringAsync(new Uri(url), content);
            }
        }

        /// <summary>
        /// 得到操作系统版本
        /// </summary>
        /// <returns></returns>
        static private string GetOsVersion()
        {
            return Environment.OSVersion.VersionString;
        }

        static private string GetFramework()
        {
            return Environment.Version.ToString();
        }

        /// <summary>
        /// 得到用户名称，本地名称，若无则为空
        /// </summary>
        /// <returns></returns>
        static public string GetUserName()
        {
            //创建ini文件路径
            string wordver = ConfigEnvironment.WorkPath + "SysConfig.ini";

            IniFile ini = new IniFile(wordver);

            // The name comes from the UserName key of the TCloudTerm section in SysConfig.ini
            // under the work path.
            return ini.IniReadValue("TCloudTerm", "UserName");
        }
    }
}
