using System;
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// 句子信息
    /// </summary>
    public class SentencesInfo
    {
        /// <summary>
        /// 原文句子的所属范围
        /// </summary>
        public Range SenRange { get; set; }

        /// <summary>
        /// 对应译文文本
        /// </summary>
        public String TarString { get; set; }

        /// <summary>
        /// 句子对应记忆库匹配度枚举，p100、0p、p99等
        /// </summary>
        public Int32 RateLevel { get; set; }
    }
}
