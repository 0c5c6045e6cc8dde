/*
 * Moves through a Word document one translation unit at a time (a sentence or a paragraph, chosen
 * by the configured TransMode), keeps the current unit, and passes it to listeners. NextSentence
 * and PreviousSentence move Word's selection and then save the selection's start and end as the
 * document's last position. SetRange turns any range or caret into the current unit. It calls
 * FindRange, which widens the range to a whole unit, splits it at bookmarks, fields and sentence
 * boundaries, and picks the piece under the caret; the result becomes CurrentRange and
 * CurrentTransRecord and is sent out through the two events. A range that carries a bookmark
 * counts as already translated, and SkipTranslated, the SaveRange overloads and the look-ahead
 * methods all test for that. FindNextRange keeps the last span it returned in fields between calls
 * so it can stop when it keeps landing on the same range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Utility;
using Valdavia.Framework.Controls;
using Valdavia.VstoAddin.Service;
using Word = Microsoft.Office.Interop.Word;
namespace Valdavia.VstoAddin.Vsto
{
    public partial class WordController : IWordSentenceController, ISentenceController
    {
        /// <summary>
        /// A candidate unit built inside FindRange. Start and End copy the trimmed range's bounds,
        /// so the candidates can be filtered and sorted without more calls into Word.
        /// </summary>
        public class RangeItem
        {

            public int Start { get; set; }

            public int End { get; set; }

            public Microsoft.Office.Interop.Word.Range Range { get; set; }

            public RangeItem NextRange { get; set; }

            /// <summary>
            /// True when the range is already translated or WordHelper.NeedTrans accepts its text;
            /// only candidates with this set are picked by the caret search.
            /// </summary>
            public bool CanTranslated { get; set; }

            /// <summary>
            /// Set when the source piece carries at least one bookmark, which this class treats as
            /// a translated unit.
            /// </summary>
            public bool IsTranslated { get; set; }
        }
        /// <summary>
        /// Raised by SetRange with the new record when the unit changes or lies outside the main
        /// text story.
        /// </summary>
        public event Action<ITransRecord> SelectTextChanged;
        /// <summary>
        /// Handlers receive a duplicate of the new current range, so moving it does not move
        /// CurrentRange.
        /// </summary>
        public event Action<Word.Range, ITransRecord> SelectRangeChanged;
        /// <summary>
        /// 当前选中的区域
        /// </summary>
        public Word.Range CurrentRange { get; set; }
        /// <summary>
        /// 跳过已翻译的
        /// </summary>
        public bool SkipTranslated;
        /// <summary>
        /// Read through CurrentAddinDocument on every access, so it always refers to the document
        /// passed to the constructor.
        /// </summary>
        public Document Doc
        {
            get
            {
                return CurrentAddinDocument.Doc;
            }
        }
        public AddinDocument CurrentAddinDocument { get; private set; }
        public WordController(AddinDocument doc)
        {

            CurrentAddinDocument = doc;
        }
        #region 下一句

        /// <summary>
        /// 下一句
        /// </summary>
        /// <returns></returns>
        public void NextSentence(bool skipTranslated)
        {
            // On the first call, while CurrentRange is still null, the current selection is only
            // adopted as the unit and nothing moves. After that, Word's selection is moved to the
            // next unit, and CurrentRange is not assigned here.
            try
            {
                // Stored so the one-argument FindNextRange, and its recursive calls, use the same
                // choice.
                SkipTranslated = skipTranslated;
                if (CurrentRange == null)
                    SetRange(Doc.Application.Selection.Range);
                else
                {
                    // FindNextRange returns null at the end of the document with nothing left to
                    // translate, and then an info message is shown instead of moving.
                    var range = FindNextRange(CurrentRange);

                    if (range != null)
                        range.Select();
                    else
                        Msg.ShowInfo("已经搜索到稿件尾，当前位置以下再也找不到需要翻译的内容了.");
                }
                if (Doc.Application.Selection != null)
                {
                    // The position is stored as "start,end"; a selection from 120 to 168 gives
                    // "120,168". It is written to the config first, and then the helper writes it
                    // into the document's custom properties.
                    string posStart = Doc.Application.Selection.Range.Start.ToString();
                    string posEnd = Doc.Application.Selection.Range.End.ToString();
                    ConfigFactory.DocumentConfig.LastPosition = string.Format("{0},{1}", posStart, posEnd);
                    var targetRange = Doc.Content.Duplicate;
                    targetRange.SetRange(int.Parse(posStart), int.Parse(posEnd));
                    DocConfigCommonHelper.WriteLastPositionToDoc(Doc.CustomDocumentProperties, CurrentAddinDocument.DocConfig);
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed. This includes the NextRangeException that
                // FindNextRange throws when it keeps finding the same span; it is thrown before
                // Select, so the selection stays where it was.
                LogHelper.ErrorLog("NextSentence 出错！", ex);
            }
        }
         

        /// <summary>
        /// 上一句
        /// </summary>
        /// <returns></returns>
        public void PreviousSentence()
        {
            try
            {
                // Backward moves never skip translated units.
                SkipTranslated = false;
                // The unit is rebuilt from the live selection on every call, so a caret the user
                // moved by hand is the starting point here, unlike in NextSentence.
                SetRange(Doc.Application.Selection.Range);
                var range = FindPreviousRange(CurrentRange, 1);
                if (range != null)
                    range.Select();
                else
                    Msg.ShowInfo("已经搜索到文件开头了。");
                if (Doc.Application.Selection != null)
                {
                    string posStart = Doc.Application.Selection.Range.Start.ToString();
                    string posEnd = Doc.Application.Selection.Range.End.ToString();
                    ConfigFactory.DocumentConfig.LastPosition = string.Format("{0},{1}", posStart, posEnd);

                    var targetRange = Doc.Content.Duplicate;
                    targetRange.SetRange(int.Parse(posStart), int.Parse(posEnd));
                    DocConfigCommonHelper.WriteLastPositionToDoc(Doc.CustomDocumentProperties, CurrentAddinDocument.DocConfig);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog("NextSentence 出错！", ex);
            }
        }

        #endregion
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="tarRangeXml"></param>
        public void SaveRange(string tarRangeXml)
        {
            System.Action action = null;
            // Saves only when the current unit has no bookmark, so a unit already marked as
            // translated is not written again by this method.
            if (CurrentRange != null && CurrentRange.Bookmarks.Count == 0)
            {
                // The write runs inside the scope that DocProtect returns and is handed to
                // CustomUndoRecord. CurrentRange.End is then moved to the position the helper
                // returns, so the current unit ends there.
                using (ConfigFactory.Container.CurrentAddinDocument.DocProtect())
                {
                    ConfigFactory.Container.CustomUndoRecord(action ??
                                                             (action = () => CurrentRange.End = WordManager.AddTCloudRangeAndBookmarksXML(CurrentRange, tarRangeXml)));
                }
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="srcRange"></param>
        /// <param name="tarRange"></param>
        public void SaveRange(Word.Range srcRange, Word.Range tarRange)
        {
            System.Action action = null;
            // Both the source range and the target range must be free of bookmarks; if either is
            // already marked, nothing is written.
            if (CurrentRange != null && srcRange.Bookmarks.Count == 0 && tarRange.Bookmarks.Count == 0)
            {
                using (ConfigFactory.Container.CurrentAddinDocument.DocProtect())
                {
                    ConfigFactory.Container.CustomUndoRecord(action ??
                                                             (action = () => CurrentRange.End = WordManager.AddTCloudRangeAndBookmarks(srcRange, tarRange)));
                }
            }
        }
        /// <summary>
        /// Treats the call as not coming from next-navigation. Abbreviation joining and sentence
        /// splitting then happen only when the range is collapsed to a caret.
        /// </summary>
        Word.Range FindRange(Word.Range range)
        {
            return FindRange(range, false);
        }
        /// <summary>
        /// Returns the single translatable unit under a range, with inline shapes removed, or null.
        /// isNext makes a non-empty range be processed like a caret, and it allows a fallback to
        /// the first candidate.
        /// </summary>
        Word.Range FindRange(Word.Range range, bool isNext)
        {
            var stopw = new System.Diagnostics.Stopwatch();
            stopw.Start();
            List<Word.Range> abbRangeList = new List<Word.Range>();
            Word.Range startRange = null;


            // The position that decides which candidate wins: the trimmed caret position for an
            // empty range, or the trimmed start of a real selection.
            int point = 0;
            // A caret is widened to the first paragraph or sentence that contains it, as TransMode
            // says, and then trimmed.
            if (range.Start == range.End)
            {
                if (ConfigFactory.SysConfig.TranslationOption.TransMode == (int)TransMode.ByParagraph)
                {
                    startRange = range.Paragraphs.First.Range;
                }
                else if (ConfigFactory.SysConfig.TranslationOption.TransMode == (int)TransMode.BySent)
                {
                    startRange = range.Sentences.First.Duplicate;
                }
                startRange = WordManager.GetClearRange(startRange);
                point = WordManager.GetClearRange(range.Duplicate).Start;
                // When the trimmed unit starts after the caret, text from the paragraph start up
                // to the unit's start is tried instead. For example, with the caret at 100 and the
                // unit starting at 104, the span from the paragraph start to 104 is used if it
                // needs translation, so the caret still falls inside a candidate.
                if (startRange != null && range != null && startRange.Start > range.Start)
                {
                    //修复选中的内容范围和扩充范围存在高亮起始不同位置的范围不等问题 
                    int start = range.Paragraphs.First.Range.Start;
                    int end = startRange.Start;
                    var tmpRange = range.Duplicate;
                    tmpRange.WholeStory();
                    tmpRange.SetRange(start, end);
                    tmpRange = WordManager.GetClearRange(tmpRange);
                    if (tmpRange != null && WordHelper.NeedTrans(tmpRange.Text))
                    {
                        startRange = tmpRange;
                    }
                }
            }
            else
            {
                // A real selection is only trimmed, not widened to a unit.
                startRange = WordManager.GetClearRange(range.Duplicate);
                point = startRange.Start;
            }

            if (startRange != null)
            {
                // GetSentWithAbb extends the unit across abbreviation periods and records each
                // abbreviation range in abbRangeList. If the result still ends in an abbreviation,
                // one more extension is tried; if that fails, the earlier range is kept.
                if (range.Start == range.End || isNext)
                {
                    var srange = startRange.Duplicate;
                    startRange = AbbreviationManager.GetSentWithAbb(srange, ref abbRangeList);
                    if (AbbreviationManager.EndWithAbbreviation(startRange.Text))
                    {
                        try
                        {
                            srange = startRange.Duplicate;
                            startRange = AbbreviationManager.GetSentWithAbbNext(srange, ref abbRangeList);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            List<RangeItem> temprangeList = new List<RangeItem>();
            // When the unit does not need translation, no candidates are built, and the method
            // returns null.
            if (startRange != null && WordHelper.NeedTrans(startRange.Text))
            {
                var rangeList = new List<Word.Range>();
                // The unit is first cut at bookmarks, so translated and untranslated parts stay
                // separate candidates.
                var rangeListPart = WordManager.SplitSentenceByBookmark2(startRange).ToList();
                //如果是点击下一句，就划分句子，否则就不用划分句子
                if (ConfigFactory.SysConfig.TranslationOption.TransMode == (int)TransMode.BySent)
                {
                    // Only in sentence mode, and only for a caret or a next-move, are the bookmark
                    // pieces split further into sentences; otherwise the pieces are used as they
                    // are.
                    if (range.Start == range.End || isNext)
                    {
                        foreach (var sent in rangeListPart)
                        {
                            List<Range> tmpSentList = new List<Range>();
                            // A piece with fields is cut around each field code that overlaps it.
                            // A piece from 10 to 60 with a field code from 30 to 40 gives 10 to 29
                            // and 41 to 60, and each part is kept only if it still needs
                            // translation.
                            if (sent.Fields.Count > 0)
                            {
                                var flist = sent.Fields.OfType<Microsoft.Office.Interop.Word.Field>();
                                int begin = sent.Start, end = sent.End;
                                foreach (var field in flist)
                                {
                                    if (sent.End >= field.Code.Start && sent.Start <= field.Code.End)
                                    {
                                        int tmpend = field.Code.Start - 1;
                                        var tmpRange = range.Duplicate;
                                        tmpRange.WholeStory();
                                        tmpRange.SetRange(begin, tmpend);
                                        tmpRange = WordManager.GetClearRange(tmpRange);
                                        if (tmpRange != null && WordHelper.NeedTrans(tmpRange.Text))
                                        {
                                            tmpSentList.Add(tmpRange);
                                        }
                                        begin = field.Code.End + 1;
                                    }
                                }
                                var mtemprange = sent.Duplicate;
                                mtemprange.WholeStory();
                                mtemprange.SetRange(begin, end);
                                mtemprange = WordManager.GetClearRange(mtemprange);
                                if (mtemprange != null && WordHelper.NeedTrans(mtemprange.Text))
                                {
                                    tmpSentList.Add(mtemprange);
                                }
                            }
                            else
                            {
                                tmpSentList.Add(sent);
                            }
                            IList<Range> tmpList = new List<Range>();
                            foreach (var item in tmpSentList)
                            {
                                // abbRangeList is passed so that a sentence ending in an
                                // abbreviation is joined to the sentence after it.
                                GetSentList(item, ref tmpList, abbRangeList);
                            }
                            rangeList.AddRange(tmpList);
                        }
                    }
                    else
                    {
                        rangeList.AddRange(rangeListPart);
                    }
                }
                else
                {
                    rangeList.AddRange(rangeListPart);
                }
                {
                    // Every bookmarked range inside the unit is also added, so translated units
                    // that the splitting did not produce, such as ones in tables, can still be
                    // chosen.
                    var rangeBookmarkList = /*表格或者其他地方没有划分句子的划分批注*/
                        startRange.Bookmarks.GetBookmarkAllRangeByBookmarks().ToList();
                    rangeList.AddRange(rangeBookmarkList);
                    foreach (var sent in rangeList)
                    {
                        // Keeps only pieces that touch the original range. The bounds are
                        // inclusive, so a piece that ends exactly at the caret also counts.
                        if (sent.End >= range.Start && sent.Start <= range.End)
                        {
                            RangeItem repair = new RangeItem();
                            repair.Range = WordManager.GetClearRange(sent);
                            if (repair.Range != null)
                            {
                                repair.Start = repair.Range.Start;
                                repair.End = repair.Range.End;
                                repair.IsTranslated = sent.Bookmarks.Count > 0;
                                repair.CanTranslated = repair.IsTranslated || WordHelper.NeedTrans(repair.Range.Text);
                                temprangeList.Add(repair);
                            }
                        }
                    }
                }


            }
            // With exactly one candidate, point moves to its start, so the filter below always
            // lets that candidate through.
            if (temprangeList.Count == 1)
            {
                point = temprangeList.First().Start;
            }
            // Takes the translatable candidate with the greatest start at or before point, which
            // is the one the caret sits in. With candidates starting at 10, 45 and 80 and point
            // 50, the one at 45 wins.
            var rangeListRes =
                temprangeList.Where(c => c.Start <= point).OrderByDescending(r => r.Start).FirstOrDefault(r => r.CanTranslated);
            // For a next-move where no candidate starts before point, the first candidate in list
            // order is taken, provided that any candidate at all is translatable.
            if (isNext && rangeListRes == null)
            {
                if (temprangeList.Count(r => r.CanTranslated) > 0)
                {
                    rangeListRes = temprangeList.FirstOrDefault();
                }
            }

            Word.Range result = null;
            if (rangeListRes != null)
            {
                //这样处理就解决批注之间的空白范围问题，或者批注为：文档元素（字段、图片）元素范围问题。
                result = WordManager.GetRangeWithOutInLineShapes(rangeListRes.Range);
            }
            stopw.Stop();
            return result;
        }

        /// <summary>
        /// Splits one piece into sentences with the language-aware splitter and maps each sentence
        /// back onto document positions, adding them to resultList in order. Each entry in the
        /// splitter's result with "=" is "a=b": a is a 1-based start and b is a length, so "3=12"
        /// reads text.Substring(2, 12).
        /// </summary>
        private void GetSentList(Range sent, ref IList<Range> resultList, List<Range> abbRangeList)
        {
            if (sent == null || sent.Text == null)
                return;
            Range rtemprange = sent.Duplicate;
            string text = sent.Text;
            int start = 0; int end = 0;
            // pBeginPos and sBeginStr hold a sentence that ended at an abbreviation, so that it
            // can be put in front of the next sentence instead of standing alone.
            int pBeginPos = -1;
            string sBeginStr = "";
            var reslist = ModuleDataManager.Instance.WrapSentencePos(text, ConfigFactory.DocumentConfig.SrcLanID);

            // Adds up how far GetSentWithNullObj moved range ends, so that later string offsets
            // still line up with document positions when objects take up positions in the range.
            int offet = 0;
            for (int i = 0; i < reslist.Count(); i++)
            {
                if (reslist[i].IndexOf("=") != -1)
                {
                    start = int.Parse(reslist[i].Split('=')[0]) - 1;
                    end = int.Parse(reslist[i].Split('=')[1]);
                    string tmpStr = text.Substring(start, end);

                    {
                        {
                            #region 清除无需翻译内容的范围
                            // Fragments of two characters or fewer that contain whitespace, a cell
                            // mark or a paragraph mark are skipped.
                            char[] needTrimChars = new char[] { '\a', ' ', ' ', '\r', '\n', '\t' };
                            //首尾有批注的不需要
                            if (tmpStr.Length <= 2 && tmpStr.Any(c => needTrimChars.Contains(c)))
                            {
                                continue;
                            }

                            #endregion
                            {
                                if (WordHelper.NeedTrans(tmpStr))
                                {
                                    // When the sentence is the whole text, or is not found in it,
                                    // the remaining range is added as one piece and the split
                                    // ends.
                                    if (text.IndexOf(tmpStr) != -1 && text != tmpStr)
                                    {
                                        {
                                            ///清除原始句子后的无效范围
                                            var tmpRange = rtemprange.Duplicate;
                                            // The document start is sent.Start plus the string
                                            // offset plus the accumulated drift; the end is that
                                            // start plus the sentence length.
                                            tmpRange.Start = sent.Start + start + offet;
                                            tmpRange.End = tmpRange.Start + end;
                                            int others = 0;
                                            tmpRange.End += others;
                                            tmpRange.End = WordManager.GetSentWithHLEnd(tmpRange, tmpRange.Start, tmpRange.End);
                                            if (pBeginPos != -1)
                                            {
                                                tmpRange.Start = pBeginPos;
                                                tmpStr = string.Format("{0}{1}", sBeginStr, tmpStr);
                                            }
                                            var offetCount = tmpRange.End;
                                            if (tmpRange.Text != null)
                                            {
                                                tmpRange = WordManager.GetSentWithNullObj(tmpRange, tmpRange.Start, tmpRange.End, tmpStr);
                                            }
                                            offet += tmpRange.End - offetCount;
                                            // When the mapped range still does not match the
                                            // sentence text, the first occurrence of that text in
                                            // the range not yet consumed is used instead.
                                            if (tmpRange.Text != tmpStr)
                                            {
                                                var tmpRangeItem = WordManager.FindFirstRangeByWord(rtemprange, tmpStr);
                                                if (tmpRangeItem != null)
                                                {
                                                    tmpRange = tmpRangeItem;
                                                }
                                            }
                                            //是合法的Range
                                            if (tmpRange != null && tmpRange.Text != null && WordHelper.NeedTrans(tmpRange.Text))
                                            {
                                                // A sentence that ends where an abbreviation range
                                                // ends is held back and merged into the next
                                                // sentence. Any other sentence is trimmed and added,
                                                // and the search range then starts after it, so
                                                // repeated text is found in the right place.
                                                if (abbRangeList.FindIndex(c => c.End == tmpRange.End) == -1)
                                                {
                                                    rtemprange.Start = tmpRange.End;
                                                    tmpRange = WordManager.GetClearRange(tmpRange);
                                                    resultList.Add(tmpRange);
                                                    pBeginPos = -1;
                                                    sBeginStr = "";
                                                }
                                                else {
                                                    pBeginPos = tmpRange.Start;
                                                    sBeginStr = tmpStr;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        resultList.Add(rtemprange);
                                        return;
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// 查找range之后的range
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        Word.Range FindNextRange(Word.Range range)
        {
            // Uses the SkipTranslated value that NextSentence last set.
            return FindNextRange(range, SkipTranslated);
        }
        /// <summary>
        /// Finds the unit after range. It first tries any rest of the current unit, then the next
        /// sentence or paragraph and any gap before it, and then the next story. Each result is
        /// narrowed with FindRange, and the search repeats past tables and, if asked, past
        /// translated units.
        /// </summary>
        Word.Range FindNextRange(Word.Range range, bool skipTranslated)
        {
            Word.Range rangeEnd = range.Duplicate;
            rangeEnd.WholeStory();
            // range does not reach the end of its story.
            if (range.End != rangeEnd.End)//表示不是文档范围的尾巴
            {
                Word.Range startrg = null;
                if (ConfigFactory.SysConfig.TranslationOption.TransMode == (int)TransMode.ByParagraph)
                {
                    startrg = range.Paragraphs.Last.Range;
                }
                else if (ConfigFactory.SysConfig.TranslationOption.TransMode == (int)TransMode.BySent)
                {
                    startrg = range.Sentences.Last;
                }
                Word.Range resultrg = null;
                //如果是文档的最后一个段落，或最后一句，没有下一个Range。如果startrg.End小于end就证明中间有漏掉的范围。
                if (range.End < startrg.End)
                {
                    int start = range.End;
                    int end = startrg.End;
                    resultrg = rangeEnd.Duplicate;
                    resultrg.SetRange(start, end);
                    resultrg = WordManager.GetClearRange(resultrg);
                }
                else {
                    startrg = range;
                }
                // Otherwise the search steps with Word's Next by the mode's unit; it steps by
                // character when the mode is neither sentence nor paragraph.
                if (resultrg == null || !WordHelper.NeedTrans(resultrg.Text))
                {
                    object tmpWdWorkRange = Word.WdUnits.wdCharacter;
                    if (ConfigFactory.SysConfig.TranslationOption.TransMode == (int)TransMode.ByParagraph)
                    {
                        tmpWdWorkRange = Word.WdUnits.wdParagraph;
                    }
                    else if (ConfigFactory.SysConfig.TranslationOption.TransMode == (int)TransMode.BySent)
                    {
                        tmpWdWorkRange = Word.WdUnits.wdSentence;
                    }
                    object unit = tmpWdWorkRange;
                    object whatItemUnit = Type.Missing;
                    resultrg = startrg.Next(ref unit, ref whatItemUnit);
                    // Text between the current end and the next unit's start, which Word does not
                    // count as part of any unit, is taken first if it needs translation.
                    if (resultrg != null && resultrg.Start > startrg.End)
                    {
                        int start = startrg.End;
                        int end = resultrg.Start;
                        Word.Range tmpRange = rangeEnd.Duplicate;
                        tmpRange.SetRange(start, end);
                        tmpRange = WordManager.GetClearRange(tmpRange);
                        if (tmpRange != null && WordHelper.NeedTrans(tmpRange.Text))
                        {
                            resultrg = tmpRange;
                        }
                    }
                    else if (resultrg == null && startrg.End < rangeEnd.End)
                    {

                        int start = startrg.End;
                        int end = rangeEnd.End;
                        Word.Range tmpRange = rangeEnd.Duplicate;
                        tmpRange.SetRange(start, end);
                        tmpRange = WordManager.GetClearRange(tmpRange);
                        if (tmpRange != null && WordHelper.NeedTrans(tmpRange.Text))
                        {
                            resultrg = tmpRange;
                        }
                    }
                    if (resultrg == null)
                    {
                        // When nothing is found in this story, the search moves to the next story,
                        // and that result is returned without being narrowed by FindRange.
                        resultrg = TxtObjManager.GetNextStoryRange(range, (TransMode)ConfigFactory.SysConfig.TranslationOption.TransMode);
                        return resultrg;
                    }
                }
                if (resultrg != null)
                {
                    // Counts consecutive calls that return the same span. The counter goes back to
                    // 0 when the span changes, and the exception is thrown once the same span has
                    // come back 11 times in a row.
                    if (TempNextRangeEnd == resultrg.End && TempNextRangeStart == resultrg.Start)
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                    if (count > 10)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("Doc:" + Doc.FullName);
                        sb.AppendLine("RangeText:" + resultrg.Text);
                        sb.AppendLine(string.Format("Range:{0}-{1}", TempNextRangeStart, TempNextRangeEnd));
                        throw new NextRangeException("下一句异常！", new Exception(sb.ToString()));
                    }
                    TempNextRangeEnd = resultrg.End;
                    TempNextRangeStart = resultrg.Start;
                    // The raw next range is narrowed to a single unit as a next-move.
                    Word.Range tmp = FindRange(resultrg, true);
                    if (tmp == null) //当要定位的句子为表格时
                    {
                        // A null result means the range held no usable unit, as in a table, so the
                        // search goes on from that range.
                        return FindNextRange(resultrg, skipTranslated);
                    }
                    if (skipTranslated && tmp.Bookmarks.Count > 0)//如果存在翻译则搜索下一个
                    {
                        // A unit with a bookmark is translated, so when skipping it the search
                        // goes on from that unit.
                        return FindNextRange(tmp, skipTranslated);
                    }
                    //如果是在尾巴处理理图片或字段，会导致下一句卡死。
                    return tmp;
                }
            }
            else
            {
                //如果没有下一段了，就并到Range尾巴上，直接返回存在文本的Range
                var txtStory = TxtObjManager.GetNextStoryRange(range, (TransMode)ConfigFactory.SysConfig.TranslationOption.TransMode);
                return txtStory;
            }
            return null;
        }
        /// <summary>
        /// Last span FindNextRange produced and its repeat count; they persist across calls to
        /// drive the repeat check.
        /// </summary>
        int TempNextRangeStart;
        int TempNextRangeEnd;
        int count;
        /// <summary>
        /// Makes range the current unit and tells the listeners. It changes the caller's range
        /// object in place: anything longer than 1000 characters is cut to its first 1000.
        /// </summary>
        public void SetRange(Word.Range range)
        {
            //设置最大不能超过1000个文本
            if (range.End - range.Start > 1000)
            {
                range.SetRange(range.Start, range.Start + 1000);
            }
            try
            {
                // Starts with an empty record; if no branch below gives it source text, the
                // current unit stays unchanged.
                var data = new TransRecord();

                var rangeItem = FindRange(range);
                var tmpRange = WordManager.GetClearRange(rangeItem);
                // A range with no text takes its record from the unit that was found.
                if (range.Text == null)
                {
                    if (tmpRange != null)
                    {
                        data = tmpRange.GetRecordInRange();
                    }
                }
                //（双击输入范围）
                else if (range.Bookmarks.Count == 0)
                {
                    data.SourceText = range.Text;
                }
                //（任意光标）
                else if (range.Bookmarks.Count == 1 || range.Bookmarks.Count == 2)//1.只有一句时有俩书签符号，2.合并判断
                {
                    if (Globals.PicWord.Visible)
                    {
                        if (tmpRange != null)
                        {
                            data = tmpRange.GetRecordInRange();
                        }
                        else
                        {
                            //传文本是因为TempDataQueryEn中的TempDataQuery订正翻译使用SetRange时range没有书签
                            Globals.QueryInTheSideBar(range.Text);
                        }
                    }
                    else
                    {
                        data.SourceText = range.Text;
                    }
                }
                // The current unit is replaced only when there is source text and a unit was
                // found.
                if (!string.IsNullOrEmpty(data.SourceText) && tmpRange != null)
                {
                    var oldRange = CurrentRange;
                    //这句是修改这个问题：---》#6688 检查自动不划分译文到一句里，最后一句Script Runtime Error后不能写译文到一段话后面
                    CurrentTransRecord = data;
                    CurrentRange = tmpRange;
                    if (SelectRangeChanged != null)
                    {
                        SelectRangeChanged(tmpRange.Duplicate, data);
                    }
                    var storyType = tmpRange.StoryType;
                    // SelectTextChanged fires when there was no previous unit, when the start or
                    // end changed, or when the unit lies outside the main text story. Selecting
                    // the same main-text unit again only repeats the sidebar query.
                    if (storyType != Word.WdStoryType.wdMainTextStory || oldRange == null || tmpRange.Start != oldRange.Start || tmpRange.End != oldRange.End)
                    {
                        SelectTextChanged(data);//不能将这个的判断放到if前面
                    }
                    else
                    {
                        Globals.QueryInTheSideBar(range.Text);
                    }
                }
            }
            catch (ApplicationException appex)
            {
                // An ApplicationException is logged only at debug level, while other exceptions
                // are also logged as errors; neither is rethrown.
                LogHelper.DebugLog("SetRange 出错", appex);
                //当批注在文档的末尾，就走下一句操作将无法操作
                //上一种情况，在文档中有时候不是异常。
            }
            catch (Exception ex)
            {
                LogHelper.DebugLog("SetRange 出错", ex);
                LogHelper.ErrorLog(ex);
            }
        }


        ITransRecord _CurrentITransRecord;
        public ITransRecord CurrentTransRecord
        {
            // Created lazily as an empty record, so the getter never returns null.
            get { return _CurrentITransRecord ?? (_CurrentITransRecord = new TransRecord()); }
            private set { _CurrentITransRecord = value; }
        }

        /// <summary>
        /// Returns the next unit's text only if that unit has no bookmark; otherwise it returns an
        /// empty string. Because translated units are not skipped, a translated next unit gives an
        /// empty string, not the text of a later unit.
        /// </summary>
        public string GetNextToTranslatedSentenceText()
        {
            string nextText = string.Empty;
            var currentRange = (CurrentRange == null ? Doc.Application.Selection.Range : CurrentRange);
            var nextRange = FindNextRange(currentRange, false);
            if (nextRange != null)
            {
                if (nextRange.Bookmarks.Count == 0)
                {
                    nextText = nextRange.Text;
                }
            }
            return nextText;
        }

        /// <summary>
        /// Looks up to count units ahead, always starting from Word's selection rather than
        /// CurrentRange. Each step starts from the previous result; translated units take up a step
        /// but add no text, so the list can hold fewer than count items.
        /// </summary>
        public List<string> GetNextToTranslatedSentenceText(int count)
        {
            var currentRange = Doc.Application.Selection.Range;
            List<string> list = new List<string>();
            for (int i = 0; i < count && currentRange != null; i++)
            {
                currentRange = FindNextRange(currentRange, false);
                if (currentRange != null)
                {
                    if (currentRange.Bookmarks.Count == 0)
                    {
                        string nextText = currentRange.Text.Trim();
                        list.Add(nextText);
                    }
                }
            }

            return list;
        }
    }
}
