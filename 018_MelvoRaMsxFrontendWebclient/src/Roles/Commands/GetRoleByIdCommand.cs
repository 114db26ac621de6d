/*
 * MediatR request that names one role by its long RoleId.
 */
using MediatR;
using ObjAccess.Poco;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRoleByIdCommand : IRequest<Role>
    {
        public long RoleId { get; set; }
    }
}
