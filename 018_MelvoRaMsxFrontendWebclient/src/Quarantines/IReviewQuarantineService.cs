using MelvoRa.Msx.Frontend.Serializing;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    /// <summary>
    /// service interface for the reviewer quarantine page
    /// </summary>
    public interface IReviewQuarantineService : IQuarantineService
    {
        /// <summary>
        /// blocks the mail objects defined by param 
        /// and moves the mail object to the blocked folder
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        ActionResult BlockItems(RequestQuarByIdsWithComment param);

        /// <summary>
        /// releases the mails given by param
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        ActionResult ReleaseItems(RequestQuarByIds param);

        /// <summary>
        /// release mail items to mailbox of recipient
        /// </summary>
        /// <param name="forceInbox"> flag if to forcibly release the item to the inbox</param>
        /// <returns></returns>
        ActionResult ReleaseItemsToMailbox(RequestQuarByIds param, bool forceInbox = false);

        /// <summary>
        /// resend mails to the current user (loginname from UserIdentifier)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        ActionResult ResendItemsToMe(RequestQuarByIds param);

        /// <summary>
        /// Looks up one item by server, location key and item key together; all three are needed to
        /// identify it.
        /// </summary>
        QuarantineItem GetQuarantineItem(string server, string locationKey, string itemKey);

        
        /// <summary>
        /// Single-item forms of the bulk actions above; injectTo selects the injection target.
        /// </summary>
        void ResendToLoggedInUser(QuarantineItem item, long injectTo);

        void Release(QuarantineItem item, long injectTo);

        void ReleaseToMailbox(QuarantineItem item);

        /// <summary>
        /// Blocks one item; no comment can be given, unlike BlockItems.
        /// </summary>
        void Block(QuarantineItem item);

    }
}
