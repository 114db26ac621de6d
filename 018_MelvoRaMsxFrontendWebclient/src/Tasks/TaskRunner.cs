/*
 * Runs a long operation as a tracked background job and answers the HTTP request either with the
 * result or with a redirect to a status resource. RunAsync calls RunAsyncInternal, which first
 * refuses to start when a matching job is already Created or InProcess, and otherwise creates the
 * task record. It then starts RunTask on a thread-pool thread inside its own dependency scope.
 * While running, subclasses use SetRelatedObjects, UpdateTaskData, FinishedTaskFor and
 * FinishTaskData/FinishFailedTaskData to write progress and results into the same record, which
 * they find by TaskIdentifier. Failures are stored with SetFailed, and the original related
 * objects are always restored with ResetRelatedObjects when the job ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Logging;
using static DBSchema.Root;
using DBSchema.Extensions;
using TaskEntity = DBSchema.Task;

namespace MelvoRa.Msx.Frontend.Webclient.Tasks;

public abstract class TaskRunner : ITaskRunner
{
        /// <summary>
        /// Static, so the check for a running job and the creation of the new record happen as one
        /// step across all runner instances in the process; without it, two requests could both see
        /// no running job and both create one.
        /// </summary>
        private static readonly object LockCheckExisting = new object();

        private readonly Parameters _parameters;
        private readonly ITasksService _tasksService;

        /// <summary>
        /// Holds the time since the last progress write. It is started in the background job before
        /// the first UpdateTaskData call, which reads its Elapsed value.
        /// </summary>
        private Stopwatch _updateCheck;

        protected TaskRunner(Parameters parameters, ITasksService tasksService)
        {
            _parameters = parameters;
            _tasksService = tasksService;

            // An unsupported task type throws here, so no runner can be constructed for it.
            var prefix = CreatePrefixByType(parameters.TaskType);

            TaskIdentifier = CreateTaskIdentifier(prefix);
        }

        protected string TaskIdentifier { get; }

        public HttpResponseMessage RunAsync(TaskAsyncHandling taskAsyncHandling = TaskAsyncHandling.Default)
        {
            // Starting the job is synchronous up to the point of scheduling, so a conflict
            // exception from RunAsyncInternal reaches the caller of RunAsync directly.
            var task = RunAsyncInternal(_parameters.Verbose, TaskIdentifier);
            // The operators bind as ForceAsync || (WaitTimeSeconds >= 0 && not finished in time).
            // With WaitTimeSeconds 5, the call waits 5000 ms. With 0, it only checks whether the
            // job is already done. With a negative value, it skips the wait and blocks on
            // task.Result until completion. A faulted job makes Wait or Result throw an
            // AggregateException.
            if (taskAsyncHandling == TaskAsyncHandling.ForceAsync
                || _parameters.WaitTimeSeconds >= 0
                && !task.Wait(_parameters.WaitTimeSeconds * 1000))
            {
                LegacyLogger.LogWarn($"'{_parameters.DisplayName}' did not finish in {_parameters.WaitTimeSeconds}s. Request status using ID '{TaskIdentifier}'.");
                // The identifier in the redirect is the same one stored on the task record, so the
                // client can poll "task/<identifier>" for progress.
                return ResponseHelper.RedirectInternal(_parameters.BaseUri, "task/" + TaskIdentifier, TaskIdentifier, "text/plain", Encoding.UTF8);
            }

            // Reached only when the job has completed, so Result does not block here except in the
            // negative WaitTimeSeconds case.
            var resultAsJsonString = JsonHelper.AsJsonString(task.Result);
            return new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(resultAsJsonString, Encoding.UTF8, "application/json")
            };
        }

        /// <summary>
        /// Replaces the record's related objects with col and commits. It then checks whether the
        /// record was cancelled in the meantime. Any exception, including that cancellation, is
        /// logged as a warning and rethrown, which stops the job.
        /// </summary>
        protected void SetRelatedObjects(IEnumerable<string> col, ITasksService tasksService)
        {
            if (tasksService == null)
            {
                throw new ArgumentNullException(nameof(tasksService));
            }

            try
            {
                // Set related objects.
                using (var taskKeeper = tasksService.GetTaskKeeperByIdentifier(TaskIdentifier))
                {
                    // Set initial related objects.
                    taskKeeper.Task.RelatedObjects = new SellenorWStringArray(col);
                    // The commit is explicit here so the related objects are visible to the
                    // conflict query in RunAsyncInternal that other requests run.
                    taskKeeper.Task.DBContext.UpdateEntity(taskKeeper.Task);
                    taskKeeper.Database.Commit();

                    // Check if task was cancelled, e.g. due to a conflict.
                    if (taskKeeper.Task.State == (long)TaskState.Cancelled)
                    {
                        throw new TasksService.ExceptionTaskCancelled(taskKeeper.Task);
                    }
                }
            }
            catch (Exception exc)
            {
                LegacyLogger.LogWarn("Could not find task to set related objects for: " + exc.Message);
                throw; // to break execution of the task
            }
        }

        /// <summary>
        /// Writes a progress snapshot at most once per UpdatePeriod. For example, with a 10 s
        /// period and 3 s elapsed it returns without touching the database. It is also the point
        /// where a running job notices cancellation: the current report is saved into Data and
        /// ExceptionTaskCancelled ends the job.
        /// </summary>
        protected void UpdateTaskData(IReport report, ITasksService tasksService)
        {
            if (tasksService == null)
            {
                throw new ArgumentNullException(nameof(tasksService));
            }

            // Update only according to update rate.
            if (_updateCheck.Elapsed < _parameters.UpdatePeriod)
            {
                return;
            }

            // Restarted before the database work, so a failed write still waits a full period
            // before the next attempt.
            _updateCheck = Stopwatch.StartNew();
            try
            {
                using (var taskKeeper = tasksService.GetTaskKeeperByIdentifier(TaskIdentifier))
                {
                    // Check if task was cancelled.
                    if (taskKeeper.Task.State == (long)TaskState.Cancelled)
                    {
                        taskKeeper.Task.Data = report.AsString();
                        taskKeeper.Task.DBContext.UpdateEntity(taskKeeper.Task);
                        throw new TasksService.ExceptionTaskCancelled(taskKeeper.Task);
                    }

                    // Errors while writing the snapshot are only logged, so a failed progress
                    // update does not stop the job; only lookup failures and cancellation do.
                    try
                    {
                        // Keep TaskState in Process if it's still processing.
                        taskKeeper.Task.State = (long)TaskState.InProcess;
                        // ProcessingHistory is replaced with the full report, not appended,
                        // followed by a "Still working" line with the UTC time.
                        taskKeeper.Task.ProcessingHistory = report.AsString()
                                                                + "\r\n"
                                                                + "Still working at " + SellenorDateTime.Now.AsString(false, false) + "Z...";
                        taskKeeper.Task.DBContext.UpdateEntity(taskKeeper.Task);
                    }
                    catch (Exception exc)
                    {
                        LegacyLogger.LogError($"Error when updating task '{taskKeeper.Task.Identifier}' for '{_parameters.DisplayName}': " + exc.Message);
                        if (report.Verbose)
                        {
                            LegacyLogger.LogError(exc.StackTrace);
                        }
                    }
                }
            }
            catch (TasksService.ExceptionTaskCancelled)
            {
                throw; // to break execution of the task
            }
            catch (Exception exc)
            {
                LegacyLogger.LogWarn("Could not find task to update: " + exc.Message);
                throw; // to break execution of the task
            }
        }

        protected void FinishedTaskFor(string guid, IReport report, ITasksService tasksService)
        {
            FinishedTaskFor(new [] { guid }, report, tasksService);
        }

        /// <summary>
        /// Removes the given GUIDs from the record's related objects to mark those objects as done.
        /// Example: related [A,B,C], guids [B,D,B] gives distinct guids [B,D] and matches [B].
        /// Since 1 &lt; 2, a warning names D, and the new related list is [A,C]. Cancellation is
        /// checked first and rethrown; other failures are logged and rethrown.
        /// </summary>
        protected void FinishedTaskFor(IEnumerable<string> guids, IReport report, ITasksService tasksService)
        {
            if (tasksService == null)
            {
                throw new ArgumentNullException(nameof(tasksService));
            }

            try
            {
                using (var taskKeeper = tasksService.GetTaskKeeperByIdentifier(TaskIdentifier))
                {
                    // Check if task was cancelled.
                    if (taskKeeper.Task.State == (long)TaskState.Cancelled)
                    {
                        throw new TasksService.ExceptionTaskCancelled(taskKeeper.Task);
                    }

                    // Do the job.
                    var taskForLogging = "[Task " + taskKeeper.Task.Identifier + "]";
                    // Duplicate input GUIDs are removed before the counts are compared; otherwise
                    // repeats would look like missing GUIDs.
                    guids = guids.Distinct();
                    var oldRelatedObjects = taskKeeper.Task.RelatedObjects;
                    // Intersect uses the default ordinal comparison, so a GUID that differs only
                    // in letter case from a stored entry is treated as not found.
                    var relatedObjects = oldRelatedObjects.Intersect(guids).Distinct(StringComparer.InvariantCultureIgnoreCase);

                    // When none match, the method returns before changing state or history. An
                    // empty guids list passes both checks and still records progress.
                    if (guids.Any() && !relatedObjects.Any())
                    {
                        LegacyLogger.LogWarn(taskForLogging + " None of the given GUID(s) was found in the list of related objects: " + string.Join(", ", guids));
                        return;
                    }

                    if (relatedObjects.Count() < guids.Count())
                    {
                        var missingGuids = guids.Except(relatedObjects);
                        LegacyLogger.LogWarn(taskForLogging + " Some of the given GUID(s) were not found in the list of related objects: " + string.Join(", ", missingGuids));
                    }

                    report.AddVerbose(taskForLogging + " Removing GUID(s) from related objects: " + string.Join(", ", relatedObjects));
                    taskKeeper.Task.RelatedObjects = new SellenorWStringArray(oldRelatedObjects.Except(relatedObjects).ToList());

                    // Keep TaskState in Process if it's still processing.
                    taskKeeper.Task.State = (long)TaskState.InProcess;
                    // Unlike UpdateTaskData, this appends to the existing history instead of
                    // replacing it.
                    taskKeeper.Task.ProcessingHistory += $"{report}\r\nStill working at {SellenorDateTime.Now.AsString(false, false)}Z...";

                    // Update database.
                    try
                    {
                        taskKeeper.Task.DBContext.UpdateEntity(taskKeeper.Task);
                    }
                    catch (Exception exc)
                    {
                        LegacyLogger.LogError($"{taskForLogging} Error when updating task '{taskKeeper.Task.Identifier}' for '{_parameters.DisplayName}': " + exc.Message);
                    }
                }
            }
            catch (TasksService.ExceptionTaskCancelled)
            {
                throw; // to break execution of the task
            }
            catch (Exception exc)
            {
                LegacyLogger.LogWarn("Could not find task to update: " + exc.Message);
                throw; // to break execution of the task
            }
        }

        /// <summary>
        /// Marks the record Finished with the given result data; FinishFailedTaskData does the same
        /// with Failed.
        /// </summary>
        protected void FinishTaskData(string data, IReport report, ITasksService tasksService)
        {
            FinishTaskInternal(data, report, tasksService, TaskState.Finished);
        }
        protected void FinishFailedTaskData(string data, IReport report, ITasksService tasksService)
        {
            FinishTaskInternal(data, report, tasksService, TaskState.Failed);
        }

        /// <summary>
        /// Writes the final state without checking for cancellation, so it replaces whatever state
        /// the record held. Seen is reset to false, a null data becomes an empty string, and the
        /// history becomes the complete report. Any exception is logged and rethrown.
        /// </summary>
        private void FinishTaskInternal(string data, IReport report, ITasksService tasksService, TaskState taskState = TaskState.Finished)
        {
            if (tasksService == null)
            {
                throw new ArgumentNullException(nameof(tasksService));
            }

            try
            {
                using (var taskKeeper = tasksService.GetTaskKeeperByIdentifier(TaskIdentifier))
                {
                    taskKeeper.Task.FinishDate = SellenorDateTime.Now;
                    taskKeeper.Task.State = (long)taskState;
                    taskKeeper.Task.Seen = false;
                    taskKeeper.Task.Data = data ?? string.Empty;
                    taskKeeper.Task.ProcessingHistory = report.AsString();
                    taskKeeper.Task.DBContext.UpdateEntity(taskKeeper.Task);
                }
            }
            catch (Exception exc)
            {
                LegacyLogger.LogWarn("Could not finish task: " + exc.Message);
                throw; // to break execution of the task
            }
        }

        /// <summary>
        /// Expose the request's parameters to subclasses without giving them the whole Parameters
        /// object.
        /// </summary>
        protected string Username => _parameters.Username;

        protected User User => _parameters.User;

        protected IEnumerable<string> InitialRelatedObjects => _parameters.InitialRelatedObjects;

        /// <summary>
        /// The prefix makes the job type readable in the identifier, for example "deploy-server_"
        /// followed by a unique string. The unique part is what lets separate runs of one type be
        /// told apart.
        /// </summary>
        private static string CreateTaskIdentifier(string prefix)
        {
            return prefix + "_" + StringTools.CreateUniqueString();
        }

        /// <summary>
        /// Each supported TaskType maps to a fixed prefix. Any other type throws
        /// ExceptionNotImplemented.
        /// </summary>
        private static string CreatePrefixByType(TaskType taskType)
        {
            switch (taskType)
            {
                case TaskType.Clerk_ApplyPolicy:
                    return "apply-policy";
                case TaskType.Clerk_ConfigCleanup:
                    return "clerk-cfg-cleanup";
                case TaskType.TNT_ApplyMasterConfig:
                    return "apply-master-cfg";
                case TaskType.TNT_DeployServer:
                    return "deploy-server";
                case TaskType.TNT_UpdateConfig:
                    return "update-config";
                case TaskType.License_ImportFromCsv:
                    return "license-import-from-csv";
                case TaskType.TNT_DeployConfiguration:
                    return "deploy-config";
                case TaskType.TNT_SupportCollector:
                    return "support-collector";
                case TaskType.ReleaseQuarantine:
                    return "release-quarantine-items";
                default:
                    throw new ExceptionNotImplemented($"Task type '{taskType}' is not implemented");
            }
        }

        /// <summary>
        /// Creates the task record and schedules the job, returning the running Task. The timing in
        /// the finally block covers only this synchronous part: the check, the record creation,
        /// setting related objects and scheduling. It does not cover the background work.
        /// </summary>
        private Task<IEnumerable<string>> RunAsyncInternal(bool verbose, string taskId)
        {
            // The method's own reflection info is looked up only to label the elapsed time logged
            // at the end.
            var methodBase = typeof(TaskRunner).GetMethod(nameof(RunAsyncInternal), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, binder: null, new Type[] { typeof(bool), typeof(string) }, modifiers: null);
            var startTimestamp = Stopwatch.GetTimestamp();
            try
            {
                lock (LockCheckExisting)
                {
                    using var db = _tasksService.OpenDatabase(lockOnLoad: false);
                    {
                        var context = db.DB.CreateContext();
                        // One matching record is enough to report a conflict, so the query stops
                        // at the first.
                        var selector = new SellenorDBSelector { Limit = 1 };
                        // The selector's nodes combine as state in (Created, InProcess), then
                        // optionally related objects, then same type. A job of this type that has
                        // finished or failed does not block a new one.
                        AddTaskStateIsCreatedOrInProcessFilter(selector);

                        // For certain task types the concurrent execution is allowed only if they
                        // relate to different objects
                        if (_parameters.TaskType.IsConcurrentExecutionAllowed())
                        {
                            // For these types, a conflict exists only if a running job's related
                            // objects match one of this request's objects by LIKE. Otherwise any
                            // running job of the same type conflicts.
                            AddRelatedObjectsFilter(selector, InitialRelatedObjects);
                        }
                        selector.AddNode(SellenorDBFilter.F(TaskEntity.MemberSchema.Type, _parameters.TaskType));

                        context.LoadEntities(out SellenorDBCollection<TaskEntity> tasks, selector);

                        if (tasks.Count != 0)
                        {
                            var identifier = tasks[0].Identifier;
                            LegacyLogger.LogWarn($"'{_parameters.DisplayName}' is in progress already. Request status using ID '{identifier}'.");
                            // Thrown before anything is written, so the rejected request leaves no
                            // record; the message carries the existing job's identifier.
                            throw new ExceptionStatusCode(HttpStatusCode.Conflict, $"'{_parameters.DisplayName}' is in progress already. Request status using ID '{identifier}'.");
                        }

                        var user = _parameters.User;
                        var task = Contexts.CreateInstance<TaskEntity>(context);

                        // Identifier is important for us to find the running tasks; all other props are optional
                        task.Identifier = taskId;
                        task.CreationDate = SellenorDateTime.Now;
                        task.CreatedByDisplayName = user.DisplayName;
                        task.CreatedByIdentifier = user.UniqueId;
                        task.State = (long)TaskState.Created;
                        task.Type = (long)_parameters.TaskType;
                        task.DataType = "application/json";
                        task.ProcessingHistory = "Created at " + task.CreationDate.AsString(false, false) + "Z by " + user.DisplayName + ".\r\n";
                        context.UpdateEntity(task);
                    }
                }

                // Done after leaving the lock, so related objects are stored with a commit of
                // their own, separate from the record's creation.
                if (_parameters.InitialRelatedObjects != null && _parameters.InitialRelatedObjects.Any())
                {
                    SetRelatedObjects(_parameters.InitialRelatedObjects, _tasksService);
                }

                var backgroundTask = Task.Run<IEnumerable<string>>(() =>
                {
                    // Each job gets its own lifetime scope and resolves its own services, because
                    // the request's scope may end before the job does.
                    using var scope = ContainerProvider.Container.BeginLifetimeScope();
                    // RunTask and services it resolves can read the current user from thread-local
                    // storage; it is cleared in the outer finally because pool threads are reused.
                    ThreadLocalCurrentUser.SetCurrentUserForThread(_parameters.User);
                    var directoryServicesManager = scope.Resolve<IDirectoryServicesManager>();
                    var webClientConfiguration = scope.Resolve<IOptionsMonitor<WebClientConfiguration>>().CurrentValue;
                    var taskParameter = new TaskParameter(_parameters.User, directoryServicesManager) { Verbose = verbose };
                    try
                    {
                        var logger = scope.Resolve<ILogger<TaskRunner>>();
                        var tasksService = scope.Resolve<ITasksService>();
                        var changeLogService = scope.Resolve<IChangeLogService>();

                        // A copy taken before RunTask runs, since FinishedTaskFor removes entries
                        // from the stored list; the finally block restores this copy.
                        List<string>? cachedRelatedObjects = _parameters?.InitialRelatedObjects?.ToList();
                        try
                        {
                            var report = new Report(taskParameter.Verbose);

                            // An optional delay from configuration, recorded in the report, before
                            // any progress is written.
                            if (webClientConfiguration.WaitSecondsBeforeTaskStart != 0)
                            {
                                report.Add($"Waiting for {webClientConfiguration.WaitSecondsBeforeTaskStart}s...");
                                Thread.Sleep(TimeSpan.FromSeconds(webClientConfiguration.WaitSecondsBeforeTaskStart));
                            }
                            _updateCheck = Stopwatch.StartNew();
                            UpdateTaskData(report, tasksService);
                            // Every log entry written during RunTask carries the TaskIdentifier as
                            // a scope property.
                            using ((logger.BeginScope(new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("TaskIdentifier", TaskIdentifier) })))
                            {
                                logger.LogInformation("Running Task {TaskIdentifier}", TaskIdentifier);
                                RunTask(report, taskParameter, tasksService, changeLogService, scope);
                            }

                            // These report lines are what RunAsync serialises as the JSON response
                            // when the job finishes in time.
                            return report.Reports;
                        }
                        catch (AggregateException exc)
                        {
                            // All nested messages are joined with " => " so the stored failure
                            // shows the full cause chain.
                            var message = string.Join(" => ", exc.GetAllErrMessages());
                            tasksService.SetFailed(TaskIdentifier, message, exc.StackTrace);
                            // Each failure is recorded on the record first, then rethrown so the
                            // returned Task faults and a waiting RunAsync sees the error.
                            throw;
                        }
                        catch (ExceptionWeb exc)
                        {
                            tasksService.SetFailed(TaskIdentifier, exc.ReasonPhrase, exc.StackTrace);
                            throw;
                        }
                        catch (Exception exc)
                        {
                            tasksService.SetFailed(TaskIdentifier, exc.Message, exc.StackTrace);
                            throw;
                        }
                        finally
                        {
                            // Runs on success and failure alike, so the record ends with the
                            // related objects it started with.
                            tasksService.ResetRelatedObjects(TaskIdentifier, cachedRelatedObjects);
                        }
                    }
                    finally
                    {
                        ThreadLocalCurrentUser.SetCurrentUserForThread(null);
                    }
                });
                return backgroundTask;
            }
            finally
            {
                var endTimestamp = Stopwatch.GetTimestamp();
                var endToEndTimestampDiff = endTimestamp - startTimestamp;
                // Converts the Stopwatch tick difference into TimeSpan ticks with the helper's
                // factor before logging milliseconds.
                var timerSpan = new TimeSpan((long)(MethodTimer.MethodTimerHelper.TimestampToTicks * endToEndTimestampDiff));

                MethodTimeLogger.Log(methodBase!, (long)timerSpan.TotalMilliseconds);
            }
        }

        /// <summary>
        /// Does the actual work on the background thread. Implementations report progress and
        /// results through the protected methods above, using the given report, services and the
        /// job's lifetime scope.
        /// </summary>
        protected abstract void RunTask(Report report, TaskParameter taskParameter, ITasksService tasksService, IChangeLogService changeLogService, ILifetimeScope taskLifetimeScope);

        /// <summary>
        /// Builds an OR node so a record in either the Created or the InProcess state counts as
        /// running.
        /// </summary>
        private static void AddTaskStateIsCreatedOrInProcessFilter(SellenorDBSelector selector)
        {
            var filter = SellenorDBFilter.OR;
            filter.AddNode(SellenorDBFilter.F(TaskEntity.MemberSchema.State, TaskState.Created));
            filter.AddNode(SellenorDBFilter.F(TaskEntity.MemberSchema.State, TaskState.InProcess));
            selector.AddNode(filter);
        }

        /// <summary>
        /// One LIKE condition per object, combined with OR, so a running job conflicts if any of
        /// its related objects matches any of the given ones.
        /// </summary>
        private static void AddRelatedObjectsFilter(SellenorDBSelector selector, IEnumerable<string> relatedObjects)
        {
            var filter = SellenorDBFilter.OR;
            foreach (var item in relatedObjects)
            {
                filter.AddNode(
                    SellenorDBFilter.F(TaskEntity.MemberSchema.RelatedObjects, item, SellenorDBFilter.Compare.LIKE)
                );
            }
            selector.AddNode(filter);
        }
}
