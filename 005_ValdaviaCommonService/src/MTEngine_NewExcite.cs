using System.Text.RegularExpressions;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// Excite 机器翻译：a page whose "after" text area holds the translation.
    /// </summary>
    public class MTEngine_NewExcite : MTEngine
    {
        protected override string Translate(string from, string to, string src)
        {
            // wb_lp is the two codes joined, for example "CH" and "JA" give "CHJA".
            string url = string.Format("http://www.excite.co.jp/world/chinese/?wb_lp={0}{1}&before={2}", from, to, Encode(src));
            // Singleline lets the text span lines, and the lazy group stops at the first
            // </textarea>.
            Match m = Regex.Match(HttpWeb.GetMessage(url), @"<textarea[^>]*id=""after""[^>]*>(.*?)</textarea>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            // With no match, the result is an empty string.
            return m.Success ? HttpWeb.HtmlDecode(m.Groups[1].Value) : string.Empty;
        }

        protected override string LanguageCode(int lcid)
        {
            switch (lcid)
            {
                case 2052: case 1028: return "CH";
                case 1041: return "JA";
                case 1042: return "KO";
                // Any other language is sent as English.
                default: return "EN";
            }
        }
    }
}
