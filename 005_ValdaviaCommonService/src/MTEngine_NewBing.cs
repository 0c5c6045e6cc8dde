using System.Collections.Generic;
using Newtonsoft.Json;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// Bing 机器翻译：TranslateArray, answered as a list of BingTransedData.
    /// </summary>
    public class MTEngine_NewBing : MTEngine
    {
        protected override string Translate(string from, string to, string src)
        {
            // texts is a JSON array of one string, and it is encoded into the query.
            string texts = JsonConvert.SerializeObject(new[] { src });
            string url = string.Format("http://api.microsofttranslator.com/v2/ajax.svc/TranslateArray?from={0}&to={1}&texts={2}", from, to, Encode(texts));
            List<BingTransedData> answer = JsonConvert.DeserializeObject<List<BingTransedData>>(HttpWeb.GetMessage(url));
            // Only the first item is used. A null or empty answer gives an empty string.
            return answer != null && answer.Count > 0 ? answer[0].TranslatedText : string.Empty;
        }

        protected override string LanguageCode(int lcid)
        {
            // The two Chinese variants get their own codes; every other id uses the base code.
            return lcid == 2052 ? "zh-CHS" : lcid == 1028 ? "zh-CHT" : base.LanguageCode(lcid);
        }
    }
}
