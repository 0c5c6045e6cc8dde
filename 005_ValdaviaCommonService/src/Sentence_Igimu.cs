/*
 * Fetches example sentences for a word from the dictionary site's search page and turns them into
 * NetSentenceExample pairs. GetSentence downloads the page and GetExampleContainer cuts out the
 * example list. GetExamples reads one source/target pair from each list item, cleans each side
 * with GetText and joins its fragments with Concat according to the language ID. Only the
 * 2052/1049 pair is served, in either direction; other pairs and any error give null.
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
    /// 采用的是千亿词霸
    /// </summary>
    public class Sentence_Igimu
    {
        public static NetSentenceExample GetSentence(int aSrcLangID, int aTarLangID, string aWord)
        {
            string url = "";
            string urlMsg = "";
            string exampleContainer = "";
            NetSentenceExample example = null;
            Dictionary<int, List<SentenceExample>> pairs = new Dictionary<int, List<SentenceExample>>();
            try
            {
                if ((aSrcLangID == 2052 && aTarLangID == 1049) || (aSrcLangID == 1049 && aTarLangID == 2052))
                {
                    url = string.Format("http://qianyix.com/index.php?key={0}", HttpUtility.UrlEncode(aWord));
                    urlMsg = HttpWeb.GetMessage(url);
                    exampleContainer = GetExampleContainer(urlMsg);
                    // The IDs are passed on in the caller's order, so which side is joined with
                    // spaces depends on the direction asked for: for 1049→2052 the source runs are
                    // joined with spaces and the target runs with none.
                    example = GetExample(aSrcLangID, aTarLangID, exampleContainer, aWord);
                }
            }
            catch (Exception ex)
            {
            }
            // Null for unsupported pairs or when an exception is swallowed; an empty example list
            // means the page held no matching list.
            return example;
        }

        private static string GetExampleContainer(string subjectString)
        {
            string container = string.Empty;

            Match m = null;
            try
            {
                // Group 1 is the inner HTML of the first example_ol list found after the dict3
                // div; it is empty when the page lacks either, which leads to an empty example
                // list.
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
            return new NetSentenceExample
            {
                Word = aWord,
                Comefrom = "千亿词霸",
                Examples = GetExamples(aSrcLangID, aTarLangID, exampleContainer)
            };
        }

        /// <summary>
        /// Wraps an already built list without parsing, under the same source label.
        /// </summary>
        private static NetSentenceExample GetExample(List<SentenceExample> examples, string aWord)
        {
            return new NetSentenceExample
            {
                Word = aWord,
                Comefrom = "千亿词霸",
                Examples = examples
            };
        }

        private static List<SentenceExample> GetExamples(int aSrcLangID, int aTarLangID, string exampleContainer)
        {
            List<SentenceExample> examples = new List<SentenceExample>();
            string src = string.Empty;
            string tar = string.Empty;
            // Only ArgumentException is caught here; other exceptions pass up to GetSentence,
            // which swallows them and returns null.
            try
            {
                // Each <li> must hold two paragraphs: group 1 is the example_src span in the
                // first, and group 2 is the whole content of the second.
                const string strRegex = @"<li>\s*<p>\s*.*?<span\s+class\s*=\s*[""']example_src[""']>\s*(.*?)\s*</span>\s*</p>\s*<p>\s*(.*?)\s*</p>\s*</li>";
                Regex re = new Regex(strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                MatchCollection matches = re.Matches(exampleContainer);
                foreach (Match m in matches)
                {
                    if (m.Groups[1].Success)
                    {
                        src = GetText(aSrcLangID, m.Groups[1].Value);
                    }
                    if (m.Groups[2].Success)
                    {
                        tar = GetText(aTarLangID, m.Groups[2].Value);
                    }
                    // Neither group is optional in the pattern, so each match yields one pair, in
                    // page order.
                    examples.Add(new SentenceExample() { Src = src, Tar = tar });
                }
            }
            catch (ArgumentException ex)
            {

            }
            return examples;

        }
        /// <summary>
        /// 取得纯净的句子
        /// </summary>
        /// <param name="aSrcLangID"></param>
        /// <param name="groupContent"></param>
        /// <returns></returns>
        private static string GetText(int aSrcLangID, string groupContent)
        {

            string text = string.Empty;
            // Text without tags or comments is returned as is, so any &nbsp; in it is not removed.
            if (Regex.IsMatch(groupContent, @"\s*<!--.*?-->\s*|\s*</?.*?>\s*", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string[] ss = null;
                try
                {
                    // Splits on tags and comments so only the text runs between them remain;
                    // "<td>&nbsp;</td>" gives "", "&nbsp;" and "".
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
                    list.RemoveAll(s =>
                    {
                        // Both "&nbsp;" and the bare "&nbsp" are removed. The semicolon form must
                        // go first, or a stray ";" would be left behind.
                        s = s.Replace("&nbsp;", "");
                        s = s.Replace("&nbsp", "");
                        return StringHelper.IsNullOrWhiteSpace(s);
                    });
                    // The filter above only tests a local copy, so the &nbsp marks are stripped
                    // again here before trimming; the example above leaves an empty list and
                    // Concat returns "".
                    list = list.ConvertAll(new Converter<string, string>(s =>
                    {
                        s = s.Replace("&nbsp;", "");
                        s = s.Replace("&nbsp", "");
                        return s.Trim();
                    }));
                }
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
            // IDs 2052, 1041, 1042 and 1028 join with no separator, and 1033, 1036 and 1049 with
            // one space; any other ID returns an empty string even when text was found.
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
