/*
 * Refuses quarantine changes: each override below throws ExceptionReadOnly with its own method
 * name instead of returning an ActionResult, covering resend, release, block, delete, label and
 * copy requests. Members not overridden keep whatever ActionProcessorDelegate does, and the parent
 * processor is only handed to that base class.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System.Collections.Generic;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
    public class ReadOnlyActionProcessor : ActionProcessorDelegate
    {
        /// <summary>
        /// The parent is passed straight to the base constructor; this class keeps no state of its
        /// own.
        /// </summary>
        public ReadOnlyActionProcessor(IActionProcessor parent) : base(parent) { }

        /// <summary>
        /// Throws before reading any argument, so null or empty items and recipients fail the same
        /// way as valid ones.
        /// </summary>
        public override ActionResult ResendItemsTo(ICollection<QuarantineItem> items, IEnumerable<string> recipients, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
        {
            throw new ExceptionReadOnly(nameof(ResendItemsTo));
        }

        public override ActionResult ReleaseItems(ICollection<QuarantineItem> items, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox)
        {
            throw new ExceptionReadOnly(nameof(ReleaseItems));
        }

        public override ActionResult BlockItems(ICollection<QuarantineItem> items, string comment, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour)
        {
            throw new ExceptionReadOnly(nameof(BlockItems));
        }

        public override ActionResult DeleteItems(ICollection<QuarantineItem> items, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox)
        {
            throw new ExceptionReadOnly(nameof(DeleteItems));
        }

        public override ActionResult SetLabel(IEnumerable<QuarantineItem> items, string label, QuarantineType quarantineType)
        {
            throw new ExceptionReadOnly(nameof(SetLabel));
        }

        /// <summary>
        /// nameof ties each exception to the overriding method's name, for example "CopyItems"
        /// here.
        /// </summary>
        public override ActionResult CopyItems(IEnumerable<QuarantineItem> items, string targetLocation, QuarantineType quarantineType)
        {
            throw new ExceptionReadOnly(nameof(CopyItems));
        }
    }
}
