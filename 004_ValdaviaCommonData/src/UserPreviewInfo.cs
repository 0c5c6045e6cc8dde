using System.Collections.Generic;

namespace Valdavia.Common.Data
{
    /// <summary>
    /// User summary for display.
    /// </summary>
    public class UserPreviewInfo
    {
        public string UserID { get; set; }

        public string UserName { get; set; }

        public string NickName { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public int Integration { get; set; }

        /// <summary>
        /// 用户一天的翻译速度
        /// </summary>
        public int AverageSpeed { get; set; }

        /// <summary>
        /// 翻译历史纪录 查看单独的用户数据时需要
        /// key: 日期 格式：年-月-日
        /// value: 该日期用户翻译字数
        /// </summary>
        public Dictionary<string, int> TranslateHistory { get; set; } 

        /// <summary>
        /// 用户翻译总字数,获取单独的用户数据时需要
        /// </summary>
        public long TranslateTotalCount { get; set; }
    }
}
