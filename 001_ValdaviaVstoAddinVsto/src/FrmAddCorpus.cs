/*
 * Dialog that adds one source sentence and its translation to the document's checked primary
 * corpus library. On load it shows the document's source and target language names, and a caller
 * can prefill both boxes with SetSrcTar. OK rejects empty input, then calls
 * PtTermManager.AddSentenceData and closes, except when the add reports -1, which leads to the
 * login check and leaves the dialog open.
 */
namespace Valdavia.VstoAddin.Vsto
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Valdavia.Common.Data;
    using Valdavia.Common.Service;
    using Valdavia.Framework.Controls;

    public class FrmAddCorpus : ICatWindowEx
    {
        private IContainer components = null;
        private ICatLabel iCatLabel1;
        private ICatLabel iCatLabel2;
        private ICatLabel iCatLabel3;
        private ICatButtonEx btnOk;
        private ICatLabel lblLanText;
        private ICatTextBox tbSrc;
        private ICatTextBox tbTar;

        public FrmAddCorpus()
        {
            this.InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string text = this.tbSrc.Text;
            string str2 = this.tbTar.Text;
            // Trimming before the check means input made only of whitespace counts as empty.
            if (string.IsNullOrEmpty(text.Trim()))
            {
                Msg.ShowError("原文不能为空！", Globals.ThisWin32Window);
            }
            else if (string.IsNullOrEmpty(str2.Trim()))
            {
                Msg.ShowError("译文不能为空！", Globals.ThisWin32Window);
            }
            else
            {
                try
                {
                    // Both texts are sent trimmed. The cast needs PrimaryCorpusChecked to hold a
                    // TermLibrary; a failed cast, like any other exception here, lands in the
                    // catch and is reported as a failed add.
                    int ret = PtTermManager.AddSentenceData(((TermLibrary)ConfigFactory.DocumentConfig.PrimaryCorpusChecked).LibraryId, text.Trim(), str2.Trim());
                    // -1 is treated as "client not logged in": if ShowByCheckUser returns true
                    // nothing more is shown, otherwise an info message asks the user to check the
                    // client login.
                    if (ret == -1)
                    {
                        TermLoginForm form = new TermLoginForm();
                        bool nNotify = form.ShowByCheckUser();
                        if (nNotify == true)
                        {
                            return;
                        }
                        Msg.ShowInfo("请检查您的火云译客客户端是否登录。", Globals.ThisWin32Window);
                        return;
                    }
                    Msg.ShowInfo("语料添加成功！", Globals.ThisWin32Window);
                }
                catch
                {
                    Msg.ShowInfo("语料添加失败！", Globals.ThisWin32Window);
                }
                // Reached after success or after the catch, but not on the -1 path, whose returns
                // skip Close.
                base.Close();
            }
        }

        public void SetSrcTar(string sText, string tText)
        {
            this.tbSrc.Text = sText;
            this.tbTar.Text = tText;
        }

        private void FrmAddCorpus_Load(object sender, EventArgs e)
        {
            DocumentConfigBase docConfig = Globals.DocmentObj.DocConfig;
            string lanTextFromID = SystemConfigManager.Instance.GetLanTextFromID(docConfig.SrcLanID);
            string str2 = SystemConfigManager.Instance.GetLanTextFromID(docConfig.TarLanID);
            // Shown as "source -> target", using names looked up from the document's language IDs.
            this.lblLanText.Text = lanTextFromID + " -> " + str2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAddCorpus));
            this.iCatLabel1 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel2 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel3 = new Valdavia.Framework.Controls.ICatLabel();
            this.btnOk = new Valdavia.Framework.Controls.ICatButtonEx();
            this.lblLanText = new Valdavia.Framework.Controls.ICatLabel();
            this.tbSrc = new Valdavia.Framework.Controls.ICatTextBox();
            this.tbTar = new Valdavia.Framework.Controls.ICatTextBox();
            base.pnlBorder.SuspendLayout();
            base.pnlContent.SuspendLayout();
            base.SuspendLayout();
            base.pnlBorder.Size = new System.Drawing.Size(298, 148);
            base.pnlContent.Controls.Add(this.tbTar);
            base.pnlContent.Controls.Add(this.tbSrc);
            base.pnlContent.Controls.Add(this.lblLanText);
            base.pnlContent.Controls.Add(this.iCatLabel3);
            base.pnlContent.Controls.Add(this.iCatLabel2);
            base.pnlContent.Controls.Add(this.iCatLabel1);
            base.pnlContent.Controls.Add(this.btnOk);
            base.pnlContent.Size = new System.Drawing.Size(278, 138);
            this.iCatLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel1.Location = new System.Drawing.Point(25, 12);
            this.iCatLabel1.Name = "iCatLabel1";
            this.iCatLabel1.Size = new System.Drawing.Size(75, 23);
            this.iCatLabel1.TabIndex = 0;
            this.iCatLabel1.Text = "语种：";
            this.iCatLabel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel2.Location = new System.Drawing.Point(25, 45);
            this.iCatLabel2.Name = "iCatLabel2";
            this.iCatLabel2.Size = new System.Drawing.Size(75, 23);
            this.iCatLabel2.TabIndex = 0;
            this.iCatLabel2.Text = "原文：";
            this.iCatLabel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel3.Location = new System.Drawing.Point(25, 78);
            this.iCatLabel3.Name = "iCatLabel3";
            this.iCatLabel3.Size = new System.Drawing.Size(75, 23);
            this.iCatLabel3.TabIndex = 0;
            this.iCatLabel3.Text = "译文：";
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.Link;
            this.btnOk.AlwaysShowBorder = true;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnOk.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(108)))));
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(215)))), ((int)(((byte)(217)))));
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Location = new System.Drawing.Point(197, 110);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.lblLanText.AutoSize = true;
            this.lblLanText.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLanText.Location = new System.Drawing.Point(109, 14);
            this.lblLanText.Name = "lblLanText";
            this.lblLanText.Size = new System.Drawing.Size(95, 20);
            this.lblLanText.TabIndex = 2;
            this.lblLanText.Text = "简体中文->英文";
            this.tbSrc.Border.Class = "TextBoxBorder";
            this.tbSrc.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSrc.Location = new System.Drawing.Point(109, 45);
            this.tbSrc.Name = "tbSrc";
            this.tbSrc.Size = new System.Drawing.Size(131, 23);
            this.tbSrc.TabIndex = 3;
            this.tbTar.Border.Class = "TextBoxBorder";
            this.tbTar.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbTar.Location = new System.Drawing.Point(109, 77);
            this.tbTar.Name = "tbTar";
            this.tbTar.Size = new System.Drawing.Size(131, 23);
            this.tbTar.TabIndex = 4;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(300, 180);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmAddCorpus";
            base.ShowInTaskbar = false;
            base.ShowMax = false;
            base.ShowMini = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加语料";
            base.Load += new System.EventHandler(this.FrmAddCorpus_Load);
            base.pnlBorder.ResumeLayout(false);
            base.pnlContent.ResumeLayout(false);
            base.pnlContent.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
