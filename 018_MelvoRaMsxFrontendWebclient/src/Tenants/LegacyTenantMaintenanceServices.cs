/*
 * Implements tenant maintenance for the web client: configuration locks, configuration download
 * and upload, role and grant changes in security contexts, security-context reset and update, and
 * license revalidation. The lock checks compare an ICheckForLock's state with the current user's
 * LockIdentifier. When the lock belongs to someone else, they look up the locker's display name in
 * the current user's read-only security context to build the error message. Configuration reads
 * and writes go through a ConfigData object created per tenant, and writes first require the
 * caller's own lock. Role and grant requests are validated, checked against the caller's tenant,
 * grouped by tenant with Split, resolved through GetDirectoryItemsByTenantId and saved inside a
 * locked security context. The class keeps no mutable state of its own, only the injected
 * services.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Update;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using ObjAccess;
using ObjAccess.Poco;
using static ObjAccess.Root;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants
{
    public class LegacyTenantMaintenanceServices : ITenantMaintenanceServices
    {
        private readonly ILogger<LegacyTenantMaintenanceServices> _logger;
        private readonly ICurrentUserService _currentUserService;
        private readonly IMimeTypeResolver _mimeTypeResolver;
        /// <summary>
        /// Read through CurrentValue on each upload, so a changed MaxConfigBackups setting applies
        /// to the next backup without rebuilding this service.
        /// </summary>
        private readonly IOptionsMonitor<Configurations.MultiTenantConfiguration> _configurationWebClient;
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
        private readonly IUpdateStructural _updateService;
        private readonly ITenantReaderService _tenantReaderService;
        private readonly LicenseExpiringDateCalculator _licenseExpiringDateCalculator;
        /// <summary>
        /// Supplies both the read-only contexts used for lock-owner lookups and the locked contexts
        /// used by the role, grant, reset and update operations.
        /// </summary>
        private readonly ISecurityContextManager _securityContextManager;

        public LegacyTenantMaintenanceServices(ILogger<LegacyTenantMaintenanceServices> logger,
                                    ICurrentUserService currentUserService,
                                    ISecurityContextManager securityContextManager,
                                    IMimeTypeResolver mimeTypeResolver,
                                    IOptionsMonitor<Configurations.MultiTenantConfiguration> configurationWebClient,
                                    IDirectoryInitParametersFactory directoryInitParametersFactory,
                                    IUpdateStructural updateService,
                                    ITenantReaderService tenantReaderService,
                                    LicenseExpiringDateCalculator licenseExpiringDateCalculator)
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _securityContextManager = securityContextManager;
            _mimeTypeResolver = mimeTypeResolver;
            _configurationWebClient = configurationWebClient;
            _directoryInitParametersFactory = directoryInitParametersFactory;
            _updateService = updateService;
            _tenantReaderService = tenantReaderService;
            _licenseExpiringDateCalculator = licenseExpiringDateCalculator;
        }

        /// <summary>
        /// The user argument is not consulted; the locker is looked up in the current user's
        /// security context instead.
        /// </summary>
        public DirectoryUser LockedBy(User user, ICheckForLock locked)
        {
            // An unlocked item yields null rather than a user, so callers can use null to mean
            // "not locked".
            if (!locked.IsLocked())
            {
                return null;
            }

            // With throwEx set, a lock whose owner no longer exists in the security context raises
            // ExceptionNotFound instead of returning null.
            return GetUserFromCurrentSecurityContext(locked.LockedBy, throwEx: true);
        }

        /// <summary>
        /// Matches a single DirectoryUser on its DirectoryIdentifier in a read-only security
        /// context. When no user is passed, the current user's context is used. The boolean result
        /// of TryGetSingleInstance is ignored, and callers treat a null return as "not found".
        /// </summary>
        public DirectoryUser TryGetUserFromCurrentSecurityContext(string identifier, User user = null)
        {
            user = user ?? _currentUserService.GetCurrentUser();

            using (var securityContext = _securityContextManager.GetSecurityContextReadOnly(user))
            {
                var context = securityContext.Context;

                var selector = new SellenorDBSelector(true);
                selector.AddNode(SellenorDBFilter.F(ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier, identifier));

                context.TryGetSingleInstance(out DirectoryUser user2, selector);

                return user2;
            }
        }

        /// <summary>
        /// Lets the save go ahead when the item is unlocked or is locked by this user. It throws
        /// only when someone else holds the lock.
        /// </summary>
        public void CheckForLockedConfiguration(User user, ICheckForLock locked)
        {
            if (locked.IsLocked() && !locked.IsLockedBy(user.LockIdentifier))
            {
                var usernameOfLocker = GetUsernameFromCurrentSecurityContext(locked.LockedBy);
                throw new ExceptionConfigurationLocked($"Cannot save configuration for '{locked.DisplayName}': Locked by '{usernameOfLocker}'.");
            }
        }

        /// <summary>
        /// Same rule as CheckForLockedConfiguration, except that steal set to true lets the caller
        /// take over a lock held by another user without an exception.
        /// </summary>
        public void CheckLockConfiguration(User user, ICheckForLock locked, bool steal)
        {
            if (locked.IsLocked() && !locked.IsLockedBy(user.LockIdentifier) && !steal)
            {
                var usernameOfLocker = GetUsernameFromCurrentSecurityContext(locked.LockedBy);
                throw new ExceptionConfigurationLocked($"Cannot lock configuration for '{locked.DisplayName}': Locked by '{usernameOfLocker}'.");
            }
        }

        /// <summary>
        /// Unlike the two checks above, this one reads the user from the current request instead of
        /// taking it as a parameter.
        /// </summary>
        public void CheckUnlockConfiguration(ICheckForLock locked)
        {
            var user = _currentUserService.GetCurrentUser();

            if (locked.IsLocked() && !locked.IsLockedBy(user.LockIdentifier))
            {
                // The name lookup falls back to "<unknown user>", so building this message cannot
                // itself fail when the locker is missing from the context.
                var usernameOfLocker = GetUsernameFromCurrentSecurityContext(locked.LockedBy);
                throw new ExceptionConfigurationLocked($"Cannot unlock configuration for '{locked.DisplayName}': Locked by '{usernameOfLocker}'.");
            }
        }

        /// <summary>
        /// Reads the stored configuration text without any lock check. A missing configuration
        /// gives ExceptionNotFound, and a failed load gives ExceptionServerError carrying the
        /// loader's error text.
        /// </summary>
        public string GetConfiguration(IConfigInfo configInfo)
        {
            // The ConfigData is disposed when the block ends, even when one of the exceptions
            // below is thrown.
            using (var configAccess = ConfigData.ConfigData.CreateForTenant(configInfo.DatabaseConnection, configInfo.DisplayName, configInfo.Identifier))
            {
                if (!configAccess.Exists(false))
                    throw new ExceptionNotFound($"Configuration of '{configInfo.DisplayName}' was not found.");

                string configDataMaybe;

                if (!configAccess.Load(out configDataMaybe, false, SellenorDuration.Zero, out var error))
                    throw new ExceptionServerError("Could not download configuration data: " + error);

                return configDataMaybe;
            }
        }

        /// <summary>
        /// Performs the same existence check and load as GetConfiguration and discards the loaded
        /// text. The load must succeed before LastModDate is read, so a failed load throws instead
        /// of returning a date.
        /// </summary>
        public SellenorDateTime GetConfigurationLastModDate(IConfigInfo configInfo)
        {
            using (var configAccess = ConfigData.ConfigData.CreateForTenant(configInfo.DatabaseConnection, configInfo.DisplayName, configInfo.Identifier))
            {
                if (!configAccess.Exists(false))
                    throw new ExceptionNotFound($"Configuration of '{configInfo.DisplayName}' was not found.");

                string configDataMaybe;

                if (!configAccess.Load(out configDataMaybe, false, SellenorDuration.Zero, out var error))
                    throw new ExceptionServerError("Could not download configuration data: " + error);

                return configAccess.LastModDate;
            }
        }

        /// <summary>
        /// Writes a new configuration. GetConfigurationAccess requires the configuration to be
        /// locked by the current user, and the using block disposes the access object it returns.
        /// </summary>
        public void UploadConfiguration(IConfigInfo configInfo, string configData)
        {
            using (var configAccess = GetConfigurationAccess(configInfo, needsLocking: true))
            {
                // The backup runs before the save. If the backup fails, the exception stops the
                // method and the stored configuration is left untouched.
                if (!configAccess.Backup(true, SellenorDuration.Zero, new ConfigData.ConfigData.BackupParameters { MaxBackups = _configurationWebClient.CurrentValue.MaxConfigBackups }, out var error))
                    throw new ExceptionServerError("Could not backup configuration data: " + error);

                if (!configAccess.Save(configData, false, SellenorDuration.Zero, true, out error))
                    throw new ExceptionServerError("Could not upload configuration data: " + error);
            }
        }

        /// <summary>
        /// The caller owns the returned ConfigData and must dispose it. With needsLocking false, an
        /// unlocked configuration is still handed out, but one locked by another user is refused
        /// either way.
        /// </summary>
        public ConfigData.ConfigData GetConfigurationAccess(IConfigInfo configInfo, bool needsLocking)
        {
            // Example: an upload of an unlocked configuration fails here with ExceptionBadRequest
            // before the current user is even fetched.
            if (needsLocking && !configInfo.IsLocked())
            {
                throw new ExceptionBadRequest($"Must lock configuration for '{configInfo.DisplayName}' before downloading it");
            }

            var user = _currentUserService.GetCurrentUser();

            if (configInfo.IsLocked() && !configInfo.IsLockedBy(user.LockIdentifier))
            {
                var usernameOfLocker = GetUsernameFromCurrentSecurityContext(configInfo.LockedBy);
                throw new ExceptionConfigurationLocked($"Cannot access configuration for '{configInfo.DisplayName}': Locked by '{usernameOfLocker}'.");
            }

            return ConfigData.ConfigData.CreateForTenant(configInfo.DatabaseConnection, configInfo.DisplayName, configInfo.Identifier);
        }

        /// <summary>
        /// Adds users and groups, possibly from several tenants' directories, to one or more
        /// existing roles of a security context. It returns the roles after they have been saved.
        /// </summary>
        public SellenorDBCollection<ObjAccess.Role> AddDirectoryItemsToRoles(
            ISecurityContextIdentifier securityContextIdentifier,
            TenantRequestAddToRole request)
        {
            // A null request fails here, because both null checks are true. A request with no
            // groups but at least one user passes on to the role check.
            if (request?.Groups == null || request.Groups.Count == 0)
            {
                if (request?.Users == null || request.Users.Count == 0)
                {
                    throw new ExceptionBadRequest("Must give at least one user *or* one group");
                }
            }

            if (request?.Roles == null || request.Roles.Count == 0)
            {
                throw new ExceptionBadRequest("Must give at least one role to add users/groups to");
            }

            var currentTenantId = _currentUserService.GetCurrentTenantId();

            // A caller whose current tenant differs from the target context is refused unless its
            // tenant identifier equals this fixed value. The check runs before any security
            // context is locked.
            if (currentTenantId != "4D17CC4A-9E75-4DFE-82E6-9FB284155279" && securityContextIdentifier.Identifier != currentTenantId)
                throw new ExceptionForbidden("Invalid token to access configuration '" + securityContextIdentifier.DisplayName + "'");

            using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(securityContextIdentifier.Identifier, securityContextIdentifier.IdentifierType))
            {
                // For tenant security contexts, every requested user and group is forced into the
                // directory of the target tenant (the caller's own, or the one a master names),
                // overriding any ExternalTenantIdentifier sent by the client.
                // For other token types, the client's value is kept.
                var tenantIdOfRequestingTenant = securityContextIdentifier.IdentifierType == TokenType.Tenant
                    ? securityContextIdentifier.Identifier
                    : null;

                // The filter nodes are OR-bound, so a single load fetches every requested role by
                // its ID.
                var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);

                // A 1-based position, so the error names the role as the client listed it, for
                // example "#2" for the second entry.
                var i = 1;
                foreach (var role in request.Roles)
                {
                    var roleId = role.ObjectID;
                    if (roleId == null)
                    {
                        throw new ExceptionBadRequest($"Missing object ID in role #{i}");
                    }

                    selector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ID, roleId.Value));
                    i++;
                }

                securityContext.LoadRoles(out var roles, selector);

                // Duplicate role IDs in the request also make the counts differ. In that case
                // Except yields nothing and the message lists no IDs.
                if (roles.Count != request.Roles.Count)
                {
                    var before = roles.Select(r => r.ObjectID);
                    var after = request.Roles.Select(r => r.ObjectID.Value);
                    var difference = after.Except(before);
                    var notFoundIds = string.Join(", ", difference);
                    throw new ExceptionNotFound($"Role(s) with ID(s) {notFoundIds} not found");
                }

                var context = securityContext.Context;

                // Collects users from every tenant bucket into one collection, so each role below
                // receives all of them together.
                var users = new SellenorDBCollection<DirectoryUser>();
                if (request?.Users != null && request.Users.Count != 0)
                {
                    // With a tenant token, Split gives every item the target tenant's identifier.
                    // The bucket key is then non-empty, so forThisTenant is false and tenantId
                    // equals securityContextIdentifier.Identifier.
                    foreach (var indexWithGroup in Split(request.Users, tenantIdOfRequestingTenant))
                    {
                        var tenantIdOfGroup = indexWithGroup.Key;
                        var forThisTenant = string.IsNullOrEmpty(tenantIdOfGroup);
                        var tenantId = forThisTenant
                            ? securityContextIdentifier.Identifier
                            : tenantIdOfGroup;

                        var dirTen = GetDirectoryByTenantId(tenantId, TokenType.Tenant);

                        // Items already present in the context are loaded from it. Missing ones
                        // are fetched from the tenant's directory through the lambda and copied
                        // into the context.
                        var users2 = GetDirectoryItemsByTenantId(context, forThisTenant, tenantId, indexWithGroup.Value,
                                        userId => dirTen.GetUserByIdentifier(userId));

                        users.Add(users2);
                    }
                }

                var groups = new SellenorDBCollection<DirectoryGroup>();
                if (request?.Groups != null && request.Groups.Count != 0)
                {
                    foreach (var indexWithGroup in Split(request.Groups, tenantIdOfRequestingTenant))
                    {
                        var tenantIdOfGroup = indexWithGroup.Key;
                        var forThisTenant = string.IsNullOrEmpty(tenantIdOfGroup);
                        var tenantId = forThisTenant
                            ? securityContextIdentifier.Identifier
                            : tenantIdOfGroup;

                        var dirTen = GetDirectoryByTenantId(tenantId, TokenType.Tenant);

                        var groups2 = GetDirectoryItemsByTenantId(context, forThisTenant, tenantId, indexWithGroup.Value,
                                        userId => dirTen.GetGroupByIdentifier(userId, null));

                        groups.Add(groups2);
                    }
                }

                // The users and groups collected above are added to every requested role. Each
                // role receives the full set, as a copy of its own: adding drops the members a
                // role already has from the collection it is handed.
                foreach (var role in roles)
                {
                    role.GroupsAdd(new SellenorDBCollection<DirectoryGroup>(groups));
                    role.UsersAdd(new SellenorDBCollection<DirectoryUser>(users));
                }

                // Nothing is written until this Save. Any exception thrown earlier leaves the
                // roles unchanged.
                securityContext.Save(false);
                return roles;
            }
        }

        /// <summary>
        /// Groups the items by their ExternalTenantIdentifier, with null mapped to the empty key.
        /// When useThisIdentifier is set, it first overwrites each item's identifier, which changes
        /// the caller's objects. Example: with null, A(null), B("T2") and C(null) give {"": [A, C],
        /// "T2": [B]}. With "T1", they give {"T1": [A, B, C]}.
        /// </summary>
        private static Dictionary<string, List<DirectoryItem4Tenant>> Split(IEnumerable<DirectoryItem4Tenant> items,
            string useThisIdentifier)
        {
            var dict = new Dictionary<string, List<DirectoryItem4Tenant>>();

            foreach (var item in items)
            {
                if (useThisIdentifier != null)
                    item.ExternalTenantIdentifier = useThisIdentifier;

                // The empty key is the marker for "the target tenant itself" that callers test
                // with string.IsNullOrEmpty.
                var tenantId = item.ExternalTenantIdentifier ?? string.Empty;

                List<DirectoryItem4Tenant> list;
                if (!dict.ContainsKey(tenantId))
                {
                    list = new List<DirectoryItem4Tenant>();
                    dict[tenantId] = list;
                }
                else
                {
                    list = dict[tenantId];
                }

                list.Add(item);
            }

            return dict;
        }

        /// <summary>
        /// A null or empty tenantId means the current user's tenant.
        /// </summary>
        public IAccessDirectory GetDirectoryByTenantId(string tenantId, TokenType tokenType)
        {
            tenantId = string.IsNullOrEmpty(tenantId)
                ? _currentUserService.GetCurrentTenantId()
                : tenantId;

            // The master's own users (a master locking a master configuration) are in the master's directory.
            var init = _directoryInitParametersFactory.ByTenantId(tenantId, tenantId == ConfigData.ConfigData.MASTER_TENANT_ID ? TokenType.Master : tokenType);
            return DirectoryServices.GetDirectory(init);
        }

        /// <summary>
        /// Returns one entity per requested identifier. Items found in the context are loaded, and
        /// items missing from it are checked with CanCreate, looked up through getItemByIdentifier
        /// and copied into the context. An empty identifier, a failed CanCreate or a failed
        /// directory lookup throws ExceptionBadRequest.
        /// </summary>
        public SellenorDBCollection<TGemini> GetDirectoryItemsByTenantId<TPoco, TGemini>(
            SellenorDBContext context,
            bool forThisTenant,
            string tenantId,
            IEnumerable<TPoco> pocoItems,
            Func<string, TGemini> getItemByIdentifier)
            where TPoco : ObjAccess.Poco.DirectoryItem
            where TGemini : ObjAccess.DirectoryItem, new()
        {
            // Materialized once, so the count comparison and the later scan work on the same
            // items, even if pocoItems is a lazy sequence.
            var items = pocoItems.ToList();

            var selector = new SellenorDBSelector(SellenorDBFilter.Binding.OR);

            var i = 1;
            foreach (var item in items)
            {
                var pocoItem = item;
                // The index in the error is 1-based and counts items within this tenant bucket,
                // not within the whole request.
                if (string.IsNullOrEmpty(pocoItem.DirectoryIdentifier))
                {
                    throw new ExceptionBadRequest($"Missing directory identifier in {new TGemini().ClassName} #{i} for tenant with identifier '{tenantId}'");
                }

                selector.AddNode(SellenorDBFilter.F(ObjAccess.DirectoryItem.MemberSchema.DirectoryIdentifier, pocoItem.DirectoryIdentifier));
                i++;
            }

            context.LoadEntities(out SellenorDBCollection<TGemini> users, selector);

            // When every identifier was found, the lookup below is skipped. Duplicate identifiers
            // in the request also make the counts differ, but they fall out of the scan because
            // they are already found.
            if (users.Count != items.Count)
            {
                // Both queries are lazy, so found is re-read over the growing collection for each
                // item. A missing identifier that appears twice is therefore copied only once.
                var found = users.Select(u => u.DirectoryIdentifier);
                var nonexistentUsers = items.Where(p => !found.Contains(p.DirectoryIdentifier));
                foreach (var nonexistentUser in nonexistentUsers)
                {
                    // CanCreate is checked before the directory lookup, so a refused item never
                    // reaches the directory.
                    if (!nonexistentUser.CanCreate(out var error))
                    {
                        throw new ExceptionBadRequest($"Cannot create missing {new TGemini().ClassName} with identifier '{nonexistentUser.DirectoryIdentifier}'for tenant with identifier '{tenantId}': {error}");
                    }

                    var existingUser = getItemByIdentifier(nonexistentUser.DirectoryIdentifier);
                    if (existingUser == null)
                    {
                        throw new ExceptionBadRequest($"{new TGemini().ClassName} with identifier '{nonexistentUser.DirectoryIdentifier}' was not found in directory of tenant with identifier '{tenantId}'.");
                    }

                    var existingUserLocal = Contexts.CopyToContext(context, existingUser);
                    // An empty string marks items from the target tenant. Items from other tenants
                    // keep that tenant's identifier.
                    existingUserLocal.ExternalTenantIdentifier = forThisTenant ? string.Empty : tenantId;
                    users.Add(existingUserLocal);
                }
            }

            return users;
        }

        /// <summary>
        /// Makes sure the requested users and groups exist in the security context, copying missing
        /// ones in from their tenants' directories, and then saves it. Unlike
        /// AddDirectoryItemsToRoles, it does not assign any roles.
        /// </summary>
        public void GrantDirectoryItems(
            ISecurityContextIdentifier securityContextIdentifier,
            TenantRequestAddItems request)
        {
            // Same validation as in AddDirectoryItemsToRoles: a null request, or one with neither
            // users nor groups, is rejected.
            if (request?.Groups == null || request.Groups.Count == 0)
            {
                if (request?.Users == null || request.Users.Count == 0)
                {
                    throw new ExceptionBadRequest("Must give at least one user *or* one group");
                }
            }

            var currentTenantId = _currentUserService.GetCurrentTenantId();

            // Same tenant guard as in AddDirectoryItemsToRoles.
            if (currentTenantId != "4D17CC4A-9E75-4DFE-82E6-9FB284155279" && securityContextIdentifier.Identifier != currentTenantId)
                throw new ExceptionForbidden("Invalid token to access configuration '" + securityContextIdentifier.DisplayName + "'");

            using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(securityContextIdentifier.Identifier, securityContextIdentifier.IdentifierType))
            {
                var context = securityContext.Context;

                if (request?.Users != null && request.Users.Count != 0)
                {
                    // With null passed, the client's ExternalTenantIdentifier is kept, so items
                    // may point at other tenants' directories even under a tenant token.
                    foreach (var indexWithGroup in Split(request.Users, null))
                    {
                        var tenantIdOfGroup = indexWithGroup.Key;
                        var forThisTenant = string.IsNullOrEmpty(tenantIdOfGroup);
                        var tenantId = forThisTenant
                            ? securityContextIdentifier.Identifier
                            : tenantIdOfGroup;

                        var dirTen = GetDirectoryByTenantId(tenantId, TokenType.Tenant);

                        // The returned collection is not kept. The call matters for what it does
                        // to context, where missing items are copied in before the context is
                        // saved below.
                        var groups = GetDirectoryItemsByTenantId(context, forThisTenant, tenantId, indexWithGroup.Value,
                            userId => dirTen.GetUserByIdentifier(userId));
                    }
                }

                if (request?.Groups != null && request.Groups.Count != 0)
                {
                    foreach (var indexWithGroup in Split(request.Groups, null))
                    {
                        var tenantIdOfGroup = indexWithGroup.Key;
                        var forThisTenant = string.IsNullOrEmpty(tenantIdOfGroup);
                        var tenantId = forThisTenant
                            ? securityContextIdentifier.Identifier
                            : tenantIdOfGroup;

                        var dirTen = GetDirectoryByTenantId(tenantId, TokenType.Tenant);

                        var groups = GetDirectoryItemsByTenantId(context, forThisTenant, tenantId, indexWithGroup.Value,
                            userId => dirTen.GetGroupByIdentifier(userId, null));
                    }
                }

                // The context is saved only after every bucket has been resolved. A failure in any
                // bucket throws before this point.
                securityContext.Save(true);
            }
        }

        /// <summary>
        /// Grants a single user by building a one-item request from the authenticated user.
        /// </summary>
        public void GrantUser(ISecurityContextIdentifier securityContextIdentifier, User user)
        {
            GrantDirectoryItems(
                securityContextIdentifier,
                new TenantRequestAddItems
                {
                    Users = new List<DirectoryItem4Tenant>
                        {
                            new DirectoryItem4Tenant()
                            {
                                // A null or empty OwnerId puts the user in the empty bucket, so
                                // the user is resolved in the target tenant's own directory.
                                DirectoryIdentifier = user.UniqueId,
                                DisplayName = user.DisplayName,
                                ExternalTenantIdentifier = user.OwnerId
                            }
                        }
                });
        }

        public HttpResponseMessage DownloadConfiguration(IConfigInfo configInfo)
        {
            var listing = GetConfiguration(configInfo);
            // The configuration text is sent as a file named ConfigData.xml, and the MIME type
            // resolver supplies the content type.
            var resp = ResponseHelper.RespondTextData(listing, "ConfigData.xml", _mimeTypeResolver);
            return resp;
        }

        /// <summary>
        /// Does nothing when the security context does not exist. Otherwise ReInit runs while the
        /// lock from GetSecurityContextKeepLock is held.
        /// </summary>
        public void ResetSecurityContext(string tenantId, TokenType tokenType)
        {
            using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(tenantId, tokenType))
            {
                if (!securityContext.Exists)
                    return;

                securityContext.ReInit();
            }
        }

        /// <summary>
        /// For tenant tokens, the transfer runs first, before the context lock is taken. The
        /// context is then loaded, cleaned up, updated and saved, in that order.
        /// </summary>
        public void UpdateSecurityContext(string tenantId, TokenType tokenType)
        {
            if (tokenType == TokenType.Tenant)
            {
                // The tenant record supplies both the database connection and the password passed
                // to the transfer.
                var tenant = _tenantReaderService.GetTenant(tenantId, false, false);
                var database = DatabaseConnectionExtensions.GetDatabaseConnection(tenant.Database);
                _updateService.TransferSecCtxFromXmlToSql(_logger, tokenType, tenantId, database, tenant.AllAccessPassword);
            }

            using (var securityContext = _securityContextManager.GetSecurityContextKeepLock(tenantId, tokenType))
            {
                // A context that does not exist ends the method here. For tenants, the transfer
                // above has already run by this point.
                if (!securityContext.Exists)
                    return;

                securityContext.Load();

                securityContext.AutomaticCleanup();
                securityContext.AutomaticUpdate();

                securityContext.Save(true);
            }
        }

        /// <summary>
        /// Recomputes the expiring date of every tenant in the given context and writes one line
        /// per tenant to both the log and the report. It returns true when any tenant's
        /// ExpiringDate or IsVersionLicensed changed. Example: with three tenants where only the
        /// second gets a new date, the result is true.
        /// </summary>
        public bool RevalidateLicenses(SellenorDBContext tntConfigurationCtx, IReport report)
        {
            var somethingChanged = false;

            tntConfigurationCtx.LoadEntities(out SellenorDBCollection<TNT.Tenant> tntColl);

            foreach (var tntColl1 in tntColl)
            {
                // The fill runs inside a KeepValueIfUnchanged scope on the tenant entity, and the
                // ChangedElements check below reads the outcome.
                using (new SellenorDBEntity.KeepValueIfUnchanged(tntColl1))
                    _licenseExpiringDateCalculator.FillExpiringDate(tntColl1);

                // InvalidDateTime is treated as "no license", which produces the shorter
                // NOT-licensed line instead of an expiry date.
                if (tntColl1.ExpiringDate != SellenorDateTime.InvalidDateTime)
                {
                    // An empty string or " NOT" is inserted after "is", so the line reads either
                    // "is licensed" or "is NOT licensed".
                    var versionIsNotLicensed = tntColl1.IsVersionLicensed ? string.Empty : " NOT";
                    _logger.LogInformation("[{TenantDisplayName}] License expires on {ExpirationDate}. Version {ProductVersion} is{Not} licensed.",
                        tntColl1.DisplayName,
                        tntColl1.ExpiringDate.ToShortDateString(),
                        Msx.Application.Version.GetProductVersionAsString(),
                        versionIsNotLicensed);
                    report.Add("[" + tntColl1.DisplayName + "] License expires on " + tntColl1.ExpiringDate.ToShortDateString() + ". Version " + Msx.Application.Version.GetProductVersionAsString() + " is" + (tntColl1.IsVersionLicensed ? string.Empty : " NOT") + " licensed.");
                }
                else
                {
                    _logger.LogInformation("[{TenantDisplayName}] Is NOT licensed.", tntColl1.DisplayName);
                    report.Add("[" + tntColl1.DisplayName + "] Is NOT licensed.");
                }

                // The flag is OR-accumulated, so once any tenant reports a change, later unchanged
                // tenants do not reset it.
                somethingChanged |= tntColl1.ChangedElements.Contains(TNT.Tenant.MemberSchema.ExpiringDate)
                    || tntColl1.ChangedElements.Contains(TNT.Tenant.MemberSchema.IsVersionLicensed);
            }

            return somethingChanged;
        }

        /// <summary>
        /// Resolves the identifier in the current user's security context. With throwEx set, a
        /// missing user raises ExceptionNotFound, whose message names the user's tenant and hints
        /// at a stale lock.
        /// </summary>
        private DirectoryUser GetUserFromCurrentSecurityContext(string identifier, bool throwEx)
        {
            var user = _currentUserService.GetCurrentUser();
            var directoryUser = TryGetUserFromCurrentSecurityContext(identifier, user);

            if (throwEx && directoryUser == null)
            {
                throw new ExceptionNotFound($"Could not find user for identifier '{identifier}' in SecurityContext for '{user.TenantId}'. Lock may be stale.");
            }

            return directoryUser;
        }

        /// <summary>
        /// Used only to build lock error messages. A missing user becomes "&lt;unknown user&gt;",
        /// so the caller's own exception is still thrown.
        /// </summary>
        private string GetUsernameFromCurrentSecurityContext(string identifier)
        {
            return GetUserFromCurrentSecurityContext(identifier, throwEx: false)?.DisplayName ?? "<unknown user>";
        }
    }
}
