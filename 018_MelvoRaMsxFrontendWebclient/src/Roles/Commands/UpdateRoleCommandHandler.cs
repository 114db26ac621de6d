/*
 * Passes RoleId and UpdatedRole to IRolesManager.Update as separate arguments and returns the Role
 * it produces.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class UpdateRoleCommandHandler : IRequestHandler<UpdateRoleCommand, Role>
    {
        private readonly IRolesManager _rolesManager;

        public UpdateRoleCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task<Role> Handle(UpdateRoleCommand request, CancellationToken cancellationToken)
        {
            // The id comes from the command, not from UpdatedRole, and the two are not compared
            // here.
            return Task.FromResult(_rolesManager.Update(request.RoleId, request.UpdatedRole));
        }
    }
}
