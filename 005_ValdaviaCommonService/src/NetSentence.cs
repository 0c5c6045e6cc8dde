using System;
using System.Collections.Generic;
using Valdavia.Framework.Log;
namespace Valdavia.Common.Service
{
    /// <summary>
    /// 联网解释例句类.
    /// </summary>
    public class NetSentence : LockContextBoundObject
    {
        ///<summary>
        ///句子翻译类型枚举
        ///</summary>
        public enum NetSentenceType : int
        {
            /// <summary>
            /// 没有设置
            /// </summary>
            None = 0,
            /// <summary>
            ///有道例句
            /// </summary>
            YouDaoSent = 1,
            /// <summary>
            ///爱词霸例句
            /// </summary>
            icibaSent = 2,
            /// <summary>
            ///句酷例句
            /// </summary>
            jukuu = 3,
            /// <summary>
            ///谷米例句
            /// </summary>
            igimusent = 4
        }

        /// <summary>
        /// Signature for a text lookup that takes source and target language IDs and passes the
        /// text and result by reference.
        /// </summary>
        private delegate void TTranslateText(Int32 aSrcLangID, Int32 aTarLangID, ref object aTxt, ref object result);

        /// <summary>
        /// Maps each example-sentence provider to an int handle; the class never fills this field
        /// itself.
        /// </summary>
        public Dictionary<NetSentenceType, int> DllHandleDict;


    }
}
