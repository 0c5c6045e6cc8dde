using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// Word 操作
    /// </summary>
    public static class WordOptFunc
    {
        /// <summary>按名称取书签：null when the document has no bookmark of that name.</summary>
        public static Bookmark GetABookMarkFromNameSafelly(object bookmarkName, Document doc)
        {
            if (doc == null || bookmarkName == null || !doc.Bookmarks.Exists(bookmarkName.ToString())) return null;
            return doc.Bookmarks.Item(ref bookmarkName);
        }

        /// <summary>删除原文书签：deletes the source text under the bookmark, and the bookmark.</summary>
        public static void DeleteSrcBk(string docName, Bookmark srcBookmark, ref Bookmarks bookmarks)
        {
            Range src = srcBookmark.Range;
            src.Text = string.Empty;
            srcBookmark.Delete();
        }
    }
}
