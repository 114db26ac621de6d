/*
 * Returns the roles from IRolesManager.GetForAuthenticatedUser without reading anything from the
 * request. Which user is meant is therefore settled inside the roles manager, not here.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRolesForAuthenticatedUserCommandHandler : IRequestHandler<GetRolesForAuthenticatedUserCommand, IEnumerable<Role>>
    {
        private readonly IRolesManager _rolesManager;

        public GetRolesForAuthenticatedUserCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task<IEnumerable<Role>> Handle(GetRolesForAuthenticatedUserCommand request, CancellationToken cancellationToken)
        {
            // The enumerable is handed back as it comes, without being copied or materialized
            // here.
            return Task.FromResult(_rolesManager.GetForAuthenticatedUser());
        }
    }
}
