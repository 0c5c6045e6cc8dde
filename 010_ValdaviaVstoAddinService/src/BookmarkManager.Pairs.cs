namespace Valdavia.VstoAddin.Service
{
    using Microsoft.Office.Interop.Word;
    using System;
    using Valdavia.VstoAddin.Data;

    public static partial class BookmarkManager
    {
        /// <summary>
        /// 添加书签对：puts the source range under myBookMark_Src&lt;n&gt; and the translation under
        /// myBookMark_Tar&lt;n&gt; (n one more than the document's highest), hides the source and caches
        /// both.
        /// </summary>
        public static void AddValdaviaBookmark(Range srcRange, Range tarRange)
        {
            Bookmark tarBk;
            AddValdaviaBookmark(srcRange, tarRange, out tarBk);
        }

        public static void AddValdaviaBookmark(Range srcRange, Range tarRange, out Bookmark tarBk)
        {
            Document document = srcRange.Document;
            int id = NextBookmarkID(document);
            object src = srcRange;
            object tar = tarRange;
            Bookmark srcBk = document.Bookmarks.Add(SrcBookMarkName + id, ref src);
            tarBk = document.Bookmarks.Add(TarBookMarkName + id, ref tar);
            WordManager.ModifyFontInMark(srcBk, tarBk);
            BookmarkCache.AddNewBookmark(srcBk, BookmarkType.Src);
            BookmarkCache.AddNewBookmark(tarBk, BookmarkType.Tar);
        }

        private static int NextBookmarkID(Document document)
        {
            string key = document.FullName.ToLower();
            int max = 0;
            foreach (Bookmark bm in document.Bookmarks)
            {
                int n;
                if (CheckBookmark(bm) && int.TryParse(bm.Name.Substring(SrcBookMarkName.Length), out n)) max = Math.Max(max, n);
            }
            int last;
            if (maxBookmarkIDDic.TryGetValue(key, out last)) max = Math.Max(max, last);
            maxBookmarkIDDic[key] = max + 1;
            return max + 1;
        }

        /// <summary>是插件的书签：a source or target bookmark of a translated sentence.</summary>
        public static bool CheckBookmark(Bookmark bookmark)
        {
            return bookmark != null && (bookmark.Name.StartsWith(SrcBookMarkName) || bookmark.Name.StartsWith(TarBookMarkName));
        }

        /// <summary>书签对的范围：from the start of the pair's source to the end of its translation.</summary>
        public static Range GetBookmarkAllRangeByBookmark(Bookmark bookmark)
        {
            Range range = bookmark.Range;
            Bookmark other = WordManager.GetAnotherBookmark(bookmark, range.Document);
            if (other != null)
            {
                range.SetRange(Math.Min(range.Start, other.Start), Math.Max(range.End, other.Range.End));
            }
            return range;
        }

        /// <summary>
        /// 撤销翻译：for the translated sentence at the range, deletes the translation and both
        /// bookmarks and shows the source again; elsewhere nothing changes.
        /// </summary>
        public static void RevertTranslate(Range range)
        {
            if (range == null) return;
            foreach (Bookmark bm in range.Bookmarks)
            {
                if (!CheckBookmark(bm)) continue;
                Document document = range.Document;
                Bookmark other = WordManager.GetAnotherBookmark(bm, document);
                Bookmark srcBk = bm.Name.StartsWith(SrcBookMarkName) ? bm : other;
                Bookmark tarBk = bm.Name.StartsWith(TarBookMarkName) ? bm : other;
                if (tarBk != null) BookmarkCache.DeleteBookmark(tarBk, BookmarkType.Tar, true);
                if (tarBk != null) tarBk.Delete();
                if (srcBk != null)
                {
                    Range src = srcBk.Range;
                    src.Font.Hidden = 0;
                    src.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
                    BookmarkCache.DeleteBookmark(srcBk, BookmarkType.Src, false);
                }
                return;
            }
        }
    }
}
