/*
 * Decides which directory initialization parameters a caller gets in a multi-tenant deployment.
 * Anonymous callers and Config, Master or Server tokens get one shared instance built from the
 * global directory configuration. Tenant callers get parameters built from their tenant record,
 * picked in the order AD, Azure, then LDIF, and kept in the per-request cache under a key made of
 * a fixed prefix plus the tenant id. Each public entry point reports its elapsed milliseconds to
 * MethodTimeLogger from a finally block, so timing is logged on exceptions too.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;

#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Directories;

/// <summary>
/// Factory for creating <see cref="DirectoryInitParameters"/> instances in a multi-tenant environment.
/// </summary>
public class MultiTenantDirectoryInitParametersFactory : IDirectoryInitParametersFactory
{
    private const string CacheIdBase = "WebClient.DirectoryInitParameters#Cache";
    private const string CurrentTenantCacheIdPrefix = "WebClient.DirectoryInitParameters#Cache/Tenant-";

    /// <summary>
    /// Static, so every factory instance and every request contends on the same lock. ByTenant's
    /// tenant path runs outside it because it neither reads the cache nor touches the shared
    /// instance.
    /// </summary>
    private static readonly object Lock = new();

    private readonly ICurrentUserService _currentUserService;
    private readonly DirectoryConfiguration _directoryConfiguration;
    private readonly ICurrentRequestCache _requestCache;
    private readonly IServiceProvider _serviceProvider;

    /// <summary>
    /// Created once under Lock, then returned to every caller for the life of the process. It
    /// reflects whichever configuration was passed on the first call.
    /// </summary>
    private static DirectoryInitParameters? _dynamicConfigInstance;

    /// <summary>
    /// Initializes a new instance of the <see cref="MultiTenantDirectoryInitParametersFactory"/> class.
    /// </summary>
    /// <param name="serviceProvider">The service provider used to resolve tenant information.</param>
    /// <param name="currentUserService">The service used to get the current user information.</param>
    /// <param name="directoryConfiguration">Provides access to the directory configuration.</param>
    /// <param name="requestCache">The cache for the current request.</param>
    public MultiTenantDirectoryInitParametersFactory(
        IServiceProvider serviceProvider,
        ICurrentUserService currentUserService,
        IOptionsMonitor<DirectoryConfiguration> directoryConfiguration,
        ICurrentRequestCache requestCache)
    {
        _serviceProvider = serviceProvider;
        _currentUserService = currentUserService;
        // CurrentValue is read once, so a configuration change after construction is not seen by
        // this instance.
        _directoryConfiguration = directoryConfiguration.CurrentValue;
        _requestCache = requestCache;
    }

    /// <inheritdoc/>
    public DirectoryInitParameters CreateInstance()
    {
        var stopwatch = Stopwatch.GetTimestamp();

        try
        {
            lock (Lock)
            {
                if (!_currentUserService.HasCurrentUser())
                {
                    return CreateFromDynConfigLocked(_directoryConfiguration);
                }

                // this is not caches, because singleton instance is different from instance per request. and logout needs to remove cached instance.
                var user = _currentUserService.GetCurrentUser();
                // HasFlag on the combined mask is true when the token type's bits lie inside
                // Config, Master or Server, so those users share the global configuration
                // instance.
                if ((TokenType.Config | TokenType.Master | TokenType.Server).HasFlag(user.TokenType))
                {
                    return CreateFromDynConfigLocked(_directoryConfiguration);
                }

                var cacheIdLocked = CreateCacheId(user.TenantId);
                if (_requestCache.LoadCacheItem(cacheIdLocked, out DirectoryInitParameters? cacheValue))
                {
                    return cacheValue!;
                }

                // tenant specific
                var connectionTenant = _serviceProvider.GetRequiredService<ITenantReaderService>().GetTenant(user.TenantId, true);  // this is cached by asp.net cache
                var dirTenant = CreateForTenantInternal(connectionTenant);
                // Stored regardless of AllowCaching, unlike in ByTenantId. A later CreateInstance
                // or ByTenantId in the same request for this tenant id therefore gets this
                // instance from the cache.
                _requestCache.StoreCacheItem(cacheIdLocked, dirTenant);
                return dirTenant;
            }
        }
        finally
        {
            var stop = Stopwatch.GetTimestamp();
            var elapsedTicks = stop - stopwatch;
            // Ticks are converted using the timer frequency. For example, 25,000 ticks at a
            // frequency of 10,000,000 give 2.5, which the cast truncates to 2 ms.
            MethodTimeLogger.Log(typeof(MultiTenantDirectoryInitParametersFactory).GetMethod("CreateInstance", Array.Empty<Type>())!, (long)(elapsedTicks * 1000.0 / Stopwatch.Frequency));
        }
    }

    public DirectoryInitParameters ByTenant(TNT.Tenant? tenant)
    {
        var stopwatch = Stopwatch.GetTimestamp();

        try
        {
            if (tenant == null)
            {
                // A null tenant means the master configuration. ForMaster logs its own timing, so
                // this path produces two log entries, one nested in the other.
                return ForMaster();
            }

            return CreateForTenantInternal(tenant);
        }
        finally
        {
            var stop = Stopwatch.GetTimestamp();
            var elapsedTicks = stop - stopwatch;
            MethodTimeLogger.Log(typeof(MultiTenantDirectoryInitParametersFactory).GetMethod("ByTenant", new Type[] { typeof(TNT.Tenant) })!, (long)(elapsedTicks * 1000.0 / Stopwatch.Frequency));
        }
    }

    public DirectoryInitParameters ByTenantId(string tenantId, TokenType tokenType)
    {
        var stopwatch = Stopwatch.GetTimestamp();

        try
        {
            lock (Lock)
            {
                // Same key shape as CreateCacheId, so entries are shared with CreateInstance for
                // the same tenant.
                var cacheIdLocked = CurrentTenantCacheIdPrefix + tenantId;
                if (_requestCache.LoadCacheItem(cacheIdLocked, out DirectoryInitParameters? cacheValue))
                {
                    return cacheValue!;
                }

                DirectoryInitParameters diTenant;

                // Config, Master and Server map to the shared configuration instance, and Tenant
                // loads the tenant record. Any other token type, such as Single, is rejected with
                // a server error.
                switch (tokenType)
                {
                    case TokenType.Master:
                    case TokenType.Config:
                    case TokenType.Server:
                        diTenant = CreateFromDynConfigLocked(_directoryConfiguration);
                        break;
                    case TokenType.Tenant:
                        var tenantConfig = _serviceProvider.GetRequiredService<ITenantReaderService>().GetTenant(tenantId, false);  // this is cached by asp.net cache
                        diTenant = CreateForTenantInternal(tenantConfig);
                        break;
                    default:
                        throw new ExceptionServerError($"Bad tenant type");
                }

                // Only instances that allow caching are stored. The tenant Azure parameters clear
                // AllowCaching when consent is used, so ByTenantId rebuilds those on every call.
                if (diTenant.AllowCaching)
                {
                    _requestCache.StoreCacheItem(cacheIdLocked, diTenant);
                }

                return diTenant;
            }
        }
        finally
        {
            var stop = Stopwatch.GetTimestamp();
            var elapsedTicks = stop - stopwatch;
            MethodTimeLogger.Log(typeof(MultiTenantDirectoryInitParametersFactory).GetMethod("ByTenantId", new Type[] { typeof(string), typeof(TokenType) })!, (long)(elapsedTicks * 1000.0 / Stopwatch.Frequency));
        }
    }

    public DirectoryInitParameters ForMaster()
    {
        var stopwatch = Stopwatch.GetTimestamp();

        try
        {
            lock (Lock)
            {
                return CreateFromDynConfigLocked(_directoryConfiguration);
            }
        }
        finally
        {
            var stop = Stopwatch.GetTimestamp();
            var elapsedTicks = stop - stopwatch;
            MethodTimeLogger.Log(typeof(MultiTenantDirectoryInitParametersFactory).GetMethod("ForMaster", Array.Empty<Type>())!, (long)(elapsedTicks * 1000.0 / Stopwatch.Frequency));
        }
    }

    private DirectoryInitParameters CreateForTenantInternal(TNT.Tenant tenant)
    {
        // AD takes precedence over Azure, and LDIF is used when neither is set. For example, a
        // tenant with both DirectoryAD and DirectoryAzure gets AD parameters.
        if (tenant.DirectoryAD != null)
        {
            return new DirectoryInitParametersTenant(tenant.Identifier, tenant.DirectoryAD, _directoryConfiguration.MefSearchPath);
        }

        if (tenant.DirectoryAzure != null)
        {
            // The consent app id and secret from the global Entra ID configuration are passed
            // along. The tenant constructor uses them in place of the tenant's own client
            // credentials when the connection uses consent.
            return new DirectoryInitParametersTenant(tenant.Identifier, tenant.DirectoryAzure, _directoryConfiguration.MefSearchPath, _directoryConfiguration.EntraIdConfiguration.ConsentAppId, _directoryConfiguration.EntraIdConfiguration.ConsentAppSecretKey);
        }

        return new DirectoryInitParametersTenant(tenant.Identifier, tenant.DirectoryLDIF, _directoryConfiguration.MefSearchPath);
    }

    /// <summary>
    /// Appends the tenant id to the fixed prefix; a null id yields the bare prefix, since string
    /// concatenation treats null as empty.
    /// </summary>
    private static string CreateCacheId(string? tenantId) => CurrentTenantCacheIdPrefix + tenantId;

    private static DirectoryInitParameters CreateFromDynConfigLocked(DirectoryConfiguration directoryConfiguration)
    {
        if (_dynamicConfigInstance == null)
        {
            // The fixed id string and the Master token type mark this as the global configuration
            // instance. Callers must hold Lock because the null check and the assignment are not
            // atomic.
            _dynamicConfigInstance = new DirectoryInitParametersDynConf(directoryConfiguration, "4D17CC4A-9E75-4DFE-82E6-9FB284155279", TokenType.Master);
        }
        return _dynamicConfigInstance;
    }
}
