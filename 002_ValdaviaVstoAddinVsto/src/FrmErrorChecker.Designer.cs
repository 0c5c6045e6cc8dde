namespace Valdavia.VstoAddin.Vsto
{
    partial class FrmErrorChecker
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmErrorChecker));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.iCatPanel1 = new Valdavia.Framework.Controls.ICatPanel();
            this.iCatPanel3 = new Valdavia.Framework.Controls.ICatPanel();
            this.ckbPunctuation = new Valdavia.Framework.Controls.ICatCheckBox();
            this.ckbDateTime = new Valdavia.Framework.Controls.ICatCheckBox();
            this.ckbTerm = new Valdavia.Framework.Controls.ICatCheckBox();
            this.iCatLabel1 = new Valdavia.Framework.Controls.ICatLabel();
            this.btnSearch = new Valdavia.Framework.Controls.ICatButtonEx();
            this.commandCheck = new DevComponents.DotNetBar.Command(this.components);
            this.dgvCheckResult = new Valdavia.Framework.Controls.ICatDataGridView();
            this.progressIndicator1 = new ProgressControls.ProgressIndicator();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBottom = new Valdavia.Framework.Controls.ICatPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnLast = new Valdavia.Framework.Controls.ICatButtonEx();
            this.btnNext = new Valdavia.Framework.Controls.ICatButtonEx();
            this.lblCurrentInfo = new System.Windows.Forms.Label();
            this.btnFirst = new Valdavia.Framework.Controls.ICatButtonEx();
            this.btnPrevious = new Valdavia.Framework.Controls.ICatButtonEx();
            this.lblPage = new Valdavia.Framework.Controls.ICatLabel();
            this.lblCurrent = new Valdavia.Framework.Controls.ICatLabel();
            this.btnExportExcel = new Valdavia.Framework.Controls.ICatButtonEx();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.iCatPanel2 = new Valdavia.Framework.Controls.ICatPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlBorder.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.iCatPanel1.SuspendLayout();
            this.iCatPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheckResult)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.iCatPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(598, 30);
            // 
            // pnlBorder
            // 
            this.pnlBorder.Size = new System.Drawing.Size(598, 378);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.panel1);
            this.pnlContent.Size = new System.Drawing.Size(578, 368);
            // 
            // iCatPanel1
            // 
            this.iCatPanel1.CanvasColor = System.Drawing.Color.Transparent;
            this.iCatPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel1.Controls.Add(this.iCatPanel3);
            this.iCatPanel1.Controls.Add(this.btnSearch);
            this.iCatPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.iCatPanel1.Location = new System.Drawing.Point(0, 0);
            this.iCatPanel1.Name = "iCatPanel1";
            this.iCatPanel1.Size = new System.Drawing.Size(576, 30);
            this.iCatPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel1.Style.BackColor1.Color = System.Drawing.Color.White;
            this.iCatPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.iCatPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.iCatPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(215)))), ((int)(((byte)(216)))));
            this.iCatPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.iCatPanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel1.Style.GradientAngle = 90;
            this.iCatPanel1.TabIndex = 0;
            // 
            // iCatPanel3
            // 
            this.iCatPanel3.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel3.Controls.Add(this.ckbPunctuation);
            this.iCatPanel3.Controls.Add(this.ckbDateTime);
            this.iCatPanel3.Controls.Add(this.ckbTerm);
            this.iCatPanel3.Controls.Add(this.iCatLabel1);
            this.iCatPanel3.Location = new System.Drawing.Point(325, 0);
            this.iCatPanel3.Name = "iCatPanel3";
            this.iCatPanel3.Size = new System.Drawing.Size(248, 25);
            this.iCatPanel3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel3.Style.BackColor1.Color = System.Drawing.Color.White;
            this.iCatPanel3.Style.BackColor2.Color = System.Drawing.Color.White;
            this.iCatPanel3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel3.Style.GradientAngle = 90;
            this.iCatPanel3.TabIndex = 1;
            // 
            // ckbPunctuation
            // 
            this.ckbPunctuation.AutoSize = true;
            this.ckbPunctuation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbPunctuation.Checked = true;
            this.ckbPunctuation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbPunctuation.CheckValue = "Y";
            this.ckbPunctuation.FocusCuesEnabled = false;
            this.ckbPunctuation.Location = new System.Drawing.Point(196, 4);
            this.ckbPunctuation.Name = "ckbPunctuation";
            this.ckbPunctuation.Size = new System.Drawing.Size(51, 20);
            this.ckbPunctuation.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbPunctuation.TabIndex = 1;
            this.ckbPunctuation.Text = "标点";
            this.ckbPunctuation.TextColor = System.Drawing.Color.Black;
            this.ckbPunctuation.CheckedChanged += new System.EventHandler(this.type_checkedChanged);
            // 
            // ckbDateTime
            // 
            this.ckbDateTime.AutoSize = true;
            this.ckbDateTime.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbDateTime.Checked = true;
            this.ckbDateTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDateTime.CheckValue = "Y";
            this.ckbDateTime.FocusCuesEnabled = false;
            this.ckbDateTime.Location = new System.Drawing.Point(102, 4);
            this.ckbDateTime.Name = "ckbDateTime";
            this.ckbDateTime.Size = new System.Drawing.Size(88, 20);
            this.ckbDateTime.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbDateTime.TabIndex = 1;
            this.ckbDateTime.Text = "日期、数字";
            this.ckbDateTime.TextColor = System.Drawing.Color.Black;
            this.ckbDateTime.CheckedChanged += new System.EventHandler(this.type_checkedChanged);
            // 
            // ckbTerm
            // 
            this.ckbTerm.AutoCheck = false;
            this.ckbTerm.AutoSize = true;
            this.ckbTerm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbTerm.Dock = System.Windows.Forms.DockStyle.Right;
            this.ckbTerm.FocusCuesEnabled = false;
            this.ckbTerm.Location = new System.Drawing.Point(197, 0);
            this.ckbTerm.Name = "ckbTerm";
            this.ckbTerm.Size = new System.Drawing.Size(51, 20);
            this.ckbTerm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbTerm.TabIndex = 1;
            this.ckbTerm.Text = "术语";
            this.ckbTerm.TextColor = System.Drawing.Color.Black;
            this.ckbTerm.Visible = false;
            this.ckbTerm.CheckedChanged += new System.EventHandler(this.type_checkedChanged);
            // 
            // iCatLabel1
            // 
            this.iCatLabel1.AutoSize = true;
            this.iCatLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel1.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel1.Location = new System.Drawing.Point(3, 4);
            this.iCatLabel1.Name = "iCatLabel1";
            this.iCatLabel1.Size = new System.Drawing.Size(93, 20);
            this.iCatLabel1.TabIndex = 0;
            this.iCatLabel1.Text = "查看错误类型：";
            // 
            // btnSearch
            // 
            this.btnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSearch.AlwaysShowBorder = true;
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
            this.btnSearch.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnSearch.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(108)))));
            this.btnSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(215)))), ((int)(((byte)(217)))));
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.Black;
            this.btnSearch.Location = new System.Drawing.Point(4, 2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 24);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "检查";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // commandCheck
            // 
            this.commandCheck.Name = "commandCheck";
            this.commandCheck.Executed += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgvCheckResult
            // 
            this.dgvCheckResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvCheckResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCheckResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCheckResult.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCheckResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCheckResult.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dgvCheckResult.Location = new System.Drawing.Point(0, 0);
            this.dgvCheckResult.Name = "dgvCheckResult";
            this.dgvCheckResult.RowTemplate.Height = 23;
            this.dgvCheckResult.Size = new System.Drawing.Size(576, 304);
            this.dgvCheckResult.TabIndex = 1;
            this.dgvCheckResult.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCheckResult_CellLeave);
            this.dgvCheckResult.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCheckResult_CellDoubleClick);
            this.dgvCheckResult.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCheckResult_CellClick);
            this.dgvCheckResult.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCheckResult_CellContentClick);
            // 
            // progressIndicator1
            // 
            this.progressIndicator1.BackColor = System.Drawing.Color.White;
            this.progressIndicator1.CircleColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(206)))), ((int)(((byte)(206)))));
            this.progressIndicator1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(159)))), ((int)(((byte)(193)))));
            this.progressIndicator1.Location = new System.Drawing.Point(234, 89);
            this.progressIndicator1.Name = "progressIndicator1";
            this.progressIndicator1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.progressIndicator1.Percentage = 0F;
            this.progressIndicator1.ShowPercentage = true;
            this.progressIndicator1.ShowText = true;
            this.progressIndicator1.Size = new System.Drawing.Size(96, 96);
            this.progressIndicator1.TabIndex = 3;
            this.progressIndicator1.Text = "加载中...";
            this.progressIndicator1.TextDisplay = ProgressControls.TextDisplayModes.Both;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlBottom
            // 
            this.pnlBottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlBottom.Controls.Add(this.tableLayoutPanel2);
            this.pnlBottom.Controls.Add(this.btnExportExcel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 336);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(576, 30);
            this.pnlBottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBottom.Style.BackColor1.Color = System.Drawing.Color.White;
            this.pnlBottom.Style.BackColor2.Color = System.Drawing.Color.White;
            this.pnlBottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBottom.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(215)))), ((int)(((byte)(216)))));
            this.pnlBottom.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlBottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlBottom.Style.GradientAngle = 90;
            this.pnlBottom.TabIndex = 4;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 7;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.15385F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.84615F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 77F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            this.tableLayoutPanel2.Controls.Add(this.btnLast, 6, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnNext, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCurrentInfo, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnFirst, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnPrevious, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblPage, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCurrent, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(115, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(461, 30);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // btnLast
            // 
            this.btnLast.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnLast.AlwaysShowBorder = true;
            this.btnLast.BackColor = System.Drawing.Color.Transparent;
            this.btnLast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLast.BackgroundImage")));
            this.btnLast.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnLast.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(108)))));
            this.btnLast.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(215)))), ((int)(((byte)(217)))));
            this.btnLast.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLast.ForeColor = System.Drawing.Color.Black;
            this.btnLast.Location = new System.Drawing.Point(375, 3);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(74, 24);
            this.btnLast.TabIndex = 5;
            this.btnLast.Text = "尾页";
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNext.AlwaysShowBorder = true;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNext.BackgroundImage")));
            this.btnNext.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnNext.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(108)))));
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(215)))), ((int)(((byte)(217)))));
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.Black;
            this.btnNext.Location = new System.Drawing.Point(299, 3);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(70, 24);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "下一页";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblCurrentInfo
            // 
            this.lblCurrentInfo.AutoSize = true;
            this.lblCurrentInfo.Location = new System.Drawing.Point(66, 6);
            this.lblCurrentInfo.Margin = new System.Windows.Forms.Padding(8, 6, 0, 0);
            this.lblCurrentInfo.Name = "lblCurrentInfo";
            this.lblCurrentInfo.Size = new System.Drawing.Size(32, 17);
            this.lblCurrentInfo.TabIndex = 1;
            this.lblCurrentInfo.Text = "      ";
            // 
            // btnFirst
            // 
            this.btnFirst.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFirst.AlwaysShowBorder = true;
            this.btnFirst.BackColor = System.Drawing.Color.Transparent;
            this.btnFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnFirst.BackgroundImage")));
            this.btnFirst.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnFirst.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(108)))));
            this.btnFirst.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(215)))), ((int)(((byte)(217)))));
            this.btnFirst.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFirst.ForeColor = System.Drawing.Color.Black;
            this.btnFirst.Location = new System.Drawing.Point(147, 3);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(71, 24);
            this.btnFirst.TabIndex = 2;
            this.btnFirst.Text = "首页";
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPrevious.AlwaysShowBorder = true;
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrevious.BackgroundImage")));
            this.btnPrevious.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnPrevious.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(108)))));
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(215)))), ((int)(((byte)(217)))));
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.Black;
            this.btnPrevious.Location = new System.Drawing.Point(224, 3);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(69, 24);
            this.btnPrevious.TabIndex = 3;
            this.btnPrevious.Text = "上一页";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // lblPage
            // 
            this.lblPage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPage.ForeColor = System.Drawing.Color.Black;
            this.lblPage.Location = new System.Drawing.Point(128, 3);
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(13, 24);
            this.lblPage.TabIndex = 7;
            this.lblPage.Text = "页";
            this.lblPage.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // lblCurrent
            // 
            this.lblCurrent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCurrent.ForeColor = System.Drawing.Color.Black;
            this.lblCurrent.Location = new System.Drawing.Point(3, 3);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(52, 24);
            this.lblCurrent.TabIndex = 6;
            this.lblCurrent.Text = "当前：";
            this.lblCurrent.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExportExcel.AlwaysShowBorder = true;
            this.btnExportExcel.BackColor = System.Drawing.Color.Transparent;
            this.btnExportExcel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.BackgroundImage")));
            this.btnExportExcel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnExportExcel.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(108)))));
            this.btnExportExcel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(215)))), ((int)(((byte)(217)))));
            this.btnExportExcel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExportExcel.ForeColor = System.Drawing.Color.Black;
            this.btnExportExcel.Location = new System.Drawing.Point(4, 3);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(75, 24);
            this.btnExportExcel.TabIndex = 0;
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.UseVisualStyleBackColor = true;
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // iCatPanel2
            // 
            this.iCatPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.iCatPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel2.Controls.Add(this.progressIndicator1);
            this.iCatPanel2.Controls.Add(this.dgvCheckResult);
            this.iCatPanel2.Location = new System.Drawing.Point(0, 31);
            this.iCatPanel2.Name = "iCatPanel2";
            this.iCatPanel2.Size = new System.Drawing.Size(576, 304);
            this.iCatPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.iCatPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.iCatPanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel2.Style.GradientAngle = 90;
            this.iCatPanel2.TabIndex = 5;
            this.iCatPanel2.Text = "iCatPanel2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.iCatPanel1);
            this.panel1.Controls.Add(this.iCatPanel2);
            this.panel1.Controls.Add(this.pnlBottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(576, 366);
            this.panel1.TabIndex = 2;
            // 
            // FrmErrorChecker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 410);
            this.MaximizeBox = false;
            this.Name = "FrmErrorChecker";
            this.ShowMax = false;
            this.ShowMini = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "错误检查";
            this.Load += new System.EventHandler(this.FrmErrorCheck_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmErrorCheck_FormClosing);
            this.pnlBorder.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.iCatPanel1.ResumeLayout(false);
            this.iCatPanel3.ResumeLayout(false);
            this.iCatPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCheckResult)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.iCatPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Valdavia.Framework.Controls.ICatPanel iCatPanel1;
        private Valdavia.Framework.Controls.ICatDataGridView dgvCheckResult;
        private Valdavia.Framework.Controls.ICatButtonEx btnSearch;
        private Valdavia.Framework.Controls.ICatPanel iCatPanel3;
        private Valdavia.Framework.Controls.ICatCheckBox ckbPunctuation;
        private Valdavia.Framework.Controls.ICatCheckBox ckbDateTime;
        private Valdavia.Framework.Controls.ICatCheckBox ckbTerm;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel1;
        private ProgressControls.ProgressIndicator progressIndicator1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Valdavia.Framework.Controls.ICatPanel pnlBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Valdavia.Framework.Controls.ICatButtonEx btnLast;
        private Valdavia.Framework.Controls.ICatButtonEx btnNext;
        private System.Windows.Forms.Label lblCurrentInfo;
        private Valdavia.Framework.Controls.ICatButtonEx btnFirst;
        private Valdavia.Framework.Controls.ICatButtonEx btnPrevious;
        private Valdavia.Framework.Controls.ICatLabel lblPage;
        private Valdavia.Framework.Controls.ICatLabel lblCurrent;
        private Valdavia.Framework.Controls.ICatButtonEx btnExportExcel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private DevComponents.DotNetBar.Command commandCheck;
        private Valdavia.Framework.Controls.ICatPanel iCatPanel2;
        private System.Windows.Forms.Panel panel1;
    }
}
