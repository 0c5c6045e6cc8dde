/*
 * Collects Word ranges that still need translation, splitting paragraphs at manual line breaks or
 * into sentences, and turns collected text entities into a two-column DataTable. AddSentences
 * routes a paragraph through either SplitSentenceBySoftReturn or AddSentencesForRange, and both
 * paths end in AddSent, which splits again around bookmarks found by
 * WordManager.isContainTCloudBookmark. The static id counter is shared by all calls and numbers
 * the TextEntity objects that AddTextBox creates. Errors inside the collectors are caught, so a
 * list can come back partly filled.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Word;
using Valdavia.VstoAddin.Data;
using Valdavia.Framework.Utility;
using Valdavia.Common.Service;

namespace Valdavia.VstoAddin.Service
{
    public partial class LeakCheckManager
    {
        /// <summary>
        /// Running counter for TextEntity IDs. It is never reset here, so numbering continues
        /// across calls.
        /// </summary>
        public static int id;
        public static int p;
        public static void LogSentences(string msg,List<Range> listSentences)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}\t{1}\t{2}\n", "START", "END", "TEXT");
            foreach (var item in listSentences)
            {
                sb.AppendFormat("{0}\t{1}\t{2}\n", item.Start,item.End,WordHelper.GetTranslatablilityText(item.Text));
            }
        }

        public static void AddSentencesForRange(List<Range> listSentences, Range range)
        {
            try
            {
                // Blank or whitespace-only ranges add nothing.
                if (range.Text != null && !string.IsNullOrEmpty(range.Text.Trim()))
                {
                    if (range.Sentences.Count > 1)
                    {
                        // Word's Sentences collection is 1-based, so j runs from 1 through Count.
                        for (int j = 1; j <= range.Sentences.Count; j++)
                        {
                            Range serange = range.Sentences[j];
                            serange = WordManager.GetClearRange(serange); 
                            AddSent(listSentences, serange);
                        }
                    }
                    else
                    {
                        AddSent(listSentences, range);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and swallowed, which leaves whatever sentences were
                // already added.
                LogHelper.TestMsg(ex);
            }
        }

        /// <summary>
        /// A range without the bookmark is added whole. Otherwise it is split by
        /// WordManager.SplitSentenceByBookmark2, and only pieces that WordHelper.NeedTrans accepts
        /// are kept, so a split whose pieces are all filtered adds nothing.
        /// </summary>
        private static void AddSent(List<Range> listSentences, Range serange)
        {
            if (!WordManager.isContainTCloudBookmark(serange))
            {
                listSentences.Add(serange);
            }
            else
            {
                var smartList = WordManager.SplitSentenceByBookmark2(serange).ToList();
                if (smartList != null && smartList.Count> 0)
                {
                    foreach(var s in smartList)
                    {
                        if (WordHelper.NeedTrans(s.Text))
                        {
                            listSentences.Add(s);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Splits inputRange at paragraph marks and manual line breaks with a wildcard find driven
        /// through the Selection. A range whose text has no U+000B comes back as a one-item list
        /// holding inputRange itself, and an empty text gives an empty list.
        /// </summary>
        public static List<Range> SplitSentenceBySoftReturn(Range inputRange, Selection thisSelection) 
        {
            LogHelper.TestEnterMethod("SplitSentenceBySoftReturn");
            LogHelper.TestMsg(string.Format("inputRange:{0}", inputRange.Text));

            WordManager.ProtectDoc(inputRange.Document);
            List<Range> output = new List<Range>();

            // The search moves the caller's selection, so its bounds are saved here and restored
            // after the try, even when an exception was caught.
            int saveSelecStart = thisSelection.Start;
            int saveSelecEnd = thisSelection.End;

            try
            {
                Range dupRange = inputRange.Duplicate;
                int idxFindStart = dupRange.Start;

                //针对里面所有的(vtab)都会分割处理
                string stext = dupRange.Text;
                if (!string.IsNullOrEmpty(stext))
                {
                    if (!stext.Contains("\u000B"))
                    {
                        output.Add(inputRange);
                        WordManager.UnProtectDoc(inputRange.Document);
                        LogHelper.TestExitMethod("SplitSentenceBySoftReturn");
                        return output;
                    }

                    //替换相关处理
                    Range rng = null;
                    Document doc = thisSelection.Document;
                    // Collapsing the selection to the range start makes the first find begin
                    // inside the range.
                    thisSelection.Start = dupRange.Start;
                    thisSelection.End = dupRange.Start;

                    // With wildcards on, [^13^l] matches one paragraph mark or one manual line
                    // break.
                    Find find = thisSelection.Find;

                    //替换软回车 范围找 拿到软回车开始index和结束结束
                    find.ClearFormatting();
                    find.Forward = true;
                    find.Text = "[^13^l]";
                    find.MatchCase = false;
                    find.MatchWholeWord = false;
                    find.MatchByte = false;
                    find.MatchAllWordForms = false;
                    find.MatchSoundsLike = false;
                    find.MatchWildcards = true;

                    WordManager.ExecuteFind(find);

                    while (find.Found)
                    {
                        Selection currSelection = thisSelection;
                        LogHelper.TestMsg(string.Format("selection start:{0},end:{1}", currSelection.Start, currSelection.End));

                        // Each piece runs from the end of the previous break to the start of this
                        // one. Example: "ab", a line break, "cd" and a paragraph mark at 100..106
                        // yield 100..102 and 103..105. A hit at or past 106 then gives start equal
                        // to end and stops the loop, as does running out of hits.
                        object start = idxFindStart;
                        object end = currSelection.Start;

                        LogHelper.TestMsg(string.Format("find of ({0},{1})", start.ToString(), end.ToString()));
                        // A hit at or beyond the range end closes the last piece at dupRange.End,
                        // and an empty last piece is dropped.
                        if ((int)end >= dupRange.End) // 如果匹配到的范围大于当前的range的范围 直接到range的末尾
                        {
                            end = dupRange.End;
                            if ((int)start == (int)end)
                            {
                                break;
                            }

                            rng = doc.Range(ref start, ref end);
                            LogHelper.TestMsg(string.Format("({0},{1}):{2}", rng.Start, rng.End, rng.Text));
                            output.Add(rng);
                            break;
                        }
                        else
                        {
                            rng = doc.Range(ref start, ref end);
                            LogHelper.TestMsg(string.Format("({0},{1}):{2}", rng.Start, rng.End, rng.Text));
                            // Adjacent breaks give empty pieces, which are skipped.
                            if (rng.Start != rng.End)
                            {
                                output.Add(rng);
                            }
                            idxFindStart = currSelection.End;
                        }

                        WordManager.ExecuteFind(find);
                    }

                }
            }
            catch (System.Exception ex)
            {
                LogHelper.TestMsg(ex);
            }

            thisSelection.Start = saveSelecStart;
            thisSelection.End = saveSelecEnd;

            WordManager.UnProtectDoc(inputRange.Document);
            LogHelper.TestExitMethod("SplitSentenceBySoftReturn");
            return output;
        }

        /// <summary>
        /// Only paragraphs whose translatable text passes both NeedTrans and IsAllTransChars are
        /// collected. Pieces split at line breaks go straight to AddSent, while other paragraphs
        /// are split into sentences first. Exceptions here are ignored without logging.
        /// </summary>
        private static void AddSentences(List<Range> listSentences, Paragraph para, Selection thisSelection)
        {
            try
            {
                if (para.Range != null && !string.IsNullOrEmpty(para.Range.Text.Trim()))
                {
                    string translatablilityText = WordHelper.GetTranslatablilityText(para.Range.Text);
                    if (WordHelper.NeedTrans(translatablilityText) && WordHelper.IsAllTransChars(translatablilityText))
                    {
                        if (para.Range.Text.Contains("\u000B"))
                        {
                            var ls2 = SplitSentenceBySoftReturn(para.Range, thisSelection);
                            foreach (var s2 in ls2)
                            {
                                AddSent(listSentences, s2);
                            }
                        }
                        else
                        {
                            //分割通过句号 感叹号 分割
                            AddSentencesForRange(listSentences, para.Range);
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Ranges with the bookmark are skipped. The assignment id = id + 1 runs before the
        /// constructor, so with id at 0 the first entity gets 1.
        /// </summary>
        private static void AddTextBox(ref List<TextEntity> listText, Range rng, WordObjectFrom woType)
        {
            if(!WordManager.isContainTCloudBookmark(rng))
            {
                string translatablilityText = WordHelper.GetTranslatablilityText(rng.Text);
                if (WordHelper.NeedTrans(translatablilityText))
                {
                    listText.Add(new TextEntity(id = id + 1, rng, translatablilityText, woType));
                }
            }
        }
    
        /// <summary>
        /// The column names are used again as row keys below, so renaming a column means changing
        /// both places. Rows follow list order and hold each entity's ID and Text.
        /// </summary>
        public static System.Data.DataTable ListToDataTable(List<TextEntity> listTextEntity)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            var colums = new DataColumn[] { 
                            new DataColumn("序号"), 
                            new DataColumn("漏译的句子")};
            table.Columns.AddRange(colums);

            foreach (var item in listTextEntity)
            {
                DataRow row = table.NewRow();
                row["序号"] = item.ID;
                row["漏译的句子"] = item.Text;
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
