/*
 * Field-less MediatR request whose handler returns an enumerable of Permission objects.
 */
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Permissions.Commands
{
    public class GetDefaultPermissionsCommand : IRequest<IEnumerable<Permission>>
    {

    }
}
