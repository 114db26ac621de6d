/*
 * Releases one quarantined message back to its mailbox as a background task. The constructor
 * registers the task with a related-object id built from the quarantine and item ids. RunTask then
 * picks the quarantine service that matches the quarantine type from the task's lifetime scope. It
 * looks the item up, checks that it exists, writes its subject, sender and recipients to the
 * report, and passes the task data on before releasing the item. Unknown types and missing items
 * are written to the report and then thrown as exceptions.
 */
using System;
using System.Collections.Generic;
using Autofac;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Tasks
{
	public class ReleaseToMailboxTask : TaskRunner
	{
		private readonly QuarantineType _quarantineType;
		private readonly string _server;
		private readonly long _locationId;
		private readonly long _itemId;
		private readonly bool _forceInbox;

		public ReleaseToMailboxTask(string redirectUri, bool verbose, ITasksService tasksService, User runAsUser, QuarantineType quarantineType, string server, long locationId, long itemId, bool forceInbox)
			: base(
				new Parameters(
					"Releasing quarantine items",
					DBSchema.Root.TaskType.ReleaseToMailbox,
					redirectUri,
					runAsUser)
				{
					Verbose = verbose,
					WaitTimeSeconds = 0,
					InitialRelatedObjects = CreateRelatedObjectIds(locationId, itemId)
				},
				tasksService
			)
		{
			_quarantineType = quarantineType;
			_server = server;
			_locationId = locationId;
			_itemId = itemId;
			_forceInbox = forceInbox;
		}

		/// <summary>
		/// Builds the single related-object id for the task; for example, location 7 and item 42
		/// give "Quarantine-7-Item-42".
		/// </summary>
		private static IEnumerable<string> CreateRelatedObjectIds(long locationId, long itemId)
		{
			var relatedItemIds = new List<string>
			{
				$"Quarantine-{locationId}-Item-{itemId}"
			};

			return relatedItemIds;
		}

		protected override void RunTask(Report report, TaskParameter taskParameter, ITasksService tasksService, IChangeLogService changeLogService, ILifetimeScope taskLifetimeScope)
		{
			report.Add($"Trying to release item {_itemId} from quarantine {_locationId}");

			if (_quarantineType.Equals(QuarantineType.AdminQuarantine))
			{
				var adminQuarantineService = taskLifetimeScope.Resolve<IAdminQuarantineService>();
				var item = adminQuarantineService.GetQuarantineItem(_server, _locationId.ToString(), _itemId.ToString());
				ValidateItemAndThrow(report, item);
				AddItemDetailsToReport(report, item);

				// Called after the item details are added and before the release call, so the task
				// service receives the report with those details even if the release then throws.
				UpdateTaskData(report, tasksService);

				// The admin and user releases pass _forceInbox, while the review release takes
				// only the item.
				adminQuarantineService.ReleaseItemToMailbox(item, _forceInbox);
			}
			else if (_quarantineType.Equals(QuarantineType.ReviewQuarantine))
			{
				var reviewQuarantineService = taskLifetimeScope.Resolve<IReviewQuarantineService>();
				var item = reviewQuarantineService.GetQuarantineItem(_server, _locationId.ToString(), _itemId.ToString());
				ValidateItemAndThrow(report, item);
				AddItemDetailsToReport(report, item);

				UpdateTaskData(report, tasksService);

				reviewQuarantineService.ReleaseToMailbox(item);
			}
			else if (_quarantineType.Equals(QuarantineType.UserQuanrantine))
			{
				var userQuarantineService = taskLifetimeScope.Resolve<IUserQuarantineService>();
				// The user quarantine lookup passes DirectionOption.Outbox, unlike the admin and
				// review lookups, which take no direction.
				var item = userQuarantineService.GetQuarantineItem(_server, _locationId.ToString(), _itemId.ToString(), DirectionOption.Outbox);
				ValidateItemAndThrow(report, item);
				AddItemDetailsToReport(report, item);

				UpdateTaskData(report, tasksService);

				userQuarantineService.ReleaseToMailbox(item, _forceInbox);
			}
			else
			{
				// The reason is written to the report before throwing, so the report records the
				// failure as well as the exception.
				report.Add($"Unknown quarantine type! Name: '{_quarantineType.Name}', ID: '{_quarantineType.Id}'!");
				throw new UnknownQuarantineTypeException(_quarantineType);
			}

			// Reached only when one of the three known branches finishes without throwing; the
			// task is then finished with null as its first argument.
			AddSuccessToReport(report);
			FinishTaskData(null, report, tasksService);
		}

		private void AddSuccessToReport(Report report)
		{
			report.Add($"Successfully released item {_itemId} from quarantine {_locationId}");
		}

		/// <summary>
		/// A null item means the lookup found nothing for this server, location and item. The
		/// message is logged to the report and then QuarantineItemNotFoundException is raised,
		/// which stops RunTask before any release.
		/// </summary>
		private void ValidateItemAndThrow(Report report, TC.QuarantineItem item)
		{
			if (item == null)
			{
				report.Add($"Quarantine item with id '{_itemId}' not found in quarantine '{_locationId}'!");
				throw new QuarantineItemNotFoundException(_locationId, _itemId);
			}
		}

		private static void AddItemDetailsToReport(Report report, TC.QuarantineItem item)
		{
			report.Add($"Item Subject: '{item.Subject}' ");
			report.Add($"Item Sender: '{item.Sender}' ");
			report.Add($"Item recipient: '{item.Recipients}' ");
		}
	}

	/// <summary>
	/// Thrown by RunTask for a quarantine type outside the admin, review and user cases; its
	/// message repeats the text written to the report.
	/// </summary>
	public class UnknownQuarantineTypeException : Exception
	{
		public UnknownQuarantineTypeException(QuarantineType quarantineType) : base($"Unknown quarantine type! Name: '{quarantineType.Name}', ID: '{quarantineType.Id}'!")
		{
		}
	}
}
