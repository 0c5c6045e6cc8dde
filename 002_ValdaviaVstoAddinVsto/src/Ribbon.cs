using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Valdavia.Common.Service;
using Office = Microsoft.Office.Core;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 功能区：the add-in's ribbon tab. Its XML (Resources/Ribbon.xml) names a control for each
    /// handler, with the ID_ constants as ids; the callbacks it names map a control to its item and
    /// to its btn*_Click handler, and read the item's pressed and enabled state. What differs between
    /// the Word and the Excel add-in (their own buttons, their document type) is in the other half.
    /// </summary>
    public partial class Ribbon : RibbonBase<RibbonItem>, Office.IRibbonExtensibility
    {
        /// <summary>Controls usable whether or not the document is being translated.</summary>
        private static readonly string[] AlwaysEnabled = { ID_btnStartTran, ID_btnHelp, ID_btnFeedBack, ID_btnCheckUpdate, ID_btnAbout, ID_btnTermMana, ID_btnCorpusMana };

        public Ribbon()
        {
            Add(ID_btnStartTran, "开始翻译", btnStartTran_Click);
            Add(ID_btnSetOption, "设置", btnSetOption_Click);
            Add(ID_sbSideBar, "辅助视图", sbSideBar_Click);
            Add(ID_cbSideBarQuery, "自动查询", cbSideBarQuery_Click);
            Add(ID_btnBeginTran, "翻译窗口", btnBeginTran_Click);
            Add(ID_btnCancelTransed, "撤销翻译", btnCancelTransed_Click);
            Add(ID_btnViewTar, "显示原文", btnViewTar_Click);
            Add(ID_btnAddTerm, "添加术语", btnAddTerm_Click);
            Add(ID_btnErrorCheck, "错误检查", btnErrorCheck_Click);
            Add(ID_btnLeakCheck, "漏译检查", btnLeakCheck_Click);
            Add(ID_btnExportTranslation, "导出译后稿", btnExportTranslation_Click);
            Add(ID_btnTermMana, "术语管理", btnTermMana_Click);
            Add(ID_btnCorpusMana, "语料管理", btnCorpusMana_Click);
            Add(ID_btnHelp, "帮助", btnHelp_Click);
            Add(ID_btnFeedBack, "反馈", btnFeedBack_Click);
            Add(ID_btnCheckUpdate, "检查更新", btnCheckUpdate_Click);
            Add(ID_btnAbout, "关于", btnAbout_Click);
            AddFlavourItems();
            foreach (string id in AlwaysEnabled) this[id].Enabled = true;
            Globals.TranslateCounter.Interval = TranslateReportInterval;
            Globals.TranslateCounter.Tick += (s, e) => SendTranslateReport();
        }

        /// <summary>How often, while translating, the count of translated words is reported (ms).</summary>
        private const int TranslateReportInterval = 60000;

        /// <summary>
        /// 翻译量统计：the words translated since the last report (ReportManager.TranslateCount),
        /// reported as type "1" for the translating document.
        /// </summary>
        private void SendTranslateReport()
        {
            try
            {
                AddinDocument doc = Globals.DocmentObj;
                ReportManager.SendReport("1", UserManager.GetUserName(), UserManager.GetUserID(), ConfigFactory.SysConfig.Update.CurrVer,
                    doc != null && doc.Doc != null ? doc.Doc.FullName : "");
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("翻译量统计", ex);
            }
        }

        private void Add(string id, string label, Action<IRibbonItem> click)
        {
            AddIRibbonItem(id, new RibbonItem { Id = id, Label = label, Image = new Bitmap(16, 16), OnClickEvent = click });
        }


        internal override string GetCustomUI()
        {
            using (Stream stream = typeof(Ribbon).Assembly.GetManifestResourceStream("Valdavia.VstoAddin.Vsto.Resources.Ribbon.xml"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>The ribbon's XML, for the add-in's IRibbonExtensibility.</summary>
        public string GetCustomUI(string ribbonID)
        {
            return GetCustomUI();
        }

        public override void OnCustomUILoaded(Office.IRibbonUI ribbonUI)
        {
            RibbonUI = ribbonUI;
            Globals.RibbonUI = ribbonUI;
        }

        public override void Invalidate()
        {
            Office.IRibbonUI ui = RibbonUI as Office.IRibbonUI;
            if (ui != null) ui.Invalidate();
        }

        public override void InvalidateControl(string ControlID)
        {
            Office.IRibbonUI ui = RibbonUI as Office.IRibbonUI;
            if (ui != null) ui.InvalidateControl(ControlID);
        }

        #region 回调（the XML's callbacks）

        public void Ribbon_Load(Office.IRibbonUI ribbonUI)
        {
            OnCustomUILoaded(ribbonUI);
        }

        public void OnAction(Office.IRibbonControl control)
        {
            RibbonItem item = GetRibbonItem(control.Id);
            if (item.OnClickEvent != null) item.OnClickEvent(item);
        }

        public void OnToggle(Office.IRibbonControl control, bool pressed)
        {
            RibbonItem item = GetRibbonItem(control.Id);
            if (item.OnClickEvent != null) item.OnClickEvent(item);
            CheckState(Globals.DocmentObj);
        }

        public bool GetPressed(Office.IRibbonControl control)
        {
            return GetRibbonItem(control.Id).Checked;
        }

        public bool GetEnabled(Office.IRibbonControl control)
        {
            return GetRibbonItem(control.Id).Enabled;
        }

        public string GetLabel(Office.IRibbonControl control)
        {
            return GetRibbonItem(control.Id).Label;
        }

        public Bitmap GetImage(Office.IRibbonControl control)
        {
            return GetRibbonItem(control.Id).Image;
        }

        #endregion

        /// <summary>
        /// 刷新状态：the controls follow the document: the translation tools are usable while it is
        /// being translated, and the toggles show the pane, the auto search, the windows and the
        /// source view as they are.
        /// </summary>
        public void CheckState(AddinDocument doc)
        {
            bool translating = doc != null && doc.IsTranslating;
            foreach (RibbonItem item in Ribbons)
            {
                item.Enabled = translating || Array.IndexOf(AlwaysEnabled, item.Id) >= 0;
            }
            this[ID_btnStartTran].Checked = translating;
            this[ID_sbSideBar].Checked = translating && doc.customTaskPaneComponent.Visible;
            this[ID_cbSideBarQuery].Checked = ConfigFactory.SysConfig != null && ConfigFactory.SysConfig.TranslationEngine.IsAutoSearch;
            this[ID_btnBeginTran].Checked = translating && Globals.PicWord != null && !Globals.PicWord.IsHidden;
            this[ID_btnAbout].Checked = FrmAboutICAT.Instance.Visible;
            CheckFlavourState(doc, translating);
            Invalidate();
        }

        partial void CheckFlavourState(AddinDocument doc, bool translating);
    }
}
