/*
 * Forwards RoleId to IRolesManager.Delete, then returns Task.CompletedTask, because the request
 * declares no response value.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;
using System.Threading;
using System.Threading.Tasks;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class DeleteRoleCommandHandler : IRequestHandler<DeleteRoleCommand>
    {
        private readonly IRolesManager _rolesManager;

        public DeleteRoleCommandHandler(IRolesManager rolesManager)
        {
            _rolesManager = rolesManager;
        }

        public Task Handle(DeleteRoleCommand request, CancellationToken cancellationToken)
        {
            _rolesManager.Delete(request.RoleId);
            // The delete has already finished by the time this completed task is returned.
            return Task.CompletedTask;
        }
    }
}
