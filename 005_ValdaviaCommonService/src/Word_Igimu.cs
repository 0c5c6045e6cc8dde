/*
 * Looks a word up on the dictionary site and parses the numbered meanings in its first detail
 * block into a NetWordMeaning. GetWord serves only the 2052/1049 pair, in either direction, and
 * uses the same parser for both; unsupported pairs, an empty page or a swallowed exception give
 * null.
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
    /// 采用的是千亿词霸
    /// </summary>
    public static class Word_Igimu
    {
        public static NetWordMeaning GetWord(int aSrcLangID, int aTarLangID, string aWord)
        {
            string url = "";
            string urlMsg = "";
            string transContainer = "";
            NetWordMeaning wordmeaning = null;
            try
            {
                if ((aSrcLangID == 2052 && aTarLangID == 1049) || (aSrcLangID == 1049 && aTarLangID == 2052))
                {
                    url = string.Format("http://qianyix.com/index.php?key={0}", HttpUtility.UrlEncode(aWord));
                    urlMsg = HttpWeb.GetMessage(url);
                    if (!String.IsNullOrEmpty(urlMsg))
                    {
                        transContainer = GetTransContainer(urlMsg);
                        // transContainer is empty when the block is missing, which yields a result
                        // with no entries rather than null.
                        wordmeaning = GetCNAndRU(transContainer, aWord);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return wordmeaning;
        }
        /// <summary>
        /// 取得中文与俄文之间的解释
        /// </summary>
        /// <param name="subjectString"></param>
        /// <returns></returns>
        private static NetWordMeaning GetCNAndRU(string subjectString, string aWord)
        {
            NetWordMeaning wordmeaning = new NetWordMeaning();
            wordmeaning.Word = aWord;
            wordmeaning.Comefrom = "千亿词霸";
            wordmeaning.WordMean = new List<WordMeaning>();
            try
            {
                string cixing = string.Empty;
                List<string> meanings = null;
                // Each numbered line ending in <br> is one match: "1. n. house<br>" gives group 1
                // "n." as the part of speech and group 2 "house" as the meaning.
                const string strRegex = @"\d+\.\s*(\w*?\.)?\s*(.*?)\s*<br>\s*";
                MatchCollection matches = Regex.Matches(subjectString, strRegex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                foreach (Match m in matches)
                {
                    // cixing lives outside the loop, so a line without its own part of speech
                    // reuses the one from the previous line; "2. home<br>" after the example above
                    // gives ("n.", ["home"]).
                    if (m.Groups[1].Success)
                    {
                        cixing = m.Groups[1].Value.Trim();
                    }
                    if (m.Groups[2].Success)
                    {
                        meanings = new List<string>();
                        meanings.Add(m.Groups[2].Value.Trim());
                    }
                    // Each match adds its own entry holding a one-item meaning list; with no
                    // numbered lines WordMean stays empty.
                    wordmeaning.WordMean.Add(new WordMeaning { Cixing = cixing, Meaning = meanings });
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
                // Group 1 is the inner text of the first detail-content div after the dict1 div,
                // ending at its first </div>.
                const string strRegex = @"<div\s*.*?id=""dict1""\s*.*?>.*?<div\s*class\s*=\s*[""']detail-content[""']\s*>(.*?)</div>\s*";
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
