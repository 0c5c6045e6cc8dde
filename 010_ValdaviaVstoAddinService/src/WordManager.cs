/*
 * Keeps Word source text paired with its inserted translation by using bookmarks whose names start
 * with "myBookMark_Src" or "myBookMark_Tar" and share the same suffix. A partner bookmark is
 * always found by swapping the prefix and looking the new name up through
 * WordOptFunc.GetABookMarkFromNameSafelly. Some methods find or split ranges around these
 * bookmarks and trim control characters from ranges. Others insert translation text after a source
 * range and bookmark both, pick the pair at or after the caret or the next matching pair, and wrap
 * Word's Find, view, protection and edit-permission APIs. Language IDs and the whole-word setting
 * come from ConfigFactory.DocumentConfig, and many methods change the passed Range in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;
using Valdavia.Common.Service;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;
using Valdavia.VstoAddin.Data;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// Every member is static, so callers pass the document, range or selection they work on into
    /// each call.
    /// </summary>
    public class WordManager
    {
        
        public static Microsoft.Office.Interop.Word.Range testRange = null;
        /// <summary>
        /// Declares the Win32 GetWindowRect function, which writes a window's screen coordinates
        /// into a RECT and returns nonzero on success.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowRect")]


        private static extern int GetWindowRect(IntPtr hwnd, out RECT lpRect);
        #region 判断是否含有翻译书签
        /// <summary>
        /// 判断是否含有翻译书签
        /// </summary>
        /// <returns></returns>
        public static bool isContainTCloudBookmark(Range range)
        {
            // Returns true as soon as any bookmark in the range has either prefix anywhere in its
            // name, because the regex is not anchored to the start. Any COM exception raised while
            // reading the bookmarks is swallowed and reported as false.
            bool isContainTCloudBookmark = false;

            try
            {
                if (range.Bookmarks.Count > 0)
                {
                    Regex reg = new Regex("myBookMark_Src|myBookMark_Tar");
                    foreach (Bookmark bm in range.Bookmarks)
                    {
                        if (reg.IsMatch(bm.Name))
                        {
                            isContainTCloudBookmark = true;
                            break;
                        }
                    }
                }
            }
            catch
            {
                isContainTCloudBookmark = false;
            }
            return isContainTCloudBookmark;
        }


        /// <summary>
        /// 判断是否含有翻译书签
        /// </summary>
        /// <param name="listBms">书签容器</param>
        /// <returns></returns>
        public static bool isContainTCloudBookmark(Range range, ref List<Bookmark> listBms)
        {
            // Unlike the overload above, this one does not stop at the first match: every matching
            // bookmark is appended to listBms. Bookmarks added before an exception stay in the
            // list even though false is returned, and a null list makes the first add throw, which
            // the catch also turns into false.
            bool isContainTCloudBookmark = false;

            try
            {
                if (range.Bookmarks.Count > 0)
                {
                    Regex reg = new Regex("myBookMark_Src|myBookMark_Tar");
                    foreach (Bookmark bm in range.Bookmarks)
                    {
                        if (reg.IsMatch(bm.Name))
                        {
                            isContainTCloudBookmark = true;
                            listBms.Add(bm);
                        }
                    }
                }
            }
            catch
            {
                isContainTCloudBookmark = false;
            }
            return isContainTCloudBookmark;
        }
        #endregion


        /// <summary>
        /// Appends one single-character range per character of chars, in the collection's order; an
        /// empty collection adds nothing.
        /// </summary>
        private static void AddCharsRange(List<Range> listSrc, Characters chars)
        {
            if (chars.Count > 0)
            {
                foreach (Range r in chars)
                {
                    listSrc.Add(r);
                }
            }
        }

        /// <summary>
        /// Turns a list of single-character ranges into runs and returns one range per run, from
        /// the run's first Start to its last End. A run closes when the next item's Start is not
        /// the previous Start plus one and its End is not the previous End plus one. Example:
        /// characters starting at 0,1,2,7,8 give [0,3) and [7,9). Null or empty input returns an
        /// empty list.
        /// </summary>
        public static List<Range> MergeCharRange(List<Range> listExceptionStore)
        {
            List<Range> listExceptionExtend = new List<Range>();

            List<Range> listExceptRangeTemp = new List<Range>();

            if (listExceptionStore != null && listExceptionStore.Count > 0)
            {
                for (int i = 0; i < listExceptionStore.Count; i++)
                {
                    listExceptRangeTemp.Add(listExceptionStore[i]);

                    if (i + 1 <= listExceptionStore.Count - 1)
                    {
                        // Both the Start and the End comparisons must fail before the run is
                        // closed, so the input must already be in document order for the runs to
                        // come out right.
                        if (listExceptionStore[i + 1].Start != listExceptionStore[i].Start + 1
                            && listExceptionStore[i + 1].End != listExceptionStore[i].End + 1)
                        {
                            if (listExceptRangeTemp.Count > 0)
                            {
                                // Duplicate gives a separate Range object, so moving its Start and
                                // End below leaves the stored character range where it was.
                                Range mergeExceptionRg = listExceptRangeTemp[0].Duplicate;
                                mergeExceptionRg.Start = listExceptRangeTemp[0].Start;
                                mergeExceptionRg.End = listExceptRangeTemp[listExceptRangeTemp.Count - 1].End;
                                listExceptionExtend.Add(mergeExceptionRg);
                            }
                            listExceptRangeTemp.Clear();
                        }
                    }
                    else
                    {
                        // The last element has been reached, so the run still pending is written
                        // out. The break only ends a loop that would stop here anyway.
                        if (listExceptRangeTemp.Count > 0)
                        {
                            Range mergeExceptionRg = listExceptRangeTemp[0].Duplicate;
                            mergeExceptionRg.Start = listExceptRangeTemp[0].Start;
                            mergeExceptionRg.End = listExceptRangeTemp[listExceptRangeTemp.Count - 1].End;
                            listExceptionExtend.Add(mergeExceptionRg);
                        }
                        listExceptRangeTemp.Clear();

                        break;
                    }
                }
            }
            return listExceptionExtend;
        }

        /// <summary>
        /// Returns the parts of the sentence that lie outside bookmarks. If there is no translation
        /// bookmark, the sentence comes back whole. Otherwise bookmark characters are removed from
        /// the sentence's characters and the remaining characters are merged back into contiguous
        /// ranges.
        /// </summary>
        public static List<Range> SplitSentenceByBookmark(Range aSentence)
        {
            List<Range> list = new List<Range>();
            List<Range> filterBmRange = new List<Range>();

            List<Range> secondFilter = new List<Range>();



            if (!isContainTCloudBookmark(aSentence))
            {
                list.Add(aSentence);
            }
            else
            {
                // Loops over every bookmark in the sentence, not only translation ones, so
                // characters under any bookmark are excluded once a translation bookmark is
                // present.
                foreach (Bookmark bm in aSentence.Bookmarks)
                {
                    AddCharsRange(filterBmRange, bm.Range.Characters);
                }

                List<Range> sentenceCharRange = new List<Range>();

                if (aSentence.Characters.Count > 0)
                {
                    AddCharsRange(sentenceCharRange, aSentence.Characters);
                }

                List<Range> listExceptionStore = new List<Range>();

                #region 比较器CharRangeComparer,逐个字符的对比range中的文本
                // LINQ Except keeps the order of the first sequence and drops repeats that the
                // comparer counts as equal. MergeCharRange needs that document order to spot
                // adjacent characters.
                listExceptionStore = sentenceCharRange.Except(filterBmRange, new CharRangeComparer()).ToList();
                secondFilter.AddRange(listExceptionStore);
                #endregion

                list.AddRange(MergeCharRange(secondFilter));
            }

            return list;
        }

        // 细颗粒度Bookmark块状分割长句子
        public static IList<Range> SplitSentenceByBookmark2(Range cellRange)
        {
            // Returns the gaps of cellRange that are not covered by the bookmarks
            // BookmarkManager.CheckBookmarks returns, walking them in list order. Example: a cell
            // spanning 100-200 with bookmarks at 110-130 and 150-170 gives [100,110), [130,150)
            // and, from the tail step, [170,200). With no bookmarks the cell range itself is
            // returned, and a null cell gives an empty list.
            List<Range> AllSoloRanges = new List<Range>();            
            try
            {
                if (cellRange != null)
                {
                    List<Bookmark> TargetBMs = BookmarkManager.CheckBookmarks(cellRange.Bookmarks);

                    if (TargetBMs.Count > 0)
                    {
                        // iSE marks where the next gap starts; it moves to the end of each
                        // overlapping bookmark as the loop goes on.
                        int iSE = cellRange.Start;
                        int iEE = cellRange.End;
                        // Gap ranges are built from a whole-story copy, so SetRange places them in
                        // the same story as the cell.
                        Range doc = cellRange.Duplicate;
                        doc.WholeStory();
                        foreach (Bookmark bm in TargetBMs)
                        {
                            // The overlap test is inclusive at both ends, so a bookmark that only
                            // touches the cell's edge still moves iSE.
                            if (cellRange.End >= bm.Range.Start && cellRange.Start <= bm.Range.End)
                            {
                                Range SrcRng = bm.Range;
                                int iSB = SrcRng.Start;
                                int iEB = SrcRng.End;
                                // No gap is added when the bookmark starts at or before iSE, for
                                // example when two bookmarks sit directly next to each other.
                                if (iSE < iSB)
                                {
                                    int aNewEnd = iSB;
                                    Range SoloRng = doc.Duplicate;
                                    SoloRng.SetRange(iSE, aNewEnd);
                                    AllSoloRanges.Add(SoloRng);
                                }
                                iSE = iEB;
                            }
                        }
                        {
                            // The tail gap is taken from the end of the last bookmark in the list,
                            // whether or not that bookmark overlapped the cell. It is added only
                            // when that bookmark ends before the cell does.
                            Range SrcRng = TargetBMs.LastOrDefault().Range;
                            {
                                if (SrcRng.End < cellRange.End)
                                {
                                    iSE = SrcRng.End;
                                    iEE = cellRange.End;
                                    Range SoloRng = doc.Duplicate;
                                    SoloRng.SetRange(iSE, iEE);
                                    AllSoloRanges.Add(SoloRng);
                                }
                            }
                        }
                    }
                    else
                    {
                        AllSoloRanges.Add(cellRange);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as ApplicationException carrying the method name and the
                // original message, but not the original exception object.
                throw new ApplicationException("SplitSentenceByBookmark2 :" + ex.Message);
            }
            return AllSoloRanges;
        }



        /// <summary>
        /// 去除范围首尾换行、制表字符
        /// </summary>
        /// <param name="aRg"></param>
        /// <returns></returns>
        public static Range GetClearRange(Range aRg)
        {
            // Trims the passed Range object itself, not a copy. Each pass applies at most one
            // rule, checking the end before the start, and the loop runs until no rule matches.
            // Example: "\tHello\r" loses "\r" on pass one and "\t" on pass two, and pass three
            // breaks with "Hello".
            Range res_Range = aRg;
            try
            {

                while (true)
                {
                    // A null Text stops the loop. An empty string matches none of the tests, so it
                    // reaches the final else and also stops.
                    if (res_Range != null && res_Range.Text != null)
                    {
                        // Doubled paragraph marks, or doubled "\r\a" pairs, are cut two positions
                        // at a time; a single "\r\a" ending is cut one position per pass.
                        if (res_Range.Text.EndsWith("\r\r") || res_Range.Text.EndsWith("\r\a\r\a"))
                        {
                            res_Range.SetRange(res_Range.Start, res_Range.End - 2);
                        }
                        else if (res_Range.Text.EndsWith("\r") || res_Range.Text.EndsWith("\f") || res_Range.Text.EndsWith("\t") || res_Range.Text.EndsWith("\r\a"))
                        {
                            res_Range.SetRange(res_Range.Start, res_Range.End - 1);
                        }
                        else if (res_Range.Text.StartsWith("\r\r") || res_Range.Text.StartsWith("\r\a\r\a"))
                        {
                            res_Range.SetRange(res_Range.Start + 2, res_Range.End);
                        }
                        else if (res_Range.Text.StartsWith("\r") || res_Range.Text.StartsWith("\f") || res_Range.Text.StartsWith("\t") || res_Range.Text.StartsWith("\r\a") || res_Range.Text.StartsWith(" ") || res_Range.Text.StartsWith("\u00A0"))
                        {
                            res_Range.SetRange(res_Range.Start + 1, res_Range.End);
                        }
                        else if (res_Range.Text.StartsWith("\u0001\u0015") || res_Range.Text.StartsWith("\u0001\u0015\r"))
                        {
                            // A range that begins with this two-character control prefix is
                            // collapsed to its end. Its text then no longer matches any rule, so
                            // the next pass stops.
                            res_Range.SetRange(res_Range.End, res_Range.End);
                        }
                        else if (res_Range.Text.EndsWith("\u000B"))
                        {
                            res_Range.SetRange(res_Range.Start, res_Range.End - 1);
                        }
                        else if (res_Range.Text.StartsWith("\u000B"))
                        {
                            res_Range.SetRange(res_Range.Start + 1, res_Range.End);

                        }
                        else
                        {
                            break;
                        }
                        continue;
                    }
                    break;
                }
            }
            catch
            {
            }
            // COM errors are swallowed, so the range is returned trimmed as far as it got before
            // the error.
            return res_Range;
        }
        /// <summary>
        /// Applies only to a range that touches a table and holds exactly one sentence. If trimming
        /// the first sentence leaves null text, the trimmed last sentence is returned when it has
        /// text. In every other case the original range is returned, even when the first sentence
        /// trimmed to real text.
        /// </summary>
        public static Range CheckRangeInTable(Range range)
        {
            if (range.Tables.Count > 0 && range.Sentences.Count == 1)
            {
                Range rang1 = GetClearRange(range.Sentences.First);

                if (rang1.Text == null)
                {
                    rang1 = GetClearRange(range.Sentences.Last);

                    if (rang1.Text != null)
                    {
                        return rang1;
                    }
                }
            }


            return range;

        }

        /// <summary>
        /// setRange()处理一下（充分考虑"\r\a"问题）
        /// </summary>
        /// <param name="tEnti"></param>
        /// <param name="doc"></param>
        public static void LocalRange(TextEntity tEnti, Microsoft.Office.Interop.Word.Document doc)
        {
            // Selects the entity's range. Inside a table, when the last character ends with the
            // end-of-cell pair "\r\a", the end is first pulled back one position so the cell
            // marker is left out of the selection.
            Range aRg = tEnti.Range;
            if (aRg.Tables.Count > 0 && aRg.Characters.Last != null && aRg.Characters.Last.Text != null)
            {
                if (aRg.Characters.Last.Text.EndsWith("\r\a"))
                {

                    aRg.SetRange(aRg.Start, aRg.End - 1);
                }
            }
            aRg.Select();

        }
        //从src书签名获取tar书签名
        public static string SrcBkName2TarBkName(string SrcBkName)
        {
            // Keeps everything after the first 14 characters (the length of the source prefix) and
            // puts the target prefix in front, so "myBookMark_Src12" becomes "myBookMark_Tar12".
            // The prefix itself is not checked, and a name shorter than 14 characters makes
            // Substring throw.
            string TarBkName;
            int iSrcLen = "myBookMark_Src".Length;
            int iSrcBkLen = SrcBkName.Length;
            TarBkName = "myBookMark_Tar" + SrcBkName.Substring(iSrcLen, iSrcBkLen - iSrcLen);
            return TarBkName;
        }

        /// <summary>
        /// 为了方便其他参数调用而设计
        /// </summary>
        /// <param name="chs"></param>
        /// <returns></returns>
        public static List<Range> ConvertCharacters(Characters chs)
        {
            // Copies each character range into a List, so list and LINQ code can work on it.
            List<Range> list = new List<Range>();
            foreach (Range item in chs)
            {
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Moves the passed range in place so it covers the first place trimmedText occurs in
        /// originalText. Example: original "  abc \r" with trimmed "abc" gives idx 2, so Start
        /// moves by 2 and End becomes Start + 3. Identical texts leave the range unchanged, and an
        /// empty trimmed text collapses it at its Start.
        /// </summary>
        public static Range GetTrimmedRange(Range comeRange, string originalText, string trimmedText)
        {
            Range rg = comeRange;

            if (trimmedText != originalText)
            {
                int idx = originalText.IndexOf(trimmedText);
                rg.Start = rg.Start + idx;
                rg.End = rg.Start + trimmedText.Length;
            }
            return rg;
        }

        /// <summary>
        /// Runs Find.Execute with only the text, direction and wrap given; all other COM arguments
        /// are passed as Type.Missing, meaning omitted. ClearFormatting removes any formatting
        /// criteria left on the Find object before each search.
        /// </summary>
        public static bool ExecuteFind(Find find, string strFindText, object wrapFind, object forwardFind)
        {
            object findText;
            object replaceWith = Type.Missing;
            object matchCase = Type.Missing;
            object matchWholeWord = Type.Missing;
            object matchWildcards = Type.Missing;
            object matchSoundsLike = Type.Missing;
            object matchAllWordForms = Type.Missing;
            object forward = forwardFind;
            object wrap = wrapFind;
            object format = Type.Missing;
            object replace = Type.Missing;
            object matchKashida = Type.Missing;
            object matchDiacritics = Type.Missing;
            object matchAlefHamza = System.Type.Missing;
            object matchControl = Type.Missing;

            // An empty search string means search again for the text the Find object already
            // holds.
            if (strFindText == "" || strFindText == string.Empty)
            {
                findText = find.Text;
            }
            else
            {
                findText = strFindText;
            }
            find.ClearFormatting();

            return find.Execute(ref findText, ref matchCase, ref matchWholeWord,
            ref matchWildcards, ref matchSoundsLike, ref matchAllWordForms,
            ref forward, ref wrap, ref format, ref replaceWith, ref replace,
            ref matchKashida, ref matchDiacritics, ref matchAlefHamza, ref matchControl);
        }

        /// <summary>
        /// Repeats a search for the Find object's current text, leaving direction and wrap as
        /// omitted arguments.
        /// </summary>
        public static bool ExecuteFind(Find find)
        {
            return ExecuteFind(find, find.Text, Type.Missing, Type.Missing);
        }



        /// <summary>
        /// 用于定位
        /// </summary>
        public static bool FindInSelection(Selection Selection, string strFindText)
        {
            // MatchByte is turned off so full-width and half-width forms of a character match each
            // other.
            Selection.Find.MatchByte = false;
            return ExecuteFind(Selection.Find, strFindText, Type.Missing, Type.Missing);

        }


        /// <summary>
        /// Searches forward for findText and repeats while the last search found something. Each
        /// hit moves the selection onto the match, so the loop ends once a search fails, with the
        /// selection left on the last match.
        /// </summary>
        public static void FindInSelectionByLoop(Selection Selection, string findText)
        {
            Find find = Selection.Find;
            find.Text = findText;
            find.Forward = true;
            ExecuteFind(find);
            while (find.Found)
            {
                ExecuteFind(find);
                continue;
            }
        }



        public static void ComeBackToMainDocument(Document thisDocument)
        {
            // In a special split, such as an open footnote or comment pane, the second pane is the
            // extra one and is closed first.
            if (thisDocument.ActiveWindow.View.SplitSpecial != WdSpecialPane.wdPaneNone)
            {
                int iRs = 2;
                thisDocument.ActiveWindow.Panes[iRs].Close();
            }

            //从footnote等地方退回主文档的时候，必须要说明
            if (thisDocument.ActiveWindow.ActivePane.View.Type == WdViewType.wdNormalView
              || thisDocument.ActiveWindow.ActivePane.View.Type == WdViewType.wdOutlineView)
            {
                // Normal and outline views are switched to print layout before SeekView is
                // changed, so the seek change below is made in print layout.
                thisDocument.ActiveWindow.ActivePane.View.Type = WdViewType.wdPrintView;
            }


            // 请注意：WdSeekView.wdSeekMainDocument枚举：0
            if (thisDocument.ActiveWindow.ActivePane.View.SeekView != WdSeekView.wdSeekMainDocument)
            {
                thisDocument.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
            }

        }



        /// <summary>
        /// Finds the translation bookmark that contains the caret and returns it with its partner.
        /// A non-empty selection is first collapsed to its end, which changes the user's selection.
        /// Bookmarks are checked in the document's collection order and the first one containing
        /// the caret wins. inSrcOrTar is 1 for a source hit, 2 for a target hit and 0 when there is
        /// no hit.
        /// </summary>
        public static bool InTransBookmark(Selection selection, out Bookmark bmSrc, out Bookmark bmTar, out int inSrcOrTar)
        {
            bool inTb = false;
            bmSrc = null;
            bmTar = null;
            inSrcOrTar = 0;
            //单击句子时候，会遭遇两次Selection：选中的情况-中度句子
            if (selection.Start != selection.End)
            {
                object objMark = WdCollapseDirection.wdCollapseEnd;
                selection.Collapse(ref objMark);
            }

            if (selection.Start == selection.End)
            {
                Range rg = selection.Range.Duplicate;

                foreach (Bookmark bm in selection.Document.Bookmarks)
                {
                    if (bm.Name.StartsWith("myBookMark_Src") || bm.Name.StartsWith("myBookMark_Tar"))
                    {
                        // inTb is overwritten for each candidate, but the loop breaks on the first
                        // true value, so the result is true only when a containing bookmark was
                        // found.
                        inTb = selection.InRange(bm.Range);
                        if (inTb == true)
                        {
                            if (bm.Name.StartsWith("myBookMark_Src"))
                            {
                                inSrcOrTar = 1;//源书签
                                bmSrc = bm;
                                // The suffix after the prefix is kept, so "myBookMark_Src7" looks
                                // up "myBookMark_Tar7".
                                object objTarBkName = "myBookMark_Tar" + bm.Name.Substring(bm.Name.IndexOf("myBookMark_Src") + "myBookMark_Src".Length);
                                Bookmark bmt = WordOptFunc.GetABookMarkFromNameSafelly(objTarBkName, selection.Document);
                                bmTar = bmt;
                                break;
                            }
                            else if (bm.Name.StartsWith("myBookMark_Tar"))
                            {
                                inSrcOrTar = 2;//目标书签
                                bmTar = bm;
                                object objTarBkName = "myBookMark_Src" + bm.Name.Substring(bm.Name.IndexOf("myBookMark_Tar") + "myBookMark_Tar".Length);
                                Bookmark bmt = WordOptFunc.GetABookMarkFromNameSafelly(objTarBkName, selection.Document);
                                bmSrc = bmt;
                                break;

                            }
                        }
                    }
                }
            }

            return inTb;
        }




        /// <summary>
        /// Picks the bookmark pair for the caret and its key in dicBookmarks. If the caret is
        /// inside a translation bookmark, that pair is used. Otherwise the entry with the smallest
        /// Start at or after the caret is used; for a caret at 50 with bookmarks at 30, 60 and 90
        /// that is 60. idx stays 0 when nothing qualifies.
        /// </summary>
        public static void GetBookmarkNearestCursor(Selection selection, Dictionary<int, Bookmark> dicBookmarks, out Bookmark bmSrc, out Bookmark bmTar, out int idx)
        {
            //单击句子时候，会遭遇两次Selection：选中的情况-中度句子
            if (selection.Start != selection.End)
            {
                object objMark = WdCollapseDirection.wdCollapseEnd;
                selection.Collapse(ref objMark);
            }

            idx = 0;
            bmSrc = null;
            bmTar = null;

            if (selection.Start == selection.End)
            {
                //以此次鼠标点击点处为分叉点--借助InTransBookmark的bmSrc
                Bookmark bmTemp1Src;
                Bookmark bmTemp2Tar;
                int inSrcOrTar;
                bool inTb = WordManager.InTransBookmark(selection, out bmTemp1Src, out bmTemp2Tar, out inSrcOrTar);

                if (inTb)
                {
                    bmSrc = bmTemp1Src;
                    bmTar = bmTemp2Tar;


                    // SingleOrDefault throws if more than one entry has the same name. Inside a
                    // target bookmark without a partner, bmTemp1Src is null and no entry matches.
                    var kv = dicBookmarks.SingleOrDefault(item => bmTemp1Src != null && item.Value.Name == bmTemp1Src.Name);
                    // When no entry matches, SingleOrDefault returns the default pair, so idx
                    // becomes 0.
                    idx = kv.Key;
                }
                else
                {
                    // Picks the nearest bookmark at or after the caret.
                    var kv = dicBookmarks.Where(item => item.Value.Start >= selection.Start).OrderBy(item => item.Value.Start).FirstOrDefault();

                    // A default pair has a null Value, which is how an empty result is detected
                    // here.
                    if (kv.Value != null)
                    {
                        Bookmark bm = kv.Value;

                        // Only a source bookmark fills bmSrc and bmTar; for a nearest target
                        // bookmark they stay null, but idx is still set to its key.
                        if (bm.Name.StartsWith("myBookMark_Src"))
                        {
                            bmSrc = bm;
                            bmTar = GetAnotherBookmark(bm, selection.Document);
                        }

                        idx = kv.Key;
                    }
                }

                // Only logs the outcome; the out values are already final.
                if (bmSrc != null && bmTar != null)
                {
                    LogHelper.LogBookmark("bookmark source:", bmSrc);
                    LogHelper.LogBookmark("bookmark target:", bmTar);
                }
                else
                {
                    LogHelper.TestMsg("bmSrc == null || bmTar == null");
                }
            }
        }




        /// <summary>
        /// 目标范围文本，是否跟加锁的翻译后文本一致，并且双字节语言的判断，是完全下钻柏书签，而单字节语言，则要求不区分大小写的全词匹配
        /// </summary>
        /// <param name="source">目标文本</param>
        /// <param name="target">原始书签里面文本</param>
        /// <param name="srcPart">源文本</param>
        /// <param name="tarPart">目标文本</param>
        /// <returns></returns>
        public static bool ContainBySentencePair(string source, string target, string srcPart, string tarPart)
        {
            // Both texts must contain their part as a case-sensitive substring. Then, for each
            // side whose language CommonHelper.IsSimilarEnglishLanguage accepts, the part must
            // also match as a whole word, ignoring case; other languages only need the substring.
            // Example: "very much" with "very" passes, while "everyone" with "very" passes
            // Contains but fails the \b test. A null or empty source or target returns false.
            bool isMatchedSource = false;
            bool isMatchedTarget = false;

            bool hasMatchedSource = false;
            bool hasMatchedTarget = false;

            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(target))
            {
                return false;
            }

            if (source.Contains(srcPart) && target.Contains(tarPart))
            {
                // The source and target language IDs are read from the shared document
                // configuration on every call.
                DocumentConfigBase docConfig = ConfigFactory.DocumentConfig;
                //比如英文，传入的very，source是very mcuh ,这样is match whole word 返回true,如果是单字节，则用正则,【or - + { }】
                if (CommonHelper.IsSimilarEnglishLanguage(docConfig.SrcLanID))
                {
                    if (source == srcPart)
                    {
                        isMatchedSource = true;
                    }
                    else
                    {
                        //include . ？
                        hasMatchedSource = Regex.IsMatch(source, @"\b" + Regex.Escape(srcPart) + @"\b", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                        isMatchedSource = hasMatchedSource;
                    }
                }
                else
                {
                    isMatchedSource = true;
                }

                if (CommonHelper.IsSimilarEnglishLanguage(docConfig.TarLanID))
                {
                    if (target == tarPart)
                    {
                        isMatchedTarget = true;
                    }
                    else
                    {
                        hasMatchedTarget = Regex.IsMatch(target, @"\b" + Regex.Escape(tarPart) + @"\b", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                        isMatchedTarget = hasMatchedTarget;
                    }
                }
                else
                {
                    isMatchedTarget = true;
                }
            }

            bool contain = isMatchedSource && isMatchedTarget ? true : false;

            return contain;
        }

        /// <summary>
        /// Switches the pane to the story of the target bookmark, then selects it and collapses to
        /// its start so the search below begins at the bookmark's first character. The search text
        /// is cut to 255 characters, which is the length Word's Find.Text accepts. When it was cut,
        /// the whole bookmark is selected again afterwards, but the Find result is still what is
        /// returned.
        /// </summary>
        public static bool SelectTarPart(Bookmark bmTarget, string thisTar, Selection thisSelection)
        {
            // 暂时根据原文书签的类型来进行视图切换。
            if (bmTarget.Range.StoryType == WdStoryType.wdPrimaryHeaderStory)
            {
                thisSelection.Document.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekPrimaryHeader;
            }
            else if (bmTarget.Range.StoryType == WdStoryType.wdPrimaryFooterStory)
            {
                thisSelection.Document.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekPrimaryFooter;
            }
            else if (bmTarget.Range.StoryType == WdStoryType.wdMainTextStory)
            {
                ComeBackToMainDocument(thisSelection.Document);
            }
            else
            {
                // Any story other than the primary header, primary footer or main text falls back
                // to the main-document seek view.
                thisSelection.Document.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
            }

            bmTarget.Select();

            object objBackward = WdCollapseDirection.wdCollapseStart;
            thisSelection.Collapse(ref objBackward);
            string tmpstr = thisTar;
            if (tmpstr.Length > 255)
                thisTar = tmpstr.Substring(0, 255);

            bool blnResult = ExecuteFind(thisSelection.Find, thisTar, Type.Missing, Type.Missing);
            if (tmpstr.Length > 255)
                bmTarget.Select();
            return blnResult;
        }


        /// <summary>
        /// 传入一个书签，自动寻找另外的书签
        /// </summary>
        /// <param name="bm"></param>
        /// <returns></returns>
        public static Bookmark GetAnotherBookmark(Bookmark bm, Document thisDocument)
        {
            // Returns the partner of a source or target bookmark found by swapping the prefix, or
            // null for a name with neither prefix.
            Bookmark anotherBookmark = null;

            if (bm.Name.StartsWith("myBookMark_Src"))
            {
                object objTarBkName = "myBookMark_Tar" + bm.Name.Substring(bm.Name.IndexOf("myBookMark_Src") + "myBookMark_Src".Length);
                anotherBookmark = WordOptFunc.GetABookMarkFromNameSafelly(objTarBkName, thisDocument);
            }
            else if (bm.Name.StartsWith("myBookMark_Tar"))
            {
                object objTarBkName = "myBookMark_Src" + bm.Name.Substring(bm.Name.IndexOf("myBookMark_Tar") + "myBookMark_Tar".Length);
                anotherBookmark = WordOptFunc.GetABookMarkFromNameSafelly(objTarBkName, thisDocument);
            }

            return anotherBookmark;
        }

        /// <summary>
        /// 得到目标最近的下面的语段对
        /// </summary>
        /// <param name="thisDoc">对应的文档</param>
        /// <param name="srcBm">原文书签</param>
        /// <param name="standardBookmarks">原文书签集合</param>
        /// <param name="thisSrc">你处理的pair的全部源文本</param>
        /// <param name="thisTar">pair下次处理的源文本</param>
        /// <param name="nxtSrcBm">原文下次处理书签</param>
        /// <param name="nxtTarBm">目标下次处理书签</param>
        /// <returns></returns>
        public static int GetNextValidateBookmark2(Document thisDoc, Bookmark srcBm, IDictionary<int, Bookmark> standardBookmarks, string thisSrc, string thisTar,
         out Bookmark nxtSrcBm, out Bookmark nxtTarBm)
        {
            // Returns the dictionary key of the next pair after srcBm whose cleaned source and
            // target texts pass ContainBySentencePair against thisSrc and thisTar, or -1 if there
            // is none. With a null srcBm the first entry and its partner are returned; an empty
            // dictionary then makes First() throw.
            int curIdx = 0;

            nxtSrcBm = null;
            nxtTarBm = null;

            // 1. 如果是原来传来的标签为空，则为第1个结构对儿
            if (srcBm == null)
            {
                nxtSrcBm = standardBookmarks.First().Value;
                nxtTarBm = GetAnotherBookmark(nxtSrcBm, thisDoc);
                var result = standardBookmarks.First();
                curIdx = result.Key;

                return curIdx;
            }

            //2. 走查找表
            var lstCheckBms = standardBookmarks.Values.ToList();

            if (lstCheckBms != null && lstCheckBms.Count > 0)
            {
                // Keys are found by bookmark name. SingleOrDefault throws if two entries share
                // that name, and gives key 0 when srcBm is not in the dictionary.
                var iBmBased = standardBookmarks.SingleOrDefault(kv => kv.Value.Name == srcBm.Name).Key;
                // Candidates are filtered by dictionary key, not list position, but they are then
                // searched in the order of the dictionary's Values.
                lstCheckBms = lstCheckBms.FindAll(bm => standardBookmarks.SingleOrDefault(kv => kv.Value.Name == bm.Name).Key > iBmBased);
            }

            if (lstCheckBms != null && lstCheckBms.Count > 0)
            {
                nxtSrcBm = lstCheckBms.Find(bm =>
                {
                    //找到刚才找到的书签的key
                    var key = standardBookmarks.SingleOrDefault(kv => kv.Value.Name == bm.Name).Key;

                    Bookmark tarBookmark = GetAnotherBookmark(bm, thisDoc);

                    if (tarBookmark != null)
                    {
                        return ContainBySentencePair(StringExtend.GetClearText(bm.Range.Text), StringExtend.GetClearText(tarBookmark.Range.Text), thisSrc, thisTar);
                    }
                    return false;
                });

                if (nxtSrcBm != null)
                {
                    nxtTarBm = GetAnotherBookmark(nxtSrcBm, thisDoc);
                    Bookmark foundSrcBm = nxtSrcBm;
                    curIdx = standardBookmarks.SingleOrDefault(kv => kv.Value.Name == foundSrcBm.Name).Key;
                }
                else
                {
                    curIdx = -1;
                }
            }
            else
            {
                curIdx = -1;
            }

            return curIdx;
        }


        /// <summary>
        /// List-based version in which a pair's index is the number left after removing the source
        /// prefix, so "myBookMark_Src12" gives 12 and partner "myBookMark_Tar12". Only bookmarks
        /// with a larger number than srcBm are checked, in list order. A suffix that is not a
        /// number makes int.Parse throw FormatException, and an empty list with a null srcBm throws
        /// at index 0.
        /// </summary>
        public static int GetNextValidateBookmark(Document thisDoc, Bookmark srcBm, List<Bookmark> standardBookmarks, string thisSrc, string thisTar,
          out Bookmark nxtSrcBm, out Bookmark nxtTarBm)
        {
            int curIdx = 0;

            nxtSrcBm = null;
            nxtTarBm = null;

            if (srcBm == null)
            {
                nxtSrcBm = standardBookmarks[0];
                int sentenceIndex = int.Parse(nxtSrcBm.Name.Replace("myBookMark_Src", ""));
                object tarBookmarkName = "myBookMark_Tar" + sentenceIndex;
                nxtTarBm = WordOptFunc.GetABookMarkFromNameSafelly(tarBookmarkName, thisDoc);
                curIdx = sentenceIndex;
                return curIdx;
            }
            // FindAll below returns a new list, so the caller's list is never changed.
            List<Bookmark> lstCheckBms = standardBookmarks;

            //第一步：求比selection的原文
            if (lstCheckBms != null && lstCheckBms.Count > 0)
            {
                lstCheckBms = lstCheckBms.FindAll(bm => int.Parse(bm.Name.Replace("myBookMark_Src", "")) > int.Parse(srcBm.Name.Replace("myBookMark_Src", "")));
            }
            //第二步：从比Selection处开始看第一个有匹配源文具备的源文书签并返回
            if (lstCheckBms != null && lstCheckBms.Count > 0)
            {
                nxtSrcBm = lstCheckBms.Find(bm =>
                {
                    int sentenceIndex = int.Parse(bm.Name.Replace("myBookMark_Src", ""));

                    object objTarBkName = "myBookMark_Tar" + sentenceIndex;
                    Bookmark tarBookmark = WordOptFunc.GetABookMarkFromNameSafelly(objTarBkName, thisDoc);

                    if (tarBookmark != null)
                    {
                        return ContainBySentencePair(StringExtend.GetClearText(bm.Range.Text), StringExtend.GetClearText(tarBookmark.Range.Text), thisSrc, thisTar);
                    }
                    return false;
                });

                if (nxtSrcBm != null)
                {
                    int sentenceIndex = int.Parse(nxtSrcBm.Name.Replace("myBookMark_Src", ""));
                    object objTarBkName = "myBookMark_Tar" + sentenceIndex;
                    nxtTarBm = WordOptFunc.GetABookMarkFromNameSafelly(objTarBkName, thisDoc);
                    curIdx = sentenceIndex;
                }
                else
                {
                    curIdx = -1;
                }
            }
            else
            {
                curIdx = -1;
            }

            return curIdx;
        }

        /// <summary>
        /// 获取正确的段落
        /// </summary>
        /// <param name="sent">原文单元</param>
        /// <param name="sentStart">原文开始位置</param>
        /// <param name="sentEnd">原文结束位置</param>
        /// <param name="txt">原段落</param>
        /// <returns></returns>
        public static Range GetSentWithNullObj(Range sent, int sentStart, int sentEnd, string txt)
        {
            // Returns sent unchanged when its text length already equals sentEnd - sentStart.
            // Otherwise, if txt begins with the sentence's text, End is pushed forward one
            // position at a time until Text equals txt, for at most 999 steps. sent is changed in
            // place, and sentStart and sentEnd are used only for the length check.
            if (sent.Text.Length == sentEnd - sentStart)
                return sent;
            int hound = 1000;
            if (txt.IndexOf(sent.Text) != -1 && txt.IndexOf(sent.Text) == 0)
            {
                for (; hound > 1; hound--)
                {
                    sent.End = sent.End + 1;
                    if (sent.Text == txt)
                    {
                        break;
                    }
                }
            }
            return sent;
        }

        /// <summary>
        /// 返回非超链接内容的结束部分
        /// </summary>
        /// <param name="sent"></param>
        /// <param name="sentStart"></param>
        /// <param name="sentEnd"></param>
        /// <returns></returns>
        public static int GetSentWithHLEnd(Range sent, int sentStart, int sentEnd)
        {
            // Adds, for each hyperlink that starts inside the sentence and whose text fits within
            // its length, the number of positions the hyperlink spans beyond its visible text.
            // Example: sentEnd 120 and a hyperlink range of 105-140 whose Text has 10 characters
            // give 120 + 35 - 10 = 145.
            int iEndOfContent = sentEnd;
            if (sent.Hyperlinks.Count < 1)
                return sentEnd;
            else
            {
                iEndOfContent = sentEnd;
                int sentLength = sentEnd - sentStart;
                foreach (Hyperlink hl in sent.Hyperlinks)
                {
                    if (hl.Range.Start >= sentStart && hl.Range.Start - sentStart + hl.Range.Text.Length <= sentLength)
                    {
                        iEndOfContent = iEndOfContent + hl.Range.End - hl.Range.Start;
                        iEndOfContent = iEndOfContent - hl.Range.Text.Length;
                    }
                }
            }
            return iEndOfContent;
        }

        /// <summary>
        /// Returns true at once when the document already has content controls; otherwise it probes
        /// by adding one over the final character of the main content.
        /// </summary>
        public static bool CanUseContentControl(Document doc)
        {
            if (doc.ContentControls.Count > 0)
            {
                return true;
            }
            Range mainRange = doc.Content.Duplicate;
            mainRange.Start = mainRange.End - 1;
            bool canUse = SupportAddContentControl(mainRange);
            return canUse;
        }

        /// <summary>
        /// Adds a rich-text content control and then deletes it with DeleteContents false, which
        /// keeps the range's text. The probe runs inside the add-in document's DocProtect scope,
        /// which is disposed afterwards. Any exception means false.
        /// </summary>
        public static bool SupportAddContentControl(Range range)
        {
            try
            {
                object objRange = range;

                using (ConfigFactory.Container.CurrentAddinDocument.DocProtect())
                {
                    ContentControl cc = range.ContentControls.Add(WdContentControlType.wdContentControlRichText, ref objRange);
                    cc.Delete(false);
                }

                return true;
            }
            catch
            {
                return false;
            }


        }

        /// <summary>
        /// 添加开发者使用的内容控件（又称边长句子）
        /// </summary>
        /// <param name="srcRange">原文范围</param>
        /// <param name="tarString">目标文本</param>
        public static int AddTCloudRangeAndBookmarks(Range srcRange, string tarString)
        {
            // Inserts tarString right after the source and bookmarks both, then returns the end
            // position of the inserted text. Example: with source 2052 and target 1033, "Hello"
            // becomes "Hello ". If the insertion point is at, or one position before, the end of
            // its paragraph, that trailing space is dropped again.
            tarString = FixTarString(tarString);

            FixSrcRange(ref srcRange);

            //插入文本的范围开始于原文尾部
            Range tarRange = srcRange.Duplicate;

            tarRange.Start = srcRange.End;

            // The range is collapsed so that assigning Text inserts text instead of replacing any.
            tarRange.End = tarRange.Start;

            if (tarRange.End == tarRange.Paragraphs[1].Range.End || tarRange.End + 1 == tarRange.Paragraphs[1].Range.End)
            {
                if (tarString.EndsWith(" "))
                {
                    tarString = tarString.Substring(0, tarString.Length - 1);
                }
            }

            // After Text is assigned, the range covers the new text, which is why its End is the
            // value returned.
            tarRange.Text = tarString;

            BookmarkManager.AddValdaviaBookmark(srcRange, tarRange);

            return tarRange.End;
        }

        /// <summary>
        /// Same insertion as the overload above without the paragraph-end space check; the target
        /// bookmark created is handed back through tarBk.
        /// </summary>
        public static int AddTCloudRangeAndBookmarks(Range srcRange, string tarString, out Bookmark tarBk)
        {
            tarString = FixTarString(tarString);

            FixSrcRange(ref srcRange);

            //插入文本的范围开始于原文尾部
            Range tarRange = srcRange.Duplicate;

            tarRange.Start = srcRange.End;

            tarRange.End = tarRange.Start;



            tarRange.Text = tarString;

            BookmarkManager.AddValdaviaBookmark(srcRange, tarRange, out tarBk);

            return tarRange.End;
        }

        /// <summary>
        /// Bookmarks a target range that is already in the document. FixTarString("") gives "" or "
        /// " depending on the language pair. A space right after the target is moved to the end of
        /// the source, after which the source is widened by one and the target start moved by one.
        /// When the pair needs a separator, a space is added after the target and the target is
        /// stretched over it.
        /// </summary>
        public static int AddTCloudRangeAndBookmarks(Range srcRange, Range tarRange)
        {
            string tarString = FixTarString("");

            Range mainRange = tarRange.Duplicate;
            mainRange.WholeStory();
            // mainRange is set to the one character right after the target.
            mainRange.SetRange(tarRange.End, tarRange.End + 1);

            if (mainRange.Text != null && mainRange.Text == " ")
            {
                mainRange.Text = "";
                mainRange.WholeStory();
                mainRange.SetRange(srcRange.End, srcRange.End);
                mainRange.Text = " ";
                srcRange.End += 1;
                tarRange.Start += 1;
            }

            if (tarString.Length > 0)
            {
                mainRange.WholeStory();
                mainRange.SetRange(tarRange.End, tarRange.End);
                mainRange.Text = " ";
                tarRange.End = mainRange.End;
            }


            BookmarkManager.AddValdaviaBookmark(srcRange, tarRange);

            return tarRange.End;
        }

        /// <summary>
        /// 添加开发者使用的内容控件（又称边长句子）
        /// XML格式翻译
        /// </summary>
        /// <param name="srcRange">原文范围</param>
        /// <param name="tarXMLString">目标XML文本</param>
        public static int AddTCloudRangeAndBookmarksXML(Range srcRange, string tarXMLString)//目标文本
        {
            // FixTarString("") gives either "" or a single space. The XML is inserted at a
            // collapsed point after the source, the separator is appended with InsertAfter, which
            // widens mainRange over it, and then the whole range is bookmarked as the target.
            string tarString = FixTarString("");
            FixSrcRange(ref srcRange);

            //插入文本的范围开始于原文尾部
            Range mainRange = srcRange.Duplicate;

            mainRange.WholeStory();
            mainRange.SetRange(srcRange.End, srcRange.End);

            //由于mainRnage的End移动可能增加了新段落格式，这样可能会导致新段落继承剪贴板的格式，会造成换行符推后--这样态的还不定
            InsertXML_W14_mimic_W11(mainRange, tarXMLString);
            mainRange.InsertAfter(tarString);

            BookmarkManager.AddValdaviaBookmark(srcRange, mainRange);

            return mainRange.End;
        }

        #region TCloudRange and Bookmark
       
        /// <summary>
        /// 修正的原文范围内容
        /// </summary>
        /// <param name="srcRange"></param>
        private static void FixSrcRange(ref Range srcRange)
        {
            // If the character right after the source is a single space, the source is widened
            // over it, so text inserted at the source's end goes after that space.
            Range tempRg = srcRange.Duplicate;
            tempRg.Start = tempRg.End;
            tempRg.End += 1;

            if (tempRg.Text != null && tempRg.Text == " ")
            {
                srcRange.End += 1;
            }
        }
        /// <summary>
        /// Adds a trailing space only when the source language is 2052 or 1041 and the target
        /// language is neither. Example: source 1041 with target 1033 gives "text ", while any
        /// other source language leaves the string unchanged.
        /// </summary>
        private static string FixTarString(string tarString)
        {
            int targetLanId = ConfigFactory.DocumentConfig.TarLanID;
            int sourceLanId = ConfigFactory.DocumentConfig.SrcLanID;

            if (sourceLanId == 2052 || sourceLanId == 1041)
            {
                if (targetLanId == 2052 || targetLanId == 1041)
                {
                    //不需要
                }
                else////译文是TCloud默认加空格,原文少的情况下加
                {
                    tarString += " ";
                }
            }
            return tarString;
        }
        /// <summary>
        /// Narrows srcRange in place so any inline shape at its start or end is left out; a null or
        /// empty text leaves it unchanged.
        /// </summary>
        private static void DealStringBeforeMark(Range srcRange, Range tarRange)
        {

            string srcText = srcRange.Text;
            if (!string.IsNullOrEmpty(srcText))
            {

                //当原文在段首或者段尾有空格与内嵌图片同时出现，会带来以下问题;1、目标会在目标排到写入目标  
                if (InlineShapeManager.Instance.StartWithInlineShape(srcRange) || InlineShapeManager.Instance.EndWithInlineShape(srcRange))
                {
                    Range srcRange2 = InlineShapeManager.Instance.GetRangeExcludeInlineShapeOnHeadAndTail(srcRange);

                    srcRange.Start = srcRange2.Start;
                    srcRange.End = srcRange2.End;
                }
            }

        }

        /// <summary>
        /// Public version of the narrowing above: it changes the passed range in place and returns
        /// the same object. A null range or null text is returned as is.
        /// </summary>
        public static Range GetRangeWithOutInLineShapes(Range srcRange)
        {
            if (srcRange == null || srcRange.Text == null)
            {
                return srcRange;
            }


            if (srcRange != null)
            {

                //当原文在段首或者段尾有空格与内嵌图片同时出现，会带来以下问题;1、目标会在目标排到写入目标  

                if (InlineShapeManager.Instance.StartWithInlineShape(srcRange) || InlineShapeManager.Instance.EndWithInlineShape(srcRange))
                {
                    Range srcRange2 = InlineShapeManager.Instance.GetRangeExcludeInlineShapeOnHeadAndTail(srcRange);

                    srcRange.Start = srcRange2.Start;
                    srcRange.End = srcRange2.End;
                }
            }
            return srcRange;
        }




        #endregion

        #region 原文书签和目标书签的格式调整

        /// <summary>
        /// 原文书签和目标书签的格式调整
        /// </summary>
        /// <param name="srcBk"></param>
        /// <param name="tarBk"></param>
        public static void ModifyFontInMark(Bookmark srcBk, Bookmark tarBk)
        {
            // The order matters here. The source is hidden before its font is copied, so the copy
            // is hidden too, and target Hidden is set to 0 only after the copy is assigned. The
            // copy's name is changed for the target language, and Reset clears the target's manual
            // character formatting before the copy goes on.
            int srcLanId = ConfigFactory.DocumentConfig.SrcLanID;
            int tarLanId = ConfigFactory.DocumentConfig.TarLanID;

            srcBk.Range.Font.Hidden = 1; //true;//隐藏原文本
            srcBk.Range.Shading.BackgroundPatternColor = WdColor.wdColorGray10;//底纹颜色

            Font aFont = srcBk.Range.Font.Duplicate;

            SetFont(tarLanId, aFont);

            tarBk.Range.Font.Reset();//

            tarBk.Range.Font = aFont;//

            tarBk.Range.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;//译文不要底纹
            tarBk.Range.Font.Hidden = 0;//false;//显示译文
        }

        /// <summary>
        /// Sets the font name from the language ID; any ID not listed here gets Arial.
        /// </summary>
        private static void SetFont(int lanID, Font aFont)
        {
            switch (lanID)
            {
                case 1028://（繁体中文）
                    aFont.Name = "宋体";
                    break;
                case 2052://zh-CN（中文简体--PRC)
                    aFont.Name = "宋体";
                    break;
                case 1033://en-US（American English）
                    aFont.Name = "Arial";
                    break;
                case 1041://ja-JP（Japanese）
                    aFont.Name = "MS Mincho";
                    break;
                case 1042://ko-KR（Korea)
                    aFont.Name = "Batang";
                    break;
                case 3082://es-ES（西班牙系统分类）
                    aFont.Name = "Arial";
                    break;
                case 1049://ru-RU（RUSSIAN)
                    aFont.Name = "Arial";
                    break;

                default:
                    aFont.Name = "Arial";
                    break;
            }

        }

        #endregion

        #region 作用：按照TextEntity的原文取得Range，根据词组Hack查找取得翻页表以及文档对应的单词级别Range
        /// <summary>
        /// 根据原文取得TextEntity，并且找出范围
        /// </summary>
        /// <param name="mainRange">根据TextEntity的原文取得Range并单词级别分段后的Range，如果一个段可能有</param>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static IList<Range> FindRangeListByWord(Range mainRange, string txt)
        {

            // Searches backward inside a copy of mainRange with wrapping stopped. It collects
            // every hit that is in the same story and inside mainRange's bounds, so the list is in
            // reverse document order. Hits outside the bounds are skipped but the search carries
            // on. Whole-word matching follows the document configuration.
            Application app = mainRange.Application;
            Document thisDocument = mainRange.Document;

            List<Range> list = new List<Range>();

            Range rngFind = mainRange.Duplicate;

            object missing = Type.Missing;

            object findWith = WdReplace.wdReplaceNone;

            object forward = false;

            object format = true;

            //全词匹配
            object matchFullWords = ConfigFactory.DocumentConfig.IsMatchWholeWord();

            object wrap = WdFindWrap.wdFindStop;

            rngFind.Find.ClearFormatting();

            rngFind.Find.Text = txt;


            bool result = false;


            //while不要改：防止Find过程之中，一次找到多个引起的问题
            do
            {
                // FindText is passed as missing, so the Text set above is used. Each successful
                // Execute moves rngFind onto the match, and the next pass goes on backward from
                // there.
                result = rngFind.Find.Execute(ref missing, ref missing, ref matchFullWords,
                          ref missing, ref missing, ref missing, ref forward, ref wrap, ref format,
                          ref missing, ref findWith, ref missing, ref missing, ref missing,
                          ref missing);

                if (result && rngFind.StoryType == mainRange.StoryType && rngFind.Start >= mainRange.Start && rngFind.End <= mainRange.End)
                {
                    list.Add(rngFind.Duplicate);
                }

            } while (result);

            // If nothing was found but mainRange's text equals txt, ignoring case and surrounding
            // whitespace, mainRange itself is returned as the only hit.
            if (mainRange.Text.ToLower().Trim() == txt.ToLower().Trim() && list.Count == 0)
            {
                list.Add(mainRange.Duplicate);
            }

            return list;
        }


        /// <summary>
        /// 查找Range，拿第一个
        /// </summary>
        /// <param name="mainRange"></param>
        /// <param name="txt"></param>
        /// <returns></returns>
        public static Range FindFirstRangeByWord(Range mainRange, string txt)
        {

            // Runs one backward search and returns a copy of the first hit, which is the one
            // nearest the end, or null. Unlike FindRangeListByWord, it does not check the hit
            // against mainRange's bounds. Errors are logged with the search text and rethrown as
            // an ApplicationException without the inner exception.
            try
            {

                Application app = mainRange.Application;
                Document doc = mainRange.Document;

                object missing = Type.Missing;

                object findWith = WdReplace.wdReplaceNone;

                object forward = false;

                object format = true;

                object matchFullWords = ConfigFactory.DocumentConfig.IsMatchWholeWord();

                object wrap = WdFindWrap.wdFindStop;

                List<Range> list = new List<Range>();

                Range rngFind = mainRange.Duplicate;

                rngFind.Find.ClearFormatting();

                // Text longer than 130 characters becomes a wildcard pattern of the first 60 and
                // last 60 characters, which keeps it under Find's length limit. Shorter text is
                // searched as plain text.
                bool useWildcards = false;
                if (txt.Length > 130)
                {
                    string headText = EscapeWildcards(txt.Substring(0, 60));
                    string bottomText = EscapeWildcards(txt.Substring(txt.Length - 60, 60));
                    // Example: a 200-character text becomes "(first 60)*(last 60)", where the
                    // wildcard "*" matches any run of characters between the two parts.
                    txt = string.Format(@"({0})*({1})", headText, bottomText);
                    useWildcards = true;
                }

                rngFind.Find.Text = txt;

                rngFind.Find.MatchWildcards = useWildcards;

                bool result = false;

                result = rngFind.Find.Execute(ref missing, ref missing, ref matchFullWords,
                          ref missing, ref missing, ref missing, ref forward, ref wrap, ref format,
                          ref missing, ref findWith, ref missing, ref missing, ref missing,
                          ref missing);

                if (result)
                {
                    return rngFind.Duplicate;
                }
                else return null;
            }
            catch (Exception ex)
            {
                Valdavia.Framework.Log.LogHelper.ErrorLog(string.Format("Find.Execute出错,文本:{0}", txt), ex);
                throw new ApplicationException();
            }
        }

        private static string EscapeWildcards(string text)
        {
            // Puts a backslash before each Word wildcard special character; $0 is the matched
            // character, so "a?b" becomes "a\?b".
            return Regex.Replace(text, @"[\\\[\]\(\)\{\}<>?*@!]", @"\$0");
        }

        #endregion

        /// <summary>
        /// 是否doc
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsDoc(string fileName)
        {
            // The extension is taken from the last dot and compared without regard to case or
            // surrounding spaces. "report.DOC" is true, "report.docx" is false, and a name with no
            // dot is false.
            int comma_index = fileName.LastIndexOf(".");

            if (comma_index < 0)
            {
                return false;
            }

            string ext = fileName.Substring(comma_index, fileName.Length - comma_index);

            return ext.ToLower().Trim() == ".doc";
        }

        public static void AddEffect(Range aRng)
        {
            // Marks the range with a single border around its text, applied inside the add-in
            // document's protection scope.
            using (ConfigFactory.Container.CurrentAddinDocument.DocProtect())
            {
                //目前使用边框，加下划线也可以
                aRng.Font.Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;
            }
        }

        public static void DeleteEffect(Range aRng)
        {

        }

        public static bool havingEffect(Range aRng)
        {
            // Any border style other than none counts, including borders that AddEffect did not
            // add.
            if (aRng.Font.Borders.OutsideLineStyle != WdLineStyle.wdLineStyleNone)
                return true;
            return false;
        }

        /// <summary>
        /// XMLCustom专用方法
        /// </summary>
        /// <param name="range"></param>
        /// <param name="text"></param>
        public static void InsertXML_W14_mimic_W11(Range range, string text)
        {

            /*
             * word通过xml插入新内容时，新内容段落的格式是继承于原来段落的inline格式，即此时的format.inline = true。
               如果是修改新内容 的inline=false，会导致新内容最后一段会把原来紧邻的一段的格式覆盖掉。
               所以需要临时在range后插入一个段落符，之后mainrange.Paragraph的个数 会比原来多1，所以插入后会从最后一段之前分割，
               最后一段之前的段落继承用户正确的格式，之后再自行修改range的end，使到end正好end之前，这样最后一段与原来range.end的格式就正常了。
               修复：插入一个段落符
            */
            Range tempRange = range.Duplicate;
            // If range reaches the end of its story, End is pulled back one position so the
            // story's final paragraph mark stays outside the range that InsertXML replaces.
            object objunit = WdUnits.wdStory;
            object objcount = 1;
            tempRange.MoveEnd(ref objunit, ref objcount);
            if (range.End == tempRange.End)
                range.End -= 1;


            //插入符
            Range newLineRng = range.Duplicate;
            // "\r#" is added after the range as a temporary paragraph with a placeholder
            // character, and that paragraph's format is saved before the XML goes in.
            newLineRng.InsertAfter("\r#");
            ParagraphFormat pFormatLastPara = newLineRng.Paragraphs.Last.Format.Duplicate;

            object newRng = Type.Missing;
            range.InsertXML(text, ref newRng);

            // A split counts only when the XML produced more than one paragraph and the
            // second-to-last one is not just a bare mark, or else contains fields.
            bool isSplitByXML = (newLineRng.Paragraphs.Count > 1 && (newLineRng.Paragraphs[newLineRng.Paragraphs.Count - 1].Range.Text != "\r" || newLineRng.Paragraphs[newLineRng.Paragraphs.Count - 1].Range.Fields.Count > 0));

            // The last two characters are the temporary "\r#", which are deleted before range's
            // End is moved to the end of the new content.
            newLineRng.Start = newLineRng.End - 2;
            newLineRng.Text = "";
            range.End = newLineRng.End;

            //只有前面分割了才恢复格式
            if (isSplitByXML)
            {
                //修复XML格式插入后最后一个段落的格式
                range.Paragraphs.Last.Range.ParagraphFormat = pFormatLastPara;
            }

        }


        /// <summary>
        ///  清理源文
        /// </summary>
        /// <param name="doc"></param>
        public static void ClearSourceText(Document doc, System.Windows.Forms.IWin32Window owner)
        {
            // Source bookmarks are removed through WordOptFunc.DeleteSrcBk, while target bookmarks
            // only have the bookmark deleted and keep their text. A failure on one bookmark is
            // swallowed so the loop goes on, and the closing message is shown whatever happened.
            Bookmarks bookmarks = doc.Bookmarks;
            try
            {
                foreach (Bookmark bookmark in bookmarks)
                {
                    string bookmark_Name = bookmark.Name;
                    try
                    {
                        if (bookmark_Name.IndexOf("myBookMark_Src") == 0)
                        {
                            WordOptFunc.DeleteSrcBk("", bookmark, ref bookmarks);
                        }
                        else if (bookmark_Name.IndexOf("myBookMark_Tar") == 0)
                        {
                            bookmark.Delete();
                        }
                    }
                    catch
                    {
                    }

                }
            }
            catch
            {

            }
            Valdavia.Framework.Controls.Msg.ShowInfo("清除原文完毕!", owner);
        }

        /// <summary>
        /// Doc的保护处理
        /// </summary>
        /// <param name="doc"></param>
        public static void ProtectDoc(Document doc)
        {
            // Applies read-only protection with no password, and only when the document has no
            // protection; errors are ignored.
            try
            {
                object objMissing = Type.Missing;

                if (doc.ProtectionType == WdProtectionType.wdNoProtection)
                {
                    doc.Protect(WdProtectionType.wdAllowOnlyReading, ref objMissing, ref objMissing, ref objMissing, ref objMissing);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 解保护
        /// </summary>
        /// <param name="doc"></param>
        public static void UnProtectDoc(Document doc)
        {
            // Removes protection without a password; if that fails, for example because a password
            // is required, the call returns quietly.
            try
            {
                object objMissing = Type.Missing;
                if (doc.ProtectionType != WdProtectionType.wdNoProtection)
                {
                    doc.Unprotect(ref objMissing);
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// 增加编辑权限，和RemoveEditRange一起使用
        /// </summary>
        /// <param name="rng"></param>
        public static void AddEditRange(Range rng)
        {
            // Lets everyone edit this range, which makes it an editable area when the document has
            // read-only protection.
            object objEditor = WdEditorType.wdEditorEveryone;
            rng.Editors.Add(ref objEditor);
        }

        /// <summary>
        /// 移除AddEditRange添加的权限
        /// </summary>
        /// <param name="rng"></param>
        public static void RemoveEditRange(Range rng)
        {
            // Word collections start at 1, so this is the first editor of the range. DeleteAll
            // removes that editor's permission from every range in the document, not only this
            // one.
            object missing = 1;
            if (rng.Editors.Count > 0)
            {
                rng.Editors.Item(ref missing).DeleteAll();
            }

        }

        /// <summary>
        /// 导航到文档左上角，既文档开头
        /// </summary>
        /// <param name="selection"></param>
        public static void GoToTheBeginning(Selection selection)
        {
            object missing = Type.Missing;
            object unit = WdUnits.wdStory;
            // HomeKey with the story unit moves the selection to the start of its current story;
            // with the extend argument omitted, the selection is collapsed there.
            selection.HomeKey(ref unit, ref missing);
        }

        /// <summary>
        /// 取得空格﹑回车﹑换行﹑制表符之外的 Range
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public static Range TrimBlanks(Range range)
        {
            // Works on a copy, so the range passed in is not changed. Example: "  Hi\r" trims to
            // "Hi", the start moves by 2 and the end sits 2 positions after it. Null or empty text
            // returns the copy unchanged.
            Range resultRange = range.Duplicate;

            string originalText = resultRange.Text;
            string trimmedText = string.Empty;

            if (resultRange != null && !string.IsNullOrEmpty(originalText))
            {
                //去除\r\n\v
                trimmedText = originalText.Trim();

                //去除前段的空格
                trimmedText = trimmedText.Trim(new char[] { '\r', '\n', '\v', ' ' });

                resultRange = GetTrimmedRange(resultRange, originalText, trimmedText);
            }

            return resultRange;
        }

        #region Win32 api
        /// <summary>
        /// Fields are in the Win32 RECT order, and a C# struct is laid out sequentially by default,
        /// so GetWindowRect can fill it directly.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        #endregion

    }
}
