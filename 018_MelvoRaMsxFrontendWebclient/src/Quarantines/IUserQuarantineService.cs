using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using System.Collections.Generic;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    /// <summary>
    /// service interface for the user quarantine page
    /// </summary>
    public interface IUserQuarantineService : IQuarantineService
    {
        /// <summary>
        /// The processing behaviour chooses between running the delete synchronously and in the
        /// background; direction defaults to recipient side.
        /// </summary>
        IActionResult DeleteItems(RequestQuarByIds param, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// Overload for an explicit user; returns a count, and the action result through result.
        /// </summary>
        int DeleteItems(User user, ItemIdentifier.List items, ProcessingBehaviour processingBehaviour, out ActionResult result, DirectionOption direction = DirectionOption.Inbox);

        ContentItemList GetItemsByIds(RequestQuarByIds param);

        /// <summary>
        /// lists the itemids based on the unique itemid properties (quarantineId + serverName + quarantineKey + itemKey + direction)
        /// and quarantineId. results may vary using userscope.
        /// if quarantineId is <see cref="QuarantineIdentifier.ALL_QUARANTINE_ID"/> then all events will be selected.
        /// </summary>
        /// <returns></returns>
        ItemIdentifierList ListItemIds(string locationId = null, string hostId = null);

        /// <summary>
        /// resend mails to the recipient defined by param
        /// </summary>
        ActionResult ResendItemsToMe(RequestQuarByIdsWithInjectionTarget param);

        /// <summary>
        /// creates an QuarantineActionProcessor with the given User as currentUser
        /// </summary>
        /// <param name="username">the username</param>
        /// <returns>a new QuarantineActionProcessor</returns>
        IActionProcessor CreateActionProcessor(string username);

        /// <summary>
        /// Unlike the reviewer overload, this one adds a direction, defaulting to To.
        /// </summary>
        QuarantineItem GetQuarantineItem(string server, string locationKey, string itemKey, DirectionOption direction = DirectionOption.Inbox);

        ICollection<QuarantineItem> GetQuarantineItems(User user, string[] ids, DirectionOption direction = DirectionOption.Inbox);

        QuarantineItem GetItem(User user, string rowId);

        /// <summary>
        /// Queries items for the given user with the client's filter applied.
        /// </summary>
        ContentItemList GetFilteredItems(User user, ClientFilter filter);

        /// <summary>
        /// now is passed in so all updated items share the same timestamp.
        /// </summary>
        void UpdateItems(User user, ItemIdentifier.List items, SellenorDateTime now);

        /// <summary>
        /// gets all used Quarantines and their respective items info by the used Quarantines <see cref="IQuarantineService.ListLocations(User)"/>
        /// </summary>
        /// <param name="user">the desired user to be filtered for in the db query</param>
        /// <param name="quarantines">the list of quarantines to be updated</param>
        void FillQuarantineIds(User user, List<QuarantineIdentifier> quarantines);

        /// <summary>
        /// extendSubject selects whether the resent mail's subject is altered.
        /// </summary>
        void ResendToLoggedInUser(QuarantineItem item, long injectTo, bool extendSubject = false);

        IActionResult ReleaseItems(RequestQuarByIds param, bool extendSubject);
        
        void ReleaseItem(QuarantineItem item, long injectTo, bool extendSubject);

        void ReleaseToMailbox(QuarantineItem item, bool forceInbox);

        IActionResult ReleaseItemsToMailbox(RequestQuarByIds param, bool forceInbox = false);
        /// <summary>
        /// Applies the mailbox release to the items matched by a filter instead of explicit ids.
        /// </summary>
        IActionResult ReleaseItemsToMailboxByFilter(RequestQuarByFilter param, bool forceInbox = false);

    }
}
