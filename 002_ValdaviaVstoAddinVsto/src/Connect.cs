using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Extensibility;
using Valdavia.Common.Service;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 插件入口：the COM add-in Word creates. On connection it keeps Word, makes the ribbon and the
    /// document container, starts the environment, registers the open documents and follows
    /// Word's document and selection events; it hands Word the ribbon (its XML and callbacks) and
    /// takes the task pane factory.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Valdavia.VstoAddin.Connect")]
    [Guid("6C0B5B41-7D2A-4B7E-9F0C-3A1E2D4C5B60")]
    public class Connect : IDTExtensibility2, Office.IRibbonExtensibility, Office.ICustomTaskPaneConsumer
    {
        private Word.Application application;
        private AddinDocumentContainer container;

        public void OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            application = (Word.Application)Application;
            Globals.Application = application;
            Globals.Ribbon = new Ribbon();
            container = new AddinDocumentContainer();
            ConfigFactory.Container = container;
            Globals.InitEnvironment();
            foreach (Word.Document doc in application.Documents)
            {
                Register(doc);
            }
            application.DocumentOpen += Register;
            application.NewDocument += Register;
            application.WindowSelectionChange += Application_WindowSelectionChange;
            application.DocumentBeforeSave += Application_DocumentBeforeSave;
            application.DocumentBeforeClose += Application_DocumentBeforeClose;
            application.WindowActivate += Application_WindowActivate;
        }

        private void Register(Word.Document doc)
        {
            Globals.RegisterDocument(doc);
            container.RegisterDocument(doc, Globals.DocmentObjList[doc.FullName]);
        }

        private AddinDocument Find(Word.Document doc)
        {
            AddinDocument addinDoc;
            return doc != null && Globals.DocmentObjList.TryGetValue(doc.FullName, out addinDoc) ? addinDoc : null;
        }

        private void Application_WindowSelectionChange(Word.Selection Sel)
        {
            AddinDocument translating = container.TranslatingDocument;
            if (translating != null) translating.VstoDoc_WindowSelectionChange(Sel);
        }

        private void Application_DocumentBeforeSave(Word.Document Doc, ref bool SaveAsUI, ref bool Cancel)
        {
            AddinDocument addinDoc = Find(Doc);
            if (addinDoc != null && addinDoc.IsTranslating) addinDoc.VstoDoc_BeforeSave(ref Cancel);
        }

        private void Application_DocumentBeforeClose(Word.Document Doc, ref bool Cancel)
        {
            AddinDocument addinDoc = Find(Doc);
            if (addinDoc == null) return;
            addinDoc.VstoDoc_BeforeClose(ref Cancel);
            if (Cancel) return;
            container.UnRegisterDocument(Doc);
            Globals.DocmentObjList.Remove(Doc.FullName);
        }

        private void Application_WindowActivate(Word.Document Doc, Word.Window Wn)
        {
            AddinDocument addinDoc = Find(Doc);
            if (addinDoc != null) Globals.Ribbon.CheckState(addinDoc);
        }

        public void OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            PtTermManager.ClosePt();
        }

        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>Starts translation on the document the team work names, when it asks to start by itself.</summary>
        public void OnStartupComplete(ref Array custom)
        {
            TermConfigManager.ConfigInit();
            if (TermConfigManager.AutoStart && application.Documents.Count > 0
                && string.Equals(application.ActiveDocument.FullName, TermConfigManager.StartDocName, StringComparison.OrdinalIgnoreCase))
            {
                Globals.Ribbon.btnStartTran_Click(null);
            }
        }

        public void OnBeginShutdown(ref Array custom)
        {
            TermConfigManager.SaveConfig();
            PtTermManager.UnRelatePt();
        }

        public void CTPFactoryAvailable(Office.ICTPFactory CTPFactoryInst)
        {
            Globals.IctpFactory = CTPFactoryInst;
        }

        public string GetCustomUI(string RibbonID)
        {
            return Globals.Ribbon.GetCustomUI(RibbonID);
        }

        #region 功能区回调（the ribbon XML's callbacks, handed to the ribbon）

        public void Ribbon_Load(Office.IRibbonUI ribbonUI) { Globals.Ribbon.Ribbon_Load(ribbonUI); }
        public void OnAction(Office.IRibbonControl control) { Globals.Ribbon.OnAction(control); }
        public void OnToggle(Office.IRibbonControl control, bool pressed) { Globals.Ribbon.OnToggle(control, pressed); }
        public bool GetPressed(Office.IRibbonControl control) { return Globals.Ribbon.GetPressed(control); }
        public bool GetEnabled(Office.IRibbonControl control) { return Globals.Ribbon.GetEnabled(control); }
        public string GetLabel(Office.IRibbonControl control) { return Globals.Ribbon.GetLabel(control); }
        public Bitmap GetImage(Office.IRibbonControl control) { return Globals.Ribbon.GetImage(control); }

        #endregion
    }
}
