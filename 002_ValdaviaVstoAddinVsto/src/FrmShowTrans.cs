using System.Drawing;
using System.Windows.Forms;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// Show翻译成功：tells that the translation was shared.
    /// </summary>
    public class FrmShowTrans : Form
    {
        private ICatLabel lblMessage;
        private ICatButton btnOk;

        /// <summary>
        /// The message is fixed, and Enter presses the one OK button.
        /// </summary>
        public FrmShowTrans()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new ICatLabel();
            this.btnOk = new ICatButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(20, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(240, 40);
            this.lblMessage.Text = "Show翻译成功！您的译文已分享。";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(185, 70);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "确定";
            // 
            // FrmShowTrans
            // 
            this.AcceptButton = this.btnOk;
            this.ClientSize = new Size(280, 110);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmShowTrans";
            this.Text = "Show翻译";
            this.ResumeLayout(false);
        }
    }
}
