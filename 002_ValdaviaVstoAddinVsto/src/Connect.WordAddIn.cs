using System.Runtime.InteropServices;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 插件入口（Word）：keeps Word, registers its documents and follows its document and selection
    /// events.
    /// </summary>
    [ComVisible(true)]
    [ProgId("Valdavia.VstoAddin.Connect")]
    [Guid("6C0B5B41-7D2A-4B7E-9F0C-3A1E2D4C5B60")]
    public partial class Connect
    {
        private Word.Application application;

        private void Attach(object Application)
        {
            application = (Word.Application)Application;
            Globals.Application = application;
            Globals.InitEnvironment();
            // Documents already open when the add-in attaches are registered here; the open and
            // new events only cover later ones.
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
            // Globals.RegisterDocument is expected to have stored the document under its FullName;
            // this lookup depends on that key.
            container.RegisterDocument(doc, Globals.DocmentObjList[doc.FullName]);
        }

        private void Application_WindowSelectionChange(Word.Selection Sel)
        {
            AddinDocument translating = container.TranslatingDocument;
            // Only the translating document receives selection changes; when none is translating,
            // they are dropped.
            if (translating != null) translating.VstoDoc_WindowSelectionChange(Sel);
        }

        private void Application_DocumentBeforeSave(Word.Document Doc, ref bool SaveAsUI, ref bool Cancel)
        {
            AddinDocument addinDoc = Find(Doc.FullName);
            // The options are written into a document only while it is being translated.
            if (addinDoc != null && addinDoc.IsTranslating) addinDoc.VstoDoc_BeforeSave(ref Cancel);
        }

        private void Application_DocumentBeforeClose(Word.Document Doc, ref bool Cancel)
        {
            AddinDocument addinDoc = Find(Doc.FullName);
            if (addinDoc == null) return;
            // The document's handler runs first; if the close ends up cancelled, the document
            // stays registered.
            addinDoc.VstoDoc_BeforeClose(ref Cancel);
            if (Cancel) return;
            container.UnRegisterDocument(Doc);
            Globals.DocmentObjList.Remove(Doc.FullName);
        }

        private void Application_WindowActivate(Word.Document Doc, Word.Window Wn)
        {
            AddinDocument addinDoc = Find(Doc.FullName);
            if (addinDoc != null) Globals.Ribbon.CheckState(addinDoc);
        }

        private string ActiveDocumentName()
        {
            // Word's ActiveDocument fails when no document is open, so Count is checked first;
            // null then.
            return application.Documents.Count > 0 ? application.ActiveDocument.FullName : null;
        }
    }
}
