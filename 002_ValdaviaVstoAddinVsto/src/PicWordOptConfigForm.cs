using System;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 翻译窗口设置：whether "next" skips translated sentences, the key that saves and goes to the
    /// next sentence (Enter or Ctrl+Enter) and the error check of the window; saved to SysConfig.ini.
    /// </summary>
    public class PicWordOptConfigForm : Form
    {
        private ICatCheckBox ckbSkipTranslated;
        private ICatCheckBox ckbCheckError;
        private ICatRadioButton rbtnEnter;
        private ICatRadioButton rbtnCtrlEnter;
        private ICatButton btnOk;
        private ICatButton btnCancel;

        public PicWordOptConfigForm()
        {
            InitializeComponent();
        }

        public void ShowWin()
        {
            SystemConfigData config = ConfigFactory.SysConfig;
            ckbSkipTranslated.Checked = config.IsSkipTranslated;
            ckbCheckError.Checked = config.PicWordOption.AllowCheckError;
            // A type other than 0 or 1 leaves both buttons unchecked, and saving then stores 0
            // (Enter).
            rbtnEnter.Checked = config.PicWordOption.NextSentKeyboardShortcutType == 0;
            rbtnCtrlEnter.Checked = config.PicWordOption.NextSentKeyboardShortcutType == 1;
            // The dialog is modal and owned by the Office window.
            ShowDialog(Globals.ThisWin32Window);
        }

        /// <summary>保存：the choices into the system config and SysConfig.ini, and into the open translation window.</summary>
        public void SaveOption()
        {
            // The form edits a clone, so settings this form does not show are saved unchanged.
            SystemConfigData config = SystemConfigManager.Instance.GetCloneSystemConfig();
            config.IsSkipTranslated = ckbSkipTranslated.Checked;
            config.PicWordOption.AllowCheckError = ckbCheckError.Checked;
            // 1 means Ctrl+Enter and 0 means Enter, the same values ShowWin reads.
            config.PicWordOption.NextSentKeyboardShortcutType = rbtnCtrlEnter.Checked ? 1 : 0;
            SystemConfigManager.Instance.SaveConfig(config);
            // An open translation window takes the new key at once; when none is open, only the
            // setting is saved.
            if (Globals.PicWord != null)
            {
                Globals.PicWord.KeyShort = rbtnCtrlEnter.Checked ? KeyboardShortcuts.CtrlEnterKey : KeyboardShortcuts.EnterKey;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SaveOption();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.ckbSkipTranslated = new ICatCheckBox();
            this.ckbCheckError = new ICatCheckBox();
            this.rbtnEnter = new ICatRadioButton();
            this.rbtnCtrlEnter = new ICatRadioButton();
            this.btnOk = new ICatButton();
            this.btnCancel = new ICatButton();
            this.SuspendLayout();
            // 
            // ckbSkipTranslated
            // 
            this.ckbSkipTranslated.Location = new Point(16, 14);
            this.ckbSkipTranslated.Size = new Size(240, 22);
            this.ckbSkipTranslated.Text = "下一句时跳过已翻译的句子";
            // 
            // ckbCheckError
            // 
            this.ckbCheckError.Location = new Point(16, 40);
            this.ckbCheckError.Size = new Size(240, 22);
            this.ckbCheckError.Text = "保存时检查错误";
            // 
            // rbtnEnter
            // 
            this.rbtnEnter.Location = new Point(16, 70);
            this.rbtnEnter.Size = new Size(240, 22);
            this.rbtnEnter.Text = "Enter 保存并下一句";
            // 
            // rbtnCtrlEnter
            // 
            this.rbtnCtrlEnter.Location = new Point(16, 96);
            this.rbtnCtrlEnter.Size = new Size(240, 22);
            this.rbtnCtrlEnter.Text = "Ctrl+Enter 保存并下一句";
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(100, 130);
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(181, 130);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            // 
            // PicWordOptConfigForm
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(272, 168);
            this.Controls.Add(this.ckbSkipTranslated);
            this.Controls.Add(this.ckbCheckError);
            this.Controls.Add(this.rbtnEnter);
            this.Controls.Add(this.rbtnCtrlEnter);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PicWordOptConfigForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "翻译窗口设置";
            this.ResumeLayout(false);
        }
    }
}
