using MelvoRa.Gemini;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters
{
    /// <summary>
    /// Builds tenant permission filters for the current user, a given user, role updates, a tenant
    /// or a token type.
    /// </summary>
    public interface ITenantPermissionFilterFactory
    {
        /// <summary>
        /// Current user is used for initializing the filter
        /// </summary>
        /// <returns></returns>
        ITenantPermissionFilter CreateForCurrentUser(bool ignoreIfForeign = false);

        /// <summary>
        /// Specified user is used for initializing the filter
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        ITenantPermissionFilter CreateForUser(User user, bool ignoreIfForeign = false);

        /// <summary>
        /// Using a full unfiltered user (internal)
        /// Required for updating role permissions
        /// </summary>
        /// <returns></returns>
        ITenantPermissionFilter CreateForRoleUpdate();

        /// <summary>
        /// For editing of "FOREIGN" roles from another system
        /// </summary>
        /// <param name="tenant"></param>
        /// <returns></returns>
        ITenantPermissionFilter CreateForTenant(TNT.Tenant tenant);

        /// <summary>
        /// Creates a tenant permissionFilter for a ParentTokentype
        /// </summary>
        /// <param name="tokenType"></param>
        /// <returns></returns>
        ITenantPermissionFilter CreateByTokenType(TokenType tokenType, bool ignoreIfForeign = false);
    }
}
