using System;
using Microsoft.Office.Interop.Word;
using Valdavia.VstoAddin.Service;

namespace Valdavia.VstoAddin.Vsto
{
    /// <summary>
    /// 文档保护：lifts the document's protection for an edit made by the add-in and puts it back
    /// when disposed.
    /// </summary>
    public class DocProtect : IDisposable
    {
        private readonly Document doc;
        private readonly bool wasProtected;

        public DocProtect(Document doc)
        {
            this.doc = doc;
            wasProtected = doc != null && doc.ProtectionType != WdProtectionType.wdNoProtection;
            if (wasProtected) WordManager.UnProtectDoc(doc);
        }

        public void Dispose()
        {
            if (wasProtected) WordManager.ProtectDoc(doc);
        }
    }
}
