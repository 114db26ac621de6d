/*
 * Supplies the all-access password for the current user in single-tenant mode. Only a Single token
 * receives the configured remoting password. Master, Tenant, Config and Server tokens raise
 * ExceptionBadTokenType, which names Single as the expected type. Any other token value raises
 * ExceptionNotImplemented with the value in the message.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class SingleTenantCurrentUserAllAccessPasswordService : ICurrentUserAllAccessPasswordService
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly IOptionsMonitor<RemotingConfiguration> _remotingConfiguration;

        public SingleTenantCurrentUserAllAccessPasswordService(ICurrentUserService currentUserService, IOptionsMonitor<RemotingConfiguration> remotingConfiguration)
        {
            _currentUserService = currentUserService;
            _remotingConfiguration = remotingConfiguration;
        }

        public string GetAllAccessPassword()
        {
            User user = _currentUserService.GetCurrentUser();

            switch (user.TokenType)
            {
                case TokenType.Single:
                    // CurrentValue is read on every call, so a changed setting seen by the monitor
                    // is used on the next request.
                    return _remotingConfiguration.CurrentValue.AllAccessPassword;
                case TokenType.Master:
                case TokenType.Tenant:
                case TokenType.Config:
                case TokenType.Server:
                    throw new ExceptionBadTokenType(user.TokenType, TokenType.Single);
                default:
                    throw new ExceptionNotImplemented("Token type '" + user.TokenType.ToString() + "' is not implemented");
            }
        }
    }
}
