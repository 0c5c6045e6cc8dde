/*
 * Decides whether the term and corpus features may be used, and tells the user why when they may
 * not. Check tests the client version first, then the start count, then a status code from
 * PtTermManager.PtIsWorked; a not-logged-in code opens a login dialog.
 */
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.Framework.Utility;
using System.Windows.Forms;
using Valdavia.VstoAddin.Service;
using Valdavia.Framework.Log;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Vsto
{
    public static class PtChecker
    {
        public static bool Check()
        {
            // A wrong client version stops here, before any start or login check.
            if (!PtTermManager.CheckVersion())
            {
                Msg.ShowInfo("您安装的火云译客客户端版本不正确\n请重新安装iCAT或从以下地址下载火云译客并安装\ndownload.example");
                return false;

            }
            // More than two recorded start attempts is treated as a failed start.
            if (PtTermManager.startCount > 2)
            {
                Msg.ShowInfo("您的火云译客客户端无法正常启动，暂无法使用术语语料功能");
                return false;
            }
            int checkTmp = PtTermManager.PtIsWorked();
            if (checkTmp == -2)//not login
            {
                DialogResult dr = default(DialogResult);
                // A shared login form is reused when one exists; otherwise a fresh TermLoginForm
                // is shown.
                if (Globals.LoginForm == null)
                {
                    dr = new TermLoginForm().ShowDialog();
                }
                else
                {
                    dr = Globals.LoginForm.ShowDialog();
                }
                if (dr == DialogResult.Cancel)
                {
                    return false;
                }
                // After a non-cancelled login the outcome is the awaited login state, blocking
                // until it is known.
                return UserManager.GetLoginState().Result;

            }
            else if (checkTmp == 0)
            {
                return true;
            }
            else if (checkTmp == -1)
            {
                Msg.ShowInfo("您的火云译客客户端无法正常启动，暂无法使用术语语料功能!");
                return false;
            }
            // Any status code other than -2, 0 or -1 refuses without a message.
            return false;
        }
    }
}
