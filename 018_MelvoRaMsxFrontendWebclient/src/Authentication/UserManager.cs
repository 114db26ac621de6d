/*
 * Runs the login path for a user. CheckAndRegisterUser notes the user in the request cache and
 * lets IAuthorization veto access. It then registers the user and makes sure the tenant's security
 * context has a DirectoryUser for it. Finally it builds the SessionData with accessor and role ids
 * and attaches it. Its run time is logged whether it returns or throws. The other public methods
 * find registered users by auth key or remove them through the same IRegistration.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ObjAccess;
using TokenType = ObjAccess.Root.TokenType;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class UserManager : IUserManager
{
    /// <summary>
    /// The base matches the one in WindowsAuthorizationService; the suffixes keep the two
    /// request-cache entries apart.
    /// </summary>
    private const string CacheIdBase = "WebClient.Authentication.AuthServices#Cache";
    private const string UserLoggingInCacheId = $"{CacheIdBase}/UserLoggingIn";
    private readonly IAccessorsManager _accessorsManager;

    private readonly ICurrentRequestCache _requestCache;
    private readonly IAuthorization _authorization;
    private readonly ILogger<UserManager> _logger;
    private readonly IRegistration _registration;
    private readonly IRolesManagerInternal _rolesManagerInternal;
    private readonly ISecurityContextManager _securityContextManager;
    /// <summary>
    /// Taken from CurrentValue once in the constructor, so this instance does not see later
    /// configuration changes.
    /// </summary>
    private readonly WebClientConfiguration _webClientConfiguration;

    public UserManager(ILogger<UserManager> logger, IRegistration registration, IAuthorization authorization,
        ISecurityContextManager securityContextManager, IRolesManagerInternal rolesManagerInternal,
        IAccessorsManager accessorsManager, ICurrentRequestCache requestCache, IOptionsMonitor<WebClientConfiguration> webclientConfiguration)
    {
        _logger = logger;
        _authorization = authorization;
        _registration = registration;
        _securityContextManager = securityContextManager;
        _rolesManagerInternal = rolesManagerInternal;
        _accessorsManager = accessorsManager;
        _requestCache = requestCache;
        _webClientConfiguration = webclientConfiguration.CurrentValue;
    }

    public User CheckAndRegisterUser(User user)
    {
        var timestampBeforeExecution = Stopwatch.GetTimestamp();
        try
        {
            // Stored before the authorization check, so the user is in the request cache even when
            // access is then denied.
            SetUserCurrentlyLoggingIn(user);
            if (!_authorization.AllowAccess(user))
            {
                _logger.LogInformation("Access was denied for user '{Username}'!", user.Username);
                throw new ExceptionUnauthorized(nameof(UserManager), $"Access was denied for user '{user.Username}'!");
            }

            // user.SessionData is assigned only at the very end, after registration and the
            // security-context step.
            _registration.RegisterUser(user);
            _logger.LogInformation("Access granted for user '{Username}'.", user.Username);
            // Opened with its lock kept for the user's tenant and token type and disposed at the
            // end of the block. The lookup matches DirectoryIdentifier against UniqueId with Limit
            // 1, since only the count is checked.
            using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(user.TenantId, user.TokenType))
            {
                securityContext.Load();
                var search = new SellenorDBSelector(true)
                {
                    Limit = 1
                };
                search.AddNode(SellenorDBFilter.F(DirectoryItem.MemberSchema.DirectoryIdentifier, user.UniqueId));
                securityContext.LoadDirectoryItems(out SellenorDBCollection<DirectoryUser> directoryUser, search);
                // On first login for this identifier, a DirectoryUser with name, identifier and
                // main e-mail is created and saved. An existing entry is left untouched, so later
                // name or e-mail changes are not copied into it.
                if (directoryUser.Count == 0)
                {
                    var dUser = securityContext.Context.CreateInstance<DirectoryUser>();
                    dUser.DisplayName = user.DisplayName;
                    dUser.DirectoryIdentifier = user.UniqueId;
                    dUser.MainEmailAddress = user.Email;
                    securityContext.Context.UpdateEntity(dUser);
                    securityContext.Save(false);
                }
            }

            // Owner fields come from the user's own tenant id and token type, so UserOwnerId and
            // TenantId start equal.
            var newSessionData = new SessionData
            {
                AuthKey = user.AuthKey,
                DistinguishedName = user.DistinguishedName,
                CreationDate = DateTime.UtcNow,
                Type = user.TokenType,
                TenantId = user.TenantId,
                UserOwnerId = user.TenantId,
                UserOwnerType = user.TokenType,
                ReadOnlySession = _webClientConfiguration.ReadOnly
            };
            // Roles are derived from this same accessor list, so both id arrays describe one set
            // of accessors.
            var accessors = _accessorsManager.GetAccessorsNoCache(user);
            var roles = _rolesManagerInternal.GetRolesForAccessors(accessors);
            newSessionData.SetAccessorIds(accessors);
            newSessionData.SetRoleIds(roles);
            // For Tenant, Master and Single tokens, QuarantineIds is set to null explicitly; other
            // types keep the default, which is also null.
            if (new[] { TokenType.Tenant, TokenType.Master, TokenType.Single }.Contains(user.TokenType))
            {
                newSessionData.SetQuarantineIds(null);
            }

            user.SessionData = newSessionData;
            return user;
        }
        finally
        {
            var timestampAfterExecution = Stopwatch.GetTimestamp();
            var timestampDuration = timestampAfterExecution - timestampBeforeExecution;
            // Converts Stopwatch ticks to TimeSpan ticks. With Frequency 1,000,000,000 and a
            // duration of 1,500,000,000, the factor is 0.01, giving 15,000,000 ticks, or 1500 ms
            // passed to the logger.
            var elapsed = new TimeSpan((long) (TimeSpan.TicksPerSecond / (double) Stopwatch.Frequency * timestampDuration));
            MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), (long)elapsed.TotalMilliseconds);
        }
    }

    public User UnregisterUser(User user)
    {
        if (user == null)
        {
            throw new ArgumentNullException(nameof(user));
        }

        return _registration.UnregisterUser(user);
    }

    public User GetUserByAuthKeyInternal(string authKey)
    {
        // A null, empty or whitespace key is a bad request. An unknown or rejected key is
        // unauthorized, with the registration's own message.
        if (string.IsNullOrWhiteSpace(authKey))
        {
            throw new ExceptionBadRequest(nameof(UserManager), "Authentication Key not given");
        }

        var user = _registration.GetUser(authKey, out var message);
        if (user == null)
        {
            throw new ExceptionUnauthorized(nameof(UserManager), message);
        }

        return user;
    }

    private void SetUserCurrentlyLoggingIn(User user)
    {
        _requestCache.StoreCacheItem(UserLoggingInCacheId, user);
    }
}
