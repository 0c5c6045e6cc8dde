/*
 * Caches network word-meaning results under a key joining type, source and target language IDs and
 * source text with slashes. Results that are null or have an empty WordMean list are skipped on
 * add, and GetObject reports a hit for any non-null cached value.
 */
using Valdavia.Common.Data;
using Valdavia.Framework.Business;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 网络释义内存对象
    ///   1、性能优化
    ///     管理内存
    ///     内存对象
    /// </summary>
    public class NetWordMeaningCache : MemoryCacheDictionary<string, NetWordMeaning>
    {
        public NetWordMeaningCache()
            : base(50)
        {
        }

        public void AddObject(NetWord.NetWordType type, int srcLanID, int tarLanID, string src, NetWordMeaning tar)
        {
            // A non-null tar must have a non-null WordMean list, because its Count is read here.
            if (tar != null
                && tar.WordMean.Count > 0)
            {
                string id = string.Format("{0}/{1}/{2}/{3}", type, srcLanID, tarLanID, src);
                AddObjectSecurity(id, tar);
            }
        }

        public bool GetObject(NetWord.NetWordType type, int srcLanID, int tarLanID, string src, out NetWordMeaning tar)
        {
            // Must match the key format used in AddObject exactly.
            string id = string.Format("{0}/{1}/{2}/{3}", type, srcLanID, tarLanID, src);
            tar = GetObjectById(id);
            return tar != null;
        }
    }
}
