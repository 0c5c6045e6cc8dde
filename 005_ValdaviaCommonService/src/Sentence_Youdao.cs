using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 有道例句：the bilingual example list, each item a source and a target paragraph.
    /// </summary>
    public class Sentence_Youdao
    {
        public static NetSentenceExample GetSentence(int aSrcLangID, int aTarLangID, string aWord)
        {
            // The result stays null only when the request or parsing throws. A page with no
            // matches still gives an example with an empty list.
            NetSentenceExample example = null;
            try
            {
                string url = string.Format("http://dict.youdao.com/example/blng/{0}/", HttpUtility.UrlEncode(aWord));
                string urlMsg = HttpWeb.GetMessage(url);
                List<SentenceExample> examples = new List<SentenceExample>();
                // Each li must hold two p elements, source first and target second. The lazy
                // groups keep each match within one item.
                foreach (Match m in Regex.Matches(urlMsg, @"<li>\s*<p[^>]*>(.*?)</p>\s*<p[^>]*>(.*?)</p>\s*</li>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    // Text is trimmed before it is decoded.
                    examples.Add(new SentenceExample { Src = HttpWeb.HtmlDecode(m.Groups[1].Value.Trim()), Tar = HttpWeb.HtmlDecode(m.Groups[2].Value.Trim()) });
                }
                example = new NetSentenceExample { Word = aWord, Comefrom = "有道", Examples = examples };
            }
            catch (Exception)
            {
            }
            return example;
        }
    }
}
