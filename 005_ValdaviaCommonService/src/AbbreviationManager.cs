/*
 * Loads a lowercase, de-duplicated abbreviation list from a text file and uses it to tell whether
 * text ends with an abbreviation, so that Word sentence ranges split after an abbreviation can be
 * joined back together. InitAbbreviationData must run first; while the shared list is empty every
 * check returns false. GetSentWithAbb extends a range backwards over preceding sentences that end
 * in an abbreviation, GetSentWithAbbNext extends it forwards over the following ones, and both add
 * each joined boundary to the caller's list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Interop.Word;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// Abbreviation manager
    /// </summary>
    public static class AbbreviationManager
    {
        private static List<string> abbreviationList = new List<string>();        

        /// <summary>
        /// 初始化缩写列表
        /// </summary>
        /// <param name="filePath"></param>
        public static void InitAbbreviationData(string filePath)
        {
            abbreviationList = new List<string>();
            string abbreviationFile = filePath + "\\Abbreviation.txt";
            try
            {
                if (File.Exists(abbreviationFile))
                {
                    // Lines are only lowercased, not trimmed, so a leading space in the file stays
                    // part of the stored entry; any read failure is swallowed and leaves the list
                    // empty because it was reset just above.
                    string[] content = File.ReadAllLines(abbreviationFile, System.Text.Encoding.UTF8);
                    string curStr = null;
                    foreach (string item in content)
                    {
                        curStr = item.ToLower();
                        if (!abbreviationList.Contains(curStr))
                        {
                            abbreviationList.Add(curStr);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 检查字符串是否以缩写列表中的缩写结尾
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool EndWithAbbreviation(string content)
        {
            if (null == content || content == string.Empty) return false;
            content = content.ToLower();
            try
            {
                if (abbreviationList.Count < 1 || content.Trim() == string.Empty)
                {
                    return false;
                }
                // The lookup key is the last space-separated token with one space prefixed, so
                // only entries that begin with a space can ever match; for example "See Fig."
                // becomes " fig.", which matches a file line " Fig.".
                string[] lastStrs = content.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                string endWordStr = lastStrs[lastStrs.Length - 1].Trim();
                endWordStr = string.Format(" {0}", endWordStr);
                if (abbreviationList.Contains(endWordStr))
                {
                    return true;
                }

                // The same test repeats on the text after the last hyphen, slash and equals sign,
                // so "x=fig." matches through the equals split. Text made only of a separator
                // splits to nothing, the index -1 throws, and the catch returns false.
                lastStrs = content.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                endWordStr = lastStrs[lastStrs.Length - 1].Trim();
                endWordStr = string.Format(" {0}", endWordStr);
                if (abbreviationList.Contains(endWordStr))
                {
                    return true;
                }

                lastStrs = content.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                endWordStr = lastStrs[lastStrs.Length - 1].Trim();
                endWordStr = string.Format(" {0}", endWordStr);
                if (abbreviationList.Contains(endWordStr))
                {
                    return true;
                }

                lastStrs = content.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                endWordStr = lastStrs[lastStrs.Length - 1].Trim();
                endWordStr = string.Format(" {0}", endWordStr);
                if (abbreviationList.Contains(endWordStr))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        //缩写前跳的递归次数
        public static Range GetSentWithAbb(Range objRange, ref List<Range> abbRangeList, int count = 0)
        {
            // Calls with count 0 to 5 proceed, so at most six preceding sentences are joined.
            // objRange is moved in place and then returned, so the caller's range object ends up
            // as the extended one.
            if (count > 5) return objRange;
            count++;
            Range temRange = objRange.Paragraphs.First.Range.Duplicate;
            if (objRange.Sentences.First.Duplicate.Start > temRange.Start)//不是段落第一句
            {
                // A collapsed range one character before the start, for example at 119 for a range
                // starting at 120, selects the previous sentence through Sentences.First.
                Range tempEndSenRange = objRange.Duplicate;
                tempEndSenRange.Start = tempEndSenRange.Start - 1;
                tempEndSenRange.End = tempEndSenRange.Start;
                if (tempEndSenRange.Sentences.Count > 0)
                {
                    Range sentenceRange = tempEndSenRange.Sentences.First.Duplicate;
                    // The start check confirms that a sentence really lies before the probe point;
                    // the collapsed range saved at that sentence's end marks the boundary being
                    // joined before Start moves back over it.
                    if (sentenceRange.Start < tempEndSenRange.Start && EndWithAbbreviation(sentenceRange.Text))//缩写前一句有以缩写结尾
                    {
                        tempEndSenRange.End = sentenceRange.End;
                        tempEndSenRange.Start = sentenceRange.End;
                        abbRangeList.Add(tempEndSenRange);
                        objRange.Start = sentenceRange.Start;
                        return GetSentWithAbb(objRange, ref abbRangeList, count);
                    }
                }
            }
            return objRange;
        }

        public static Range GetSentWithAbbNext(Range objRange, ref List<Range> abbRangeList, int count = 0)
        {
            if (count > 5) return objRange;
            count++;
            if (EndWithAbbreviation(objRange.Text))//是以缩写结尾
            {
                Range tempSenRange = objRange.Duplicate;
                Range tempParaRange = objRange.Paragraphs.First.Range.Duplicate;//判断是否是段落最后一句
                int ss = tempParaRange.End;
                // The forward probe sits one character past the end and must lie before the
                // paragraph end; with the range ending at 80 and the paragraph at 81, 81 < 81
                // fails and nothing is joined. The same six-step depth limit applies.
                if (tempSenRange.End + 1 < ss)
                {
                    tempSenRange.End = tempSenRange.End + 1;
                    tempSenRange.Start = tempSenRange.End;
                    
                    if (tempSenRange.Sentences.Count > 0)
                    {
                        Range sentenceRange = tempSenRange.Sentences.First.Duplicate;
                        if ((sentenceRange.End > tempSenRange.Start) && (sentenceRange.Text != null && sentenceRange.Text != string.Empty))//以缩写结尾的一句
                        {
                            // The recorded boundary is a collapsed range at the old end, taken
                            // before End moves to cover the next sentence.
                            tempSenRange.End = objRange.End;
                            tempSenRange.Start = objRange.End;
                            abbRangeList.Add(tempSenRange);
                            objRange.End = sentenceRange.End;
                            return GetSentWithAbbNext(objRange, ref abbRangeList, count);
                        }
                    }
                }
            }
            return objRange;
        }
    }
}
