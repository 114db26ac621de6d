/*
 * Turns an application user into accessor records by looking up the user and its groups in the
 * directory and, on most paths, matching them against the security context database. The log
 * records how long each public method took. Every path picks the directory from the user's owner
 * through the init-parameters factory and fetches the directory user and its groups by UniqueId.
 * It then either returns those raw items or turns them into an OR filter on DirectoryIdentifier
 * against a read-only security context. GetAccessors puts the request cache in front of this:
 * first a stored accessor list, then a stored id list, then the uncached lookup. The result is
 * stored back under the accessor key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using ObjAccess;
using static ObjAccess.Root;

using Microsoft.Extensions.Logging;
using MethodTimeLogger = MelvoRa.Msx.Frontend.Webclient.Diagnostics.MethodTimeLogger;


namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
	public class AccessorsManager : IAccessorsManager
	{
		/// <summary>
		/// The cache keys are a prefix plus the user's UniqueId, so user 'abc' maps to
		/// '…Cache/Accessors-abc' for the accessor list and '…Cache/AccessorIds-abc' for the id
		/// array.
		/// </summary>
		private const string CacheIdBase = @"WebClient.Authentication.AuthServices#Cache";

		private const string AccessorsCacheIdPrefix = $@"{CacheIdBase}/Accessors-";
		private const string AccessorIdsCacheIdPrefix = $@"{CacheIdBase}/AccessorIds-";

		private readonly ILogger<AccessorsManager> _logger;
		private readonly ICurrentUserService _currentUserService;
		private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
		private readonly IDirectoryServicesManager _directoryServicesManager;
		private readonly ICurrentRequestCache _requestCache;
		private readonly ISecurityContextManager _securityContextManager;
		private readonly IAccessDirectoryFactory _accessDirectoryFactory;


		public AccessorsManager(
			ILogger<AccessorsManager> logger
			, ICurrentUserService currentUserService
			, ISecurityContextManager securityContextManager
			, IDirectoryInitParametersFactory directoryInitParametersFactory
			, IDirectoryServicesManager directoryServicesManager
			, ICurrentRequestCache requestCache
			, IAccessDirectoryFactory accessDirectoryFactory
		)
		{
			_logger = logger;
			_currentUserService = currentUserService;
			_securityContextManager = securityContextManager;
			_directoryInitParametersFactory = directoryInitParametersFactory;
			_directoryServicesManager = directoryServicesManager;
			_requestCache = requestCache;
			_accessDirectoryFactory = accessDirectoryFactory;
		}


		/// <summary>
		/// Returns the directory's own user and group items without checking them against the
		/// security context, so items with no database record are still included. A null user falls
		/// back to the current user.
		/// </summary>
		public IList<DirectoryItem> GetDirectoryAccessors(User user = null)
		{
			// The timestamp is taken before the try, so the finally block logs the elapsed time
			// even when the lookup throws. The cast to long drops fractions, so 2.9 ms is logged
			// as 2.
			var stopwatch = Stopwatch.GetTimestamp();

			try
			{
				user ??= _currentUserService.GetCurrentUser();

				var accesors = new SellenorDBCollection<DirectoryItem>();

				// The directory is chosen by the user's OwnerId and OwnerType, not by any tenant
				// passed in, and every lookup method here does the same.
				var directoryInitParameters = _directoryInitParametersFactory.ByTenantId(user.OwnerId, user.OwnerType);

				var accessDirectory = _accessDirectoryFactory.GetDirectory(directoryInitParameters);
				var additionalParameters = _directoryServicesManager.GetAdditionalParameters(user);

				// A missing directory user is skipped rather than treated as an error, so the
				// result may hold only groups.
				var directoryUser = accessDirectory.GetUserByIdentifier(user.UniqueId, additionalParameters);
				if (directoryUser != null)
				{
					accesors.Add(directoryUser);
				}

				var groups = accessDirectory.GetGroupsByUserIdentifier(user.UniqueId, additionalParameters);
				accesors.Add(groups);

				return accesors;
			}
			finally
			{
				var endingTimestamp = Stopwatch.GetTimestamp();
				var elapsedTicks = endingTimestamp - stopwatch;
				// The raw timestamp difference is scaled by TimestampToTicks into TimeSpan ticks
				// before it is turned into milliseconds.
				var elapsedSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
				MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)elapsedSpan.TotalMilliseconds);
			}
		}


		/// <summary>
		/// Tries three sources in order: a cached accessor list, a cached array of accessor
		/// database ids, and finally GetAccessorsNoCache. Whichever source supplies the result, it
		/// is then stored under the accessor key, so a later call with the same cache returns at
		/// the first check.
		/// </summary>
		public IList<DirectoryItem> GetAccessors(User user)
		{
			var stopwatch = Stopwatch.GetTimestamp();

			try
			{
				var accessoriesCacheId = $@"{AccessorsCacheIdPrefix}{user.UniqueId}";

				// A hit returns at once and skips the store at the end.
				if (_requestCache.LoadCacheItem(accessoriesCacheId, out IList<DirectoryItem> loadedAccessors))
				{
					return loadedAccessors;
				}

				// An id array stored as null falls through to the directory lookup, as does a
				// miss.
				if (_requestCache.LoadCacheItem(GetAccessorIdsCacheId(user), out long[] accessorIds) && accessorIds is not null)
				{
					// The ids become one OR filter on the ID column, so ids 4 and 9 give ID=4 OR
					// ID=9. An empty array produces a selector with no nodes.
					var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
					foreach (var accessorId in accessorIds)
					{
						selector.AddNode(SellenorDBFilter.F(DirectoryItem.MemberSchema.ID, accessorId));
					}

					// This overload opens the read-only context for the user, unlike
					// GetAccessorsByDirectoryItems, which takes an explicit tenant and token type.
					// The context is disposed at the end of this block.
					using var sc = _securityContextManager.GetSecurityContextReadOnly(user);
					sc.LoadDirectoryItems(out SellenorDBCollection<DirectoryItem> accessors, selector);
					loadedAccessors = accessors;
				}
				else
				{
					loadedAccessors = GetAccessorsNoCache(user);
				}

				// The key is rebuilt from the same prefix and UniqueId, so it equals
				// accessoriesCacheId.
				_requestCache.StoreCacheItem($@"{AccessorsCacheIdPrefix}{user.UniqueId}", loadedAccessors);
				return loadedAccessors;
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
		/// Performs the same directory lookup as GetDirectoryAccessors, logs each found item at
		/// debug level and resolves the items against the security context of the user's own
		/// TenantId and TokenType. It neither reads nor writes the request cache.
		/// </summary>
		public IList<DirectoryItem> GetAccessorsNoCache(User user)
		{
			var stopwatch = Stopwatch.GetTimestamp();

			try
			{
				_logger.LogDebug("Get accessors without cache for user '{UserDisplayName}' ('{UserUniqueId}')", user.DisplayName, user.UniqueId);
				var accesors = new SellenorDBCollection<DirectoryItem>();

				var directoryInitParameters = _directoryInitParametersFactory.ByTenantId(user.OwnerId, user.OwnerType);

				var accessDirectory = _accessDirectoryFactory.GetDirectory(directoryInitParameters);
				var additionalParameters = _directoryServicesManager.GetAdditionalParameters(user);

				var directoryUser = accessDirectory.GetUserByIdentifier(user.UniqueId, additionalParameters);
				if (directoryUser != null)
				{
					_logger.LogDebug("User found '{UserDisplayName}' ('{UserIdentifier}')", directoryUser.DisplayName, directoryUser.DirectoryIdentifier);
					accesors.Add(directoryUser);
				}

				var groups = accessDirectory.GetGroupsByUserIdentifier(user.UniqueId, additionalParameters);
				foreach (var dirGroup in groups)
				{
					_logger.LogDebug("Group found '{GroupDisplayName}' ('{GroupIdentifier}')", dirGroup.DisplayName, dirGroup.DirectoryIdentifier);
				}
				accesors.Add(groups);

				return GetAccessorsByDirectoryItems(accesors, user.TenantId, user.TokenType);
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
		/// Uses the same directory lookup, but matches the user's items in the security context of
		/// the given tenantId with TokenType.Tenant, so the groups are checked against another
		/// tenant's records.
		/// </summary>
		public IList<DirectoryItem> GetAccessorsNoCacheForOtherTenant(User user, string tenantId)
		{
			var stopwatch = Stopwatch.GetTimestamp();

			try
			{

				var accesors = new SellenorDBCollection<DirectoryItem>();

				var directoryInitParameters = _directoryInitParametersFactory.ByTenantId(user.OwnerId, user.OwnerType);

				var accessDirectory = _accessDirectoryFactory.GetDirectory(directoryInitParameters);
				var additionalParameters = _directoryServicesManager.GetAdditionalParameters(user);

				var directoryUser = accessDirectory.GetUserByIdentifier(user.UniqueId, additionalParameters);
				if (directoryUser != null)
				{
					accesors.Add(directoryUser);
				}

				var groups = accessDirectory.GetGroupsByUserIdentifier(user.UniqueId, additionalParameters);

				accesors.Add(groups);

				return GetAccessorsByDirectoryItems(accesors, tenantId, TokenType.Tenant);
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
		/// Resolves the same directory items in the security context of a configuration id, opened
		/// with TokenType.Config.
		/// </summary>
		public IList<DirectoryItem> GetAccessorsNoCacheForMasterConfig(User user, string configId)
		{
			var stopwatch = Stopwatch.GetTimestamp();

			try
			{

				var accesors = new SellenorDBCollection<DirectoryItem>();

				var directoryInitParameters = _directoryInitParametersFactory.ByTenantId(user.OwnerId, user.OwnerType);

				var accessDirectory = _accessDirectoryFactory.GetDirectory(directoryInitParameters);
				var additionalParameters = _directoryServicesManager.GetAdditionalParameters(user);

				var directoryUser = accessDirectory.GetUserByIdentifier(user.UniqueId, additionalParameters);
				if (directoryUser != null)
				{
					accesors.Add(directoryUser);
				}

				var groups = accessDirectory.GetGroupsByUserIdentifier(user.UniqueId, additionalParameters);

				accesors.Add(groups);

				return GetAccessorsByDirectoryItems(accesors, configId, TokenType.Config);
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
		/// Matches like the config variant, but opens the context with TokenType.Server, so the
		/// same configId is resolved in the server's context.
		/// </summary>
		public IList<DirectoryItem> GetAccessorsNoCacheForServer(User user, string configId)
		{
			var stopwatch = Stopwatch.GetTimestamp();

			try
			{

				var accesors = new SellenorDBCollection<DirectoryItem>();

				var directoryInitParameters = _directoryInitParametersFactory.ByTenantId(user.OwnerId, user.OwnerType);

				var accessDirectory = _accessDirectoryFactory.GetDirectory(directoryInitParameters);
				var additionalParameters = _directoryServicesManager.GetAdditionalParameters(user);

				var directoryUser = accessDirectory.GetUserByIdentifier(user.UniqueId, additionalParameters);
				if (directoryUser != null)
				{
					accesors.Add(directoryUser);
				}

				var groups = accessDirectory.GetGroupsByUserIdentifier(user.UniqueId, additionalParameters);

				accesors.Add(groups);

				return GetAccessorsByDirectoryItems(accesors, configId, TokenType.Server);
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
		/// Maps directory items to stored accessor records by DirectoryIdentifier. The result holds
		/// whatever the security context returns for that filter, so its count need not equal
		/// accs.Count.
		/// </summary>
		private IList<DirectoryItem> GetAccessorsByDirectoryItems(ICollection<DirectoryItem> accs, string tenantId, TokenType tokenType)
		{
			// no filter with empty accs
			if (accs.Count == 0)
			{
				_logger.LogDebug("No Accessors. Nothing to load from SecurityContext");
				// A new empty collection is returned rather than null, so callers can iterate the
				// result without a check.
				return new SellenorDBCollection<DirectoryItem>();
			}

			// build filter with all accs given by the groups and the user
			var filter = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
			foreach (var acc in accs)
			{
				// Each item adds one equality node, and duplicate identifiers only add redundant
				// OR branches without changing the match.
				filter.AddNode(SellenorDBFilter.F(DirectoryItem.MemberSchema.DirectoryIdentifier, acc.DirectoryIdentifier));
			}


			// load them from database
			using var sc = _securityContextManager.GetSecurityContextReadOnly(tenantId,tokenType);
			// The context is disposed when the method returns, after the items have been loaded
			// into the out collection.
			sc.LoadDirectoryItems(out SellenorDBCollection<DirectoryItem> accessors, filter);
			_logger.LogDebug("Loaded {ItemsLoaded} items from SecurityContext by DirectoryIdentifier.", accessors.Count);
			return accessors;
		}

		/// <summary>
		/// Builds the id-list key, while the accessor-list key is built inline in GetAccessors.
		/// </summary>
		private static string GetAccessorIdsCacheId(User user) => AccessorIdsCacheIdPrefix + user.UniqueId;

	}
}
