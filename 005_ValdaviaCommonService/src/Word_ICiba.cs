/*
 * Looks a word up on the dictionary site and turns the meanings block of the result page into a
 * NetWordMeaning. GetWord downloads the page for the 2052/1033 pair only, and GetTransContainer
 * cuts out the meanings block. The direction picks the parser: GetCNToEN gathers every linked
 * explanation into one untagged entry, while GetENToCN makes one entry per part-of-speech line.
 * Unsupported pairs, an empty page or any swallowed exception give null.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework;
using Valdavia.Framework.Log;
using Valdavia.Framework.Utility;
using System.Text.RegularExpressions;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 采用的是爱词霸
    /// </summary>
    public static class Word_ICiba
    {
        public static NetWordMeaning GetWord(int aSrcLangID, int aTarLangID, string aWord)
        {
            string url = "";
            string urlMsg = "";
            string transContainer = "";
            NetWordMeaning wordmeaning = null;
            try
            {
                if ((aSrcLangID == 2052 && aTarLangID == 1033) || (aSrcLangID == 1033 && aTarLangID == 2052))
                {
                    url = string.Format("http://www.iciba.com/{0}", HttpUtility.UrlEncode(aWord));
                    urlMsg = HttpWeb.GetMessage(url);
                    // A null or empty page skips parsing, so the result stays null rather than
                    // becoming an empty meaning.
                    if (!String.IsNullOrEmpty(urlMsg))
                    {
                        transContainer = GetTransContainer(urlMsg);
                        // The two checks are exclusive, and the enclosing condition guarantees
                        // that one of them holds.
                        if (aSrcLangID == 2052 && aTarLangID == 1033)
                        {
                            wordmeaning = GetCNToEN(transContainer, aWord);
                        }
                        if (aSrcLangID == 1033 && aTarLangID == 2052)
                        {
                            wordmeaning = GetENToCN(transContainer, aWord);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return wordmeaning;
        }
        /// <summary>
        /// 取得中文到英文的解释
        /// </summary>
        /// <param name="subjectString"></param>
        /// <returns></returns>
        private static NetWordMeaning GetCNToEN(string subjectString, string aWord)
        {
            NetWordMeaning wordmeaning = new NetWordMeaning();
            wordmeaning.Word = aWord;
            wordmeaning.Comefrom = "爱词霸";
            wordmeaning.WordMean = new List<WordMeaning>();
            try
            {
                List<string> meanings = new List<string>();
                const string strRegex = @"<label>\s*<a\s*(class\s*=\s*[""']explain[""'])?\s*href="".*?""\s*(class\s*=\s*[""']explain[""'])?>\s*(.*?)\s*</a>\s*";
                MatchCollection matches = Regex.Matches(subjectString, strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                foreach (Match m in matches)
                {
                    // Group 3 is the link text, while groups 1 and 2 take the class attribute
                    // before or after href. Trailing ASCII and full-width semicolons are trimmed,
                    // so "apple；" becomes "apple".
                    meanings.Add(m.Groups[3].Value.TrimEnd(new char[] { ';', '；' }));
                }
                // Exactly one entry with an empty part of speech is added after the loop, even
                // when no link matched and its list is empty.
                wordmeaning.WordMean.Add(new WordMeaning { Cixing = "", Meaning = meanings });
            }
            catch (ArgumentException ex)
            {
                // Syntax error in the regular expression
            }
            return wordmeaning;
        }
        /// <summary>
        /// 取得英文到中文的解释
        /// </summary>
        /// <param name="subjectString"></param>
        /// <returns></returns>
        private static NetWordMeaning GetENToCN(string subjectString, string aWord)
        {
            NetWordMeaning wordmeaning = new NetWordMeaning();
            wordmeaning.Word = aWord;
            wordmeaning.Comefrom = "爱词霸";
            wordmeaning.WordMean = new List<WordMeaning>();
            try
            {
                // Group 1 is the part-of-speech label in the strong tag, and group 2 is the
                // label_list span's content up to its first </span>.
                const string strRegex = @"<p>\s*<strong\s*class=""fl"">\s*(.*?)\s*</strong>\s*<span\s*class=""label_list"">(.*?)</span>";
                Regex re = new Regex(strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (re.IsMatch(subjectString))
                {
                    MatchCollection matches = re.Matches(subjectString);
                    foreach (Match m in matches)
                    {
                        string cixing = m.Groups[1].Value.Trim();
                        string tmp = m.Groups[2].Value.Trim();
                        List<string> meanings = new List<string>();
                        // Each <label> inside that span becomes one meaning, with trailing
                        // semicolons trimmed as in GetCNToEN.
                        MatchCollection matches1 = Regex.Matches(tmp, @"\s*<label>\s*(.*?)\s*</label>\s*", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        foreach (Match m1 in matches1)
                        {
                            meanings.Add(m1.Groups[1].Value.TrimEnd(new char[] { ';', '；' }));
                        }

                        // One entry is added per matched line, in page order; with no match
                        // WordMean stays empty, unlike the single entry that GetCNToEN always
                        // adds.
                        wordmeaning.WordMean.Add(new WordMeaning { Cixing = cixing, Meaning = meanings });
                    }
                }
            }
            catch (ArgumentException ex)
            {
                // Syntax error in the regular expression
            }
            return wordmeaning;
        }
        private static string GetTransContainer(string subjectString)
        {
            string container = string.Empty;
            Match m = null;
            try
            {
                // Group 1 is the inner group_pos content up to the first </div> that is followed
                // by another closing </div>; it is empty when absent, which gives the parsers
                // nothing to match.
                const string strRegex = @"<div\s*class=""group_prons"">\s*<div\s*class=""group_pos"">(.*?)</div>\s*</div>";
                Regex re = new Regex(strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                m = re.Match(subjectString);
                if (m.Success)
                {
                    container = m.Groups[1].Value.Trim();

                }
            }
            catch (ArgumentException ex)
            {
                // Syntax error in the regular expression
            }

            return container;
        }
    }
}
