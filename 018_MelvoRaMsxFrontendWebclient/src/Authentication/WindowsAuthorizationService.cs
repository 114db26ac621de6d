/*
 * Completes a Windows login in two steps within one request. SetAuthenticatedUser keeps the
 * authenticated directory user in the request cache. Login later reads it back, picks the tenant
 * from its username and builds a webclient User with that tenant's parameters. It then hands that
 * user to the authorization service to check and register. Login therefore depends on
 * SetAuthenticatedUser having run earlier in the same request.
 */
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;
using Directory = MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

public class WindowsAuthorizationService : IWindowsAuthorizationService
{
    private const string CacheIdBase = "WebClient.Authentication.AuthServices#Cache";
    private const string AuthenticatedUserCacheId = $"{CacheIdBase}/AuthenticatedUser";
    private readonly IAuthorizationService _authorizationService;
    private readonly ILogger<WindowsAuthorizationService> _logger;
    private readonly ITenantService _tenantService;
    private readonly ISessionDataEncyptor _sessionDataEncyptor;
    private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;

    private readonly ICurrentRequestCache _requestCache;

    public WindowsAuthorizationService(ILogger<WindowsAuthorizationService> logger,
        IAuthorizationService authorizationService, ITenantService tenantService,
        ISessionDataEncyptor sessionDataEncyptor, IDirectoryInitParametersFactory directoryInitParametersFactory,
        ICurrentRequestCache requestCache)
    {
        _logger = logger;
        _authorizationService = authorizationService;
        _tenantService = tenantService;
        _sessionDataEncyptor = sessionDataEncyptor;
        _directoryInitParametersFactory = directoryInitParametersFactory;
        _requestCache = requestCache;
    }

    public void SetAuthenticatedUser(Directory.User user)
    {
        _requestCache.StoreCacheItem(AuthenticatedUserCacheId, user);
    }

    public async Task<User> Login()
    {
        _requestCache.LoadCacheItem(AuthenticatedUserCacheId, out Directory.User user);
        // The forest account name wins when present, and it is also what selects the tenant.
        var username = user.AccountForestUsername ?? user.Username;
        var tenant = _tenantService.GetTenantForLogin(username);
        // GetTenantForLogin may return null; that case is logged as "<NULL>", and the null tenant
        // is still passed to ByTenant.
        _logger.LogDebug("Tenant for login: '{TenantDisplayName}'", tenant?.DisplayName ?? "<NULL>");
        var p = _directoryInitParametersFactory.ByTenant(tenant);
        // This constructor gives the user a new auth key and sets both tenant and owner from the
        // parameters.
        var u = new User(user, p, _sessionDataEncyptor);
        return await _authorizationService.CheckAndRegister(u);
    }
}
