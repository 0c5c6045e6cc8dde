namespace Valdavia.VstoAddin.Vsto
{
    partial class ExportExcelTranslationForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.iCatPanel2 = new Valdavia.Framework.Controls.ICatPanel();
            this.lblMsgInfo = new System.Windows.Forms.Label();
            this.lblProgressValue = new System.Windows.Forms.Label();
            this.myProBar = new System.Windows.Forms.ProgressBar();
            this.rbSrcTar = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbPureSrc = new Valdavia.Framework.Controls.ICatRadioButton();
            this.iCatLabel2 = new Valdavia.Framework.Controls.ICatLabel();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnSelectPath = new Valdavia.Framework.Controls.QQButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnExport = new Valdavia.Framework.Controls.QQButton();
            this.btnCancel = new Valdavia.Framework.Controls.QQButton();
            this.iCatPanel1 = new Valdavia.Framework.Controls.ICatPanel();
            this.btnClosed = new Valdavia.Framework.Controls.ICatButton();
            this.lblSrc = new Valdavia.Framework.Controls.ICatLabel();
            this.panel1.SuspendLayout();
            this.iCatPanel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.iCatPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.iCatPanel2);
            this.panel1.Controls.Add(this.iCatPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 210);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // iCatPanel2
            // 
            this.iCatPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.iCatPanel2.Controls.Add(this.lblMsgInfo);
            this.iCatPanel2.Controls.Add(this.lblProgressValue);
            this.iCatPanel2.Controls.Add(this.myProBar);
            this.iCatPanel2.Controls.Add(this.rbSrcTar);
            this.iCatPanel2.Controls.Add(this.rbPureSrc);
            this.iCatPanel2.Controls.Add(this.iCatLabel2);
            this.iCatPanel2.Controls.Add(this.txtFilePath);
            this.iCatPanel2.Controls.Add(this.btnSelectPath);
            this.iCatPanel2.Controls.Add(this.panel4);
            this.iCatPanel2.Controls.Add(this.panel3);
            this.iCatPanel2.Location = new System.Drawing.Point(11, 31);
            this.iCatPanel2.Name = "iCatPanel2";
            this.iCatPanel2.Size = new System.Drawing.Size(478, 167);
            // 
            // 
            // 
            this.iCatPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.iCatPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.iCatPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.iCatPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(214)))), ((int)(((byte)(216)))));
            this.iCatPanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel2.Style.GradientAngle = 90;
            this.iCatPanel2.TabIndex = 3;
            // 
            // lblMsgInfo
            // 
            this.lblMsgInfo.AutoSize = true;
            this.lblMsgInfo.Location = new System.Drawing.Point(10, 105);
            this.lblMsgInfo.Name = "lblMsgInfo";
            this.lblMsgInfo.Size = new System.Drawing.Size(0, 12);
            this.lblMsgInfo.TabIndex = 23;
            // 
            // lblProgressValue
            // 
            this.lblProgressValue.AutoSize = true;
            this.lblProgressValue.Location = new System.Drawing.Point(437, 79);
            this.lblProgressValue.Name = "lblProgressValue";
            this.lblProgressValue.Size = new System.Drawing.Size(17, 12);
            this.lblProgressValue.TabIndex = 22;
            this.lblProgressValue.Text = "0%";
            // 
            // myProBar
            // 
            this.myProBar.Location = new System.Drawing.Point(12, 76);
            this.myProBar.Name = "myProBar";
            this.myProBar.Size = new System.Drawing.Size(420, 18);
            this.myProBar.TabIndex = 21;
            // 
            // rbSrcTar
            // 
            // 
            // 
            // 
            this.rbSrcTar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbSrcTar.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbSrcTar.Font = new System.Drawing.Font("微软雅黑", 9F,System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbSrcTar.Location = new System.Drawing.Point(252, 43);
            this.rbSrcTar.Name = "rbSrcTar";
            this.rbSrcTar.Size = new System.Drawing.Size(126, 23);
            this.rbSrcTar.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.rbSrcTar.TabIndex = 18;
            this.rbSrcTar.Text = "单元格内为原译文";
            this.rbSrcTar.TextColor = System.Drawing.Color.Black;
            // 
            // rbPureSrc
            // 
            // 
            // 
            // 
            this.rbPureSrc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbPureSrc.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbPureSrc.Checked = true;
            this.rbPureSrc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbPureSrc.CheckValue = "Y";
            this.rbPureSrc.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbPureSrc.Location = new System.Drawing.Point(117, 43);
            this.rbPureSrc.Name = "rbPureSrc";
            this.rbPureSrc.Size = new System.Drawing.Size(126, 23);
            this.rbPureSrc.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.rbPureSrc.TabIndex = 17;
            this.rbPureSrc.Text = "单元格内为纯译文";
            this.rbPureSrc.TextColor = System.Drawing.Color.Black;
            // 
            // iCatLabel2
            // 
            // 
            // 
            // 
            this.iCatLabel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel2.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel2.Location = new System.Drawing.Point(12, 43);
            this.iCatLabel2.Name = "iCatLabel2";
            this.iCatLabel2.Size = new System.Drawing.Size(105, 23);
            this.iCatLabel2.TabIndex = 16;
            this.iCatLabel2.Text = "请选择导出方式：";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtFilePath.Location = new System.Drawing.Point(121, 9);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(341, 23);
            this.txtFilePath.TabIndex = 15;
            // 
            // btnSelectPath
            // 
            this.btnSelectPath.AlwaysShowBorder = true;
            this.btnSelectPath.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectPath.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
            this.btnSelectPath.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnSelectPath.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnSelectPath.Location = new System.Drawing.Point(12, 8);
            this.btnSelectPath.Name = "btnSelectPath";
            this.btnSelectPath.Size = new System.Drawing.Size(89, 23);
            this.btnSelectPath.TabIndex = 14;
            this.btnSelectPath.Text = "设置文件路径";
            this.btnSelectPath.UseVisualStyleBackColor = true;
            this.btnSelectPath.Click += new System.EventHandler(this.btnSelectPath_Click);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.LightGray;
            this.panel4.Location = new System.Drawing.Point(1, 125);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(476, 1);
            this.panel4.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.panel3.Controls.Add(this.btnExport);
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Location = new System.Drawing.Point(1, 128);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(476, 38);
            this.panel3.TabIndex = 4;
            // 
            // btnExport
            // 
            this.btnExport.AlwaysShowBorder = true;
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
            this.btnExport.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnExport.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnExport.Location = new System.Drawing.Point(299, 7);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "导出";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AlwaysShowBorder = true;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
            this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnCancel.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnCancel.Location = new System.Drawing.Point(386, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // iCatPanel1
            // 
            this.iCatPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.iCatPanel1.Controls.Add(this.btnClosed);
            this.iCatPanel1.Controls.Add(this.lblSrc);
            this.iCatPanel1.Location = new System.Drawing.Point(1, 1);
            this.iCatPanel1.Name = "iCatPanel1";
            this.iCatPanel1.Size = new System.Drawing.Size(498, 30);
            // 
            // 
            // 
            this.iCatPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.iCatPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.iCatPanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel1.Style.GradientAngle = 90;
            this.iCatPanel1.TabIndex = 2;
            this.iCatPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iCatPanel1_MouseDown);
            // 
            // btnClosed
            // 
            this.btnClosed.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClosed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClosed.BackColor = System.Drawing.Color.Transparent;
            this.btnClosed.ColorTable = DevComponents.DotNetBar.eButtonColor.Magenta;
            this.btnClosed.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_close;
            this.btnClosed.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.btnClosed.ImageTextSpacing = -5;
            this.btnClosed.Location = new System.Drawing.Point(469, 7);
            this.btnClosed.Name = "btnClosed";
            this.btnClosed.Size = new System.Drawing.Size(16, 16);
            this.btnClosed.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.btnClosed.TabIndex = 10;
            this.btnClosed.Click += new System.EventHandler(this.btnClosed_Click);
            // 
            // lblSrc
            // 
            this.lblSrc.AutoSize = true;
            // 
            // 
            // 
            this.lblSrc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSrc.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSrc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
            this.lblSrc.Location = new System.Drawing.Point(12, 5);
            this.lblSrc.Name = "lblSrc";
            this.lblSrc.Size = new System.Drawing.Size(76, 22);
            this.lblSrc.TabIndex = 1;
            this.lblSrc.Text = "导出译后稿";
            // 
            // ExportExcelTranslationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 210);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ExportExcelTranslationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导出译后稿";
            this.panel1.ResumeLayout(false);
            this.iCatPanel2.ResumeLayout(false);
            this.iCatPanel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.iCatPanel1.ResumeLayout(false);
            this.iCatPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private Framework.Controls.ICatPanel iCatPanel1;
        private Framework.Controls.ICatButton btnClosed;
        private Framework.Controls.ICatLabel lblSrc;
        private Framework.Controls.ICatPanel iCatPanel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private Framework.Controls.QQButton btnCancel;
        private Framework.Controls.QQButton btnExport;
        private System.Windows.Forms.TextBox txtFilePath;
        private Framework.Controls.QQButton btnSelectPath;
        private Framework.Controls.ICatLabel iCatLabel2;
        private Framework.Controls.ICatRadioButton rbSrcTar;
        private Framework.Controls.ICatRadioButton rbPureSrc;
        private System.Windows.Forms.ProgressBar myProBar;
        private System.Windows.Forms.Label lblProgressValue;
        private System.Windows.Forms.Label lblMsgInfo;

    }
}
