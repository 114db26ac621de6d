/*
 * Builds the list of servers the current user may choose from, picking the source by the user's
 * token type. A Master token lists the servers returned by the generic server controller services
 * under view access, keeping those whose State is 1. A Tenant token reads the user's tenant and
 * lists only the servers linked to it whose link State is 1. Both paths map each server to the
 * same serialized shape, and every other token type ends in an exception.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static ObjAccess.Root;
using static TC.Poco.ToolServer;
using servers = MelvoRa.Msx.Frontend.Serializing.Server;
using TNT;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
namespace MelvoRa.Msx.Frontend.Webclient.Servers
{
    /// <summary>
    /// Multi tenant implementation of valid servers service
    /// </summary>
    public class MultiTenantValidServersService : IValidServersService
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly IControllerServices<TNT.Poco.Server, TNT.Server> _serverServices;
        private readonly ITenantReaderService _tenantService;

        /// <summary>
        /// Multi tenant implementation of valid servers service constructor
        /// </summary>
        public MultiTenantValidServersService(ICurrentUserService currentUserService,
            IControllerServices<TNT.Poco.Server, TNT.Server> serverServices,
            ITenantReaderService tenantService)
        {
            _currentUserService = currentUserService;
            _serverServices = serverServices;
            _tenantService = tenantService;
        }

        /// <summary>
        /// gets a list of servers for the view
        /// </summary>
        public servers.List GetValidServers()
        {
            // The token type on the current user alone decides which source is queried; the user
            // is read once and reused for the tenant id and the error messages.
            var currentUser = _currentUserService.GetCurrentUser();
            TokenType tokenType = currentUser.TokenType;
            switch (tokenType)
            {
                case TokenType.Master:
                    var allValidServers =
                        _serverServices.GetAll(parameters =>
                        {
                            // The query asks for view rights, and the deny predicate marks every
                            // server whose own State is not 1, so Master callers get only servers
                            // in that state.
                            parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                            parameters.AlwaysDenyAccess = e => e.State != 1;
                        }).Entities.Select(s => new servers() { DisplayName = s.DisplayName, Name = s.ServerName, IPAddress = s.Address });

                    return new servers.List(allValidServers);

                case TokenType.Tenant:
                    // Here the State tested belongs to each tenant-server link rather than to the
                    // server itself, so the filter follows the tenant's own link states.
                    var list = _tenantService.GetTenant(currentUser.TenantId, true, false).ServerStates
                        .Where(st => st.State == 1)
                        .Select(st => st.Server)
                        .Select(s => new servers() { DisplayName = s.DisplayName, Name = s.ServerName, IPAddress = s.Address });

                    return new servers.List(list);

                //Currently not supported token types:
                case TokenType.Server: throw new ExceptionBadTokenType(currentUser.TokenType, TokenType.Master | TokenType.Tenant);
                case TokenType.Config: throw new ExceptionBadTokenType(currentUser.TokenType, TokenType.Master | TokenType.Tenant);

                // Any token value besides the four named ones lands here.
                default: throw new ExceptionNotImplemented("Token type '" + currentUser.TokenType.ToString() + "' is not implemented");
            }
        }

        public Task<IEnumerable<ReferenceObject>> GetComputationServers()
        {
            throw new ExceptionNotImplemented("GetComputationServers is not implemented in multi tenant environment");
        }
    }
}
