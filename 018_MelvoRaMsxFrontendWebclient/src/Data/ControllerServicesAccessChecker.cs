/*
 * Answers whether the current user may access an object given by Gemini ID or entity, optionally
 * for one member of the combined access right. The core CheckAccess resolves the model schema from
 * the static schema set and loads the matching rights from the user's security context. It then
 * keeps those rights belonging to the user's accessors or roles and combines them. The
 * IsAccessAllowedBySchemaElement overloads call it and test the combined right on one member, and
 * the entity overload first lets a per-schema function pick the checked entity or supply its own
 * right.
 */
using System;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using ObjAccess;
using static ObjAccess.Root;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    /// <summary>
    /// Evaluates the access rights stored in the current user's security context for an object:
    /// the rights whose accessor is the user, one of the user's groups or roles are combined, and
    /// Denied wins over Allowed. A schema without access-right schema grants with no right object;
    /// so does the SeeAll permission when no right says Denied.
    /// </summary>
    public class ControllerServicesAccessChecker : IControllerServicesAccessChecker
    {
        /// <summary>
        /// Built once when the type initialises and shared by all instances; it maps a Gemini ID to
        /// its model schema.
        /// </summary>
        private static readonly SellenorRFLSchemaSet SchemaSet = CreateSchemaSet();

        private readonly ICurrentUserService _currentUserService;
        private readonly ISecurityContextManager _securityContextManager;
        private readonly IAccessorsManager _accessorsManager;
        private readonly IRolesManagerInternal _rolesManager;
        private readonly IAccessService _accessService;

        public ControllerServicesAccessChecker(ICurrentUserService currentUserService, ISecurityContextManager securityContextManager,
            IAccessorsManager accessorsManager, IRolesManagerInternal rolesManager, IAccessService accessService)
        {
            _currentUserService = currentUserService;
            _securityContextManager = securityContextManager;
            _accessorsManager = accessorsManager;
            _rolesManager = rolesManager;
            _accessService = accessService;
        }

        public (bool hasAccess, AccessRight AccessRight) CheckAccess<TGeminiType>(SellenorDBEntity entity, SellenorRFLSchemaElement ar,
            Func<SellenorDBEntity, bool> alwaysAllow, Func<SellenorDBEntity, bool> alwaysDeny,
            ParametersBase<TGeminiType>.GenericGetCheckEntityMap? getCheckEntityMap) where TGeminiType : SellenorDBEntity, new()
        {
            // Same precedence as the services' HasAccess: an allow override wins, then a deny
            // override, then the schema-element check; overrides return a null right.
            if (alwaysAllow != null && alwaysAllow(entity))
                return (true, null);
            if (alwaysDeny != null && alwaysDeny(entity))
                return (false, null);
            var allowed = IsAccessAllowedBySchemaElement(entity, getCheckEntityMap, ar, out AccessRight right);
            return (allowed, right);
        }

        public bool CheckAccess(string geminiId, SellenorRFLSchema schema, out AccessRight accessRight)
        {
            accessRight = null;
            // An ID whose schema is not registered is denied with a null right.
            if (!SchemaSet.FindSchemaByGeminiId(geminiId, out var modelSchema, out _))
                return false;

            var user = _currentUserService.GetCurrentUser();
            // Zero IDs are dropped so that a right holding 0 in one of its accessor references
            // does not match on that field.
            var accessors = _accessorsManager.GetAccessors(user).Select(a => a.ObjectID).Where(id => id != 0).ToList();
            var roles = _rolesManager.GetForUser(user).Select(r => r.ObjectID).ToList();
            using (var sc = _securityContextManager.GetSecurityContextReadOnly(user))
            {
                var selector = new SellenorDBSelector(true);
                // Only rights stored for this Gemini ID are loaded.
                selector.AddNode(SellenorDBFilter.F(AccessRight.MemberSchema.GeminiIdentifier, geminiId));
                sc.LoadAccessRights(out SellenorDBCollection<AccessRight> rights, selector);
                accessRight = AccessRightServices.CombineForSchema(rights.Where(r =>
                    accessors.Contains(r.AccessorUser_RefID) || accessors.Contains(r.AccessorGroup_RefID)
                    || accessors.Contains(r.Accessor_RefID) || roles.Contains(r.AccessorRole_RefID)), modelSchema);
            }

            // A null combination grants access, and callers read the null right as full access
            // through IsAllowed.
            if (accessRight == null)
                return true;

            AccessRightViewable.MemberSchema.View.GetData(accessRight, out Access view);
            // A decided View answers directly; only a View of None falls through to the SeeAll
            // permission.
            if (view != Access.None)
                return view == Access.Allowed;

            // SeeAll is looked up on the passed schema, not on modelSchema: permission schemas go
            // through the permission-schema lookup, all others through the model-schema lookup.
            var seeAll = schema.IsRFLType(Permission.ClassSchema)
                ? _accessService.GetAccessByPermissionSchema(user, schema, PermissionConfiguration.MemberSchema.SeeAll, out _)
                : _accessService.GetAccessByModelSchema(user, schema, PermissionConfiguration.MemberSchema.SeeAll);
            if (seeAll != Access.Allowed)
                return false;
            // The right is cleared so SeeAll acts as full access for every member checked
            // afterwards.
            accessRight = null;
            return true;
        }

        public bool HasPermissionAndAccessBySchemaElement(SellenorDBEntity entity, SellenorRFLSchemaElement permissionsSchema, SellenorRFLSchemaElement accessRightsSchema)
        {
            // Both parts must pass: the permission member must be Allowed for the schema, and the
            // object's right must allow the access-right member.
            return _accessService.GetAccessByModelSchema(_currentUserService.GetCurrentUser(), entity.Schema, permissionsSchema) == Access.Allowed
                && IsAccessAllowedBySchemaElement(entity.GeminiID, entity.Schema, accessRightsSchema);
        }

        public bool HasAccessRightBySchemaElement(string geminiid, SellenorRFLSchemaElement se, out AccessRight ar)
        {
            ar = null;
            return SchemaSet.FindSchemaByGeminiId(geminiid, out var schema, out _)
                && IsAccessAllowedBySchemaElement(geminiid, schema, se, out ar);
        }

        public bool IsAccessAllowedBySchemaElement(string geminiid, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement, out AccessRight accessRight)
        {
            accessRight = null;
            // A null member grants access without loading any rights and leaves the right null.
            if (schemaElement == null)
                return true;
            if (!CheckAccess(geminiid, schema, out accessRight))
                return false;
            // A right that passed the view check still has to allow the requested member.
            return IsAllowed(accessRight, schemaElement);
        }

        public bool IsAccessAllowedBySchemaElement(string geminiid, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement)
        {
            return IsAccessAllowedBySchemaElement(geminiid, schema, schemaElement, out _);
        }

        public bool IsAccessAllowedBySchemaElement<TGeminiType>(SellenorDBEntity entity, ParametersBase<TGeminiType>.GenericGetCheckEntityMap map,
            SellenorRFLSchemaElement schemaElement, out AccessRight accessRight) where TGeminiType : SellenorDBEntity, new()
        {
            // A mapped function decides on its check entity first; a right it hands out is tested
            // instead of the entity's own, otherwise the entity itself is checked as well.
            if (map != null && map.TryGetValue(entity.Schema, out var getCheckEntity))
            {
                // The mapped function can deny outright; when it allows and supplies a right, that
                // right replaces the entity's own.
                if (!getCheckEntity((TGeminiType)entity, out accessRight))
                    return false;
                // Example: if the function supplies a right whose member is Denied, access fails
                // without the entity's own rights being loaded.
                if (accessRight != null)
                    return schemaElement == null || IsAllowed(accessRight, schemaElement);
            }

            // Reached with no mapping, or when the mapping allowed without supplying a right.
            return IsAccessAllowedBySchemaElement(entity.GeminiID, entity.Schema, schemaElement, out accessRight);
        }

        /// <summary>
        /// No right object means full access.
        /// </summary>
        private static bool IsAllowed(AccessRight accessRight, SellenorRFLSchemaElement schemaElement)
        {
            if (accessRight == null)
                return true;
            // Any stored value other than Allowed, including None, denies the member.
            schemaElement.GetData(accessRight, out Access access);
            return access == Access.Allowed;
        }

        private static SellenorRFLSchemaSet CreateSchemaSet()
        {
            var schemaSet = SellenorRFLSchemaSet.Create();
            TC.Root.RegisterSchema(schemaSet);
            ObjAccess.Root.RegisterSchema(schemaSet);
            Clerk.Root.RegisterSchema(schemaSet);
            TNT.Root.RegisterSchema(schemaSet);
            // The base entity schema is registered as well, so IDs of plain entities resolve too.
            schemaSet.RegisterSchema(SellenorDBEntity.ClassSchema);
            return schemaSet;
        }
    }
}
