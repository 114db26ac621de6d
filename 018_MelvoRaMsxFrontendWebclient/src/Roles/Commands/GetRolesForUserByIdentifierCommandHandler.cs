/*
 * Passes UserId to IRolesManager.GetByUserIdentifier and returns the roles it yields, wrapped in a
 * completed task.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRolesForUserByIdentifierCommandHandler : IRequestHandler<GetRolesForUserByIdentifierCommand, IEnumerable<Role>>
    {
        private readonly IRolesManager _rolesManager;

        public GetRolesForUserByIdentifierCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task<IEnumerable<Role>> Handle(GetRolesForUserByIdentifierCommand request, CancellationToken cancellationToken)
        {
            // A null or empty UserId is not checked here and reaches GetByUserIdentifier exactly
            // as given.
            return Task.FromResult(_rolesManager.GetByUserIdentifier(request.UserId));
        }
    }
}
