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
    }
}
