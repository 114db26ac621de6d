/*
 * Decides whether one user may act for another through delegations, and builds the single granted
 * delegation a user receives during import. CheckDelegation loads every delegation of the
 * requested type twice: once matched against the delegate and once against the delegator, each
 * time by the directory identifiers of that user and the user's groups. It keeps only delegations
 * found in both lists, then applies a member check and an optional ownership check.
 * RememberDelegationForUsers collects delegations per directory user, and
 * AddRemberedDelegationsToUser later folds what was collected, so it only sees delegations
 * remembered before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public partial class DelegationService
    {
        /// <summary>
        /// Passes when one delegation is granted to delegatedTo and given by delegatedFrom, and, when
        /// additionalCheckSe is set, allows that member; with checkIfPermissionOwned delegatedFrom must
        /// also own the permission behind it. Otherwise throws ExceptionForbidden.
        /// </summary>
        public void CheckDelegation<TGeminiDelegationType>(SellenorDBContext context, User delegatedTo, User delegatedFrom, string action, bool checkIfPermissionOwned, SellenorRFLSchemaElement additionalCheckSe = null)
            where TGeminiDelegationType : Delegation, new()
        {
            // A read-only context is opened only when the caller passes none; with a caller's
            // context t is null, the using statement disposes nothing, and the caller keeps
            // ownership.
            using (var t = context == null ? _transactionFactory.CreateReadonlyContextObjAccess() : null)
            {
                var ctx = context ?? t.Context;
                var byFrom = GetUserDelegations<TGeminiDelegationType>(ctx, delegatedFrom, false).ToList();
                // A delegation counts only when it appears in both lists, that is, it names
                // delegatedTo as delegate and delegatedFrom as delegator; byFrom is materialised
                // first so Contains does not re-run its query per item.
                var allOk = GetUserDelegations<TGeminiDelegationType>(ctx, delegatedTo, true).Where(byFrom.Contains).ToList();
                // One passing delegation is enough. Ownership is checked once for delegatedFrom
                // rather than per delegation, and it is skipped when no member is given, even if
                // checkIfPermissionOwned is set.
                if (allOk.Any(d => additionalCheckSe == null || Allows(d, additionalCheckSe))
                    && (!checkIfPermissionOwned || additionalCheckSe == null || OwnsPermission<TGeminiDelegationType>(delegatedFrom, additionalCheckSe)))
                {
                    return;
                }
            }

            // Thrown after the using block, so any context opened here is already disposed; an
            // empty intersection also ends up here.
            throw new ExceptionForbidden("You are not allowed to " + action + " for " + delegatedFrom.DisplayName);
        }

        private static bool Allows(Delegation delegation, SellenorRFLSchemaElement se)
        {
            // Reads the member's value on the delegation; only Allowed passes, every other value
            // denies.
            se.GetData(delegation, out Root.Access access);
            return access == Root.Access.Allowed;
        }

        /// <summary>
        /// Delegations naming the user or one of the user's groups as delegate (to) or as delegating
        /// (not to).
        /// </summary>
        private IEnumerable<TGeminiDelegationType> GetUserDelegations<TGeminiDelegationType>(SellenorDBContext ctx, User user, bool to)
            where TGeminiDelegationType : Delegation, new()
        {
            // The set collapses duplicate identifiers and gives constant-time lookups for each
            // delegation's directory items.
            var ids = new HashSet<string>(_accessorsManager.GetDirectoryAccessors(user).Select(a => a.DirectoryIdentifier));
            // All delegations of the type are loaded and filtered in memory, not by a database
            // selector.
            ctx.LoadEntities(out SellenorDBCollection<TGeminiDelegationType> delegations, true);
            // Deferred query: for to=true, GetDelegatedTo runs, and may throw, only when the
            // caller enumerates, as CheckDelegation does with ToList.
            return delegations.Where(d => (to ? GetDelegatedTo(d) : GetDelegatedByGroups(d).Cast<DirectoryItem>().Concat(GetDelegatedByUsers(d)))
                .Any(di => ids.Contains(di.DirectoryIdentifier)));
        }

        private static IEnumerable<DirectoryItem> GetDelegatedTo(Delegation delegation)
        {
            // Only DelegationUser carries delegates; any other delegation type fails the "to"
            // lookup with a server error.
            if (delegation is DelegationUser userDelegation)
            {
                return userDelegation.DelegatedToGroups.Cast<DirectoryItem>().Concat(userDelegation.DelegatedToUsers);
            }

            throw new ExceptionServerError("Cannot extract delegates from object of class '" + delegation.GetType().FullName + "'");
        }

        /// <summary>
        /// Records the delegation on the instance the set keeps for each of the users.
        /// </summary>
        private static void RememberDelegationForUsers<TGeminiDelegationType>(HashSet<DirectoryUser> kept, IEnumerable<DirectoryUser> users, TGeminiDelegationType delegation)
            where TGeminiDelegationType : Delegation, new()
        {
            foreach (var u in users)
            {
                // TryGetValue yields the instance stored in the set, so the delegation lands on
                // that object; users absent from the set are skipped.
                if (kept.TryGetValue(u, out var k))
                {
                    // Keyed by ObjectID, so remembering the same delegation twice replaces the
                    // entry instead of adding a second one.
                    GrantDelegations<TGeminiDelegationType>(k)[delegation.ObjectID] = delegation;
                }
            }
        }

        /// <summary>
        /// Import callback: the granted delegation holds, per right, the highest value of all
        /// delegations the user gave.
        /// </summary>
        private static bool AddRemberedDelegationsToUser<TPocoType, TGeminiDelegationType>(DirectoryUser du, TPocoType poco)
            where TPocoType : MelvoRa.Gemini.Poco.PocoEntity, new()
            where TGeminiDelegationType : Delegation, new()
        {
            ObjAccess.Poco.GrantedUserDelegation granted = null;
            // Running fold: each delegation is filled into a fresh object, merged with the result
            // so far, and becomes the new result. Example: ViewUserlist values 1, null, 3 give 1,
            // 1, 3.
            foreach (var d in GrantDelegations<TGeminiDelegationType>(du).Values)
            {
                var g = new ObjAccess.Poco.GrantedUserDelegation();
                g.Fill(d, true);
                if (granted != null)
                {
                    // Only these six rights are merged; every other field comes from the last
                    // delegation enumerated.
                    g.ViewUserlist = Max(g.ViewUserlist, granted.ViewUserlist);
                    g.EditUserlist = Max(g.EditUserlist, granted.EditUserlist);
                    g.ViewQuarantine = Max(g.ViewQuarantine, granted.ViewQuarantine);
                    g.RequestQuarantine = Max(g.RequestQuarantine, granted.RequestQuarantine);
                    g.ReleaseToDelegateQuarantine = Max(g.ReleaseToDelegateQuarantine, granted.ReleaseToDelegateQuarantine);
                    g.DeleteForDelegateQuarantine = Max(g.DeleteForDelegateQuarantine, granted.DeleteForDelegateQuarantine);
                }
                granted = g;
            }

            // With no remembered delegations, granted stays null and null is passed on.
            SetGrantedDelegation(poco, granted);
            return true;
        }

        /// <summary>
        /// Null counts as absent: Max(null, 4) is 4, Max(2, 5) is 5, and two nulls stay null.
        /// </summary>
        private static long? Max(long? a, long? b) => a == null ? b : b == null ? a : Math.Max(a.Value, b.Value);
    }
}
