/*
 * MediatR request for the current user's roles; ShowReferences is forwarded to the roles manager.
 */
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRolesForCurrentUserCommand : IRequest<IEnumerable<Role>>
    {
        public bool ShowReferences { get; set; }
    }
}
