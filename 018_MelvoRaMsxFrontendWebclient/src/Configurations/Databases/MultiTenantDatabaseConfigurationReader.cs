/*
 * Supplies each tenant's database configuration. On a cache miss it reads the tenant's connection
 * from the tenant service and stores the result in a shared cache under a tenant-specific key. A
 * read first checks the cache without locking and then repeats the check under a static lock
 * before loading, so concurrent requests for the same tenant load it only once. Invalidation takes
 * the same lock, and every role in a built configuration points at the one tenant connection.
 */
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Databases;

public class MultiTenantDatabaseConfigurationReader : IMultiTenantDatabaseConfigurationInvalidator
{
    private readonly IMultiTenantDatabaseConfigurationCache _configCache;
    private readonly ILogger<MultiTenantDatabaseConfigurationReader> _logger;
    private readonly ITenantReaderService _tenantService;
        
    /// <summary>
    /// Static, so it serialises loads and invalidations across all reader instances, not just
    /// within one.
    /// </summary>
    private static readonly object ReadLock = new();

    public MultiTenantDatabaseConfigurationReader(
        ILogger<MultiTenantDatabaseConfigurationReader> logger,
        IMultiTenantDatabaseConfigurationCache configCache,
        ITenantReaderService tenantService)
    {
        _logger = logger;
        _configCache = configCache;
        _tenantService = tenantService;
    }

    /// <summary>
    /// Holding the lock keeps an invalidation from interleaving with a load that has read the
    /// tenant but not yet stored it; the raw tenant id is what the cache's Invalidate receives.
    /// </summary>
    public void Invalidate(string tenantId)
    {
        lock (ReadLock)
        {
            _configCache.Invalidate(tenantId);
        }
    }
        
    public TenantDatabaseConfiguration GetDatabaseConfiguration(string tenantId)
    {
        var cacheId = CreateCacheId(tenantId);

        // Fast path without the lock for a tenant that is already cached.
        if (TryGetConfigFromCache(cacheId, out TenantDatabaseConfiguration cachedConfig))
        {
            LogCachedConfigUsedForTenant(tenantId);
            return cachedConfig;
        }
            
        lock (ReadLock)
        {
            // Second check inside the lock, because another thread may have loaded and cached the
            // same tenant while this one waited.
            if (TryGetConfigFromCache(cacheId, out TenantDatabaseConfiguration secondCachedConfig))
            {
                LogCachedConfigUsedForTenant(tenantId);
                return secondCachedConfig;
            }

            // If the tenant lookup throws, nothing is cached and the exception passes out of the
            // lock to the caller.
            TenantDatabaseConfiguration tenantDatabaseConfiguration =
                CreateTenantDatabaseConfig(ReadDatabaseConnectionFromConfig(tenantId));
                
            LogCacheConfigForTenant(tenantId);

            CacheConfig(cacheId, tenantDatabaseConfiguration);
            return tenantDatabaseConfiguration;
        }
    }

    private static TenantDatabaseConfiguration CreateTenantDatabaseConfig(Gemini.ToolConfiguration.DatabaseConnection conn)
    {
        // All eight connection properties share the same DatabaseConnection object.
        return new TenantDatabaseConfiguration
        {
            DatabaseConnectionStringUser = conn,
            DatabaseConnectionStringAdmin = conn,
            DatabaseConnectionStringReviewer = conn,
            DatabaseConnectionStringStatistics = conn,
            DatabaseConnectionStringUserlist = conn,
            DatabaseConnectionStringConfig = conn,
            DatabaseConnectionStringClerk = conn,
            DatabaseConnectionStringLicensing = conn
        };
    }

    private void CacheConfig(string cacheId, TenantDatabaseConfiguration tenantDatabaseConfiguration)
    {
        _configCache.Set(cacheId, tenantDatabaseConfiguration);
    }

    private Gemini.ToolConfiguration.DatabaseConnection ReadDatabaseConnectionFromConfig(string tenantId)
    {
        var tenant = _tenantService.GetTenant(tenantId, false, false);
        return tenant.Database.GetDatabaseConnection();
    }

    private bool TryGetConfigFromCache(string cacheId, out TenantDatabaseConfiguration cachedConfig)
    {
        return _configCache.TryGetValue(cacheId, out cachedConfig);
    }

    private void LogCacheConfigForTenant(string tenantId)
    {
        _logger.LogDebug("Cache database configuration for tenant '{TenantId}'", tenantId);
    }

    private void LogCachedConfigUsedForTenant(string tenantId)
    {
        _logger.LogDebug("Use Tenant Database configuration of tenant '{TenantId}' from cache ", tenantId);
    }

    private static string CreateCacheId(string tenantId)
    {
        // Prefixes the tenant id so that each tenant gets its own cache key; for example, tenant
        // "t1" becomes "#GBS#TenantDatabaseConfig#t1".
        return $"#GBS#TenantDatabaseConfig#{tenantId}";
    }
}
