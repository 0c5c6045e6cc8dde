using System;
using Newtonsoft.Json.Linq;
using Valdavia.Common.Service;
using Valdavia.Framework.Utility;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 更新：asks the update server ([Update] UpdateHostUrl of SysConfig.ini) for the newest version.
    /// </summary>
    public static class UpdateManager
    {
        private static string HostUrl
        {
            get { return new IniFile(ConfigEnvironment.WorkPath + "SysConfig.ini").IniReadValue("Update", "UpdateHostUrl"); }
        }

        /// <summary>True when the server's version is newer than the add-in's (SysConfig [Update] CurrVer).</summary>
        public static bool FindNewVersion(out string serverVersion, out string hostUrl)
        {
            hostUrl = HostUrl;
            JObject latest = JObject.Parse(HttpWeb.GetMessage(hostUrl + "api/update/latest"));
            serverVersion = (string)latest["version"] ?? string.Empty;
            Version server, current;
            return Version.TryParse(serverVersion, out server)
                && Version.TryParse(ConfigFactory.SysConfig.Update.CurrVer, out current)
                && server > current;
        }

        /// <summary>What the version brings, as the server describes it.</summary>
        public static string GetVersionDescription(string serverVersion)
        {
            return HttpWeb.GetMessage(HostUrl + "api/update/description?version=" + Uri.EscapeDataString(serverVersion));
        }
    }
}
