/*
 * Caches machine-translation results in memory. Each entry is keyed by a string that joins the
 * translation type, the source and target language IDs and the source text with slashes. Plain
 * reads and writes go through GetObject and AddObject. GetFuncObjectLock holds a per-key
 * ObjectLocker around the check-compute-store step, so concurrent callers asking for the same key
 * wait for each other instead of all running the translation function.
 */
using System;
using System.Collections.Generic;
using Valdavia.Framework.Business;

namespace Valdavia.Common.Service
{
    /// <summary>
    /// 机器翻译内存对象
    /// </summary>
    public class MTEngineCache : MemoryCacheDictionary<string, string>
    {
        public MTEngineCache()
            : base(50)
        {
        }

        /// <summary>
        /// Null or empty translations are never stored, so a later lookup for that key misses.
        /// </summary>
        public void AddObject(MachineTranslationType type, int srcLanID, int tarLanID, string src, string tar)
        {
            if (!string.IsNullOrEmpty(tar))
            {
                string id = string.Format("{0}/{1}/{2}/{3}", type, srcLanID, tarLanID, src);
                AddObjectSecurity(id, tar);
            }
        }

        /// <summary>
        /// Returns true only for a non-empty cached value at least as long as the source. For
        /// example, source "hello" (5 chars) with cached "hi" (2 chars) returns false, but tar is
        /// still set to "hi".
        /// </summary>
        public bool GetObject(MachineTranslationType type, int srcLanID, int tarLanID, string src, out string tar)
        {
            string id = string.Format("{0}/{1}/{2}/{3}", type, srcLanID, tarLanID, src);
            tar = GetObjectById(id);
            return !string.IsNullOrEmpty(tar)
                && tar.Length >= src.Length;
        }

        /// <summary>
        /// Unlike GetObject, no length check is applied here. A cached non-empty value is returned
        /// as is, and tarFunc runs only on a miss.
        /// </summary>
        public string GetFuncObjectLock(MachineTranslationType type, int srcLanID, int tarLanID, string src, Func tarFunc)
        {
            string id = string.Format("{0}/{1}/{2}/{3}", type, srcLanID, tarLanID, src);

            string tar = null;
            using (ObjectLocker lockerTar = new ObjectLocker(id))
            {
                tar = GetObjectById(id);
                if (string.IsNullOrEmpty(tar))
                {
                    tar = tarFunc.Invoke();
                    if (!string.IsNullOrEmpty(tar))
                    {
                        AddObjectSecurity(id, tar);
                    }
                }
            }
            return tar;
        }

        /// <summary>
        /// Per-key mutual exclusion built on a static list of held keys guarded by lockObj. The
        /// constructor polls every 10 ms until the key is free, then claims it, and Dispose
        /// releases it. A key can be held only once at a time, even by the same thread.
        /// </summary>
        public class ObjectLocker : IDisposable
        {
            private static object lockObj = new object();
            private static List<string> Keys = new List<string>();

            public string Key;
            public ObjectLocker(string key)
            {
                this.Key = key;
                while (true)
                {
                    lock (lockObj)
                    {
                        if (!Keys.Contains(key)) { Keys.Add(key); break; }
                    }
                    // Sleeping happens outside the lock so that the current holder can take
                    // lockObj in Dispose and release the key.
                    System.Threading.Thread.Sleep(10);
                }
            }
            public void Dispose()
            {
                lock (lockObj)
                {
                    if (Keys.Contains(Key))
                        Keys.Remove(Key);
                }
            }
        }
    }
}
