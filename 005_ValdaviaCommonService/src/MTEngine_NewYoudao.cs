using System.Text;
using Newtonsoft.Json;
using Valdavia.Common.Data;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 有道机器翻译：answered as YouDaoTransedData, one translateResult row per paragraph.
    /// </summary>
    public class MTEngine_NewYoudao : MTEngine
    {
        protected override string Translate(string from, string to, string src)
        {
            // type is the two codes joined by "2", for example "ZH_CN" and "EN" give "ZH_CN2EN".
            string url = string.Format("http://fanyi.youdao.com/translate?doctype=json&type={0}2{1}&i={2}", from, to, Encode(src));
            YouDaoTransedData answer = JsonConvert.DeserializeObject<YouDaoTransedData>(HttpWeb.GetMessage(url));
            StringBuilder sb = new StringBuilder();
            // A nonzero ErrorCode or no result gives an empty string.
            if (answer != null && answer.ErrorCode == 0 && answer.TranslateResult != null)
            {
                foreach (var row in answer.TranslateResult)
                {
                    // Pieces and rows are joined with no separator, so paragraph breaks are not
                    // kept.
                    foreach (var piece in row) sb.Append(piece.Tgt);
                }
            }
            return sb.ToString();
        }

        protected override string LanguageCode(int lcid)
        {
            // For example, "zh-cn" becomes "ZH_CN".
            return base.LanguageCode(lcid).Replace('-', '_').ToUpperInvariant();
        }
    }
}
