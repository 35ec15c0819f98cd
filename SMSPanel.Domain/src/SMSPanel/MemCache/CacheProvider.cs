using System;
using System.Linq;
using System.Runtime.Caching;
using SMSPanel.MemCache.Enums;

namespace SMSPanel.MemCache
{
    /// <summary>
    /// In-process cache over MemoryCache.Default. Entries live for the given number of minutes,
    /// counted from when they were stored (absolute) or from their last read (sliding).
    /// </summary>
    public static class CacheProvider
    {
        private static ObjectCache Cache
        {
            get { return MemoryCache.Default; }
        }

        /// <summary>
        /// Builds a key from the prefix, the method name and the arguments, joined with "_", for
        /// example (DomainRepository, "GetProtocolByDomainName", "example.com") gives
        /// "DomainRepository_GetProtocolByDomainName_example.com". A null argument is written as an
        /// empty part.
        /// </summary>
        public static string GenerateCacheKey(StaticCacheKeysPrefixes prefix, string methodName, params object[] arguments)
        {
            var parts = new[] { prefix.ToString(), methodName ?? string.Empty }
                .Concat((arguments ?? new object[0]).Select(a => a == null ? string.Empty : a.ToString()));
            return string.Join("_", parts);
        }

        /// <summary>
        /// Whether an unexpired entry exists for the key.
        /// </summary>
        public static bool IsSet(string key)
        {
            return key != null && Cache.Contains(key);
        }

        /// <summary>
        /// The stored value, or null when the key is missing or expired.
        /// </summary>
        public static object GetObject(string key)
        {
            return key == null ? null : Cache.Get(key);
        }

        /// <summary>
        /// Stores the value for cacheTimeMinutes minutes, replacing an entry with the same key.
        /// With slidingExpiration the time restarts on each read; otherwise the entry expires that
        /// long after it was stored. A null value removes the key, since MemoryCache holds no nulls.
        /// </summary>
        public static void Set(string key, object value, int cacheTimeMinutes, bool slidingExpiration)
        {
            if (key == null)
                return;
            if (value == null)
            {
                Invalidate(key);
                return;
            }
            var policy = slidingExpiration
                ? new CacheItemPolicy { SlidingExpiration = TimeSpan.FromMinutes(cacheTimeMinutes) }
                : new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(cacheTimeMinutes) };
            Cache.Set(key, value, policy);
        }

        /// <summary>
        /// Removes the entry for the key, if any.
        /// </summary>
        public static void Invalidate(string key)
        {
            if (key != null)
                Cache.Remove(key);
        }
    }
}
