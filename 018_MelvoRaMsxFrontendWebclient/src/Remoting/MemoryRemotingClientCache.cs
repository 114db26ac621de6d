/*
 * Caches remoting clients in the injected IMemoryCache under the caller's key plus a fixed prefix.
 * Each entry expires a configured timespan after it is written. One static semaphore admits a
 * single caller at a time across all instances, so lookups and writes through this class never
 * interleave. A hit returns the stored object itself, without cloning. Null clients are refused
 * before the semaphore is taken.
 */
using System;
using System.Threading;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Remoting;

public class MemoryRemotingClientCache : IRemotingClientCache
{
  private const string CachePrefix = "IQS-RemotingClientCache#";

  private readonly ILogger<MemoryRemotingClientCache> _logger;

  private readonly IMemoryCache _memoryCache;

  private readonly WebClientConfiguration _webClientConfiguration;

  public MemoryRemotingClientCache(ILogger<MemoryRemotingClientCache> logger, IMemoryCache memoryCache, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
  {
    _logger = logger;
    _memoryCache = memoryCache;
    // CurrentValue is read only once, here, so Set keeps using the reload timespan that was
    // current when this instance was built.
    _webClientConfiguration = webClientConfiguration.CurrentValue;
  }

  private static readonly SemaphoreSlim SemaphoreSlim = new SemaphoreSlim(1, 1);

  public bool TryGetClient(string key, out Client client)
  {
    try
    {
      SemaphoreSlim.Wait();
      string cacheKey = GenerateRemotingCacheKey(key);
      Client cachedClient;
      if (_memoryCache.TryGetValue<Client>(cacheKey, out cachedClient))
      {
        _logger.LogDebug("Client {Cachekey} is cached.", cacheKey);
        client = cachedClient;
        return true;
      }
      _logger.LogDebug("Client is not cached.");
      client = (Client) null;
      return false;
    }
    finally
    {
      SemaphoreSlim.Release();
    }
  }

  public void Set(string key, Client client)
  {
    if (client == null)
      throw new ArgumentNullException(nameof (client));
    try
    {
      SemaphoreSlim.Wait();
      string cacheKey = GenerateRemotingCacheKey(key);
      // The timespan is applied as an absolute expiration relative to now, so the entry lapses at
      // that time however often it is read.
      _memoryCache.Set<Client>(cacheKey, client, (TimeSpan) this._webClientConfiguration.DatabaseConfigurationReloadTimespan);
      _logger.LogDebug("Cached client '{Cachekey}' with expiration time {AbsoluteExpirationTime}.", cacheKey, this._webClientConfiguration.DatabaseConfigurationReloadTimespan);
    }
    finally
    {
      SemaphoreSlim.Release();
    }
  }

  /// <summary>
  /// For example, the key mx1##*##u1 becomes IQS-RemotingClientCache#mx1##*##u1.
  /// </summary>
  private static string GenerateRemotingCacheKey(string value) => "IQS-RemotingClientCache#" + value;
}
