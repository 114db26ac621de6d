/*
 * Looks up a role by passing RoleId to IRolesManager.Get and returns the result in a completed
 * task.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRoleByIdCommandHandler : IRequestHandler<GetRoleByIdCommand, Role>
    {
        private readonly IRolesManager _rolesManager;

        public GetRoleByIdCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task<Role> Handle(GetRoleByIdCommand request, CancellationToken cancellationToken)
        {
            // Whatever Get returns for an unknown id is passed on unchanged, with no check here.
            return Task.FromResult(_rolesManager.Get(request.RoleId));
        }
    }
}
