/*
 * Extension and helper methods over Word bookmarks, with shared static state for bookmark naming
 * and work splitting. CheckBookmarks filters a bookmark collection through CheckBookmark, and
 * GetBookmarkAllRangeByBookmarks builds on it to return one range per distinct start position.
 * DeleteAllSrcTxt hands a document's lowercased path to BookmarkCache so its source bookmark text
 * is blanked. GetMissionCount and GetThreadCount size a split of a count into batches, writing
 * their results to the static fields thCount and preMissionCount.
 */
namespace Valdavia.VstoAddin.Service
{
    using Microsoft.Office.Interop.Word;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Valdavia.VstoAddin.Data;

    public static partial class BookmarkManager
    {
        private static Dictionary<string, int> maxBookmarkIDDic = new Dictionary<string, int>();
        private static Microsoft.Office.Interop.Word.Document doc;
        private static Dictionary<string, List<int>> SrcBookmarkIDList = new Dictionary<string, List<int>>();
        private static Dictionary<string, List<int>> TarBookmarkIDList = new Dictionary<string, List<int>>();
        private static int thCount = 0;
        /// <summary>
        /// Prefix for source bookmark names; BookmarkCache.DeleteBookmarkByID appends a numeric ID,
        /// e.g. 3 gives myBookMark_Src3.
        /// </summary>
        public const string SrcBookMarkName = "myBookMark_Src";
        /// <summary>
        /// Target counterpart of SrcBookMarkName, e.g. ID 3 gives myBookMark_Tar3.
        /// </summary>
        public const string TarBookMarkName = "myBookMark_Tar";
        private static List<Microsoft.Office.Interop.Word.Bookmark> NoValdaviaBookmark = new List<Microsoft.Office.Interop.Word.Bookmark>();
        private static int preMissionCount = 0;
        private static int loopCount = 0;

        public static void InitBookmarkID(Microsoft.Office.Interop.Word.Document wordDoc)
        {
        }

        public static void DeleteAllSrcTxt(this Microsoft.Office.Interop.Word.Document doc)
        {
            // Passes true, so text is blanked instead of bookmarks being deleted; the lowercased
            // path matches the keys AddNewBookmark creates.
            BookmarkCache.DeleteAllBookmark(doc.FullName.ToLower(), Valdavia.VstoAddin.Data.BookmarkType.Src, true);
        }

        public static List<Microsoft.Office.Interop.Word.Bookmark> CheckBookmarks(this Microsoft.Office.Interop.Word.Bookmarks bookmarks)
        {
            List<Microsoft.Office.Interop.Word.Bookmark> list = new List<Microsoft.Office.Interop.Word.Bookmark>();
            foreach (Microsoft.Office.Interop.Word.Bookmark bookmark in bookmarks)
            {
                if (CheckBookmark(bookmark))
                {
                    list.Add(bookmark);
                }
            }
            return list;
        }

        public static IList<Microsoft.Office.Interop.Word.Range> GetBookmarkAllRangeByBookmarks(this Microsoft.Office.Interop.Word.Bookmarks bookmarks)
        {
            Dictionary<int, Microsoft.Office.Interop.Word.Range> dictionary = new Dictionary<int, Microsoft.Office.Interop.Word.Range>();
            foreach (Microsoft.Office.Interop.Word.Bookmark bookmark in CheckBookmarks(bookmarks))
            {
                // Ranges are keyed by Start, so when several bookmarks lead to ranges beginning at
                // the same position only the first is kept; a bookmark whose own Start is already
                // a key is skipped before its range is built.
                if (!dictionary.ContainsKey(bookmark.Start))
                {
                    Microsoft.Office.Interop.Word.Range bookmarkAllRangeByBookmark = GetBookmarkAllRangeByBookmark(bookmark);
                    if (!dictionary.ContainsKey(bookmarkAllRangeByBookmark.Start))
                    {
                        dictionary[bookmarkAllRangeByBookmark.Start] = bookmarkAllRangeByBookmark;
                    }
                }
            }
            return dictionary.Values.ToList<Microsoft.Office.Interop.Word.Range>();
        }

        /// <summary>
        /// Returns the bookmark of the same name inside its own range, or null when count is over
        /// 100 or no name matches.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Bookmark GetBookmarkObj(Microsoft.Office.Interop.Word.Bookmark bk, int count)
        {
            if (count > 100)
            {
                return null;
            }
            if (bk.Range.Bookmarks.Count < 0)
            {
                return bk;
            }
            string bkName = bk.Name;
            foreach (Microsoft.Office.Interop.Word.Bookmark bookmark in bk.Range.Bookmarks)
            {
                if (bookmark.Name == bkName)
                {
                    return bookmark;
                }
            }
            return null;
        }

        /// <summary>
        /// Picks a batch count from the item count by thresholds, e.g. 1500 is over 1000 and gives
        /// 35, 150 gives 5, 4 gives 3; counts of 3 or less come back unchanged, so 0 gives 0.
        /// </summary>
        private static int GetMissionCount(int bmsCount)
        {
            if (bmsCount > 0x7d0)
            {
                return 40;
            }
            if (bmsCount > 0x3e8)
            {
                return 35;
            }
            if (bmsCount > 800)
            {
                return 30;
            }
            if (bmsCount > 500)
            {
                return 25;
            }
            if (bmsCount > 300)
            {
                return 20;
            }
            if (bmsCount > 200)
            {
                return 10;
            }
            if (bmsCount > 100)
            {
                return 5;
            }
            if (bmsCount > 3)
            {
                return 3;
            }
            return bmsCount;
        }

        /// <summary>
        /// missionCount must be positive: 0 makes thCount 0 and the division throws. Trace for 7:
        /// GetMissionCount gives 3, per batch 7/3=2, extra (7-6)/2=0, and 2*3=6&lt;7 adds one, so 4
        /// batches. For 1234: 35 batches of 1234/35=35 cover 1225, still short, so 36. The results
        /// stay in the shared static fields.
        /// </summary>
        private static int GetThreadCount(int missionCount)
        {
            thCount = GetMissionCount(missionCount);
            preMissionCount = missionCount / thCount;
            thCount += (missionCount - (preMissionCount * thCount)) / preMissionCount;
            thCount = ((preMissionCount * thCount) < missionCount) ? (thCount + 1) : thCount;
            return thCount;
        }
    }
}
