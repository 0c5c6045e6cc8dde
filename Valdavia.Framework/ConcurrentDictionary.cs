using System;

namespace Valdavia.Framework
{
    /// <summary>
    /// 线程安全字典：the framework's concurrent dictionary, with the Add and Remove that a plain
    /// dictionary offers (Add throws on a key that exists).
    /// </summary>
    public class ConcurrentDictionary<TKey, TValue> : System.Collections.Concurrent.ConcurrentDictionary<TKey, TValue>
    {
        public void Add(TKey key, TValue value)
        {
            if (!TryAdd(key, value)) throw new ArgumentException("An item with the same key has already been added.");
        }

        public bool Remove(TKey key)
        {
            TValue value;
            return TryRemove(key, out value);
        }
    }
}
