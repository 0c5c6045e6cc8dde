using System.Net;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class StringExtensions
    {
        public static string UrlEncodeString(this string value)
        {
            // WebUtility writes spaces as '+'; null gives null.
            return WebUtility.UrlEncode(value);
        }

        public static string UrlDecodeString(this string value)
        {
            return WebUtility.UrlDecode(value);
        }
    }
}
