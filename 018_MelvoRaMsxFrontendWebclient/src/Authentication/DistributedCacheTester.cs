/*
 * Checks that a distributed cache has expired an entry: it reads the fixed test key with id 1 and
 * throws if any value is still stored there.
 */
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public class DistributedCacheTester
    {
        private const string CachePrefix = "TELLAVEL#TESTING-CACHE#";

        private readonly ILogger<DistributedCacheTester> _logger;
        private readonly IDistributedCache _cache;
        private readonly DistributedCacheEntryOptions _cacheEntryOptions;

        public DistributedCacheTester(ILogger<DistributedCacheTester> logger, IDistributedCache cache)
        {
            _logger = logger;
            _cache = cache;

            _cacheEntryOptions = new DistributedCacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow = TimeSpan.FromMinutes(5)
            };
        }

        public void TestDistributedCache()
        {
            // Any non-null entry, whatever its content, makes the check fail; a missing key is the
            // only passing outcome.
            var cacheKey = CreateUserCacheKey(1);

            var entry = _cache.Get(cacheKey);

            if (entry != null)
            {
                throw new Exception("Expire not work correctly. keyOne should be expired!");
            }
        }

        private static string CreateUserCacheKey(int id)
        {
            // Keys are the prefix followed by the decimal id, so an id of 1 gives the prefix plus
            // "1".
            return $"{CachePrefix}{id}";
        }


    }
}
