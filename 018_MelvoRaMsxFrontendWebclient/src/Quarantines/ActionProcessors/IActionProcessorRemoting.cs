/*
 * Declares the actions on collections of quarantine items that report an ActionResult: resending
 * to the caller, to the owner or to listed recipients, releasing, releasing to a mailbox and
 * blocking. It also offers attachment listing and download for a single item. IActionProcessor
 * extends this interface, so every action processor carries these members as well.
 */
using MelvoRa.Msx.Frontend.Serializing;
using System.Collections.Generic;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

public interface IActionProcessorRemoting
{
    ActionResult ResendItemsToMe(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, long injectTo = -1, bool extendSubject = false);

    ActionResult ResendItemsToOwner(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, long injectTo = -1);

    /// <summary>
    /// Unlike the other resend methods, recipients is a sequence, and injectTo, move and
    /// extendSubject have no defaults, so every caller has to state them.
    /// </summary>
    ActionResult ResendItemsTo(ICollection<QuarantineItem> items, IEnumerable<string> recipients, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox);

    ActionResult ReleaseItems(ICollection<QuarantineItem> items, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox);

    ActionResult ReleaseToMailbox(ICollection<QuarantineItem> items, bool forceInbox, bool move, QuarantineType quarantineType);

    ActionResult ResendToMeWithInjectionTarget(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, long injectTo);

    ActionResult BlockItems(ICollection<QuarantineItem> items, string comment, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour);

    AttachmentList GetAttachmentList(QuarantineItem item);

    byte[] GetAttachment(QuarantineItem item, string attachmentid);
}
