using System;

namespace Valdavia.Framework.Utility
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public static class ConvertUtility
    {
        /// <summary>
        /// Unix 时间戳（秒）转为本地时间
        /// </summary>
        public static DateTime ConvertIntDateTime(double d)
        {
            // Seconds since the Unix epoch, counted in UTC; fractions are kept and the result is
            // converted to local time.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(d).ToLocalTime();
        }
    }
}
