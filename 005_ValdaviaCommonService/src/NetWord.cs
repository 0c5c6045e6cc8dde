using System;
using System.Collections.Generic;
using Valdavia.Framework.Log;
namespace Valdavia.Common.Service
{
    /// <summary>
    /// 翻译引擎对象.
    /// </summary>
    public class NetWord : LockContextBoundObject
    {

        ///<summary>
        ///单词翻译类型枚举
        ///</summary>
        public enum NetWordType : int
        {
            /// <summary>
            /// 没有设置
            /// </summary>
            None = 0,

            /// <summary>
            /// 有道词典
            /// </summary>
            YouDao = 1,
            /// <summary>
            ///爱丁巴英语
            /// </summary>
            iciba = 2,
            /// <summary>
            ///北京触控科技
            /// </summary>
            BJGuang = 3,
            /// <summary>
            ///谷米语言平台
            /// </summary>
            igimu = 4
        }


        /// <summary>
        /// Maps each word lookup provider to an int handle; the class never fills this field
        /// itself.
        /// </summary>
        public Dictionary<NetWordType, int> DllHandleDict;



        /// <summary>Transn服务提供的获取联网的方法的签名.
        /// </summary>
        private delegate void TTranslateText(Int32 aSrcLangID, Int32 aTarLangID, ref object aTxt, ref object result);


    }

}
