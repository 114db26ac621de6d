/*
 * Passes LoginName to IRolesManager.GetByUserLoginName and returns the roles it yields, wrapped in
 * a completed task.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRolesForUserByLoginNameCommandHandler : IRequestHandler<GetRolesForUserByLoginNameCommand, IEnumerable<Role>>
    {
        private readonly IRolesManager _rolesManager;

        public GetRolesForUserByLoginNameCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task<IEnumerable<Role>> Handle(GetRolesForUserByLoginNameCommand request, CancellationToken cancellationToken)
        {
            // A null or empty LoginName is not checked here and reaches GetByUserLoginName exactly
            // as given.
            return Task.FromResult(_rolesManager.GetByUserLoginName(request.LoginName));
        }
    }
}
