/*
 * Supplies the user of the current request from a per-request cache, with two sources that take
 * priority during login. GetCurrentUser(SessionData) builds the user from the session on its first
 * call per request and caches it. GetCurrentUser() then checks the thread-local login user, then a
 * cached user-logging-in entry, and finally that cached user, throwing ExceptionUnauthorized if
 * none is found.
 */
using System;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MethodTimer;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class CurrentUserService : ICurrentUserService
{
    /// <summary>
    /// All keys share this base; accessor-ID and role-ID keys append the user's UniqueId so each
    /// user gets separate entries.
    /// </summary>
    private const string CacheIdBase = "WebClient.Authentication.AuthServices#Cache";
    private const string CurrentUserCacheId = CacheIdBase + "/User";
    private const string UserLoggingInCacheId = CacheIdBase + "/UserLoggingIn";
    private const string RolesCacheIdPrefix = CacheIdBase + "/Roles-";
    private const string AccessorIdsCacheIdPrefix = CacheIdBase + "/AccessorIds-";
    private const string RoleIdsCacheIdPrefix = CacheIdBase + "/RoleIds-";

    /// <summary>
    /// Lazy defers resolving the user manager until a session actually needs to be loaded.
    /// </summary>
    private readonly Lazy<IUserManager> _userManager;
    private readonly ICurrentRequestCache _requestCache;

    public CurrentUserService(Lazy<IUserManager> userManager,
                              ICurrentRequestCache requestCache)
    {
        _userManager = userManager;
        _requestCache = requestCache;
    }

    [Time]
    public User GetCurrentUser()
    {
        if (ThreadLocalCurrentUser.TryGetThreadLocalUser(out User? user))
        {
            // this is only set when logging in, and only on the login thread
            return user;
        }

        if (_requestCache.LoadCacheItem(UserLoggingInCacheId, out User? userLoggingIn))
        {
            // important we MUST support this even when the data is still empty. e.g. no 'AccessorIds'
            // or some things will break. e.g. the roles with the error:
            //   "User has no access for editing entry."
            // when trying to set the initial consent ID
            return userLoggingIn!;
        }

        // Reaching this point means neither login source applied, so only a user cached by
        // GetCurrentUser(SessionData) counts.
        if (!_requestCache.LoadCacheItem(CurrentUserCacheId, out User? currentUser))
        {
            throw new ExceptionUnauthorized("User was not logged in.");
        }

        return currentUser!;
    }

    [Time]
    public User GetCurrentUser(SessionData session)
    {
        // On a cache hit the session is not applied again, so the cached user keeps the values
        // from the first call in the request.
        if (!_requestCache.LoadCacheItem(CurrentUserCacheId, out User? currentUser))
        {
            currentUser = _userManager.Value.GetUserByAuthKeyInternal(session.AuthKey);

            // Empty location arrays become null; a user with zero allowed locations ends up with
            // AllowedLocations set to null.
            currentUser.AllowedLocations = currentUser.AllowedLocations.Length == 0 ? null : currentUser.AllowedLocations;
            currentUser.AllowedUserLocations = currentUser.AllowedUserLocations.Length == 0 ? null : currentUser.AllowedUserLocations;

            // Token fields are overwritten from the session, so the session and not the user
            // manager decides token type, tenant and owner.
            currentUser.SessionData = session;
            currentUser.DistinguishedName = session.DistinguishedName;
            currentUser.TokenType = session.Type;
            currentUser.TenantId = session.TenantId;
            currentUser.OwnerId = session.UserOwnerId;
            currentUser.OwnerType = session.UserOwnerType;

            _requestCache.StoreCacheItem(CurrentUserCacheId, currentUser);
        }

        // Accessor and role IDs are stored on every call, even for a cached user, so the latest
        // session's values replace earlier ones.
        _requestCache.StoreCacheItem(GetAccessorIdsCacheId(currentUser), session.AccessorIds);
        _requestCache.StoreCacheItem(GetRoleIdsCacheId(currentUser), session.RoleIds);

        return currentUser!;
    }

    public bool HasCurrentUser()
    {
        // The user-logging-in entry is not checked, so this can return false while
        // GetCurrentUser() still returns a user.
        return ThreadLocalCurrentUser.TryGetThreadLocalUser(out _) ||
               _requestCache.LoadCacheItem(CurrentUserCacheId, out User? _);
    }

    private static string GetAccessorIdsCacheId(User user)
    {
        return AccessorIdsCacheIdPrefix + user.UniqueId;
    }

    private static string GetRoleIdsCacheId(User user)
    {
        return RoleIdsCacheIdPrefix + user.UniqueId;
    }
}
