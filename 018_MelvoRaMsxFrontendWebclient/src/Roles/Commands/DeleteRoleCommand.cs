/*
 * Response-less MediatR request that identifies a role by its long RoleId.
 */
using MediatR;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class DeleteRoleCommand : IRequest
    {
        public long RoleId { get; set; }
    }
}
