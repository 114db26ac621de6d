/*
 * Turns a JWT already validated for the current request into a registered web-client user.
 * SetValidatedToken must run first in the same request, because GetCurrentUser reads the token
 * back from the request cache and uses it without a null check. Login resolves the user's tenant.
 * For tenants whose Azure directory uses consent, it can import tenant groups and users before
 * registration and records the consent afterwards.
 */
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Options;
using System.Threading.Tasks;
using Token = MelvoRa.Msx.Directory.Token;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public class JwtAuthorizationService : IJwtAuthorizationService
    {
        private const string CacheIdBase = "WebClient.Authentication.AuthServices#Cache";
        private const string ValidatedTokenCacheId = CacheIdBase + "/ValidatedToken";

        private readonly IAuthorizationService _authorizationService;
        private readonly IConsentTenantUpdater _consentTenantUpdater;
        private readonly DirectoryConfiguration _directoryConfiguration;
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
        private readonly ICurrentRequestCache _requestCache;
        private readonly ISecurityContextManager _securityContextManager;
        private readonly ISessionDataEncyptor _sessionDataEncyptor;
        private readonly ITenantService _tenantService;
        private readonly ITransactionFactory _transactionFactory;

        public JwtAuthorizationService(IAuthorizationService authorizationService, ITenantService tenantService, ISessionDataEncyptor sessionDataEncyptor, IDirectoryInitParametersFactory directoryInitParametersFactory, ISecurityContextManager securityContextManager, ITransactionFactory transactionFactory, IOptionsMonitor<DirectoryConfiguration> directoryConfiguration, ICurrentRequestCache requestCache, IConsentTenantUpdater consentTenantUpdater)
        {
            _authorizationService = authorizationService;
            _tenantService = tenantService;
            _sessionDataEncyptor = sessionDataEncyptor;
            _directoryInitParametersFactory = directoryInitParametersFactory;
            _securityContextManager = securityContextManager;
            _transactionFactory = transactionFactory;
            _directoryConfiguration = directoryConfiguration.CurrentValue;
            _requestCache = requestCache;
            _consentTenantUpdater = consentTenantUpdater;
        }

        public void SetValidatedToken(Token token)
        {
            // GetCurrentUser reads this entry back under the same id.
            _requestCache.StoreCacheItem(ValidatedTokenCacheId, token);
        }

        public async Task<User> Login(bool consentGiven)
        {
            var user = await GetCurrentUser();

            var tenant = _tenantService.GetTenant(user.TenantId, true, false);
            // A missing tenant, no Azure directory, or consent turned off all take the plain login
            // path with no consent handling.
            if (tenant == null || !(tenant.DirectoryAzure?.UseConsent ?? false))
            {
                return await LoginInternal();
            }

            if (consentGiven)
            {
                // Groups and users are added and saved before LoginInternal, so registration sees
                // them; the context is disposed when the block ends, even if Save throws.
                using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(tenant.Identifier, ObjAccess.Root.TokenType.Tenant))
                {
                    securityContext.Load();
                    securityContext.AddTenantGroupsAndUsers();
                    securityContext.Save();
                }
            }

            // The user is rebuilt from the token here; the first instance above served only to
            // find the tenant id.
            user = await LoginInternal();
            if (!consentGiven)
            {
                return user;
            }

            // This runs only after LoginInternal returns, so a failed registration leaves the
            // recorded consent id unchanged.
            _consentTenantUpdater.UpdateLastConsentedId(tenant.Identifier, _directoryConfiguration.EntraIdConfiguration.ConsentAppId);

            return user;
        }

        public Task<User> GetCurrentUser()
        {
            _requestCache.LoadCacheItem(ValidatedTokenCacheId, out Token token);

            // The tenant is found here by the token's username, while Login looks it up again by
            // the resulting user's TenantId.
            var tenant = _tenantService.GetTenantForLogin(token.User.Username);
            var registerDirectoryInitParameters = _directoryInitParametersFactory.ByTenant(tenant);

            return Task.FromResult(new User(token.User, registerDirectoryInitParameters, _sessionDataEncyptor));
        }


        private async Task<User> LoginInternal()
        {
            var user = await GetCurrentUser();

            // CheckAndRegister gets the freshly built user, and its result is what Login returns.
            return await _authorizationService.CheckAndRegister(user);
        }
    }
}
