using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines
{
    /// <summary>
    /// Read operations shared by the user and reviewer quarantine pages.
    /// </summary>
    public interface IQuarantineService
    {
        /// <summary>
        /// list the quarantine ids of quarantines used by the server we use. 
        /// this is based on the active role of the user using the server and the active client
        /// </summary>
        /// <returns></returns>
        QuarantineIdentifierList ListLocations(Authentication.User activeIdentifier = null);

        /// <summary>
        /// returns list of itemContents filtered by recipient
        /// </summary>
        /// <returns></returns>
        ContentItemList ListItemsFiltered(RequestQuarByFilter param);

        /// <summary>
        /// get attachment as bytes
        /// </summary>
        /// <param name="itemId">the itemid string</param>
        /// <param name="attachmentId">The index (of all child parts) of the shown file</param>
        /// <returns></returns>
        byte[] GetAttachment(string itemId, string attachmentId);

        /// <summary>
        /// lists all attachments of an mail object
        /// (an mail object may have attachments as childs -> depth =1)
        /// lazy loaded
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        AttachmentList GetAttachmentList(string itemId);

        /// <summary>
        /// Returns the detail view for a single item identified by its item id string.
        /// </summary>
        ItemDetails GetDetails(string itemId);

        /// <summary>
        /// Passes a recently-added request string on to the named server; version is forwarded with
        /// it.
        /// </summary>
        void ForwardSendRecentlyAddedRequest(long version, string server, string requestString);
    }
}
