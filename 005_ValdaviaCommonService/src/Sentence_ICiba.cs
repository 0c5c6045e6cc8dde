/*
 * Fetches example sentences for a word from the dictionary site's sentence page and turns its HTML
 * into NetSentenceExample pairs with regular expressions. GetSentence builds the URL, downloads
 * the page and passes the whole page text to GetExamples. GetExamples matches each list item,
 * takes its numbered source span and its translation span, and cleans each one through GetText and
 * Concat. Only the 2052/1033 pair is served, in either direction, and errors end in null or empty
 * results rather than exceptions.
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
    /// 采用的是爱词霸
    /// </summary>
    public class Sentence_ICiba
    {
        public static NetSentenceExample GetSentence(int aSrcLangID, int aTarLangID, string aWord)
        {
            string url = "";
            string urlMsg = "";
            NetSentenceExample example = null;
            try
            {
                // Any other language pair leaves example null, so callers get null rather than an
                // empty result.
                if ((aSrcLangID == 2052 && aTarLangID == 1033) || (aSrcLangID == 1033 && aTarLangID == 2052))
                {
                    url = string.Format("http://dj.iciba.com/{0}-1.html", HttpUtility.UrlEncode(aWord));
                    urlMsg = HttpWeb.GetMessage(url);
                    // Both directions are normalised to 1033 source and 2052 target, so
                    // GetExamples always treats the first span of an item as 1033 text and joins
                    // its runs with spaces.
                    aSrcLangID = 1033;
                    aTarLangID = 2052;
                    example = GetExample(aSrcLangID, aTarLangID, urlMsg, aWord);
                }
            }
            catch (Exception ex)
            {
            }
            // Null both for unsupported pairs and for any exception from the download or parsing,
            // because the empty catch swallows it.
            return example;
        }
        private static string GetPagerContainer(string subjectString)
        {
            string container = string.Empty;
            Match m = null;
            try
            {
                // The class attribute may sit before or after id="jkMain1", hence the optional
                // groups 1 and 2; group 3 is the inner text of the first jkPage div that follows,
                // ending at its first </div>.
                const string strRegex = @"<div\s*(class\s*=\s*[""']jkMain[""'])?\s*id\s*=\s*""jkMain1""\s*(class\s*=\s*[""']jkMain[""'])?>\s*.*?\s*<div\s*class\s*=\s*""jkPage"">\s*(.*?)\s*</div>";
                Regex re = new Regex(strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                m = re.Match(subjectString);

                if (m.Success)
                {
                    container = m.Groups[3].Value.Trim();
                }
            }
            catch (ArgumentException ex)
            {
                // Syntax error in the regular expression
            }
            return container;
        }

        private static void GetPagerUrlAndPagerNo(string pagerContainer, string aWord, out string urlTemplate, out int no)
        {
            // These defaults are kept when no link matches: the fixed template below and page
            // number 1.
            urlTemplate = "http://dj.iciba.com/测试";
            no = 1;
            Match m = null;
            try
            {
                // Matches the link that comes right after a "..." gap and right before the link
                // whose title is 下一页; its href becomes group 1 and its text group 2.
                const string strRegex = @"(?<=\s*\.\.\.\s*)<a.*?href=""(.*?)"".*?>\s*(.*?)\s*</a>\s*(?=<a\s*.*?title=""下一页"".*?>)";
                Regex re = new Regex(strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                m = re.Match(pagerContainer);

                if (m.Success)
                {
                    string _no = m.Groups[2].Value.Trim();
                    // Turns the link into a format template: href "/apple-12.html" with text "12"
                    // and word "apple" becomes "/{0}-{1}.html" with no = 12. Replace changes every
                    // occurrence, so the page number's digits are replaced wherever they appear in
                    // the href.
                    urlTemplate = m.Groups[1].Value.Trim().Replace(aWord.Trim(), "{0}").Replace(_no, "{1}");
                    no = int.Parse(_no);
                }
            }
            catch (ArgumentException ex)
            {
                // Syntax error in the regular expression
            }
        }



        private static string GetExampleContainer(string subjectString)
        {
            string container = string.Empty;

            Match m = null;
            try
            {
                // Same layout as the pager pattern, but group 4 is the inner text of the jkList
                // div, cut at its first closing </div>.
                const string strRegex = @"<div\s*(class\s*=\s*""jkMain"")?\s*id\s*=\s*""jkMain1""\s*(class\s*=\s*""jkMain"")?>\s*(.*?)\s*<div\s*class=""jkList"">\s*(.*?)\s*</div>";
                Regex re = new Regex(strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                m = re.Match(subjectString);

                if (m.Success)
                {
                    container = m.Groups[4].Value.Trim();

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

            // Bundles the word and the source label with the parsed pairs; Examples is an empty
            // list, never null, when nothing matched.
            return new NetSentenceExample
                {
                    Word = aWord,
                    Comefrom = "爱词霸",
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
                // Each item whose id starts with dl_new_dj yields one pair: group 3 is the first
                // span's text after its leading "N." number, and group 4 is the text of the span
                // in the next paragraph.
                const string strRegex = @"<li\s+.*?(class=[""']dj_li['""])?.*?id=""dl_new_dj.*?""(class=[""']dj_li['""])?>\s*<p.*?>\s*<span.*?>\s*\d+\.\s*(.*?)\s*</span>.*?<p.*?>\s*<span\s+.*?>\s*(.*?)\s*</span>";
                Regex re = new Regex(strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                MatchCollection matches = re.Matches(exampleContainer);
                for (int i = 0; i < matches.Count; i++)
                {
                    Match m = matches[i];
                    if (m.Groups[3] != null && m.Groups[3].Success)
                    {
                        src = GetText(aSrcLangID, m.Groups[3].Value);
                    }
                    if (m.Groups[4] != null && m.Groups[4].Success)
                    {
                        tar = GetText(aTarLangID, m.Groups[4].Value);
                    }
                    // One pair is added per match, in page order; if a failure happens part way
                    // through, the pairs already added are kept.
                    examples.Add(new SentenceExample() { Src = src, Tar = tar });
                }
            }
            catch (Exception)
            {

            }
            return examples;
        }

        private static string GetText(int aSrcLangID, string groupContent)
        {

            string text = string.Empty;
            try
            {
                // The pattern matches an HTML comment or any tag together with the whitespace
                // around it; text with no tag is returned unchanged.
                if (Regex.IsMatch(groupContent, @"\s*<!--.*?-->\s*|\s*</?.*?>\s*", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    string[] ss = null;
                    try
                    {
                        // Splitting on tags leaves the text runs between them; for example,
                        // "<b>big</b> apple" gives "", "big" and "apple".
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
                        // Blank runs are dropped and the rest are trimmed, so the example above
                        // becomes ["big", "apple"] before joining.
                        list.RemoveAll(s => StringHelper.IsNullOrWhiteSpace(s));
                        list = list.ConvertAll(new Converter<string, string>(s => s.Trim()));
                    }
                    text = Concat(aSrcLangID, list);
                }
                else
                {
                    text = groupContent;
                }
            }
            catch (Exception ex)
            {
            }
            // Empty when any exception occurs, because the outer catch swallows it.
            return text;
        }
        private static string Concat(int aLangID, List<string> list)
        {
            string concat = "";
            // IDs 2052, 1041 and 1042 join with no separator and 1033 and 1036 with one space, so
            // ["big", "apple"] gives "bigapple" or "big apple"; any other ID yields an empty
            // string.
            if (aLangID == 2052 || aLangID == 1041 || aLangID == 1042)
            {
                concat = string.Join("", list.ToArray());
            }
            else if (aLangID == 1033 || aLangID == 1036)
            {
                concat = string.Join(" ", list.ToArray());
            }
            return concat;
        }
    }
}
