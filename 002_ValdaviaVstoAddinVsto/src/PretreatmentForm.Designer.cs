#pragma warning disable 1591
namespace Valdavia.VstoAddin.Vsto
{
    partial class PretreatmentForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Valdavia.Framework.Controls.ICatPanel iCatPanel1;
        private Valdavia.Framework.Controls.ICatPanel iCatPanel2;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Valdavia.Framework.Controls.ICatLabel lblPageCount;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel5;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel4;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel3;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel2;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel10;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel9;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Valdavia.Framework.Controls.ICatLabel lblEastCharacters;
        private Valdavia.Framework.Controls.ICatLabel lblCharactersCount;
        private Valdavia.Framework.Controls.ICatLabel lblWordCount;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The four band checkboxes start checked but disabled. They become usable only when
        /// analysis counts at least one match in that band.
        /// </summary>
        private Valdavia.Framework.Controls.ICatCheckBox ckLevel1;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel13;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel12;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel11;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel panel4;
        private Valdavia.Framework.Controls.ICatLabel lblLevel4Word;
        private Valdavia.Framework.Controls.ICatLabel lblLvevl4Sentence;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel25;
        private Valdavia.Framework.Controls.ICatCheckBox ckLevel4;
        private System.Windows.Forms.Panel panel3;
        private Valdavia.Framework.Controls.ICatLabel lblLevel3Word;
        private Valdavia.Framework.Controls.ICatLabel lblLvevl3Sentence;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel22;
        private Valdavia.Framework.Controls.ICatCheckBox ckLevel3;
        private System.Windows.Forms.Panel panel2;
        private Valdavia.Framework.Controls.ICatLabel lblLevel2Word;
        private Valdavia.Framework.Controls.ICatLabel lblLvevl2Sentence;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel19;
        private Valdavia.Framework.Controls.ICatCheckBox ckLevel2;
        /// <summary>
        /// The word-count labels start at "0". Translate compares their text with "0" to decide
        /// whether anything matched at all.
        /// </summary>
        private Valdavia.Framework.Controls.ICatLabel lblLevel1Word;
        private Valdavia.Framework.Controls.ICatLabel lblLvevl1Sentence;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel14;
        /// <summary>
        /// plOp and plProBar sit at the same spot at the bottom of iCatPanel2, and ShowProBar keeps
        /// exactly one of them visible.
        /// </summary>
        private System.Windows.Forms.Panel plOp;
        /// <summary>
        /// txtBig and txtSmall share their Enter and Leave handlers. The TextChanged handler tells
        /// them apart only by the Name "txtSmall", so renaming that control changes behaviour.
        /// </summary>
        private System.Windows.Forms.TextBox txtBig;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel27;
        private System.Windows.Forms.TextBox txtSmall;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel26;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel28;
        private Valdavia.Framework.Controls.ICatButton iCatButton6;
        private System.Windows.Forms.Panel plProBar;
        private System.Windows.Forms.ProgressBar myProbar;
        private System.Windows.Forms.Label lblMissionCounter;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// btnOk and btnFill share one position, and ReadyForTranslate shows exactly one of them.
        /// </summary>
        private Valdavia.Framework.Controls.QQButton btnOk;
        private Valdavia.Framework.Controls.QQButton btnFill;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. base.Dispose takes care of the child
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel5 = new System.Windows.Forms.Panel();
            this.iCatPanel1 = new Valdavia.Framework.Controls.ICatPanel();
            this.iCatButton6 = new Valdavia.Framework.Controls.ICatButton();
            this.iCatLabel28 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatPanel2 = new Valdavia.Framework.Controls.ICatPanel();
            this.plProBar = new System.Windows.Forms.Panel();
            this.lblMissionCounter = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.myProbar = new System.Windows.Forms.ProgressBar();
            this.plOp = new System.Windows.Forms.Panel();
            this.btnOk = new Valdavia.Framework.Controls.QQButton();
            this.btnFill = new Valdavia.Framework.Controls.QQButton();
            this.txtBig = new System.Windows.Forms.TextBox();
            this.iCatLabel27 = new Valdavia.Framework.Controls.ICatLabel();
            this.txtSmall = new System.Windows.Forms.TextBox();
            this.iCatLabel26 = new Valdavia.Framework.Controls.ICatLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblLevel4Word = new Valdavia.Framework.Controls.ICatLabel();
            this.lblLvevl4Sentence = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel25 = new Valdavia.Framework.Controls.ICatLabel();
            this.ckLevel4 = new Valdavia.Framework.Controls.ICatCheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblLevel3Word = new Valdavia.Framework.Controls.ICatLabel();
            this.lblLvevl3Sentence = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel22 = new Valdavia.Framework.Controls.ICatLabel();
            this.ckLevel3 = new Valdavia.Framework.Controls.ICatCheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblLevel2Word = new Valdavia.Framework.Controls.ICatLabel();
            this.lblLvevl2Sentence = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel19 = new Valdavia.Framework.Controls.ICatLabel();
            this.ckLevel2 = new Valdavia.Framework.Controls.ICatCheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblLevel1Word = new Valdavia.Framework.Controls.ICatLabel();
            this.lblLvevl1Sentence = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel14 = new Valdavia.Framework.Controls.ICatLabel();
            this.ckLevel1 = new Valdavia.Framework.Controls.ICatCheckBox();
            this.iCatLabel13 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel12 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel11 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel10 = new Valdavia.Framework.Controls.ICatLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.iCatLabel9 = new Valdavia.Framework.Controls.ICatLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblEastCharacters = new Valdavia.Framework.Controls.ICatLabel();
            this.lblCharactersCount = new Valdavia.Framework.Controls.ICatLabel();
            this.lblWordCount = new Valdavia.Framework.Controls.ICatLabel();
            this.lblPageCount = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel5 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel4 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel3 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel2 = new Valdavia.Framework.Controls.ICatLabel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.iCatLabel1 = new Valdavia.Framework.Controls.ICatLabel();
            this.panel5.SuspendLayout();
            this.iCatPanel1.SuspendLayout();
            this.iCatPanel2.SuspendLayout();
            this.plProBar.SuspendLayout();
            this.plOp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.panel5.Controls.Add(this.iCatPanel1);
            this.panel5.Controls.Add(this.iCatPanel2);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(422, 372);
            this.panel5.TabIndex = 2;
            this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // iCatPanel1
            // 
            this.iCatPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel1.Controls.Add(this.iCatButton6);
            this.iCatPanel1.Controls.Add(this.iCatLabel28);
            this.iCatPanel1.Location = new System.Drawing.Point(1, 1);
            this.iCatPanel1.Name = "iCatPanel1";
            this.iCatPanel1.Size = new System.Drawing.Size(420, 30);
            this.iCatPanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(233, 237, 241);
            this.iCatPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(233, 237, 241);
            this.iCatPanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatPanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel1.Style.GradientAngle = 90;
            this.iCatPanel1.TabIndex = 0;
            this.iCatPanel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iCatPanel1_MouseDown);
            // 
            // iCatButton6
            // 
            this.iCatButton6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.iCatButton6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.iCatButton6.BackColor = System.Drawing.Color.Transparent;
            this.iCatButton6.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.iCatButton6.Image = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_close;
            this.iCatButton6.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.iCatButton6.ImageTextSpacing = -5;
            this.iCatButton6.Location = new System.Drawing.Point(396, 6);
            this.iCatButton6.Name = "iCatButton6";
            this.iCatButton6.Size = new System.Drawing.Size(16, 16);
            this.iCatButton6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatButton6.TabIndex = 9;
            this.iCatButton6.Click += new System.EventHandler(this.iCatButton6_Click);
            // 
            // iCatLabel28
            // 
            this.iCatLabel28.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel28.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel28.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.iCatLabel28.Location = new System.Drawing.Point(10, 3);
            this.iCatLabel28.Name = "iCatLabel28";
            this.iCatLabel28.Size = new System.Drawing.Size(75, 23);
            this.iCatLabel28.TabIndex = 1;
            this.iCatLabel28.Text = "预处理";
            // 
            // iCatPanel2
            // 
            this.iCatPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatPanel2.Controls.Add(this.plProBar);
            this.iCatPanel2.Controls.Add(this.plOp);
            this.iCatPanel2.Controls.Add(this.pictureBox3);
            this.iCatPanel2.Controls.Add(this.panel4);
            this.iCatPanel2.Controls.Add(this.panel3);
            this.iCatPanel2.Controls.Add(this.panel2);
            this.iCatPanel2.Controls.Add(this.panel1);
            this.iCatPanel2.Controls.Add(this.iCatLabel13);
            this.iCatPanel2.Controls.Add(this.iCatLabel12);
            this.iCatPanel2.Controls.Add(this.iCatLabel11);
            this.iCatPanel2.Controls.Add(this.iCatLabel10);
            this.iCatPanel2.Controls.Add(this.pictureBox2);
            this.iCatPanel2.Controls.Add(this.iCatLabel9);
            this.iCatPanel2.Controls.Add(this.pictureBox1);
            this.iCatPanel2.Controls.Add(this.lblEastCharacters);
            this.iCatPanel2.Controls.Add(this.lblCharactersCount);
            this.iCatPanel2.Controls.Add(this.lblWordCount);
            this.iCatPanel2.Controls.Add(this.lblPageCount);
            this.iCatPanel2.Controls.Add(this.iCatLabel5);
            this.iCatPanel2.Controls.Add(this.iCatLabel4);
            this.iCatPanel2.Controls.Add(this.iCatLabel3);
            this.iCatPanel2.Controls.Add(this.iCatLabel2);
            this.iCatPanel2.Controls.Add(this.pictureBox4);
            this.iCatPanel2.Controls.Add(this.iCatLabel1);
            this.iCatPanel2.Location = new System.Drawing.Point(10, 30);
            this.iCatPanel2.Name = "iCatPanel2";
            this.iCatPanel2.Size = new System.Drawing.Size(400, 330);
            this.iCatPanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.iCatPanel2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.iCatPanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.iCatPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.iCatPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(211, 214, 216);
            this.iCatPanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.iCatPanel2.Style.GradientAngle = 90;
            this.iCatPanel2.TabIndex = 1;
            // 
            // plProBar
            // 
            this.plProBar.BackColor = System.Drawing.Color.FromArgb(248, 253, 254);
            this.plProBar.Controls.Add(this.lblMissionCounter);
            this.plProBar.Controls.Add(this.lblState);
            this.plProBar.Controls.Add(this.myProbar);
            this.plProBar.Location = new System.Drawing.Point(1, 289);
            this.plProBar.Name = "plProBar";
            this.plProBar.Padding = new System.Windows.Forms.Padding(3);
            this.plProBar.Size = new System.Drawing.Size(398, 40);
            this.plProBar.TabIndex = 34;
            // 
            // lblMissionCounter
            // 
            this.lblMissionCounter.AutoSize = true;
            this.lblMissionCounter.Location = new System.Drawing.Point(287, 7);
            this.lblMissionCounter.Name = "lblMissionCounter";
            this.lblMissionCounter.Size = new System.Drawing.Size(0, 12);
            this.lblMissionCounter.TabIndex = 2;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblState.Location = new System.Drawing.Point(13, 6);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(0, 17);
            this.lblState.TabIndex = 1;
            // 
            // myProbar
            // 
            this.myProbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myProbar.Location = new System.Drawing.Point(3, 27);
            this.myProbar.Name = "myProbar";
            this.myProbar.Size = new System.Drawing.Size(392, 10);
            this.myProbar.TabIndex = 0;
            // 
            // plOp
            // 
            this.plOp.BackColor = System.Drawing.Color.FromArgb(248, 253, 254);
            this.plOp.Controls.Add(this.btnOk);
            this.plOp.Controls.Add(this.btnFill);
            this.plOp.Controls.Add(this.txtBig);
            this.plOp.Controls.Add(this.iCatLabel27);
            this.plOp.Controls.Add(this.txtSmall);
            this.plOp.Controls.Add(this.iCatLabel26);
            this.plOp.Location = new System.Drawing.Point(1, 289);
            this.plOp.Name = "plOp";
            this.plOp.Size = new System.Drawing.Size(398, 40);
            this.plOp.TabIndex = 33;
            // 
            // btnOk
            // 
            this.btnOk.AlwaysShowBorder = true;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
            this.btnOk.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnOk.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.Location = new System.Drawing.Point(307, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 30;
            this.btnOk.Text = "开始分析";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFill
            // 
            this.btnFill.AlwaysShowBorder = true;
            this.btnFill.BackColor = System.Drawing.Color.Transparent;
            this.btnFill.BackgroundImage = global::Valdavia.VstoAddin.Vsto.Properties.Resources.pic_btnBk;
            this.btnFill.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnFill.BaseColorEnd = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(66)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.btnFill.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFill.Location = new System.Drawing.Point(307, 8);
            this.btnFill.Name = "btnFill";
            this.btnFill.Size = new System.Drawing.Size(75, 23);
            this.btnFill.TabIndex = 29;
            this.btnFill.Text = "填充语料";
            this.btnFill.UseVisualStyleBackColor = true;
            this.btnFill.Click += new System.EventHandler(this.btnFill_Click);
            // 
            // txtBig
            // 
            this.txtBig.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBig.Location = new System.Drawing.Point(115, 8);
            this.txtBig.Name = "txtBig";
            this.txtBig.Size = new System.Drawing.Size(41, 23);
            this.txtBig.TabIndex = 26;
            this.txtBig.Text = "10页";
            this.txtBig.Leave += new System.EventHandler(this.txtSmall_Leave);
            this.txtBig.Enter += new System.EventHandler(this.txtSmall_Enter);
            // 
            // iCatLabel27
            // 
            this.iCatLabel27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel27.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel27.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel27.Location = new System.Drawing.Point(95, 7);
            this.iCatLabel27.Name = "iCatLabel27";
            this.iCatLabel27.Size = new System.Drawing.Size(18, 23);
            this.iCatLabel27.TabIndex = 25;
            this.iCatLabel27.Text = "至";
            // 
            // txtSmall
            // 
            this.txtSmall.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSmall.Location = new System.Drawing.Point(52, 8);
            this.txtSmall.Name = "txtSmall";
            this.txtSmall.Size = new System.Drawing.Size(41, 23);
            this.txtSmall.TabIndex = 24;
            this.txtSmall.Text = "1页";
            this.txtSmall.Leave += new System.EventHandler(this.txtSmall_Leave);
            this.txtSmall.Enter += new System.EventHandler(this.txtSmall_Enter);
            // 
            // iCatLabel26
            // 
            this.iCatLabel26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel26.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel26.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel26.Location = new System.Drawing.Point(16, 7);
            this.iCatLabel26.Name = "iCatLabel26";
            this.iCatLabel26.Size = new System.Drawing.Size(43, 23);
            this.iCatLabel26.TabIndex = 23;
            this.iCatLabel26.Text = "范围：";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.LightGray;
            this.pictureBox3.Location = new System.Drawing.Point(0, 288);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(400, 1);
            this.pictureBox3.TabIndex = 32;
            this.pictureBox3.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lblLevel4Word);
            this.panel4.Controls.Add(this.lblLvevl4Sentence);
            this.panel4.Controls.Add(this.iCatLabel25);
            this.panel4.Controls.Add(this.ckLevel4);
            this.panel4.Location = new System.Drawing.Point(26, 239);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(338, 27);
            this.panel4.TabIndex = 31;
            this.panel4.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            this.panel4.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            // 
            // lblLevel4Word
            // 
            this.lblLevel4Word.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLevel4Word.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLevel4Word.ForeColor = System.Drawing.Color.Black;
            this.lblLevel4Word.Location = new System.Drawing.Point(279, 3);
            this.lblLevel4Word.Name = "lblLevel4Word";
            this.lblLevel4Word.Size = new System.Drawing.Size(32, 23);
            this.lblLevel4Word.TabIndex = 28;
            this.lblLevel4Word.Text = "0";
            // 
            // lblLvevl4Sentence
            // 
            this.lblLvevl4Sentence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLvevl4Sentence.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLvevl4Sentence.ForeColor = System.Drawing.Color.Black;
            this.lblLvevl4Sentence.Location = new System.Drawing.Point(192, 3);
            this.lblLvevl4Sentence.Name = "lblLvevl4Sentence";
            this.lblLvevl4Sentence.Size = new System.Drawing.Size(32, 23);
            this.lblLvevl4Sentence.TabIndex = 27;
            this.lblLvevl4Sentence.Text = "0";
            // 
            // iCatLabel25
            // 
            this.iCatLabel25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel25.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel25.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel25.Location = new System.Drawing.Point(88, 2);
            this.iCatLabel25.Name = "iCatLabel25";
            this.iCatLabel25.Size = new System.Drawing.Size(73, 23);
            this.iCatLabel25.TabIndex = 26;
            this.iCatLabel25.Text = "70% - 84%";
            // 
            // ckLevel4
            // 
            this.ckLevel4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckLevel4.Checked = true;
            this.ckLevel4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckLevel4.CheckValue = "Y";
            this.ckLevel4.Enabled = false;
            this.ckLevel4.Location = new System.Drawing.Point(30, 3);
            this.ckLevel4.Name = "ckLevel4";
            this.ckLevel4.Size = new System.Drawing.Size(21, 23);
            this.ckLevel4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckLevel4.TabIndex = 0;
            this.ckLevel4.TextColor = System.Drawing.Color.Black;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblLevel3Word);
            this.panel3.Controls.Add(this.lblLvevl3Sentence);
            this.panel3.Controls.Add(this.iCatLabel22);
            this.panel3.Controls.Add(this.ckLevel3);
            this.panel3.Location = new System.Drawing.Point(26, 212);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(338, 27);
            this.panel3.TabIndex = 30;
            this.panel3.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            this.panel3.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            // 
            // lblLevel3Word
            // 
            this.lblLevel3Word.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLevel3Word.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLevel3Word.ForeColor = System.Drawing.Color.Black;
            this.lblLevel3Word.Location = new System.Drawing.Point(279, 3);
            this.lblLevel3Word.Name = "lblLevel3Word";
            this.lblLevel3Word.Size = new System.Drawing.Size(32, 23);
            this.lblLevel3Word.TabIndex = 28;
            this.lblLevel3Word.Text = "0";
            // 
            // lblLvevl3Sentence
            // 
            this.lblLvevl3Sentence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLvevl3Sentence.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLvevl3Sentence.ForeColor = System.Drawing.Color.Black;
            this.lblLvevl3Sentence.Location = new System.Drawing.Point(192, 3);
            this.lblLvevl3Sentence.Name = "lblLvevl3Sentence";
            this.lblLvevl3Sentence.Size = new System.Drawing.Size(32, 23);
            this.lblLvevl3Sentence.TabIndex = 27;
            this.lblLvevl3Sentence.Text = "0";
            // 
            // iCatLabel22
            // 
            this.iCatLabel22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel22.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel22.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel22.Location = new System.Drawing.Point(88, 2);
            this.iCatLabel22.Name = "iCatLabel22";
            this.iCatLabel22.Size = new System.Drawing.Size(73, 23);
            this.iCatLabel22.TabIndex = 26;
            this.iCatLabel22.Text = "85% - 94%";
            // 
            // ckLevel3
            // 
            this.ckLevel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckLevel3.Checked = true;
            this.ckLevel3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckLevel3.CheckValue = "Y";
            this.ckLevel3.Enabled = false;
            this.ckLevel3.Location = new System.Drawing.Point(30, 3);
            this.ckLevel3.Name = "ckLevel3";
            this.ckLevel3.Size = new System.Drawing.Size(21, 23);
            this.ckLevel3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckLevel3.TabIndex = 0;
            this.ckLevel3.TextColor = System.Drawing.Color.Black;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblLevel2Word);
            this.panel2.Controls.Add(this.lblLvevl2Sentence);
            this.panel2.Controls.Add(this.iCatLabel19);
            this.panel2.Controls.Add(this.ckLevel2);
            this.panel2.Location = new System.Drawing.Point(26, 185);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(338, 27);
            this.panel2.TabIndex = 29;
            this.panel2.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            this.panel2.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            // 
            // lblLevel2Word
            // 
            this.lblLevel2Word.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLevel2Word.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLevel2Word.ForeColor = System.Drawing.Color.Black;
            this.lblLevel2Word.Location = new System.Drawing.Point(279, 3);
            this.lblLevel2Word.Name = "lblLevel2Word";
            this.lblLevel2Word.Size = new System.Drawing.Size(32, 23);
            this.lblLevel2Word.TabIndex = 28;
            this.lblLevel2Word.Text = "0";
            // 
            // lblLvevl2Sentence
            // 
            this.lblLvevl2Sentence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLvevl2Sentence.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLvevl2Sentence.ForeColor = System.Drawing.Color.Black;
            this.lblLvevl2Sentence.Location = new System.Drawing.Point(192, 3);
            this.lblLvevl2Sentence.Name = "lblLvevl2Sentence";
            this.lblLvevl2Sentence.Size = new System.Drawing.Size(32, 23);
            this.lblLvevl2Sentence.TabIndex = 27;
            this.lblLvevl2Sentence.Text = "0";
            // 
            // iCatLabel19
            // 
            this.iCatLabel19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel19.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel19.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel19.Location = new System.Drawing.Point(88, 2);
            this.iCatLabel19.Name = "iCatLabel19";
            this.iCatLabel19.Size = new System.Drawing.Size(74, 23);
            this.iCatLabel19.TabIndex = 26;
            this.iCatLabel19.Text = "95% - 99%";
            // 
            // ckLevel2
            // 
            this.ckLevel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckLevel2.Checked = true;
            this.ckLevel2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckLevel2.CheckValue = "Y";
            this.ckLevel2.Enabled = false;
            this.ckLevel2.Location = new System.Drawing.Point(30, 3);
            this.ckLevel2.Name = "ckLevel2";
            this.ckLevel2.Size = new System.Drawing.Size(21, 23);
            this.ckLevel2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckLevel2.TabIndex = 0;
            this.ckLevel2.TextColor = System.Drawing.Color.Black;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblLevel1Word);
            this.panel1.Controls.Add(this.lblLvevl1Sentence);
            this.panel1.Controls.Add(this.iCatLabel14);
            this.panel1.Controls.Add(this.ckLevel1);
            this.panel1.Location = new System.Drawing.Point(26, 158);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(338, 27);
            this.panel1.TabIndex = 25;
            this.panel1.MouseLeave += new System.EventHandler(this.panel1_MouseLeave);
            this.panel1.MouseEnter += new System.EventHandler(this.panel1_MouseEnter);
            // 
            // lblLevel1Word
            // 
            this.lblLevel1Word.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLevel1Word.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLevel1Word.ForeColor = System.Drawing.Color.Black;
            this.lblLevel1Word.Location = new System.Drawing.Point(279, 3);
            this.lblLevel1Word.Name = "lblLevel1Word";
            this.lblLevel1Word.Size = new System.Drawing.Size(32, 23);
            this.lblLevel1Word.TabIndex = 28;
            this.lblLevel1Word.Text = "0";
            // 
            // lblLvevl1Sentence
            // 
            this.lblLvevl1Sentence.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLvevl1Sentence.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLvevl1Sentence.ForeColor = System.Drawing.Color.Black;
            this.lblLvevl1Sentence.Location = new System.Drawing.Point(192, 3);
            this.lblLvevl1Sentence.Name = "lblLvevl1Sentence";
            this.lblLvevl1Sentence.Size = new System.Drawing.Size(32, 23);
            this.lblLvevl1Sentence.TabIndex = 27;
            this.lblLvevl1Sentence.Text = "0";
            // 
            // iCatLabel14
            // 
            this.iCatLabel14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel14.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel14.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel14.Location = new System.Drawing.Point(102, 2);
            this.iCatLabel14.Name = "iCatLabel14";
            this.iCatLabel14.Size = new System.Drawing.Size(37, 23);
            this.iCatLabel14.TabIndex = 26;
            this.iCatLabel14.Text = "100%";
            // 
            // ckLevel1
            // 
            this.ckLevel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckLevel1.Checked = true;
            this.ckLevel1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckLevel1.CheckValue = "Y";
            this.ckLevel1.Enabled = false;
            this.ckLevel1.Location = new System.Drawing.Point(30, 3);
            this.ckLevel1.Name = "ckLevel1";
            this.ckLevel1.Size = new System.Drawing.Size(21, 23);
            this.ckLevel1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckLevel1.TabIndex = 0;
            this.ckLevel1.TextColor = System.Drawing.Color.Black;
            // 
            // iCatLabel13
            // 
            this.iCatLabel13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel13.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel13.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel13.Location = new System.Drawing.Point(303, 134);
            this.iCatLabel13.Name = "iCatLabel13";
            this.iCatLabel13.Size = new System.Drawing.Size(43, 23);
            this.iCatLabel13.TabIndex = 24;
            this.iCatLabel13.Text = "字数";
            // 
            // iCatLabel12
            // 
            this.iCatLabel12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel12.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel12.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel12.Location = new System.Drawing.Point(216, 134);
            this.iCatLabel12.Name = "iCatLabel12";
            this.iCatLabel12.Size = new System.Drawing.Size(43, 23);
            this.iCatLabel12.TabIndex = 23;
            this.iCatLabel12.Text = "句数";
            // 
            // iCatLabel11
            // 
            this.iCatLabel11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel11.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel11.Location = new System.Drawing.Point(124, 134);
            this.iCatLabel11.Name = "iCatLabel11";
            this.iCatLabel11.Size = new System.Drawing.Size(43, 23);
            this.iCatLabel11.TabIndex = 22;
            this.iCatLabel11.Text = "匹配度";
            // 
            // iCatLabel10
            // 
            this.iCatLabel10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel10.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel10.Location = new System.Drawing.Point(50, 134);
            this.iCatLabel10.Name = "iCatLabel10";
            this.iCatLabel10.Size = new System.Drawing.Size(43, 23);
            this.iCatLabel10.TabIndex = 21;
            this.iCatLabel10.Text = "选择";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.LightGray;
            this.pictureBox2.Location = new System.Drawing.Point(10, 128);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(380, 1);
            this.pictureBox2.TabIndex = 20;
            this.pictureBox2.TabStop = false;
            // 
            // iCatLabel9
            // 
            this.iCatLabel9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel9.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel9.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel9.Location = new System.Drawing.Point(10, 103);
            this.iCatLabel9.Name = "iCatLabel9";
            this.iCatLabel9.Size = new System.Drawing.Size(93, 23);
            this.iCatLabel9.TabIndex = 19;
            this.iCatLabel9.Text = "匹配统计";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.LightGray;
            this.pictureBox1.Location = new System.Drawing.Point(10, 94);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(380, 1);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // lblEastCharacters
            // 
            this.lblEastCharacters.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEastCharacters.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEastCharacters.ForeColor = System.Drawing.Color.Black;
            this.lblEastCharacters.Location = new System.Drawing.Point(284, 67);
            this.lblEastCharacters.Name = "lblEastCharacters";
            this.lblEastCharacters.Size = new System.Drawing.Size(62, 23);
            this.lblEastCharacters.TabIndex = 17;
            // 
            // lblCharactersCount
            // 
            this.lblCharactersCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblCharactersCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCharactersCount.ForeColor = System.Drawing.Color.Black;
            this.lblCharactersCount.Location = new System.Drawing.Point(284, 38);
            this.lblCharactersCount.Name = "lblCharactersCount";
            this.lblCharactersCount.Size = new System.Drawing.Size(62, 23);
            this.lblCharactersCount.TabIndex = 16;
            // 
            // lblWordCount
            // 
            this.lblWordCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWordCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWordCount.ForeColor = System.Drawing.Color.Black;
            this.lblWordCount.Location = new System.Drawing.Point(94, 67);
            this.lblWordCount.Name = "lblWordCount";
            this.lblWordCount.Size = new System.Drawing.Size(62, 23);
            this.lblWordCount.TabIndex = 15;
            // 
            // lblPageCount
            // 
            this.lblPageCount.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPageCount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPageCount.ForeColor = System.Drawing.Color.Black;
            this.lblPageCount.Location = new System.Drawing.Point(94, 38);
            this.lblPageCount.Name = "lblPageCount";
            this.lblPageCount.Size = new System.Drawing.Size(62, 23);
            this.lblPageCount.TabIndex = 14;
            // 
            // iCatLabel5
            // 
            this.iCatLabel5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel5.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel5.Location = new System.Drawing.Point(185, 67);
            this.iCatLabel5.Name = "iCatLabel5";
            this.iCatLabel5.Size = new System.Drawing.Size(107, 23);
            this.iCatLabel5.TabIndex = 13;
            this.iCatLabel5.Text = "中（朝）文字符：";
            // 
            // iCatLabel4
            // 
            this.iCatLabel4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel4.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel4.Location = new System.Drawing.Point(185, 38);
            this.iCatLabel4.Name = "iCatLabel4";
            this.iCatLabel4.Size = new System.Drawing.Size(93, 23);
            this.iCatLabel4.TabIndex = 12;
            this.iCatLabel4.Text = "非中文单词：";
            // 
            // iCatLabel3
            // 
            this.iCatLabel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel3.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel3.Location = new System.Drawing.Point(51, 67);
            this.iCatLabel3.Name = "iCatLabel3";
            this.iCatLabel3.Size = new System.Drawing.Size(93, 23);
            this.iCatLabel3.TabIndex = 11;
            this.iCatLabel3.Text = "字数：";
            // 
            // iCatLabel2
            // 
            this.iCatLabel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel2.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel2.Location = new System.Drawing.Point(51, 38);
            this.iCatLabel2.Name = "iCatLabel2";
            this.iCatLabel2.Size = new System.Drawing.Size(93, 23);
            this.iCatLabel2.TabIndex = 10;
            this.iCatLabel2.Text = "页数：";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.LightGray;
            this.pictureBox4.Location = new System.Drawing.Point(10, 31);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(380, 1);
            this.pictureBox4.TabIndex = 9;
            this.pictureBox4.TabStop = false;
            // 
            // iCatLabel1
            // 
            this.iCatLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatLabel1.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel1.Location = new System.Drawing.Point(10, 7);
            this.iCatLabel1.Name = "iCatLabel1";
            this.iCatLabel1.Size = new System.Drawing.Size(93, 23);
            this.iCatLabel1.TabIndex = 0;
            this.iCatLabel1.Text = "字数统计";
            // 
            // PretreatmentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 372);
            this.Controls.Add(this.panel5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PretreatmentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PretreatmentForm";
            this.Load += new System.EventHandler(this.PretreatmentForm_Load);
            this.panel5.ResumeLayout(false);
            this.iCatPanel1.ResumeLayout(false);
            this.iCatPanel2.ResumeLayout(false);
            this.plProBar.ResumeLayout(false);
            this.plProBar.PerformLayout();
            this.plOp.ResumeLayout(false);
            this.plOp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
