/*
 * Keeps one list of disallowed senders in a private in-process MemoryCache under a single fixed
 * key, so each instance has its own store. Set stores or replaces the list for five minutes,
 * TryGet returns it until then, and both log at debug level.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    /// <summary>
    ///     Holds the list of disallowed senders in memory
    /// </summary>
    public class InMemoryDisallowedSenderCache : IDisallowedSenderCache
    {
        private const string BaseCacheId = "GBS#QUARANTINE#REVIEW#DISALLOWEDSENDER";
        private readonly ILogger<InMemoryDisallowedSenderCache> _logger;

        public InMemoryDisallowedSenderCache(ILogger<InMemoryDisallowedSenderCache> logger)
        {
            _logger = logger;

            var cacheOptions = new MemoryCacheOptions();
            _cache = new MemoryCache(cacheOptions);
        }

        private readonly IMemoryCache _cache;

        public bool TryGet(out List<string> cachedItem)
        {
            if (_cache.TryGetValue(BaseCacheId, out List<string> result))
            {
                _logger.LogDebug("Disallowed sender found in cache.");
                cachedItem = result;
                return true;
            }

            _logger.LogDebug("Disallowed sender not found in cache.");
            // A miss returns an empty list rather than null, so callers can iterate without a null
            // check.
            cachedItem = new List<string>();
            return false;
        }

        public void Set(List<string> cachedItem)
        {
            // Each call restarts the five-minute absolute lifetime from this write; Size only
            // counts if the cache has a SizeLimit, which these default options do not set.
            var cacheEntryOptions = new MemoryCacheEntryOptions
            {
                Size = 1,
                AbsoluteExpirationRelativeToNow = System.TimeSpan.FromMinutes(5)
            };
            _cache.Set(BaseCacheId, cachedItem, cacheEntryOptions);
            _logger.LogDebug("Cached disallowed sender.");
        }
    }
}
