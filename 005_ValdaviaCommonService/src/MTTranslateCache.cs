/*
 * Holds a process-wide, static map from key string to TraslateData. A lookup that misses creates
 * an entry whose Src is the key, stores it and returns it, so reads also add entries. Adding
 * overwrites any existing entry, and deleting removes the entry only if it is present.
 */
using System.Collections.Generic;
using Valdavia.Framework;
using Valdavia.Common.Data;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 机器翻译内存对象
    /// </summary>
    public static class MTTranslateCache
    {
        /// <summary>
        /// Static, so every caller in the process shares the same entries.
        /// </summary>
        private static ConcurrentDictionary<string, TraslateData> MtCache = new ConcurrentDictionary<string, TraslateData>();
        
        /// <summary>
        /// 获取某个翻译内容
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static TraslateData GetMtValue(string key)
        {
            // Returned only on a miss. In that case it is stored under the key with Src set to the
            // key, so a repeated call returns the stored entry.
            TraslateData mt = new TraslateData();
            //判断cache中是否有这个key缓存
            if (MtCache.ContainsKey(key))
            {
                mt = MtCache[key];              
            }
            else
            {
                mt.Src = key;    //可先初始化此变量最原始的数据
                MtCache.Add(key, mt);
            }
            return mt;
        }

        /// <summary>
        /// 添加某个翻译内容
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddNewMtValue(string key, TraslateData value)
        {
            // An existing key is replaced rather than rejected, so the last value added wins.
            if (MtCache.ContainsKey(key))    //有相同的key值存储在cache中，则覆盖原来的内容
            {
                MtCache[key] = value;
            }
            else
            {
                MtCache.Add(key, value);
            }
        }
        /// <summary>
        ///  删除某个翻译内容
        /// </summary>
        /// <param name="key"></param>
        public static void DeleteMtValue(string key)
        {
            // A missing key is ignored, so deleting twice is harmless.
            if (MtCache.ContainsKey(key))    //有相同的key值存储在cache中，则删除原来的内容
            {
                MtCache.Remove(key);
            }
        }
    }
}
