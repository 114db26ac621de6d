using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;
using System.Collections.Generic;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    /// <summary>
    /// defines all actions that can be applied to QuarantineItems
    /// all action methods should not only execute the action but should also execute db updates:
    /// use <see cref="IQuarantineDatabase{T}.SetLastRequestDate"/>
    /// </summary>
    public interface IActionProcessor : IActionProcessorRemoting
    {
        /// <summary>
        /// Deletes the given items; the caller chooses sync or async processing.
        /// </summary>
        ActionResult DeleteItems(ICollection<QuarantineItem> items, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox);

        /// <summary>
        /// sets a label to mails. only available for admin quarantine due to sellenor limitations 
        /// </summary>
        ActionResult SetLabel(IEnumerable<QuarantineItem> items, string label, QuarantineType quarantineType);

        /// <summary>
        /// Copies items into targetLocation; the quarantine type is passed through to the action.
        /// </summary>
        ActionResult CopyItems(IEnumerable<QuarantineItem> items, string targetLocation, QuarantineType quarantineType);

        string GetBody(QuarantineItem item);

        string GetProcessingHistory(QuarantineItem item);

        ItemDetails GetDetails(QuarantineItem item);
        /// <summary>
        /// Returns the raw mail bytes for one item.
        /// </summary>
        byte[] GetMailData(QuarantineItem item);
        /// <summary>
        /// Forwards a recently-added request to the named server.
        /// </summary>
        void ForwardSendRecentlyAddedRequest(long version, string serverName, string requestString);
    }
}
