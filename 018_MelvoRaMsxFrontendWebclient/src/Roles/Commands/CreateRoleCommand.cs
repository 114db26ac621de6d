/*
 * MediatR request carrying the Role to create; its handler returns a Role.
 */
using MelvoRa.Gemini.Poco;
using MediatR;
using ObjAccess.Poco;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class CreateRoleCommand : IRequest<Role>
    {
        public Role RoleToCreate { get; set; }
    }
}
