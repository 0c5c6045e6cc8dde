using System.Collections.Generic;
using System.Windows.Forms;
using Valdavia.Common.Data;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 语种管理类
    /// </summary>
    public static class LanguageManager
    {
        /// <summary>
        /// 语言字典
        /// </summary>
        private static Dictionary<int, string> languageDic;

        /// <summary>
        /// 语言说明字典
        /// </summary>
        private static Dictionary<string, int> languageDicDesc;

        /// <summary>
        /// 语言简称
        /// </summary>
        private static Dictionary<int, string> languageDicShortHand;

        /// <summary>
        /// 语言PE追加必要参数
        /// </summary>
        private static Dictionary<int, string> languagePeData;

        /// <summary>
        /// 语言数据初始化
        /// </summary>
        public static void InitData()
        {
            languageDic = new Dictionary<int, string>();
            languageDicDesc = new Dictionary<string, int>();
            languageDic.Add(2052, "简体中文");
            languageDic.Add(1033, "英文");
            languageDic.Add(3082, "西班牙文");
            languageDic.Add(1049, "俄文");
            languageDic.Add(1042, "韩文");
            languageDic.Add(1041, "日文");
            languageDic.Add(1036, "法文");
            languageDic.Add(1031, "德文");
            languageDic.Add(1028, "繁体中文");
            languageDicDesc.Add("简体中文", 2052);
            languageDicDesc.Add("英文", 1033);
            languageDicDesc.Add("西班牙文", 3082);
            languageDicDesc.Add("俄文", 1049);
            languageDicDesc.Add("韩文", 1042);
            languageDicDesc.Add("日文", 1041);
            languageDicDesc.Add("法文", 1036);
            languageDicDesc.Add("德文", 1031);
            languageDicDesc.Add("繁体中文", 1028);
            languageDicShortHand = new Dictionary<int, string>();
            languageDicShortHand.Add(2052, "中");
            languageDicShortHand.Add(1033, "英");
            languageDicShortHand.Add(3082, "西");
            languageDicShortHand.Add(1049, "俄");
            languageDicShortHand.Add(1042, "韩");
            languageDicShortHand.Add(1041, "日");
            languageDicShortHand.Add(1036, "法");
            languageDicShortHand.Add(1031, "德");
            languageDicShortHand.Add(1028, "繁");
            languagePeData = new Dictionary<int, string>();
            languagePeData.Add(1, "中");
            languagePeData.Add(2, "英");
            languagePeData.Add(11, "西");
            languagePeData.Add(6, "俄");
            languagePeData.Add(7, "韩");
            languagePeData.Add(3, "日");
            languagePeData.Add(4, "法");
            languagePeData.Add(5, "德");
            languagePeData.Add(8, "繁");
        }

        /// <summary>
        /// 获取短语简称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetShortNameByID(int id)
        {
            if (languageDicShortHand.ContainsKey(id))
            {
                return languageDicShortHand[id];
            }
            return "";
        }

        /// <summary>
        /// 获取语言名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetLanguageNameByID(int id)
        {
            if (languageDic.ContainsKey(id))
            {
                return languageDic[id];
            }
            return "";
        }

        /// <summary>
        /// 获取语言ID通过名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static int GetLanguageIDByName(string name)
        {
            if (languageDicDesc.ContainsKey(name))
            {
                return languageDicDesc[name];
            }
            return -1;
        }

        public static string GetLanguageNameByPeID(int languageID)
        {
            if (languagePeData.ContainsKey(languageID))
                return languagePeData[languageID];

            return "其他语种";
        }
    }
}
