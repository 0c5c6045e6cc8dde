/*
 * Holds one translation unit's check outcome: its order number, source and target text, a check
 * result string, an optional source bookmark name, and a dictionary of results keyed by
 * ErrorCheckType. The two constructors set the same fields and differ only in whether the bookmark
 * is given. Each property reads and writes its private field directly.
 */
using System;
using System.Collections.Generic;
using Valdavia.Common.Data;

namespace Valdavia.VstoAddin.Data
{
    /// <summary>
    /// Word翻译单元
    /// </summary>
    public class WordTranslateUnitEx
    {
        /// <summary>
        /// Leaves srcBookmark null, so SrcBookmark returns null until it is set.
        /// </summary>
        public WordTranslateUnitEx(Int32 orderNo, String originalText,String targetText,String checkResult, Dictionary<ErrorCheckType, String> dictResult)
        {
            this.orderNo = orderNo;
            this.originalText = originalText;
            this.targetText = targetText;
            this.checkResult = checkResult;
            // Stores the caller's dictionary reference, so later changes the caller makes to that
            // dictionary show through DictResult.
            this.dictResult = dictResult;
        }

        /// <summary>
        /// Works like the other constructor but also takes the source bookmark name, passed between
        /// checkResult and dictResult.
        /// </summary>
        public WordTranslateUnitEx(Int32 orderNo, String originalText, String targetText, String checkResult ,String srcBookmark,Dictionary<ErrorCheckType, String> dictResult)
        {
            this.orderNo = orderNo;
            this.originalText = originalText;
            this.targetText = targetText;
            this.checkResult = checkResult;
            this.srcBookmark = srcBookmark;
            this.dictResult = dictResult;
        }

        #region Member
        private Int32 orderNo;
        private String originalText;
        private String targetText;
        private String checkResult;
        private String srcBookmark;
        private Dictionary<ErrorCheckType, String> dictResult;
        #endregion

        public Dictionary<ErrorCheckType, String> DictResult
        {
            get { return dictResult; }
            set { dictResult = value; }
        }

        #region Properity
        /// <summary>
        /// 序号
        /// </summary>
        public Int32 OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }

        /// <summary>
        /// 原文
        /// </summary>
        public String OriginalText
        {
            get { return originalText; }
            set { originalText = value; }
        }

        /// <summary>
        /// 译文
        /// </summary>
        public String TargetText
        {
            get { return targetText; }
            set { targetText = value; }
        }

        /// <summary>
        /// 检测结果
        /// </summary>
        public String CheckResult
        {
            get { return checkResult; }
            set { checkResult = value; }
        }

        public String SrcBookmark
        {
            get { return srcBookmark; }
            set { srcBookmark = value; }
        }
        #endregion
    }
}
