/*
 * Serves the web client's delegation records (list, fetch, create, update, delete) by handing each
 * call to clerkDelegationService together with a callback that configures its parameters. Reads,
 * updates and deletes set an AlwaysDenyAccess predicate built from the caller's directory
 * accessors, which are fetched once per request. The predicate is false, so the record is not
 * denied, when the caller holds the SeeForOthers permission or when a user or group on the
 * delegation matches one of those accessors. Creates and updates validate the exported entity
 * first and then its resolved references through CheckReferences. Every method runs synchronously
 * and wraps its result in a completed task.
 */
using Clerk;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Directory;
using ExceptionNotFound = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotFound;
using ExceptionNotImplemented = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotImplemented;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
 
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule
{
    /// <summary>
    /// The primary-constructor parameters are captured and used directly by the methods and by the
    /// private helpers below.
    /// </summary>
    public class ClerkDelegationsService(IControllerServices<Clerk.Poco.Delegation, Delegation> clerkDelegationService
        , ICurrentUserService currentUserService
        , IPermissionsService permissionsService
        , ISessionDataEncyptor sessionDataEncyptor
        , IAccessService accessService
        , IAccessorsManager accessorsManager
        , IDirectoryInitParametersFactory directoryInitParametersFactory
        , IDirectoryServicesManager directoryServicesManager) : IClerkDelegationsService
    {
        /// <summary>
        /// The accessor list is taken once and closed over, but IsSeeForOthers runs again for each
        /// delegation the predicate checks. Example: a caller without SeeForOthers whose accessors
        /// include group G sees a delegation that lists G among its DelegatedToGroups, because
        /// IsRelatedToAccessors checks both sides.
        /// </summary>
        public Task<SellenorList<Clerk.Poco.Delegation>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            var accessors = accessorsManager.GetDirectoryAccessors();

            var sortOrder = GetSortByDisplayNameSelector();

            return Task.FromResult(clerkDelegationService.GetFiltered(sortOrder,
                parameters => parameters.AlwaysDenyAccess = d => !IsSeeForOthers() && !IsRelatedToAccessors(accessors, d)));
        }

        /// <summary>
        /// Passing true matches accessors only against the DelegatedBy side. There is no
        /// SeeForOthers override, so even a privileged caller gets only delegations they are a
        /// source of.
        /// </summary>
        public Task<SellenorList<Clerk.Poco.Delegation>> GetMineToOthersAsync(CancellationToken cancellationToken = default)
        {
            var accessors = accessorsManager.GetDirectoryAccessors();

            var sortOrder = GetSortByDisplayNameSelector();

            return Task.FromResult(clerkDelegationService.GetFiltered(sortOrder,
                parameters => parameters.AlwaysDenyAccess = d => !IsInAccessorList(accessors, d, true)));
        }

        /// <summary>
        /// Same as GetMineToOthersAsync, but passing false matches only the DelegatedTo side.
        /// </summary>
        public Task<SellenorList<Clerk.Poco.Delegation>> GetOthersToMeAsync(CancellationToken cancellationToken = default)
        {
            var accessors = accessorsManager.GetDirectoryAccessors();
            var sortOrder = GetSortByDisplayNameSelector();
            return Task.FromResult(clerkDelegationService.GetFiltered(sortOrder,
                parameters => parameters.AlwaysDenyAccess = d => !IsInAccessorList(accessors, d, false)));
        }

        /// <summary>
        /// Resolves another user from the directory and lists delegations on which that user's
        /// accessors are on the DelegatedBy side. Unlike GetAllAsync, the predicate has no
        /// SeeForOthers check.
        /// </summary>
        public Task<SellenorList<Clerk.Poco.Delegation>> GetUserToOthersAsync(string uniqueId, CancellationToken cancellationToken = default)
        {
            var initParameters = directoryInitParametersFactory.CreateInstance();
            var directory = DirectoryServices.GetDirectory(initParameters);

            var additionalParameters = directoryServicesManager.GetAdditionalParameters();
            var du = directory.GetUserByIdentifier(uniqueId, additionalParameters);

            // An unknown identifier stops the request with a not-found error before any delegation
            // is queried.
            if (du is null)
            {
                throw new ExceptionNotFound("Could not find user with directory ID " + uniqueId);
            }

            // Wrapping the directory entry in a User lets accessorsManager compute accessors for
            // this user rather than for the caller.
            var user = new User(new Directory.User(du), initParameters, sessionDataEncyptor);

            var accessors = accessorsManager.GetDirectoryAccessors(user);

            var sortOrder = GetSortByDisplayNameSelector();

            return Task.FromResult(clerkDelegationService.GetFiltered(sortOrder,
                parameters => parameters.AlwaysDenyAccess = d => !IsInAccessorList(accessors, d, true)));
        }

        /// <summary>
        /// Mirror of GetUserToOthersAsync for the DelegatedTo side.
        /// </summary>
        public Task<SellenorList<Clerk.Poco.Delegation>> GetOthersToUserAsync(string uniqueId, CancellationToken cancellationToken = default)
        {
            var initParameters = directoryInitParametersFactory.CreateInstance();
            var directory = DirectoryServices.GetDirectory(initParameters);

            var additionalParameters = directoryServicesManager.GetAdditionalParameters();
            var du = directory.GetUserByIdentifier(uniqueId, additionalParameters);

            if (du is null)
            {
                throw new ExceptionNotFound("Could not find user with directory ID " + uniqueId);
            }

            var user = new User(new Directory.User(du), initParameters, sessionDataEncyptor);

            var accessors = accessorsManager.GetDirectoryAccessors(user);

            var sortOrder = GetSortByDisplayNameSelector();

            return Task.FromResult(clerkDelegationService.GetFiltered(sortOrder,
                parameters => parameters.AlwaysDenyAccess = d => !IsInAccessorList(accessors, d, false)));
        }
            

        /// <summary>
        /// Uses the same visibility rule as GetAllAsync, so a single record is denied exactly when
        /// it would be hidden from the full list.
        /// </summary>
        public Task<Clerk.Poco.Delegation> GetAsync(long id, CancellationToken cancellationToken = default)
        {
            var accessors = accessorsManager.GetDirectoryAccessors();

            return Task.FromResult(clerkDelegationService.GetSingle(id,
                parameters => parameters.AlwaysDenyAccess = d => !IsSeeForOthers() && !IsRelatedToAccessors(accessors, d)));
        }

        /// <summary>
        /// No AlwaysDenyAccess is set on create; the caller's authority is checked later in
        /// CheckReferences.
        /// </summary>
        public Task<Clerk.Poco.Delegation> CreateSingleAsync(Clerk.Poco.Delegation delegation, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(clerkDelegationService.CreateSingle(delegation,
                parameters =>
                {
                    parameters.AfterEntityExport = d =>
                        {
                            // The update path passes the delegation id as an extra argument to
                            // this check; here it is left out.
                            d.DBContext.CheckForExistingEntity(new SellenorDBField(Delegation.MemberSchema.DisplayName, d.DisplayName));

                            // At least one absence flag must be set. Example: both CreateAbsence
                            // and CreatePeriodicAbsence false gives a bad-request error.
                            if (!d.CreateAbsence
                            && !d.CreatePeriodicAbsence)
                            {
                                throw new ExceptionBadRequest("Must delegate to create either one time or periodic absences");
                            }
                        };
                    // CheckReferences is hooked after referenced objects, so the four user and
                    // group collections it counts are available by then.
                    parameters.AfterReferencedObjects = CheckReferences;
                    parameters.CreateAccessRights = false;
                }));
        }

        /// <summary>
        /// The access predicate matches GetAsync, so a caller who cannot see a delegation also
        /// cannot update it.
        /// </summary>
        public Task<Clerk.Poco.Delegation> UpdateSingleAsync(long id, Clerk.Poco.Delegation delegation, CancellationToken cancellationToken = default)
        {
            var accessors = accessorsManager.GetDirectoryAccessors();

            return Task.FromResult(clerkDelegationService.UpdateSingle(id, delegation,
                parameters =>
                {
                    parameters.AlwaysDenyAccess = d => !IsSeeForOthers() && !IsRelatedToAccessors(accessors, d);
                    parameters.AfterEntityExport = d =>
                        {
                            d.DBContext.CheckForExistingEntity(new SellenorDBField(Delegation.MemberSchema.DisplayName, d.DisplayName), id);
                            if (!d.CreateAbsence
                                && !d.CreatePeriodicAbsence)
                            {
                                throw new ExceptionBadRequest("Must delegate to create either one time or periodic absences");
                            }
                        };
                    parameters.AfterReferencedObjects = CheckReferences;
                }));
        }

        /// <summary>
        /// RemoveDependencies runs as BeforeDelete, clearing the user and group links before the
        /// record is removed.
        /// </summary>
        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            var accessors = accessorsManager.GetDirectoryAccessors();

            clerkDelegationService.DeleteSingle(id,
                parameters =>
                {
                    parameters.AlwaysDenyAccess = d => !IsSeeForOthers() && !IsRelatedToAccessors(accessors, d);
                    parameters.BeforeDelete = RemoveDependencies;
                });
            return Task.CompletedTask;
        }

        /// <summary>
        /// Same rules as single delete, applied per id; the per-id outcome comes back in
        /// DeleteMultipleResult.
        /// </summary>
        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            var accessors = accessorsManager.GetDirectoryAccessors();

            return Task.FromResult(clerkDelegationService.DeleteMulti(ids,
                parameters =>
                {
                    parameters.AlwaysDenyAccess = d => !IsSeeForOthers() && !IsRelatedToAccessors(accessors, d);
                    parameters.BeforeDelete = RemoveDependencies;
                }));
        }

        /// <summary>
        /// Only an exact Allowed result counts; any other access value yields false. The out value
        /// is discarded.
        /// </summary>
        private bool IsSeeForOthers()
        {
            var currentUser = currentUserService.GetCurrentUser();

            return accessService.GetAccessByPermissionSchema(currentUser,
                ObjAccess.Perm_Clerk_Delegation.ClassSchema,
                ObjAccess.Perm_Clerk_Delegation.MemberSchema.SeeForOthers,
                out _) == ObjAccess.Root.Access.Allowed;
        }

        /// <summary>
        /// A new selector is built on every call and sorts by DisplayName alone.
        /// </summary>
        private static SellenorDBSelector GetSortByDisplayNameSelector()
        {
            SellenorDBSelector sortOrder = new SellenorDBSelector(true);
            sortOrder.AddNode(SellenorDBSort.S(Delegation.MemberSchema.DisplayName, true));
            return sortOrder;
        }

        /// <summary>
        /// Sets all four link collections to null so no user or group references remain on the
        /// entity at delete time.
        /// </summary>
        private static void RemoveDependencies(Delegation delegation)
        {
            delegation.DelegatedByGroups = null;
            delegation.DelegatedByUsers = null;
            delegation.DelegatedToGroups = null;
            delegation.DelegatedToUsers = null;
        }

        /// <summary>
        /// Throws on the first rule broken: a missing source, a missing target, a user on both
        /// sides, and, for callers without SeeForOthers, delegating for someone else or granting
        /// absence rights the caller lacks.
        /// </summary>
        private void CheckReferences(Delegation delegation)
        {
            if (delegation.DelegatedByGroups.Count == 0 && delegation.DelegatedByUsers.Count == 0)
            {
                throw new ExceptionBadRequest("Delegation SOURCE (By) groups or users must be set");
            }
            if (delegation.DelegatedToGroups.Count == 0 && delegation.DelegatedToUsers.Count == 0)
            {
                throw new ExceptionBadRequest("Delegation TARGET (To) groups or users must be set");
            }

            // Only users are compared across sides; Intersect uses the element type's default
            // equality. Example: By {A} and To {A, B} yield {A}, giving "Cannot delegate from 'A'
            // to themselves".
            if (delegation.DelegatedByUsers.Count > 0)
            {
                var duplicateUsers = delegation.DelegatedByUsers.Intersect(delegation.DelegatedToUsers).ToList();
                if (duplicateUsers.Count > 0)
                {
                    var userNames = string.Join(", ", duplicateUsers.Select(u => u.DisplayName));
                    throw new ExceptionBadRequest("Cannot delegate from '" + userNames + "' to themselves");
                }
            }

            // Without SeeForOthers, DelegatedByUsers must hold exactly one entry, and its
            // DirectoryIdentifier must equal the caller's UniqueId.
            if (!IsSeeForOthers())
            {
                var currentUser = currentUserService.GetCurrentUser();
                
                if (delegation.DelegatedByUsers.Count != 1
                || delegation.DelegatedByUsers[0].DirectoryIdentifier != currentUser.UniqueId)
                {
                    throw new ExceptionBadRequest("Not allowed to delegate for another user");
                }

                // Each flag requested must be matched by the caller's own permission value of 1.
                // Example: CreatePeriodicAbsence true while CreatePeriodic is 0 gives a forbidden
                // error.
                var absencePermission = permissionsService.GetPermission(ObjAccess.Perm_Clerk_Absence.ClassSchema, currentUser) as ObjAccess.Perm_Clerk_Absence;
                if ((delegation.CreateAbsence && absencePermission.Create != 1)
                    || (delegation.CreatePeriodicAbsence && absencePermission.CreatePeriodic != 1))
                {
                    throw new ExceptionForbidden("Not allowed to delegate permission to create an absence, if not owned");
                }
            }
        }

        /// <summary>
        /// True when any accessor matches by DirectoryIdentifier, groups against groups and users
        /// against users. Null entries are skipped, other accessor kinds never match, and an empty
        /// accessor list gives false.
        /// </summary>
        private static bool IsInAccessorList(IEnumerable<ObjAccess.DirectoryItem> accessors, IEnumerable<DirectoryUser> users, IEnumerable<DirectoryGroup> groups)
        {
            return accessors.Any(e =>
            {
                if (e is ObjAccess.DirectoryGroup eg)
                {
                    return groups.Any(g => g != null && g.DirectoryIdentifier == eg.DirectoryIdentifier);
                }
                else if (e is ObjAccess.DirectoryUser eu)
                {
                    return users.Any(u => u != null && u.DirectoryIdentifier == eu.DirectoryIdentifier);
                }
                else
                {
                    return false;
                }
            });
        }

        /// <summary>
        /// fromAccessors true selects the DelegatedBy collections and false selects DelegatedTo.
        /// </summary>
        private static bool IsInAccessorList(IEnumerable<ObjAccess.DirectoryItem> accessors, Delegation delegation, bool fromAccessors)
        {
            var users = fromAccessors ? delegation.DelegatedByUsers : delegation.DelegatedToUsers;
            var groups = fromAccessors ? delegation.DelegatedByGroups : delegation.DelegatedToGroups;

            return IsInAccessorList(accessors, users, groups);
        }

        /// <summary>
        /// Concatenates both sides, so a match on either the source or the target makes the
        /// delegation related.
        /// </summary>
        private static bool IsRelatedToAccessors(IEnumerable<ObjAccess.DirectoryItem> accessors, Delegation delegation)
        {
            var users = delegation.DelegatedByUsers.Concat(delegation.DelegatedToUsers);
            var groups = delegation.DelegatedByGroups.Concat(delegation.DelegatedToGroups);

            return IsInAccessorList(accessors, users, groups);
        }
    }
}
