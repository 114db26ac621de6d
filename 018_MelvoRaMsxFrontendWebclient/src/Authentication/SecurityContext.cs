/*
 * Keeps a tenant's security store of roles, permissions, access rights and directory users and
 * groups in a SellenorDBContext, and reads and writes it through a serializer. Init must run
 * first: it creates the serializer in Database, after which Load or ReInit fills Context, the
 * Load* methods query it, AutomaticUpdate and AutomaticCleanup repair it, and Save writes it back.
 * InitializeNewContext, the INewContextProvider entry point, seeds read-only default roles; which
 * roles are seeded, and which groups or users they go to, depends on the token type. Dispose is
 * reference-counted through AddReference, and a KeepLock instance also clears its entry from the
 * request cache.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.DatabaseConnections;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;
using ObjAccess;
using static ObjAccess.Root;
using Root = ObjAccess.Root;
using Services = MelvoRa.Gemini.ObjectAccess.Services;
using DirectoryServices = MelvoRa.Msx.Directory.DirectoryServices;
using System;
using System.Collections.Generic;
using System.Linq;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
 public sealed partial class SecurityContext : ISecurityContext, IDisposable, INewContextProvider
 {
  private readonly ICurrentUserService _currentUserService;
  private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
  /// <summary>
  /// When set, Save throws before touching the serializer.
  /// </summary>
  private readonly bool _isReadonly;
  /// <summary>
  /// Passed both to the serializer and to every DataTransferOnReset this class creates.
  /// </summary>
  private readonly string _allAccessPassword;
  private readonly ILogger<SecurityContext> _logger;
  private readonly RoleConfiguration _roleConfiguration;
  private readonly DirectoryConfiguration _directoryConfiguration;
  private readonly ITenantPermissionFilterFactory _tenantPermissionFilterFactory;
  private readonly ICurrentRequestCache _requestCache;
  private readonly IResetSecurityContextOptionReader _resetOptionReader;
  private readonly ITenantReaderService _tenantReaderService;
  private readonly bool _resetAllowedByTokenType;
  /// <summary>
  /// Number of extra holders beyond the first. Each Dispose call uses one up, and only the call
  /// that finds zero does the real teardown.
  /// </summary>
  private int AdditionalReferences { get; set; }

  /// <summary>
  /// Serializer created by Init and set to null by a full Dispose. Exists, NoIdOnObjectAccess,
  /// Save, Load and Dispose dereference it directly. LoadEntities and AddTenantAdmins skip it when
  /// it is null.
  /// </summary>
  internal ISecurityContextSerializer Database { private get; set; }
  private string TenantId { get; }
  private TokenType TokenType { get; }

  /// <summary>
  /// Only stores dependencies and identity. No store is opened until Init runs.
  /// </summary>
  public SecurityContext(
    ILogger<SecurityContext> logger,
    RoleConfiguration roleConfiguration,
    DirectoryConfiguration directoryConfiguration,
    IDirectoryInitParametersFactory directoryInitParametersFactory,
    ICurrentUserService currentUserService,
    ITenantReaderService tenantReaderService,
    ITenantPermissionFilterFactory tenantPermissionFilterFactory,
    ICurrentRequestCache requestCache,
    IResetSecurityContextOptionReader resetOptionReader,
    bool keepLock,
    string tenantId,
    TokenType tokenType,
    bool isReadonly,
    string allAccessPassword)
  {
   _logger = logger;
   _roleConfiguration = roleConfiguration;
   _directoryConfiguration = directoryConfiguration;
   _currentUserService = currentUserService;
   _tenantReaderService = tenantReaderService;
   _tenantPermissionFilterFactory = tenantPermissionFilterFactory;
   _requestCache = requestCache;
   _resetOptionReader = resetOptionReader;
   _isReadonly = isReadonly;
   _allAccessPassword = allAccessPassword;
   _directoryInitParametersFactory = directoryInitParametersFactory;

   KeepLock = keepLock;
   TenantId = tenantId;
   TokenType = tokenType;
   // Only Single and Master sign-ins may honour the configured reset option in
   // LoadInternal; every other token type loads the existing store even when a reset is requested.
   _resetAllowedByTokenType = TokenType == TokenType.Single || TokenType == TokenType.Master;

   // Starting at zero means the first Dispose, without any AddReference, performs the full
   // cleanup.
   AdditionalReferences = 0;
  }

  /// <summary>
  /// cacheLoads and the stored lock, tenant, token type and password all go to CreateSerializer.
  /// Returns this so construction and Init can be chained.
  /// </summary>
  public SecurityContext Init(Gemini.ToolConfiguration.DatabaseConnection databaseConnection, bool cacheLoads = false)
  {
   Database = CreateSerializer(_logger, databaseConnection, KeepLock, TenantId, TokenType, _allAccessPassword, cacheLoads);
   return this;
  }

  /// <summary>
  /// With fixedIds the entity's ID is forced to the permission value and registered under it.
  /// Otherwise UpdateEntity leaves ID assignment to the context. RoleId is set either way, which is
  /// why LoadRoleById and AddTenantGroupsAndUsers match on both ID and RoleId.
  /// </summary>
  private void Register<T>(bool fixedIds, T entity, DefaultPermissions.Role permissionId)
    where T : SellenorDBEntity
  {
   if (fixedIds)
   {
    SellenorDBEntity.MemberSchema.ID.SetData(entity, permissionId);
    entity.DBContext.RegisterEntity(entity, false);
   }
   else
   {
    entity.DBContext.UpdateEntity(entity);
   }

   Role.MemberSchema.RoleId.SetData(entity, permissionId);
  }

  /// <summary>
  /// Carried-over data is written into the context first. With fixedIds the id manager is then
  /// swapped, so the Register calls during seeding can place the given IDs. The schema is
  /// registered before any role entity is created.
  /// </summary>
  public void InitializeNewContext(IDataTransferOnReset dataTransferOnReset, SellenorDBContext context, bool fixedIds)
  {
   dataTransferOnReset?.WriteToTarget(context);
   if (fixedIds)
   {
    context.IdManagerProvider = new SellenorDBIdManagerClassID.Provider(context);
   }

   Root.RegisterSchema(context.SchemaSet);

   InitializeNewContext(context, fixedIds);
  }

  public bool Exists
  {
   get
   {
    return Database.Exists();
   }
  }

  public bool KeepLock { get; }
  public bool NoIdOnObjectAccess()
  {
   return Database.NoIdOnObjectAccess();
  }

  public SellenorDBContext Context { get; private set; }

  /// <summary>
  /// The serializer may adjust the selector before the query; a null selector is passed to it as
  /// well.
  /// </summary>
  private long LoadEntities<T>(out SellenorDBCollection<T> entities, SellenorDBSelector selector = null)
   where T : SellenorDBEntity, new()
  {
   Database?.PrepareSelector(selector);
   return Context.LoadEntities(out entities, selector);
  }

  public long LoadAccessRights(out SellenorDBCollection<AccessRight> accessRights, SellenorDBSelector selector = null)
  {
   return LoadEntities(out accessRights, selector);
  }

  public long LoadDirectoryItems<T>(out SellenorDBCollection<T> items, SellenorDBSelector selector = null)
   where T : DirectoryItem, new()
  {
   return LoadEntities(out items, selector);
  }

  public long LoadRoles(out SellenorDBCollection<Role> roles, SellenorDBSelector selector = null)
  {
   return LoadEntities(out roles, selector);
  }

  /// <summary>
  /// Example: after two AddReference calls the count is 2. The first two Dispose calls lower it to
  /// 1 and then 0 and return. The third one cleans up.
  /// </summary>
  public void Dispose()
  {
   if (AdditionalReferences > 0)
   {
    AdditionalReferences--;
    return;
   }

   // Storing null under this tenant's cache id stops the request cache from handing out this
   // instance once its serializer is gone.
   if (KeepLock)
   {
    var cacheId = SecurityContextHelper.CreateCacheId(TenantId);
    _logger.LogDebug("Invalidating writable security context.");
    _requestCache.StoreCacheItem<SecurityContext>(cacheId, null);
   }

   Database.Cleanup();
   Database = null;
  }

  public void Load()
  {
   LoadInternal(null);
  }

  /// <summary>
  /// Resets unconditionally, whatever the token type or option. LoadInternal gets the same transfer
  /// object, so a second reset there, if the option allows one, reuses it instead of creating
  /// another.
  /// </summary>
  public void ReInit()
  {
   var dataTransferOnReset = new DataTransferOnReset(_logger, _allAccessPassword);
   Reset(dataTransferOnReset);
   LoadInternal(dataTransferOnReset);
  }

  /// <summary>
  /// Context must have been loaded. With changedOnly and no changed entities, nothing is written
  /// and nothing is logged.
  /// </summary>
  public void Save(bool changedOnly = false)
  {
   if (_isReadonly)
   {
    throw new SecurityContextReadOnlyException();
   }

   // The read-only check comes first, so even a call that would write nothing throws on a
   // read-only context.
   if (changedOnly && !Context.HasChangedEntities())
   {
    return;
   }
   _logger.LogDebug("Saving security context");
   Database.Save(Context);
  }

  public void AutomaticUpdate()
  {
   // The XML-column serializer stands in for fixedIds here, so roles created by the update get IDs
   // equal to their permission values.
   var useIdColumns = Database is SecurityContextToXmlColumnSerializer;
   // Null groups and users mean any role created here starts with null Groups and Users, so it is
   // assigned to no one.
   AutomaticUpdateInternal(Context, null, null, null, null, useIdColumns);
  }

  /// <summary>
  /// Duplicate directory entries are merged and duplicate permissions removed before the filter and
  /// the default reset run over the roles. Accessor migration comes last.
  /// </summary>
  public void AutomaticCleanup()
  {
   var tenantPermissionFilter = CreateTenantPermissionFilter();

   var context = Context;
   CleanupDirectoryItems(context);
   CleanupDuplicatedPermissionsPerRole(context);

   RemovePermissionsForbiddenByFilter(context, tenantPermissionFilter);

   // Only roles flagged ReadOnly are brought back to their defaults; every seeded role is created
   // with that flag.
   var selector = new SellenorDBSelector(true);
   selector.AddNode(SellenorDBFilter.F(Role.MemberSchema.ReadOnly, true));
   LoadRoles(out var rolesRo, selector);
   ResetTemplateRolePermissionsToDefault(rolesRo, context, tenantPermissionFilter);

   MoveAccessorToAccessorUserOrGroup(context);
  }

  private void LoadInternal(IDataTransferOnReset dataTransferOnReset)
  {
   _logger.LogDebug("Loading security context...");
   // A reset happens here only when the option is on and the token type allows it (Single or
   // Master). A plain Load then passes the transfer object it created here on to Database.Load.
   // Without a reset, Load passes null.
   if (_resetOptionReader.GetResetSecurityContext() && _resetAllowedByTokenType)
   {
    dataTransferOnReset ??= new DataTransferOnReset(_logger, _allAccessPassword);
    Reset(dataTransferOnReset);
   }

   Context = Database.Load(dataTransferOnReset);
   _logger.LogDebug("Loading security context finished");
  }

  private void Reset(IDataTransferOnReset dataTransferOnReset)
  {
   _logger.LogDebug("Resetting security context.");
   Database.Reset(dataTransferOnReset);
  }

  internal void AddReference()
  {
   AdditionalReferences++;
  }

  /// <summary>
  /// Resolves the tenant's administrators into groups and users and adds them to every role whose
  /// ObjectID or RoleId is an admin role. Checking both fields covers roles created with and
  /// without fixed IDs.
  /// </summary>
  public void AddTenantGroupsAndUsers()
  {
   var adminGroups = new SellenorDBCollection<DirectoryGroup>();
   var adminUsers = new SellenorDBCollection<DirectoryUser>();
   var tenant = _tenantReaderService.GetTenant(TenantId, true);
   AddTenantAdmins(Context, tenant, adminGroups, adminUsers);

   LoadRoles(out var roles);
   foreach (var r in roles.Where(r => DefaultPermissions.AdminRoles.Contains(r.ObjectID) || DefaultPermissions.AdminRoles.Contains(r.RoleId)))
   {
    r.GroupsAdd(adminGroups);
    r.UsersAdd(adminUsers);
   }
  }

  /// <summary>
  /// Tenant sign-ins get a filter built from the tenant record. Every other token type gets one
  /// chosen by the token type alone.
  /// </summary>
  private ITenantPermissionFilter CreateTenantPermissionFilter()
  {
   if (TokenType == TokenType.Tenant)
   {
    var tenant = _tenantReaderService.GetTenant(TenantId, false);
    return _tenantPermissionFilterFactory.CreateForTenant(tenant);
   }
   return _tenantPermissionFilterFactory.CreateByTokenType(TokenType);
  }

  /// <summary>
  /// Which groups and users receive the seeded roles depends on how the current user signed in.
  /// Single and Master use the configured group names. Tenant uses the tenant's
  /// administrators. Every other token type uses only the current user.
  /// </summary>
  private void InitializeNewContext(SellenorDBContext context, bool fixedIds)
  {
   // Case-insensitive, so a group named in several configured lists with different casing is
   // looked up and copied only once, and the same entity is shared by those roles.
   var seenGroups = new Dictionary<string, DirectoryGroup>(StringComparer.InvariantCultureIgnoreCase);
   // Whatever the switch leaves null reaches the roles as null Groups or Users. For example, on a
   // Tenant token userGroups and reviewerGroups stay null.
   SellenorDBCollection<DirectoryGroup> userGroups = null, adminGroups = null, reviewerGroups = null;
   SellenorDBCollection<DirectoryUser> adminUsers = null;

   switch (TokenType)
   {
    case TokenType.Single:
    case TokenType.Master:
     userGroups = CreateGroupObjects(_roleConfiguration.AccessRoleGroups, context, seenGroups);
     adminGroups = CreateGroupObjects(_roleConfiguration.AdminRoleGroups, context, seenGroups);
     reviewerGroups = CreateGroupObjects(_roleConfiguration.ReviewRoleGroups, context, seenGroups);
     break;
    case TokenType.Tenant:
     CreateGroupObjectsForTenant(context, out adminGroups, out adminUsers);
     break;
    default:
     adminUsers = CreateUserObjectForCurrentUser(context);
     break;
   }

   // The filter limits which default permissions AddDefaultPermissions places on each seeded role.
   var tenantPermissionFilter = CreateTenantPermissionFilter();

   ImportAdminGroupsToNewContext(context, tenantPermissionFilter, adminGroups, adminUsers, fixedIds);
   ImportReviewGroupsToNewContext(context, tenantPermissionFilter, reviewerGroups, fixedIds);
   ImportAccessGroupsToNewContext(context, tenantPermissionFilter, userGroups, fixedIds);
   ImportUnassignedRolesToNewContext(context, tenantPermissionFilter, fixedIds);
   // On a fresh context none of the id-checked roles exist yet, so this call creates every one
   // that applies to the token type, with the same groups and users.
   AutomaticUpdateInternal(context, userGroups, adminGroups, reviewerGroups, adminUsers, fixedIds);
  }

  private void ImportAdminGroupsToNewContext(SellenorDBContext context, ITenantPermissionFilter filter, SellenorDBCollection<DirectoryGroup> adminGroups, SellenorDBCollection<DirectoryUser> adminUsers, bool fixedIds)
  {
   // The quarantine admin role is seeded only for Tenant and Single. Role-Admin below is seeded for
   // every token type.
   if (TokenType is TokenType.Tenant or TokenType.Single)
   {
    var roleAdminQuarantine = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    roleAdminQuarantine.DisplayName = "Admin Quarantine";
    roleAdminQuarantine.ReadOnly = true;
    Register(fixedIds, roleAdminQuarantine, DefaultPermissions.Role.ADMIN_QUARANTINE);
    DefaultPermissions.AddDefaultPermissions(context, roleAdminQuarantine, filter);
    roleAdminQuarantine.Groups = adminGroups;
    roleAdminQuarantine.Users = adminUsers;
    _logger.LogDebug("Added role '{AdminQuarantineDisplayName}'", roleAdminQuarantine.DisplayName);
   }

   var roleAdmin = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
   roleAdmin.DisplayName = "Role-Admin";
   roleAdmin.ReadOnly = true;
   Register(fixedIds, roleAdmin, DefaultPermissions.Role.ROLE_ADMIN);
   DefaultPermissions.AddDefaultPermissions(context, roleAdmin, filter);
   roleAdmin.Groups = adminGroups;
   roleAdmin.Users = adminUsers;
   _logger.LogDebug("Added role '{AdminRoleDisplayName}'", roleAdmin.DisplayName);

   // Password-Manager is seeded only for Tenant and Single.
   if (TokenType is TokenType.Tenant or TokenType.Single)
   {
    var adminPwdMgmt = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    adminPwdMgmt.DisplayName = "Password-Manager";
    adminPwdMgmt.ReadOnly = true;
    Register(fixedIds, adminPwdMgmt, DefaultPermissions.Role.PASSWORD_MANAGEMENT);
    DefaultPermissions.AddDefaultPermissions(context, adminPwdMgmt, filter);
    adminPwdMgmt.Groups = adminGroups;
    adminPwdMgmt.Users = adminUsers;
    _logger.LogDebug("Added role '{AdminPwdMgmtDisplayName}'", adminPwdMgmt.DisplayName);
   }

   // Trailer-Admin is seeded for Tenant, Config and Single.
   if (TokenType is TokenType.Tenant or TokenType.Config or TokenType.Single)
   {
    var adminTrailer = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    adminTrailer.DisplayName = "Trailer-Admin";
    adminTrailer.ReadOnly = true;
    Register(fixedIds, adminTrailer, DefaultPermissions.Role.TRAILER_MANAGEMENT);
    DefaultPermissions.AddDefaultPermissions(context, adminTrailer, filter);
    adminTrailer.Groups = adminGroups;
    adminTrailer.Users = adminUsers;
    _logger.LogDebug("Added role '{AdminTrailerDisplayName}'", adminTrailer.DisplayName);
   }

   // Cockpit is seeded for Tenant, Master and Single.
   if (TokenType is TokenType.Tenant or TokenType.Master or TokenType.Single)
   {
    var adminCockpit = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    adminCockpit.DisplayName = "Cockpit";
    adminCockpit.ReadOnly = true;
    Register(fixedIds, adminCockpit, DefaultPermissions.Role.COCKPIT);
    DefaultPermissions.AddDefaultPermissions(context, adminCockpit, filter);
    adminCockpit.Groups = adminGroups;
    adminCockpit.Users = adminUsers;
    _logger.LogDebug("Added role '{AdminCockpitDisplayName}'", adminCockpit.DisplayName);
   }
  }

  /// <summary>
  /// Both roles exist only for Tenant and Single. reviewerGroups is filled only for Single and
  /// Master, so Tenant roles get null groups and Master gets the groups but no roles.
  /// </summary>
  private void ImportReviewGroupsToNewContext(SellenorDBContext context, ITenantPermissionFilter filter, SellenorDBCollection<DirectoryGroup> reviewerGroups, bool fixedIds)
  {
   if (TokenType is TokenType.Tenant or TokenType.Single)
   {
    var roleReviewer = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    roleReviewer.DisplayName = "Reviewer Quarantine";
    roleReviewer.ReadOnly = true;
    Register(fixedIds, roleReviewer, DefaultPermissions.Role.REVIEWER_QUARANTINE);
    DefaultPermissions.AddDefaultPermissions(context, roleReviewer, filter);
    roleReviewer.Groups = reviewerGroups;
    _logger.LogDebug("Added role '{ReviewerDisplayName}'", roleReviewer.DisplayName);
   }

   if (TokenType is TokenType.Tenant or TokenType.Single)
   {
    var roleDlp = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    roleDlp.DisplayName = "DLP";
    roleDlp.ReadOnly = true;
    Register(fixedIds, roleDlp, DefaultPermissions.Role.DLP);
    DefaultPermissions.AddDefaultPermissions(context, roleDlp, filter);
    roleDlp.Groups = reviewerGroups;
    _logger.LogDebug("Added role '{DlpDisplayName}'", roleDlp.DisplayName);
   }
  }

  /// <summary>
  /// Created only for Tenant and Single. Since userGroups is filled only for Single and Master, a
  /// Tenant context leaves this role with null groups.
  /// </summary>
  private void ImportAccessGroupsToNewContext(SellenorDBContext context, ITenantPermissionFilter filter, SellenorDBCollection<DirectoryGroup> userGroups, bool fixedIds)
  {
   if (TokenType is TokenType.Tenant or TokenType.Single)
   {
    var roleUser = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    roleUser.DisplayName = "User Quarantine";
    roleUser.ReadOnly = true;
    Register(fixedIds, roleUser, DefaultPermissions.Role.USER_QUARANTINE);
    DefaultPermissions.AddDefaultPermissions(context, roleUser, filter);
    roleUser.Groups = userGroups;
    _logger.LogDebug("Added role '{UserDisplayName}'", roleUser.DisplayName);
   }
  }

  /// <summary>
  /// Trailer-Editor and Trailer-Viewer are created without any groups or users assigned.
  /// </summary>
  private void ImportUnassignedRolesToNewContext(SellenorDBContext context, ITenantPermissionFilter filter, bool fixedIds)
  {
   if (TokenType is TokenType.Tenant or TokenType.Config or TokenType.Single)
   {
    var roleEditor = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    roleEditor.DisplayName = "Trailer-Editor";
    roleEditor.ReadOnly = true;
    Register(fixedIds, roleEditor, DefaultPermissions.Role.TRAILER_EDITOR);
    DefaultPermissions.AddDefaultPermissions(context, roleEditor, filter);
    _logger.LogDebug("Added role '{TrailerEditorDisplayName}'", roleEditor.DisplayName);

    var roleViewer = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    roleViewer.DisplayName = "Trailer-Viewer";
    roleViewer.ReadOnly = true;
    Register(fixedIds, roleViewer, DefaultPermissions.Role.TRAILER_VIEWER);
    DefaultPermissions.AddDefaultPermissions(context, roleViewer, filter);
    _logger.LogDebug("Added role '{TrailerViewerDisplayName}'", roleViewer.DisplayName);
   }
  }

  /// <summary>
  /// Returns one entity per distinct name that the directory knows. Names already in seenGroups
  /// reuse the stored entity. Names the directory lacks are logged and skipped, so the result can
  /// be shorter than the input.
  /// </summary>
  private SellenorDBCollection<DirectoryGroup> CreateGroupObjects(
   IEnumerable<string> groups,
   SellenorDBContext ctx,
   IDictionary<string, DirectoryGroup> seenGroups)
  {
   var result = new SellenorDBCollection<DirectoryGroup>();
   foreach (var groupName in groups)
   {
    if (seenGroups.TryGetValue(groupName, out var seenGroup))
    {
     result.Add(seenGroup);
     continue;
    }
    // A directory instance is obtained for each name not seen before.
    var directory = DirectoryServices.GetDirectory(_directoryInitParametersFactory.CreateInstance());
    var group = directory.GetGroupByName(groupName, null);
    if (group == null)
    {
     _logger.LogWarning("Group {GroupName} was not found in directory.", groupName);
     continue;
    }
    var newGroup = ctx.CopyToContext(group);
    seenGroups.Add(groupName, newGroup);
    result.Add(newGroup);
   }
   return result;
  }

  /// <summary>
  /// The current user, if the token type yields one, is always added. Tenant admins are resolved
  /// only when consent is not in use, or when the last consented id matches the configured consent
  /// app id.
  /// </summary>
  private void CreateGroupObjectsForTenant(
   SellenorDBContext context,
   out SellenorDBCollection<DirectoryGroup> adminGroups,
   out SellenorDBCollection<DirectoryUser> adminUsers)
  {
   adminGroups = new SellenorDBCollection<DirectoryGroup>();
   adminUsers = CreateUserObjectForCurrentUser(context);

   var tenant = _tenantReaderService.GetTenant(TenantId, false);
   if (tenant?.DirectoryAzure?.UseConsent == true && (string.IsNullOrWhiteSpace(tenant.DirectoryAzure.LastConsentedId) || !string.Equals(tenant.DirectoryAzure.LastConsentedId, _directoryConfiguration.EntraIdConfiguration.ConsentAppId)))
   {
    return;
   }

   AddTenantAdmins(context, tenant, adminGroups, adminUsers);
  }

  /// <summary>
  /// The tenant's directory is queried once for mail-enabled groups and users. Each administrator
  /// address is then matched against them, but only if no directory item with that main address
  /// already exists in the context.
  /// </summary>
  private void AddTenantAdmins(SellenorDBContext ctx, Tenant tenant, ICollection<DirectoryGroup> adminGroups, ICollection<DirectoryUser> adminUsers)
  {
   var initParams = _directoryInitParametersFactory.ByTenantId(TenantId, TokenType.Tenant);
   var dir = DirectoryServices.GetDirectory(initParams);
   // Extra directory parameters are used only when a current user exists; otherwise null is
   // passed.
   var parameters = _currentUserService.HasCurrentUser() ? dir.GetAdditionalParameters(_currentUserService.GetCurrentUser()) : null;
   var groups = dir.GetGroups(null, mailEnabledOnly: true, parameters);
   var users = dir.GetUsers(null, mailEnabledOnly: true, parameters);

   foreach (var admin in tenant.Administrators)
   {
    var selector = new SellenorDBSelector(true);
    selector.AddNode(SellenorDBFilter.F(DirectoryItem.MemberSchema.MainEmailAddress, admin, SellenorDBFilter.Compare.EQ));
    Database?.PrepareSelector(selector);
    ctx.LoadEntities(out SellenorDBCollection<DirectoryItem> items, selector);
    if (items.Count == 0)
    {
     // Groups are tried before users, so an address that matches both is added as a group.
     var foundGroup = groups.FirstOrDefault(g => string.Equals(g.MainEmailAddress, admin, StringComparison.InvariantCultureIgnoreCase));
     if (foundGroup != null)
     {
      adminGroups.Add(ctx.CopyToContext(foundGroup));
      continue;
     }
     // A user matches by main address or by any other address the directory returns for it. This
     // costs one directory call per user checked.
     var foundUser = users.FirstOrDefault(u => string.Equals(u.MainEmailAddress, admin, StringComparison.InvariantCultureIgnoreCase) || dir.GetEmailAddressesByUserIdentifier(u.DirectoryIdentifier, parameters).Exists(email => string.Equals(email, admin, StringComparison.InvariantCultureIgnoreCase)));
     if (foundUser != null)
     {
      adminUsers.Add(ctx.CopyToContext(foundUser));
     }
    }
    else
    {
     // An address already in the context adds nothing. Two or more matching items only produce a
     // warning.
     if (items.Count > 1)
     {
      _logger.LogWarning("Duplicate directory item with address '{Admin}'", admin);
     }
    }
   }
  }

  /// <summary>
  /// Returns an empty collection, never null, when there is no current user or the token type
  /// yields no user object.
  /// </summary>
  private SellenorDBCollection<DirectoryUser> CreateUserObjectForCurrentUser(SellenorDBContext context)
  {
   if (!_currentUserService.HasCurrentUser())
   {
    return new SellenorDBCollection<DirectoryUser>();
   }

   var user = _currentUserService.GetCurrentUser();
   // Only Server, Config and Master sign-ins yield a user object. For other token
   // types the seeded roles stay without a user.
   if (user.TokenType != TokenType.Server && user.TokenType != TokenType.Config && user.TokenType != TokenType.Master)
   {
    return new SellenorDBCollection<DirectoryUser>();
   }
   // The user entity is built from the signed-in user's display name, unique id and owner id, and
   // registered in the context.
   var result = new SellenorDBCollection<DirectoryUser>();
   var userEntity = context.CreateInstance<DirectoryUser>();
   userEntity.DisplayName = user.DisplayName;
   userEntity.DirectoryIdentifier = user.UniqueId;
   userEntity.ExternalTenantIdentifier = user.OwnerId;
   context.UpdateEntity(userEntity);
   result.Add(userEntity);

   return result;
  }

  /// <summary>
  /// The OR selector finds the role whether it was registered with a fixed ID or carries the id
  /// only in RoleId. role is null when nothing matches.
  /// </summary>
  private void LoadRoleById(SellenorDBContext ctx, out Role role, long id)
  {
   var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);
   selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, id, SellenorDBFilter.Compare.EQ));
   selector.AddNode(SellenorDBFilter.F(Role.MemberSchema.RoleId, id, SellenorDBFilter.Compare.EQ));

   ctx.TryGetSingleInstance(out role, selector);
  }

  /// <summary>
  /// Each role is created only when no role with its id exists yet, so repeated runs add nothing
  /// new. Runs both while seeding and from AutomaticUpdate.
  /// </summary>
  private void AutomaticUpdateInternal(SellenorDBContext context, SellenorDBCollection<DirectoryGroup> userGroups, SellenorDBCollection<DirectoryGroup> adminGroups, SellenorDBCollection<DirectoryGroup> reviewerGroups, SellenorDBCollection<DirectoryUser> adminUsers, bool fixedIds)
  {
   var tenantPermissionFilter = CreateTenantPermissionFilter();

   // Looked up for Tenant, Config, Server and Single only.
   if (TokenType is TokenType.Tenant or TokenType.Config or TokenType.Server or TokenType.Single)
   {
    LoadRoleById(context, out var role, -11L);
    if (role == null)
    {
     role = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
     role.DisplayName = "Configuration Admin";
     role.ReadOnly = true;
     Register(fixedIds, role, DefaultPermissions.Role.CONFIGURATION_ADMIN);
     DefaultPermissions.AddDefaultPermissions(context, role, tenantPermissionFilter);
     role.Groups = adminGroups;
     role.Users = adminUsers;
     _logger.LogDebug("Added role '{AdminConfigurationDisplayName}'", role.DisplayName);
    }
   }

   // Checked for every token type.
   LoadRoleById(context, out var globalAdminRole, -12L);
   if (globalAdminRole == null)
   {
    globalAdminRole = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
    globalAdminRole.DisplayName = "Global Admin";
    globalAdminRole.ReadOnly = true;
    Register(fixedIds, globalAdminRole, DefaultPermissions.Role.GLOBAL_ADMIN);
    DefaultPermissions.AddDefaultPermissions(context, globalAdminRole, tenantPermissionFilter);
    globalAdminRole.Groups = adminGroups;
    globalAdminRole.Users = adminUsers;
    _logger.LogDebug("Added role '{GlobalAdminConfigurationDisplayName}'", globalAdminRole.DisplayName);
   }

   // The pair is created only for Tenant and Single. The user role gets no groups or users.
   if (TokenType is TokenType.Tenant or TokenType.Single)
   {
    LoadRoleById(context, out var role, -13L);
    if (role == null)
    {
     role = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
     role.DisplayName = "Clerk Admin";
     role.ReadOnly = true;
     Register(fixedIds, role, DefaultPermissions.Role.CLERK_ADMIN);
     DefaultPermissions.AddDefaultPermissions(context, role, tenantPermissionFilter);
     role.Groups = adminGroups;
     role.Users = adminUsers;
     _logger.LogDebug("Added role '{ClerkAdminConfigurationLocalDisplayName}'", role.DisplayName);
    }

    LoadRoleById(context, out var userRole, -14L);
    if (userRole == null)
    {
     userRole = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
     userRole.DisplayName = "Clerk User";
     userRole.ReadOnly = true;
     Register(fixedIds, userRole, DefaultPermissions.Role.CLERK_USER);
     DefaultPermissions.AddDefaultPermissions(context, userRole, tenantPermissionFilter);
     _logger.LogDebug("Added role '{ClerkUserConfigurationDisplayName}'", userRole.DisplayName);
    }
   }

   // Created only for Master, without groups or users.
   if (TokenType == TokenType.Master)
   {
    LoadRoleById(context, out var impersonatorRole, -15L);
    if (impersonatorRole == null)
    {
     impersonatorRole = Services.CreateEntityBySchema<Role>(context, Role.ClassSchema.ClassName);
     impersonatorRole.DisplayName = "Impersonator";
     impersonatorRole.ReadOnly = true;
     Register(fixedIds, impersonatorRole, DefaultPermissions.Role.IMPERSONATOR);
     DefaultPermissions.AddDefaultPermissions(context, impersonatorRole, tenantPermissionFilter);
     _logger.LogDebug("Added role '{ImpersonatorDisplayName}'", impersonatorRole.DisplayName);
    }
   }
  }

  /// <summary>
  /// Every access right whose Accessor is not 0 has its Accessor cleared. The item moves to
  /// AccessorUser or AccessorGroup according to its runtime type.
  /// </summary>
  private void MoveAccessorToAccessorUserOrGroup(SellenorDBContext context)
  {
   var selector = new SellenorDBSelector(true);
   selector.AddNode(SellenorDBFilter.F(AccessRight.MemberSchema.Accessor, 0, SellenorDBFilter.Compare.NE));
   context.LoadEntities(out SellenorDBCollection<AccessRight> accessRightsOld, selector);
   foreach (var ar in accessRightsOld)
   {
    using var keepValue = new SellenorDBEntity.KeepValueIfUnchanged(ar);

    var item = ar.Accessor;
    // Cleared before the null check, so a right whose accessor no longer resolves is still
    // emptied.
    ar.Accessor = null;

    if (item == null)
    {
     continue;
    }

    switch (item)
    {
     case DirectoryUser ddu:
      ar.AccessorUser = ddu;
      break;
     case DirectoryGroup ddg:
      ar.AccessorGroup = ddg;
      break;
     default:
      _logger.LogWarning("Unimplemented class {ItemClassName} derived from ObjAccess.DirectoryItem. Ignoring it.", item.ClassName);
      break;
    }
   }
  }

  /// <summary>
  /// Missing defaults are added first, then every permission is reset to its default.
  /// </summary>
  private static void ResetTemplateRolePermissionsToDefault(SellenorDBCollection<Role> rolesRo, SellenorDBContext context, ITenantPermissionFilter filter)
  {
   foreach (var role in rolesRo)
   {
    DefaultPermissions.AddMissingPermissions(context, role, filter);
    DefaultPermissions.ResetPermissionsToDefault(context, role, filter);
   }
  }

  /// <summary>
  /// Deletes each role permission whose schema the filter rejects, logging the schema, filter type
  /// and GeminiID.
  /// </summary>
  private void RemovePermissionsForbiddenByFilter(SellenorDBContext context, ITenantPermissionFilter filter)
  {
   context.LoadEntities(out SellenorDBCollection<Role> roles);
   foreach (var role in roles)
   {
    foreach (var permission in role.Permissions)
    {
     if (!filter.Use(permission.Schema))
     {
      _logger.LogWarning("Found permission of schema {PermissionSchemaClassName} invalid for {FilterTypeName}. Removing object with GeminiID '{PermissionGeminiID}'.", permission.Schema.ClassName, filter.GetType().Name, permission.GeminiID);
      context.DeleteEntity(permission);
     }
    }
   }
  }

  /// <summary>
  /// Keeps the first permission per schema in each role and deletes later ones. Example: schemas A,
  /// B, A means the third is deleted.
  /// </summary>
  private void CleanupDuplicatedPermissionsPerRole(SellenorDBContext context)
  {
   context.LoadEntities(out SellenorDBCollection<Role> roles);

   foreach (var role in roles)
   {
    HashSet<SellenorRFLSchema> roleClasses = new();
    foreach (var permission in role.Permissions)
    {
     if (roleClasses.Add(permission.Schema))
     {
      continue;
     }

     _logger.LogWarning("Found duplicate permission of schema {PermissionSchemaClassName}. Removing object with GeminiID '{PermissionGeminiID}'.", permission.Schema.ClassName, permission.GeminiID);
     context.DeleteEntity(permission);
    }
   }
  }

  /// <summary>
  /// One dictionary keyed by DirectoryIdentifier, with ordinal comparison, holds the first kept
  /// user or group. Later items with the same identifier are merged into it.
  /// </summary>
  private void CleanupDirectoryItems(SellenorDBContext context)
  {
   context.LoadEntities(out SellenorDBCollection<DirectoryItem> items);
   var existing = new Dictionary<string, DirectoryItem>();

   foreach (var item in items)
   {
    switch (item)
    {
     case DirectoryGroup g:
      CleanupGroup(context, g, existing);
      break;
     case DirectoryUser u:
      CleanupUser(context, u, existing);
      break;
     default:
      _logger.LogError("Unprocessed directory item of type '{ItemTypeName}'", item.GetType().Name);
      break;
    }
   }
  }

  /// <summary>
  /// An unused user is deleted before the duplicate check, so it never becomes the survivor. A
  /// duplicate hands its access rights and roles to the first user with that identifier, then is
  /// deleted. The first one gets its display name refreshed from the directory.
  /// </summary>
  private void CleanupUser(SellenorDBContext context, DirectoryUser user, IDictionary<string, DirectoryItem> existing)
  {
   if (user.AccessRights.Count == 0 && user.AccessRightsByItem.Count == 0 && user.Roles.Count == 0)
   {
    context.DeleteEntity(user);
    return;
   }

   if (existing.TryGetValue(user.DirectoryIdentifier, out var foundUser))
   {
    Reassign(foundUser, user.AccessRights, user.Roles);

    // The collections are cleared before deletion, after Reassign has already given their contents
    // to the surviving item.
    user.AccessRights = null;
    user.Roles = null;
    context.DeleteEntity(user);
    return;
   }

   existing[user.DirectoryIdentifier] = user;
   var directory = DirectoryServices.GetDirectory(_directoryInitParametersFactory.CreateInstance());
   var userByIdentifier = directory.GetUserByIdentifier(user.DirectoryIdentifier);
   // A user missing from the directory is only logged; its entity stays in the context.
   if (userByIdentifier == null)
   {
    _logger.LogWarning("User with OID '{UserDirectoryIdentifier}' was no longer found in directory. Would remove user object with GeminiID '{UserGeminiID}'.", user.DirectoryIdentifier, user.GeminiID);
    return;
   }

   using (new SellenorDBEntity.KeepValueIfUnchanged(user))
   {
    user.DisplayName = userByIdentifier.DisplayName;
   }
  }

  /// <summary>
  /// Same steps as CleanupUser but for groups: unused groups are deleted, duplicates are merged
  /// into the first group with the identifier, and the first one gets its display name refreshed.
  /// </summary>
  private void CleanupGroup(SellenorDBContext context, DirectoryGroup g, IDictionary<string, DirectoryItem> existing)
  {
   if (g.AccessRights.Count == 0 && g.AccessRightsByItem.Count == 0 && g.Roles.Count == 0)
   {
    context.DeleteEntity(g);
    return;
   }

   if (existing.TryGetValue(g.DirectoryIdentifier, out var foundGroup))
   {
    Reassign(foundGroup, g.AccessRights, g.Roles);

    g.AccessRights = null;
    g.Roles = null;
    context.DeleteEntity(g);
    return;
   }

   existing[g.DirectoryIdentifier] = g;
   var directory = DirectoryServices.GetDirectory(_directoryInitParametersFactory.CreateInstance());
   var groupByIdentifier = directory.GetGroupByIdentifier(g.DirectoryIdentifier, null);
   // A group missing from the directory is only logged and kept.
   if (groupByIdentifier == null)
   {
    _logger.LogWarning("Group with OID '{GroupDirectoryIdentifier}' was no longer found in directory. Would remove group object with GeminiID '{GroupGeminiID}'.", g.DirectoryIdentifier, g.GeminiID);
    return;
   }

   using (new SellenorDBEntity.KeepValueIfUnchanged(g))
   {
    g.DisplayName = groupByIdentifier.DisplayName;
   }
  }

  /// <summary>
  /// Adds the rights and roles to the surviving item according to its runtime type. Any other
  /// DirectoryItem type receives nothing.
  /// </summary>
  private static void Reassign(DirectoryItem item, SellenorDBCollection<AccessRight> accessRights, SellenorDBCollection<Role> roles)
  {
   switch (item)
   {
    case DirectoryGroup group:
     group.AccessRightsAdd(accessRights);
     group.RolesAdd(roles);
     break;
    case DirectoryUser user:
     user.AccessRightsAdd(accessRights);
     user.RolesAdd(roles);
     break;
   }
  }
 }
}
