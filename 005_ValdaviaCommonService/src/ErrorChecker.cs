/*
 * Checks a source sentence against its translation for term, number and end-punctuation
 * mismatches, and keeps one readable report per check. CheckSentError is the entry point. It loads
 * "source=target" term pairs from TermFile through GetTerms, then runs CheckTerm, CheckNum and
 * CheckPunc. Each check returns a dictionary whose Source key lists source items missing from the
 * translation and whose Target key lists translation items with no counterpart. FormatResult turns
 * each dictionary into text, and the results replace DicCheckResult, which EnumErrInfo reads.
 * TermFile must be set before CheckSentError, and EnumErrInfo gives meaningful text only after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Valdavia.Common.Data;
using Valdavia.Framework;
using Valdavia.Framework.Business;
using Valdavia.Framework.Utility;
using System.IO;

namespace Valdavia.Common.Service
{
    public class ErrorChecker
    {
        /// <summary>
        /// 检察结果集（检察类型=>结果）
        /// </summary>
        private Dictionary<ErrorCheckType, string> _dicCheckResult = new Dictionary<ErrorCheckType, string>();
        /// <summary>
        /// 检察结果集（检察类型=>结果）
        /// </summary>
        public Dictionary<ErrorCheckType, string> DicCheckResult
        {
            get { return _dicCheckResult; }
            set { _dicCheckResult = value; }
        }

        /// <summary>
        /// Path of the term list that GetTerms reads again on every CheckSentError call, one
        /// "source=target" pair per line.
        /// </summary>
        private string _termFile;

        public string TermFile
        {
            get { return _termFile; }
            set { _termFile = value; }
        }

        #region Misc

        /// <summary>
        /// 检查xlf内容是否匹配
        /// </summary>
        /// <param name="inputText">指定字符串</param>
        /// <param name="item">术语文本，多个译文以“|”分隔，按原样匹配</param>
        /// <param name="matchedList">匹配到的集合</param>
        /// <returns>是否匹配</returns>
        private bool IsMatch(String inputText, String item, bool isSrcSentenceLikeEnglish, out List<String> matchedList)
        {
            // matchedList stays null unless a match is found, and callers test it before using it.
            String pattern = string.Empty;
            matchedList = null;
            if (isSrcSentenceLikeEnglish)
            {
                const String splitStr = "|";
                List<String> opList = item.Split(new String[] { splitStr }, StringSplitOptions.None).ToList();
                // Each alternative is escaped and wrapped in lookarounds, so a term matches only
                // as a whole word. For example, "file|files" becomes
                // (?<!\w)file(?!\w)|(?<!\w)files(?!\w), and "file" will not match inside
                // "profile". Regex.Escape also escapes spaces, so IgnorePatternWhitespace does not
                // drop spaces inside multi-word terms.
                pattern = String.Join(splitStr, opList.ConvertAll(s => String.Format(@"(?<!\w){0}(?!\w)", Regex.Escape(s))).ToArray());
            }
            else
            {
                // For a side that is not English-like, the alternatives are matched as plain
                // substrings with no word boundaries.
                pattern = String.Join("|", item.Split('|').Select(s => Regex.Escape(s)).ToArray());
            }
            RegexOptions regexOptions = RegexOptions.IgnorePatternWhitespace | RegexOptions.Singleline | RegexOptions.Multiline;
            bool result = Regex.IsMatch(inputText, pattern, regexOptions);
            if (result)
            {
                // The same pattern and options are run again to collect every matched text, which
                // CheckTerm uses to report the exact wording found.
                matchedList = MatchText(pattern, inputText, regexOptions);
            }
            return result;
        }

        #endregion

        #region 术语

        /// <summary>
        /// 检查术语，如果原文项在术语表中，而译文却没有，则返回对应的原文译文项
        /// </summary>
        private Dictionary<ErrorDisplayType, List<string>> CheckTerm(String srcText, String tarText, List<Tuple<string, string>> terms, bool isSrcSentenceLikeEnglish)
        {
            // When terms is null or empty this dictionary is returned with no keys, and
            // FormatResult then yields an empty string.
            var dicErrorInfo = new Dictionary<ErrorDisplayType, List<string>>();

            if (terms != null && terms.Count > 0)
            {
                // Pairs that share a source term are merged, and their translations are joined
                // with "|". For example, ("file","文件") and ("file","档案") become ("file","文件|档案"),
                // so either translation satisfies the term.
                terms = terms.GroupBy(t => t.Item1, t => t).Select(g => new { Source = g.Key, Target = String.Join("|", g.Select(t => t.Item2).ToArray()) }).ToList().ConvertAll(a => new Tuple<string, string>(a.Source, a.Target));
                List<string> matchedItem1Lost = null;
                List<string> matchedItem2Lost = null;

                //漏译
                List<Tuple<string, string>> hasErrortermsLostItem = terms.FindAll(t => IsMatch(srcText, t.Item1, isSrcSentenceLikeEnglish, out matchedItem1Lost) && !IsMatch(tarText, t.Item2, !isSrcSentenceLikeEnglish, out matchedItem2Lost));
                // A term counts as missing when its source text appears but none of its
                // translations appear. The target is matched with the flag inverted, so whole-word
                // matching applies to whichever side is English-like. The Source key is added here
                // even when the list is empty.
                List<String> errorsListLost = hasErrortermsLostItem.Select(t => t.Item1).Distinct().ToList();
                dicErrorInfo.Add(ErrorDisplayType.Source, errorsListLost);

                //误译
                List<string> matchedItem1Error = null;
                List<string> matchedItem2Error = null;
                List<string> errorsList = new List<string>();
                // The predicate always returns false, so FindAll only visits every term and its
                // result is ignored. For each term absent from the source, any of its translations
                // found in the target is recorded as a wrong translation.
                terms.FindAll(t =>
                {
                    if (!IsMatch(srcText, t.Item1, isSrcSentenceLikeEnglish, out matchedItem1Error))
                    {
                        bool isMatch = IsMatch(tarText, t.Item2, !isSrcSentenceLikeEnglish, out matchedItem2Error);
                        if (isMatch && matchedItem2Error != null)
                        {
                            // Matched values are added as found, so one word can appear several
                            // times, unlike the Distinct source list above.
                            errorsList.AddRange(matchedItem2Error);
                        }
                    }
                    return false;
                });
                var errorsList_copy = errorsList;
                dicErrorInfo.Add(ErrorDisplayType.Target, errorsList_copy);
            }

            return dicErrorInfo;
        }

        public List<Tuple<string, string>> GetTerms(String termFile)
        {
            List<Tuple<string, string>> terms = new List<Tuple<string, string>>();

            // A missing file yields an empty list, which makes CheckTerm report nothing.
            if (File.Exists(termFile))
            {
                var lines = System.IO.File.ReadAllLines(termFile);
                var list = lines.ToList();
                list.RemoveAll(s => s.IsNullOrWhiteSpace());
                // Sorting fixes the order of the pairs, and that order carries through to the
                // order of reported terms.
                list.Sort();
                list.ForEach(s =>
                {
                    // A line is kept only if it splits into exactly two non-empty parts. "a=b=c"
                    // and "a=" are both skipped. Surrounding spaces are not trimmed and stay part
                    // of the term.
                    var strArray = s.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (strArray != null && strArray.Length == 2)
                    {
                        terms.Add(new Tuple<string, string>(strArray[0], strArray[1]));
                    }
                });
            }

            return terms;
        }

        #endregion

        #region 标点

        private bool IsEndWith(String expectTarPun, String tarSentence, out String tarActualPun)
        {
            bool result = false;
            // Preset so that, if the comparison throws, the out value is the expected mark itself.
            tarActualPun = expectTarPun;
            try
            {
                // The result compares against the untrimmed text, while the out value below
                // ignores trailing spaces. With a trailing space the result can be false even when
                // the reported mark equals the expected one.
                result = tarSentence.EndsWith(expectTarPun);

                // An empty target gives the default char, so the out value is "\0".
                char end = tarSentence.TrimEnd(' ').LastOrDefault();
                tarActualPun = end.ToString();
            }
            catch (ArgumentNullException)
            {

            }
            return result;
        }

        /// <summary>
        /// 检查数字
        /// </summary>
        /// <param name="srcText"></param>
        /// <param name="tarText"></param>
        /// <returns></returns>
        private Dictionary<ErrorDisplayType, List<String>> CheckNum(String srcText, String tarText)
        {
            var dicErrNum = new Dictionary<ErrorDisplayType, List<String>>();

            // The pattern takes an optional sign, digits, and any run of separator-plus-digits
            // groups. "-1,000.5" is one token, "2023-01-05" is one token, and "3/4" is one token.
            string pattern = @"[+\-]?\d+([,，.:/-]\d+)*";
            List<string> srcTextNum = MatchText(pattern, srcText);

            List<string> tarTextNum = MatchText(pattern, tarText);


            //漏译
            var lost = srcTextNum.Except(tarTextNum);
            // A key is added only when it has items, so this dictionary can be empty, unlike
            // CheckTerm's.
            if (srcTextNum != null && srcTextNum.Count > 0 && lost != null && lost.Count() > 0)
            {
                dicErrNum.Add(ErrorDisplayType.Source, lost.ToList());
            }

            //误译
            var wrongTrans = tarTextNum.Except(srcTextNum);
            if (wrongTrans != null && wrongTrans.Count() > 0)
            {
                dicErrNum.Add(ErrorDisplayType.Target, wrongTrans.ToList());
            }

            return dicErrNum;
        }

        /// <summary>
        /// 匹配文本
        /// </summary>
        /// <param name="pattern">正则表达式</param>
        /// <param name="inputText">输入文本</param>
        /// <param name="regexOptions">匹配模式</param>
        /// <returns></returns>
        private List<string> MatchText(string pattern, string inputText, RegexOptions regexOptions)
        {
            // The result is never null; it is empty when nothing matches or when a null pattern or
            // input raises ArgumentNullException.
            List<String> innerNums = new List<string>();
            try
            {
                Regex rgInner = new Regex(pattern, regexOptions);
                MatchCollection matches = rgInner.Matches(inputText);
                if (matches != null && matches.Count > 0)
                {
                    foreach (Match match in matches)
                    {
                        innerNums.Add(match.Value);
                    }
                }
            }
            catch (ArgumentNullException)
            {

            }
            return innerNums;
        }
        /// <summary>
        /// 匹配文本
        /// </summary>
        /// <param name="pattern">正则表达式</param>
        /// <param name="inputText">输入文本</param>
        /// <returns></returns>
        private List<string> MatchText(string pattern, string inputText)
        {
            // This overload leaves out Multiline, so "$" matches only at the end of the whole text
            // (or before a final newline). CheckPunc relies on that to look at the last character
            // only.
            return this.MatchText(pattern, inputText, RegexOptions.IgnorePatternWhitespace | RegexOptions.Singleline);
        }
        //转换目标句的结束符号
        private String ConvertPunc(Boolean isSrcSentenceLikeEnglish, String punc)
        {
            // Maps a sentence-ending mark to the matching mark in the other script, ASCII to
            // full-width when the source is English-like and the reverse otherwise. Any other
            // input returns "".
            String actualPun = "";
            if (isSrcSentenceLikeEnglish)
            {
                switch (punc)
                {
                    case ".":
                        {
                            actualPun = "。";
                        }
                        break;
                    case ":":
                        {
                            actualPun = "：";
                        }
                        break;
                    case "!":
                        {
                            actualPun = "！";
                        }
                        break;
                    case "?":
                        {
                            actualPun = "？";
                        }
                        break;
                }
            }
            else
            {
                switch (punc)
                {
                    case "。":
                        {
                            actualPun = ".";
                        }
                        break;
                    case "：":
                        {
                            actualPun = ":";
                        }
                        break;
                    case "！":
                        {
                            actualPun = "!";
                        }
                        break;
                    case "？":
                        {
                            actualPun = "?";
                        }
                        break;
                }

            }


            return actualPun;
            
        }
        /// <summary>
        /// 检查标点
        /// </summary>
        /// <param name="srcText"></param>
        /// <param name="tarText"></param>
        /// <returns></returns>
        private Dictionary<ErrorDisplayType, List<String>> CheckPunc(String srcText,String tarText, bool isSrcSentenceLikeEnglish)
        {
            var dicErrPunc = new Dictionary<ErrorDisplayType, List<String>>();
            //漏译:原文中有结束符号，而译文中有没有
            bool needToCheckSentence = false;
            bool isMatched = false;
            string srcPunctuationPattern = "";
            // The pattern is anchored at the end of the whole source, so it yields at most one
            // match. A source ending in a space or any other character is not checked for a
            // missing mark.
            if (isSrcSentenceLikeEnglish)
            {
                srcPunctuationPattern = "[.:!?]$";
            }
            else
            {
                srcPunctuationPattern = "[。：！？]$";
            }
            string srcPunctuation = "";
            string tarPunctuation = "";
            string tarActualPun = "";
            List<string> srcPuncList = MatchText(srcPunctuationPattern, srcText);
            if (srcPuncList != null && srcPuncList.Count == 1)
            {
                srcPunctuation = srcPuncList.First();
                needToCheckSentence = true;
                // The expected target mark is derived from the source mark. When the source has no
                // end mark, it stays "".
                tarActualPun = ConvertPunc(isSrcSentenceLikeEnglish, srcPunctuation);
                bool isEndWith = this.IsEndWith(tarActualPun, tarText, out tarPunctuation);
                if (isEndWith)
                {
                    isMatched = true;
                }
            }
            if (needToCheckSentence && !isMatched)
            {
                // The missing-mark report lists the source's end mark, not anything from the
                // target.
                dicErrPunc.Add(ErrorDisplayType.Source, srcPuncList);

            }

            //误译:译文结束符号与原文结束符号对应的符号不一致时，则认为误译
            List<string> tarPunList = new List<string>();
            tarPunList.Add(tarPunctuation);

            string tarPunctuationPattern = "";
            // The target is searched for marks of the opposite script to the source.
            if (!isSrcSentenceLikeEnglish)
            {
                tarPunctuationPattern = "[.:!?]$";
            }
            else
            {
                tarPunctuationPattern = "[。：！？]$";
            }
            List<String> tarPuncList = MatchText(tarPunctuationPattern, tarText);

            if (tarPuncList != null && tarPuncList.Count == 1)
            {
                string actual = tarPuncList[0];
                // When the source had no end mark, the expected mark is "", so any end mark in the
                // target is reported. For an English-like source "Done." with target "完成！", the
                // expected mark is "。". The source list then gets "." and the target list gets
                // "！". A target ending in ASCII "." does not match this pattern, so only the
                // source error appears.
                if (actual != tarActualPun)
                {
                    dicErrPunc.Add(ErrorDisplayType.Target, tarPuncList);
                }
            }

            return dicErrPunc;
        }


        //格式化结果
        private String FormatResult(ErrorCheckType checkType, Dictionary<ErrorDisplayType, List<String>> dic)
        {
            // Output looks like "原文:\n    术语漏译：(a , b)\n译文:\n    术语误译：(c)". A heading appears only
            // when its list is non-empty, and the final newline is trimmed. An empty or null
            // dictionary gives "".
            StringBuilder checkInfo = new StringBuilder();
            if (dic != null && dic.Count > 0)
            {
                if (dic.Keys.Contains(ErrorDisplayType.Source))
                {
                    var sources = dic[ErrorDisplayType.Source];
                    if (sources != null && sources.Count > 0)
                    {
                        checkInfo.Append("原文:\n");
                        string joinedString = "(" + String.Join(" , ", sources.ToArray()) + ")";
                        // A check type other than the three handled here gets the heading line but
                        // no detail line.
                        switch (checkType)
                        {
                            case ErrorCheckType.Term:
                                {
                                    checkInfo.AppendFormat("    {0}漏译：{1}\n", "术语", joinedString);
                                }
                                break;
                            case ErrorCheckType.Number:
                                {
                                    checkInfo.AppendFormat("    {0}漏译：{1}\n", "数字", joinedString);
                                }
                                break;
                            case ErrorCheckType.Punctuation:
                                {
                                    checkInfo.AppendFormat("    {0}漏译：{1}\n", "标点", joinedString);
                                }
                                break;
                        }
                    }
                }


                if (dic.Keys.Contains(ErrorDisplayType.Target))
                {
                    var items = dic[ErrorDisplayType.Target];
                    if (items != null && items.Count > 0)
                    {
                        checkInfo.Append("译文:\n");
                        string joinedString = "(" + String.Join(" , ", items.ToArray()) + ")";
                        switch (checkType)
                        {
                            case ErrorCheckType.Term:
                                {
                                    checkInfo.AppendFormat("    {0}误译：{1}\n", "术语", joinedString);
                                }
                                break;
                            case ErrorCheckType.Number:
                                {
                                    checkInfo.AppendFormat("    {0}误译：{1}\n", "数字", joinedString);
                                }
                                break;
                            case ErrorCheckType.Punctuation:
                                {
                                    checkInfo.AppendFormat("    {0}误译：{1}\n", "标点", joinedString);
                                }
                                break;
                        }
                    }
                }

            }
            return checkInfo.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// 检查原文和译文
        /// </summary>
        /// <param name="srcText">原文</param>
        /// <param name="tarText">译文</param>
        public void CheckSentError(String srcText, String tarText, DocumentConfigBase doc)
        {
            // Collects the non-empty reports, separated by "\n", for the combined entry stored
            // under Default.
            string errCheckInfo = string.Empty;
            Dictionary<ErrorCheckType, string> dicCheckInfo = new Dictionary<ErrorCheckType, string>();

            bool isSrcSentenceLikeEnglish = CommonHelper.IsSimilarEnglishLanguage(doc.SrcLanID);

            //术语
            var terms = GetTerms(this.TermFile);
            Dictionary<ErrorDisplayType, List<String>> dicErrorTerm = CheckTerm(srcText, tarText, terms, isSrcSentenceLikeEnglish);
            String termCheckInfoResult = this.FormatResult(ErrorCheckType.Term, dicErrorTerm);
            // Every check type gets a key even when its report is empty. After a call, Term,
            // Number, Punctuation and Default are all present.
            dicCheckInfo.Add(ErrorCheckType.Term, termCheckInfoResult);
            if (!string.IsNullOrEmpty(termCheckInfoResult))
            {
                errCheckInfo += termCheckInfoResult + "\n";
            }
 

            //数字
            dicErrorTerm = CheckNum(srcText, tarText);
            String numCheckInfoResult = this.FormatResult(ErrorCheckType.Number, dicErrorTerm);
            dicCheckInfo.Add(ErrorCheckType.Number, numCheckInfoResult);
            if (!string.IsNullOrEmpty(numCheckInfoResult))
            {
                errCheckInfo += numCheckInfoResult + "\n";
            }

            //标点
            dicErrorTerm = CheckPunc(srcText, tarText,isSrcSentenceLikeEnglish);
            String puncCheckInfoResult = this.FormatResult(ErrorCheckType.Punctuation, dicErrorTerm);
            dicCheckInfo.Add(ErrorCheckType.Punctuation, puncCheckInfoResult);
            if (!string.IsNullOrEmpty(puncCheckInfoResult))
            {
                errCheckInfo += puncCheckInfoResult;
            }
            
            dicCheckInfo.Add(ErrorCheckType.Default, errCheckInfo);
            // Replaces the whole result set, so reports from the previous sentence are discarded.
            this.DicCheckResult = dicCheckInfo;
        }

        public void EnumErrInfo(ErrorCheckType iType, out string checkedInfo)
        {
            checkedInfo = string.Empty;
            if (this.DicCheckResult != null && this.DicCheckResult.Count > 0)
            {
                // The indexer throws KeyNotFoundException for a type that has no key. After
                // CheckSentError only Term, Number, Punctuation and Default exist. Before any
                // check the dictionary is empty, and this returns "".
                checkedInfo = DicCheckResult[iType];
            }
        }

        #endregion
    }
}
