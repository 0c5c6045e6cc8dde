using System;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Data;
using Valdavia.VstoAddin.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 打开的 Word 文档：its config, its task pane, its word controller, and what happens on its
    /// selection changes, saves and closing.
    /// </summary>
    public class AddinDocument : Valdavia.Common.Service.AddinDocument<Document>, IAddinDocument
    {
        /// <summary>任务窗格组件</summary>
        internal CustomTaskPaneComponent customTaskPaneComponent;

        public AddinDocument()
        {
            // The pane component is made before the controller, and every change in its visibility
            // rechecks the document's state.
            customTaskPaneComponent = new CustomTaskPaneComponent(this);
            customTaskPaneComponent.VisibleChanged += visible => CheckState();
            WordController = new WordController(this);
            // 自动查询：with the ribbon's auto-search on, the selected passage is looked up in the side bar.
            WordController.SelectRangeChanged += (range, record) =>
            {
                // The setting is read on every selection change, so switching auto-search takes
                // effect at once.
                if (ConfigFactory.SysConfig.TranslationEngine.IsAutoSearch) customTaskPaneComponent.SetSearchText(record.SourceText);
            };
        }

        /// <summary>Word 控制器</summary>
        public WordController WordController { get; private set; }

        public override ISentenceController SentenceController
        {
            get { return WordController; }
        }

        public new DocumentConfig DocConfig
        {
            get { return (DocumentConfig)base.DocConfig; }
        }

        public override ISideBarComponent SideBarComponent
        {
            get { return customTaskPaneComponent; }
        }

        public override bool IsEditingMode
        {
            get { return false; }
        }

        /// <summary>选中变化：the translating document's selection goes to the word controller.</summary>
        public void VstoDoc_WindowSelectionChange(Selection sel)
        {
            try
            {
                // Selections in other documents, or made while this one is not translating, are
                // ignored.
                if (IsTranslating && sel.Document == Doc)
                {
                    WordController.SetRange(sel.Range);
                }
            }
            catch (Exception e)
            {
                // An error here is logged and not passed back to Word's selection event.
                LogHelper.ErrorLog(e);
            }
        }

        /// <summary>保存前：the options are written into the document so they are saved with it.</summary>
        public void VstoDoc_BeforeSave(ref bool Cancel)
        {
            // Skipped when another handler has already cancelled the save.
            if (!Cancel && DocConfig != null)
            {
                DocConfigHelper.WriteOptionToDoc(Doc, DocConfig);
            }
        }

        /// <summary>关闭前：the document stops being the one in translation.</summary>
        public void VstoDoc_BeforeClose(ref bool Cancel)
        {
            // Globals.ExcuteName is cleared only when it names this document and the close is not
            // cancelled.
            if (!Cancel && Globals.ExcuteName == Doc.FullName)
            {
                Globals.ExcuteName = "";
            }
        }

        protected override void InitComponents(AddinComponentAdapter<Document> components)
        {
            base.InitComponents(components);
            components.AddComponent(customTaskPaneComponent);
            components.AddComponent(Globals.Ribbon);
        }

        protected override DocumentConfigBase ReadOptionFromDoc(Document doc)
        {
            DocumentConfig docConfig = new DocumentConfig();
            // The language pair starts from the system config; the document's own options are read
            // into the config after it.
            if (SystemConfigManager.Instance.SystemConfig != null)
            {
                docConfig.SrcLanID = SystemConfigManager.Instance.SystemConfig.SysInfo.SrcLanID;
                docConfig.TarLanID = SystemConfigManager.Instance.SystemConfig.SysInfo.TarLanID;
            }
            if (doc != null)
            {
                DocConfigHelper.ReadOptionFromDoc(doc, ref docConfig);
                // Set after the options are read, so CurDocName is always the document's current
                // name.
                docConfig.CurDocName = doc.Name;
            }
            // With no document, only the system defaults are set.
            return docConfig;
        }

        protected override void WriteOptionToDoc(Document doc)
        {
            DocConfigHelper.WriteOptionToDoc(doc, DocConfig);
        }

        protected override void StartInitialize()
        {
            TCloudStartManager.Instance.Initialize(this);
        }

        protected override IntPtr GetDocHandle(Document doc)
        {
            return new WordWin32Window(doc).Handle;
        }

        IDisposable IAddinDocument.DocProtect()
        {
            return new DocProtect(Doc);
        }

        IntPtr IAddinDocument.DocHandle
        {
            get { return base.DocHandle; }
        }

        /// <summary>
        /// The interface's events forward to the base class's events.
        /// </summary>
        event System.Windows.Forms.KeyEventHandler IAddinDocument.OnKeyDownEvent
        {
            add { base.OnKeyDownEvent += value; }
            remove { base.OnKeyDownEvent -= value; }
        }

        event System.Windows.Forms.MouseEventHandler IAddinDocument.OnMouseActivity
        {
            add { base.OnMouseActivity += value; }
            remove { base.OnMouseActivity -= value; }
        }
    }
}
