/*
 * Runs the release of one quarantined item as a background task. The constructor stores the target
 * and tags the task with a related-object id. RunTask resolves the service for the quarantine type
 * from the task's lifetime scope and loads the item. It then validates the item, writes its
 * details to the report, updates the task data and finally releases the item. A missing item or an
 * unknown type adds a report line and throws, so the success line and FinishTaskData are only
 * reached after a release call that returned normally.
 */
using System.Collections.Generic;
using Autofac;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Tasks;

using DBSchema;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Tasks;

public class ReleaseQuarantineTask : TaskRunner
{
    private readonly QuarantineType _quarantineType;
    private readonly string _server;
    private readonly long _locationId;
    private readonly long _itemId;
    /// <summary>
    /// Used by the admin and user release calls; the review branch does not pass it.
    /// </summary>
    private readonly bool _extendSubject;
    /// <summary>
    /// Passed to the review and user release calls; the admin branch does not use it.
    /// </summary>
    private readonly long _injectTo;

    /// <summary>
    /// WaitTimeSeconds is set to 0, and the single related-object id built from the location and
    /// item is attached when the task is created.
    /// </summary>
    public ReleaseQuarantineTask(string redirectUri, bool verbose, ITasksService tasksService, User runAsUser, QuarantineType quarantineType,
        string server, long locationId, long itemId, bool extendSubject, long injectTo) : base(new Parameters("Releasing quarantine items", DBSchema.Root.TaskType.ReleaseQuarantine, redirectUri, runAsUser)
    {
        Verbose = verbose, WaitTimeSeconds = 0, InitialRelatedObjects = CreateRelatedObjectIds(locationId, itemId)
    }, tasksService)
    {
        _quarantineType = quarantineType;
        _server = server;
        _locationId = locationId;
        _itemId = itemId;
        _extendSubject = extendSubject;
        _injectTo = injectTo;
    }

    /// <summary>
    /// Example: location 5 and item 42 give the one-element list "Quarantine-5-Item-42".
    /// </summary>
    private static IEnumerable<string> CreateRelatedObjectIds(long locationId, long itemId)
    {
        return new List<string>
        {
            $"Quarantine-{locationId}-Item-{itemId}"
        };
    }

    /// <summary>
    /// All three branches follow the same order (lookup, validate, report details, update task
    /// data, release) and differ only in the service interface and the release arguments.
    /// </summary>
    protected override void RunTask(Report report, TaskParameter taskParameter, ITasksService tasksService,
        IChangeLogService changeLogService, ILifetimeScope taskLifetimeScope)
    {
        report.Add($"Trying to release item {_itemId} from quarantine {_locationId}");

        if (_quarantineType.Equals(QuarantineType.AdminQuarantine))
        {
            var service = taskLifetimeScope.Resolve<IAdminQuarantineService>();
            // The service lookup takes the ids as strings, so the long fields are converted with
            // ToString.
            var item = service.GetQuarantineItem(_server, _locationId.ToString(), _itemId.ToString());
            ValidateItemAndThrow(report, item);

            AddItemDetailsToReport(report, item);

            // Called before the release, so the lookup and detail lines already added have gone
            // through a task data update even if the release call throws.
            UpdateTaskData(report, tasksService);
            service.ReleaseItem(item, _extendSubject);
        }
        else if (_quarantineType.Equals(QuarantineType.ReviewQuarantine))
        {
            var service = taskLifetimeScope.Resolve<IReviewQuarantineService>();
            var item = service.GetQuarantineItem(_server, _locationId.ToString(), _itemId.ToString());
            ValidateItemAndThrow(report, item);
            AddItemDetailsToReport(report, item);

            UpdateTaskData(report, tasksService);
            service.Release(item, _injectTo);
        }
        else if (_quarantineType.Equals(QuarantineType.UserQuanrantine))
        {
            var service = taskLifetimeScope.Resolve<IUserQuarantineService>();
            // Unlike the other two services, the user quarantine lookup also takes a direction
            // option, here DirectionOption.All.
            var item = service.GetQuarantineItem(_server, _locationId.ToString(), _itemId.ToString(),
                DirectionOption.All);
            
            ValidateItemAndThrow(report, item);
            AddItemDetailsToReport(report, item);

            UpdateTaskData(report, tasksService);
            service.ReleaseItem(item, _injectTo, _extendSubject);
        }
        else
        {
            // Name and Id are reported so the unmatched type can be identified from the task
            // report.
            report.Add(
                $"Unknown quarantine type! Name: '{_quarantineType.Name}', ID: '{_quarantineType.Id}'!");
            throw new UnknownQuarantineTypeException(_quarantineType);
        }
        AddSuccessToReport(report);
        // Passes null as the first argument; this runs only on the success path.
        FinishTaskData(null, report, tasksService);
    }
    
    private void AddSuccessToReport(Report report)
    {
        report.Add($"Successfully released item {_itemId} from quarantine {_locationId}");
    }

    /// <summary>
    /// A null item is the only case checked; the report line is added before throwing so it appears
    /// in the task report as well as in the exception message.
    /// </summary>
    private void ValidateItemAndThrow(Report report, QuarantineItem item)
    {
        if (item == null)
        {
            report.Add($"Quarantine item with id '{_itemId}' not found in quarantine '{_locationId}'!");
            throw new QuarantineItemNotFoundException(_locationId, _itemId);
        }
    }

    /// <summary>
    /// Values are concatenated as they stand, so a null Subject, Sender or Recipients shows as
    /// empty quotes.
    /// </summary>
    private static void AddItemDetailsToReport(Report report, QuarantineItem item)
    {
        report.Add("Item Subject: '" + item.Subject + "' ");
        report.Add("Item Sender: '" + item.Sender + "' ");
        report.Add("Item recipient: '" + item.Recipients + "' ");
    }
}
