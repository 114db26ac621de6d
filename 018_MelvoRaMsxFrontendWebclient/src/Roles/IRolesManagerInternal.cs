/*
 * Resolves roles from a login name, a User, a collection of directory accessors or a user id; the
 * last also returns the matching User through an out parameter.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using ObjAccess;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Roles
{
    public interface IRolesManagerInternal
    {
        IEnumerable<Role> GetByLogin(string userLoginName);

        ICollection<Role> GetForUser(User user);

        ICollection<Role> GetRolesForAccessors(ICollection<DirectoryItem> accessors);

        ICollection<Role> GetByIdentifier(string userid, out User user);
    }
}
