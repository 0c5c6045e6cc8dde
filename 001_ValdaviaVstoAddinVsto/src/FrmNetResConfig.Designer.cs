namespace Valdavia.VstoAddin.Vsto
{
    partial class FrmNetResConfig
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNetResConfig));
            this.iCatGroupPanel1 = new Valdavia.Framework.Controls.ICatGroupPanel();
            this.ckbAutoSearch = new Valdavia.Framework.Controls.ICatCheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ckbSent = new Valdavia.Framework.Controls.ICatCheckBox();
            this.ckbTranslate = new Valdavia.Framework.Controls.ICatCheckBox();
            this.ckbTerm = new Valdavia.Framework.Controls.ICatCheckBox();
            this.iCatLabel2 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel1 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatGroupPanel2 = new Valdavia.Framework.Controls.ICatGroupPanel();
            this.iCatLabel5 = new Valdavia.Framework.Controls.ICatLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtnBiYing = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbExcite = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbtnYoudao = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbtnGoogle = new Valdavia.Framework.Controls.ICatRadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtnYoudaoSent = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbtnQianyiSent = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbtnJuKuSent = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbtnAiCibaSent = new Valdavia.Framework.Controls.ICatRadioButton();
            this.iCatLabel4 = new Valdavia.Framework.Controls.ICatLabel();
            this.iCatLabel3 = new Valdavia.Framework.Controls.ICatLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbtnQianYiDict = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbtnAicibaDict = new Valdavia.Framework.Controls.ICatRadioButton();
            this.rbtnYoudaoDic = new Valdavia.Framework.Controls.ICatRadioButton();
            this.btnOk = new Valdavia.Framework.Controls.ICatButtonEx();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbNaver = new Valdavia.Framework.Controls.ICatRadioButton();
            this.pnlBorder.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.iCatGroupPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.iCatGroupPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(518, 30);
            // 
            // pnlBorder
            // 
            this.pnlBorder.Size = new System.Drawing.Size(518, 283);
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.panel4);
            this.pnlContent.Size = new System.Drawing.Size(498, 273);
            // 
            // iCatGroupPanel1
            // 
            this.iCatGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.iCatGroupPanel1.CanvasColor = System.Drawing.Color.Transparent;
            this.iCatGroupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatGroupPanel1.Controls.Add(this.ckbAutoSearch);
            this.iCatGroupPanel1.Controls.Add(this.panel3);
            this.iCatGroupPanel1.Controls.Add(this.iCatLabel2);
            this.iCatGroupPanel1.Controls.Add(this.iCatLabel1);
            this.iCatGroupPanel1.DrawTitleBox = false;
            this.iCatGroupPanel1.Location = new System.Drawing.Point(1, 5);
            this.iCatGroupPanel1.Name = "iCatGroupPanel1";
            this.iCatGroupPanel1.Size = new System.Drawing.Size(364, 91);
            this.iCatGroupPanel1.Style.BackColor = System.Drawing.Color.White;
            this.iCatGroupPanel1.Style.BackColor2 = System.Drawing.Color.White;
            this.iCatGroupPanel1.Style.BackColorGradientAngle = 90;
            this.iCatGroupPanel1.Style.BorderBottomWidth = 1;
            this.iCatGroupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.iCatGroupPanel1.Style.BorderLeftWidth = 1;
            this.iCatGroupPanel1.Style.BorderRightWidth = 1;
            this.iCatGroupPanel1.Style.BorderTopWidth = 1;
            this.iCatGroupPanel1.Style.CornerDiameter = 4;
            this.iCatGroupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.iCatGroupPanel1.Style.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatGroupPanel1.Style.PaddingLeft = 10;
            this.iCatGroupPanel1.Style.TextColor = System.Drawing.Color.FromArgb(30, 59, 88);
            this.iCatGroupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatGroupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatGroupPanel1.TabIndex = 2;
            this.iCatGroupPanel1.Text = "侧边栏查询服务设置";
            // 
            // ckbAutoSearch
            // 
            this.ckbAutoSearch.AutoSize = true;
            this.ckbAutoSearch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbAutoSearch.FocusCuesEnabled = false;
            this.ckbAutoSearch.Location = new System.Drawing.Point(95, 47);
            this.ckbAutoSearch.Name = "ckbAutoSearch";
            this.ckbAutoSearch.Size = new System.Drawing.Size(150, 20);
            this.ckbAutoSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbAutoSearch.TabIndex = 5;
            this.ckbAutoSearch.Text = "侧边栏取词后自动查询";
            this.ckbAutoSearch.TextColor = System.Drawing.Color.Black;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ckbSent);
            this.panel3.Controls.Add(this.ckbTranslate);
            this.panel3.Controls.Add(this.ckbTerm);
            this.panel3.Location = new System.Drawing.Point(91, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(219, 30);
            this.panel3.TabIndex = 4;
            // 
            // ckbSent
            // 
            this.ckbSent.AutoSize = true;
            this.ckbSent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbSent.FocusCuesEnabled = false;
            this.ckbSent.Location = new System.Drawing.Point(128, 6);
            this.ckbSent.Name = "ckbSent";
            this.ckbSent.Size = new System.Drawing.Size(88, 20);
            this.ckbSent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbSent.TabIndex = 2;
            this.ckbSent.Text = "语料、例句";
            this.ckbSent.TextColor = System.Drawing.Color.Black;
            // 
            // ckbTranslate
            // 
            this.ckbTranslate.AutoSize = true;
            this.ckbTranslate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbTranslate.FocusCuesEnabled = false;
            this.ckbTranslate.Location = new System.Drawing.Point(67, 6);
            this.ckbTranslate.Name = "ckbTranslate";
            this.ckbTranslate.Size = new System.Drawing.Size(51, 20);
            this.ckbTranslate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbTranslate.TabIndex = 1;
            this.ckbTranslate.Text = "释义";
            this.ckbTranslate.TextColor = System.Drawing.Color.Black;
            // 
            // ckbTerm
            // 
            this.ckbTerm.AutoSize = true;
            this.ckbTerm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ckbTerm.FocusCuesEnabled = false;
            this.ckbTerm.Location = new System.Drawing.Point(4, 6);
            this.ckbTerm.Name = "ckbTerm";
            this.ckbTerm.Size = new System.Drawing.Size(51, 20);
            this.ckbTerm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ckbTerm.TabIndex = 0;
            this.ckbTerm.Text = "术语";
            this.ckbTerm.TextColor = System.Drawing.Color.Black;
            // 
            // iCatLabel2
            // 
            this.iCatLabel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel2.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel2.Location = new System.Drawing.Point(17, 45);
            this.iCatLabel2.Name = "iCatLabel2";
            this.iCatLabel2.Size = new System.Drawing.Size(75, 23);
            this.iCatLabel2.TabIndex = 1;
            this.iCatLabel2.Text = "自动查询：";
            // 
            // iCatLabel1
            // 
            this.iCatLabel1.AutoSize = true;
            this.iCatLabel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel1.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel1.Location = new System.Drawing.Point(17, 15);
            this.iCatLabel1.Name = "iCatLabel1";
            this.iCatLabel1.Size = new System.Drawing.Size(68, 20);
            this.iCatLabel1.TabIndex = 0;
            this.iCatLabel1.Text = "开启服务：";
            // 
            // iCatGroupPanel2
            // 
            this.iCatGroupPanel2.CanvasColor = System.Drawing.SystemColors.Control;
            this.iCatGroupPanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.iCatGroupPanel2.Controls.Add(this.iCatLabel5);
            this.iCatGroupPanel2.Controls.Add(this.panel1);
            this.iCatGroupPanel2.Controls.Add(this.flowLayoutPanel1);
            this.iCatGroupPanel2.Controls.Add(this.iCatLabel4);
            this.iCatGroupPanel2.Controls.Add(this.iCatLabel3);
            this.iCatGroupPanel2.Controls.Add(this.panel2);
            this.iCatGroupPanel2.DrawTitleBox = false;
            this.iCatGroupPanel2.Location = new System.Drawing.Point(2, 102);
            this.iCatGroupPanel2.Name = "iCatGroupPanel2";
            this.iCatGroupPanel2.Size = new System.Drawing.Size(491, 125);
            this.iCatGroupPanel2.Style.BackColorGradientAngle = 90;
            this.iCatGroupPanel2.Style.BorderBottomWidth = 1;
            this.iCatGroupPanel2.Style.BorderLeftWidth = 1;
            this.iCatGroupPanel2.Style.BorderRightWidth = 1;
            this.iCatGroupPanel2.Style.BorderTopWidth = 1;
            this.iCatGroupPanel2.Style.CornerDiameter = 4;
            this.iCatGroupPanel2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.iCatGroupPanel2.Style.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.iCatGroupPanel2.Style.PaddingLeft = 10;
            this.iCatGroupPanel2.Style.TextColor = System.Drawing.Color.FromArgb(30, 59, 88);
            this.iCatGroupPanel2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatGroupPanel2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatGroupPanel2.TabIndex = 3;
            this.iCatGroupPanel2.Text = "网络资源接口设置";
            // 
            // iCatLabel5
            // 
            this.iCatLabel5.AutoSize = true;
            this.iCatLabel5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel5.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel5.Location = new System.Drawing.Point(17, 43);
            this.iCatLabel5.Name = "iCatLabel5";
            this.iCatLabel5.Size = new System.Drawing.Size(93, 20);
            this.iCatLabel5.TabIndex = 6;
            this.iCatLabel5.Text = "机器翻译接口：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbNaver);
            this.panel1.Controls.Add(this.rbtnBiYing);
            this.panel1.Controls.Add(this.rbExcite);
            this.panel1.Controls.Add(this.rbtnYoudao);
            this.panel1.Controls.Add(this.rbtnGoogle);
            this.panel1.Location = new System.Drawing.Point(106, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(374, 30);
            this.panel1.TabIndex = 5;
            // 
            // rbtnBiYing
            // 
            this.rbtnBiYing.AutoSize = true;
            this.rbtnBiYing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnBiYing.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnBiYing.FocusCuesEnabled = false;
            this.rbtnBiYing.Location = new System.Drawing.Point(60, 6);
            this.rbtnBiYing.Name = "rbtnBiYing";
            this.rbtnBiYing.Size = new System.Drawing.Size(51, 20);
            this.rbtnBiYing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnBiYing.TabIndex = 4;
            this.rbtnBiYing.Text = "必应";
            this.rbtnBiYing.TextColor = System.Drawing.Color.Black;
            // 
            // rbExcite
            // 
            this.rbExcite.AutoSize = true;
            this.rbExcite.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbExcite.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbExcite.FocusCuesEnabled = false;
            this.rbExcite.Location = new System.Drawing.Point(178, 6);
            this.rbExcite.Name = "rbExcite";
            this.rbExcite.Size = new System.Drawing.Size(94, 20);
            this.rbExcite.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbExcite.TabIndex = 3;
            this.rbExcite.Text = "Excite(日语)";
            this.rbExcite.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnYoudao
            // 
            this.rbtnYoudao.AutoSize = true;
            this.rbtnYoudao.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnYoudao.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnYoudao.FocusCuesEnabled = false;
            this.rbtnYoudao.Location = new System.Drawing.Point(119, 6);
            this.rbtnYoudao.Name = "rbtnYoudao";
            this.rbtnYoudao.Size = new System.Drawing.Size(51, 20);
            this.rbtnYoudao.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnYoudao.TabIndex = 2;
            this.rbtnYoudao.Text = "有道";
            this.rbtnYoudao.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnGoogle
            // 
            this.rbtnGoogle.AutoSize = true;
            this.rbtnGoogle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnGoogle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnGoogle.FocusCuesEnabled = false;
            this.rbtnGoogle.Location = new System.Drawing.Point(3, 6);
            this.rbtnGoogle.Name = "rbtnGoogle";
            this.rbtnGoogle.Size = new System.Drawing.Size(51, 20);
            this.rbtnGoogle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnGoogle.TabIndex = 1;
            this.rbtnGoogle.Text = "谷歌";
            this.rbtnGoogle.TextColor = System.Drawing.Color.Black;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rbtnYoudaoSent);
            this.flowLayoutPanel1.Controls.Add(this.rbtnQianyiSent);
            this.flowLayoutPanel1.Controls.Add(this.rbtnJuKuSent);
            this.flowLayoutPanel1.Controls.Add(this.rbtnAiCibaSent);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(106, 67);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(296, 31);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // rbtnYoudaoSent
            // 
            this.rbtnYoudaoSent.AutoSize = true;
            this.rbtnYoudaoSent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnYoudaoSent.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnYoudaoSent.FocusCuesEnabled = false;
            this.rbtnYoudaoSent.Location = new System.Drawing.Point(3, 3);
            this.rbtnYoudaoSent.Name = "rbtnYoudaoSent";
            this.rbtnYoudaoSent.Size = new System.Drawing.Size(51, 20);
            this.rbtnYoudaoSent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnYoudaoSent.TabIndex = 5;
            this.rbtnYoudaoSent.Text = "有道";
            this.rbtnYoudaoSent.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnQianyiSent
            // 
            this.rbtnQianyiSent.AutoSize = true;
            this.rbtnQianyiSent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnQianyiSent.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnQianyiSent.FocusCuesEnabled = false;
            this.rbtnQianyiSent.Location = new System.Drawing.Point(60, 3);
            this.rbtnQianyiSent.Name = "rbtnQianyiSent";
            this.rbtnQianyiSent.Size = new System.Drawing.Size(88, 20);
            this.rbtnQianyiSent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnQianyiSent.TabIndex = 7;
            this.rbtnQianyiSent.Text = "千亿（俄）";
            this.rbtnQianyiSent.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnJuKuSent
            // 
            this.rbtnJuKuSent.AutoSize = true;
            this.rbtnJuKuSent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnJuKuSent.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnJuKuSent.FocusCuesEnabled = false;
            this.rbtnJuKuSent.Location = new System.Drawing.Point(154, 3);
            this.rbtnJuKuSent.Name = "rbtnJuKuSent";
            this.rbtnJuKuSent.Size = new System.Drawing.Size(51, 20);
            this.rbtnJuKuSent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnJuKuSent.TabIndex = 8;
            this.rbtnJuKuSent.Text = "句酷";
            this.rbtnJuKuSent.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnAiCibaSent
            // 
            this.rbtnAiCibaSent.AutoSize = true;
            this.rbtnAiCibaSent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnAiCibaSent.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnAiCibaSent.FocusCuesEnabled = false;
            this.rbtnAiCibaSent.Location = new System.Drawing.Point(211, 3);
            this.rbtnAiCibaSent.Name = "rbtnAiCibaSent";
            this.rbtnAiCibaSent.Size = new System.Drawing.Size(64, 20);
            this.rbtnAiCibaSent.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnAiCibaSent.TabIndex = 6;
            this.rbtnAiCibaSent.Text = "爱词霸";
            this.rbtnAiCibaSent.TextColor = System.Drawing.Color.Black;
            // 
            // iCatLabel4
            // 
            this.iCatLabel4.AutoSize = true;
            this.iCatLabel4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel4.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel4.Location = new System.Drawing.Point(17, 70);
            this.iCatLabel4.Name = "iCatLabel4";
            this.iCatLabel4.Size = new System.Drawing.Size(93, 20);
            this.iCatLabel4.TabIndex = 3;
            this.iCatLabel4.Text = "例句资源接口：";
            // 
            // iCatLabel3
            // 
            this.iCatLabel3.AutoSize = true;
            this.iCatLabel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iCatLabel3.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel3.Location = new System.Drawing.Point(17, 15);
            this.iCatLabel3.Name = "iCatLabel3";
            this.iCatLabel3.Size = new System.Drawing.Size(93, 20);
            this.iCatLabel3.TabIndex = 2;
            this.iCatLabel3.Text = "词典资源接口：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbtnQianYiDict);
            this.panel2.Controls.Add(this.rbtnAicibaDict);
            this.panel2.Controls.Add(this.rbtnYoudaoDic);
            this.panel2.Location = new System.Drawing.Point(101, 9);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(238, 30);
            this.panel2.TabIndex = 1;
            // 
            // rbtnQianYiDict
            // 
            this.rbtnQianYiDict.AutoSize = true;
            this.rbtnQianYiDict.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnQianYiDict.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnQianYiDict.FocusCuesEnabled = false;
            this.rbtnQianYiDict.Location = new System.Drawing.Point(65, 6);
            this.rbtnQianYiDict.Name = "rbtnQianYiDict";
            this.rbtnQianYiDict.Size = new System.Drawing.Size(88, 20);
            this.rbtnQianYiDict.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnQianYiDict.TabIndex = 4;
            this.rbtnQianYiDict.Text = "千亿（俄）";
            this.rbtnQianYiDict.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnAicibaDict
            // 
            this.rbtnAicibaDict.AutoSize = true;
            this.rbtnAicibaDict.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnAicibaDict.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnAicibaDict.FocusCuesEnabled = false;
            this.rbtnAicibaDict.Location = new System.Drawing.Point(159, 6);
            this.rbtnAicibaDict.Name = "rbtnAicibaDict";
            this.rbtnAicibaDict.Size = new System.Drawing.Size(64, 20);
            this.rbtnAicibaDict.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnAicibaDict.TabIndex = 2;
            this.rbtnAicibaDict.Text = "爱词霸";
            this.rbtnAicibaDict.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnYoudaoDic
            // 
            this.rbtnYoudaoDic.AutoSize = true;
            this.rbtnYoudaoDic.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbtnYoudaoDic.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbtnYoudaoDic.FocusCuesEnabled = false;
            this.rbtnYoudaoDic.Location = new System.Drawing.Point(8, 6);
            this.rbtnYoudaoDic.Name = "rbtnYoudaoDic";
            this.rbtnYoudaoDic.Size = new System.Drawing.Size(51, 20);
            this.rbtnYoudaoDic.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbtnYoudaoDic.TabIndex = 1;
            this.rbtnYoudaoDic.Text = "有道";
            this.rbtnYoudaoDic.TextColor = System.Drawing.Color.Black;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.AlwaysShowBorder = true;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.BaseColor = System.Drawing.Color.FromArgb(10, 66, 204, 255);
            this.btnOk.BaseColorEnd = System.Drawing.Color.FromArgb(255, 216, 108);
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(212, 215, 217);
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(398, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Controls.Add(this.iCatGroupPanel1);
            this.panel4.Controls.Add(this.iCatGroupPanel2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.ForeColor = System.Drawing.Color.Black;
            this.panel4.Location = new System.Drawing.Point(1, 1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(496, 271);
            this.panel4.TabIndex = 5;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(248, 253, 254);
            this.panel5.Controls.Add(this.btnOk);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 235);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(1);
            this.panel5.Size = new System.Drawing.Size(496, 36);
            this.panel5.TabIndex = 5;
            this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
            // 
            // rbNaver
            // 
            this.rbNaver.AutoSize = true;
            this.rbNaver.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbNaver.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rbNaver.FocusCuesEnabled = false;
            this.rbNaver.Location = new System.Drawing.Point(276, 5);
            this.rbNaver.Name = "rbNaver";
            this.rbNaver.Size = new System.Drawing.Size(95, 20);
            this.rbNaver.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rbNaver.TabIndex = 5;
            this.rbNaver.Text = "Naver(韩语)";
            this.rbNaver.TextColor = System.Drawing.Color.Black;
            // 
            // FrmNetResConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 315);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNetResConfig";
            this.ShowInTaskbar = false;
            this.ShowMax = false;
            this.ShowMini = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网络资源配置";
            this.Load += new System.EventHandler(this.FrmNetResConfig_Load);
            this.pnlBorder.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.iCatGroupPanel1.ResumeLayout(false);
            this.iCatGroupPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.iCatGroupPanel2.ResumeLayout(false);
            this.iCatGroupPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Valdavia.Framework.Controls.ICatGroupPanel iCatGroupPanel1;
        private Valdavia.Framework.Controls.ICatCheckBox ckbAutoSearch;
        private System.Windows.Forms.Panel panel3;
        private Valdavia.Framework.Controls.ICatCheckBox ckbSent;
        private Valdavia.Framework.Controls.ICatCheckBox ckbTranslate;
        private Valdavia.Framework.Controls.ICatCheckBox ckbTerm;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel2;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel1;
        private Valdavia.Framework.Controls.ICatGroupPanel iCatGroupPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnYoudaoSent;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnQianyiSent;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnJuKuSent;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnAiCibaSent;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel4;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel3;
        private System.Windows.Forms.Panel panel2;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnQianYiDict;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnAicibaDict;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnYoudaoDic;
        private System.Windows.Forms.Panel panel1;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnBiYing;
        private Valdavia.Framework.Controls.ICatRadioButton rbExcite;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnYoudao;
        private Valdavia.Framework.Controls.ICatRadioButton rbtnGoogle;
        private Valdavia.Framework.Controls.ICatLabel iCatLabel5;
        private Valdavia.Framework.Controls.ICatButtonEx btnOk;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private Valdavia.Framework.Controls.ICatRadioButton rbNaver;
    }
}
