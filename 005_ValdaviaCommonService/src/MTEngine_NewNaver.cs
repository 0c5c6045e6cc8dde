using Newtonsoft.Json.Linq;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// Naver 机器翻译：answered as {"resultData": translation}.
    /// </summary>
    public class MTEngine_NewNaver : MTEngine
    {
        protected override string Translate(string from, string to, string src)
        {
            string url = string.Format("http://translate.naver.com/translate.dic?srcLang={0}&tarLang={1}&query={2}", from, to, Encode(src));
            // A missing resultData casts to null, which becomes an empty string. An answer that is
            // not JSON makes Parse throw.
            return (string)JObject.Parse(HttpWeb.GetMessage(url))["resultData"] ?? string.Empty;
        }

        protected override string LanguageCode(int lcid)
        {
            // The base code must have at least two characters, because Substring throws otherwise.
            return lcid == 2052 ? "zh-CN" : base.LanguageCode(lcid).Substring(0, 2);
        }
    }
}
