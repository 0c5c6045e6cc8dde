namespace Valdavia.Framework
{
    /// <summary>
    /// 字符串辅助方法
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// True for null, empty, or text made only of white-space characters.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// 需要翻译：the text holds at least one letter (numbers and signs alone are not translated).
        /// </summary>
        public static bool NeedTrans(string text)
        {
            if (string.IsNullOrEmpty(text)) return false;
            foreach (char c in text)
            {
                if (char.IsLetter(c)) return true;
            }
            return false;
        }

        /// <summary>
        /// 字符串长度：a character beyond Latin-1 (Chinese, Japanese, ...) counts 2, any other 1.
        /// </summary>
        public static int GetStringLength(string value)
        {
            if (value == null) return 0;
            int len = 0;
            foreach (char c in value)
            {
                len += c > 0xFF ? 2 : 1;
            }
            return len;
        }

        /// <summary>
        /// 截取：text longer than length is cut to length characters and ends with suffix.
        /// </summary>
        public static string SubString(string value, int length, string suffix)
        {
            if (value == null || value.Length <= length) return value;
            return value.Substring(0, length) + suffix;
        }
    }
}
