/*
 * Picks and runs a machine-translation engine, cleaning the text sent to it and the text it
 * returns. TranslateBy maps a MachineTranslationType to one of five engine fields. It strips
 * control markers from the input with GetClearTextOfIncludingPictures, then tidies the output
 * around "%%" separators and decodes URL escapes and HTML entities. A separate list of four
 * engines, without Youdao, backs GetMTEngine and GetFirstMTEngine. GetMTEngine's choice comes from
 * a random index set once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valdavia.Framework;
using Valdavia.Framework.Log;
using Valdavia.Framework.Utility;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 机器翻译工厂
    /// </summary>
    public class MTEngine_Factory : LockContextBoundObject
    {

        #region 私有字段
        /// <summary>
        /// 单例
        /// </summary>
        private static MTEngine_Factory _Instance;

        private static readonly object obj = new object();
        #endregion

        #region 公共属性
        /// <summary>
        /// 单例
        /// </summary>
        public static MTEngine_Factory Instance
        {
            get
            {
                // The factory is built on the first read of Instance, and the same object is
                // returned afterwards.
                if (_Instance == null)
                {
                    _Instance = new MTEngine_Factory();
                }
                return _Instance;
            }
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// 机器翻译引擎顺序
        /// </summary>
        private int iEngineIndex = -1;
        #endregion

        /// <summary>
        /// Used only in the constructor, to pick the starting index.
        /// </summary>
        private System.Random rm = new System.Random();

        /// <summary>
        /// These five engines serve TranslateBy. Youdao is reachable only here, because the
        /// constructor's list leaves it out.
        /// </summary>
        MTEngine mtExcite = new MTEngine_NewExcite();
        MTEngine mtNewGoogle = new MTEngine_NewGoogle();
        MTEngine mtNewYoudao = new MTEngine_NewYoudao();
        MTEngine mtNewBing = new MTEngine_NewBing();
        MTEngine mtNewNaver = new MTEngine_NewNaver();

        /// <summary>
        /// 构造函数
        /// </summary>
        public MTEngine_Factory()
        {
            // Each entry is a new object, so the list's engines are separate from the fields
            // TranslateBy uses, even where a local shares a field's name.
            MTEngine mtGoogle = new MTEngine_NewGoogle();
            _MTEngineList.Add(mtGoogle);

            MTEngine mtNewBing = new MTEngine_NewBing();
            _MTEngineList.Add(mtNewBing);

            MTEngine mtNeverExcite = new MTEngine_NewExcite();
            _MTEngineList.Add(mtNeverExcite);

            MTEngine mtNewNaver = new MTEngine_NewNaver();
            _MTEngineList.Add(mtNewNaver);

            // Random.Next excludes its upper bound, so four engines give 0 to 3, which GetMTEngine
            // reads as a 1-based position.
            iEngineIndex = rm.Next(0, _MTEngineList.Count);
        }

        List<MTEngine> _MTEngineList = new List<MTEngine>();

        /// <summary>
        /// 获取机器翻译对象
        /// </summary>
        /// <param name="bRandom">随机取一个</param>
        /// <returns>机器翻译对象</returns>
        private MTEngine GetMTEngine(bool bRandom)
        {
            MTEngine mtEngine = null;
            // An empty list yields null.
            if (_MTEngineList.Count == 0)
            {
                return mtEngine;
            }

            // The index is clamped into 1..Count, stored back, and used 1-based. With four
            // engines, a start of 0 or 1 gives list[0], 2 gives list[1], and 3 gives list[2].
            if (iEngineIndex < 1)
            {
                iEngineIndex = 1;
            }
            else if (iEngineIndex >= _MTEngineList.Count)
            {
                iEngineIndex = _MTEngineList.Count;
            }
            mtEngine = _MTEngineList[iEngineIndex - 1];

            return mtEngine;
        }

        /// <summary>
        /// 获取第一个机器翻译对象
        /// </summary>
        /// <returns>机器翻译对象</returns>
        private MTEngine GetFirstMTEngine()
        {
            MTEngine mtEngine = null;

            // Returns null when the list is empty, otherwise the first entry, which the
            // constructor makes Google.
            if (_MTEngineList.Count > 0)
            {
                mtEngine = _MTEngineList[0];
            }
            return mtEngine;
        }

        /// <summary>
        /// 根据机器翻译类型调用翻译
        /// </summary>
        /// <param name="mtType">机器翻译类型, 如:Google</param>
        /// <param name="srcLanID">源语言ID</param>
        /// <param name="tarLanID">目标语言ID</param>
        /// <param name="src">源语言</param>
        /// <returns>目标语言</returns>
        public string TranslateBy(int mtType, int srcLanID, int tarLanID, string src)
        {
            // Any integer casts to the enum. Values matching no handled type fall through to an
            // empty result in the overload below.
            return TranslateBy((MachineTranslationType)mtType, srcLanID, tarLanID, src);
        }

        /// <summary>
        /// 根据机器翻译类型调用翻译
        /// </summary>
        /// <param name="mtType">机器翻译类型, 如:Google</param>
        /// <param name="srcLanID">源语言ID</param>
        /// <param name="tarLanID">目标语言ID</param>
        /// <param name="src">源语言</param>
        /// <returns>目标语言</returns>
        public string TranslateBy(MachineTranslationType mtType, int srcLanID, int tarLanID, string src)
        {
            string strReturn = string.Empty;
            MTEngine MtTranslate = null;

            //没用的记录
            if (mtType == MachineTranslationType.None)
            {
                // None and unmatched types return string.Empty without calling an engine.
                return strReturn;
            }

            src = GetClearTextOfIncludingPictures(src);

            if (mtType == MachineTranslationType.Google)
            {
                MtTranslate = mtNewGoogle;
            }
            else if (mtType == MachineTranslationType.Bing)
            {
                MtTranslate = mtNewBing;
            }
            else if (mtType == MachineTranslationType.Youdao)
            {
                MtTranslate = mtNewYoudao;
            }
            else if (mtType == MachineTranslationType.Excite)
            {
                MtTranslate = mtExcite;
            }
            else if (mtType == MachineTranslationType.Naver)
            {
                MtTranslate = mtNewNaver;
            }
            else
            {
                return strReturn;
            }

            // The engine writes its translation through the out parameter, and the steps below
            // rework that value.
            MtTranslate.TranslateText(srcLanID, tarLanID, src, out strReturn);

            // This removes whitespace around "%%" separators. For example, "a %% b" splits into "a
            // " and " b", which trim and rejoin as "a%%b". StringSplitOptions.None keeps empty
            // pieces, so the number of separators is preserved.
            if (strReturn.Contains("%%"))
            {
                List<string> strMidelList = new List<string>();
                strMidelList.AddRange(strReturn.Split(new string[] { "%%" }, StringSplitOptions.None));
                string[] strMidel = strMidelList.ConvertAll(s => s.Trim()).ToArray();
                strReturn = string.Join("%%", strMidel);
            }
            // URL escapes are decoded before HTML entities, so a "%26amp;" first becomes "&amp;"
            // and then "&".
            strReturn = StringExtensions.UrlDecodeString(strReturn);
            strReturn = HttpWeb.HtmlDecode(strReturn);
            return strReturn;
        }

        /// <summary>
        /// 取得清洗后的文本
        /// </summary>
        /// <param name="src">原始语言</param>
        /// <returns>清洗后的文本</returns>
        public static string GetClearTextOfIncludingPictures(string src)
        {
            string result = src;

            // Null or empty input is returned unchanged.
            if (!string.IsNullOrEmpty(result))
            {
                //去除前后空格
                result = result.Trim();
                result = result.Trim('\u0002');
                result = result.Replace("\u0001\u0015", "");
                result = result.Replace("\u0001", "");
                result = result.Replace((char)0x15, (char)0x60);
                result = result.Replace((char)0x1, (char)0x60);
                result = result.Replace("`", "");
            }

            return result;
        }
    }
}
