/*
 * Static lookup tables translate between two numbering schemes for the same nine languages, and
 * between a language ID and its Chinese name. TurnSign swaps full-width and ASCII punctuation when
 * text moves between the Chinese, Japanese and Korean IDs and the Western IDs. The dictionaries
 * are shared process-wide and stay empty until InitLanguageTypeList runs. Before that, every
 * lookup returns -1 or "".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valdavia.Common.Service
{
    public static class LanguageTypeTurner
    {
        /// <summary>
        /// The two dictionaries are inverses of each other. The second scheme uses 1 to 8 and 11,
        /// so 9 and 10 map to nothing.
        /// </summary>
        private static Dictionary<Int32, Int32> TcloudToTermVersion = new Dictionary<int, int>();
        private static Dictionary<Int32, Int32> TermVersionToTcloud = new Dictionary<int, int>();

        /// <summary>
        /// Name tables are also inverses, pairing each ID with the Chinese name given in
        /// InitLanguageTypeList.
        /// </summary>
        private static Dictionary<Int32, String> iCATLanguageTable = new Dictionary<Int32, String>();
        private static Dictionary<String, Int32> iCATLanguageNameTable = new Dictionary<string, int>();
        /// <summary>
        /// 初始化一个语种列表
        /// </summary>
        public static void InitLanguageTypeList()
        {
            // Each table is filled only while empty, so repeated calls do not hit duplicate-key
            // exceptions from Add.
            if (TcloudToTermVersion == null || TcloudToTermVersion.Count < 1)
            {
                TcloudToTermVersion.Add(2052, 1);
                TcloudToTermVersion.Add(1033, 2);
                TcloudToTermVersion.Add(1041, 3);
                TcloudToTermVersion.Add(1036, 4);
                TcloudToTermVersion.Add(1031, 5);
                TcloudToTermVersion.Add(1049, 6);
                TcloudToTermVersion.Add(1042, 7);
                TcloudToTermVersion.Add(1028, 8);
                TcloudToTermVersion.Add(3082, 11);

            }

            if (TermVersionToTcloud == null || TermVersionToTcloud.Count < 1)
            {
                TermVersionToTcloud.Add(1, 2052);
                TermVersionToTcloud.Add(2, 1033);
                TermVersionToTcloud.Add(3, 1041);
                TermVersionToTcloud.Add(4, 1036);
                TermVersionToTcloud.Add(5, 1031);
                TermVersionToTcloud.Add(6, 1049);
                TermVersionToTcloud.Add(7, 1042);
                TermVersionToTcloud.Add(8, 1028);
                TermVersionToTcloud.Add(11, 3082);
            }

            if (iCATLanguageTable == null || iCATLanguageTable.Count < 1)
            {
                iCATLanguageTable.Add(2052, "简体中文");
                iCATLanguageTable.Add(1033, "英文");
                iCATLanguageTable.Add(3082, "西班牙语");
                iCATLanguageTable.Add(1049, "俄文");
                iCATLanguageTable.Add(1042, "韩文");
                iCATLanguageTable.Add(1041, "日文");
                iCATLanguageTable.Add(1036, "法文");
                iCATLanguageTable.Add(1031, "德文");
                iCATLanguageTable.Add(1028, "繁体中文");
            }

            if (iCATLanguageNameTable == null || iCATLanguageNameTable.Count < 1)
            {
                iCATLanguageNameTable.Add("简体中文", 2052);
                iCATLanguageNameTable.Add("英文", 1033);
                iCATLanguageNameTable.Add("西班牙语", 3082);
                iCATLanguageNameTable.Add("俄文", 1049);
                iCATLanguageNameTable.Add("韩文", 1042);
                iCATLanguageNameTable.Add("日文", 1041);
                iCATLanguageNameTable.Add("法文", 1036);
                iCATLanguageNameTable.Add("德文", 1031);
                iCATLanguageNameTable.Add("繁体中文", 1028);
            }
        }
        /// <summary>
        /// 通过Tcloud的语种ID获取术语语种ID
        /// </summary>
        /// <param name="tcloudLanguageID">Tcloud语言ID</param>
        /// <returns>术语库格式ID</returns>
        public static Int32 GetTermVersionTypeID(int tcloudLanguageID)
        {
            // Unknown IDs return -1 rather than throwing.
            if (TcloudToTermVersion.ContainsKey(tcloudLanguageID))
            {
                return TcloudToTermVersion[tcloudLanguageID];
            }
            return -1;
        }

        /// <summary>
        /// 通过术语库语种ID获取Tcloud语种ID
        /// </summary>
        /// <param name="termVersionLanguageID">术语库语言ID</param>
        /// <returns>Tcloud格式ID</returns>
        public static Int32 GetTcloudTypeID(int termVersionLanguageID)
        {
            if (TermVersionToTcloud.ContainsKey(termVersionLanguageID))
            {
                return TermVersionToTcloud[termVersionLanguageID];
            }
            return -1;
        }

        /// <summary>
        /// 获取iCAT语种名
        /// </summary>
        /// <param name="langID"></param>
        /// <returns></returns>
        public static String GetLangName(int langID)
        {
            if (iCATLanguageTable.ContainsKey(langID))
            {
                return iCATLanguageTable[langID];
            }
            // An unknown ID yields an empty name.
            return "";
        }

        /// <summary>
        /// The lookup needs the exact Chinese name string. A null name makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public static Int32 GetLanguageID(String name)
        {
            if (iCATLanguageNameTable.ContainsKey(name))
            {
                return iCATLanguageNameTable[name];
            }
            return -1;
        }

        /// <summary>
        /// 符号转换
        /// </summary>
        /// <param name="source">原字符串</param>
        /// <param name="sid">原语言类型</param>
        /// <param name="tid">目标语言类型</param>
        public static string TurnSign(string source, int sid, int tid)
        {
            try
            {
                // Only the first group (2052, 1042, 1041, 1028) to the second group (1033, 3082,
                // 1049, 1036, 1031) triggers this branch. Same-group or unlisted pairs fall
                // through unchanged.
                if ((sid == 2052 || sid == 1042 || sid == 1041 || sid == 1028) && (tid == 1033 || tid == 3082 || tid == 1049 || tid == 1036 || tid == 1031))
                {
                    // Replacements run in sequence on the whole string. For example, "你好，世界。"
                    // becomes "你好,世界.". "……" is not touched by the earlier "。" step.
                    source = source.Replace("，", ",");
                    source = source.Replace("。", ".");
                    source = source.Replace("（", "(");
                    source = source.Replace("）", ")");
                    source = source.Replace("“", "\"");
                    source = source.Replace("”", "\"");
                    source = source.Replace("……", "...");
                    source = source.Replace("；", ";");
                    source = source.Replace("！", "!");
                    source = source.Replace("￥", "$");
                }
                else if ((tid == 2052 || tid == 1042 || tid == 1041 || tid == 1028) && (sid == 1033 || sid == 3082 || sid == 1049 || sid == 1036 || sid == 1031))
                {
                    // This direction converts fewer marks: quotes and "..." are left as they are.
                    // Every "." becomes "。", wherever it occurs.
                    source = source.Replace(",", "，");
                    source = source.Replace(".", "。");
                    source = source.Replace("(", "（");
                    source = source.Replace(")", "）");
                    source = source.Replace(";", "；");
                    source = source.Replace("!", "！");
                    source = source.Replace("$", "￥");
                }

            }
            catch
            {
            }
            // Any exception is swallowed, so a null source comes back as null.
            return source;
        }
    }


}
