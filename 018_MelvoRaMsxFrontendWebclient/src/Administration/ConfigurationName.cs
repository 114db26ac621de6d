/*
 * Builds a named entry (display name plus identifier) for a tenant, a master configuration or a
 * server configuration, together with the current user's accessors for that target and the roles
 * those accessors hold. Each constructor fetches the accessors without cache for its own kind of
 * target, then derives the roles from them, so Roles always depends on Accessors being set first.
 * Callers read an empty Roles collection as no access: listing drops such entries and the token
 * subclass throws.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Roles;

namespace MelvoRa.Msx.Frontend.Webclient.Administration
{
    public class ConfigurationName : ConfigurationNameData
    {
        public ConfigurationName(User user, TNT.Poco.Tenant tenant, IAccessorsManager accessorsManager, IRolesManagerInternal rolesManagerInternal)
        {
            this.DisplayName = tenant.DisplayName;            
            this.Identifier = tenant.Identifier;

            Accessors = accessorsManager.GetAccessorsNoCacheForOtherTenant(user, tenant.Identifier);
            // Roles come from the accessors loaded on the line above, so this assignment has to
            // stay after it.
            Roles = rolesManagerInternal.GetRolesForAccessors(Accessors);
        }        

        public ConfigurationName(User user, TNT.Poco.MasterConfig masterConfig, IAccessorsManager accessorsManager, IRolesManagerInternal rolesManagerInternal)
        {
            this.DisplayName = masterConfig.DisplayName;
            this.Identifier = masterConfig.Identifier;

            Accessors = accessorsManager.GetAccessorsNoCacheForMasterConfig(user, masterConfig.Identifier);
            Roles = rolesManagerInternal.GetRolesForAccessors(Accessors);
        }

        public ConfigurationName(User user, TNT.Poco.Server server, IAccessorsManager accessorsManager, IRolesManagerInternal rolesManagerInternal)
        {
            this.DisplayName = server.DisplayName;
            // For a server, the identifier comes from its Config rather than from the server
            // object itself, and that same config identifier drives the accessor lookup.
            this.Identifier = server.Config.Identifier;

            Accessors = accessorsManager.GetAccessorsNoCacheForServer(user, server.Config.Identifier);
            Roles = rolesManagerInternal.GetRolesForAccessors(Accessors);
        }
        
        internal System.Collections.Generic.IList<ObjAccess.DirectoryItem> Accessors { get; private set; }

        internal System.Collections.Generic.ICollection<ObjAccess.Role> Roles { get; private set; }
    }
}
