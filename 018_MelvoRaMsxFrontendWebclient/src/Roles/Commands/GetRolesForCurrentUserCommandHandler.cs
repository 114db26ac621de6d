/*
 * Passes ShowReferences to IRolesManager.GetForCurrentUser and returns the resulting roles in a
 * completed task, since the request never names a user.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRolesForCurrentUserCommandHandler : IRequestHandler<GetRolesForCurrentUserCommand, IEnumerable<Role>>
    {
        private readonly IRolesManager _rolesManager;

        public GetRolesForCurrentUserCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task<IEnumerable<Role>> Handle(GetRolesForCurrentUserCommand request, CancellationToken cancellationToken)
        {
            // The flag is forwarded unchanged, and a caller that leaves it unset sends the bool
            // default, false.
            return Task.FromResult(_rolesManager.GetForCurrentUser(request.ShowReferences));
        }
    }
}
