/*
 * Checks and lists user delegations: which permissions a user may pass on, and which directory
 * users have delegated to the current user. The constructor registers the schema set and builds a
 * map from each delegation member to the permission schema and member it depends on.
 * CheckOwnedPermissions and OwnsPermission read that map through GetDependencies and compare
 * access levels. GetDelegations loads the current user's delegations in a read-only context,
 * expands delegating groups into their users through the search directory, merges them with
 * directly delegating users, and imports the sorted result into POCOs. GetUser resolves one
 * directory user and logs its own run time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MethodTimer;
using Microsoft.Extensions.Logging;
using ObjAccess;
using Exception = System.Exception;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using MethodTimeLogger = MelvoRa.Msx.Frontend.Webclient.Diagnostics.MethodTimeLogger;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public partial class DelegationService : IDelegationService
    {
        /// <summary>
        /// Tag key under which GrantDelegations stores a per-directory-user dictionary of
        /// delegations; every reader and writer of that tag must use this same key.
        /// </summary>
        private const string DelegationsKey = "WebClient.Controllers.Monitor.UserDelegatedController/delegations";

        private readonly ILogger<DelegationService> _logger;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Maps a delegation schema to its member-to-permission dependencies; it is filled once in
        /// the constructor and only read afterwards, with DelegationUser as its one key.
        /// </summary>
        private readonly Dict _delegation2Permissions;
        private readonly ITransactionFactory _transactionFactory;
        private readonly IPermissionsService _permissionsService;
        private readonly IAccessorsManager _accessorsManager;
        private readonly ISessionDataEncyptor _sessionDataEncyptor;
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
        private readonly IDirectoryServicesManager _directoryServicesManager;

        public DelegationService(
            ILogger<DelegationService> logger,
            ICurrentUserService currentUserService,
            ITransactionFactory transactionFactory,
            IPermissionsService permissionsService,
            IAccessorsManager accessorsManager,
            ISessionDataEncyptor sessionDataEncyptor,
            IDirectoryInitParametersFactory directoryInitParametersFactory,
            IDirectoryServicesManager directoryServicesManager
        )
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _transactionFactory = transactionFactory;
            _permissionsService = permissionsService;
            _accessorsManager = accessorsManager;
            _sessionDataEncyptor = sessionDataEncyptor;
            _directoryInitParametersFactory = directoryInitParametersFactory;
            _directoryServicesManager = directoryServicesManager;

            Root.RegisterSchema(SellenorRFLSchemaSet.Create());

            var d = new Dict();
            var schema = DelegationUser.ClassSchema;
            // Each entry ties one DelegationUser member to the permission member a delegator must
            // hold at Allowed; for example, granting ViewUserlist needs View on Perm_UserLists.
            // RequestQuarantine and ReleaseToDelegateQuarantine both depend on the same Request
            // member.
            d[schema] = new List<Dependency>
            {
                new Dependency
                {
                    SE = DelegationUser.MemberSchema.ViewUserlist,
                    OtherSchema =  Perm_UserLists.ClassSchema,
                    OtherSE = PermissionViewable.MemberSchema.View
                },
                new Dependency
                {
                    SE = DelegationUser.MemberSchema.EditUserlist,
                    OtherSchema =  Perm_UserLists.ClassSchema,
                    OtherSE = PermissionEditable.MemberSchema.Edit
                },

                new Dependency
                {
                    SE = DelegationUser.MemberSchema.ViewQuarantine,
                    OtherSchema =  Perm_UserQuarantine.ClassSchema,
                    OtherSE = PermissionViewable.MemberSchema.View
                },
                new Dependency
                {
                    SE = DelegationUser.MemberSchema.RequestQuarantine,
                    OtherSchema =  Perm_UserQuarantine.ClassSchema,
                    OtherSE = PermissionQuarantine.MemberSchema.Request
                },
                new Dependency
                {
                    SE = DelegationUser.MemberSchema.ReleaseToDelegateQuarantine,
                    OtherSchema =  Perm_UserQuarantine.ClassSchema,
                    OtherSE = PermissionQuarantine.MemberSchema.Request
                },
                new Dependency
                {
                    SE = DelegationUser.MemberSchema.DeleteForDelegateQuarantine,
                    OtherSchema =  Perm_UserQuarantine.ClassSchema,
                    OtherSE = PermissionQuarantine.MemberSchema.Delete
                }
            };
            _delegation2Permissions = d;
        }

        /// <summary>
        /// Throws ExceptionForbidden unless the user owns every permission schema the delegation
        /// type depends on, and holds Allowed access on each member the delegation sets to Allowed.
        /// </summary>
        public void CheckOwnedPermissions<TGeminiDelegationType>(TGeminiDelegationType delegationType, User user)
            where TGeminiDelegationType : Delegation, new()
        {
            // A throwaway instance of the type argument supplies the schema; a delegation type
            // with no map entry gets an empty list, so the check passes with no lookups.
            var dependencies = GetDependencies(((SellenorReflection) new TGeminiDelegationType()).Schema);
            // The cache fetches each permission schema once per call: the six DelegationUser
            // entries touch two schemas, so there are at most two service lookups.
            var dependencyCache = new DependencyCache(user, _permissionsService);

            foreach (var dependency in dependencies)
            {
                var p = dependencyCache.GetPermission(dependency.OtherSchema);

                // The record must exist for every dependency, even one whose member the delegation
                // leaves below Allowed.
                if (p == null)
                {
                    throw new ExceptionForbidden(
                        $"Not allowed to delegate any permission of schema {dependency.OtherSchema.ClassName}, if not owned");
                }

                dependency.SE.GetData(delegationType, out Root.Access access);
                // Only members granted at Allowed are compared, so a delegation that grants nothing
                // passes once the permission record exists.
                if (access == Root.Access.Allowed)
                {
                    // Example: a delegation with EditUserlist Allowed, checked against a
                    // Perm_UserLists record whose Edit is not Allowed, throws here; with Edit
                    // Allowed the loop moves on.
                    dependency.OtherSE.GetData(p, out Root.Access otherAccess);
                    if (otherAccess != Root.Access.Allowed)
                    {
                        throw new ExceptionForbidden(
                            $"Not allowed to delegate permission {dependency.OtherSE.ColumnName} of schema {dependency.OtherSchema.ClassName}, if not owned. Delegated permissions must not be higher than your own permission.");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the directory users who delegated to the current user, deduplicated by the
        /// SameDirectoryIdentifier comparer and sorted by display name, as POCOs of TPocoType.
        /// </summary>
        public async Task<SellenorList<TPocoType>> GetDelegations<TPocoType, TGeminiDelegationType>()
            where TPocoType : PocoEntity, new()
            where TGeminiDelegationType : Delegation, new()
        {
            // Any failure, including the server error raised for a non-user delegation, is logged
            // and turned into an empty list, so callers cannot tell an error from having no
            // delegations.
            try
            {
                var user = _currentUserService.GetCurrentUser();
                using (var t = _transactionFactory.CreateReadonlyContextObjAccess())
                {
                    var delegations = GetUserDelegations<TGeminiDelegationType>(t.Context, user, true).ToList();
                    // Returning early skips building the search directory when there is nothing to
                    // expand.
                    if (!delegations.Any())
                    {
                        return new SellenorList<TPocoType>();
                    }

                    var searchDirectory = _directoryServicesManager.GetSearchDirectory();
                    var additionalParameters = _directoryServicesManager.GetAdditionalParameters();

                    // distinct all users delegated
                    var newUsers = new HashSet<ObjAccess.DirectoryUser>(new ObjAccess.Poco.DirectoryItem.SameDirectoryIdentifier<ObjAccess.DirectoryUser>());
                    foreach (var userDelegation in delegations)
                    {
                        var groups = GetDelegatedByGroups(userDelegation);
                        foreach (var g in groups)
                        {
                            // Groups are expanded one at a time, each awaiting its own directory
                            // query.
                            var newGroupUsers = await searchDirectory.GetUsersInGroupByIdentifier(g.DirectoryIdentifier, true, false, additionalParameters).ConfigureAwait(false);
                            newUsers.UnionWith(newGroupUsers);
                            // Runs after the union, given both the merged set and this group's
                            // users, for the delegation being expanded.
                            RememberDelegationForUsers(newUsers, newGroupUsers, userDelegation);
                        }

                        var users = GetDelegatedByUsers(userDelegation);
                        newUsers.UnionWith(users);
                        RememberDelegationForUsers(newUsers, users, userDelegation);
                    }

                    // remove current user from list of delegated by
                    newUsers.RemoveWhere(u => u.DirectoryIdentifier == user.UniqueId);

                    // Sorting uses invariant culture and ignores case;
                    // AddRemberedDelegationsToUser runs as the Use callback on each imported item.
                    return PocoEntity.Import<TPocoType, ObjAccess.DirectoryUser>(
                        newUsers.OrderBy(u => u.DisplayName, StringComparer.InvariantCultureIgnoreCase),
                        new PocoEntity.ImportCallbacks<TPocoType, ObjAccess.DirectoryUser>
                        {
                            Use = AddRemberedDelegationsToUser<TPocoType, TGeminiDelegationType>
                        },
                        true);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged at warning level; the stack trace goes to debug
                // level.
                _logger.LogWarning("Could not read delegation data: {DelegationReadExceptionMessage}", ex.Message);
                _logger.LogDebug(ex.StackTrace);

                return new SellenorList<TPocoType>();
            }
        }

        /// <summary>
        /// Looks up one user in a directory built from fresh init parameters and throws
        /// ExceptionNotFound when the identifier has no match; it falls back to the manager's
        /// additional parameters when none are passed.
        /// </summary>
        public User GetUser(string uniqueId, IAdditionalParameters directoryParameters = null)
        {
            var t1 = Stopwatch.GetTimestamp();
            try
            {
                var diParameters = _directoryInitParametersFactory.CreateInstance();
                var dir = DirectoryServices.GetDirectory(diParameters);
                var parameters = directoryParameters ?? _directoryServicesManager.GetAdditionalParameters();
                var dirUser = dir.GetDirectoryUserByIdentifier(uniqueId, parameters);
                if (dirUser == null)
                {
                    throw new ExceptionNotFound($"Could not find user with identifier {uniqueId}");
                }

                return new User(dirUser, diParameters, _sessionDataEncyptor);
            }
            finally
            {
                var t2 = Stopwatch.GetTimestamp();
                // The stopwatch timestamp difference is scaled into TimeSpan ticks before the
                // milliseconds are taken; the finally block logs the time whether the lookup
                // returns or throws.
                var elapsedTimespan = new TimeSpan((long) (MethodTimerHelper.TimestampToTicks * (t2 - t1)));
                MethodTimeLogger.Log(
                    typeof(DelegationService).GetMethod("GetUser", new[] { typeof(string), typeof(IAdditionalParameters) }),
                    (long) elapsedTimespan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// True only if the user, or the current user when null, holds Allowed access on the
        /// permission member that the given delegation member depends on.
        /// </summary>
        private bool OwnsPermission<TGeminiDelegationType>(
            User user, SellenorRFLSchemaElement schemaElement
        )
            where TGeminiDelegationType : Delegation, new()
        {
            // determine schema from delegation type first
            var dependency = GetDependencies(((SellenorReflection) new TGeminiDelegationType()).Schema)
                .FirstOrDefault(dep => dep.SE == schemaElement);

            var currentUser = user ?? _currentUserService.GetCurrentUser();
            // schemaElement must be one of the mapped members; otherwise FirstOrDefault yields
            // null and reading OtherSchema throws NullReferenceException.
            var permission = _permissionsService.GetPermission(dependency.OtherSchema, currentUser);

            // No permission record means the permission is not owned.
            if (permission == null)
                return false;

            dependency.OtherSE.GetData(permission, out Root.Access access);

            return access == Root.Access.Allowed;
        }

        /// <summary>
        /// Unmapped schemas get a new empty list; mapped ones return the stored list itself, which
        /// callers only enumerate.
        /// </summary>
        private List<Dependency> GetDependencies(SellenorRFLSchema schema)
        {
            return _delegation2Permissions.ContainsKey(schema)
                ? _delegation2Permissions[schema]
                : new List<Dependency>();
        }

        /// <summary>
        /// Only DelegationUser instances carry delegating groups; anything else raises a server
        /// error, which GetDelegations catches.
        /// </summary>
        private static IEnumerable<ObjAccess.DirectoryGroup> GetDelegatedByGroups(ObjAccess.Delegation delegation)
        {
            if (delegation is ObjAccess.DelegationUser userDelegation)
            {
                return userDelegation.DelegatedByGroups;
            }

            throw new ExceptionServerError("Cannot extract groups delegated by from object of class '" + delegation.GetType().FullName + "'");
        }

        /// <summary>
        /// Same type rule as GetDelegatedByGroups, applied to directly delegating users.
        /// </summary>
        private static IEnumerable<ObjAccess.DirectoryUser> GetDelegatedByUsers(ObjAccess.Delegation delegation)
        {
            if (delegation is ObjAccess.DelegationUser userDelegation)
            {
                return userDelegation.DelegatedByUsers;
            }

            throw new ExceptionServerError("Cannot extract users delegated by from object of class '" + delegation.GetType().FullName + "'");
        }

        /// <summary>
        /// Delegations keyed by a long, held in a directory user's tag.
        /// </summary>
        private sealed class DelegationDict<TGeminiDelegationType> : Dictionary<long, TGeminiDelegationType>
            where TGeminiDelegationType : Delegation, new()
        {
        }
        private sealed class Dict : Dictionary<SellenorRFLSchema, List<Dependency>>
        {
        }

        /// <summary>
        /// SE is the delegation member; OtherSchema and OtherSE are the permission schema and
        /// member it must not exceed.
        /// </summary>
        private sealed class Dependency
        {
            public SellenorRFLSchemaElement SE { get; set; }
            public SellenorRFLSchema OtherSchema { get; set; }
            public SellenorRFLSchemaElement OtherSE { get; set; }
        }

        /// <summary>
        /// Lazily attaches a DelegationDict to the directory user's tag on the first call and
        /// returns that same instance afterwards, so entries accumulate across calls. A tag stored
        /// for a different type argument fails the cast with InvalidCastException.
        /// </summary>
        private static DelegationDict<TGeminiDelegationType> GrantDelegations<TGeminiDelegationType>(ObjAccess.DirectoryUser du)
            where TGeminiDelegationType : Delegation, new()
        {
            DelegationDict<TGeminiDelegationType> directoryUsers;
            if (!du.HasTag(DelegationsKey))
            {
                directoryUsers = new DelegationDict<TGeminiDelegationType>();
                du.SetTag(DelegationsKey, directoryUsers);
            }
            else
            {
                directoryUsers = (DelegationDict<TGeminiDelegationType>)du.GetTag(DelegationsKey);
            }

            return directoryUsers;
        }
        /// <summary>
        /// Only DirectoryUser4UserDelegation targets accept a granted delegation; other POCO types
        /// raise a server error.
        /// </summary>
        private static void SetGrantedDelegation(PocoEntity target, ObjAccess.Poco.GrantedUserDelegation delegation)
        {
            if (target is ObjAccess.Poco.DirectoryUser4UserDelegation du4ud)
            {
                du4ud.GrantedDelegation = delegation;
            }
            else
            {
                throw new ExceptionServerError(
                    "Don't know how to set granted delegation in object of class '" + target.GetType().FullName + "'");
            }
        }

        /// <summary>
        /// Memoizes permission lookups for one user during a single check.
        /// </summary>
        private sealed class DependencyCache
        {
            private readonly User _user;
            private readonly IPermissionsService _permissionsService;
            private readonly Dictionary<SellenorRFLSchema, ObjAccess.Permission> _cache = new Dictionary<SellenorRFLSchema, ObjAccess.Permission>();

            public DependencyCache(User user, IPermissionsService permissionsService)
            {
                _user = user;
                _permissionsService = permissionsService;
            }

            public ObjAccess.Permission GetPermission(SellenorRFLSchema schema)
            {
                if (_cache.TryGetValue(schema, out var permission))
                {
                    return permission;
                }

                var p = _permissionsService.GetPermission(schema, _user);
                // Null results are cached too, because TryGetValue finds the stored null, so a
                // missing permission is not fetched again.
                _cache[schema] = p;

                return p;
            }
        }
    }
}
