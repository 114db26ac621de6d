/*
 * Field-less MediatR request whose handler returns a single Role.
 */
using MediatR;
using ObjAccess.Poco;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetDefaultRoleCommand : IRequest<Role>
    {

    }
}
