/*
 * Caches network example-sentence results under a key joining type, source and target language IDs
 * and source text with slashes. Results that are null or have no examples are not stored, and
 * GetObject reports a hit for any non-null cached value.
 */
using Valdavia.Common.Data;
using Valdavia.Framework.Business;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 网络例句内存对象
    ///       网络例句
    ///       1、性能优化
    ///       管理内存
    ///       内存对象
    /// </summary>
    public class NetSentenceCache : MemoryCacheDictionary<string, NetSentenceExample>
    {
        public NetSentenceCache()
            : base(50)
        {
        }

        public void AddObject(NetSentence.NetSentenceType type, int srcLanID, int tarLanID, string src, NetSentenceExample tar)
        {
            // A non-null tar must have a non-null Examples list, because its Count is read here.
            if (tar != null
                && tar.Examples.Count > 0)
            {
                string id = string.Format("{0}/{1}/{2}/{3}", type, srcLanID, tarLanID, src);
                AddObjectSecurity(id, tar);
            }
        }

        public bool GetObject(NetSentence.NetSentenceType type, int srcLanID, int tarLanID, string src, out NetSentenceExample tar)
        {
            // Must build the key exactly as AddObject does, or stored entries are never found.
            string id = string.Format("{0}/{1}/{2}/{3}", type, srcLanID, tarLanID, src);
            tar = GetObjectById(id);
            return tar != null;
        }
    }
}
