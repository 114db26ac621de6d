/*
 * Passes RoleToCreate straight to IRolesManager.Create and returns the Role it produces, wrapped
 * in a completed task.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class CreateRoleCommandHandler : IRequestHandler<CreateRoleCommand, Role>
    {
        private readonly IRolesManager _rolesManager;

        public CreateRoleCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task<Role> Handle(CreateRoleCommand request, CancellationToken cancellationToken)
        {
            // Create runs before the task exists, so any exception it throws comes out of Handle
            // directly.
            return Task.FromResult(_rolesManager.Create(request.RoleToCreate));
        }
    }
}
