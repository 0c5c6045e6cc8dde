using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// Word 文本辅助
    /// </summary>
    public static class WordHelper
    {
        /// <summary>可翻译文本：the text without Word's marks (paragraph, cell, field, object) and outer spaces.</summary>
        public static string GetTranslatablilityText(this string text)
        {
            return StringExtend.GetClearText(text);
        }

        /// <summary>需要翻译：the text holds at least one letter (numbers and signs alone are not translated).</summary>
        public static bool NeedTrans(this string text)
        {
            return Valdavia.Framework.StringHelper.NeedTrans(text);
        }

        /// <summary>全为可翻译字符：no control character (tab, mark, field code) is left in the text.</summary>
        public static bool IsAllTransChars(string text)
        {
            foreach (char c in text ?? "")
            {
                if (char.IsControl(c)) return false;
            }
            return true;
        }

        /// <summary>
        /// 范围的翻译记录：for a range holding a source/target bookmark pair, the source and
        /// translation under them; otherwise the range's own text as the source.
        /// </summary>
        public static TransRecord GetRecordInRange(this Range range)
        {
            TransRecord record = new TransRecord();
            foreach (Bookmark bm in range.Bookmarks)
            {
                if (!bm.Name.StartsWith(BookmarkManager.SrcBookMarkName)) continue;
                Bookmark tar = WordManager.GetAnotherBookmark(bm, range.Document);
                record.RecordId = bm.Name.Substring(BookmarkManager.SrcBookMarkName.Length);
                record.SourceText = bm.Range.Text;
                record.TargetText = tar != null ? tar.Range.Text : string.Empty;
                return record;
            }
            record.SourceText = range.Text;
            return record;
        }
    }
}
