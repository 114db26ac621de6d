/*
 * Grants access to a user exactly when the internal roles manager returns at least one role for
 * that user; a user with no roles is refused.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public class RoleDefinitionSecurityContext : IRoleDefinition 
    {
        private readonly IRolesManagerInternal _rolesManagerInternal;

        public RoleDefinitionSecurityContext(IRolesManagerInternal rolesManagerInternal)
        {
            _rolesManagerInternal = rolesManagerInternal;
        }
        public bool AllowAccess(User user)
        {
            // Only the number of roles is checked here; which roles they are does not affect the
            // decision.
            return _rolesManagerInternal.GetForUser(user).Count>0;
        }
    }
}
