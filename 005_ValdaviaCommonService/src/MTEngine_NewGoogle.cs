using Newtonsoft.Json.Linq;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// Google 机器翻译：the answer is an array whose first item lists [translation, source] pieces.
    /// </summary>
    public class MTEngine_NewGoogle : MTEngine
    {
        protected override string Translate(string from, string to, string src)
        {
            string url = string.Format("http://translate.google.com/translate_a/single?client=gtx&sl={0}&tl={1}&dt=t&q={2}", from, to, Encode(src));
            JArray answer = JArray.Parse(HttpWeb.GetMessage(url));
            string result = string.Empty;
            foreach (JToken piece in answer[0])
            {
                result += (string)piece[0];
            }
            return result;
        }
    }
}
