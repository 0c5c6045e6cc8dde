using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.VstoAddin.Service;
using Word = Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Vsto
{
    public partial class WordController
    {
        /// <summary>
        /// 写入译文：the record's translation goes after the current sentence under a bookmark pair,
        /// the source hidden; a sentence already translated gets its translation replaced.
        /// </summary>
        public void WriteSentence(ITransRecord record)
        {
            // Without a range, a record or target text, the document is left unchanged.
            if (CurrentRange == null || record == null || string.IsNullOrEmpty(record.TargetText)) return;
            // A range carrying a valid bookmark counts as already translated. Only the target
            // bookmark's text is replaced, and only for the first such bookmark.
            foreach (Word.Bookmark bm in CurrentRange.Bookmarks)
            {
                if (!BookmarkManager.CheckBookmark(bm)) continue;
                // The bookmark found may be the source one, so its partner is looked up.
                Word.Bookmark tar = bm.Name.StartsWith(BookmarkManager.TarBookMarkName) ? bm : WordManager.GetAnotherBookmark(bm, Doc);
                if (tar == null) continue;
                using (ConfigFactory.Container.CurrentAddinDocument.DocProtect())
                {
                    Word.Range tarRange = tar.Range;
                    tarRange.Text = record.TargetText;
                    object range = tarRange;
                    // The bookmark is added again under the same name so that it spans the new
                    // text.
                    Doc.Bookmarks.Add(tar.Name, ref range);
                }
                return;
            }
            System.Action action = null;
            using (ConfigFactory.Container.CurrentAddinDocument.DocProtect())
            {
                // The edit goes through CustomUndoRecord. CurrentRange is extended to the returned
                // end so that it also covers the inserted translation.
                ConfigFactory.Container.CustomUndoRecord(action ??
                    (action = () => CurrentRange.End = WordManager.AddTCloudRangeAndBookmarks(CurrentRange, record.TargetText)));
            }
        }

        /// <summary>
        /// 上一句：the sentence (or paragraph, as the mode says) before the range that needs
        /// translation; null at the start of the document.
        /// </summary>
        Word.Range FindPreviousRange(Word.Range range, int count)
        {
            // count limits the backward walk to 100 skipped units; beyond that the result is null.
            if (range == null || count > 100) return null;
            Word.Range story = range.Duplicate;
            story.WholeStory();
            // A range at the start of the story has nothing before it.
            if (range.Start <= story.Start) return null;
            Word.Range before = story.Duplicate;
            before.SetRange(story.Start, range.Start);
            Word.Range unit = ConfigFactory.SysConfig.TranslationOption.TransMode == (int)TransMode.ByParagraph
                ? before.Paragraphs.Last.Range
                : before.Sentences.Last;
            // The last paragraph's range can reach past range.Start, so it is cut back to the
            // boundary.
            if (unit.End > range.Start) unit.End = range.Start;
            Word.Range clear = WordManager.GetClearRange(unit);
            // Units with nothing to translate are skipped by searching again, backwards from that
            // unit.
            if (clear == null || !WordHelper.NeedTrans(clear.Text))
            {
                return FindPreviousRange(unit, count + 1);
            }
            // FindRange may return null, and then the cleared range is returned.
            return FindRange(clear) ?? clear;
        }
    }
}
