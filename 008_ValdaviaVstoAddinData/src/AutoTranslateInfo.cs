/*
 * Bundles the inputs for one automatic translation run: a Word range, an end index, a match rate,
 * a flag, and an object that callers can share as a lock.
 */
using System;
using Microsoft.Office.Interop.Word;

namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// 自动翻译信息
    /// </summary>
    public class AutoTranslateInfo
    {
        /// <summary>
        /// 翻译范围
        /// </summary>
        public Range SelectRange { get; set; }
        public Int32 EndIndex { get; set; }
        public Boolean IsTeamWorkORUseWTM { get; set; }
        public Int32 MatchRate { get; set; }

        /// <summary>
        /// 线程锁对象
        /// </summary>
        public Object DocLockObj { get; set; }
    }
}
