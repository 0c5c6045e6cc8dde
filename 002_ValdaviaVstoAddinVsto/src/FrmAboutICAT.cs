using System;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 关于：the add-in's name and version.
    /// </summary>
    public class FrmAboutICAT : Form
    {
        private static FrmAboutICAT _instance;
        private ICatLabel lblName;
        private ICatLabel lblVersion;
        private ICatButton btnOk;

        public FrmAboutICAT()
        {
            InitializeComponent();
            // The version comes from the system config's update info; when that is missing or
            // empty, the assembly version is shown.
            string version = ConfigFactory.SysConfig != null ? ConfigFactory.SysConfig.Update.CurrVer : null;
            this.lblVersion.Text = "版本：" + (string.IsNullOrEmpty(version) ? typeof(FrmAboutICAT).Assembly.GetName().Version.ToString() : version);
        }

        public static FrmAboutICAT Instance
        {
            // A new form is made only after the old one was disposed.
            get { return _instance == null || _instance.IsDisposed ? (_instance = new FrmAboutICAT()) : _instance; }
        }

        private void FrmAboutICAT_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the user only hides the form, so the instance stays usable.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            this.lblName = new ICatLabel();
            this.lblVersion = new ICatLabel();
            this.btnOk = new ICatButton();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
            this.lblName.Location = new Point(20, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(260, 28);
            this.lblName.Text = "iCAT 翻译助手";
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new Point(20, 56);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new Size(260, 20);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(205, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += (s, e) => Hide();
            // 
            // FrmAboutICAT
            // 
            this.ClientSize = new Size(300, 130);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAboutICAT";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "关于iCAT";
            this.FormClosing += new FormClosingEventHandler(this.FrmAboutICAT_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
