/*
 * MediatR request carrying the id of the role to update and the Role holding the new values.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class UpdateRoleCommand : IRequest<Role>
    {
        public long RoleId { get; set; }
        public Role UpdatedRole { get; set; }
    }
}
