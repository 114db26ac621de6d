/*
 * Caches Active Directory users resolved during Windows single sign-on in an IDistributedCache as
 * UTF-8 JSON, under keys made of a fixed prefix and an account identifier. AddUser keys a user by
 * AccountForestUniqueId, or by UniqueId when that is blank. Lookup keys by the Windows identity's
 * SID string, so a cached entry is only found when the stored id text equals that SID. The enabled
 * flag and entry lifetime are read from options once at construction. Each public call logs its
 * elapsed milliseconds through MethodTimeLogger.
 */
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Text;
using System.Text.Json;
using MethodTimeLogger = MelvoRa.Msx.Frontend.Webclient.Diagnostics.MethodTimeLogger;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public class DistributedActiveDirectorySingleSignOnCache : IActiveDirectorySingleSignOnCache
    {
        private const string UserCachePrefix = "TELLAVEL#SSO-CACHE#MT#USER#";

        private readonly ILogger<DistributedActiveDirectorySingleSignOnCache> _logger;
        private readonly IDistributedCache _cache;
        private readonly DistributedCacheEntryOptions _cacheEntryOptions;

        public DistributedActiveDirectorySingleSignOnCache(ILogger<DistributedActiveDirectorySingleSignOnCache> logger, IOptionsMonitor<ActiveDirectorySingleSignOnCacheOptions> options, IDistributedCache cache)
        {
            _logger = logger;
            _cache = cache;

            var currentOptions = options.CurrentValue;

            Enabled = currentOptions.Enabled;

            // Each Set call gets an absolute lifetime counted from the moment it writes, so
            // re-adding a user restarts its expiry.
            _cacheEntryOptions = new DistributedCacheEntryOptions
            {
                AbsoluteExpirationRelativeToNow = currentOptions.AbsoluteExpirationRelativeToNow
            };
        }

        public bool Enabled { get; }

        public bool TryGetUser(WindowsIdentity windowsIdentity, out Directory.User user)
        {
            var stopwatch = Stopwatch.GetTimestamp();

            try
            {
                if (!Enabled)
                {
                    _logger.LogDebug("Can not get user from cache. Active Directory SSO Cache is disabled.");

                    user = null;

                    return false;
                }

                var cacheKey = CreateUserCacheKey(windowsIdentity);

                var json = _cache.Get(cacheKey);
                if (json == null)
                {
                    _logger.LogDebug("User '{WindowsIdentityName}' with key '{CacheKey}'  not in cache.", windowsIdentity.Name, cacheKey);

                    user = null;

                    return false;
                }

                _logger.LogDebug("User '{WindowsIdentityName}' with key '{CacheKey}' found in cache.", windowsIdentity.Name, cacheKey);

                var jsonString = Encoding.UTF8.GetString(json);

                // Invalid JSON makes Deserialize throw; the exception leaves the method after the
                // finally block has logged the timing.
                user = JsonSerializer.Deserialize<Directory.User>(jsonString);

                return true;
            }
            finally
            {
                var end = Stopwatch.GetTimestamp();
                var elapsedTicks = end - stopwatch;
                // Stopwatch timestamps are converted to TimeSpan ticks by the helper's factor. For
                // example, if that factor were 1.0 and 25,000 units elapsed, the duration is 2.5
                // ms, and the long cast below logs 2.
                var stopwatchElapsedDuration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));

                // GetMethod is given the out parameter as a by-ref User type so that it resolves
                // this exact signature for the log entry.
                MethodTimeLogger.Log(typeof(DistributedActiveDirectorySingleSignOnCache).GetMethod(nameof(TryGetUser), new System.Type[] { typeof(WindowsIdentity), typeof(Directory.User).MakeByRefType() }), (long)stopwatchElapsedDuration.TotalMilliseconds);
            }
        }

        public Directory.User AddUser(Directory.User user)
        {
            var stopwatch = Stopwatch.GetTimestamp();

            try
            {
                if (!Enabled)
                {
                    _logger.LogDebug("User not added to cache. Active Directory SSO Cache is disabled.");

                    // When the cache is disabled the user is returned unchanged and nothing is
                    // written, so callers can use the return value either way.
                    return user;
                }

                var cacheKey = CreateUserCacheKey(user);

                _logger.LogDebug("Caching user '{UserIdentifier}' with key '{CacheKey}'.", user.UniqueId, cacheKey);

                var json = JsonSerializer.Serialize(user);

                var jsonBytes = Encoding.UTF8.GetBytes(json);

                _cache.Set(cacheKey, jsonBytes, _cacheEntryOptions);

                return user;
            }
            finally
            {
                var end = Stopwatch.GetTimestamp();
                var elapsedTicks = end - stopwatch;
                var stopwatchElapsedDuration = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));

                MethodTimeLogger.Log(typeof(DistributedActiveDirectorySingleSignOnCache).GetMethod(nameof(AddUser), new System.Type[] { typeof(Directory.User) }), (long)stopwatchElapsedDuration.TotalMilliseconds);
            }
        }

        private string CreateUserCacheKey(Directory.User user)
        {
            // A blank or whitespace-only forest id counts as missing, so UniqueId is used instead.
            if (string.IsNullOrWhiteSpace(user.AccountForestUniqueId))
            {
                _logger.LogDebug("Use UniqueId for CacheKey.");

                return UserCachePrefix + user.UniqueId;
            }

            _logger.LogDebug("Use AccountForestUniqueId for CacheKey.");

            return UserCachePrefix + user.AccountForestUniqueId;
        }

        private static string CreateUserCacheKey(WindowsIdentity windowsIdentity)
        {
            // If the identity has no SID, User is null and the key is just the bare prefix.
            return UserCachePrefix + windowsIdentity.User?.Value;
        }


    }
}
