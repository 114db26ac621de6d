using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    /// <summary>
    /// Picks the all-access password by token type: superadmins get the configured one, login users
    /// get their own tenant's.
    /// </summary>
    public class MultiTenantCurrentUserAllAccessPasswordService : ICurrentUserAllAccessPasswordService
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly IOptionsMonitor<RemotingConfiguration> _remotingConfiguration;
        private readonly ITenantReaderService _tenantService;

        public MultiTenantCurrentUserAllAccessPasswordService(ICurrentUserService currentUserService, IOptionsMonitor<RemotingConfiguration> remotingConfiguration, ITenantReaderService tenantService)
        {
            _currentUserService = currentUserService;
            _tenantService = tenantService;
            _remotingConfiguration = remotingConfiguration;
        }

        /// <summary>
        /// Throws for API and webhook tokens, which must not reach this service, and for any token
        /// type not handled here.
        /// </summary>
        public string GetAllAccessPassword()
        {
            User user = _currentUserService.GetCurrentUser();

            switch (user.TokenType)
            {
                // Superadmin can do everything and runs in the master-tenant, it uses the configured passwort
                case TokenType.Master:
                    return _remotingConfiguration.CurrentValue.AllAccessPassword;
                // If it is a normal user, he uses his tenant
                case TokenType.Tenant:
                    // The tenant's password, not the configured one, so a login user only reaches
                    // its own tenant.
                    var tenant = _tenantService.GetTenant(user.TenantId, false, false);
                    return tenant.AllAccessPassword;
                // No one else than these two are allowed for this interface (Serviceapi interfaces does not use this class)
                case TokenType.Single:
                case TokenType.Config:
                case TokenType.Server:
                    // The expected types are passed as a flag combination so the exception can
                    // name both allowed kinds.
                    throw new ExceptionBadTokenType(user.TokenType, TokenType.Master | TokenType.Tenant);
                default:
                    throw new ExceptionNotImplemented("Token type '" + user.TokenType.ToString() + "' is not implemented");
            }
        }
    }
}
