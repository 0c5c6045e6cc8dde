using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 有道词典释义：the word page's translation list, one "pos. meaning；meaning" item a line.
    /// </summary>
    public class Word_Youdao
    {
        public static NetWordMeaning GetWord(int aSrcLangID, int aTarLangID, string aWord)
        {
            NetWordMeaning wordmeaning = null;
            try
            {
                string url = string.Format("http://dict.youdao.com/search?q={0}", HttpUtility.UrlEncode(aWord));
                string urlMsg = HttpWeb.GetMessage(url);
                // Without the container, Groups[1].Value is empty, so the loop below finds
                // nothing.
                Match container = Regex.Match(urlMsg, @"<div\s+class=""trans-container"">\s*<ul>(.*?)</ul>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                // The result is created before the items are parsed, so a fetched page always
                // gives a non-null result, even one with no meanings.
                wordmeaning = new NetWordMeaning { Word = aWord, Comefrom = "有道词典", WordMean = new List<WordMeaning>() };
                // The optional first group is the part of speech with its dot, such as "n."; it is
                // empty when absent.
                foreach (Match m in Regex.Matches(container.Groups[1].Value, @"<li>\s*(\w+\.)?\s*(.*?)\s*</li>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    List<string> meanings = new List<string>();
                    // Text is split on both full-width and ASCII semicolons, and empty pieces are
                    // dropped. For example, "a；b;" gives "a" and "b".
                    foreach (string s in HttpWeb.HtmlDecode(m.Groups[2].Value).Split(new[] { '；', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        meanings.Add(s.Trim());
                    }
                    wordmeaning.WordMean.Add(new WordMeaning { Cixing = m.Groups[1].Value, Meaning = meanings });
                }
            }
            catch (Exception)
            {
            }
            return wordmeaning;
        }
    }
}
