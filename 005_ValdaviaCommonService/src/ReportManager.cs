using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 统计数据管理类
    /// </summary>
    public static class ReportManager
    {
        /// <summary>
        /// 模糊语种切换计数
        /// </summary>
        public static int TranslateCount { get; set; }

        /// <summary>
        /// 发送数据统计
        /// </summary>
        /// <param name="opType"></param>
        /// <param name="userName"></param>
        /// <param name="userID"></param>
        /// <param name="iCATVersion"></param>
        /// <param name="fileName"></param>
        public static void SendReport(string opType, string userName, string userID, string iCATVersion, string fileName)
        {
            string serverUrl = GetPeServerUrl();
            if (serverUrl == string.Empty)
            {
                return;
            }
            serverUrl = string.Format("http://{0}/api/statistics/?", serverUrl);
            string param = "";

            switch (opType)
            {
                case "0":
                    param = GetStartReportParam(userName, userID, iCATVersion, fileName);
                    break;

                case "1":
                    param = GetTranslateReportParam(userName, userID, iCATVersion, fileName);
                    break;

                case "2":
                    param = GetCloseReportParam(userName, userID, iCATVersion, fileName);
                    break;
            }
            if (param == string.Empty)
            {
                return;
            }
            SendData sendData = new SendData();
            sendData.Url = serverUrl;
            sendData.Param = param;
            Thread thread = new Thread(new ParameterizedThreadStart(SendReportData));
            thread.IsBackground = true;
            thread.Start(sendData);
        }

        /// <summary>
        /// 发送统计数据
        /// </summary>
        /// <param name="param"></param>
        private static void SendReportData(object param)
        {
            SendData sendData = param as SendData;
            if (sendData == null)
            {
                return;
            }
            HttpWeb.PostRecordMessage(sendData.Url, sendData.Param);
        }

        /// <summary>
        /// 启动统计参数
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userID"></param>
        /// <param name="iCATVersion"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static string GetStartReportParam(string username, string userID, string iCATVersion, string fileName)
        {
            const string opType = "icat_Start";
            ICATReportData reportData = new ICATReportData();
            reportData.OperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            reportData.OperateValue = "1";
            reportData.Remark = fileName;
            reportData.Version = iCATVersion;
            string reportValue = JsonConvert.SerializeObject(reportData);
            string param = string.Format("ver={0}&token={1}&user={2}&user_id={3}&type={4}&remark={5}", GetPeVersion(), GetClientID(), username, userID, opType, reportValue);
            return param;
        }

        /// <summary>
        /// 关闭统计参数
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userID"></param>
        /// <param name="iCATVersion"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static string GetCloseReportParam(string username, string userID, string iCATVersion, string fileName)
        {
            const string opType = "icat_Close";
            ICATReportData reportData = new ICATReportData();
            reportData.OperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            reportData.OperateValue = "1";
            reportData.Remark = fileName;
            reportData.Version = iCATVersion;
            string reportValue = JsonConvert.SerializeObject(reportData);
            string param = string.Format("ver={0}&token={1}&user={2}&user_id={3}&type={4}&remark={5}", GetPeVersion(), GetClientID(), username, userID, opType, reportValue);
            return param;
        }

        /// <summary>
        /// 切换统计参数
        /// </summary>
        /// <param name="username"></param>
        /// <param name="userID"></param>
        /// <param name="iCATVersion"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static string GetTranslateReportParam(string username, string userID, string iCATVersion, string fileName)
        {
            const string opType = "icat_TranslateCount";
            ICATReportData reportData = new ICATReportData();
            reportData.OperateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            reportData.OperateValue = TranslateCount.ToString();
            reportData.Remark = fileName;
            reportData.Version = iCATVersion;
            TranslateCount = 0;
            string reportValue = JsonConvert.SerializeObject(reportData);
            string param = string.Format("ver={0}&token={1}&user={2}&user_id={3}&type={4}&remark={5}", GetPeVersion(), GetClientID(), username, userID, opType, reportValue);
            return param;
        }

        private static string GetPeVersion()
        {
            string peVersion = "";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Pitaya\\" + "sys.ini";
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                IniFile file = new IniFile(fileInfo.FullName);
                peVersion = file.IniReadValue("Client", "Version");
                if (peVersion == null)
                    peVersion = "";
            }
            return peVersion;
        }

        private static string GetPeServerUrl()
        {
            string serverUrl = "";
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Pitaya\\" + "sys.ini";
            FileInfo fileInfo = new FileInfo(path);
            if (fileInfo.Exists)
            {
                IniFile file = new IniFile(fileInfo.FullName);
                serverUrl = file.IniReadValue("Server", "UPDATER_SERVER_HOST");
                if (serverUrl == null)
                {
                    serverUrl = "";
                }
            }
            return serverUrl;
        }

         private static string GetClientID()
         {
             string clientID = "";
             string path = @"SOFTWARE\TermClient";
             string name = "ClientID";
             clientID = getValueRegEdit(path,name);
             if (clientID == string.Empty)
             {
                 path = @"SOFTWARE\Wow6432Node\TermClient";
                 name = "ClientID";
                 clientID = getValueRegEdit(path, name);
             }
             return clientID;
         }

        public static string getValueRegEdit(string path,string name)
        {
            string str;
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;
                RegistryKey registryKey = localMachine.OpenSubKey(path);
                str = registryKey.GetValue(name).ToString();
            }
            catch (Exception)
            {
                return "";
            }
            return str;
        }
    }
}
