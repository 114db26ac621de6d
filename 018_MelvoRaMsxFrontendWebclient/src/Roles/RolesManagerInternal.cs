/*
 * Finds the roles a directory user holds and caches them per request. GetByLogin and
 * GetByIdentifier look the user up in the directory and collect it together with its groups. Those
 * items are reloaded by directory identifier through a read-only security context, and
 * GetRolesForAccessors merges the Roles of each returned group and user. GetForUser starts from a
 * known User and tries the per-request roles cache, then cached role IDs, then the accessors
 * manager, storing the result under the user's roles key. Each public method logs its elapsed time
 * from a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Logging;
using ObjAccess;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using MethodTimeLogger = MelvoRa.Msx.Frontend.Webclient.Diagnostics.MethodTimeLogger;

namespace MelvoRa.Msx.Frontend.Webclient.Roles;

public class RolesManagerInternal : IRolesManagerInternal
{
  private const string CacheIdBase = "WebClient.Authentication.AuthServices#Cache";

  /// <summary>
  /// Cache ids are these prefixes followed by User.UniqueId. For example, a user whose UniqueId is
  /// 42 has its roles cached under this prefix followed by 42.
  /// </summary>
  private const string RolesCacheIdPrefix = "WebClient.Authentication.AuthServices#Cache/Roles-";

  private const string RoleIdsCacheIdPrefix = "WebClient.Authentication.AuthServices#Cache/RoleIds-";

  private readonly ISessionDataEncyptor _sessionDataEncryptor;

  private readonly ISecurityContextManager _securityContextManager;

  private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;

  private readonly IDirectoryServicesManager _directoryServicesManager;

  private readonly IAccessorsManager _accessorsManager;

  private readonly ICurrentRequestCache _requestCache;

  private readonly ILogger<RolesManagerInternal> _logger;

  private readonly ICurrentUserService _currentUserService;

  public RolesManagerInternal(
    ILogger<RolesManagerInternal> logger,
    ICurrentUserService currentUserService,
    ISessionDataEncyptor sessionDataEncryptor,
    ISecurityContextManager securityContextManager,
    IDirectoryInitParametersFactory directoryInitParametersFactory,
    IDirectoryServicesManager directoryServicesManager,
    IAccessorsManager accessorsManager,
    ICurrentRequestCache requestCache)
  {
    _logger = logger;
    _currentUserService = currentUserService;
    _sessionDataEncryptor = sessionDataEncryptor;
    _securityContextManager = securityContextManager;
    _directoryInitParametersFactory = directoryInitParametersFactory;
    _directoryServicesManager = directoryServicesManager;
    _accessorsManager = accessorsManager;
    _requestCache = requestCache;
  }

  /// <summary>
  /// Looks the user up by login in a directory built from fresh init parameters; an unknown login
  /// raises ExceptionNotFound. The security lookup uses the tenant and token type of the user that
  /// was found, not those of the signed-in user.
  /// </summary>
  public IEnumerable<Role> GetByLogin(string userLoginName)
  {
    var timestamp = Stopwatch.GetTimestamp();

    try
    {
      // The collection holds the user first and then its groups, so roles assigned directly to the
      // user count as well as group roles.
      SellenorDBCollection<DirectoryItem> sellenorDBCollection = new SellenorDBCollection<DirectoryItem>();
      DirectoryInitParameters directoryInitParameters = this._directoryInitParametersFactory.CreateInstance();
      IAccessDirectory resp = DirectoryServices.GetDirectory((IDirectoryInitParameters) directoryInitParameters);
      IAdditionalParameters additionalParameters = this._directoryServicesManager.GetAdditionalParameters();
      DirectoryUser userByLogin = resp.GetUserByLogin(userLoginName, additionalParameters);
      if (userByLogin == null)
        throw new ExceptionNotFound(nameof (RolesManagerInternal), "User with login '" + userLoginName + "' was not found");
      // This wrapper is used here only to supply TenantId and TokenType for the security lookup.
      User user = new User(new MelvoRa.Msx.Directory.User(userByLogin), (ITenantParameters) directoryInitParameters, this._sessionDataEncryptor);
      sellenorDBCollection.Add((DirectoryItem) userByLogin);
      List<DirectoryGroup> groupsByUserIdentifier = resp.GetGroupsByUserIdentifier(userByLogin.DirectoryIdentifier, additionalParameters);
      sellenorDBCollection.Add<DirectoryGroup>((IEnumerable<DirectoryGroup>) groupsByUserIdentifier);
      ICollection<DirectoryItem> accessorsByDirectoryItems = this.GetAccessorsByDirectoryItems(sellenorDBCollection, user.TenantId, user.TokenType);
      return this.GetRolesForAccessors(accessorsByDirectoryItems);
    }
    finally
    {
      var endTimestamp = Stopwatch.GetTimestamp();
      var duration = endTimestamp - timestamp;

      TimeSpan elapsed = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * duration));
      MethodTimeLogger.Log(typeof(RolesManagerInternal).GetMethod("GetByLogin", new Type[] { typeof(string) }), (long)elapsed.TotalMilliseconds);
    }
  }

  /// <summary>
  /// Follows the same flow as GetByLogin but looks the user up by directory identifier, and it also
  /// returns the found user through the out parameter. Unlike GetByLogin, the security lookup uses
  /// the tenant and token type of the currently signed-in user.
  /// </summary>
  public ICollection<Role> GetByIdentifier(string userid, out User user)
  {
    var timestamp = Stopwatch.GetTimestamp();

    try
    {
      SellenorDBCollection<DirectoryItem> sellenorDBCollection = new SellenorDBCollection<DirectoryItem>();
      DirectoryInitParameters directoryInitParameters = this._directoryInitParametersFactory.CreateInstance();
      IAccessDirectory resp = DirectoryServices.GetDirectory((IDirectoryInitParameters) directoryInitParameters);
      IAdditionalParameters additionalParameters = this._directoryServicesManager.GetAdditionalParameters();
      DirectoryUser userByIdentifier = resp.GetUserByIdentifier(userid, additionalParameters);
      if (userByIdentifier == null)
        throw new ExceptionNotFound(nameof (RolesManagerInternal), "User with identifier '" + userid + "' was not found");
      user = new User(new MelvoRa.Msx.Directory.User(userByIdentifier), (ITenantParameters) directoryInitParameters, this._sessionDataEncryptor);
      sellenorDBCollection.Add((DirectoryItem) userByIdentifier);
      List<DirectoryGroup> groupsByUserIdentifier = resp.GetGroupsByUserIdentifier(userByIdentifier.DirectoryIdentifier, additionalParameters);
      sellenorDBCollection.Add<DirectoryGroup>((IEnumerable<DirectoryGroup>) groupsByUserIdentifier);
      User currentUser = this._currentUserService.GetCurrentUser();
      ICollection<DirectoryItem> accessorsByDirectoryItems = this.GetAccessorsByDirectoryItems(sellenorDBCollection, currentUser.TenantId, currentUser.GetTokenType());
      return this.GetRolesForAccessors(accessorsByDirectoryItems);
    }
    finally
    {
      var endTimestamp = Stopwatch.GetTimestamp();
      var duration = endTimestamp - timestamp;

      TimeSpan elapsed = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * duration));
      MethodTimeLogger.Log(typeof(RolesManagerInternal).GetMethod("GetByIdentifier", new Type[] { typeof(string), typeof(User).MakeByRefType() }), (long)elapsed.TotalMilliseconds);
    }
  }

  /// <summary>
  /// An empty input returns an empty collection without opening a security context. Otherwise one
  /// OR-ed filter node is sent per directory identifier; for example, a user in two groups gives
  /// three nodes. Only the items the security store returns come back, loaded from that store
  /// rather than from the directory.
  /// </summary>
  private ICollection<DirectoryItem> GetAccessorsByDirectoryItems(
    ICollection<DirectoryItem> accs,
    string tenantId,
    Root.TokenType tokenType)
  {
    if (accs.Count == 0)
      return (ICollection<DirectoryItem>) new SellenorDBCollection<DirectoryItem>();
    SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
    foreach (DirectoryItem acc in (IEnumerable<DirectoryItem>) accs)
      selector.AddNode(SellenorDBFilter.F(DirectoryItem.MemberSchema.DirectoryIdentifier, acc.DirectoryIdentifier));
    using (ISecurityContext securityContextReadOnly = this._securityContextManager.GetSecurityContextReadOnly(tenantId, tokenType))
    {
      SellenorDBCollection<DirectoryItem> db;
      securityContextReadOnly.LoadDirectoryItems<DirectoryItem>(out db, selector);
      return (ICollection<DirectoryItem>) db;
    }
  }

  /// <summary>
  /// Merges the Roles of every DirectoryGroup and DirectoryUser into one HashSet, so a role reached
  /// through several accessors appears once, as far as Role's equality allows. Other item types are
  /// skipped. Empty input returns an empty SellenorDBCollection, and non-empty input returns a
  /// HashSet.
  /// </summary>
  public ICollection<Role> GetRolesForAccessors(ICollection<DirectoryItem> accessors)
  {
    var timestamp = Stopwatch.GetTimestamp();

    try
    {
      if (accessors.Count == 0)
        return (ICollection<Role>) new SellenorDBCollection<Role>();
      HashSet<Role> roleSet = new HashSet<Role>();
      foreach (DirectoryItem accessor in (IEnumerable<DirectoryItem>) accessors)
      {
        switch (accessor)
        {
          case DirectoryGroup _:
            roleSet.UnionWith(((DirectoryGroup) accessor).Roles);
            continue;
          case DirectoryUser _:
            roleSet.UnionWith(((DirectoryUser) accessor).Roles);
            continue;
          default:
            continue;
        }
      }
      return (ICollection<Role>) roleSet;

    }
    finally
    {
      var endTimestamp = Stopwatch.GetTimestamp();
      var duration = endTimestamp - timestamp;

      TimeSpan elapsed = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * duration));
      MethodTimeLogger.Log(typeof(RolesManagerInternal).GetMethod("GetRolesForAccessors", new Type[] { typeof(ICollection<DirectoryItem>) }), (long)elapsed.TotalMilliseconds);
    }
  }

  /// <summary>
  /// Checks three sources in order: the per-request roles cache, cached role IDs, then the
  /// accessors manager. Whatever is found is written back under the roles key, so a later call for
  /// the same UniqueId can be answered by the first check.
  /// </summary>
  public ICollection<Role> GetForUser(User user)
  {
    var timestamp = Stopwatch.GetTimestamp();

    try
    {
      string cacheId = GetRolesCacheId(user);
      ICollection<Role> roles;
      if (this._requestCache.LoadCacheItem<ICollection<Role>>(cacheId, out roles))
        return roles;
      long[] roleIds;
      // Role IDs are used only when the entry exists and is not null. Each ID becomes one OR-ed
      // filter on the entity ID, and the roles are loaded through the user's read-only security
      // context. This method never writes the role-ID entry itself.
      if (this._requestCache.LoadCacheItem<long[]>(GetRoleIdsCacheId(user), out roleIds) && roleIds != null)
      {
        SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
        foreach (long roleId in roleIds)
          selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, roleId));
        using (ISecurityContext securityContextReadOnly = this._securityContextManager.GetSecurityContextReadOnly(user))
        {
          SellenorDBCollection<Role> db;
          securityContextReadOnly.LoadRoles(out db, selector);
          roles = (ICollection<Role>) db;
        }
      }
      else
      {
        // Without cached IDs, the accessors come from the accessors manager and are logged one by
        // one, with a placeholder for a missing display name. GetRolesForAccessors then turns them
        // into roles.
        ICollection<DirectoryItem> accessors = this._accessorsManager.GetAccessors(user);
        foreach (DirectoryItem directoryItem in (IEnumerable<DirectoryItem>) accessors)
          this._logger.LogDebug("Found Accessors: {AccessorDisplayName} '{AccessorIdentifier}'", directoryItem.DisplayName ?? "<UNKNOWN>", directoryItem.DirectoryIdentifier);
        roles = this.GetRolesForAccessors(accessors);
      }
      foreach (ObjAccess.Role role in (IEnumerable<ObjAccess.Role>) roles)
        this._logger.LogDebug("Found Role: {RoleDisplayName}", role.DisplayName ?? "<UNKNOWN>");
      this._requestCache.StoreCacheItem<ICollection<Role>>(cacheId, roles);
      return roles;

    }
    finally
    {
      var endTimestamp = Stopwatch.GetTimestamp();
      var duration = endTimestamp - timestamp;

      // Stopwatch ticks are scaled into TimeSpan ticks. The reflected method is looked up by name
      // and exact parameter types, which must match this method's signature.
      TimeSpan elapsed = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * duration));
      MethodTimeLogger.Log(typeof(RolesManagerInternal).GetMethod("GetForUser", new Type[] { typeof(User) }), (long)elapsed.TotalMilliseconds);
    }
  }

  private static string GetRoleIdsCacheId(User user)
  {
    return "WebClient.Authentication.AuthServices#Cache/RoleIds-" + user.UniqueId;
  }

  private static string GetRolesCacheId(User user)
  {
    return "WebClient.Authentication.AuthServices#Cache/Roles-" + user.UniqueId;
  }
}
