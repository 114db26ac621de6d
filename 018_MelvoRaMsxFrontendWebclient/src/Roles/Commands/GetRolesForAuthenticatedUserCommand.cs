/*
 * Field-less MediatR request whose handler returns an enumerable of Role objects.
 */
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRolesForAuthenticatedUserCommand : IRequest<IEnumerable<Role>>
    {

    }
}
