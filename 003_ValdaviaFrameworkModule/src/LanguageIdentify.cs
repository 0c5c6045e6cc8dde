/*
 * Scores how well a text fits each configured language and picks the best fit. A static
 * constructor deserializes a list of LangIdentConfig entries (id, integer weight, regex rule) from
 * the lang_info resource once into a shared dictionary. GetLangWeigth runs every rule over the
 * text and returns a score list sorted from best to worst. The GetBestMatchLangId and IsRightLang
 * overloads only read the top of that list, and id 0 stands for no match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Valdavia.Framework.Module.Properties;

namespace Valdavia.Framework.Module
{
    public class LanguageIdentify
    {
        private static readonly Dictionary<int, LangIdentConfig> LangIdentConfigDict;

        /// <summary>
        /// If two entries share a LangId, the later one in the XML overwrites the earlier, so the
        /// last entry wins.
        /// </summary>
        static LanguageIdentify()
        {
            LangIdentConfigDict = new Dictionary<int, LangIdentConfig>();
            XmlSerializer xml = new XmlSerializer(typeof(List<LangIdentConfig>));
            StringReader sr = new StringReader(Resource.lang_info);
            List<LangIdentConfig> LangIdentConfigList_temp = xml.Deserialize(sr) as List<LangIdentConfig>;
            foreach (var config in LangIdentConfigList_temp)
            {
                LangIdentConfigDict[config.LangId] = config;
            }
        }

        /// <summary>
        /// 获取最优秀的语言匹配
        /// </summary>
        /// <param name="source"></param>
        /// <param name="langs"></param>
        /// <returns></returns>
        public static int GetBestMatchLangId(string source, params int[] langs)
        {
            // Walks the list from the highest score down and takes the first language that is also
            // in langs. An empty langs array, or no overlap, gives 0.
            var res = GetLangWeigth(source).Where(r => langs.Contains(r.Lang)).FirstOrDefault();
            if (res != null) return res.Lang;
            return 0;
        }


        /// <summary>
        /// 获取最优的语言
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static int GetBestMatchLangId(string source)
        {
            var lang_list = GetLangWeigth(source);
            if (lang_list.Count > 0)
            {
                return lang_list.FirstOrDefault().Lang;
            }
            return 0;
        }

        /// <summary>
        /// 获取该文本的语言权重列表
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static List<LangWeigth> GetLangWeigth(string source)
        {
            List<LangWeigth> result = new List<LangWeigth>();
            // A null or empty source yields an empty list, which both GetBestMatchLangId overloads
            // turn into 0.
            if (!string.IsNullOrEmpty(source))
            {
                Dictionary<int, decimal> temp = new Dictionary<int, decimal>();
                int allWeight = 0;
                foreach (var config in LangIdentConfigDict.Values)
                {
                    MatchCollection Matches = Regex.Matches(source, config.Rule, RegexOptions.Multiline);
                    // The raw score is matches per character. For example, 5 matches in a
                    // 20-character text give 0.25, which is kept; only scores strictly above 0.1
                    // survive.
                    decimal weight = (decimal)Matches.Count / (decimal)source.Length;
                    if (weight > 0.1m)
                    {
                        // allWeight sums the configured weights of the kept languages only, and it
                        // serves as the denominator in the next loop.
                        allWeight += config.Weight;
                        temp[config.LangId] = weight;
                    }

                }

                foreach (var item in temp)
                {
                    LangWeigth lang = new LangWeigth();
                    lang.Lang = item.Key;
                    // Each kept ratio is scaled by its language's share of the kept weights.
                    // Ratios 0.25 and 0.5 with weights 3 and 1 give 0.25*3/4 = 0.1875 and 0.5*1/4
                    // = 0.125, so the first language ranks higher despite its lower ratio.
                    lang.Weight = item.Value * (LangIdentConfigDict[item.Key].Weight / (decimal)allWeight);
                    result.Add(lang);
                }
            }
            result = result.OrderByDescending(r => r.Weight).ToList();
            return result;
        }

        public static bool IsRightLang(string source, int lang)
        {
            return GetBestMatchLangId(source) == lang ? true : false;
        }

        /// <summary>
        /// Returns true only when lang is the best match among the langs candidates. If lang is 0,
        /// it is also true when no candidate scored.
        /// </summary>
        public static bool IsRightLang(string source, int lang, params int[] langs)
        {
            return GetBestMatchLangId(source, langs) == lang ? true : false;
        }

    }


    /// <summary>
    /// One scored language from GetLangWeigth. Weight holds the scaled score, not the configured
    /// integer weight.
    /// </summary>
    public class LangWeigth
    {
        public int Lang { get; set; }
        public decimal Weight { get; set; }
    }

    [Serializable]
    public class LangIdentConfig
    {
        /// <summary>
        /// 语言ID
        /// </summary>
        public int LangId { get; set; }
        /// <summary>
        /// 权重
        /// </summary>
        public int Weight { get; set; }
        /// <summary>
        /// 识别规则
        /// </summary>
        public string Rule { get; set; }
    }
}
