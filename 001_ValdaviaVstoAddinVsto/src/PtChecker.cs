/*
 * Decides whether the term and corpus features may be used, returning true only after every check
 * passes. The checks run in a fixed order: client version, then a start count above 2, then the
 * service state from PtIsWorked. A state of 0 passes. A state of -2 opens a login dialog and uses
 * the resulting login state. Any other state returns false.
 */
namespace Valdavia.VstoAddin.Vsto
{
    using System.Windows.Forms;
    using Valdavia.Common.Service;
    using Valdavia.Framework.Controls;
    using Valdavia.Framework.Log;
    using Valdavia.VstoAddin.Vsto;

    public static class PtChecker
    {
        public static bool Check()
        {
            if (!PtTermManager.CheckVersion())
            {
                Msg.ShowInfo("您安装的火云译客客户端版本不正确\n请重新安装iCAT或从以下地址下载火云译客并安装\nterm.example");
                return false;
            }
            if (PtTermManager.startCount > 2)
            {
                Msg.ShowInfo("您的火云译客客户端无法正常启动，暂无法使用术语语料功能");
                return false;
            }
            int res = PtTermManager.PtIsWorked();
            if (res == -2)
            {
                // The form already stored in Globals.LoginForm is reused when set; otherwise a new
                // TermLoginForm is shown.
                DialogResult dlgsult = DialogResult.None;
                if (Globals.LoginForm == null)
                {
                    dlgsult = new TermLoginForm().ShowDialog();
                }
                else
                {
                    dlgsult = Globals.LoginForm.ShowDialog();
                }
                if (dlgsult == DialogResult.Cancel)
                {
                    return false;
                }
                // Any result other than Cancel defers to the login state reported by UserManager.
                return UserManager.GetLoginState().Result;
            }
            else if (res == 0)
            {
                return true;
            }
            else if (res == -1)
            {
                Msg.ShowInfo("您的火云译客客户端无法正常启动，暂无法使用术语语料功能!");
                return false;
            }
            // Codes other than -2, 0 and -1 also fail, without a message.
            return false;
        }
    }
}
