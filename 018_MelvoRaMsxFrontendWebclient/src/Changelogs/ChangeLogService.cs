/*
 * Records audit entries in a separate changelog database and reads them back, with entries kept
 * apart per tenant through the token's identifier. Every write ends in AddChangeLogs. The many
 * Add*, AddTo* and RemoveFrom* helpers wrap a quarantine item, list address, login or general
 * change in an IChangeLogEntry. AddChangeLogs drops unchanged entries, opens the database for the
 * token, stamps user, tenant and time, serializes with a password chosen by token type, and writes
 * each entry. Reads build a SellenorDBSelector from a tenant filter, optional exclusions, a sort
 * on ModificationDate and a limit, then load; the quarantine and classname reads also filter by
 * permissions in memory. Each call opens and disposes its own database, and a null token always
 * means the current user's token.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Changelog;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Changelog;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MethodTimer;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json.Linq;
using ObjAccess;
using TC;
using static MelvoRa.Gemini.SellenorDBFilter;
using static MelvoRa.Gemini.SellenorDBSort;
using Root = ObjAccess.Root;
using ChangeType = ObjAccess.Root.ChangeType;
using ChangeLogContentType = ObjAccess.Root.ChangeLogContentType;
using TokenType = ObjAccess.Root.TokenType;
using QuarantineViewDirection = TC.Root.QuarantineViewDirection;
using InjectionTarget = TC.Root.InjectionTarget;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs
{
    /// <summary>
    /// Read/Write class that handles ChangeLog-details
    /// </summary>
    public class ChangeLogService : IChangeLogService
    {
        private readonly ILogger<ChangeLogService> _logger;
        private readonly IControllerServicesAccessChecker _accessChecker;
        /// <summary>
        /// Holds the configuration value read once in the constructor; this instance keeps it for
        /// its whole life, even if the monitored options change later.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Lazy, so the database configuration is only resolved the first time OpenDatabase runs.
        /// </summary>
        private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;
        private readonly ITenantReaderService _tenantService;
        private readonly IAccessService _accessService;
        private readonly ISecurityContextManager _securityContextManager;
        private readonly IUserIdentifierFactory _userIdentifierFactory;
        /// <summary>
        /// Lazy, so the resolver is only created when a quarantine read actually needs location
        /// lists, which the multi-tenant master path never does.
        /// </summary>
        private readonly Lazy<IAllowedLocationsResolver> _allowedLocationsResolver;

        public ChangeLogService(
            ILogger<ChangeLogService> logger,
            ICurrentUserService currentUserService,
            Lazy<IDatabaseConfiguration> databaseConfiguration,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            IControllerServicesAccessChecker accessChecker,
            IUserIdentifierFactory userIdentifierFactory,
            Lazy<IAllowedLocationsResolver> allowedLocationsResolver,
            ITenantReaderService tenantService,
            IAccessService accessService,
            ISecurityContextManager securityContextManager)
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _databaseConfiguration = databaseConfiguration;
            // CurrentValue is read once here rather than on each call, so settings such as
            // MaxChangeLogEntries or MultiTenant changed at runtime reach only newly created
            // instances.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _accessChecker = accessChecker;
            _userIdentifierFactory = userIdentifierFactory;
            _allowedLocationsResolver = allowedLocationsResolver;
            _tenantService = tenantService;
            _accessService = accessService;
            _securityContextManager = securityContextManager;
        }

        /// <summary>
        /// Adds an entry to the ChangeLog.
        /// </summary>
        /// <param name="clob">The entry to be added.</param>
        public void AddChangeLog(IChangeLogEntry clob, ITokenRepresentation? token = null, string? delegatedBy = null)
        {
            // Wraps the single entry in an array, so it goes through the same filtering, stamping
            // and write path as a batch.
            AddChangeLogs(new[] { clob }, token, delegatedBy);
        }

        /// <summary>
        /// Adds entries to the changelog.
        /// </summary>
        /// <param name="clobs">The entries to be added.</param>
        [Time]
        public void AddChangeLogs(IEnumerable<IChangeLogEntry> clobs, ITokenRepresentation? token = null, string? delegatedBy = null)
        {
            // The token picks three things below: which database is opened, the TenantIdentifier
            // stored on each entry, and which password serializes the payload.
            token = token ?? new TokenRepresentationCurrentUser(_currentUserService);
            // Entries whose HasChanged is false are dropped first. ToList also enumerates the
            // caller's lazy Select exactly once, so the entry objects are not rebuilt on a second
            // pass.
            var clobsList = clobs
                .Where(clob => clob.HasChanged())
                .ToList();

            // With nothing left, for example an empty address list, the method returns before any
            // database is opened or any password is looked up.
            if (!clobsList.Any())
                return;

            // The using declaration keeps the connection open until the method ends, so all
            // entries of the batch are written through one connection and context.
            using var dbmExt = OpenDatabase(token);
            var context = dbmExt.DB.CreateContext();
            // The user and the timestamp are read once, so every entry of one batch carries the
            // same display name, user id and ModificationDate.
            var currentUser = _currentUserService.GetCurrentUser();
            var now = SellenorDateTime.UtcNow;
            // The password depends on the token type (see GetAllAccessPassword4ChangeLog). An
            // unsupported type throws here, after the database is opened but before any entry is
            // written.
            var password = new SellenorDBCryptPassword(GetAllAccessPassword4ChangeLog(token));

            foreach (var clob in clobsList)
            {
                // The entity is created through the global object services rather than this
                // context, which is why it is copied into the context before being written.
                var changeLogEntry = Gemini.ObjectAccess.Services.CreateEntity<ChangeLog>();
                changeLogEntry.Action = clob.Action;
                // The tenant stored is the token's identifier, not the user's tenant. Every read
                // filters on the same token.Identifier, so an entry is only found again by reads
                // using a token with that identifier.
                changeLogEntry.TenantIdentifier = token.Identifier;
                changeLogEntry.GeminiIdentifier = clob.GeminiID;
                changeLogEntry.UserDisplayName = currentUser.DisplayName;
                // delegatedBy replaces only the stored user id. The display name is still the
                // current user's, so for delegatedBy "u1" the entry holds UserIdentifier "u1" next
                // to the caller's own name.
                changeLogEntry.UserIdentifier = delegatedBy ?? currentUser.UniqueId;
                changeLogEntry.ModificationDate = now;
                changeLogEntry.ContentType = clob.ContentType;
                // The payload text is produced by the entry itself, using the token's password and
                // the DATE_AS_LOCAL setting.
                changeLogEntry.ChangedObjectData = clob.AsString(password, ChangeLogServices.DATE_AS_LOCAL);
                try
                {
                    // Copy entry to context of this changelog for being able to write to database
                    context.UpdateEntity(Contexts.CopyToContext(context, changeLogEntry));
                }
                catch(Exception exception)
                {
                    // Logs the lost entry and rethrows, so the caller sees the failure and the
                    // entries after it in this batch are not attempted.
                    LogWarnNotAvailableOnAdd(nameof(AddChangeLogs), changeLogEntry, exception);
                    throw;
                }

            }
        }

        /// <summary>
        /// Adds a general change to the change log.
        /// </summary>
        /// <param name="changeType">Type of the change.</param>
        /// <param name="text">The text.</param>
        public void AddGeneralChange(ChangeType changeType, string text, string? tenantId = null, ITokenRepresentation? token = null, string? delegatedBy = null)
        {
            // The current user is handed to GeneralChange as its identifier.
            var identifier = _currentUserService.GetCurrentUser();
            // An explicit tenantId becomes the entry's Gemini id; otherwise a
            // configuration-dependent fallback is used (see GetGeminiIdForGeneralChange).
            var geminiId = GetGeminiIdForGeneralChange(tenantId);
            var generalChange = new GeneralChange(changeType, text, geminiId, identifier);
            AddChangeLogs(new[] { generalChange }, token, delegatedBy);
        }

        /// <inheritdoc />
        public void AddUserLogin(
            User user,
            ITokenRepresentation? tokenRepresentation = null)
        {
            // A login entry carries no impersonation context, so its Gemini id comes from the
            // user's tenant or the fallback ids.
            AddUserLogInOutInternal(user, tokenRepresentation: tokenRepresentation);
        }

        /// <inheritdoc />
        public void AddUserLogout(
            User user,
            ITokenRepresentation? tokenRepresentation = null)
        {
            // Same as login except isLogin is false, which marks the entry as a logout.
            AddUserLogInOutInternal(user, tokenRepresentation: tokenRepresentation, isLogin: false);
        }

        /// <inheritdoc />
        public void AddUserImpersionationToContext(
            User user,
            string contextId,
            ITokenRepresentation? tokenRepresentation = null)
        {
            // The context id is passed as the impersonation context, so the entry is filed under
            // that context id and recorded as a login.
            AddUserLogInOutInternal(user, impersionationContextId: contextId, tokenRepresentation);
        }

        /// <inheritdoc />
        public void AddUserImpersionationUndo(
            User user,
            ITokenRepresentation? tokenRepresentation = null)
        {
            // Undo passes the user's session tenant id as the impersonation context and isLogin
            // false, so the entry is filed under that tenant id as a logout. user.SessionData must
            // be set.
            AddUserLogInOutInternal(user, user.SessionData.TenantId, tokenRepresentation, isLogin: false);
        }

        /// <summary>
        /// Gets a changelog entry by its id.
        /// </summary>
        /// <param name="id">The requested entry id.</param>
        /// <returns>Entry if found, else null.</returns>
        [Time]
        public ChangeLog? GetChangeLogEntry(long id, ITokenRepresentation? token = null)
        {
            // The entry is looked up by id alone inside the database chosen by the token; no
            // tenant filter is added here.
            token = token ?? new TokenRepresentationCurrentUser(_currentUserService);
            using var dbmExt = OpenDatabase(token);
            var context = dbmExt.DB.CreateContext();
            try
            {
                context.LoadEntityByID(out ChangeLog changelog, id);
                return changelog;
            }
            catch (Exception exp)
            {
                // Any exception from loading is logged and turned into a null result, so callers
                // cannot tell a failed load from a missing entry.
                LogWarnNotAvailable(nameof(GetChangeLogEntry), exp);
                return null;
            }
        }

        /// <summary>
        /// Gets all changelog entries for a specific entity.
        /// </summary>
        /// <param name="e">The requested entity.</param>
        /// <returns>All requested changelog entries, may be an empty collection.</returns>
        [Time]
        public SellenorDBCollection<ChangeLog> GetChangeLog(SellenorDBEntity e, ITokenRepresentation? token = null)
        {
            // A null entity yields an empty collection without opening the database.
            if (e == null)
                return new SellenorDBCollection<ChangeLog>();

            // The limit is MaxChangeLogEntries; if that setting is 0 or negative,
            // GetChangeLogByGeminiId sets no limit and every matching entry is loaded.
            return GetChangeLogByGeminiId(e.GeminiID, _webClientConfiguration.MaxChangeLogEntries, token);
        }

        /// <summary>
        /// Loads Update and Delete entries of the token's tenant whose Gemini id matches a LIKE
        /// pattern, sorted on ModificationDate. The result is then filtered by the current user's
        /// rights on permissionSchema and de-duplicated.
        /// </summary>
        [Time]
        public SellenorDBCollection<ChangeLog> GetChangeLogByClassnamePattern(string classnamePattern, SellenorRFLSchema permissionSchema, long limit, ITokenRepresentation? token = null)
        {
            // A null, empty or blank pattern is logged at debug level and yields an empty
            // collection before the database is opened.
            if (string.IsNullOrWhiteSpace(classnamePattern))
            {
                _logger.LogDebug("Invalid classnamePattern '{ClassnamePattern}'", classnamePattern);
                return new SellenorDBCollection<ChangeLog>();
            }

            token = token ?? new TokenRepresentationCurrentUser(_currentUserService);
            using var dbmExt = OpenDatabase(token);
            var context = dbmExt.DB.CreateContext();

            var selector = new SellenorDBSelector(true);
            // Unless ShowAccessRightChanges is set, entries with content type NestedJson_Access
            // are excluded through a not-equal filter.
            if (!_webClientConfiguration.ShowAccessRightChanges)
            {
                selector.AddNode(F(ChangeLog.MemberSchema.ContentType, ChangeLogContentType.NestedJson_Access, SellenorDBFilter.Compare.NE));
            }

            // limit 0 means the configured maximum, a positive limit is used as given, and a
            // negative limit sets no limit at all. For example, limit 0 with MaxChangeLogEntries
            // 500 loads at most 500 entries, while limit -1 loads every match.
            if (limit == 0)
            {
                selector.Limit = _webClientConfiguration.MaxChangeLogEntries;
            }
            else if (limit > 0)
            {
                selector.Limit = limit;
            }
            selector.AddNode(S(ChangeLog.MemberSchema.ModificationDate));
            // The pattern is compared with LIKE, so a caller can pass wildcards and match many
            // Gemini ids at once.
            selector.AddNode(F(ChangeLog.MemberSchema.GeminiIdentifier, classnamePattern, SellenorDBFilter.Compare.LIKE, false));

            // The OR bracket groups the two action tests, so an entry qualifies when its Action is
            // either Update or Delete.
            var bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
            bracket.AddNode(F(ChangeLog.MemberSchema.Action, ChangeType.Update));
            bracket.AddNode(F(ChangeLog.MemberSchema.Action, ChangeType.Delete));
            selector.AddNode(bracket);

            selector.AddNode(F(ChangeLog.MemberSchema.TenantIdentifier, token.Identifier));

            try
            {
                // ReplaceSearchPatterns receives the finished filter, after every node including
                // the tenant filter has been added.
                SellenorDBDatabaseDBServices.ReplaceSearchPatterns(selector.Filter);
                context.LoadEntities(out SellenorDBCollection<ChangeLog> changes, selector);
                var changeCollection = new SellenorDBCollection<ChangeLog>();
                // CheckPermissions may return the loaded collection trimmed in place or a new one;
                // the result is then de-duplicated and copied into a fresh collection.
                var toRemove = CheckPermissions(changes, permissionSchema);
                changeCollection.Add(toRemove.Distinct().ToList());
                return changeCollection;
            }
            catch (Exception exp)
            {
                LogWarnNotAvailable(nameof(GetChangeLogByGeminiId), exp);
                return new SellenorDBCollection<ChangeLog>();
            }
        }

        /// <summary>
        /// Filters entries by three rights of the current user on the schema. All three Denied
        /// gives an empty result. SeeOrphaned Allowed returns every entry, de-duplicated. Only View
        /// allowed keeps the entries whose own Gemini id passes the access checker. Only SeeAll
        /// allowed drops Update entries and keeps the rest. Any other combination, such as View and
        /// SeeAll both Allowed, returns the input unchanged.
        /// </summary>
        private SellenorDBCollection<ChangeLog> CheckPermissions(SellenorDBCollection<ChangeLog> changelogs, SellenorRFLSchema permissionSchema)
        {
            // The three access values are read separately, each for the current user and the given
            // schema; the out value is not used.
            var seeOrphaned = _accessService.GetAccessByPermissionSchema(_currentUserService.GetCurrentUser(), permissionSchema, PermissionConfiguration.MemberSchema.SeeOrphaned, out _);
            var view = _accessService.GetAccessByPermissionSchema(_currentUserService.GetCurrentUser(), permissionSchema, PermissionViewable.MemberSchema.View, out _);
            var seeAll = _accessService.GetAccessByPermissionSchema(_currentUserService.GetCurrentUser(), permissionSchema, PermissionConfiguration.MemberSchema.SeeAll, out _);

            if (view == Root.Access.Denied && seeOrphaned == Root.Access.Denied && seeAll == Root.Access.Denied)
                return new SellenorDBCollection<ChangeLog>();
            // SeeOrphaned wins over the other two rights: once it is Allowed, View and SeeAll are
            // not looked at.
            if (seeOrphaned == Root.Access.Allowed)
            {
                var accessRight = new SellenorDBCollection<ChangeLog>();
                accessRight.Add(changelogs.Distinct().ToList());
                return accessRight;
            }
            if (seeOrphaned == Root.Access.Denied && seeAll == Root.Access.Denied && view == Root.Access.Allowed)
            {
                // Iterating over a ToList snapshot allows entries to be removed from changelogs
                // inside the loop.
                foreach (var log in changelogs.ToList())
                {
                    // Each entry is checked against its own Gemini id, so one query can return
                    // entries from many objects that the user may only partly see.
                    if (!_accessChecker.CheckAccess(log.GeminiIdentifier, permissionSchema, out _))
                        changelogs.Remove(log);
                }
            }
            if (view == Root.Access.Denied && seeAll == Root.Access.Allowed && seeOrphaned == Root.Access.Denied)
            {
                foreach (var log in changelogs.ToList())
                {
                    // Action is stored as a long, so the enum is cast before comparing; entries
                    // with any other action, such as Delete, stay.
                    if (log.Action == (long)ChangeType.Update)
                        changelogs.Remove(log);
                }
            }
            // In the two trimming branches this is the caller's collection, modified in place.
            return changelogs;
        }

        /// <summary>
        /// Gets all changelog entries for a specific Poco entity.
        /// </summary>
        /// <param name="e">The requested entity.</param>
        /// <returns>All requested changelog entries, may be an empty collection.</returns>
        [Time]
        public SellenorDBCollection<ChangeLog> GetChangeLog(PocoEntity e, ITokenRepresentation? token = null)
        {
            // Same as the SellenorDBEntity overload, for Poco entities: null gives an empty
            // result, otherwise the configured maximum applies.
            if (e == null)
                return new SellenorDBCollection<ChangeLog>();

            return GetChangeLogByGeminiId(e.GeminiID, _webClientConfiguration.MaxChangeLogEntries, token);
        }

        /// <summary>
        /// Gets all changelog entries for a specific entity.
        /// </summary>
        /// <param name="geminiId">The Gemini ID</param>
        /// <param name="limit">Limits the number of result entries to the latest entries. Set to 0 for unlimited.</param>
        /// <returns>All requested changelog entries.</returns>
        [Time]
        public SellenorDBCollection<ChangeLog> GetChangeLogByGeminiId(string geminiId, long limit, ITokenRepresentation? token = null)
        {
            // A null, empty or blank id returns an empty collection before the database is opened.
            if (string.IsNullOrWhiteSpace(geminiId))
            {
                return new SellenorDBCollection<ChangeLog>();
            }

            token = token ?? new TokenRepresentationCurrentUser(_currentUserService);
            using var dbmExt = OpenDatabase(token);
            var context = dbmExt.DB.CreateContext();
            var selector = new SellenorDBSelector(true);

            if (!_webClientConfiguration.ShowAccessRightChanges)
            {
                selector.AddNode(F(ChangeLog.MemberSchema.ContentType, ChangeLogContentType.NestedJson_Access, SellenorDBFilter.Compare.NE));
            }

            // Only a positive limit is applied; 0 or a negative value loads every matching entry.
            if (limit > 0)
            {
                selector.Limit = limit;
            }
            selector.AddNode(S(ChangeLog.MemberSchema.ModificationDate));
            // Unlike the classname query, the Gemini id must match exactly, and no action filter
            // is added, so every action recorded for the object is returned.
            selector.AddNode(F(ChangeLog.MemberSchema.GeminiIdentifier, geminiId));
            selector.AddNode(F(ChangeLog.MemberSchema.TenantIdentifier, token.Identifier));
            try
            {
                // Any exception from loading is logged and becomes an empty collection.
                context.LoadEntities(out SellenorDBCollection<ChangeLog> changes, selector);
                return changes;
            }
            catch (Exception exp)
            {
                LogWarnNotAvailable(nameof(GetChangeLogByGeminiId), exp);
                return new SellenorDBCollection<ChangeLog>();
            }
        }

        /// <summary>
        /// For each mapping pair, finds the token's tenant entries whose Gemini id equals the key
        /// and rewrites it to the value. A pair that fails is logged and skipped, and the remaining
        /// pairs still run. For mapping {"A": "B"} with three matching entries, the debug log
        /// reports 3 objects and the final log "1 Gemini ID(s) in 3 object(s)".
        /// </summary>
        [Time]
        public void ResetGeminiIds(IDictionary<string, string> mapping, ITokenRepresentation? token = null)
        {
            var count = 0;
            token = token ?? new TokenRepresentationCurrentUser(_currentUserService);
            using (var dbmExt = OpenDatabase(token))
            {
                var context = dbmExt.DB.CreateContext();
                foreach (var geminiIds in mapping)
                {
                    var selector = new SellenorDBSelector(SellenorDBFilter.Binding.None);
                    // Entries are sorted on ID, with the extra flag set, before they are
                    // rewritten.
                    selector.AddNode(S(SellenorDBEntity.MemberSchema.ID, true));
                    selector.AddNode(F(ChangeLog.MemberSchema.GeminiIdentifier, geminiIds.Key));
                    selector.AddNode(F(ChangeLog.MemberSchema.TenantIdentifier, token.Identifier));
                    try
                    {
                        context.LoadEntities(out SellenorDBCollection<ChangeLog> entities, selector);

                        foreach (var entity in entities)
                        {
                            // Each loaded entry is copied into the context before it is changed
                            // and updated, the same copy-then-update pattern used when adding
                            // entries.
                            var copy = Contexts.CopyToContext(context, entity);
                            copy.GeminiIdentifier = geminiIds.Value;
                            context.UpdateEntity(copy);
                        }
                        // count grows only after every update of a pair has run, so a pair that
                        // fails part way adds nothing here, even if some of its entries were
                        // already updated.
                        count += entities.Count;
                        _logger.LogDebug("Copied {Count} object(s) from Gemini ID '{SourceId}' to '{TargetId}'.", entities.Count, geminiIds.Key, geminiIds.Value);
                    }
                    catch (Exception exp)
                    {
                        LogWarnNotAvailable(nameof(ResetGeminiIds), exp);
                    }
                }
            }
            // mapping.Count counts every pair, including pairs whose update failed or matched no
            // entries.
            _logger.LogInformation("Copied {CountGeminiIds} Gemini ID(s) in {CountObjects} object(s).", mapping.Count, count);
        }

        /// <summary>
        /// Runs synchronously despite its name. Returns whitelist and blacklist actions stored
        /// under the user's id, so entries written with delegatedBy show up for the delegated id,
        /// not for the caller.
        /// </summary>
        [Time]
        public SellenorDBCollection<ChangeLog> GetChangeLogForUserlistAsync(long limit, User? activeIdentifier = null, ITokenRepresentation? token = null)
        {
            // activeIdentifier picks whose entries are read, while the token still decides the
            // database and tenant.
            var currentUser = activeIdentifier ?? _currentUserService.GetCurrentUser(); 
            token = token ?? new TokenRepresentationCurrentUser(_currentUserService);
            using var dbmExt = OpenDatabase(token);
            var context = dbmExt.DB.CreateContext();
            var selector = new SellenorDBSelector(true);
            // A plain OR filter, unlike the Bracket used elsewhere; its Filter is added to the
            // selector once all four actions are in it.
            var bracket = new SellenorDBFilter(SellenorDBFilter.Binding.OR);
            if (!_webClientConfiguration.ShowAccessRightChanges)
            {
                selector.AddNode(F(ChangeLog.MemberSchema.ContentType, ChangeLogContentType.NestedJson_Access, SellenorDBFilter.Compare.NE));
            }

            // A negative limit is clamped to 0 before it is set; unlike the other reads, the limit
            // is always assigned.
            selector.Limit = Math.Max(limit, 0);

            selector.AddNode(S(ChangeLog.MemberSchema.ModificationDate));
            // Only entries written by this user, with a white/black list action, are selected.
            selector.AddNode(F(ChangeLog.MemberSchema.UserIdentifier, currentUser.UniqueId));

            // Any of the four list actions qualifies; other actions by the same user are not
            // returned.
            bracket.AddFilterNode(F(ChangeLog.MemberSchema.Action, ChangeType.AddToWhitelist));
            bracket.AddFilterNode(F(ChangeLog.MemberSchema.Action, ChangeType.AddToBlacklist));
            bracket.AddFilterNode(F(ChangeLog.MemberSchema.Action, ChangeType.RemoveFromWhitelist));
            bracket.AddFilterNode(F(ChangeLog.MemberSchema.Action, ChangeType.RemoveFromBlacklist));

            selector.AddNode(bracket.Filter);

            selector.AddNode(F(ChangeLog.MemberSchema.TenantIdentifier, token.Identifier));
            try
            {
                context.LoadEntities(out SellenorDBCollection<ChangeLog> changes, selector);
                return changes;
            }
            catch (Exception exp)
            {
                LogWarnNotAvailable(nameof(GetChangeLogByGeminiId), exp);
                return new SellenorDBCollection<ChangeLog>();
            }
        }

        /// <summary>
        /// Runs synchronously and returns a completed task. Entries are first selected in the
        /// database by location-based Gemini ids, then filtered in memory by the JSON payload and
        /// access rights, and only then cut to limit. For example, limit 50 with 200 loaded and 80
        /// passing the filter returns 50.
        /// </summary>
        [Time]
        public Task<SellenorDBCollection<ChangeLog>> GetChangeLogForQuarantineAsync(QuarantineType quarantineType, long limit, User? activeIdentifier = null, DirectionOption direction = DirectionOption.Inbox)
        {
            // A null quarantine type throws before the database is opened; this exception is not
            // caught below.
            if(quarantineType == null)
            {
                throw new ArgumentNullException(nameof(quarantineType));
            }
            _logger.LogDebug("Get changelog for {QuarantineType}", quarantineType.Name);

            // The database and tenant always come from the current user, even when
            // activeIdentifier names someone else.
            var tenantId = new TokenRepresentationCurrentUser(_currentUserService);
            using var dbmExt = OpenDatabase(tenantId);
            var context = dbmExt.DB.CreateContext();
            var currentUser = activeIdentifier ?? _currentUserService.GetCurrentUser(); 
            var selector = new SellenorDBSelector(true);
            // The identifier built from the active user supplies the addresses used for the
            // recipient and sender matching below.
            UserIdentifier? userIdentifier = _userIdentifierFactory.CreateUserIdentifier(currentUser);
            // A master user in multi-tenant mode gets a LIKE pattern built from "%" in place of a
            // location, so every location of this quarantine type matches and no location lookup
            // is made.
            if(_webClientConfiguration.MultiTenant && _currentUserService.IsMaster())
            {
                var master = F(ChangeLog.MemberSchema.GeminiIdentifier, quarantineType.GenerateGeminiIdForChangeLog("%"), SellenorDBFilter.Compare.LIKE, false);
                selector.AddNode(master);
            }
            else
            {
                // All other users get an OR bracket with one exact Gemini id test per allowed
                // location.
                var locationBracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);

                // User quarantine in multi-tenant mode resolves the user's own quarantine
                // locations; every other case resolves the general allowed locations.
                if (_webClientConfiguration.MultiTenant && quarantineType.Equals(QuarantineType.UserQuanrantine))
                {
                    var locations = _allowedLocationsResolver.Value.ResolveAllowedUserLocations(currentUser);
                    // Without any location the method returns an empty result without querying,
                    // since an empty OR bracket would not express "no location".
                    if (!locations.Any())
                    {
                        _logger.LogDebug("No user quarantine locations for user {UserDisplayName} found.", currentUser.DisplayName);
                        return Task.FromResult(new SellenorDBCollection<ChangeLog>());
                    }

                    _logger.LogDebug("Found {LocationsCount} locations for user {UserDisplayName}: {@LocationIds}", locations.Length, userIdentifier.DisplayName, locations);
                    // Each location id is turned into the changelog Gemini id for this quarantine
                    // type, then into one equality filter.
                    var locationCollection = locations.Select(geminiId => quarantineType.GenerateGeminiIdForChangeLog(geminiId))
                        .Select(geminiId => F(ChangeLog.MemberSchema.GeminiIdentifier, geminiId));
                    locationBracket.AddNodes(locationCollection);
                }
                else
                {
                    var locations = _allowedLocationsResolver.Value.ResolveAllowedLocations(currentUser);
                    if (!locations.Any())
                    {
                        _logger.LogDebug("No locations for user {UserDisplayName} found.", currentUser.DisplayName);
                        return Task.FromResult(new SellenorDBCollection<ChangeLog>());
                    }

                    _logger.LogDebug("Found {LocationsCount} locations for user {UserDisplayName}: {@LocationIds}", locations.Length, userIdentifier.DisplayName, locations);
                    var locationCollection = locations.Select(geminiId => quarantineType.GenerateGeminiIdForChangeLog(geminiId))
                        .Select(geminiId => F(ChangeLog.MemberSchema.GeminiIdentifier, geminiId));
                    locationBracket.AddNodes(locationCollection);
                }
                selector.AddNode(locationBracket);
            }
            
            selector.AddNode(S(ChangeLog.MemberSchema.ModificationDate));
            // The tenant filter uses the current user's token identifier, matching what
            // AddChangeLogs stored.
            selector.AddNode(F(ChangeLog.MemberSchema.TenantIdentifier, tenantId.Identifier));
            try
            {
                context.LoadEntities(out SellenorDBCollection<ChangeLog> changeLogByClassName, selector);
                // The access-rights decision is made once for the whole result, not per entry.
                var filterByAccessRights = FilterAccess(quarantineType);

                // Where is lazy: the lambda runs when the result is materialized at the return
                // below, still inside the try, so parsing or access errors in it are caught there.
                var changelogEntries = changeLogByClassName
                    .Where(changeLogEnty =>
                    {
                        // The stored payload must be JSON; its "Item" property may be missing, in
                        // which case the null-conditional reads below yield empty strings.
                        var jItem = JObject.Parse(changeLogEnty.ChangedObjectData)["Item"];

                        // For user quarantine the decision comes only from matching the item
                        // against the user's addresses; the access-rights check below is never
                        // reached.
                        if (quarantineType.Equals(QuarantineType.UserQuanrantine))
                        {
                            // With the data collector in use, only RecipientId is compared,
                            // case-insensitively, against Identifiers, and the direction option is
                            // ignored.
                            if (_webClientConfiguration.UseDataCollector)
                            {
                                var idents = userIdentifier.Identifiers;
                                string recipientId = $"{jItem?.SelectToken("RecipientId") ?? string.Empty}";
                                return idents.Any(mailAddress =>
                                    mailAddress.Equals(recipientId, StringComparison.InvariantCultureIgnoreCase));
                            }
                            switch (direction)
                            {
                                case DirectionOption.Inbox:
                                    // Inbox keeps inbound items, items without a direction and
                                    // items marked both ways, provided a recipient is one of the
                                    // user's view addresses.
                                    return FilterByDirection($"{jItem?.SelectToken("Direction") ?? string.Empty}", QuarantineViewDirection.InboundFlag) && 
                                           AnyRecipientsContainingUserIdentifier($"{jItem?.SelectToken("Recipients") ?? string.Empty}", userIdentifier);
                                case DirectionOption.Outbox:
                                    // Outbox keeps outbound or undirected items whose sender is
                                    // one of the user's view addresses.
                                    return FilterByDirection($"{jItem?.SelectToken("Direction") ?? string.Empty}", QuarantineViewDirection.OutboundFlag) && 
                                           SenderInAnyUserIdentifier(userIdentifier, $"{jItem?.SelectToken("Sender") ?? string.Empty}");
                                case DirectionOption.All:
                                default:
                                    // && binds tighter than ||, so this reads as (inbound and
                                    // recipient matches) or (outbound and sender matches); All and
                                    // any unknown option behave the same.
                                    return FilterByDirection($"{jItem?.SelectToken("Direction") ?? string.Empty}", QuarantineViewDirection.InboundFlag) && AnyRecipientsContainingUserIdentifier($"{jItem?.SelectToken("Recipients") ?? string.Empty}", userIdentifier) || 
                                           FilterByDirection($"{jItem?.SelectToken("Direction") ?? string.Empty}", QuarantineViewDirection.OutboundFlag) && SenderInAnyUserIdentifier(userIdentifier, $"{jItem?.SelectToken("Sender") ?? string.Empty}");
                            }
                        }
                    
                        // For review and admin quarantine where FilterAccess is false, every
                        // loaded entry is kept.
                        if(!filterByAccessRights)
                        {
                            return true;
                        }

                        // A read-only security context for the user is opened for each entry and
                        // disposed when the lambda returns, covering the access check.
                        using var securityContext = _securityContextManager.GetSecurityContextReadOnly(currentUser);
                        // LocationKey must be numeric text. A missing or non-numeric key makes
                        // CreateGeminiId throw, and the catch below then returns an empty result
                        // for the whole call.
                        var locationKey = (string)jItem.SelectToken("LocationKey");
                        var geminiId = CreateGeminiId(locationKey);
                
                        // The location's Gemini id is checked against the LocationBase schema;
                        // entries the user cannot access are dropped.
                        return _accessChecker.CheckAccess(geminiId, LocationBase.ClassSchema, out _);
                    });
                    
                // The limit is applied after filtering; a negative limit passed to LINQ Take
                // yields no entries.
                if(limit != 0)
                {
                    changelogEntries = changelogEntries.Take((int)limit);
                }

                // ToSellenorDBCollection enumerates the lazy query here, which runs the parsing
                // and checks.
                return Task.FromResult(changelogEntries.ToSellenorDBCollection());
            }
            catch (Exception exp)
            {
                LogWarnNotAvailable(nameof(GetChangeLogForQuarantineAsync), exp);
                return Task.FromResult(new SellenorDBCollection<ChangeLog>());
            }
        }

        /// <summary>
        /// Finds the tenant's entries whose stored data contains the text "ItemKey":"&lt;key&gt;",
        /// so itemKey 42 becomes the LIKE pattern %"ItemKey":"42"%. This only matches when the
        /// payload holds the key as a quoted string in exactly that form.
        /// </summary>
        [Time]
        public Task<SellenorDBCollection<ChangeLog>> GetChangeLogForQuarantineByItemKeyAsync(long itemKey, QuarantineType quarantineType)
        {
            var tenantId = new TokenRepresentationCurrentUser(_currentUserService);
            using var dbmExt = OpenDatabase(tenantId);
            var context = dbmExt.DB.CreateContext();
            
            var selector = new SellenorDBSelector(true);
            selector.AddNode(F(ChangeLog.MemberSchema.ChangedObjectData, $"%\"ItemKey\":\"{itemKey}\"%", SellenorDBFilter.Compare.LIKE));
            selector.AddNode(F(ChangeLog.MemberSchema.TenantIdentifier, tenantId.Identifier));
        
            try
            {
                context.LoadEntities(out SellenorDBCollection<ChangeLog> changeLogByClassName, selector);

                // When FilterAccess is false for this type, everything found is returned without a
                // rights check.
                if (!FilterAccess(quarantineType))
                {
                    return Task.FromResult(changeLogByClassName.ToSellenorDBCollection());
                }
                var currentUser = _currentUserService.GetCurrentUser();
                using var securityContext = _securityContextManager.GetSecurityContextReadOnly(currentUser);
                // The View permission is checked on the schema for the quarantine type; user
                // quarantine and any other type fall back to the user quarantine schema.
                var permissionSchema = Perm_UserQuarantine.ClassSchema;
                if (quarantineType.Equals(QuarantineType.ReviewQuarantine))
                {
                    permissionSchema = Perm_ReviewQuarantine.ClassSchema;
                }
                else if (quarantineType.Equals(QuarantineType.AdminQuarantine))
                {
                    permissionSchema = Perm_AdminQuarantine.ClassSchema;
                }

                // One View check decides for the whole result: all entries are returned or none;
                // there is no per-entry filtering here.
                if (_accessService.GetAccessByPermissionSchema(currentUser, permissionSchema, PermissionViewable.MemberSchema.View, out var displayName) == Root.Access.Allowed)
                {
                    return Task.FromResult(changeLogByClassName.ToSellenorDBCollection());
                }

                return Task.FromResult(new SellenorDBCollection<ChangeLog>());
            }
            catch (Exception exp)
            {
                LogWarnNotAvailable(nameof(GetChangeLogForQuarantineByItemKeyAsync), exp);
                return Task.FromResult(new SellenorDBCollection<ChangeLog>());
            }
        }

        /// <summary>
        /// Each single-item helper builds one entry type and sends it through AddChangeLog with the
        /// current user's token and no delegation.
        /// </summary>
        public void AddDeleteQuarantineItem(QuarantineItem quarantineItem, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox) 
        {
            var changelog = new DeleteQuarantineChangeLogEntry(new DeleteQuarantineChangeLogData(quarantineItem, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddDeleteQuarantineItems(IEnumerable<QuarantineItem> quarantineItems, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox) 
        {
            // The collection helpers pass a lazy Select; AddChangeLogs enumerates it once, so the
            // entry objects are built during that call.
            var changelog = quarantineItems.Select(q => new DeleteQuarantineChangeLogEntry(new DeleteQuarantineChangeLogData(q, direction), quarantineType));
            AddChangeLogs(changelog);
        }

        /// <summary>
        /// The whitelist and blacklist helpers forward delegatedBy, which replaces the stored user
        /// id that GetChangeLogForUserlistAsync later filters on.
        /// </summary>
        public void AddToWhitelist(string address, string? delegatedBy = null)
        {
            var changelog = new AddToWhitelistChangeLogEntry(address);
            AddChangeLog(changelog, delegatedBy: delegatedBy);
        }

        public void AddToWhitelist(ICollection<string> addresses, string? delegatedBy = null)
        {
            // Addresses that produce unchanged entries are dropped by AddChangeLogs; an empty
            // collection writes nothing and opens no database.
            var changelog = addresses.Select(a => new AddToWhitelistChangeLogEntry(a));
            AddChangeLogs(changelog, delegatedBy: delegatedBy);
        }

        public void AddToBlacklist(string address, string? delegatedBy = null)
        {
            var changelog = new AddToBlacklistChangeLogEntry(address);
            AddChangeLog(changelog, delegatedBy: delegatedBy);
        }

        public void AddToBlacklist(ICollection<string> addresses, string? delegatedBy = null)
        {
            var changelog = addresses.Select(a => new AddToBlacklistChangeLogEntry(a));
            AddChangeLogs(changelog, delegatedBy: delegatedBy);
        }

        public void RemoveFromWhitelist(string item, string? delegatedBy = null)
        {
            var changelog = new RemoveFromWhitelistChangeLogEntry(item);
            AddChangeLog(changelog, delegatedBy: delegatedBy);
        }

        public void RemoveFromWhitelist(ICollection<string> addresses, string? delegatedBy = null)
        {
            var changelog = addresses.Select(a => new RemoveFromWhitelistChangeLogEntry(a));
            AddChangeLogs(changelog, delegatedBy: delegatedBy);
        }

        public void RemoveFromBlacklist(string address, string? delegatedBy = null)
        {
            var changelog = new RemoveFromBlacklistChangeLogEntry(address);
            AddChangeLog(changelog, delegatedBy: delegatedBy);
        }

        public void RemoveFromBlacklist(ICollection<string> addresses, string? delegatedBy = null)
        {
            var changelog = addresses.Select(a => new RemoveFromBlacklistChangeLogEntry(a));
            AddChangeLogs(changelog, delegatedBy: delegatedBy);
        }

        public void AddResendQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget, IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            // The same recipients sequence is shared by the data object of every resend entry.
            var changelog = new ResendQuarantineChangeLogEntry(new ResendQuarantineChangeLogData(quarantineItem, injectionTarget, recipients, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddResendQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems, InjectionTarget injectionTarget, IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            // Each item in the batch gets its own entry, and all of them share the injection
            // target, recipients, type and direction.
            var changelog = quarantineItems.Select(x => new ResendQuarantineChangeLogEntry(new ResendQuarantineChangeLogData(x, injectionTarget, recipients, direction), quarantineType));
            AddChangeLogs(changelog);
        }

        public void AddResendToMeQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget, IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = new ResendToMeQuarantineChangeLogEntry(new ResendToMeQuarantineChangeLogData(quarantineItem, injectionTarget, recipients, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddResendToMeQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems, InjectionTarget injectionTarget, IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = quarantineItems.Select(x => new ResendToMeQuarantineChangeLogEntry(new ResendToMeQuarantineChangeLogData(x, injectionTarget, recipients, direction), quarantineType));
            AddChangeLogs(changelog);
        }

        public void AddResendToMeWithInjectionTargetQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget, IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = new ResendToMeWithInjectionTargetQuarantineChangeLogEntry(new ResendToMeWithInjectionTargetQuarantineChangeLogData(quarantineItem, injectionTarget, recipients, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddResendToMeWithInjectionTargetQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems, InjectionTarget injectionTarget, IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = quarantineItems.Select(x => new ResendToMeWithInjectionTargetQuarantineChangeLogEntry(new ResendToMeWithInjectionTargetQuarantineChangeLogData(x, injectionTarget, recipients, direction), quarantineType));
            AddChangeLogs(changelog);
        }

        public void AddResendToOwnerQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget, IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = new ResendToOwnerQuarantineChangeLogEntry(new ResendToOwnerQuarantineChangeLogData(quarantineItem, injectionTarget, recipients, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddResendToOwnerQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems, InjectionTarget injectionTarget, IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = quarantineItems.Select(x => new ResendToOwnerQuarantineChangeLogEntry(new ResendToOwnerQuarantineChangeLogData(x, injectionTarget, recipients, direction), quarantineType));
            AddChangeLogs(changelog);
        }

        public void AddReleaseQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = new ReleasedQuarantineChangeLogEntry(new ReleasedQuarantineChangeLogData(quarantineItem, injectionTarget, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddReleaseQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems, InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = quarantineItems.Select(x => new ReleasedQuarantineChangeLogEntry(new ReleasedQuarantineChangeLogData(x, injectionTarget, direction), quarantineType));
            AddChangeLogs(changelog);
        }
        
        /// <summary>
        /// Release-to-mailbox entries carry no injection target or direction, only the item and
        /// quarantine type.
        /// </summary>
        public void AddReleaseToMailbox(IReadOnlyCollection<QuarantineItem> quarantineItems, QuarantineType quarantineType)
        {
            var changelog = quarantineItems.Select(x => new ReleasedToMailboxQuarantineChangeLogEntry(new ReleasedToMailboxQuarantineChangeLogData(x), quarantineType));
            AddChangeLogs(changelog);
        }

        public void AddBlockQuarantineItem(QuarantineItem quarantineItem, string comment, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            // The comment text travels in the entry's data together with the item and direction.
            var changelog = new BlockedQuarantineChangeLogEntry(new BlockedQuarantineChangeLogData(quarantineItem, comment, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddCopyQuarantineItem(QuarantineItem quarantineItem, string target, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            // The copy target string is stored with the item in the entry's data.
            var changelog = new CopyQuarantineChangeLogEntry(new CopyQuarantineChangeLogData(quarantineItem, target, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddLabel(QuarantineItem quarantineItem, string label, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            // Records the label set on the item under the given quarantine type and direction.
            var changelog = new SetLabelChangeLogEntry(new SetLabelChangeLogData(quarantineItem, label, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddReleaseWithSubjectQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = new ReleasedWithSubjectQuarantineChangeLogEntry(new ReleasedWithSubjectQuarantineChangeLogData(quarantineItem, injectionTarget, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddReleaseWithSubjectQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems, InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = quarantineItems.Select(x => new ReleasedWithSubjectQuarantineChangeLogEntry(new ReleasedWithSubjectQuarantineChangeLogData(x, injectionTarget, direction), quarantineType));
            AddChangeLogs(changelog);
        }

        public void AddResendWithSubjectQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = new ResendWithSubjectQuarantineChangeLogEntry(new ResendWithSubjectQuarantineChangeLogData(quarantineItem, injectionTarget, direction), quarantineType);
            AddChangeLog(changelog);
        }

        public void AddResendWithSubjectQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems, InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            var changelog = quarantineItems.Select(x => new ResendWithSubjectQuarantineChangeLogEntry(new ResendWithSubjectQuarantineChangeLogData(x, injectionTarget, direction), quarantineType));
            AddChangeLogs(changelog);
        }

        /// <summary>
        /// An explicit tenantId wins. In multi-tenant mode the current user's TenantId follows,
        /// then a fixed fallback id; single-tenant mode always uses a different fixed id.
        /// </summary>
        private string? GetGeminiIdForGeneralChange(string? tenantId)
        {
            if(tenantId != null)
            {
                return tenantId;
            }
            if (_webClientConfiguration.MultiTenant)
            {
                return _currentUserService.GetCurrentUser().TenantId
                    ?? "4D17CC4A-9E75-4DFE-82E6-9FB284155279";
            }

            return "9A046980-2291-4A9A-A17F-CA5AF075FBDA";
        }

        /// <summary>
        /// Builds the log data, derives the Gemini id from it and hands one login or logout entry
        /// to AddChangeLog with the given token.
        /// </summary>
        private void AddUserLogInOutInternal(
            User user,
            string? impersionationContextId = null,
            ITokenRepresentation? tokenRepresentation = null,
            bool isLogin = true)
        {
            var logData = new UserLogInOutLogData(
                user,
                impersionationContextId);

            var geminiId = GetGeminiIdForUserLogInOut(user, logData);

            var changelog = new UserLogInOutChangeLogEntry(
                logData,
                geminiId,
                isLogin);

            AddChangeLog(changelog, tokenRepresentation);
        }

        /// <summary>
        /// Same order as for general changes, but it starts from the impersonation context id and
        /// uses the given user's TenantId instead of the current user's.
        /// </summary>
        private string? GetGeminiIdForUserLogInOut(
            User user,
            UserLogInOutLogData logData)
        {
            if (logData.ImpersionationContextId is not null)
            {
                return logData.ImpersionationContextId;
            }

            if (_webClientConfiguration.MultiTenant)
            {
                return user.TenantId
                    ?? "4D17CC4A-9E75-4DFE-82E6-9FB284155279";
            }

            return "9A046980-2291-4A9A-A17F-CA5AF075FBDA";
        }

        /// <summary>
        /// An empty direction value counts as a match. Otherwise the value must equal the enum's
        /// integer as text, either for the wanted direction or for inbound and outbound together.
        /// </summary>
        private static bool FilterByDirection(string directionValue, QuarantineViewDirection direction)
        {
            // An empty value passes, so items whose payload has no Direction count for both inbox
            // and outbox.
            if (string.IsNullOrWhiteSpace(directionValue))
            {
                return true;
            }
            // A value equal to the combined Inbound|Outbound integer matches both directions, so
            // such an item appears in inbox and in outbox.
            if (directionValue.Equals(Convert.ToString((int)direction)) || directionValue.Equals(Convert.ToString((int)(QuarantineViewDirection.InboundFlag | QuarantineViewDirection.OutboundFlag))))
            {
                return true;
            }

            return false;
        }

        private static bool SenderInAnyUserIdentifier(UserIdentifier userIdentifier, string sender)
        {
            // Matches the whole sender string against Identifiers4View, case-insensitively; this
            // is a different address set from the Identifiers used in data-collector mode.
            return userIdentifier.Identifiers4View.Any(mailAddress =>
                mailAddress.Equals(sender, StringComparison.InvariantCultureIgnoreCase));
        }

        private static bool AnyRecipientsContainingUserIdentifier(string recipients, UserIdentifier userIdentifier)
        {
            // Missing recipients never match, so such items are left out of inbox results.
            if (string.IsNullOrWhiteSpace(recipients))
            {
                return false;
            }

            // The list is split on the schema's split character with empty parts removed. An
            // element matches only as a whole address, ignoring case, so "A@x" followed by the
            // separator and "b@y" matches the address "a@x".
            string[] recipientsList = recipients.Split(new[] { QuarantineItem.MemberSchema.Recipients.SplitChar }, StringSplitOptions.RemoveEmptyEntries);
            return userIdentifier.Identifiers4View.Any(mailAddress =>
                recipientsList.Any(r => r.Equals(mailAddress, StringComparison.InvariantCultureIgnoreCase)));
        }

        private static string CreateGeminiId(string locationKey)
        {
            // long.Parse throws on null or non-numeric text, which ends the quarantine read in its
            // catch.
            var longLocationKey = long.Parse(locationKey);
            return FileSystemLocation.ClassSchema.CreateGeminiId(longLocationKey);
        }

        /// <summary>
        /// Decides whether quarantine entries need a per-location rights check. Review needs it in
        /// multi-tenant mode or when access is not checked via remoting. Admin needs it in
        /// multi-tenant mode only for tenant-token users, otherwise when access is not checked via
        /// remoting. Any other type never does.
        /// </summary>
        private bool FilterAccess(QuarantineType quarantineType)
        {
            if (quarantineType.Equals(QuarantineType.ReviewQuarantine))
            {
                return _webClientConfiguration.MultiTenant || !_webClientConfiguration.RoleConfiguration.CheckQuarantineAccessViaRemoting;
            }

            if (quarantineType.Equals(QuarantineType.AdminQuarantine))
            {
                if(_webClientConfiguration.MultiTenant)
                {
                    return _currentUserService.GetCurrentUser().TokenType == TokenType.Tenant;
                }

                return !_webClientConfiguration.RoleConfiguration.CheckQuarantineAccessViaRemoting;

            }

            return false;
        }

        private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase(ITokenRepresentation token)
        {
            // The connection string is chosen per token, so different tenants can be routed to
            // different changelog databases.
            var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(_databaseConfiguration.Value.GetDatabaseConnectionStringChangeLog(token)));
            db.DisplayName = "ChangeLog";
            // The schema is registered before Open, on every call. The caller owns the returned
            // auto-close wrapper and disposes it through using.
            Root.RegisterSchema(db.SchemaSet);
            db.Open();

            return db;
        }

        private string GetAllAccessPassword4ChangeLog(ITokenRepresentation token)
        {
            // Single, Master, Config and Server tokens use the configured remoting password;
            // Tenant tokens use the password stored on their tenant record.
            switch (token.Type)
            {
                case TokenType.Single:
                case TokenType.Master:
                case TokenType.Config:
                    return _webClientConfiguration.RemotingConfiguration.AllAccessPassword;
                case TokenType.Server:
                    return _webClientConfiguration.RemotingConfiguration.AllAccessPassword;
                case TokenType.Tenant:
                {
                    return _tenantService.GetTenant(token.Identifier, false).AllAccessPassword;
                }
                default:
                    // Any other token type throws, which in AddChangeLogs aborts the write before
                    // any entry is stored.
                    throw new ExceptionNotImplemented($"Token type '{token.Type}' is not implemented");
            }
        }

        private void LogWarnNotAvailableOnAdd(string methodName, ChangeLog entry, Exception exception)
        {
            // Only the exception message and the entry's Gemini id are logged, not the stack
            // trace.
            _logger.LogWarning("ChangeLog not available ({MethodName})! Change lost for object '{ChangelogEntryGeminiIdentifier}': {ExceptionMessage}", methodName, entry.GeminiIdentifier, exception.Message);
        }

        private void LogWarnNotAvailable(string methodName, Exception exception)
        {
            // Used by the read paths, which continue after logging by returning an empty result or
            // null.
            _logger.LogWarning("ChangeLog not available ({MethodName})! {ExceptionMessage}", methodName, exception.Message);
        }
    }
}
