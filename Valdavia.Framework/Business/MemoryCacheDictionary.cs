using System.Collections.Generic;

namespace Valdavia.Framework.Business
{
    /// <summary>
    /// 内存缓存：a thread-safe dictionary holding at most the capacity its subclass passes; adding
    /// past the capacity drops the entry added longest ago.
    /// </summary>
    public class MemoryCacheDictionary<TKey, TValue>
    {
        private readonly int capacity;
        private readonly Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();
        private readonly LinkedList<TKey> order = new LinkedList<TKey>();
        private readonly object sync = new object();

        public MemoryCacheDictionary(int capacity)
        {
            this.capacity = capacity;
        }

        /// <summary>
        /// Adds or replaces the value under key.
        /// </summary>
        public void AddObjectSecurity(TKey key, TValue value)
        {
            lock (sync)
            {
                if (items.ContainsKey(key))
                {
                    order.Remove(key);
                }
                items[key] = value;
                order.AddLast(key);
                while (items.Count > capacity && order.Count > 0)
                {
                    items.Remove(order.First.Value);
                    order.RemoveFirst();
                }
            }
        }

        /// <summary>
        /// The value under key, or the type's default when there is none.
        /// </summary>
        public TValue GetObjectById(TKey key)
        {
            lock (sync)
            {
                TValue value;
                return items.TryGetValue(key, out value) ? value : default(TValue);
            }
        }
    }
}
