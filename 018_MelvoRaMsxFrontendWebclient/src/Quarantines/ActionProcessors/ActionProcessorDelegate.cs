/*
 * Base class for action-processor wrappers. Each member passes its arguments unchanged to the
 * wrapped Parent processor and returns Parent's result, so a subclass overrides only the virtual
 * members whose behaviour it changes. Four calls (ResendItemsToMe, ResendItemsToOwner,
 * ResendItemsTo and ReleaseItems) reach Parent through an IActionProcessorRemoting cast, so Parent
 * must implement that interface as well. Members that are not marked virtual cannot be overridden
 * and remain plain pass-throughs.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;

public abstract class ActionProcessorDelegate : IActionProcessor, IActionProcessorRemoting
{
    /// <summary>
    /// The parent is stored without a null check, so a null parent fails with
    /// NullReferenceException on the first forwarded call rather than here.
    /// </summary>
    protected ActionProcessorDelegate(IActionProcessor parent)
    {
        Parent = parent;
    }

    /// <summary>
    /// This is the next processor in the chain. An override that wants the default behaviour as
    /// well calls the matching member on Parent itself.
    /// </summary>
    protected IActionProcessor Parent { get; }

    /// <summary>
    /// This member is not virtual. The optional injectTo of -1 and extendSubject of false are bound
    /// at the call site and forwarded explicitly, so Parent's own defaults are not used.
    /// </summary>
    public ActionResult ResendItemsToMe(ICollection<TC.QuarantineItem> items, string recipient, QuarantineType quarantineType,
        ProcessingBehaviour processingBehaviour, long injectTo = -1, bool extendSubject = false)
    {
        // This cast throws InvalidCastException if Parent implements only IActionProcessor.
        return ((IActionProcessorRemoting) Parent).ResendItemsToMe(items, recipient, quarantineType, processingBehaviour, injectTo, extendSubject);
    }

    public ActionResult ResendItemsToOwner(ICollection<TC.QuarantineItem> items, string recipient, QuarantineType quarantineType,
        ProcessingBehaviour processingBehaviour, long injectTo = -1)
    {
        return ((IActionProcessorRemoting) Parent).ResendItemsToOwner(items, recipient, quarantineType, processingBehaviour, injectTo);
    }

    /// <summary>
    /// Whatever direction arrives here, including the Inbox default, is passed on explicitly, so
    /// Parent's default for that parameter is never applied.
    /// </summary>
    public virtual ActionResult ResendItemsTo(ICollection<TC.QuarantineItem> items, IEnumerable<string> recipients, long injectTo,
        bool move, bool extendSubject, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
    {
        return ((IActionProcessorRemoting) Parent).ResendItemsTo(items, recipients, injectTo, move, extendSubject, quarantineType, direction);
    }

    public virtual ActionResult ReleaseItems(ICollection<TC.QuarantineItem> items, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType,
        ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox)
    {
        return ((IActionProcessorRemoting) Parent).ReleaseItems(items, injectTo, move, extendSubject, quarantineType, processingBehaviour, direction);
    }

    /// <summary>
    /// Unlike the resend and release members above, this call goes through IActionProcessor
    /// directly and needs no cast.
    /// </summary>
    public ActionResult ReleaseToMailbox(ICollection<TC.QuarantineItem> items, bool forceInbox, bool move, QuarantineType quarantineType)
    {
        return Parent.ReleaseToMailbox(items, forceInbox, move, quarantineType);
    }

    public ActionResult ResendToMeWithInjectionTarget(ICollection<TC.QuarantineItem> items, string recipient, QuarantineType quarantineType, long injectTo)
    {
        return Parent.ResendToMeWithInjectionTarget(items, recipient, quarantineType, injectTo);
    }

    public virtual ActionResult BlockItems(ICollection<TC.QuarantineItem> items, string comment, QuarantineType quarantineType,
        ProcessingBehaviour processingBehaviour)
    {
        return Parent.BlockItems(items, comment, quarantineType, processingBehaviour);
    }

    public virtual ActionResult DeleteItems(ICollection<TC.QuarantineItem> items, ProcessingBehaviour processingBehaviour,
        DirectionOption direction = DirectionOption.Inbox)
    {
        return Parent.DeleteItems(items, processingBehaviour, direction);
    }

    public virtual ActionResult SetLabel(IEnumerable<TC.QuarantineItem> items, string label, QuarantineType quarantineType)
    {
        return Parent.SetLabel(items, label, quarantineType);
    }

    public virtual ActionResult CopyItems(IEnumerable<TC.QuarantineItem> items, string targetLocation, QuarantineType quarantineType)
    {
        return Parent.CopyItems(items, targetLocation, quarantineType);
    }

    public virtual string GetBody(TC.QuarantineItem item)
    {
        return Parent.GetBody(item);
    }

    public virtual string GetProcessingHistory(TC.QuarantineItem item)
    {
        return Parent.GetProcessingHistory(item);
    }

    public virtual ItemDetails GetDetails(TC.QuarantineItem item)
    {
        return Parent.GetDetails(item);
    }

    public virtual AttachmentList GetAttachmentList(TC.QuarantineItem item)
    {
        return Parent.GetAttachmentList(item);
    }

    public virtual byte[] GetAttachment(TC.QuarantineItem item, string attachmentid)
    {
        return Parent.GetAttachment(item, attachmentid);
    }

    public virtual byte[] GetMailData(TC.QuarantineItem item)
    {
        return Parent.GetMailData(item);
    }

    /// <summary>
    /// The call returns nothing, so any outcome is visible only through exceptions thrown by
    /// Parent.
    /// </summary>
    public void ForwardSendRecentlyAddedRequest(long version, string serverName, string requestString)
    {
        Parent.ForwardSendRecentlyAddedRequest(version, serverName, requestString);
    }
}
