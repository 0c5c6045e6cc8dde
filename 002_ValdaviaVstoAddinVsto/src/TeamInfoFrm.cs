using System.Drawing;
using System.Windows.Forms;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 团队信息：the team the document is translated for, and its leader.
    /// </summary>
    public class TeamInfoFrm : Form
    {
        private ICatLabel lblTeam;
        private ICatLabel lblLeader;
        private ICatButton btnOk;

        /// <summary>
        /// The names are shown after their labels; a null name leaves only the label.
        /// </summary>
        public TeamInfoFrm(string teamName, string teamLeaderName)
        {
            InitializeComponent();
            this.lblTeam.Text = "团队：" + teamName;
            this.lblLeader.Text = "组长：" + teamLeaderName;
        }

        private void InitializeComponent()
        {
            this.lblTeam = new ICatLabel();
            this.lblLeader = new ICatLabel();
            this.btnOk = new ICatButton();
            this.SuspendLayout();
            // 
            // lblTeam
            // 
            this.lblTeam.Location = new Point(20, 20);
            this.lblTeam.Name = "lblTeam";
            this.lblTeam.Size = new Size(250, 20);
            // 
            // lblLeader
            // 
            this.lblLeader.Location = new Point(20, 48);
            this.lblLeader.Name = "lblLeader";
            this.lblLeader.Size = new Size(250, 20);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(195, 82);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "确定";
            // 
            // TeamInfoFrm
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(290, 120);
            this.Controls.Add(this.lblTeam);
            this.Controls.Add(this.lblLeader);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TeamInfoFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "团队协作";
            this.ResumeLayout(false);
        }
    }
}
