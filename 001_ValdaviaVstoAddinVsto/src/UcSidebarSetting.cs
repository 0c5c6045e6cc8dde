/*
 * A settings page that shows the translation-engine part of a shared SystemConfigData as check
 * boxes and radio buttons. Init takes the config object from the hosting main control, keeps it,
 * and checks the boxes whose flags are set in HtmlMark and the radio buttons that match the stored
 * dictionary and example-sentence sources. Save reads the controls back into that same object.
 * Init, or the SystemConfig setter, must run before Save, because Save dereferences SystemConfig.
 * The control always reports that it can close and save.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Business;
using Valdavia.Framework.Common;
using Valdavia.Framework.Controls;
using Valdavia.Framework.Log;
using Valdavia.Framework.Service;
using Valdavia.Framework.Utility;

namespace Valdavia.VstoAddin.Vsto
{
    public class UcSidebarSetting : UserControl,IOptControl
    {
        /// <summary>
        /// Set by Init from the main control; Save writes into whatever object this field refers
        /// to.
        /// </summary>
        private Valdavia.Common.Data.SystemConfigData _SystemConfig;
        /// <summary>    
        /// 必需的设计器变量。    
        ///</summary>
        private System.ComponentModel.IContainer components = null;
        private ICatGroupPanel iCatGroupPanel1;
        private ICatLabel iCatLabel2;
        private ICatLabel iCatLabel1;
        private ICatCheckBox ckbAutoSearch;
        private System.Windows.Forms.Panel panel3;
        private ICatCheckBox ckbSent;
        private ICatCheckBox ckbTranslate;
        private ICatCheckBox ckbTerm;
        private ICatGroupPanel iCatGroupPanel2;
        private ICatLabel iCatLabel3;
        private System.Windows.Forms.Panel panel2;
        private ICatRadioButton rbtnQianYiDict;
        private ICatRadioButton rbtnAicibaDict;
        private ICatRadioButton rbtnYoudaoDic;
        private ICatLabel iCatLabel4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private ICatRadioButton rbtnYoudaoSent;
        private ICatRadioButton rbtnQianyiSent;
        private ICatRadioButton rbtnJuKuSent;
        private ICatRadioButton rbtnAiCibaSent;

        public UcSidebarSetting()
        {
            // Builds every child control, so Init and Save can read and set them once the
            // constructor returns.
            InitializeComponent();
        }
        /// <summary>
        /// 系统设置参数
        /// </summary>
        public SystemConfigData SystemConfig
        {
            get { return _SystemConfig; }
            set { _SystemConfig = value; }
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Each checked box adds its flag value and each unchecked box adds 0, and the three
            // values are OR-ed together. For example, with Term and Sent checked and Translate
            // unchecked, HtmlMark becomes Term | Phase.
            int term = ckbTerm.Checked ? ( int)ValdaviaHtmlMark.Term : 0;
            int trans = ckbTranslate.Checked ? ( int)ValdaviaHtmlMark.Translation : 0;
            int sent = ckbSent.Checked ? (int)ValdaviaHtmlMark.Phase : 0;            
            var htmlMark = term | trans | sent;
            SystemConfig.TranslationEngine.HtmlMark = htmlMark;
            SystemConfig.TranslationEngine.IsAutoSearch = ckbAutoSearch.Checked;

            // The first checked button in this chain wins. If no dictionary button is checked,
            // NetworkMeaning keeps its earlier value.
            if (rbtnYoudaoDic.Checked)
            {
                SystemConfig.TranslationEngine.NetworkMeaning = ( int)ValdaviaNetworkMeaning.Youdao;
            }
            else if (rbtnQianYiDict.Checked)
            {
                SystemConfig.TranslationEngine.NetworkMeaning = (int)ValdaviaNetworkMeaning.Lingvo;
            }
            else if (rbtnAicibaDict.Checked)
            {
                SystemConfig.TranslationEngine.NetworkMeaning = (int)ValdaviaNetworkMeaning.Iciba;
            }

            // The example-sentence source follows the same rule: the first checked button wins,
            // and with none checked ReferenceExample is left unchanged.
            if (rbtnYoudaoSent.Checked)
            {
                SystemConfig.TranslationEngine.ReferenceExample = (int)ValdaviaWebSite.Youdao;
            }
            else if (rbtnQianyiSent.Checked)
            {
                SystemConfig.TranslationEngine.ReferenceExample = (int)ValdaviaWebSite.Lingvo;
            }
            else if (rbtnJuKuSent.Checked)
            {
                SystemConfig.TranslationEngine.ReferenceExample = (int)ValdaviaWebSite.Hjpw;
            }
            else if (rbtnAiCibaSent.Checked)
            {
                SystemConfig.TranslationEngine.ReferenceExample = (int)ValdaviaWebSite.Iciba;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="mainControl"></param>
        public void Init(IOptMainControl mainControl)
        {
            SystemConfig = mainControl.SystemConfig;
            // Each flag is tested with a bitwise AND against HtmlMark. Init only ever sets boxes
            // to checked, so a box whose flag is clear keeps whatever state it already had.
            int hm = SystemConfig.TranslationEngine.HtmlMark;
            if ((hm & (int)ValdaviaHtmlMark.Term) > 0)
            {
                ckbTerm.Checked = true;
            }

            if ((hm & (int)ValdaviaHtmlMark.Translation) > 0)
            {
                ckbTranslate.Checked = true;
            }

            if ((hm & (int)ValdaviaHtmlMark.Phase) > 0)
            {
                ckbSent.Checked = true;
            }

            // Unlike the flag boxes, the auto-search box is assigned directly, so it can be
            // cleared as well as set.
            ckbAutoSearch.Checked = SystemConfig.TranslationEngine.IsAutoSearch;

            // If the stored value matches none of the three sources, no dictionary button is
            // changed. Save then leaves the value as it was unless the user picks one.
            if (SystemConfig.TranslationEngine.NetworkMeaning == (int)ValdaviaNetworkMeaning.Youdao)
            {
                rbtnYoudaoDic.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.NetworkMeaning == (int)ValdaviaNetworkMeaning.Lingvo)
            {
                rbtnQianYiDict.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.NetworkMeaning == (int)ValdaviaNetworkMeaning.Iciba)
            {
                rbtnAicibaDict.Checked = true;
            }

            // The four example-sentence sources are matched the same way. A value that matches
            // none of them leaves the group untouched.
            if (SystemConfig.TranslationEngine.ReferenceExample == (int)ValdaviaWebSite.Youdao)
            {
                rbtnYoudaoSent.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.ReferenceExample == (int)ValdaviaWebSite.Lingvo)
            {
                rbtnQianyiSent.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.ReferenceExample == (int)ValdaviaWebSite.Hjpw)
            {
                rbtnJuKuSent.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.ReferenceExample == (int)ValdaviaWebSite.Iciba)
            {
                rbtnAiCibaSent.Checked = true;
            }
        }
        /// <summary>
        /// 能否关闭
        /// </summary>
        public bool CanClose
        {
            // Always true, so the host never has to wait on this page before closing.
            get { return true; }
        }
        /// <summary>
        /// 能否处理保存
        /// </summary>
        public bool CanSave
        {
            // Always true, so Save is called without any validation of the controls.
            get { return true; }
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, and only when the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.iCatGroupPanel1 = new ICatGroupPanel();
            this.ckbAutoSearch = new ICatCheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.ckbSent = new ICatCheckBox();
            this.ckbTranslate = new ICatCheckBox();
            this.ckbTerm = new ICatCheckBox();
            this.iCatLabel2 = new ICatLabel();
            this.iCatLabel1 = new ICatLabel();
            this.iCatGroupPanel2 = new ICatGroupPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.rbtnYoudaoSent = new ICatRadioButton();
            this.rbtnQianyiSent = new ICatRadioButton();
            this.rbtnJuKuSent = new ICatRadioButton();
            this.rbtnAiCibaSent = new ICatRadioButton();
            this.iCatLabel4 = new ICatLabel();
            this.iCatLabel3 = new ICatLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbtnQianYiDict = new ICatRadioButton();
            this.rbtnAicibaDict = new ICatRadioButton();
            this.rbtnYoudaoDic = new ICatRadioButton();
            this.iCatGroupPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.iCatGroupPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // iCatGroupPanel1
            // 
            this.iCatGroupPanel1.BackColor = System.Drawing.Color.White;
            this.iCatGroupPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.iCatGroupPanel1.Controls.Add(this.ckbAutoSearch);
            this.iCatGroupPanel1.Controls.Add(this.panel3);
            this.iCatGroupPanel1.Controls.Add(this.iCatLabel2);
            this.iCatGroupPanel1.Controls.Add(this.iCatLabel1);
            this.iCatGroupPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.iCatGroupPanel1.DrawTitleBox = false;
            this.iCatGroupPanel1.Location = new System.Drawing.Point(0, 0);
            this.iCatGroupPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.iCatGroupPanel1.Name = "iCatGroupPanel1";
            this.iCatGroupPanel1.Size = new System.Drawing.Size(365, 130);
            this.iCatGroupPanel1.Style.BackColor = System.Drawing.Color.White;
            this.iCatGroupPanel1.Style.BackColor2 = System.Drawing.Color.White;
            this.iCatGroupPanel1.Style.BackColorGradientAngle = 90;
            this.iCatGroupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
            this.iCatGroupPanel1.Style.BorderBottomWidth = 1;
            this.iCatGroupPanel1.Style.BorderColor = System.Drawing.Color.FromArgb(213, 224, 229);
            this.iCatGroupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
            this.iCatGroupPanel1.Style.BorderLeftWidth = 1;
            this.iCatGroupPanel1.Style.BorderRight = eStyleBorderType.Solid;
            this.iCatGroupPanel1.Style.BorderRightWidth = 1;
            this.iCatGroupPanel1.Style.BorderTop = eStyleBorderType.Solid;
            this.iCatGroupPanel1.Style.BorderTopWidth = 1;
            this.iCatGroupPanel1.Style.CornerDiameter = 4;
            this.iCatGroupPanel1.Style.CornerType = eCornerType.Square;
            this.iCatGroupPanel1.Style.PaddingLeft = 10;
            this.iCatGroupPanel1.Style.TextColor = System.Drawing.Color.FromArgb(31, 57, 90);
            this.iCatGroupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.iCatGroupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            this.iCatGroupPanel1.TabIndex = 1;
            this.iCatGroupPanel1.Text = "查询服务设置";
            // 
            // ckbAutoSearch
            // 
            this.ckbAutoSearch.AutoSize = true;
            this.ckbAutoSearch.BackgroundStyle.CornerType = eCornerType.Square;
            this.ckbAutoSearch.Location = new System.Drawing.Point(111, 70);
            this.ckbAutoSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckbAutoSearch.Name = "ckbAutoSearch";
            this.ckbAutoSearch.Size = new System.Drawing.Size(150, 20);
            this.ckbAutoSearch.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ckbAutoSearch.TabIndex = 5;
            this.ckbAutoSearch.Text = "侧边栏取词后自动查询";
            this.ckbAutoSearch.TextColor = System.Drawing.Color.Black;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ckbSent);
            this.panel3.Controls.Add(this.ckbTranslate);
            this.panel3.Controls.Add(this.ckbTerm);
            this.panel3.Location = new System.Drawing.Point(106, 13);
            this.panel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(244, 42);
            this.panel3.TabIndex = 4;
            // 
            // ckbSent
            // 
            this.ckbSent.AutoSize = true;
            this.ckbSent.BackgroundStyle.CornerType = eCornerType.Square;
            this.ckbSent.Location = new System.Drawing.Point(149, 8);
            this.ckbSent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckbSent.Name = "ckbSent";
            this.ckbSent.Size = new System.Drawing.Size(88, 20);
            this.ckbSent.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ckbSent.TabIndex = 2;
            this.ckbSent.Text = "语料、例句";
            this.ckbSent.TextColor = System.Drawing.Color.Black;
            // 
            // ckbTranslate
            // 
            this.ckbTranslate.AutoSize = true;
            this.ckbTranslate.BackgroundStyle.CornerType = eCornerType.Square;
            this.ckbTranslate.Location = new System.Drawing.Point(78, 8);
            this.ckbTranslate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckbTranslate.Name = "ckbTranslate";
            this.ckbTranslate.Size = new System.Drawing.Size(51, 20);
            this.ckbTranslate.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ckbTranslate.TabIndex = 1;
            this.ckbTranslate.Text = "释义";
            this.ckbTranslate.TextColor = System.Drawing.Color.Black;
            // 
            // ckbTerm
            // 
            this.ckbTerm.AutoSize = true;
            this.ckbTerm.BackgroundStyle.CornerType = eCornerType.Square;
            this.ckbTerm.Location = new System.Drawing.Point(5, 8);
            this.ckbTerm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ckbTerm.Name = "ckbTerm";
            this.ckbTerm.Size = new System.Drawing.Size(51, 20);
            this.ckbTerm.Style = eDotNetBarStyle.StyleManagerControlled;
            this.ckbTerm.TabIndex = 0;
            this.ckbTerm.Text = "术语";
            this.ckbTerm.TextColor = System.Drawing.Color.Black;
            // 
            // iCatLabel2
            // 
            this.iCatLabel2.BackgroundStyle.CornerType = eCornerType.Square;
            this.iCatLabel2.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel2.Location = new System.Drawing.Point(20, 68);
            this.iCatLabel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.iCatLabel2.Name = "iCatLabel2";
            this.iCatLabel2.Size = new System.Drawing.Size(79, 25);
            this.iCatLabel2.TabIndex = 1;
            this.iCatLabel2.Text = "自动查询：";
            // 
            // iCatLabel1
            // 
            this.iCatLabel1.AutoSize = true;
            this.iCatLabel1.BackgroundStyle.CornerType = eCornerType.Square;
            this.iCatLabel1.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel1.Location = new System.Drawing.Point(20, 21);
            this.iCatLabel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.iCatLabel1.Name = "iCatLabel1";
            this.iCatLabel1.Size = new System.Drawing.Size(68, 20);
            this.iCatLabel1.TabIndex = 0;
            this.iCatLabel1.Text = "开启服务：";
            // 
            // iCatGroupPanel2
            // 
            this.iCatGroupPanel2.BackColor = System.Drawing.Color.White;
            this.iCatGroupPanel2.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.iCatGroupPanel2.Controls.Add(this.flowLayoutPanel1);
            this.iCatGroupPanel2.Controls.Add(this.iCatLabel4);
            this.iCatGroupPanel2.Controls.Add(this.iCatLabel3);
            this.iCatGroupPanel2.Controls.Add(this.panel2);
            this.iCatGroupPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iCatGroupPanel2.DrawTitleBox = false;
            this.iCatGroupPanel2.Location = new System.Drawing.Point(0, 137);
            this.iCatGroupPanel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.iCatGroupPanel2.Name = "iCatGroupPanel2";
            this.iCatGroupPanel2.Size = new System.Drawing.Size(365, 150);
            this.iCatGroupPanel2.Style.BackColor = System.Drawing.Color.White;
            this.iCatGroupPanel2.Style.BackColor2 = System.Drawing.Color.White;
            this.iCatGroupPanel2.Style.BackColorGradientAngle = 90;
            this.iCatGroupPanel2.Style.BorderBottom = eStyleBorderType.Solid;
            this.iCatGroupPanel2.Style.BorderBottomWidth = 1;
            this.iCatGroupPanel2.Style.BorderColor = System.Drawing.Color.FromArgb(213, 224, 229);
            this.iCatGroupPanel2.Style.BorderLeft = eStyleBorderType.Solid;
            this.iCatGroupPanel2.Style.BorderLeftWidth = 1;
            this.iCatGroupPanel2.Style.BorderRight = eStyleBorderType.Solid;
            this.iCatGroupPanel2.Style.BorderRightWidth = 1;
            this.iCatGroupPanel2.Style.BorderTop = eStyleBorderType.Solid;
            this.iCatGroupPanel2.Style.BorderTopWidth = 1;
            this.iCatGroupPanel2.Style.CornerDiameter = 4;
            this.iCatGroupPanel2.Style.CornerType = eCornerType.Square;
            this.iCatGroupPanel2.Style.PaddingLeft = 10;
            this.iCatGroupPanel2.Style.TextColor = System.Drawing.Color.FromArgb(31, 57, 90);
            this.iCatGroupPanel2.StyleMouseDown.CornerType = eCornerType.Square;
            this.iCatGroupPanel2.StyleMouseOver.CornerType = eCornerType.Square;
            this.iCatGroupPanel2.TabIndex = 2;
            this.iCatGroupPanel2.Text = "网络接口设置";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.rbtnYoudaoSent);
            this.flowLayoutPanel1.Controls.Add(this.rbtnQianyiSent);
            this.flowLayoutPanel1.Controls.Add(this.rbtnJuKuSent);
            this.flowLayoutPanel1.Controls.Add(this.rbtnAiCibaSent);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(118, 65);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(232, 59);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // rbtnYoudaoSent
            // 
            this.rbtnYoudaoSent.AutoSize = true;
            this.rbtnYoudaoSent.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtnYoudaoSent.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtnYoudaoSent.Location = new System.Drawing.Point(3, 4);
            this.rbtnYoudaoSent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnYoudaoSent.Name = "rbtnYoudaoSent";
            this.rbtnYoudaoSent.Size = new System.Drawing.Size(51, 20);
            this.rbtnYoudaoSent.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtnYoudaoSent.TabIndex = 5;
            this.rbtnYoudaoSent.Text = "有道";
            this.rbtnYoudaoSent.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnQianyiSent
            // 
            this.rbtnQianyiSent.AutoSize = true;
            this.rbtnQianyiSent.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtnQianyiSent.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtnQianyiSent.Location = new System.Drawing.Point(60, 4);
            this.rbtnQianyiSent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnQianyiSent.Name = "rbtnQianyiSent";
            this.rbtnQianyiSent.Size = new System.Drawing.Size(88, 20);
            this.rbtnQianyiSent.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtnQianyiSent.TabIndex = 7;
            this.rbtnQianyiSent.Text = "千亿（俄）";
            this.rbtnQianyiSent.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnJuKuSent
            // 
            this.rbtnJuKuSent.AutoSize = true;
            this.rbtnJuKuSent.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtnJuKuSent.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtnJuKuSent.Location = new System.Drawing.Point(154, 4);
            this.rbtnJuKuSent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnJuKuSent.Name = "rbtnJuKuSent";
            this.rbtnJuKuSent.Size = new System.Drawing.Size(51, 20);
            this.rbtnJuKuSent.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtnJuKuSent.TabIndex = 8;
            this.rbtnJuKuSent.Text = "句酷";
            this.rbtnJuKuSent.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnAiCibaSent
            // 
            this.rbtnAiCibaSent.AutoSize = true;
            this.rbtnAiCibaSent.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtnAiCibaSent.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtnAiCibaSent.Location = new System.Drawing.Point(3, 32);
            this.rbtnAiCibaSent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnAiCibaSent.Name = "rbtnAiCibaSent";
            this.rbtnAiCibaSent.Size = new System.Drawing.Size(64, 20);
            this.rbtnAiCibaSent.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtnAiCibaSent.TabIndex = 6;
            this.rbtnAiCibaSent.Text = "爱词霸";
            this.rbtnAiCibaSent.TextColor = System.Drawing.Color.Black;
            // 
            // iCatLabel4
            // 
            this.iCatLabel4.AutoSize = true;
            this.iCatLabel4.BackgroundStyle.CornerType = eCornerType.Square;
            this.iCatLabel4.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel4.Location = new System.Drawing.Point(20, 69);
            this.iCatLabel4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.iCatLabel4.Name = "iCatLabel4";
            this.iCatLabel4.Size = new System.Drawing.Size(93, 20);
            this.iCatLabel4.TabIndex = 3;
            this.iCatLabel4.Text = "例句资源接口：";
            // 
            // iCatLabel3
            // 
            this.iCatLabel3.AutoSize = true;
            this.iCatLabel3.BackgroundStyle.CornerType = eCornerType.Square;
            this.iCatLabel3.ForeColor = System.Drawing.Color.Black;
            this.iCatLabel3.Location = new System.Drawing.Point(20, 21);
            this.iCatLabel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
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
            this.panel2.Location = new System.Drawing.Point(111, 13);
            this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 42);
            this.panel2.TabIndex = 1;
            // 
            // rbtnQianYiDict
            // 
            this.rbtnQianYiDict.AutoSize = true;
            this.rbtnQianYiDict.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtnQianYiDict.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtnQianYiDict.Location = new System.Drawing.Point(67, 8);
            this.rbtnQianYiDict.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnQianYiDict.Name = "rbtnQianYiDict";
            this.rbtnQianYiDict.Size = new System.Drawing.Size(88, 20);
            this.rbtnQianYiDict.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtnQianYiDict.TabIndex = 4;
            this.rbtnQianYiDict.Text = "千亿（俄）";
            this.rbtnQianYiDict.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnAicibaDict
            // 
            this.rbtnAicibaDict.AutoSize = true;
            this.rbtnAicibaDict.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtnAicibaDict.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtnAicibaDict.Location = new System.Drawing.Point(161, 8);
            this.rbtnAicibaDict.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnAicibaDict.Name = "rbtnAicibaDict";
            this.rbtnAicibaDict.Size = new System.Drawing.Size(64, 20);
            this.rbtnAicibaDict.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtnAicibaDict.TabIndex = 2;
            this.rbtnAicibaDict.Text = "爱词霸";
            this.rbtnAicibaDict.TextColor = System.Drawing.Color.Black;
            // 
            // rbtnYoudaoDic
            // 
            this.rbtnYoudaoDic.AutoSize = true;
            this.rbtnYoudaoDic.BackgroundStyle.CornerType = eCornerType.Square;
            this.rbtnYoudaoDic.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.rbtnYoudaoDic.Location = new System.Drawing.Point(9, 8);
            this.rbtnYoudaoDic.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.rbtnYoudaoDic.Name = "rbtnYoudaoDic";
            this.rbtnYoudaoDic.Size = new System.Drawing.Size(51, 20);
            this.rbtnYoudaoDic.Style = eDotNetBarStyle.StyleManagerControlled;
            this.rbtnYoudaoDic.TabIndex = 1;
            this.rbtnYoudaoDic.Text = "有道";
            this.rbtnYoudaoDic.TextColor = System.Drawing.Color.Black;
            // 
            // UcSidebarSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.iCatGroupPanel1);
            this.Controls.Add(this.iCatGroupPanel2);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UcSidebarSetting";
            this.Size = new System.Drawing.Size(365, 287);
            this.iCatGroupPanel1.ResumeLayout(false);
            this.iCatGroupPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.iCatGroupPanel2.ResumeLayout(false);
            this.iCatGroupPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
