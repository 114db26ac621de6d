/*
 * MediatR request for the roles of the user whose login name is LoginName.
 */
using MediatR;
using ObjAccess.Poco;
using System.Collections.Generic;


namespace MelvoRa.Msx.Frontend.Webclient.Roles.Commands
{
    public class GetRolesForUserByLoginNameCommand : IRequest<IEnumerable<Role>>
    {
        public string LoginName { get; set; }
    }
}
