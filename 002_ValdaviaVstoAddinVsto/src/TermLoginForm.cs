using System;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 登录：signs in to the desktop client with an account and a password.
    /// </summary>
    public class TermLoginForm : Form
    {
        private ICatLabel lblAccount;
        private ICatLabel lblPassword;
        private ICatTextBox txtAccount;
        private ICatTextBox txtPassword;
        private ICatButton btnLogin;
        private ICatButton btnCancel;

        public TermLoginForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 验证用户：asks for the sign-in again (the client is not signed in, or as another account);
        /// true when a user is signed in afterwards.
        /// </summary>
        public bool ShowByCheckUser()
        {
            // && skips the login-state check when the dialog was cancelled, so Cancel always gives
            // false.
            return ShowDialog() == DialogResult.OK && UserManager.GetLoginState().Result;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the account is trimmed; the password is used exactly as typed.
            string account = txtAccount.Text.Trim();
            string password = txtPassword.Text;
            if (account.Length == 0 || password.Length == 0)
            {
                Msg.ShowInfo("请输入账号和密码！", this);
                return;
            }
            // Any value other than 1 starts the service again before signing in.
            if (PtTermManager.IsPtAlive() != 1)
            {
                PtTermManager.InitPtService();
                PtTermManager.StartService();
                PtTermManager.PeReady();
            }
            // A null or empty result means failure, and the dialog stays open for another try.
            if (string.IsNullOrEmpty(PtTermManager.LoginPt(account, password)))
            {
                Msg.ShowInfo("账号或密码错误，登录失败！", this);
                return;
            }
            // The result is not used here; ShowByCheckUser calls it again after the dialog closes.
            UserManager.GetLoginState();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lblAccount = new ICatLabel();
            this.lblPassword = new ICatLabel();
            this.txtAccount = new ICatTextBox();
            this.txtPassword = new ICatTextBox();
            this.btnLogin = new ICatButton();
            this.btnCancel = new ICatButton();
            this.SuspendLayout();
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new Point(20, 22);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new Size(50, 20);
            this.lblAccount.Text = "账号：";
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new Point(20, 56);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(50, 20);
            this.lblPassword.Text = "密码：";
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new Point(76, 20);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new Size(190, 21);
            this.txtAccount.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(76, 54);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(190, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new Point(100, 92);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(75, 25);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(191, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            // 
            // TermLoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(290, 134);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TermLoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录火云译客";
            this.ResumeLayout(false);
        }
    }
}
