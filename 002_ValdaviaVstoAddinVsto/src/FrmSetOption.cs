using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 设置：the document's languages, its corpus and term libraries, the side bar and the network
    /// resources. OK saves every page, the system settings (SysConfig.ini) and the document's
    /// properties; Cancel keeps the old ones.
    /// </summary>
    public class FrmSetOption : Form, IOptMainControl
    {
        /// <summary>
        /// The order is the item order of both language boxes, so a box's selected index is a
        /// position in this array.
        /// </summary>
        private static readonly int[] Languages = { 2052, 1033, 1041, 1042, 1036, 1031, 1049, 1028, 3082 };
        private TabControl tabOption;
        private TabPage tpCorpus;
        private TabPage tpTerm;
        private TabPage tpSidebar;
        private ICatLabel lblSrcLan;
        private ICatLabel lblTarLan;
        private ICatComboBox cbxSrcLan;
        private ICatComboBox cbxTarLan;
        public UcOptCorpusLib ucOptCorpusLib1;
        public UcOptTermLib ucOptTermLib1;
        private UcSidebarSetting ucSidebarSetting1;
        private ICatButton btnNetRes;
        private ICatButton btnOk;
        private ICatButton btnCancel;
        private bool loading;

        public FrmSetOption(DocumentConfigBase docConfig)
        {
            DocumentConfig = docConfig;
            // The form edits a copy of the system settings; only OK saves it, so Cancel leaves the
            // current settings as they were.
            SystemConfig = SystemConfigManager.Instance.GetCloneSystemConfig();
            InitializeComponent();
            LanguageTypeTurner.InitLanguageTypeList();
            // While this is set, filling and preselecting the boxes neither changes DocumentConfig
            // nor raises LanguageChangedEvent.
            loading = true;
            foreach (ICatComboBox box in new[] { cbxSrcLan, cbxTarLan })
            {
                foreach (int id in Languages) box.Items.Add(new LanguageItem(id));
            }
            if (docConfig != null)
            {
                // An ID missing from Languages gives -1, which leaves the box with no selection.
                cbxSrcLan.SelectedIndex = Array.IndexOf(Languages, docConfig.SrcLanID);
                cbxTarLan.SelectedIndex = Array.IndexOf(Languages, docConfig.TarLanID);
            }
            loading = false;
            // The pages are set up after the language boxes, and they get this form as their main
            // control.
            foreach (IOptControl page in Pages) page.Init(this);
            // A sign-in from the corpus page lists the term libraries too.
            ucOptCorpusLib1.AfterSuccessfulLoginEvent += ok => { if (ok && DocumentConfig != null) ucOptTermLib1.LoadTermLibs(DocumentConfig.SrcLanID, DocumentConfig.TarLanID); };
        }

        public DocumentConfigBase DocumentConfig { get; private set; }

        public SystemConfigData SystemConfig { get; private set; }

        public event Action<int, int> LanguageChangedEvent;

        private IEnumerable<IOptControl> Pages
        {
            get { return new IOptControl[] { ucOptCorpusLib1, ucOptTermLib1, ucSidebarSetting1 }; }
        }

        /// <summary>OK is offered while every page can save.</summary>
        public void CanExecute()
        {
            bool can = true;
            // &= asks every page rather than stopping at the first one that cannot save.
            foreach (IOptControl page in Pages) can &= page.CanSave;
            btnOk.Enabled = can;
        }

        /// <summary>切换到语料库页</summary>
        public void LocalCorpusSettingTab()
        {
            tabOption.SelectedTab = tpCorpus;
        }

        private void cbxLan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both boxes need a selection, because each change writes the source and target IDs
            // together.
            if (loading || DocumentConfig == null || cbxSrcLan.SelectedIndex < 0 || cbxTarLan.SelectedIndex < 0) return;
            DocumentConfig.SrcLanID = Languages[cbxSrcLan.SelectedIndex];
            DocumentConfig.TarLanID = Languages[cbxTarLan.SelectedIndex];
            if (LanguageChangedEvent != null) LanguageChangedEvent(DocumentConfig.SrcLanID, DocumentConfig.TarLanID);
        }

        /// <summary>确定：saves every page, the system settings and the document's options.</summary>
        public void SaveOption()
        {
            foreach (IOptControl page in Pages)
            {
                // A page that cannot save is skipped, but the system settings and the document's
                // options are still saved.
                if (page.CanSave) page.Save();
            }
            SystemConfigManager.Instance.SaveConfig(SystemConfig);
            if (DocumentConfig != null)
            {
                // The options go into the open document only when they are a DocumentConfig and a
                // document is open.
                ConfigFactory.DocumentConfig = DocumentConfig;
                DocumentConfig docConfig = DocumentConfig as DocumentConfig;
                if (docConfig != null && Globals.DocmentObj.Doc != null)
                {
                    DocConfigHelper.WriteOptionToDoc(Globals.DocmentObj.Doc, docConfig);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            foreach (IOptControl page in Pages)
            {
                // If any page refuses to close, the dialog stays open and nothing is saved.
                if (!page.CanClose) return;
            }
            SaveOption();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnNetRes_Click(object sender, EventArgs e)
        {
            FrmNetResConfig.Instance.ShowDialog(this);
            // The dialog hides itself instead of closing, and Mono then leaves its owner disabled.
            Enabled = true;
            // The dialog saved the network resources itself: the settings OK saves and the side bar page take them.
            SystemConfigData.SCTranslationEngine saved = SystemConfigManager.Instance.SystemConfig.TranslationEngine, engine = SystemConfig.TranslationEngine;
            engine.HtmlMark = saved.HtmlMark;
            engine.IsAutoSearch = saved.IsAutoSearch;
            engine.NetworkMeaning = saved.NetworkMeaning;
            engine.MachineTranslation = saved.MachineTranslation;
            engine.ReferenceExample = saved.ReferenceExample;
            // Set the side bar page up again so it shows the copied values.
            ucSidebarSetting1.Init(this);
        }

        private class LanguageItem
        {
            public readonly int Id;
            public LanguageItem(int id) { Id = id; }
            /// <summary>
            /// This text is what the language boxes display.
            /// </summary>
            public override string ToString() { return LanguageTypeTurner.GetLangName(Id); }
        }

        private void InitializeComponent()
        {
            this.tabOption = new TabControl();
            this.tpCorpus = new TabPage();
            this.tpTerm = new TabPage();
            this.tpSidebar = new TabPage();
            this.lblSrcLan = new ICatLabel();
            this.lblTarLan = new ICatLabel();
            this.cbxSrcLan = new ICatComboBox();
            this.cbxTarLan = new ICatComboBox();
            this.ucOptCorpusLib1 = new UcOptCorpusLib();
            this.ucOptTermLib1 = new UcOptTermLib();
            this.ucSidebarSetting1 = new UcSidebarSetting();
            this.btnNetRes = new ICatButton();
            this.btnOk = new ICatButton();
            this.btnCancel = new ICatButton();
            this.tabOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSrcLan
            // 
            this.lblSrcLan.Location = new Point(12, 12);
            this.lblSrcLan.Size = new Size(60, 20);
            this.lblSrcLan.Text = "源语言：";
            // 
            // cbxSrcLan
            // 
            this.cbxSrcLan.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxSrcLan.Location = new Point(76, 10);
            this.cbxSrcLan.Name = "cbxSrcLan";
            this.cbxSrcLan.Size = new Size(120, 21);
            this.cbxSrcLan.SelectedIndexChanged += new EventHandler(this.cbxLan_SelectedIndexChanged);
            // 
            // lblTarLan
            // 
            this.lblTarLan.Location = new Point(220, 12);
            this.lblTarLan.Size = new Size(60, 20);
            this.lblTarLan.Text = "目标语言：";
            // 
            // cbxTarLan
            // 
            this.cbxTarLan.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxTarLan.Location = new Point(284, 10);
            this.cbxTarLan.Name = "cbxTarLan";
            this.cbxTarLan.Size = new Size(120, 21);
            this.cbxTarLan.SelectedIndexChanged += new EventHandler(this.cbxLan_SelectedIndexChanged);
            // 
            // tabOption
            // 
            this.tabOption.Controls.Add(this.tpCorpus);
            this.tabOption.Controls.Add(this.tpTerm);
            this.tabOption.Controls.Add(this.tpSidebar);
            this.tabOption.Location = new Point(12, 42);
            this.tabOption.Name = "tabOption";
            this.tabOption.Size = new Size(560, 420);
            // 
            // tpCorpus
            // 
            this.tpCorpus.Controls.Add(this.ucOptCorpusLib1);
            this.tpCorpus.Text = "语料库";
            this.ucOptCorpusLib1.Dock = DockStyle.Fill;
            // 
            // tpTerm
            // 
            this.tpTerm.Controls.Add(this.ucOptTermLib1);
            this.tpTerm.Text = "术语库";
            this.ucOptTermLib1.Dock = DockStyle.Fill;
            // 
            // tpSidebar
            // 
            this.tpSidebar.Controls.Add(this.ucSidebarSetting1);
            this.tpSidebar.Text = "辅助视图";
            this.ucSidebarSetting1.Dock = DockStyle.Fill;
            // 
            // btnNetRes
            // 
            this.btnNetRes.Location = new Point(12, 472);
            this.btnNetRes.Name = "btnNetRes";
            this.btnNetRes.Size = new Size(90, 25);
            this.btnNetRes.Text = "网络资源";
            this.btnNetRes.Click += new EventHandler(this.btnNetRes_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new Point(416, 472);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 25);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(497, 472);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "取消";
            // 
            // FrmSetOption
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(584, 508);
            this.Controls.Add(this.lblSrcLan);
            this.Controls.Add(this.cbxSrcLan);
            this.Controls.Add(this.lblTarLan);
            this.Controls.Add(this.cbxTarLan);
            this.Controls.Add(this.tabOption);
            this.Controls.Add(this.btnNetRes);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetOption";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "iCAT设置";
            this.tabOption.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
