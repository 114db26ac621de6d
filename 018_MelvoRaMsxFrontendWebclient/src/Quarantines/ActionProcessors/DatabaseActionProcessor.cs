/*
 * Wraps a DatabaseProcessor as an IActionProcessor. Batch actions (copy, delete, set label) wrap
 * the incoming items in an ItemsByLocation and hand that to the processor. Single-item reads
 * (body, details, mail data, processing history) pass the item straight through. The class keeps
 * no state besides the processor given at construction.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System.Collections.Generic;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
	/// <summary>
	/// Implements both the local action interface and the remoting interface, so one instance can
	/// be used wherever either is expected.
	/// </summary>
	public class DatabaseActionProcessor : IActionProcessor, IActionProcessorRemoting
	{
		/// <summary>
		/// Set once in the constructor; every supported action goes through this processor, and the
		/// processor's result is returned unchanged.
		/// </summary>
		private readonly DatabaseProcessor _databaseProcessor;

		public DatabaseActionProcessor(DatabaseProcessor databaseProcessor)
		{
			_databaseProcessor = databaseProcessor;
		}

		#region IActionProcessorRemoting

		public ActionResult ResendToMeWithInjectionTarget(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, long injectTo)
		{
			throw new ExceptionNotImplemented(nameof(ResendToMeWithInjectionTarget));
		}

		public ActionResult BlockItems(ICollection<QuarantineItem> items, string comment, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour)
		{
			throw new ExceptionNotImplemented(nameof(BlockItems));
		}

		public byte[] GetAttachment(QuarantineItem item, string attachmentid)
		{
			throw new ExceptionNotImplemented(nameof(GetAttachment));
		}

		public AttachmentList GetAttachmentList(QuarantineItem item)
		{
			throw new ExceptionNotImplemented(nameof(GetAttachmentList));
		}

		public ActionResult ReleaseItems(ICollection<QuarantineItem> items, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox)
		{
			throw new ExceptionNotImplemented(nameof(ReleaseItems));
		}

		public ActionResult ResendItemsToOwner(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, long injectTo = -1)
		{
			throw new ExceptionNotImplemented(nameof(ResendItemsToOwner));
		}

		public ActionResult ResendItemsTo(ICollection<QuarantineItem> items, IEnumerable<string> recipients, long injectTo, bool move, bool extendSubject, QuarantineType quarantineType, DirectionOption direction = DirectionOption.Inbox)
		{
			throw new ExceptionNotImplemented(nameof(ResendItemsTo));
		}

		public ActionResult ResendItemsToMe(ICollection<QuarantineItem> items, string recipient, QuarantineType quarantineType, ProcessingBehaviour processingBehaviour, long injectTo = -1, bool extendSubject = false)
		{
			throw new ExceptionNotImplemented(nameof(ResendItemsToMe));
		}

		public ActionResult ReleaseToMailbox(ICollection<QuarantineItem> items, bool forceInbox, bool move, QuarantineType quarantineType)
		{
			throw new ExceptionNotImplemented(nameof(ReleaseToMailbox));
		}

		public void ForwardSendRecentlyAddedRequest(long version, string serverName, string requestString)
		{
			throw new ExceptionNotImplemented(nameof(ForwardSendRecentlyAddedRequest));
		}
		#endregion

		#region IActionProcessor

		public ActionResult CopyItems(IEnumerable<QuarantineItem> items, string targetLocation, QuarantineType quarantineType)
		{
			// The processor takes an ItemsByLocation rather than a flat sequence, so the items are
			// wrapped before the call.
			ItemsByLocation byLocation = new ItemsByLocation(items);
			return _databaseProcessor.CopyItems(byLocation, targetLocation, quarantineType);
		}

		public ActionResult DeleteItems(ICollection<QuarantineItem> items, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox)
		{
			// Only direction reaches the processor here; processingBehaviour is accepted for the
			// interface signature but not passed on.
			ItemsByLocation byLocation = new ItemsByLocation(items);
			return _databaseProcessor.DeleteItems(byLocation, direction);
		}

		public string GetBody(QuarantineItem item)
		{
			// Single-item reads need no ItemsByLocation wrapper and forward the item as given.
			return _databaseProcessor.GetBody(item);
		}

		public ItemDetails GetDetails(QuarantineItem item)
		{
			return _databaseProcessor.GetDetails(item);
		}

		public byte[] GetMailData(QuarantineItem item)
		{
			return _databaseProcessor.GetMailData(item);
		}

		public string GetProcessingHistory(QuarantineItem item)
		{
			return _databaseProcessor.GetProcessingHistory(item);
		}

		public ActionResult SetLabel(IEnumerable<QuarantineItem> items, string label, QuarantineType quarantineType)
		{
			// Same wrapping as CopyItems; label and quarantineType pass through untouched.
			ItemsByLocation itemsByLocation = new ItemsByLocation(items);
			return _databaseProcessor.SetLabel(itemsByLocation, label, quarantineType);
		}
		#endregion
	}
}
