using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using MethodTimer;
using Microsoft.Extensions.Logging;
using ObjAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.AccessRights
{
    /// <summary>
    /// Works out one user's access to a permission schema from the user's roles, default
    /// permissions of read-only roles, and the no-email rules. Results are kept in the per-request
    /// cache, so repeated checks in the same request skip the role and database lookups.
    /// </summary>
    public class AccessService : IAccessService
    {
        private const string CacheIdBase = "WebClient.Authentication.AuthServices#Cache";
        /// <summary>
        /// One tenant permission filter is built per request and shared by every access check made
        /// during that request.
        /// </summary>
        private const string TenantPermissionFilterCacheId = CacheIdBase + "/AuthenticatedUser";
        /// <summary>
        /// The full key adds the schema class name and the kept element names joined by "/", for
        /// example ".../Permission-Foo#A/B". Elements in another order give another key.
        /// </summary>
        private const string PermissionCacheIdPrefix = CacheIdBase + "/Permission-";

        private readonly ILogger<AccessService> _logger;
        private readonly IPermissionsService _permissionsService;
        private readonly IRolesManagerInternal _rolesManager;
        private readonly ITenantPermissionFilterFactory _tenantPermissionFilterFactory;
        private readonly ICurrentRequestCache _requestCache;

        public AccessService(
            ILogger<AccessService> logger,
            IPermissionsService permissionsService,
            IRolesManagerInternal rolesManager,
            ITenantPermissionFilterFactory tenantPermissionFilterFactory,
            ICurrentRequestCache requestCache)
        {
            _logger = logger;
            _permissionsService = permissionsService;
            _rolesManager = rolesManager;
            _tenantPermissionFilterFactory = tenantPermissionFilterFactory;
            _requestCache = requestCache;
        }

        [Time]
        public Root.Access GetAccessByModelSchema(User user, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement)
        {
            // A model schema with no matching permission schema never grants anything.
            if (!_permissionsService.GetPermissionSchema(schema, out var permissionSchema))
                return Root.Access.None;

            return GetAccessByPermissionSchema(user, permissionSchema, schemaElement, out _);
        }

        [Time]
        public Root.Access GetAccessByPermissionSchema(
            User user,
            SellenorRFLSchema schema,
            SellenorRFLSchemaElement schemaElement,
            out string forbiddenRoleName)
        {
            // Wraps the single element in a list so both overloads share one evaluation and cache
            // path.
            return GetAccessByPermissionSchema(user, schema, new List<SellenorRFLSchemaElement> { schemaElement }, out forbiddenRoleName);
        }

        [Time]
        public Root.Access GetAccessByPermissionSchema(
            User user,
            SellenorRFLSchema schema,
            List<SellenorRFLSchemaElement> schemaElements,
            out string forbiddenRoleName)
        {
            // The filter is created only on a cache miss and stored for the rest of the request,
            // so the user passed on later calls in the same request is not used to rebuild it.
            if (!_requestCache.LoadCacheItem(TenantPermissionFilterCacheId, out ITenantPermissionFilter filter))
                _requestCache.StoreCacheItem(TenantPermissionFilterCacheId, filter = _tenantPermissionFilterFactory.CreateForUser(user, false));
            // Runs before the null check on the element list, so the filter sees the schema even
            // when the result is no access.
            filter.CheckPermission(schema);

            // A null list yields no access and no forbidden role. The filter has already been
            // created and stored at this point.
            if (schemaElements == null)
            {
                forbiddenRoleName = null;
                return Root.Access.None;
            }

            // Check remaining schema elements against permission schema. They can't have Authorization data, therefore they're not part of the permission schema.
            schemaElements = schemaElements
                .Where(se => se != null)
                .Where(se => schema.SE(se.Name) != null)
                .ToList();

            // If there are no more elements to check, the function couldn't determine access. Therefore no access is beeing sent.
            if (!schemaElements.Any())
            {
                forbiddenRoleName = null;
                return Root.Access.None;
            }

            // Check EMailPermission for users without email address
            if (string.IsNullOrEmpty(user.Email))
            {
                // A user with no email address is revoked only when every kept element holds a
                // valid Denied level in the no-email permission. If any element differs,
                // evaluation goes on to the roles.
                var permission = _permissionsService.GetNoEmailPermissions()
                    .Find(o => o.Schema == schema);
                if (permission != null
                    && schemaElements.All(se =>
                    {
                        se.GetData(permission, out long level);
                        if (Root.ValidateAccess(level) && level == (long)Root.Access.Denied)
                            return true;
                        return false;
                    }
                ))
                {
                    forbiddenRoleName = null;
                    return Root.Access.Denied;
                }
            }

            // Check whether we already know permissions for this user
            var schemaElementNames = schemaElements.Select(se => se.Name);
            // The cache key is taken after null and unknown elements are filtered out, so lists
            // that differ only in those entries share a cached result.
            var cacheId = $"{PermissionCacheIdPrefix}{schema.ClassName}#{string.Join("/", schemaElementNames)}";

            // A cached result includes the forbidden role name, so callers get the same out value
            // as on the first evaluation.
            if (_requestCache.LoadCacheItem(cacheId, out AccessCache myaccess))
            {
                forbiddenRoleName = myaccess.ForbiddenRoleName;
                return myaccess.MyAccess;
            }

            myaccess = new AccessCache();

            // Loop roles
            var roles = _rolesManager.GetForUser(user);
            // Allowed from any role is kept unless a later role returns Denied. The first Denied
            // wins, records that role's display name and ends the loop. If no role grants, the
            // result stays None.
            foreach (var role in roles)
            {
                // Check necessary permission
                var eval = GetAccess(role, schema, schemaElements);
                // Access forbidden breaks evaluation
                if (eval == Root.Access.Denied)
                {
                    myaccess.ForbiddenRoleName = role.DisplayName;
                    myaccess.MyAccess = Root.Access.Denied;
                    break;
                }

                if (eval == Root.Access.Allowed)
                    myaccess.MyAccess = Root.Access.Allowed;
                else
                {
                    // Check default permission
                    if (role.ReadOnly)
                    {
                        // Default permissions are consulted only for read-only roles whose own
                        // permission did not grant. They use the request-wide filter.
                        var defaultperm = DefaultPermissions.GetPermissionFor(role, schema, filter);
                        var defaulteval = GetAccess(defaultperm, schemaElements);
                        // Access forbidden breaks evaluation
                        if (defaulteval == Root.Access.Denied)
                        {
                            myaccess.ForbiddenRoleName = role.DisplayName;
                            myaccess.MyAccess = Root.Access.Denied;
                            break;
                        }
                        if (defaulteval == Root.Access.Allowed)
                            myaccess.MyAccess = Root.Access.Allowed;
                    }
                }
            }
            // Denied and None results are cached too, so the rest of the request sees
            // the same answer.
            _requestCache.StoreCacheItem(cacheId, myaccess);

            forbiddenRoleName = myaccess.ForbiddenRoleName;
            return myaccess.MyAccess;
        }

        /// <returns>The maximum possible access level. If no database entries are available <see cref="Root.Access.None"/> will be returned.</returns>
        [Time]
        public Root.Access GetAccess(Role role, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement)
        {
            // Loads this role's permission entities for the schema. Only the first one is used.
            // Extra entries are logged but otherwise ignored.
            var sel = new SellenorDBSelector(true);
            sel.AddNode(SellenorDBFilter.F(Permission.MemberSchema.Role, role.ObjectID));
            var entities = role.DBContext.LoadEntitiesBySchema(schema, sel, false);
            // No permission found for role, SchemaElement or enhanced permission (default permission)
            if (entities.Count == 0)
                return Root.Access.None;

            var permission = entities[0] as Permission;
            if (1 < entities.Count)
            {
                _logger.LogError("Multiple permission objects of type '{SchemaClassName}' found for role '{RoleDisplayName}'.", schema.ClassName, role.DisplayName);
            }

            return GetAccess(permission, schemaElement);
        }

        /// <summary>
        /// Any element that grants returns Allowed at once. Otherwise the highest level seen by the
        /// enum comparison is returned, starting from None for an empty list.
        /// </summary>
        private Root.Access GetAccess(Role role, SellenorRFLSchema schema, IEnumerable<SellenorRFLSchemaElement> schemaElements)
        {
            Root.Access evaluation = Root.Access.None;
            foreach (var se in schemaElements)
            {
                var tempeval = GetAccess(role, schema, se);
                if (tempeval == Root.Access.Allowed)
                    return Root.Access.Allowed;

                if (evaluation < tempeval)
                    evaluation = tempeval;
            }
            return evaluation;
        }

        /// <summary>
        /// Gets the maxim access rights from permission for the selected schema element.
        /// Note that access value of zero is returned if Permission is null.
        /// </summary>
        /// <param name="permission">the permission to be checked</param>
        /// <param name="schemaElement">The schema element containg the value of the current access right of the Permission.</param>
        /// <returns>The current access right for the selected schema element. If Permission.Access is null or Permission is null the <see cref="Root.Access.None"/> value will be returned.</returns>
        [Time]
        public Root.Access GetAccess(Permission permission, SellenorRFLSchemaElement schemaElement)
        {
            if (permission == null)
                return Root.Access.None;

            schemaElement.GetData(permission, out long access);
            // Stored values that are not valid access levels count as no access instead of being
            // cast to an undefined enum value.
            if (!Root.ValidateAccess(access))
                return Root.Access.None;

            return (Root.Access)Enum.ToObject(typeof(Root.Access), access);
        }

        /// <summary>
        /// Same rule as the role overload: Allowed short-circuits, otherwise the maximum enum value
        /// wins.
        /// </summary>
        private Root.Access GetAccess(Permission permission, IEnumerable<SellenorRFLSchemaElement> schemaElements)
        {
            Root.Access evaluation = Root.Access.None;
            foreach (var se in schemaElements)
            {
                var tempeval = GetAccess(permission, se);
                if (tempeval == Root.Access.Allowed)
                    return Root.Access.Allowed;

                if (evaluation < tempeval)
                    evaluation = tempeval;
            }
            return evaluation;
        }
    }
}
