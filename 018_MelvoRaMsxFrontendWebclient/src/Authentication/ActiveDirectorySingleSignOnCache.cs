/*
 * Keeps directory users in an in-memory cache owned by this object for Windows single sign-on, and
 * every read and write does nothing when the feature is disabled. Entries are written under a key
 * built from the user's AccountForestUniqueId or UniqueId and read under a key built from the
 * Windows identity's SID, so a read only hits when those strings match. Options are read once in
 * the constructor. Each entry has size 1, expires a fixed time after it is added and logs its
 * eviction.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Principal;

using MelvoRa.Msx.Frontend.Webclient.Diagnostics;

using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
	public class ActiveDirectorySingleSignOnCache : IActiveDirectorySingleSignOnCache
	{
		private const string UserCachePrefix = @"TELLAVEL#SSO-CACHE#MT#USER#";

		/// <summary>
		/// When the size limit is reached, MemoryCache compacts away this share of entries, which
		/// is 25 users with the default limit of 250.
		/// </summary>
		private const double CompactionPercentage = 0.1;

		private readonly TimeSpan _absoluteExpirationRelativeToNow;
		private readonly IMemoryCache _cache;
		private readonly ILogger<ActiveDirectorySingleSignOnCache> _logger;
		public ActiveDirectorySingleSignOnCache(
			ILogger<ActiveDirectorySingleSignOnCache> logger,
			IOptionsMonitor<ActiveDirectorySingleSignOnCacheOptions> options)
		{
			_logger = logger;
			// CurrentValue is read once, so later option changes do not reach Enabled, the expiry
			// or the limits of this instance.
			var cacheOptions = options.CurrentValue;
			Enabled = cacheOptions.Enabled;
			_absoluteExpirationRelativeToNow = cacheOptions.AbsoluteExpirationRelativeToNow;
			var memCacheOptions = new MemoryCacheOptions
			{
				SizeLimit = cacheOptions.SizeLimit,
				ExpirationScanFrequency = cacheOptions.ExpirationScanFrequency,
				CompactionPercentage = CompactionPercentage
			};
			// Each instance creates its own MemoryCache, so its entries are reachable only through
			// this object.
			_cache = new MemoryCache(memCacheOptions);
		}

		public bool Enabled { get; }

		public bool TryGetUser(WindowsIdentity windowsIdentity, out global::MelvoRa.Msx.Directory.User user)
		{
			var stopwatch = Stopwatch.GetTimestamp();

			try
			{
				if (!Enabled)
				{
					_logger.LogDebug("Can not get user from cache. Active Directory SSO Cache is disabled.");
					// The disabled path sets the out user to null, while on a miss TryGetValue has
					// already set it to default.
					user = null;
					return false;
				}

				var cacheKey = CreateUserCacheKey(windowsIdentity);
				if (_cache.TryGetValue(cacheKey, out user))
				{
					_logger.LogDebug("User '{WindowsIdentityName}' with key '{CacheKey}' found in cached.", windowsIdentity.Name, cacheKey);
					return true;
				}

				_logger.LogDebug("User '{WindowsIdentityName}' with key '{CacheKey}' not found in cached.", windowsIdentity.Name, cacheKey);
				return false;
			}
			finally
			{
				var endingTimestamp = Stopwatch.GetTimestamp();
				var elapsedTicks = endingTimestamp - stopwatch;
				var elapsedSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
				MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)elapsedSpan.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Stores the user and returns it, or returns the user untouched when the cache is
		/// disabled. Set replaces any entry under the same key, and the old entry's callback then
		/// fires with reason Replaced.
		/// </summary>
		public global::MelvoRa.Msx.Directory.User AddUser(global::MelvoRa.Msx.Directory.User user)
		{
			var stopwatch = Stopwatch.GetTimestamp();

			try
			{
				if (!Enabled)
				{
					_logger.LogDebug("User not added to cache. Active Directory SSO Cache is disabled.");
					return user;
				}

				var cacheKey = CreateUserCacheKey(user);

				var cacheOptions = new MemoryCacheEntryOptions
				{
					Size = 1,
					AbsoluteExpirationRelativeToNow = _absoluteExpirationRelativeToNow
				};
				cacheOptions.RegisterPostEvictionCallback(PostEvictionCallback);

				_logger.LogDebug("Caching user '{UserIdentifier}' with key '{CacheKey}'.", user.UniqueId, cacheKey);

				return _cache.Set(cacheKey, user, cacheOptions);
			}

			finally
			{
				var endingTimestamp = Stopwatch.GetTimestamp();
				var elapsedTicks = endingTimestamp - stopwatch;
				var elapsedSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
				MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)elapsedSpan.TotalMilliseconds);
			}
		}

		private void PostEvictionCallback(object key, object value, EvictionReason reason, object state)
		{
			_logger.LogDebug("Cached user '{CachedUserKey}' was evicted for {EvictedReason}.", key, reason);
		}

		private string CreateUserCacheKey(global::MelvoRa.Msx.Directory.User user)
		{
			// An AccountForestUniqueId that is null, empty or whitespace falls back to UniqueId.
			if (string.IsNullOrWhiteSpace(user.AccountForestUniqueId))
			{
				_logger.LogDebug("Use UniqueId for CacheKey.");
				return UserCachePrefix + user.UniqueId;
			}

			_logger.LogDebug("Use AccountForestUniqueId for CacheKey.");
			return UserCachePrefix + user.AccountForestUniqueId;
		}

		/// <summary>
		/// Uses the identity's SID string, so an identity without a SID produces the bare prefix as
		/// its key.
		/// </summary>
		private static string CreateUserCacheKey(WindowsIdentity windowsIdentity) => UserCachePrefix + windowsIdentity.User?.Value;
	}

	/// <summary>
	/// Holds settings for the SSO cache. SizeLimit counts users, because every entry is added with
	/// size 1, and PreloadCacheEnabled is read by the cache initializer.
	/// </summary>
	public class ActiveDirectorySingleSignOnCacheOptions
	{
		public bool Enabled { get; set; }

		public bool PreloadCacheEnabled { get; set; }

		public long SizeLimit { get; set; } = 250;

		/// <summary>
		/// If expired items should be automatically scanned and removed in an <see cref="System.Threading.Timer"/>.
		/// A CPU usage vs memory usage trade-off.
		/// </summary>
		public TimeSpan ExpirationScanFrequency { get; set; } = TimeSpan.FromMinutes(30);

		/// <summary>
		/// Gets or sets an absolute expiration date for the cache entry relative to now.
		/// </summary>
		public TimeSpan AbsoluteExpirationRelativeToNow { get; set; } = TimeSpan.FromHours(1);

		/// <summary>
		/// Default false, because the cache can be only the own SSO cache of the current server.
		/// </summary>
		public bool UseDistributedCache { get; set; } = false;
	}
}
