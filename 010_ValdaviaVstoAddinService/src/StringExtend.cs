using System.Text.RegularExpressions;

namespace Valdavia.VstoAddin.Service
{
    /// <summary>
    /// 字符串扩展
    /// </summary>
    public static class StringExtend
    {
        /// <summary>
        /// 纯文本：removes Word's marks (paragraph \r, line \n and \v, cell \a, page \f, inline
        /// object \u0001, field \u0013-\u0015) and the spaces around the text.
        /// </summary>
        public static string GetClearText(string text)
        {
            return Regex.Replace(text ?? string.Empty, "[\r\n\a\v\f\u0001\u0002\u0013\u0014\u0015]", string.Empty).Trim();
        }
    }
}
