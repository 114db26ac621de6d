/*
 * Extends IQuarantineService with item lookups, listings of servers, labels and job data, and
 * actions that mostly come in pairs: one acts on items named by id, the other on items matched by
 * a filter. Lower level calls then work on single QuarantineItem objects.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    /// <summary>
    /// Quarantine access with admin rights, so all clerk rights are there plus additional hash filters
    /// </summary>
    public interface IAdminQuarantineService : IQuarantineService
    {
        ContentItemList GetItemsByIds(RequestQuarByIds param);

        byte[] GetMailData(string itemId);

        /// <summary>
        /// The direction defaults to Outbox.
        /// </summary>
        IActionResult DeleteItems(RequestQuarByIds param, DirectionOption direction = DirectionOption.Outbox);

        /// <summary>
        /// Filter-based counterpart of DeleteItems, without a direction parameter.
        /// </summary>
        IActionResult DeleteItemsByFilter(RequestQuarByFilter param);

        /// <summary>
        /// Both arguments are optional and default to null.
        /// </summary>
        ItemIdentifierList ListItemIds(string locationId = null, string hostId = null);

        JobTypeList ListJobTypes();

        JobNameList ListJobNames();

        LabelList ListLabels();

        ServerIdentifierList ListServers();
       
        void PurgeQuarantine(string locationKey);
       
        /// <summary>
        /// The item is released unencrypted unless encrypt is set; the direction defaults to Outbox.
        /// </summary>
        IActionResult ReleaseItems(RequestQuarByIds param, DirectionOption direction = DirectionOption.Outbox, bool encrypt = false);

        IActionResult ReleaseItemsByFilter(RequestQuarByFilter param);
 
        IActionResult ResendItemsToMe(RequestQuarByIds param);

        IActionResult ResendItemsToMeByFilter(RequestQuarByFilter param);

        /// <summary>
        /// As with ReleaseItems, the direction defaults to Outbox; the filter overload below has no
        /// direction parameter.
        /// </summary>
        IActionResult ReleaseItemsAdvanced( RequestQuarByIdsAdvanced param, DirectionOption direction = DirectionOption.Outbox);

        IActionResult ReleaseItemsAdvancedByFilter(RequestQuarByFilterAdvanced param);

        IActionResult SetLabel(RequestQuarByIdsLabel param);
 

        /// <summary>
        /// The return type is written with the ActionProcessors namespace qualifier.
        /// </summary>
        ActionProcessors.IActionProcessor CreateActionProcessor(string username);

        QuarantineItem GetQuarantineItem(string server, string locationKey, string itemKey);

        ICollection<QuarantineItem> GetQuarantineItems(User user, string[] ids);

        void ResendToLoggedInUser(QuarantineItem item, long injectTo);

        void Release(QuarantineItem item, long injectTo);

        void Delete(QuarantineItem item);

        /// <summary>
        /// Unlike Release, this takes a flag for extending the subject instead of an injectTo
        /// target.
        /// </summary>
        void ReleaseItem(QuarantineItem item, bool extendSubject);

        void ReleaseItemToMailbox(QuarantineItem item, bool forceInbox);

        /// <summary>
        /// forceInbox defaults to false here and in the filter overload, while the single item
        /// ReleaseItemToMailbox requires it.
        /// </summary>
        IActionResult ReleaseItemsToMailbox(RequestQuarByIds param, bool forceInbox = false);

        IActionResult ReleaseItemsToMailboxByFilter(RequestQuarByFilter param, bool forceInbox = false);
    }
}
