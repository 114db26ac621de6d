/*
 * Returns the Role from IRolesManager.GetDefault in a completed task, since the request itself
 * carries no input.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetDefaultRoleCommandHandler : IRequestHandler<GetDefaultRoleCommand, Role>
    {
        private readonly IRolesManager _rolesManager;

        public GetDefaultRoleCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task<Role> Handle(GetDefaultRoleCommand request, CancellationToken cancellationToken)
        {
            // An exception from GetDefault is thrown by Handle directly and is not stored in the
            // task.
            return Task.FromResult(_rolesManager.GetDefault());
        }
    }
}
