/*
 * Routes each quarantine action either to a local DatabaseProcessor or to the parent processor
 * behind the ActionProcessorDelegate base. The choice is made per location. Batch actions split
 * the items by LocationKey: items at locations that need remoting go to base, and the rest go to
 * _impl as one ItemsByLocation. The local result then absorbs the forwarded one. Single-item reads
 * test only the item's own location. The routing rules read the configuration, the current user's
 * role and the location cache.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using System.Collections.Generic;
using System.Linq;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors
{
	public class DatabaseOptionalActionProcessor : ActionProcessorDelegate
	{
		private readonly ICurrentUserService _currentUserService;
		private readonly WebClientConfiguration _configurationWebClient;
		private readonly DatabaseProcessor _impl;
		private readonly ILocationCache _locationCache;

		internal DatabaseOptionalActionProcessor(IActionProcessor parent,
			ICurrentUserService currentUserService,
			WebClientConfiguration configurationWebClient,
			DatabaseProcessor databaseProcessor,
			ILocationCache locationCache
		)
		: base(parent)
		{
			_currentUserService = currentUserService;
			_configurationWebClient = configurationWebClient;
			_impl = databaseProcessor;
			_locationCache = locationCache;
		}

		/// <summary>
		/// Forwarded items are handled first, then local ones. With no items at all, both branches
		/// are skipped and null is returned.
		/// </summary>
		public override ActionResult DeleteItems(ICollection<QuarantineItem> items, ProcessingBehaviour processingBehaviour, DirectionOption direction = DirectionOption.Inbox)
		{
			SplitResult splitResult = SplitByLocation(items, true);

			ActionResult actionResult = null;
			if (splitResult.ToForward.Count > 0)
			{
				actionResult = base.DeleteItems(splitResult.ToForward, processingBehaviour, direction);
			}

			if (splitResult.ToProcess.Count == 0)
			{
				return actionResult;
			}

			ActionResult result = _impl.DeleteItems(splitResult.ToProcess, direction);

			// Folds the forwarded result into the local one; actionResult is still null when
			// nothing was forwarded.
			result.Add(actionResult);
			return result;
		}

		public override ActionResult SetLabel(IEnumerable<QuarantineItem> items, string label, QuarantineType quarantineType)
		{
			// Labeling needs no mail data, so a location without MailDataDB can still be handled
			// locally.
			SplitResult splitResult = SplitByLocation(items, false);

			ActionResult actionResult = null;
			if (splitResult.ToForward.Count > 0)
			{
				actionResult = base.SetLabel(splitResult.ToForward, label, quarantineType);
			}

			if (splitResult.ToProcess.Count == 0)
			{
				return actionResult;
			}

			ActionResult result = _impl.SetLabel(splitResult.ToProcess, label, quarantineType);

			result.Add(actionResult);
			return result;
		}

		public override ActionResult CopyItems(IEnumerable<QuarantineItem> items, string targetLocation, QuarantineType quarantineType)
		{
			// If the copy target itself needs remoting, the whole batch goes to base without
			// splitting by source location.
			if (LocationNeedsRemoting(targetLocation, true))
			{
				return base.CopyItems(items, targetLocation, quarantineType);
			}

			// Copying needs mail data, so source locations lacking MailDataDB are forwarded.
			SplitResult splitResult = SplitByLocation(items, true);

			ActionResult actionResult = null;
			if (splitResult.ToForward.Count > 0)
			{
				actionResult = base.CopyItems(splitResult.ToForward, targetLocation, quarantineType);
			}

			if (splitResult.ToProcess.Count == 0)
			{
				return actionResult;
			}

			ActionResult result = _impl.CopyItems(splitResult.ToProcess, targetLocation, quarantineType);
			result.Add(actionResult);
			return result;
		}

		public override string GetBody(QuarantineItem item)
		{
			// Body, history and details pass needsMailData false; only GetMailData below requires
			// the mail-data database locally.
			if (LocationNeedsRemoting(item.LocationKey, false))
			{
				return base.GetBody(item);
			}

			return _impl.GetBody(item);
		}

		public override string GetProcessingHistory(QuarantineItem item)
		{
			if (LocationNeedsRemoting(item.LocationKey, false))
			{
				return base.GetProcessingHistory(item);
			}

			return _impl.GetProcessingHistory(item);
		}

		public override ItemDetails GetDetails(QuarantineItem item)
		{
			if (LocationNeedsRemoting(item.LocationKey, false))
			{
				return base.GetDetails(item);
			}

			return _impl.GetDetails(item);
		}

		public override byte[] GetMailData(QuarantineItem item)
		{
			if (LocationNeedsRemoting(item.LocationKey, true))
			{
				return base.GetMailData(item);
			}

			return _impl.GetMailData(item);
		}

		#region private helper functions
		private SplitResult SplitByLocation(IEnumerable<QuarantineItem> items, bool needsMailData)
		{
			HashSet<string> locationKeys = items.Select(qi => qi.LocationKey).ToHashSet();
			// Each distinct LocationKey becomes one entry, so the remoting decision runs once per
			// location rather than once per item.
			Dictionary<string, IEnumerable<QuarantineItem>> itemsByLocation = items.GroupBy(i => i.LocationKey).ToDictionary(i => i.Key, i => i.AsEnumerable());

			// Non-master users get their locations loaded in one batch, so the per-entry lookups
			// below hit the cache.
			if (!_currentUserService.IsMaster())
			{
				//prefetch locations to avoid n db requests
				_locationCache.PreloadLocationsIfNeeded(locationKeys);
			}

			SplitResult splitResult = new SplitResult();
			// Example: items at A (no ExternalDB) and B (ExternalDB set, no outbound reinjection)
			// go to ToForward and ToProcess respectively.
			foreach (KeyValuePair<string, IEnumerable<QuarantineItem>> entry in itemsByLocation)
			{
				if (LocationNeedsRemoting(entry.Key, needsMailData))
				{
					splitResult.ToForward.AddRange(entry.Value);
					continue;
				}

				splitResult.ToProcess.AddRange(entry.Value);
			}

			return splitResult;
		}

		/// <summary>
		/// Rules are checked in order, and the first match decides. A multi-tenant master always
		/// stays local. A missing MailDataDB forces remoting when mail data is needed. A location
		/// shown in outbound quarantine is remoted when deleted-mail reinjection is on. Otherwise a
		/// missing ExternalDB means remoting.
		/// </summary>
		private bool LocationNeedsRemoting(string locationKey, bool needsMailData)
		{
			// Returns before any cache lookup, so multi-tenant masters never touch _locationCache
			// here.
			if (_configurationWebClient.MultiTenant && _currentUserService.IsMaster())
			{
				return false;
			}

			FileSystemLocation fileSystemLocation = _locationCache.GetOrLoadLocation(locationKey);
			if (needsMailData && null == fileSystemLocation.MailDataDB)
			{
				return true;
			}

			if (_configurationWebClient.RemotingConfiguration.ReinjectDeletedMails && fileSystemLocation.ShowInOutboundQuarantine)
			{
				return true;
			}

			// Example: MailDataDB and ExternalDB both set, no reinjection rule hit, so the result
			// is false and the item is processed locally.
			return null == fileSystemLocation.ExternalDB;
		}

		/// <summary>
		/// Holds the two halves of a split. ToProcess is created with null and then filled through
		/// AddRange in SplitByLocation.
		/// </summary>
		private sealed class SplitResult
		{
			public readonly List<QuarantineItem> ToForward = new List<QuarantineItem>();
			public readonly ItemsByLocation ToProcess = new ItemsByLocation(null);
		}
		#endregion
	}
}
