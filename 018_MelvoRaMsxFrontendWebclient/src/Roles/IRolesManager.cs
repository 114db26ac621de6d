/*
 * Manages roles by id, including the default role, creation, update and deletion. It also queries
 * roles for the authenticated or current user, by user identifier or by login name, and lists
 * references filtered by a prefix, optionally ignoring templates.
 */
using ObjAccess.Poco;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Roles
{
    public interface IRolesManager
    {
        Role Get(long roleId);

        Role GetDefault();

        Role Create(Role role);

        Role Update(long roleId, Role role);

        void Delete(long roleId);

        IEnumerable<Role> GetForAuthenticatedUser();

        IEnumerable<Role> GetForCurrentUser(bool showReferences);

        IEnumerable<Role> GetByUserIdentifier(string userId);

        IEnumerable<Role> GetByUserLoginName(string userLoginName);

        IEnumerable<Role.ReferenceObject> GetRoleReferences(string prefix, bool ignoreTemplates);
    }
}
