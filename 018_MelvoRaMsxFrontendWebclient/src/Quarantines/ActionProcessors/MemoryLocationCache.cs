/*
 * Caches file system locations in an in-memory cache, loading them by numeric ID through a
 * read-only transaction context. Each entry expires after the configured reload timespan.
 * PreloadLocationsIfNeeded fetches every key not yet cached in one batched query, and
 * GetOrLoadLocation serves one key from the cache or loads and stores it on a miss. Cache keys
 * carry a fixed prefix; in multi-tenant mode they also carry an ID generated from the current
 * tenant and the location ID, so each tenant gets its own entries.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TC;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    public class MemoryLocationCache : ILocationCache
    {
        /// <summary>
        /// This lock is static with a single slot, so every instance of this class queues on it. It
        /// is not reentrant: code holding it must not call IsCached or GetOrLoadLocation, or it
        /// will wait on itself.
        /// </summary>
        private static readonly SemaphoreSlim Semaphore = new SemaphoreSlim(1, 1);
        private readonly IMemoryCache _cache;
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ICurrentTenantService _currentTenantService;
        private readonly ITransactionFactory _transactionFactory;

        public MemoryLocationCache(ILogger<MemoryLocationCache> logger, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, ICurrentTenantService currentTenantService, ITransactionFactory transactionFactory, ITenantIdGenerator tenantIdGenerator, IMemoryCache cache)
        {
            _logger = logger;
            // The configuration is read once here, so later configuration changes do not reach an
            // existing instance.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _currentTenantService = currentTenantService;
            _transactionFactory = transactionFactory;
            _tenantIdGenerator = tenantIdGenerator;
            _cache = cache;
        }

        public void PreloadLocationsIfNeeded(IEnumerable<string> locationKeys)
        {
            var sellenorDbSelector = new SellenorDBSelector();
            // Each key is checked for a cache entry and then parsed with long.Parse, so a
            // non-numeric key throws FormatException. Each remaining key becomes an ID filter
            // node. For example, keys "5" and "7" with 5 already cached leave one node, for 7.
            var nodes = locationKeys.Where(key => !IsCached(key)).Select(long.Parse).Select(x => F(SellenorDBEntity.MemberSchema.ID, x)).ToList();
            // Empty input, or input where every key is already cached, returns here without
            // running a query.
            if (nodes.Count == 0)
            {
                return;
            }

            sellenorDbSelector.AddNodes(nodes);
            _transactionFactory.CreateReadonlyContextTC(Resolve).LoadEntities(out SellenorDBCollection<FileSystemLocation> locations, sellenorDbSelector);

            foreach (var location in locations)
            {
                var key = CreateKey(location.ObjectID);

                try
                {
                    // The lock is taken per entry rather than around the loop, so other callers
                    // can interleave between stores.
                    Semaphore.Wait();

                    // This Set overload makes the entry expire the given timespan after it is
                    // stored.
                    _cache.Set(key, location, (TimeSpan)_webClientConfiguration.DatabaseConfigurationReloadTimespan);
                    _logger.LogDebug("Cached location '{CachedLocation}' with expiration time {AbsoluteExpirationTime}.", location.DisplayName, _webClientConfiguration.DatabaseConfigurationReloadTimespan);
                }
                finally
                {
                    Semaphore.Release();
                }
            }
        }
        public FileSystemLocation GetOrLoadLocation(string locationKey)
        {
            try
            {
                // The cache check and the database load both run inside the lock. A miss therefore
                // holds up other callers during the load, and two concurrent misses for the same
                // key load it only once.
                Semaphore.Wait();

                var key = CreateKey(locationKey);

                if (_cache.TryGetValue(key,out FileSystemLocation cachedLocation))
                {
                    _logger.LogDebug("Location '{LocationKey}' is in cache.", locationKey);
                    return cachedLocation;
                }

                _logger.LogDebug("Location '{LocationKey}' not in cache. Load from configuration.", locationKey);

                var context = _transactionFactory.CreateReadonlyContextTC(Resolve);
                var directory = long.Parse(locationKey);
                context.LoadEntityByID(out FileSystemLocation location, directory);
                _cache.Set(key, location, (TimeSpan)_webClientConfiguration.DatabaseConfigurationReloadTimespan);
                _logger.LogDebug("Cached location '{CachedLocation}' with expiration time {AbsoluteExpirationTime}.", location.DisplayName, _webClientConfiguration.DatabaseConfigurationReloadTimespan);

                return location;
            }
            finally
            {
                Semaphore.Release();
            }
        }

        private bool IsCached(string locationKey)
        {
            try
            {
                Semaphore.Wait();
                var key = CreateKey(locationKey);
                return _cache.TryGetValue(key, out _);
            }
            finally
            {
                Semaphore.Release();
            }
        }

        private string CreateKey(string locationKey)
        {
            // Parsing and reformatting normalizes the key, so "007" and "7" map to the same cache
            // entry.
            var gemini = long.Parse(locationKey);

            return CreateKey(gemini);
        }

        private string CreateKey(long gemini)
        {
            // With a single tenant, location 42 is stored under "IQS-LocationCache#42".
            if (!_webClientConfiguration.MultiTenant)
            {
                return $"{CachePrefix}{gemini}";
            }

            var tenant = _currentTenantService.GetTenant();
            var tenantId = _tenantIdGenerator.GenerateId(tenant, gemini);
            return CachePrefix + tenantId;
        }

        /// <summary>
        /// This asks loads of LocationBase entities to also add the DBConnection schema as a
        /// referenced schema. It is used for both the batched and the single-location load.
        /// </summary>
        private static ReferenceResolving Resolve { get; } = new ReferenceResolving()
        {
            ReferencedSchemataToAdd =
            {
                [LocationBase.ClassSchema] = new[] { DBConnection.ClassSchema }
            }
        };

        private const string CachePrefix = "IQS-LocationCache#";
        private readonly ILogger<MemoryLocationCache> _logger;
        private readonly ITenantIdGenerator _tenantIdGenerator;
    }
}
