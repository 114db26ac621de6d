using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using ObjAccess;

using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using Services = MelvoRa.Gemini.ObjectAccess.Services;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication;

/// <summary>
///     Handles permissions for users.
/// </summary>
public class PermissionsService : IPermissionsService
{
    /// <summary>
    /// Prepended to each candidate schema key to form the class name of the matching permission
    /// schema.
    /// </summary>
    public const string PERMISSON_SCHEMA_PREFIX = "Perm_";
    private readonly WebClientConfiguration _configuration;
    private readonly IRolesManagerInternal _rolesManager;
    private readonly ITenantPermissionFilterFactory _tenantPermissionFilterFactory;
    private readonly ICurrentUserService _currentUserService;
    private readonly IRolesManagerInternal _rolesManagerInternal;

    public PermissionsService(IRolesManagerInternal rolesManager, IOptionsMonitor<WebClientConfiguration> configuration, ITenantPermissionFilterFactory tenantPermissionFilterFactory, ICurrentUserService currentUserService, IRolesManagerInternal rolesManagerInternal)
    {
        _rolesManager = rolesManager;
        // The configuration is read once here, so later changes seen by the options monitor do not
        // reach this instance.
        _configuration = configuration.CurrentValue;
        _tenantPermissionFilterFactory = tenantPermissionFilterFactory;
        _currentUserService = currentUserService;
        _rolesManagerInternal = rolesManagerInternal;
    }

    public IEnumerable<Permission> GetPermissions(
        User user
    )
    {
        if (user == null)
        {
            throw new ArgumentNullException(nameof(user));
        }

        // The parameterless path always uses the filter with ignoreIfForeign set to false.
        var roles = _rolesManager.GetForUser(user);

        return GetPermissions(user, roles, false);
    }

    public IEnumerable<Permission> GetPermissions(
        User user, ICollection<Role> roles, bool ignoreIfForeign
    )
    {
        long startStamp = Stopwatch.GetTimestamp();
        try
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            // The role rights are merged first; read-only defaults and no-e-mail defaults are
            // merged on top, and the tenant filter runs last so that it also limits the added
            // defaults.
            var permissions = PermissionServices.Combine(roles);
            // The same filter supplies the read-only defaults below and filters the final result.
            var filter = _tenantPermissionFilterFactory.CreateForCurrentUser(ignoreIfForeign);
            //2022-09-13 Extension of permisions by read only roles. 
            foreach (Role role in roles.Where(r => r.ReadOnly))
            {
                // Each read-only role re-merges the running result with its own defaults, so two
                // read-only roles add both sets.
                List<ObjAccess.Permission> combinationList = new List<Permission>(permissions);
                combinationList.AddRange(DefaultPermissions.GetPermissionsFor(role, filter));
                permissions = PermissionServices.Combine(combinationList);
            }

            //User without email always are added some default permissions.
            if (string.IsNullOrEmpty(user.Email))
            {
                List<Permission> combinationList = new List<Permission>(permissions);
                combinationList.AddRange(GetNoEmailPermissions());
                permissions = PermissionServices.Combine(combinationList);
            }

            return filter.Filter(permissions);
        }
        finally
        {
            // The elapsed time is logged even when the method throws, including for a null user.
            long endStamp = Stopwatch.GetTimestamp();
            Int64 scaledStampDiff = endStamp - startStamp;
            // Stopwatch ticks are scaled to TimeSpan ticks before conversion, and the fraction of
            // a millisecond is truncated.
            TimeSpan elapsedSpan = new TimeSpan((Int64)(MethodTimer.MethodTimerHelper.TimestampToTicks * scaledStampDiff));
            MethodTimeLogger.Log(MethodInfo.GetCurrentMethod(), (long)elapsedSpan.TotalMilliseconds);
        }
    }

    public Permission GetPermission(
        SellenorRFLSchema schema, User user
    )
    {
        // Unlike GetPermissions, read-only role defaults are not added here, so the result can
        // differ for read-only roles.
        var perms = _rolesManager.GetForUser(user);
        List<Permission> combination = PermissionServices.Combine(perms);

        //User without email always are added some default permissions.
        if (string.IsNullOrEmpty(user.Email))
        {
            List<Permission> tmp = new List<Permission>(combination);
            tmp.AddRange(GetNoEmailPermissions());
            combination = PermissionServices.Combine(tmp);
        }

        // The merge happens before filtering, so the no-e-mail defaults are also subject to the
        // tenant filter.
        var filter = _tenantPermissionFilterFactory.CreateForCurrentUser(false).Filter(combination);
        var permission = filter.Find(p => p.Schema == schema);
        // If the schema is absent after filtering, a no-permission entry is returned instead of
        // null.
        return permission ?? PermissionServices.NoPermission(schema);
    }

    public List<Permission> GetNoEmailPermissions()
    {
        var permissions = new List<Permission>();

        // Only single-tenant setups that check quarantine access via remoting grant every member
        // of both admin quarantine schemas. Otherwise only the Request member is granted.
        if (!_configuration.MultiTenant && _configuration.RoleConfiguration.CheckQuarantineAccessViaRemoting)
        {
            var adminQuarProperties = PermissionServices.NoPermission(Perm_AdminQuarantine.ClassSchema);
            PermissionServices.ResetAll(adminQuarProperties, Root.Access.Allowed);
            permissions.Add(adminQuarProperties);

            var adminQuarReview = PermissionServices.NoPermission(Perm_ReviewQuarantine.ClassSchema);
            PermissionServices.ResetAll(adminQuarReview, Root.Access.Allowed);
            permissions.Add(adminQuarReview);
        }
        else
        {
            var adminQuarProperties = PermissionServices.NoPermission(Perm_AdminQuarantine.ClassSchema);
            PermissionQuarantine.MemberSchema.Request.SetData(adminQuarProperties, Root.Access.Allowed);
            permissions.Add(adminQuarProperties);

            var adminQuarReview = PermissionServices.NoPermission(Perm_ReviewQuarantine.ClassSchema);
            PermissionQuarantine.MemberSchema.Request.SetData(adminQuarReview, Root.Access.Allowed);
            permissions.Add(adminQuarReview);
        }

        var userLists = PermissionServices.NoPermission(Perm_UserLists.ClassSchema);
        // User lists are fully granted, while the user quarantine below grants only Request.
        PermissionServices.ResetAll(userLists, Root.Access.Allowed);
        permissions.Add(userLists);

        var userQuar = PermissionServices.NoPermission(Perm_UserQuarantine.ClassSchema);
        PermissionQuarantine.MemberSchema.Request.SetData(userQuar, Root.Access.Allowed);
        permissions.Add(userQuar);

        //2022-08-17: Change/Change Password
        var passwordMgmt = PermissionServices.NoPermission(Perm_PasswordManagement.ClassSchema);
        Perm_PasswordManagement.MemberSchema.ManuallySet.SetData(passwordMgmt, Root.Access.Allowed);
        permissions.Add(passwordMgmt);

        return permissions;
    }

    public IEnumerable<ObjAccess.Poco.Permission> GetDefaultPermissions()
    {
        return PocoEntity.Import<ObjAccess.Poco.Permission, ObjAccess.Permission>(
            _tenantPermissionFilterFactory.CreateForCurrentUser(true).Filter(PermissionServices.NoPermissions), true
        ).Entities;
    }

    public IEnumerable<ObjAccess.Poco.Permission> GetPersonalPermissions()
    {
        var user = _currentUserService.GetCurrentUser();
        var perms = GetPermissions(user);
        // GetPermissions already filtered with ignoreIfForeign set to false, so this second pass
        // uses the same setting again.
        return PocoEntity.Import<ObjAccess.Poco.Permission, ObjAccess.Permission>(
            _tenantPermissionFilterFactory.CreateForCurrentUser(false).Filter(perms), true
        ).Entities;
    }

    public IEnumerable<ObjAccess.Poco.Permission> GetUserPermissionsByIdentifier(
        string userId
    )
    {
        if (string.IsNullOrWhiteSpace(userId))
        {
            throw new ArgumentException("User identifier must not be null or empty.", nameof(userId));
        }

        // The user comes back through the out parameter, and a null user makes GetPermissions
        // throw ArgumentNullException. Foreign-tenant handling is relaxed here because
        // ignoreIfForeign is true.
        var roles = _rolesManagerInternal.GetByIdentifier(userId, out User user);
        return PocoEntity.Import<ObjAccess.Poco.Permission, ObjAccess.Permission>(GetPermissions(user, roles, true), true).Entities;
    }

    public IEnumerable<ObjAccess.Poco.Permission> GetUserPermissionsByLogin(
        string userLoginName
    )
    {
        if (string.IsNullOrWhiteSpace(userLoginName))
        {
            throw new ArgumentException("User login name must not be null or empty.", nameof(userLoginName));
        }

        // The result is filtered by the calling user's tenant, not by the tenant of the looked-up
        // login.
        var currentUser = _currentUserService.GetCurrentUser();

        // Read-only and no-e-mail defaults are not added here, so this gives only role rights.
        var permissions = PermissionServices.Combine(_rolesManager.GetByLogin(userLoginName).ToList());

        return PocoEntity.Import<ObjAccess.Poco.Permission, ObjAccess.Permission>(
            _tenantPermissionFilterFactory.CreateForUser(currentUser, false).Filter(permissions), true
        ).Entities;
    }
    
    /// <summary>
    /// Findet eine Schema in MSXMEMORY, das zu dem spezifierten gegebenen Schema passt.
    /// Suchreihenfolge ist wie hier aufgelistet:
    /// Perm_ hinzufuegen (Perm_AB_Adr), ohne Tenant-Suffix suchen (Perm_AB_Adr),, Tenant-Suffix entfernen und - wenn vorhanden - ohne Tenant-Suffix suchen (Perm_AB_Adr_1000)
    /// </summary>
    /// <param name="targetSchema">z.B. AB.Adr_1000</param>
    /// <param name="permissonSchema">z.B. Perm_AB_Adr</param>
    /// <returns>True wenn gefunden, andernfalls False</returns>
    public bool GetPermissionSchema(SellenorRFLSchema targetSchema, out SellenorRFLSchema permissonSchema)
    {
        var context = Services.CreateMemoryContext();
        // Candidate keys are tried in the order the model yields them, and the first match wins.
        foreach (var key in Services.CreateSchemaKeysByModel(targetSchema).Select(s => PERMISSON_SCHEMA_PREFIX + s))
        {
            var found = context.SchemaSet.FindSchemaByClassName(key, out permissonSchema);
            if (found)
                return true;
        }
        permissonSchema = null;
        return false;
    }

    /// <summary>
    /// Prüft, db die im übergebenen Schema getätigte Aktion vom User ausgeführt werden darf.
    /// Es wird bei der Prüfung jeweils ein Perm_-Schema anhand des Namens des targetrSchemas ermittelt 
    /// Suchreihenfolge ist wie hier aufgelistet:
    /// Perm_ hinzufuegen (Perm_AB_Adr), ohne Tenant-Suffix suchen (Perm_AB_Adr),, Tenant-Suffix entfernen und - wenn vorhanden - ohne Tenant-Suffix suchen (Perm_AB_Adr_1000)
    /// </summary>
    /// <param name="permissions">Die effektiven Berechtigungen des Uses</param>
    /// <param name="targetSchema">z.B. AB.Adr_1000</param>
    /// <param name="schemaElement">Das Schema in Verbindung mit der Ableitung von der Alias-Konstanten ist der Schlüssel für den aufzurufenden Test</param>
    /// <returns>True wenn die Aktion erlaubt ist, andernfalls False</returns>
    public bool IsAllowedByTagetSchema(IEnumerable<Permission> permissions, SellenorRFLSchema targetSchema, SellenorRFLSchemaElement schemaElement)
    {
        // The return value is ignored, and a null schema alone signals that nothing was found.
        GetPermissionSchema(targetSchema, out SellenorRFLSchema permissonSchema);
        if(permissonSchema == null)
            throw new GeminiException($"No permissions schema found for target class '{targetSchema.ClassName}'.");
        return IsAllowed(permissions, permissonSchema, schemaElement);
    }

    /// <summary>
    /// Prüft, od die im übergebenen Schema getätigte Aktion vom User ausgeführt werden darf.
    /// Es wird bei der Prüfung jeweils ein Perm_-Schema anhand des Namens des targetrSchemas ermittelt 
    /// Suchreihenfolge ist wie hier aufgelistet:
    /// Perm_ hinzufuegen (Perm_AB_Adr), ohne Tenant-Suffix suchen (Perm_AB_Adr),, Tenant-Suffix entfernen und - wenn vorhanden - ohne Tenant-Suffix suchen (Perm_AB_Adr_1000)
    /// </summary>
    /// <param name="user">An diesem Objekt werden die Berechtigungen aufgelöst</param>
    /// <param name="targetSchema">z.B. AB.Adr_1000</param>
    /// <param name="schemaElement">Das Schema in Verbindung mit der Ableitung von der Alias-Konstanten ist der Schlüssel für den aufzurufenden Test</param>
    /// <returns>True wenn die Aktion erlaubt ist, andernfalls False</returns>
    public bool IsAllowedByTagetSchema(User user, SellenorRFLSchema targetSchema, SellenorRFLSchemaElement schemaElement)
    {
        var permissions = GetPermissions(user);
        return IsAllowedByTagetSchema(permissions, targetSchema, schemaElement);
    }

    /// <summary>
    /// Prüft, ob die im übergebenen Schema getätigte Aktion vom User ausgeführt werden darf.
    /// </summary>
    /// <param name="user">An diesem Objekt werden die Berechtigungen aufgelöst</param>
    /// <param name="schema">z.B. Perm_AB_Adr</param>
    /// <param name="schemaElement">Das Schema in Verbindung mit der Ableitung von der Alias-Konstanten ist der Schlüssel für den aufzurufenden Test</param>
    /// <returns>True wenn die Aktion erlaubt ist, andernfalls False</returns>
    public bool IsAllowed(User user, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement)
    {
        var permissions = GetPermissions(user);
        return IsAllowed(permissions, schema, schemaElement);
    }

    /// <summary>
    /// Prüft, ob die im übergebenen Schema getätigte Aktion Benutzer der übergebenen Permissions 
    /// ausgeführt werden darf.
    /// </summary>
    /// <param name="permissons">Ist Kollektion der effektiven Benutzerberechtigungen im Umfang der angefragen Class (Articles, Cases...)</param>
    /// <param name="schema">z.B. Perm_AB_Adr</param>
    /// <param name="schemaElement">Das Schema in Verbindung mit der Ableitung von der Alias-Konstanten ist der Schlüssel für den aufzurufenden Test</param>
    /// <returns>True wenn die Aktion erlaubt ist, andernfalls False</returns>
    public bool IsAllowed(IEnumerable<Permission> permissons, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement)
    {
        // Several entries for the same schema are allowed, and any one that grants the element is
        // enough. With no entry at all, the result is false.
        return permissons.Where(p => p.Schema == schema).Any( p=> IsAllowed(p, schemaElement));
    }

    public bool GetPermissionSchemaByAccessRight(SellenorRFLSchema accessRightSchema, out SellenorRFLSchema permissonSchema)
    {
        var context = Services.CreateMemoryContext();

        // This assumes the class name starts with "AR_". For example, AR_AB_Adr becomes
        // Perm_AB_Adr, and a name shorter than three characters throws.
        var pureName = PERMISSON_SCHEMA_PREFIX + accessRightSchema.ClassName.Substring("AR_".Length);
        var found = context.SchemaSet.FindSchemaByClassName(
            pureName, 
            out permissonSchema);
        return found;
    }

    static bool IsAllowed(Permission permission, SellenorRFLSchemaElement schemaElement)
    {
        var rawData = schemaElement.GetData(permission);
        // Only a boxed long equal to 1 counts as granted. An int 1, null or any other value is
        // denied.
        return 1L.Equals( rawData );
    }

}
