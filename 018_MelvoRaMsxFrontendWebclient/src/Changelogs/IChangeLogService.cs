/*
 * Declares the change-log contract. The write side records free-text changes, prebuilt entries,
 * quarantine actions, whitelist and blacklist edits, and user session events. The read side
 * returns entries as SellenorDBCollection<ChangeLog>, looked up by id, entity, gemini id,
 * class-name pattern, quarantine or userlist. Most write operations come as a single-item and a
 * collection form that take the same extra arguments. The acting token and delegatedBy default to
 * null. Quarantine methods default the direction to DirectionOption.Inbox. Only the two quarantine
 * reads return Tasks; every other member is synchronous.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using ObjAccess;
using TC;
using ChangeType = ObjAccess.Root.ChangeType;
using InjectionTarget = TC.Root.InjectionTarget;

namespace MelvoRa.Msx.Frontend.Webclient.Changelogs
{
    /// <summary>
    /// Implementations are consumed through this interface, so any signature change here reaches
    /// every caller and implementation at once.
    /// </summary>
    public interface IChangeLogService
    {
        /// <summary>
        /// Unlike AddChangeLog, this takes a ChangeType and plain text instead of a prebuilt
        /// IChangeLogEntry. It is the only write method with an optional tenantId.
        /// </summary>
        void AddGeneralChange(ChangeType changeType, string text, string tenantId = null, ITokenRepresentation token = null, string delegatedBy = null);

        /// <summary>
        /// Can be used to add a log entry.
        /// Use this version if you know the appropriate change type already. This may be 
        /// useful to determine saving or releasing to mailbox in the quarantine module.
        /// </summary>
        /// <param name="clob">The changes to be logged</param>
        /// <param name="token">Token Representation of the user that occurred the change. If null, the user will be guessed.</param>
        /// <param name="delegatedBy">The email address of the user that delegated the change made by <paramref name="token"/></param>
        void AddChangeLog(IChangeLogEntry clob, ITokenRepresentation token = null, string delegatedBy = null);

        /// <summary>
        /// Batch form of AddChangeLog. One token and one delegatedBy are passed per call, so they
        /// apply to every entry in clobs alike.
        /// </summary>
        void AddChangeLogs(IEnumerable<IChangeLogEntry> clobs, ITokenRepresentation token = null, string delegatedBy = null);

        /// <summary>
        /// Looks up one entry by its numeric id.
        /// </summary>
        ChangeLog GetChangeLogEntry(long id, ITokenRepresentation token = null);

        /// <summary>
        /// Filters by a class-name pattern under a permission schema. It also takes a limit, which
        /// the entity-based overloads below do not.
        /// </summary>
        SellenorDBCollection<ChangeLog> GetChangeLogByClassnamePattern(string classnamePattern, SellenorRFLSchema permissionSchema, long limit, ITokenRepresentation token = null);
        /// <summary>
        /// Entity-keyed lookup without a limit. The overload that follows does the same for a
        /// PocoEntity, so the caller picks one by the entity type it holds.
        /// </summary>
        SellenorDBCollection<ChangeLog> GetChangeLog(SellenorDBEntity e, ITokenRepresentation token = null);

        SellenorDBCollection<ChangeLog> GetChangeLog(MelvoRa.Gemini.Poco.PocoEntity e, ITokenRepresentation token=null);

        /// <summary>
        /// Keyed by the gemini id string rather than by an entity object, and bounded by limit.
        /// </summary>
        SellenorDBCollection<ChangeLog> GetChangeLogByGeminiId(string geminiId, long limit, ITokenRepresentation token=null);

        /// <summary>
        /// reset geminiIDs for the given dictionary entries. The Dictionary contains Keys as of the old geminiID, Values as the new geminiID.
        ///  The will be replaces in the deserialized changelog if changes occur. The change is commited.
        /// </summary>
        /// <param name="mapping">old => new mapping</param>
        void ResetGeminiIds(IDictionary<string, string> mapping, ITokenRepresentation token = null);
        /// <summary>
        /// Logs the deletion of one quarantine item; the direction stays Inbox unless the caller
        /// passes one.
        /// </summary>
        void AddDeleteQuarantineItem(QuarantineItem quarantineItem, QuarantineType quarantineType,
            DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Batch form of AddDeleteQuarantineItem. One quarantineType and one direction cover all
        /// items. It takes an IEnumerable, while the resend and release batches take an
        /// IReadOnlyCollection.
        /// </summary>
        void AddDeleteQuarantineItems(IEnumerable<QuarantineItem> quarantineItems, QuarantineType quarantineType,
            DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Neither overload takes a token, so the caller cannot name the acting user here; only
        /// delegatedBy can be given.
        /// </summary>
        void AddToWhitelist(string address, string delegatedBy = null);
        /// <summary>
        /// Collection form of the single-address overload above, with the same optional
        /// delegatedBy.
        /// </summary>
        void AddToWhitelist(ICollection<string> addresses, string delegatedBy = null);

        /// <summary>
        /// Mirrors AddToWhitelist for the blacklist: one string or an ICollection, with no token
        /// argument.
        /// </summary>
        void AddToBlacklist(string address, string delegatedBy = null);
        void AddToBlacklist(ICollection<string> addresses, string delegatedBy = null);

        /// <summary>
        /// The single form names its parameter item, while the collection overload names its
        /// parameter addresses.
        /// </summary>
        void RemoveFromWhitelist(string item, string delegatedBy = null);
        void RemoveFromWhitelist(ICollection<string> addresses, string delegatedBy = null);

        /// <summary>
        /// Blacklist counterpart of RemoveFromWhitelist, with the same single and collection
        /// shapes.
        /// </summary>
        void RemoveFromBlacklist(string address, string delegatedBy = null);
        void RemoveFromBlacklist(ICollection<string> addresses, string delegatedBy = null);
        
        /// <summary>
        /// Resend entries carry both the injection target and the recipients, unlike release, block
        /// or copy entries.
        /// </summary>
        void AddResendQuarantineItem(QuarantineItem quarantineItem,
            InjectionTarget injectionTarget, IEnumerable<string> recipients,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Batch resend. One injection target, one recipient list, one type and one direction are
        /// shared by all items.
        /// </summary>
        void AddResendQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems,
            InjectionTarget injectionTarget, IEnumerable<string> recipients,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Has the same parameters as AddResendQuarantineItem, so only the method chosen tells the
        /// resend variants apart.
        /// </summary>
        void AddResendToMeQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget,
            IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Batch form of AddResendToMeQuarantineItem, sharing one set of arguments across the
        /// items.
        /// </summary>
        void AddResendToMeQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems,
            InjectionTarget injectionTarget, IEnumerable<string> recipients,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Again the same parameter shape as the other resend methods; the variant is fixed by
        /// which method is called.
        /// </summary>
        void AddResendToMeWithInjectionTargetQuarantineItem(QuarantineItem quarantineItem,
            InjectionTarget injectionTarget, IEnumerable<string> recipients,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Batch form of the method above.
        /// </summary>
        void AddResendToMeWithInjectionTargetQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems,
            InjectionTarget injectionTarget, IEnumerable<string> recipients,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Owner-targeted resend with the same argument shape as the other resend variants.
        /// </summary>
        void AddResendToOwnerQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget,
            IEnumerable<string> recipients, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Batch form of AddResendToOwnerQuarantineItem.
        /// </summary>
        void AddResendToOwnerQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems,
            InjectionTarget injectionTarget, IEnumerable<string> recipients,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// default value (Inbox) used when no direction -> releases to mailbox 
        /// </summary>
        void AddReleaseQuarantineItem(QuarantineItem quarantineItem, InjectionTarget injectionTarget,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// default value (Inbox) used when no direction -> releases to mailbox 
        /// </summary>
        void AddReleaseQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems,
            InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Takes neither an injection target nor a direction, unlike AddReleaseQuarantineItems, so
        /// the caller cannot set them.
        /// </summary>
        void AddReleaseToMailbox(IReadOnlyCollection<QuarantineItem> quarantineItems,
            QuarantineType quarantineType);

        /// <summary>
        /// Block entries take a free-text comment in place of a target or recipients.
        /// </summary>
        void AddBlockQuarantineItem(QuarantineItem quarantineItem, string comment,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Copy entries record a target given as a plain string.
        /// </summary>
        void AddCopyQuarantineItem(QuarantineItem quarantineItem, string target,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Records a label attached to a single item; there is no batch form.
        /// </summary>
        void AddLabel(QuarantineItem quarantineItem, string label,
            QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// The subject-based release takes no recipients, matching the plain release signature.
        /// </summary>
        void AddReleaseWithSubjectQuarantineItem(QuarantineItem quarantineItem,
            InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Batch form of AddReleaseWithSubjectQuarantineItem.
        /// </summary>
        void AddReleaseWithSubjectQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems,
            InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// The subject-based resend drops the recipients that the plain resend methods require.
        /// </summary>
        void AddResendWithSubjectQuarantineItem(QuarantineItem quarantineItem, 
            InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Batch form of AddResendWithSubjectQuarantineItem.
        /// </summary>
        void AddResendWithSubjectQuarantineItems(IReadOnlyCollection<QuarantineItem> quarantineItems,
            InjectionTarget injectionTarget, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Async read filtered by quarantine type and direction. It is bounded by limit, and
        /// activeIdentifier is optional and defaults to null.
        /// </summary>
        System.Threading.Tasks.Task<SellenorDBCollection<ChangeLog>> GetChangeLogForQuarantineAsync(
            QuarantineType quarantineType, long limit, User activeIdentifier = null, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Looks up the history of one quarantine item by its long key. There is no limit,
        /// direction or token parameter.
        /// </summary>
        System.Threading.Tasks.Task<SellenorDBCollection<ChangeLog>> GetChangeLogForQuarantineByItemKeyAsync(
            long itemKey, QuarantineType quarantineType);

        /// <summary>
        /// Returns the collection synchronously, not a Task, so callers do not await it.
        /// </summary>
        SellenorDBCollection<ChangeLog> GetChangeLogForUserlistAsync(long limit, User activeIdentifier = null, ITokenRepresentation token = null);

        /// <summary>
        /// Session events take the User directly. The token parameter here is named
        /// tokenRepresentation rather than token.
        /// </summary>
        void AddUserLogin(User user, ITokenRepresentation tokenRepresentation = null);
        /// <summary>
        /// Logout counterpart of AddUserLogin, with the same parameters.
        /// </summary>
        void AddUserLogout(User user, ITokenRepresentation tokenRepresentation = null);

        /// <summary>
        /// Impersonation entries add a contextId; the matching undo below takes none.
        /// </summary>
        void AddUserImpersionationToContext(User user, string contextId, ITokenRepresentation tokenRepresentation = null);
        /// <summary>
        /// Undo takes only the user and an optional token, with no contextId.
        /// </summary>
        void AddUserImpersionationUndo(User user, ITokenRepresentation tokenRepresentation = null);
    }
}
