using System;
using System.Web;
using Valdavia.Framework.Log;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 机器翻译引擎：a client of one web translation service.
    /// </summary>
    public abstract class MTEngine
    {
        /// <summary>
        /// Translates src from one language (LCID) to another; tar is "" when the service gives
        /// nothing or cannot be reached.
        /// </summary>
        public void TranslateText(int srcLCID, int tarLCID, string src, out string tar)
        {
            tar = string.Empty;
            if (string.IsNullOrEmpty(src)) return;
            try
            {
                tar = Translate(LanguageCode(srcLCID), LanguageCode(tarLCID), src) ?? string.Empty;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog(GetType().Name + " 机器翻译失败", ex);
            }
        }

        protected abstract string Translate(string from, string to, string src);

        /// <summary>The service's code for a language (LCID); ISO codes by default.</summary>
        protected virtual string LanguageCode(int lcid)
        {
            switch (lcid)
            {
                case 2052: return "zh-CN";
                case 1028: return "zh-TW";
                case 1033: return "en";
                case 1041: return "ja";
                case 1042: return "ko";
                case 1036: return "fr";
                case 1031: return "de";
                case 1049: return "ru";
                case 3082: return "es";
                default: return "en";
            }
        }

        protected static string Encode(string text)
        {
            return HttpUtility.UrlEncode(text);
        }
    }
}
