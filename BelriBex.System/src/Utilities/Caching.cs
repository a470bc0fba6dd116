using System;
using System.Collections.Generic;

namespace BelriBex.Common.Utilities
{
    /// <summary>
    /// Values kept for the running process under a key until they expire; every instance of one
    /// value type shares them.
    /// </summary>
    public class Caching<T>
    {
        private static readonly Dictionary<string, KeyValuePair<T, DateTime>> _entries = new Dictionary<string, KeyValuePair<T, DateTime>>();

        public bool Contains(string key)
        {
            lock (_entries)
            {
                KeyValuePair<T, DateTime> entry;
                return _entries.TryGetValue(key, out entry) && entry.Value > DateTime.Now;
            }
        }

        public void AddToCacheExpireInDays(string key, T value, int days)
        {
            lock (_entries)
            {
                _entries[key] = new KeyValuePair<T, DateTime>(value, DateTime.Now.AddDays(days));
            }
        }
    }
}
