/*
 * Queries and maintains task records. It offers a full list with a total count, lists by state
 * (running, failed, finished or cancelled) with matching Clear methods, and single lookups. It
 * also marks tasks seen, cancels them, sets them failed, deletes several and purges. Most methods
 * take an optional SellenorDBFilter, and the state lists also take includeSeen and an optional
 * TaskFilter.
 */
using DBSchema.Poco;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.Frontend.Serializing;
using System.Collections.Generic;
using System.Threading;

namespace MelvoRa.Msx.Frontend.Webclient.Tasks
 {
    public interface ITasksService
    {
        SellenorListTotal<Task> GetAll(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null);

        TasksCountResponse GetTasksCountByStates(bool includeSeen, string activePeriod);

        Task GetByIdentifier(string identifier, SellenorDBFilter f = null);

        SellenorList<Task> GetRunning(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null);

        /// <summary>
        /// Old running tasks are selected by a duration string; ClearOldRunning takes the same
        /// duration argument and, like the other Clear methods, returns a task list.
        /// </summary>
        SellenorList<Task> GetOldRunning(string duration, SellenorDBFilter filter = null);

        SellenorList<Task> ClearOldRunning(string duration, SellenorDBFilter filter = null);

        SellenorList<Task> GetFailed(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null);

        SellenorList<Task> ClearFailed(SellenorDBFilter filter = null);

        SellenorList<Task> GetFinished(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null);

        SellenorList<Task> ClearFinished(SellenorDBFilter filter = null);

        SellenorList<Task> GetCancelled(bool includeSeen, TaskFilter taskFilter = null, SellenorDBFilter filter = null);

        SellenorList<Task> ClearCancelled(SellenorDBFilter filter = null);

        SellenorList<Task> DeleteMulti(IEnumerable<string> ids, SellenorDBFilter filter = null);

        Task MarkSingleSeen(string identifier, SellenorDBFilter filter = null);

        Task Cancel(string identifier, SellenorDBFilter filter = null);

        void SetFailed(string identifier, string failReason, string stackTrace = null);

        void ResetRelatedObjects(string identifier, IEnumerable<string> geminiIds);

        SellenorList<Task> AppliedPoliciesForUser(string identifier, bool includeSeen, SellenorDBFilter filter);

        /// <summary>
        /// Both OpenDatabase and GetTaskKeeperByIdentifier take a lockOnLoad flag, and in the
        /// keeper lookup it defaults to true.
        /// </summary>
        SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase(bool lockOnLoad);

        TaskKeeper GetTaskKeeperByIdentifier(string identifier, bool lockOnLoad = true, SellenorDBFilter filter = null);

        SellenorList<Task> GetTasksCreatedByUser(string userDisplayName, string userIdentifier, bool includeSeen, SellenorDBFilter filter = null);

        /// <summary>
        /// Purge returns a long and accepts a cancellation token that defaults to none.
        /// </summary>
        long Purge(CancellationToken cancellationToken = default);
    }
}
