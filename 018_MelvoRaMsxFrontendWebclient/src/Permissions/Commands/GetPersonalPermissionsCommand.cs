/*
 * Field-less MediatR request typed to yield an enumerable of Permission objects.
 */
using MelvoRa.Msx.Frontend.Webclient.Permissions;
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Permissions.Commands
{
    public class GetPersonalPermissionsCommand : IRequest<IEnumerable<Permission>>
    {

    }
}
