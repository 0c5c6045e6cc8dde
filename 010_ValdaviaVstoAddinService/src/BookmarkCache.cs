/*
 * Keeps per-document lists of Word bookmarks in two static dictionaries, one for source and one
 * for target bookmarks, keyed by a document name string. AddNewBookmark files each bookmark under
 * its document's lowercased full path. The delete methods remove entries from the matching list
 * and either blank the bookmark's text or delete the bookmark from the document. Init replaces
 * both dictionaries with a single empty list for one name, which drops everything cached for other
 * documents. Callers must pass keys in the same lowercased form AddNewBookmark uses, or lookups
 * miss.
 */
namespace Valdavia.VstoAddin.Service
{
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Collections.Generic;
    using Valdavia.VstoAddin.Data;

    public static class BookmarkCache
    {
        /// <summary>
        /// Source bookmarks per document key; this static field is shared by every caller and
        /// replaced entirely by Init.
        /// </summary>
        public static Dictionary<string, List<Microsoft.Office.Interop.Word.Bookmark>> SrcBookmarkCache = new Dictionary<string, List<Microsoft.Office.Interop.Word.Bookmark>>();
        /// <summary>
        /// Target bookmarks per document key, kept and reset exactly like SrcBookmarkCache.
        /// </summary>
        public static Dictionary<string, List<Microsoft.Office.Interop.Word.Bookmark>> TarBookmarkCache = new Dictionary<string, List<Microsoft.Office.Interop.Word.Bookmark>>();

        /// <summary>
        /// docName is stored as given, not lowercased, so it only matches later lookups if the
        /// caller already lowercased it; both dictionaries get the key, which DeleteAllBookmark
        /// requires.
        /// </summary>
        public static void Init(string docName)
        {
            SrcBookmarkCache = new Dictionary<string, List<Microsoft.Office.Interop.Word.Bookmark>>();
            SrcBookmarkCache.Add(docName, new List<Microsoft.Office.Interop.Word.Bookmark>());
            TarBookmarkCache = new Dictionary<string, List<Microsoft.Office.Interop.Word.Bookmark>>();
            TarBookmarkCache.Add(docName, new List<Microsoft.Office.Interop.Word.Bookmark>());
        }

        public static void AddNewBookmark(Microsoft.Office.Interop.Word.Bookmark bk, Valdavia.VstoAddin.Data.BookmarkType bt)
        {
            try
            {
                // Lowercasing makes paths that differ only in case share one list, e.g.
                // Report.DOCX and report.docx map to the same key.
                string fullName = bk.Range.Document.FullName.ToLower();

                switch (bt)
                {
                    case Valdavia.VstoAddin.Data.BookmarkType.Src:
                        // The first bookmark for a document creates its list and later ones are
                        // appended; adding the same bookmark twice stores it twice.
                        if (SrcBookmarkCache.ContainsKey(fullName))
                        {
                            SrcBookmarkCache[fullName].Add(bk);
                            return;
                        }
                        SrcBookmarkCache.Add(fullName, new List<Microsoft.Office.Interop.Word.Bookmark> { bk });
                        return;

                    case Valdavia.VstoAddin.Data.BookmarkType.Tar:
                        if (TarBookmarkCache.ContainsKey(fullName))
                        {
                            TarBookmarkCache[fullName].Add(bk);
                            return;
                        }
                        TarBookmarkCache.Add(fullName, new List<Microsoft.Office.Interop.Word.Bookmark> { bk });
                        break;
                }
            }
            catch (Exception exception)
            {
                // Any failure, such as reading the range's document path, is swallowed, so the
                // caller gets no signal that the bookmark was not cached.
                exception.ToString();
            }
        }

        public static void DeleteBookmark(Microsoft.Office.Interop.Word.Bookmark bk, Valdavia.VstoAddin.Data.BookmarkType bt, bool isNeedClearTxt)
        {
            // Same lowercased key as AddNewBookmark, so a bookmark is looked up in the list it was
            // added to.
            string fullName = bk.Range.Document.FullName.ToLower();
            switch (bt)
            {
                case Valdavia.VstoAddin.Data.BookmarkType.Src:
                    if (SrcBookmarkCache.ContainsKey(fullName))
                    {
                        SrcBookmarkCache[fullName].Remove(bk);
                    }
                    break;

                case Valdavia.VstoAddin.Data.BookmarkType.Tar:
                    if (TarBookmarkCache.ContainsKey(fullName))
                    {
                        TarBookmarkCache[fullName].Remove(bk);
                    }
                    break;
            }
            // Runs whether or not the bookmark was in the cache: true blanks the text under the
            // bookmark, false removes the bookmark itself and leaves its text in place.
            if (isNeedClearTxt)
            {
                bk.Range.Text = "";
            }
            else
            {
                bk.Delete();
            }
        }

        public static void DeleteAllBookmark(string docName, Valdavia.VstoAddin.Data.BookmarkType bt, bool isNeedClearTxt)
        {
            List<Microsoft.Office.Interop.Word.Bookmark> list = new List<Microsoft.Office.Interop.Word.Bookmark>();
            // Both dictionaries must hold docName even when only one type is asked for; Init
            // ensures this for its name, but AddNewBookmark alone fills only one side.
            if (!(SrcBookmarkCache.ContainsKey(docName) && TarBookmarkCache.ContainsKey(docName)))
            {
                return;
            }
            switch (bt)
            {
                case Valdavia.VstoAddin.Data.BookmarkType.Src:
                    // The cached list is taken by reference, not copied; an unrecognised bt keeps
                    // the empty new list, so nothing is deleted.
                    list = SrcBookmarkCache[docName];
                    break;

                case Valdavia.VstoAddin.Data.BookmarkType.Tar:
                    list = TarBookmarkCache[docName];
                    break;
            }
            // The cached list is emptied afterwards, so deleted bookmarks do not stay in it.
            foreach (Microsoft.Office.Interop.Word.Bookmark item in list)
            {
                if (isNeedClearTxt)
                {
                    item.Range.Text = "";
                }
                else
                {
                    item.Delete();
                }
            }
            list.Clear();
        }

        /// <summary>
        /// docName must already be a key in the cache for bt, or the dictionary indexer throws
        /// KeyNotFoundException. The name is rebuilt from the BookmarkManager prefix plus the ID,
        /// e.g. ID 12 with Src looks for myBookMark_Src12. FindIndex gives -1 when no cached
        /// bookmark has that name, and then nothing changes; otherwise only the first match is
        /// blanked or deleted and removed from the cache.
        /// </summary>
        public static void DeleteBookmarkByID(string docName, int bookmarkID, Valdavia.VstoAddin.Data.BookmarkType bt, bool isNeedClearTxt)
        {
            string bookmarkName = "";
            int index = -1;
            switch (bt)
            {
                case Valdavia.VstoAddin.Data.BookmarkType.Src:
                    {
                        bookmarkName = string.Format("{0}{1}", Valdavia.VstoAddin.Service.BookmarkManager.SrcBookMarkName, bookmarkID.ToString());
                        index = SrcBookmarkCache[docName].FindIndex((Microsoft.Office.Interop.Word.Bookmark c) => c.Name == bookmarkName);
                        if (index != -1)
                        {
                            if (isNeedClearTxt)
                            {
                                SrcBookmarkCache[docName][index].Range.Text = "";
                            }
                            else
                            {
                                SrcBookmarkCache[docName][index].Delete();
                            }
                            SrcBookmarkCache[docName].RemoveAt(index);
                        }
                        return;
                    }
                case Valdavia.VstoAddin.Data.BookmarkType.Tar:
                    {
                        bookmarkName = string.Format("{0}{1}", Valdavia.VstoAddin.Service.BookmarkManager.TarBookMarkName, bookmarkID.ToString());
                        index = TarBookmarkCache[docName].FindIndex((Microsoft.Office.Interop.Word.Bookmark c) => c.Name == bookmarkName);
                        if (index != -1)
                        {
                            if (isNeedClearTxt)
                            {
                                TarBookmarkCache[docName][index].Range.Text = "";
                            }
                            else
                            {
                                TarBookmarkCache[docName][index].Delete();
                            }
                            TarBookmarkCache[docName].RemoveAt(index);
                            return;
                        }
                        break;
                    }
                default:
                    return;
            }
        }
    }
}
