// Stand-in for the add-in's updater (TcatUpdate.exe, started from the add-in's folder by 检查更新):
// asks the update server of the add-in's SysConfig.ini for the newest version, through the
// add-in's own UpdateManager, and says whether it is newer than the add-in's. It installs nothing.
using System;
using System.Windows.Forms;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Vsto;

namespace Valdavia.Stubs.TcatUpdate
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            string text;
            try
            {
                string serverVersion, hostUrl;
                string current = ConfigFactory.SysConfig.Update.CurrVer;
                text = UpdateManager.FindNewVersion(out serverVersion, out hostUrl)
                    ? string.Format("发现新版本 {0}（当前版本 {1}）\n{2}", serverVersion, current, UpdateManager.GetVersionDescription(serverVersion))
                    : string.Format("当前版本 {0} 已是最新版本（服务器版本 {1}）", current, serverVersion);
            }
            catch (Exception ex)
            {
                text = "检查更新失败：" + ex.Message;
            }
            MessageBox.Show(text, "检查更新");
        }
    }
}
