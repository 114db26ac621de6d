/*
 * Serves reading, creating, updating and deleting roles for the web client, and converts between
 * stored role entities and their plain data objects. Most public methods get the current user and
 * open a security context through the security context manager: read-only for reads, lock-keeping
 * for writes. Each write saves once and only then records its change log entry. Single-role reads
 * and writes run AddMissingPermissions and then a tenant permission filter from the factory before
 * filling the returned plain object and attaching its change log. Create and Update also run
 * CheckConsistency, which looks up every assigned user and group in its directory and rejects the
 * write if one is missing.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Roles
{
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.ObjectAccess;
    using MelvoRa.Gemini.Poco;
    using MelvoRa.Msx.Directory;
    using MelvoRa.Msx.Frontend.Webclient.Authentication;
    using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
    using MelvoRa.Msx.Frontend.Webclient.Changelogs;
    using MelvoRa.Msx.Frontend.Webclient.Configurations;
    using MelvoRa.Msx.Frontend.Webclient.Directories;
    using MelvoRa.Msx.Frontend.Webclient.Exceptions;
    using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
    using MelvoRa.Msx.Frontend.Webclient.Tenants;
    using Microsoft.Extensions.Options;
    using System.Collections.Generic;
    using System.Linq;
    using ObjAccess;
    using static ObjAccess.Root;
    using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
    using Services = MelvoRa.Gemini.ObjectAccess.Services;

    public class RolesManager : IRolesManager
    {
        private readonly PocoEntity.ChangeLogConversionFunctions _changeLogConversionFunctions;
        private readonly IChangeLogService _changeLogService;
        private readonly ICurrentUserService _currentUserService;
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
        private readonly IRolesManagerInternal _rolesManagerInternal;
        private readonly ITenantMaintenanceServices _tenantMaintenanceServices;
        private readonly ITenantPermissionFilterFactory _tenantPermissionFilterFactory;
        private readonly ISecurityContextManager _securityContextManager;
        private readonly ITenantService _tenantService;
        private readonly WebClientConfiguration _webClientConfiguration;

        public RolesManager(
            ICurrentUserService currentUserService,
            ITenantMaintenanceServices tenantMaintenanceServices,
            ITenantService tenantService,
            IChangeLogService changeLogService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            IRolesManagerInternal rolesManagerInternal,
            PocoEntity.ChangeLogConversionFunctions changeLogConversionFunctions,
            IDirectoryInitParametersFactory directoryInitParametersFactory,
            ITenantPermissionFilterFactory tenantPermissionFilterFactory,
            ISecurityContextManager securityContextManager)
        {
            _currentUserService = currentUserService;
            _tenantMaintenanceServices = tenantMaintenanceServices;
            _tenantService = tenantService;
            _changeLogService = changeLogService;
            // CurrentValue is read once here, so the MultiTenant switch used by
            // AddMissingPermissions keeps the value this manager saw when it was constructed.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _rolesManagerInternal = rolesManagerInternal;
            _changeLogConversionFunctions = changeLogConversionFunctions;
            _directoryInitParametersFactory = directoryInitParametersFactory;
            _tenantPermissionFilterFactory = tenantPermissionFilterFactory;
            _securityContextManager = securityContextManager;
        }

        /// <summary>
        /// Loads the role with a read-only context and throws ExceptionNotFound when no entity has
        /// that ID.
        /// </summary>
        public ObjAccess.Poco.Role Get(long roleId)
        {
            var user = _currentUserService.GetCurrentUser();
            ObjAccess.Role role;
            SellenorDBCollection<ObjAccess.ChangeLog> changeLogCollection;

            using (var securityContext = _securityContextManager.GetSecurityContextReadOnly(user))
            {
                securityContext.Context.LoadEntityByID(out role, roleId);
            }

            if (role == null)
            {
                throw new ExceptionNotFound(string.Format("Could not find Role with ID {0}.", roleId));
            }

            // Adds the permissions the role lacks to its context in memory; the filter then
            // removes those not allowed for the tenant. This method never calls Save, so only the
            // returned object reflects these additions.
            AddMissingPermissions(role, false);
            var tenantPermissionFilter = _tenantPermissionFilterFactory.CreateForRoleUpdate();
            tenantPermissionFilter.RemoveFromRole(role);

            var pocoRole = new ObjAccess.Poco.Role();
            pocoRole.Fill(role, false);
            changeLogCollection = _changeLogService.GetChangeLog(role, null);
            pocoRole.SetChangeLog(changeLogCollection, _changeLogConversionFunctions);

            return pocoRole;
        }

        /// <summary>
        /// Builds an unsaved template role whose permissions are those the current user's filter
        /// lets through, starting from PermissionServices.NoPermissions.
        /// </summary>
        public ObjAccess.Poco.Role GetDefault()
        {
            var newTenantPermissionFilter = _tenantPermissionFilterFactory.CreateForCurrentUser(true);
            var newPermissions = newTenantPermissionFilter.Filter(PermissionServices.NoPermissions);
            
            var geminiRole = 
                ObjAccess.Poco.Services.CreateEntity<ObjAccess.Role>(null);

            // Each filtered permission is copied into the new role's own context before it is
            // assigned, rather than attaching the filter's instances directly.
            geminiRole.Permissions = newPermissions.Select(p => geminiRole.DBContext.CopyToContext(p)).ToSellenorDBCollection();
            var pocoRole = new ObjAccess.Poco.Role();
            // This is the only Fill call here that passes true; every other Fill in the class
            // passes false.
            pocoRole.Fill(geminiRole, true);
            var changeLogCollection = _changeLogService.GetChangeLog(geminiRole, null);
            pocoRole.SetChangeLog(changeLogCollection, _changeLogConversionFunctions);

            return pocoRole;
        }

        /// <summary>
        /// Creates the entity in a lock-keeping context, exports the client data into it with two
        /// hooks, saves, writes the change log and returns a fresh plain object.
        /// </summary>
        public ObjAccess.Poco.Role Create(ObjAccess.Poco.Role role)
        {
            SellenorDBContext context;
            ObjAccess.Role geminiRole;
            var user = _currentUserService.GetCurrentUser();

            using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(user))
            {
                context = securityContext.Context;
                
                geminiRole = Services.CreateEntityBySchema<ObjAccess.Role>(context, ObjAccess.Role.ClassSchema.ClassName, securityContext.NoIdOnObjectAccess());
                // The change log object is attached before the export but handed to the change log
                // service only after Save, so a failing hook or save leaves no log entry.
                var changeLogObject = new ChangeLogObject(geminiRole, ChangeType.Create);
                role.ChangeLogData = changeLogObject;

                role.ExportToGeminiObject(geminiRole, new MelvoRa.Gemini.Poco.Services.ExportParameters<ObjAccess.Role>()
                {
                    AfterExport = newRole =>
                    {
                        // Runs once the fields are exported, so the duplicate check sees the
                        // DisplayName the client sent, together with the new role's ObjectID.
                        context.CheckForExistingEntity(new SellenorDBField(ObjAccess.Role.MemberSchema.DisplayName, newRole.DisplayName), newRole.ObjectID);
                    },
                    AfterReferencedObjects = newRole =>
                    {
                        // Loading is limited to cached data while missing permissions are added to
                        // the new role, and is switched back off right after.
                        newRole.DBContext.LoadCachedOnly = true;
                        AddMissingPermissions(geminiRole, true);
                        newRole.DBContext.LoadCachedOnly = false;
                        var tenantPermissionFilter = _tenantPermissionFilterFactory.CreateForRoleUpdate();
                        // The tenant filter runs after the additions, so added permissions the
                        // tenant may not use are stripped again before saving.
                        tenantPermissionFilter.RemoveFromRole(newRole);
                        // Throws ExceptionBadRequest for the first assigned user or group not
                        // found in its directory, which stops the create before Save.
                        CheckConsistency(geminiRole);
                    }
                });

                securityContext.Save(false);

                _changeLogService.AddChangeLog(changeLogObject, null, null);
                // The result is filled from the saved entity, not returned from the input object.
                var clonedRole = new ObjAccess.Poco.Role();
                clonedRole.Fill(geminiRole, false);
                var changeLogCollection = _changeLogService.GetChangeLog(geminiRole, null);
                clonedRole.SetChangeLog(changeLogCollection, _changeLogConversionFunctions);

                return clonedRole;
            }
        }

        /// <summary>
        /// Loads the role under a lock-keeping context, exports the client changes onto it, checks
        /// them, saves, logs, and only then completes and filters permissions for the returned
        /// copy.
        /// </summary>
        public ObjAccess.Poco.Role Update(long roleId, ObjAccess.Poco.Role role)
        {
            var user = _currentUserService.GetCurrentUser();
            using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(user))
            {
                var context = securityContext.Context;

                context.LoadEntityByID(out ObjAccess.Role geminiRole, roleId);

                if (geminiRole == null)
                {
                    throw new ExceptionNotFound(string.Format("Role with ID {0} was not found.", roleId));
                }
                if (geminiRole.ReadOnly)
                {
                    // For a read-only role the incoming data object is adjusted before the export;
                    // the update itself is still allowed, unlike Delete.
                    role.ConfigureForReadOnly();
                }

                var changeLogObject = new ChangeLogObject(geminiRole, ChangeType.Update);
                role.ChangeLogData = changeLogObject;

                geminiRole.ChangeOnlyIfValueChanged = true;
                role.ExportToGeminiObject(geminiRole, new MelvoRa.Gemini.Poco.Services.ExportParameters<ObjAccess.Role>()
                {
                    AfterExport = changedRole =>
                    {
                        // The role's own ObjectID goes with the name so the check can tell the
                        // role apart from another role with the same DisplayName.
                        context.CheckForExistingEntity(new SellenorDBField(
                            ObjAccess.Role.MemberSchema.DisplayName,
                            changedRole.DisplayName), ((SellenorDBEntity)changedRole).ObjectID);
                    },
                    AfterReferencedObjects = CheckConsistency
                });

                securityContext.Save(false);

                _changeLogService.AddChangeLog(changeLogObject, null, null);
                
                // Runs after Save and the change log, and no second Save follows, so the added
                // permissions and the filtering shape only the returned object.
                AddMissingPermissions(geminiRole, true);
                var tenantPermissionFilter = _tenantPermissionFilterFactory.CreateForRoleUpdate();

                tenantPermissionFilter.RemoveFromRole(geminiRole);
                var clonedRole = new ObjAccess.Poco.Role();
                clonedRole.Fill(geminiRole, false);

                var changeLogCollection = _changeLogService.GetChangeLog(geminiRole, null);
                clonedRole.SetChangeLog(changeLogCollection, _changeLogConversionFunctions);
                
                return clonedRole;
            }
        }

        /// <summary>
        /// Deletes a role together with its permissions and access rights; read-only roles are
        /// refused with ExceptionForbidden.
        /// </summary>
        public void Delete(long roleId)
        {
            var user = _currentUserService.GetCurrentUser();

            using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(user))
            {
                var context = securityContext.Context;

                context.LoadEntityByID(out ObjAccess.Role geminiRole, roleId);

                if (geminiRole == null)
                {
                    throw new ExceptionNotFound(string.Format("Role with ID {0} was not found.", roleId));
                }

                if (geminiRole.ReadOnly)
                {
                    throw new ExceptionForbidden("Not allowed to DELETE read only role '"+geminiRole.DisplayName+"'");
                }

                var changeLogObject = new ChangeLogObject(geminiRole, ChangeType.Delete);
                // The permission set is recorded as deleted in the change log before the
                // permission entities are removed.
                changeLogObject.AddDeletedMulti(ObjAccess.Role.MemberSchema.Permissions, false);

                // Permissions and access rights are deleted as entities of their own before the
                // role, all within the single Save below.
                foreach (var permission in geminiRole.Permissions)
                {
                    context.DeleteEntity(permission);
                }

                foreach (var accessRight in geminiRole.AccessRights)
                {
                    context.DeleteEntity(accessRight);
                }

                // Only the links to users and groups are cleared; the users and groups themselves
                // are not deleted.
                geminiRole.Users = null;
                geminiRole.Groups = null;

                context.DeleteEntity(geminiRole);
                securityContext.Save(false);

                _changeLogService.AddChangeLog(changeLogObject, null, null);
            }
        }

        /// <summary>
        /// Returns the current user's roles from the internal manager; these are filtered by
        /// tenant, but no missing permissions are added.
        /// </summary>
        public IEnumerable<ObjAccess.Poco.Role> GetForAuthenticatedUser()
        {
            var user = _currentUserService.GetCurrentUser();
            var roles = _rolesManagerInternal.GetForUser(user);

            var tenantPermissionFilter = _tenantPermissionFilterFactory.CreateForRoleUpdate();

            tenantPermissionFilter.RemoveFromRoles(roles);
            var pocoRoles = ObjAccess.Poco.Role.Import(roles, false);

            foreach (var pocoRole in pocoRoles)
            {
                // The change log is fetched per role, so a user with three roles costs three
                // change log lookups.
                var changeLogCollection = _changeLogService.GetChangeLog(pocoRole, null);
                pocoRole.SetChangeLog(changeLogCollection, _changeLogConversionFunctions);
            }

            return pocoRoles;
        }

        /// <summary>
        /// With showReferences true, each role is completed and filtered before import; with false,
        /// roles are imported as loaded and Import receives true.
        /// </summary>
        public IEnumerable<ObjAccess.Poco.Role> GetForCurrentUser(bool showReferences)
        {
            var user = _currentUserService.GetCurrentUser();
            using (var securityContext = _securityContextManager.GetSecurityContextReadOnly(user))
            {
                securityContext.LoadRoles(out SellenorDBCollection<ObjAccess.Role> roles, null);

                if (showReferences)
                {
                    foreach (var role in roles)
                    {
                        AddMissingPermissions(role, false);
                        // A new filter is made for every role in the loop.
                        var tenantPermissionFilter = _tenantPermissionFilterFactory.CreateForRoleUpdate();
                        tenantPermissionFilter.RemoveFromRole(role);
                    }
                }
                var pocoRoles = ObjAccess.Poco.Role.Import(roles, !showReferences);

                foreach (var pocoRole in pocoRoles)
                {
                    var changeLogCollection = _changeLogService.GetChangeLog(pocoRole, null);
                    pocoRole.SetChangeLog(changeLogCollection, _changeLogConversionFunctions);
                }

                return pocoRoles;
            }
        }

        public IEnumerable<ObjAccess.Poco.Role> GetByUserIdentifier(string userId)
        {
            // The user returned through the out parameter is discarded; only the roles are used.
            var roles =  _rolesManagerInternal.GetByIdentifier(userId, out Authentication.User _);

            var tenantPermissionFilter = _tenantPermissionFilterFactory.CreateForRoleUpdate();
            tenantPermissionFilter.RemoveFromRoles(roles);

            var pocoRoles = ObjAccess.Poco.Role.Import(roles, false);

            foreach (var pocoRole in pocoRoles)
            {
                var changeLogCollection = _changeLogService.GetChangeLog(pocoRole, null);
                pocoRole.SetChangeLog(changeLogCollection, _changeLogConversionFunctions);
            }

            return pocoRoles;
        }

        public IEnumerable<ObjAccess.Poco.Role> GetByUserLoginName(string userLoginName)
        {
            // ToList fixes the roles once, so the filter and the import work over the same list.
            var roles = _rolesManagerInternal.GetByLogin(userLoginName).ToList();
            var tenantPermissionFilter = _tenantPermissionFilterFactory.CreateForRoleUpdate();
            tenantPermissionFilter.RemoveFromRoles(roles);
            var pocoRoles = ObjAccess.Poco.Role.Import(roles, false);

            foreach (var pocoRole in pocoRoles)
            {
                var changeLogCollection = _changeLogService.GetChangeLog(pocoRole, null);
                pocoRole.SetChangeLog(changeLogCollection, _changeLogConversionFunctions);
            }

            return pocoRoles;
        }

        /// <summary>
        /// Builds an AND selector from the optional criteria and returns light reference objects,
        /// without change logs, for the matching roles.
        /// </summary>
        public IEnumerable<ObjAccess.Poco.Role.ReferenceObject> GetRoleReferences(
            string prefix,
            bool ignoreTemplates)
        {
            var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);

            // A null, empty or whitespace prefix adds no name condition, so every role readable by
            // the user can match.
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                // The prefix becomes a LIKE pattern with a trailing wildcard; for example "Adm"
                // gives "Adm*", matching names that start with "Adm".
                selector.AddNode(SellenorDBFilter.F(ObjAccess.Role.MemberSchema.DisplayName, prefix + "*", SellenorDBFilter.Compare.LIKE, false));
            }

            if (ignoreTemplates)
            {
                // Templates here are roles marked ReadOnly; this condition keeps only roles whose
                // ReadOnly is false.
                selector.AddNode(SellenorDBFilter.F(ObjAccess.Role.MemberSchema.ReadOnly, false));
            }

            SellenorDBCollection<ObjAccess.Role> collection;
            var user = _currentUserService.GetCurrentUser();
            using (var securityContext = _securityContextManager.GetSecurityContextReadOnly(user))
            {
                securityContext.LoadRoles(out collection, selector);
            }

            var pocoList = new List<ObjAccess.Poco.Role.ReferenceObject>();

            foreach (var geminiObj in collection)
            {
                var pocoObj = new ObjAccess.Poco.Role.ReferenceObject();
                pocoObj.Fill(geminiObj);
                pocoList.Add(pocoObj);
            }

            return pocoList.AsEnumerable();
        }

        /// <summary>
        /// An item with no external tenant uses the current user's token type. An item in the
        /// master tenant uses Master, and any other tenant uses Tenant.
        /// </summary>
        private TokenType GetTokenTypeForDirectoryItem(ObjAccess.DirectoryItem directoryItem, Authentication.User currentUser)
        {
            if (string.IsNullOrEmpty(directoryItem.ExternalTenantIdentifier))
            {
                return currentUser.GetTokenType();
            }

            return _tenantService.IsMasterTenantId(directoryItem.ExternalTenantIdentifier)
                ? TokenType.Master
                : TokenType.Tenant;
        }

        /// <summary>
        /// Checks assigned users first and then groups, each against the directory of its own
        /// tenant; the first item not found throws ExceptionBadRequest, so later items are not
        /// checked.
        /// </summary>
        private void CheckConsistency(ObjAccess.Role role)
        {
            var user = _currentUserService.GetCurrentUser();

            foreach (var accessUser in role.Users)
            {
                var tokenType = GetTokenTypeForDirectoryItem(accessUser, user);
                var directory =
                    _tenantMaintenanceServices.GetDirectoryByTenantId(
                        accessUser.ExternalTenantIdentifier,
                        tokenType);
                // Directory parameters are built for the current user, not for the item being
                // checked.
                var directoryParameters = directory.GetAdditionalParameters(user);

                if (directory.GetUserByIdentifier(accessUser.DirectoryIdentifier, directoryParameters) == null)
                {
                    var directoryName =
                        DirectoryServices.GetDisplayName(_directoryInitParametersFactory.CreateInstance());

                    throw new ExceptionBadRequest("User '" + accessUser.DisplayName +
                        "' with indentifier '" + accessUser.DirectoryIdentifier +
                        "' was not found in " + directoryName + ".");
                }
            }

            foreach (var accessGroup in role.Groups)
            {
                var tokenType = GetTokenTypeForDirectoryItem(accessGroup, user);
                var directory =
                    _tenantMaintenanceServices.GetDirectoryByTenantId(
                        accessGroup.ExternalTenantIdentifier,
                        tokenType);
                var directoryParameters = directory.GetAdditionalParameters(user);

                if (directory.GetGroupByIdentifier(accessGroup.DirectoryIdentifier, directoryParameters) == null)
                {
                    var directoryName =
                        DirectoryServices.GetDisplayName(_directoryInitParametersFactory.CreateInstance());

                    throw new ExceptionBadRequest("Group '" + accessGroup.DisplayName +
                        "' with indentifier '" + accessGroup.DirectoryIdentifier +
                        "' was not found in " + directoryName + ".");
                }
            }
        }

        /// <summary>
        /// Works out which known permissions the role lacks and adds a copy of each to the role's
        /// context as a new entity linked to the role; nothing is saved here.
        /// </summary>
        private void AddMissingPermissions(ObjAccess.Role role, bool resetMissing)
        {
            var missingPermissions = PermissionServices.GetMissing(role.Permissions);

            // Outside multi-tenant mode every missing permission is added unfiltered.
            if (_webClientConfiguration.MultiTenant)
            {
                var tenantPermissionFilter = _tenantPermissionFilterFactory.CreateForRoleUpdate();

                missingPermissions = tenantPermissionFilter.Filter(missingPermissions);

                // A read-only role is also reset to its defaults, given the filtered missing list
                // and the same filter.
                if (role.ReadOnly)
                {
                    DefaultPermissions.ResetPermissionsToDefault(role.DBContext, role, 
                        missingPermissions, tenantPermissionFilter);
                }
            }

            foreach (var missingPermission in missingPermissions)
            {
                // The copy is made in the role's own context, because the missing permissions come
                // from PermissionServices.
                var newPermission = role.DBContext.CopyToContext(missingPermission);

                newPermission.Role = role;
                // The copy's id is cleared so it carries no id of the source permission.
                PocoEntity.SetNoId(newPermission);
                role.DBContext.UpdateEntity(newPermission);
            }
        }
    }
}
