/*
 * MediatR request for the roles of the user whose identifier string is UserId.
 */
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRolesForUserByIdentifierCommand : IRequest<IEnumerable<Role>>
    {
        public string UserId { get; set; }
    }
}
