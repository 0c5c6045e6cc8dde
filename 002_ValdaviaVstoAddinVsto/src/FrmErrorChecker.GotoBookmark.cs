using System;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Service;

namespace Valdavia.VstoAddin.Vsto
{
    public partial class FrmErrorChecker
    {
        /// <summary>
        /// 定位：selects the sentence under the named source bookmark in the checked document.
        /// </summary>
        public void GotoBookmarkOptimized(string bookmarkName)
        {
            try
            {
                Document doc = Globals.ThisDocument;
                Bookmark bookmark = WordOptFunc.GetABookMarkFromNameSafelly(bookmarkName, doc);
                // When the bookmark cannot be found, the selection is left unchanged.
                if (bookmark == null) return;
                // The checked document is activated first, so the selection shows in its window.
                doc.Activate();
                bookmark.Select();
            }
            catch (Exception ex)
            {
                // Errors are only logged; the user sees nothing.
                LogHelper.ErrorLog("定位书签出错", ex);
            }
        }
    }
}
