/*
 * Fetches bilingual example sentences for a word from the sentence search site and parses them
 * into NetSentenceExample pairs. GetSentence picks one of three search pages by language pair,
 * downloads it and rewrites the IDs into the fixed order in which the page rows are read. It then
 * hands the whole page to GetExamples. Each pair of table rows becomes one example: GetText strips
 * tags and &nbsp; marks, and Concat joins the text runs by language ID. Exceptions are swallowed,
 * leaving null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    /// 采用的是句酷
    /// </summary>
    public class Sentence_Juku
    {
        public static NetSentenceExample GetSentence(int aSrcLangID, int aTarLangID, string aWord)
        {
            string url = "";
            string urlMsg = "";
            NetSentenceExample example = null;
            Dictionary<int, List<SentenceExample>> pairs = new Dictionary<int, List<SentenceExample>>();
            try
            {
                // Three pairs are recognised, each in either direction: 2052/1033, 1041/1033 and
                // 2052/1041, and each has its own search path.
                if ((aSrcLangID == 2052 && aTarLangID == 1033) || (aSrcLangID == 1033 && aTarLangID == 2052))
                {
                    url = string.Format("http://www.jukuu.com/search.php?q={0}", HttpUtility.UrlEncode(aWord));
                }
                else if ((aSrcLangID == 1041 && aTarLangID == 1033) || (aSrcLangID == 1033 && aTarLangID == 1041))
                {
                    url = string.Format("http://www.jukuu.com/jsearch.php?q={0}", HttpUtility.UrlEncode(aWord));
                }
                else if ((aSrcLangID == 2052 && aTarLangID == 1041) || (aSrcLangID == 1041 && aTarLangID == 2052))
                {
                    url = string.Format("http://www.jukuu.com/jcsearch.php?q={0}", HttpUtility.UrlEncode(aWord));
                }
                urlMsg = HttpWeb.GetMessage(url);
                // The IDs are rewritten so that the first row of each pair is read as the source:
                // 1033 for both pairs that include it, and 1041 for the 2052/1041 pair. For
                // example, a 2052→1033 request is parsed as 1033→2052.
                if ((aSrcLangID == 2052 && aTarLangID == 1033) || (aSrcLangID == 1033 && aTarLangID == 2052))
                {
                    aSrcLangID = 1033;
                    aTarLangID = 2052;
                }
                else if ((aSrcLangID == 1041 && aTarLangID == 1033) || (aSrcLangID == 1033 && aTarLangID == 1041))
                {
                    aSrcLangID = 1033;
                    aTarLangID = 1041;
                }
                else if ((aSrcLangID == 2052 && aTarLangID == 1041) || (aSrcLangID == 1041 && aTarLangID == 2052))
                {
                    aSrcLangID = 1041;
                    aTarLangID = 2052;
                }
                // The whole downloaded page is searched, not a cut-out container.
                example = GetExample(aSrcLangID, aTarLangID, urlMsg, aWord);
            }
            catch (Exception ex)
            {
            }
            // Null when an exception is swallowed; otherwise a result whose Examples may be empty.
            return example;
        }

        private static string GetExampleContainer(string subjectString)
        {
            string container = string.Empty;

            Match m = null;
            try
            {
                // Group 1 is the inner HTML of the first example_ol list after the dict3 div, or
                // empty when either is missing.
                const string strRegex = @"<div\s+.*?id\s*=\s*[""']dict3[""']\s*.*?>.*?<ul\s+.*?id\s*=\s*[""']example_ol[""'].*?>(.*?)</ul>";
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
        private static NetSentenceExample GetExample(int aSrcLangID, int aTarLangID, string exampleContainer, string aWord)
        {
            // Examples is never null, since GetExamples always returns its own list.
            return new NetSentenceExample
            {
                Word = aWord,
                Comefrom = "句酷",
                Examples = GetExamples(aSrcLangID, aTarLangID, exampleContainer)
            };
        }
        private static List<SentenceExample> GetExamples(int aSrcLangID, int aTarLangID, string exampleContainer)
        {
            List<SentenceExample> examples = new List<SentenceExample>();
            string src = string.Empty;
            string tar = string.Empty;
            try
            {
                // A row with class e followed by a row with class c forms one pair, with the
                // quotes around e and c optional. Group 1 is everything from the e row's first
                // <td> to the </td> just before its </tr>, and group 2 is the whole inner HTML of
                // the c row, tags included, which GetText strips.
                const string strRegex = @"<tr\s+class\s*=\s*""?e""?>.*?<td>\s*(.*?)\s*</td>\s*</tr>\s*<tr\s+class\s*=\s*""?c""?>\s*(.*?)\s*</tr>";
                Regex re = new Regex(strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                MatchCollection matches = re.Matches(exampleContainer);
                foreach (Match m in matches)
                {
                    if (m.Groups[1].Success)
                    {
                        // Because GetSentence reordered the IDs, the e row is always read with the
                        // source ID.
                        src = GetText(aSrcLangID, m.Groups[1].Value);
                    }
                    if (m.Groups[2].Success)
                    {
                        tar = GetText(aTarLangID, m.Groups[2].Value);
                    }
                    // One pair is added per matched row pair, in page order.
                    examples.Add(new SentenceExample() { Src = src, Tar = tar });
                }
            }
            catch (ArgumentException ex)
            {
                // Syntax error in the regular expression
            }
            return examples;

        }
        private static string GetText(int aSrcLangID, string groupContent)
        {
            string text = string.Empty;
            if (Regex.IsMatch(groupContent, @"\s*<!--.*?-->\s*|\s*</?.*?>\s*", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string[] ss = null;
                try
                {
                    // Splits on comments and tags; for example, "<b>a</b>&nbsp;" gives "", "a" and
                    // "&nbsp;".
                    ss = Regex.Split(groupContent, @"\s*<!--.*?-->\s*|\s*</?.*?>\s*", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }
                catch (ArgumentException ex)
                {
                    throw ex;
                }
                List<string> list = new List<string>();
                if (ss != null && ss.Length > 0)
                {
                    list = ss.ToList();
                    // The filter strips &nbsp marks on a copy only, so an entry such as "&nbsp;"
                    // is dropped as blank, while "a&nbsp;" is kept and cleaned in the next step.
                    list.RemoveAll(s =>
                    {
                        s = s.Replace("&nbsp;", "");
                        s = s.Replace("&nbsp", "");
                        return StringHelper.IsNullOrWhiteSpace(s);
                    });
                    list = list.ConvertAll(new Converter<string, string>(s =>
                    {
                        s = s.Replace("&nbsp;", "");
                        s = s.Replace("&nbsp", "");
                        return s.Trim();
                    }));
                }
                // With the example above the list is ["a"], so the result is "a" for any ID that
                // Concat lists.
                text = Concat(aSrcLangID, list);
            }
            else
            {
                text = groupContent;
            }
            return text;
        }
        private static string Concat(int aLangID, List<string> list)
        {
            string concat = "";
            // No separator for 2052, 1041, 1042 and 1028, one space for 1033, 1036 and 1049, and
            // an empty string for any other ID, even when runs were found.
            if (aLangID == 2052 || aLangID == 1041 || aLangID == 1042 || aLangID == 1028)
            {
                concat = string.Join("", list.ToArray());
            }
            else if (aLangID == 1033 || aLangID == 1036 || aLangID == 1049)
            {
                concat = string.Join(" ", list.ToArray());
            }
            return concat;
        }
    }
}
