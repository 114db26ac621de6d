/*
 * Caches each tenant's database configuration in a private in-memory cache, keyed by tenant id
 * under a fixed prefix. Entries stored through Set expire a fixed time after they are set, after
 * which TryGetValue reports a miss. Invalidate removes an entry before it expires. One instance
 * implements both the cache interface and the invalidator interface, so a removal affects the
 * entries that readers see.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class MultiTenantDatabaseConfigurationCache : IMultiTenantDatabaseConfigurationCache, IMultiTenantDatabaseConfigurationInvalidator
    {
        private readonly TimeSpan _cacheExpirationTime;
        private readonly IMemoryCache _configCache;
        private readonly ILogger<MultiTenantDatabaseConfigurationCache> _logger;

        public MultiTenantDatabaseConfigurationCache(ILogger<MultiTenantDatabaseConfigurationCache> logger, IOptionsMonitor<WebClientConfiguration> configuration)
        {
            _logger = logger;

            _configCache = new MemoryCache(new MemoryCacheOptions());
            // The configured duration is read once here and cast to a TimeSpan, so later changes
            // to the monitored option do not alter the expiry.
            _cacheExpirationTime = (TimeSpan)configuration.CurrentValue.DatabaseConfigurationReloadTimespan;
        }

        public bool TryGetValue(string tenantId, out TenantDatabaseConfiguration cachedConfig)
        {
            var cacheKey = CreateCacheKey(tenantId);

            if (_configCache.TryGetValue(cacheKey, out TenantDatabaseConfiguration config))
            {
                cachedConfig = config;
                return true;
            }

            cachedConfig = null;
            return false;
        }

        public void Set(string tenantId, TenantDatabaseConfiguration configToCache)
        {
            var cacheKey = CreateCacheKey(tenantId);

            _configCache.Set(cacheKey, configToCache, _cacheExpirationTime);
        }

        public void Invalidate(string tenantId)
        {
            var cacheKey = CreateCacheKey(tenantId);
            _configCache.Remove(cacheKey);
        }

        private static string CreateCacheKey(string tenantId)
        {
            // Example: tenant id "t1" gives the key "#TELLAVEL#TenantDatabaseConfig#t1".
            return $"#TELLAVEL#TenantDatabaseConfig#{tenantId}";
        }
    }
}
