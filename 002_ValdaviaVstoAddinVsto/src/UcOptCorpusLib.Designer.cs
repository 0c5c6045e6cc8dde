namespace Valdavia.VstoAddin.Vsto
{
    partial class UcOptCorpusLib
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcOptCorpusLib));
            this.iCatPanel1 = new Valdavia.Framework.Controls.ICatPanel();
            this.pnlConnect = new Valdavia.Framework.Controls.ICatPanel();
            this.linklblSwitchAccount = new System.Windows.Forms.LinkLabel();
            this.linkLogin = new System.Windows.Forms.LinkLabel();
            this.lblSynchronousStatus = new Valdavia.Framework.Controls.ICatLabel();
            this.lblCloudCorpusUser = new Valdavia.Framework.Controls.ICatLabel();
            this.lblCloudCorpusConnStatus = new Valdavia.Framework.Controls.ICatLabel();
            this.pnlTool = new System.Windows.Forms.Panel();
            this.btnCreateCorpusLib = new Valdavia.Framework.Controls.ICatButtonEx();
            this.lblLanText = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlCorpusContainer = new Valdavia.Framework.Controls.ICatGroupPanel();
            this.pnlCorpusTerm = new Valdavia.Framework.Controls.ICatPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbxPrimaryCorpusLibs = new Valdavia.Framework.Controls.ICatComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.iCatPanel3 = new Valdavia.Framework.Controls.ICatPanel();
            this.iCatLabel1 = new Valdavia.Framework.Controls.ICatLabel();
            this.ckbChooseAll = new Valdavia.Framework.Controls.ICatCheckBox();
            this.iCatPanel1.SuspendLayout();
            this.pnlConnect.SuspendLayout();
            this.pnlTool.SuspendLayout();
            this.pnlCorpusContainer.SuspendLayout();
            this.pnlCorpusTerm.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.iCatPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // iCatPanel1
            // 
            this.iCatPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel1.Controls.Add(this.pnlConnect);
            this.iCatPanel1.Controls.Add(this.pnlTool);
            this.iCatPanel1.Controls.Add(this.pnlCorpusContainer);
            this.iCatPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iCatPanel1.Location = new System.Drawing.Point(0, 0);
            this.iCatPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.iCatPanel1.Name = "iCatPanel1";
            this.iCatPanel1.Size = new System.Drawing.Size(371, 320);
            this.iCatPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.iCatPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.iCatPanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel1.Style.GradientAngle = 90;
            this.iCatPanel1.TabIndex = 0;
            // 
            // pnlConnect
            // 
            this.pnlConnect.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlConnect.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlConnect.Controls.Add(this.linklblSwitchAccount);
            this.pnlConnect.Controls.Add(this.linkLogin);
            this.pnlConnect.Controls.Add(this.lblSynchronousStatus);
            this.pnlConnect.Controls.Add(this.lblCloudCorpusUser);
            this.pnlConnect.Controls.Add(this.lblCloudCorpusConnStatus);
            this.pnlConnect.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlConnect.Location = new System.Drawing.Point(0, 290);
            this.pnlConnect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlConnect.Name = "pnlConnect";
            this.pnlConnect.Padding = new System.Windows.Forms.Padding(0, 5, 10, 0);
            this.pnlConnect.Size = new System.Drawing.Size(371, 30);
            this.pnlConnect.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConnect.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlConnect.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlConnect.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlConnect.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlConnect.Style.GradientAngle = 90;
            this.pnlConnect.TabIndex = 2;
            // 
            // linklblSwitchAccount
            // 
            this.linklblSwitchAccount.AutoSize = true;
            this.linklblSwitchAccount.LinkColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linklblSwitchAccount.Location = new System.Drawing.Point(225, 7);
            this.linklblSwitchAccount.Name = "linklblSwitchAccount";
            this.linklblSwitchAccount.Size = new System.Drawing.Size(56, 17);
            this.linklblSwitchAccount.TabIndex = 5;
            this.linklblSwitchAccount.TabStop = true;
            this.linklblSwitchAccount.Text = "切换账号";
            this.linklblSwitchAccount.VisibleChanged += new System.EventHandler(this.linklblSwitchAccount_VisibleChanged);
            this.linklblSwitchAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblSwitchAccount_LinkClicked);
            // 
            // linkLogin
            // 
            this.linkLogin.AutoSize = true;
            this.linkLogin.LinkColor = System.Drawing.Color.FromArgb(0, 102, 204);
            this.linkLogin.Location = new System.Drawing.Point(199, 7);
            this.linkLogin.Name = "linkLogin";
            this.linkLogin.Size = new System.Drawing.Size(32, 17);
            this.linkLogin.TabIndex = 3;
            this.linkLogin.TabStop = true;
            this.linkLogin.Text = "登录";
            this.linkLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLogin_LinkClicked);
            // 
            // lblSynchronousStatus
            // 
            this.lblSynchronousStatus.AutoSize = true;
            this.lblSynchronousStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblSynchronousStatus.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSynchronousStatus.ForeColor = System.Drawing.Color.Black;
            this.lblSynchronousStatus.Location = new System.Drawing.Point(361, 5);
            this.lblSynchronousStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblSynchronousStatus.Name = "lblSynchronousStatus";
            this.lblSynchronousStatus.Size = new System.Drawing.Size(0, 0);
            this.lblSynchronousStatus.TabIndex = 2;
            // 
            // lblCloudCorpusUser
            // 
            this.lblCloudCorpusUser.AutoSize = true;
            this.lblCloudCorpusUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCloudCorpusUser.ForeColor = System.Drawing.Color.Black;
            this.lblCloudCorpusUser.Location = new System.Drawing.Point(63, 4);
            this.lblCloudCorpusUser.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblCloudCorpusUser.Name = "lblCloudCorpusUser";
            this.lblCloudCorpusUser.Size = new System.Drawing.Size(138, 20);
            this.lblCloudCorpusUser.TabIndex = 1;
            this.lblCloudCorpusUser.Text = "user@mail.example";
            // 
            // lblCloudCorpusConnStatus
            // 
            this.lblCloudCorpusConnStatus.AutoSize = true;
            this.lblCloudCorpusConnStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCloudCorpusConnStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCloudCorpusConnStatus.Location = new System.Drawing.Point(16, 6);
            this.lblCloudCorpusConnStatus.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblCloudCorpusConnStatus.Name = "lblCloudCorpusConnStatus";
            this.lblCloudCorpusConnStatus.Size = new System.Drawing.Size(44, 20);
            this.lblCloudCorpusConnStatus.TabIndex = 0;
            this.lblCloudCorpusConnStatus.Text = "已连接";
            // 
            // pnlTool
            // 
            this.pnlTool.Controls.Add(this.btnCreateCorpusLib);
            this.pnlTool.Controls.Add(this.lblLanText);
            this.pnlTool.Controls.Add(this.label1);
            this.pnlTool.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTool.Location = new System.Drawing.Point(0, 0);
            this.pnlTool.Name = "pnlTool";
            this.pnlTool.Size = new System.Drawing.Size(371, 38);
            this.pnlTool.TabIndex = 0;
            // 
            // btnCreateCorpusLib
            // 
            this.btnCreateCorpusLib.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCreateCorpusLib.AlwaysShowBorder = true;
            this.btnCreateCorpusLib.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateCorpusLib.BackColor = System.Drawing.Color.Transparent;
            this.btnCreateCorpusLib.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCreateCorpusLib.BackgroundImage")));
            this.btnCreateCorpusLib.BaseColor = System.Drawing.Color.FromArgb(10, 66, 204, 255);
            this.btnCreateCorpusLib.BaseColorEnd = System.Drawing.Color.FromArgb(255, 216, 108);
            this.btnCreateCorpusLib.BorderColor = System.Drawing.Color.FromArgb(212, 215, 217);
            this.btnCreateCorpusLib.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCreateCorpusLib.ForeColor = System.Drawing.Color.Black;
            this.btnCreateCorpusLib.Location = new System.Drawing.Point(288, 7);
            this.btnCreateCorpusLib.Name = "btnCreateCorpusLib";
            this.btnCreateCorpusLib.Size = new System.Drawing.Size(75, 23);
            this.btnCreateCorpusLib.TabIndex = 2;
            this.btnCreateCorpusLib.Text = "创建语料库";
            this.btnCreateCorpusLib.UseVisualStyleBackColor = true;
            this.btnCreateCorpusLib.Click += new System.EventHandler(this.btnCreateCorpusLib_Click);
            // 
            // lblLanText
            // 
            this.lblLanText.AutoSize = true;
            this.lblLanText.Location = new System.Drawing.Point(78, 10);
            this.lblLanText.Name = "lblLanText";
            this.lblLanText.Size = new System.Drawing.Size(0, 17);
            this.lblLanText.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "语种方向：";
            // 
            // pnlCorpusContainer
            // 
            this.pnlCorpusContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCorpusContainer.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCorpusContainer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnlCorpusContainer.Controls.Add(this.pnlCorpusTerm);
            this.pnlCorpusContainer.DrawTitleBox = false;
            this.pnlCorpusContainer.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlCorpusContainer.Location = new System.Drawing.Point(0, 37);
            this.pnlCorpusContainer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlCorpusContainer.Name = "pnlCorpusContainer";
            this.pnlCorpusContainer.Size = new System.Drawing.Size(368, 251);
            this.pnlCorpusContainer.Style.BackColor = System.Drawing.Color.White;
            this.pnlCorpusContainer.Style.BackColor2 = System.Drawing.Color.White;
            this.pnlCorpusContainer.Style.BackColorGradientAngle = 90;
            this.pnlCorpusContainer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlCorpusContainer.Style.BorderBottomWidth = 1;
            this.pnlCorpusContainer.Style.BorderColor = System.Drawing.Color.FromArgb(213, 224, 229);
            this.pnlCorpusContainer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlCorpusContainer.Style.BorderLeftWidth = 1;
            this.pnlCorpusContainer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlCorpusContainer.Style.BorderRightWidth = 1;
            this.pnlCorpusContainer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.pnlCorpusContainer.Style.BorderTopWidth = 1;
            this.pnlCorpusContainer.Style.CornerDiameter = 4;
            this.pnlCorpusContainer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCorpusContainer.Style.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlCorpusContainer.Style.PaddingLeft = 10;
            this.pnlCorpusContainer.Style.PaddingRight = 10;
            this.pnlCorpusContainer.Style.TextColor = System.Drawing.Color.FromArgb(31, 57, 90);
            this.pnlCorpusContainer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCorpusContainer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pnlCorpusContainer.TabIndex = 0;
            this.pnlCorpusContainer.Text = "选取语料库";
            // 
            // pnlCorpusTerm
            // 
            this.pnlCorpusTerm.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlCorpusTerm.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlCorpusTerm.Controls.Add(this.panel2);
            this.pnlCorpusTerm.Controls.Add(this.panel1);
            this.pnlCorpusTerm.Controls.Add(this.iCatPanel3);
            this.pnlCorpusTerm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCorpusTerm.Location = new System.Drawing.Point(0, 0);
            this.pnlCorpusTerm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlCorpusTerm.Name = "pnlCorpusTerm";
            this.pnlCorpusTerm.Size = new System.Drawing.Size(346, 229);
            this.pnlCorpusTerm.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlCorpusTerm.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlCorpusTerm.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlCorpusTerm.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlCorpusTerm.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlCorpusTerm.Style.GradientAngle = 90;
            this.pnlCorpusTerm.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.flowLayoutPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 30);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(346, 169);
            this.panel2.TabIndex = 0;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(346, 169);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbxPrimaryCorpusLibs);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 199);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(346, 30);
            this.panel1.TabIndex = 4;
            // 
            // cbxPrimaryCorpusLibs
            // 
            this.cbxPrimaryCorpusLibs.DisplayMember = "Text";
            this.cbxPrimaryCorpusLibs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxPrimaryCorpusLibs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPrimaryCorpusLibs.DropDownWidth = 160;
            this.cbxPrimaryCorpusLibs.FormattingEnabled = true;
            this.cbxPrimaryCorpusLibs.ItemHeight = 17;
            this.cbxPrimaryCorpusLibs.Location = new System.Drawing.Point(104, 4);
            this.cbxPrimaryCorpusLibs.Name = "cbxPrimaryCorpusLibs";
            this.cbxPrimaryCorpusLibs.Size = new System.Drawing.Size(160, 23);
            this.cbxPrimaryCorpusLibs.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cbxPrimaryCorpusLibs.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "设置主语料库：";
            // 
            // iCatPanel3
            // 
            this.iCatPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel3.Controls.Add(this.iCatLabel1);
            this.iCatPanel3.Controls.Add(this.ckbChooseAll);
            this.iCatPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.iCatPanel3.Location = new System.Drawing.Point(0, 0);
            this.iCatPanel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.iCatPanel3.Name = "iCatPanel3";
            this.iCatPanel3.Size = new System.Drawing.Size(346, 30);
            this.iCatPanel3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel3.Style.BackColor1.Color = System.Drawing.Color.White;
            this.iCatPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
            this.iCatPanel3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel3.Style.GradientAngle = 90;
            this.iCatPanel3.TabIndex = 3;
            // 
            // iCatLabel1
            // 
            this.iCatLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel1.ForeColor = System.Drawing.Color.Red;
            this.iCatLabel1.Location = new System.Drawing.Point(96, 5);
            this.iCatLabel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.iCatLabel1.Name = "iCatLabel1";
            this.iCatLabel1.Size = new System.Drawing.Size(253, 20);
            this.iCatLabel1.TabIndex = 1;
            this.iCatLabel1.Text = "* 翻译产生的语料都自动保存在主语料库中！";
            // 
            // ckbChooseAll
            // 
            this.ckbChooseAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbChooseAll.FocusCuesEnabled = false;
            this.ckbChooseAll.Location = new System.Drawing.Point(4, 7);
            this.ckbChooseAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckbChooseAll.Name = "ckbChooseAll";
            this.ckbChooseAll.Size = new System.Drawing.Size(51, 18);
            this.ckbChooseAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbChooseAll.TabIndex = 0;
            this.ckbChooseAll.Text = "全选";
            this.ckbChooseAll.TextColor = System.Drawing.Color.Black;
            this.ckbChooseAll.Visible = false;
            this.ckbChooseAll.CheckedChanged += new System.EventHandler(this.ckbChooseAll_CheckedChanged);
            // 
            // UcOptCorpusLib
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.iCatPanel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcOptCorpusLib";
            this.Size = new System.Drawing.Size(371, 320);
            this.Load += new System.EventHandler(this.UcOptCorpusLib_Load);
            this.iCatPanel1.ResumeLayout(false);
            this.pnlConnect.ResumeLayout(false);
            this.pnlConnect.PerformLayout();
            this.pnlTool.ResumeLayout(false);
            this.pnlTool.PerformLayout();
            this.pnlCorpusContainer.ResumeLayout(false);
            this.pnlCorpusTerm.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.iCatPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Valdavia.Framework.Controls.ICatPanel iCatPanel1;
        private Valdavia.Framework.Controls.ICatGroupPanel pnlCorpusContainer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private Valdavia.Framework.Controls.ICatPanel pnlConnect;
        private Valdavia.Framework.Controls.ICatPanel iCatPanel3;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel1;
        private Valdavia.Framework.Controls.ICatCheckBox ckbChooseAll;
        private Valdavia.Framework.Controls.ICatLabel lblCloudCorpusConnStatus;
        private Valdavia.Framework.Controls.ICatLabel lblCloudCorpusUser;
        private Valdavia.Framework.Controls.ICatLabel lblSynchronousStatus;
        private System.Windows.Forms.LinkLabel linkLogin;
        public Valdavia.Framework.Controls.ICatPanel pnlCorpusTerm;
        private System.Windows.Forms.Panel pnlTool;
        private System.Windows.Forms.Label lblLanText;
        private System.Windows.Forms.Label label1;
        private Valdavia.Framework.Controls.ICatButtonEx btnCreateCorpusLib;
        private System.Windows.Forms.Panel panel1;
        private Valdavia.Framework.Controls.ICatComboBox cbxPrimaryCorpusLibs;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel linklblSwitchAccount;
        private System.Windows.Forms.Panel panel2;
    }
}
