using MelvoRa.Gemini;
using static MelvoRa.Gemini.ObjectAccess.SellenorDBIdManagerClassID;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ObjAccess;
using static ObjAccess.Root;
using System;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MethodTimer;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// This class encapsulates the synchronization of security contexts between the singleton security context
    /// and this service (or more precise: the database which is synchronized to the files). This is done by always
    /// creating a new database when accessing the security context. New information for the object access data is written to this database,
    /// so at the end of a service call, we can simply save the data from this database into the singleton security context.
    /// This also refreshes the object access data cache.
    /// Another reason for always creating a new database: all data is read from the database completely. Thus, the security context always needs to be write locked.
    /// When using a new database context in each request, we keep the read lock as short as possible.
    /// </summary>
    public class SecurityContextManager : ISecurityContextManager
    {
        private readonly ILogger<SecurityContextManager> _logger;
        private readonly ICurrentRequestCache _requestCache;
        private readonly ISecurityContextFactory _securityContextFactory;
        private readonly WebClientConfiguration _webClientConfiguration;

        public SecurityContextManager(ILogger<SecurityContextManager> logger, IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            ISecurityContextFactory securityContextFactory,ICurrentRequestCache requestCache)
        {
            _logger = logger;
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _securityContextFactory = securityContextFactory;
            _requestCache = requestCache;
        }

        /// <summary>
        /// Read-only contexts are shared within the request through the request cache and are never
        /// write locked.
        /// </summary>
        public ISecurityContext GetSecurityContextReadOnly(User user)
        {
            return GetSecurityContextReadOnly(user.TenantId, user.TokenType);
        }

        public ISecurityContext GetSecurityContextReadOnly(string tenantId, TokenType type)
        {
            // Use caching for the same database context during request (scope), since creating the security context
            // is a bit expensive
            var cacheId = SecurityContextHelper.CreateCacheId(tenantId);
            var identifierStr = tenantId == null ? string.Empty : " for identifier '" + tenantId + "'";
            var sw = Stopwatch.StartNew();

            // A cached context is reused with an extra reference, so every caller must release its
            // reference when done.
            if (_requestCache.LoadCacheItem(cacheId, out SecurityContext securityContext) && securityContext != null)
            {
                _logger.LogDebug("Reusing cached security context{IdentifierStr} ({TimeElapsed}).", identifierStr, sw.Elapsed);
                securityContext.AddReference();
                return securityContext;
            }

            var res = type switch
            {
                TokenType.Config => _securityContextFactory.CreateForConfig(false, tenantId),
                TokenType.Server => _securityContextFactory.CreateForServer(false, tenantId),
                TokenType.Single => _securityContextFactory.CreateForSingleTenant(false),
                TokenType.Master => _securityContextFactory.CreateForMaster(false),
                TokenType.Tenant => _securityContextFactory.CreateForTenant(false, tenantId, true),
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };
            res.Load();

            // Stored under the same key as locked contexts, so a later read in the same request
            // sees the locked one.
            _requestCache.StoreCacheItem(cacheId, res);
            _logger.LogDebug("Caching security context{IdentifierStr} ({TimeElapsed}).", identifierStr, sw.Elapsed);
            return res;
        }

        public ISecurityContext GetSecurityContextKeepLock(User user)
        {
            return GetSecurityContextKeepLock(user.TenantId, user.TokenType);
        }

        [Time]
        public ISecurityContext GetSecurityContextKeepLock(string tenantId, TokenType type)
        {
            var cacheId = SecurityContextHelper.CreateCacheId(tenantId);
            var sw = Stopwatch.StartNew();

            var res = type switch
            {
                TokenType.Config => _securityContextFactory.CreateForConfig(true, tenantId),
                TokenType.Server => _securityContextFactory.CreateForServer(true, tenantId),
                TokenType.Single => _securityContextFactory.CreateForSingleTenant(true),
                TokenType.Master => _securityContextFactory.CreateForMaster(true),
                TokenType.Tenant => _securityContextFactory.CreateForTenant(true, tenantId, false),
                _ => throw new ArgumentOutOfRangeException(nameof(type), type, null)
            };

            res.Load();

            _requestCache.StoreCacheItem(cacheId, res);
            if (tenantId == null)
            {
                _logger.LogDebug("Caching security context to save it later ({SecurityContextLoadTime}).", sw.Elapsed);
            }
            else
            {
                _logger.LogDebug("Caching security context to save it later for identifier '{TenantId}' ({SecurityContextLoadTime}).", tenantId, sw.Elapsed);
            }

            return res;
        }

        [Time]
        public void SecurityContextAutomaticUpdate()
        {
            // Read-only mode and the opt-out flag both end the update before any database access.
            if (_webClientConfiguration.ReadOnly)
            {
                _logger.LogWarning("Security context cannot be updated in read only mode.");
                return;
            }
            if (_webClientConfiguration.DoNotUpdateSecurityContext)
            {
                _logger.LogWarning("Security context will not be updated automatically.");
                return;
            }
            // Failures are only logged so a broken update does not stop the caller.
            try
            {
                using var newSecurityContext = CreateSecurityContextForAutoUpdate();
                // Nothing is created when no roles exist yet; Exists opens its own connection and
                // rolls back.
                if (newSecurityContext.Exists)
                {
                    newSecurityContext.Load();
                    // Cleanup runs before the update, and both finish before a single Save commits
                    // them.
                    newSecurityContext.AutomaticCleanup();
                    newSecurityContext.AutomaticUpdate();
                    newSecurityContext.Save(true);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Could not update SecurityContext.");
            }
        }

        private ISecurityContext CreateSecurityContextForAutoUpdate()
        {
            // Multi-tenant setups update the master context; single-tenant setups update the
            // single tenant context.
            return _webClientConfiguration.MultiTenant
                ? _securityContextFactory.CreateForMaster(true)
                : _securityContextFactory.CreateForSingleTenant(true);
        }
    }

    internal sealed class SecurityContextReadOnlyException : ExceptionForbidden
    {
        public SecurityContextReadOnlyException() : base("READONLY", "Saving security context is not allowed.")
        {
        }
    }
}
