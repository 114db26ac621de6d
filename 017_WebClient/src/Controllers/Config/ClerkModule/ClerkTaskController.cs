using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using TaskFilter = MelvoRa.Msx.Frontend.Webclient.Tasks.TaskFilter;
using DBSchema;
using DBSchema.Poco;
using static DBSchema.Root;
using Swashbuckle.Swagger.Annotations;
using Task = DBSchema.Poco.Task;
using TaskType = DBSchema.Root.TaskType;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config.ClerkModule
{
    /// <summary>
    ///     Endpoint for all requests associated with tasks
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/clerk/task")]
    public class ClerkTaskController : ApiController
    {
        private readonly ITasksService _tasksService;

        private readonly IDataProtector _dataProtector;

        /// <summary>
        ///     class constructor
        /// </summary>
        public ClerkTaskController(ITasksService tasksService, IDataProtector dataProtector)
        {
            _tasksService = tasksService;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// Clerk task types are chosen by enum name: every TaskType value whose name starts with
        /// "Clerk_" counts, so a new value named that way is picked up with no change here. The
        /// query is deferred, so it re-reads the enum values each time it is enumerated.
        /// </summary>
        private static readonly IEnumerable<TaskType> ClerkTasks = typeof(TaskType).GetEnumValues().Cast<TaskType>()
            .Where(value => value.ToString().StartsWith("Clerk_"));

        /// <summary>
        /// A new filter is built on every read, so no endpoint shares or changes another request's
        /// filter instance. It holds one Type node per entry in ClerkTasks, combined with OR
        /// binding: a task of any one of these types matches.
        /// </summary>
        private static SellenorDBFilter ClerkTasksOnly
        {
            get
            {
                // The binding is fixed here; every node added below is combined under it.
                var filter = new SellenorDBFilter(SellenorDBFilter.Binding.OR);
                filter.AddFilterNodes(
                    ClerkTasks.Select(taskType => SellenorDBFilter.F(DBSchema.Task.MemberSchema.Type, taskType)));
                return filter;
            }
        }


        /// <summary>
        ///     Retrieves all tasks of the current schema. Optionally, seen tasks can be included.
        /// </summary>
        /// <param name="taskFilter">filter-Object with optional filter attributes for the tasks</param>
        /// <param name="includeSeen">if set, the list shall include tasks that have set the <see cref="Task.IsSeen" /> flag</param>
        /// <returns>a list of all <see cref="Task" /> objects</returns>
        [CacheConfigLoad]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public SellenorList<Task> GetTasks([FromUri] TaskFilter taskFilter = null,
            [FromUri(Name = "includeSeen")] bool includeSeen = false)
        {
            // ClerkTasksOnly goes to the service next to the caller's optional filter, so the
            // result is kept to clerk task types. The service gets taskFilter as bound, which may
            // be null when no query parameters are given.
            var protectObject = _tasksService.GetAll(includeSeen, taskFilter, ClerkTasksOnly);

            // The service may return null, so Protect is called only on a list that exists, and a
            // null result is passed on unchanged. Protect runs before the object leaves the
            // controller, so the client only ever gets the protected form.
            protectObject?.Protect(_dataProtector);

            return protectObject;
        }


        private const string SwaggerDisplayName = "Clerk - Tasks";
        private const string PermissionClass = "Perm_DBSchema_Task";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";

        /// <summary>
        ///     Delete tasks
        /// </summary>
        /// <param name="ids">The IDs of tasks to delete</param>
        /// <returns>The tasks deleted</returns>
        [WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionEdit)]
        [Route("")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> DeleteMulti([FromBody] IEnumerable<string> ids)
        {
            // Deletion is passed the same clerk filter as the reads. The ids come straight from
            // the request body and go to the service unchecked, so the service handles a null or
            // empty body and any duplicate ids.
            var protectObject = _tasksService.DeleteMulti(ids, ClerkTasksOnly);

            // The returned list is protected like every other task result; when the service
            // returns null, the response is null.
            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Retrieves the count of all tasks of the current schema. Optionally, seen tasks can be included.
        /// </summary>
        /// <returns>a map of all tasks count categorized by <see cref="Task" /> <see cref="Task.State" /> and total count of all tasks</returns>
        [CacheConfigLoad]
        [Route("count")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public TasksCountResponse GetTasksCountByState([FromUri] string filter, [FromUri(Name = "include_seen")] bool includeSeen = false)
        {
            // Unlike the other actions, this passes the raw filter string on with no clerk type
            // filter and no Protect call. Note the query name is "include_seen" here, while the
            // other actions use "includeSeen".
            return _tasksService.GetTasksCountByStates(includeSeen, filter);
        }

        /// <summary>
        ///     Retrieves list of all Tasks for a certain User which have initiated the tasks or have applied policies to the tasks
        /// </summary>
        /// <param name="userId">user id of the user for which the tasks should be retrieved</param>
        /// <param name="includeSeen">if set, the list shall include tasks that have set the <see cref="Task.IsSeen" /> flag</param>
        /// <returns>a list of all <see cref="Task" /> objects</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetAppliedPoliciesForUser", PermissionClass, Permission = PermissionView)]
        [Route("find/appliedpolicies/user/{userId}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access tasks [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<Task> GetAppliedPoliciesForUser([FromUri] string userId, [FromUri(Name = "includeSeen")] bool includeSeen = false)
        {
            // The userId from the route is passed through unchanged. The clerk filter limits which
            // tasks can appear for that user.
            var protectObject = _tasksService.AppliedPoliciesForUser(userId, includeSeen, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Retrieves a task by its ID (identifier)
        /// </summary>
        /// <param name="identifier">ID of the task</param>
        /// <returns>the task object</returns>
        [CacheConfigLoad]
        [Route("{identifier}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
        public Task GetSingleByIdentifier(string identifier)
        {
            // A lookup by identifier still carries the clerk filter, so the service is given the
            // means to leave out a task of another type even when its identifier is known.
            var protectObject = _tasksService.GetByIdentifier(identifier, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Marks a task as seen by its ID (identifier)
        /// </summary>
        /// <param name="identifier">ID of the task</param>
        /// <returns>the task object</returns>
        [WCActionAuthorize("MarkSingleSeen", PermissionClass, Permission = PermissionEdit)]
        [Route("{identifier}/seen")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to mark tasks as seen [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
        public Task MarkSingleSeen(string identifier)
        {
            // Marking as seen changes the task, so it takes Edit permission and the same clerk
            // filter as the lookup.
            var protectObject = _tasksService.MarkSingleSeen(identifier, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Cancels a task by its ID (identifier)
        /// </summary>
        /// <param name="identifier">ID of the task</param>
        /// <returns>the task object</returns>
        [WCActionAuthorize("CancelSingleTask", PermissionClass, Permission = PermissionEdit)]
        [Route("{identifier}/cancel")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to cancel tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
        public Task CancelSingleTask(string identifier)
        {
            // Cancelling takes Edit permission and the clerk filter; the updated task, or null, is
            // protected and returned.
            var protectObject = _tasksService.Cancel(identifier, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Retrieves a list of running tasks. If you want to include seen tasks in the response, set includeSeen to true
        /// </summary>
        /// <param name="taskFilter">filter attributes for the tasks</param>
        /// <param name="includeSeen">if set, the list shall include tasks that have set the <see cref="Task.IsSeen" /> flag</param>
        /// <returns>the list of running tasks</returns>
        [CacheConfigLoad]
        [Route("running")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public SellenorList<Task> GetRunningTasks([FromUri] TaskFilter taskFilter = null,
            [FromUri(Name = "includeSeen")] bool includeSeen = false)
        {
            // Running, failed, finished and cancelled listings all follow the same pattern:
            // state-specific service call, clerk filter, protect if not null.
            var protectObject = _tasksService.GetRunning(includeSeen, taskFilter, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Retrieves a list of old running tasks.
        /// </summary>
        /// <param name="duration">Gemini internal duration indicator or name resolvable into one</param>
        /// <returns>the list of old running tasks</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetOldRunningTasks", PermissionClass, Permission = PermissionEdit)]
        [Route("running/old")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public SellenorList<Task> GetOldRunningTasks(string duration)
        {
            // duration is passed to the service as text, either a duration indicator or a name
            // that resolves into one. This read still takes Edit permission, as the clear action
            // below does.
            var protectObject = _tasksService.GetOldRunning(duration, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Delete old running tasks
        /// </summary>
        /// <param name="duration">Gemini internal duration indicator or name resolvable into one</param>
        /// <returns>the list of old running tasks that were cleared</returns>
        [WCActionAuthorize("ClearOldRunningTasks", PermissionClass, Permission = PermissionEdit)]
        [Route("running/old/clear")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear old running tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> ClearOldRunningTasks(string duration)
        {
            // Clearing returns the tasks it removed, so the caller can see what went. duration is
            // read in the same way as for the listing above.
            var protectObject = _tasksService.ClearOldRunning(duration, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Retrieves a list of failed tasks.
        /// </summary>
        /// <param name="taskFilter">filter attributes for the tasks</param>
        /// <param name="includeSeen">if set, the list shall include tasks that have set the <see cref="Task.IsSeen" /> flag</param>
        /// <returns>the list of failed tasks</returns>
        [CacheConfigLoad]
        [Route("failed")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public SellenorList<Task> GetFailedTasks([FromUri] TaskFilter taskFilter = null,
            [FromUri(Name = "includeSeen")] bool includeSeen = false)
        {
            var protectObject = _tasksService.GetFailed(includeSeen, taskFilter, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Clears failed tasks.
        /// </summary>
        /// <returns>the list of failed tasks that were cleared</returns>
        [WCActionAuthorize("ClearFailedTasks", PermissionClass, Permission = PermissionEdit)]
        [Route("failed/clear")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear failed tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> ClearFailedTasks()
        {
            // Clearing failed tasks takes no filter from the caller; only the clerk filter limits
            // what is removed.
            var protectObject = _tasksService.ClearFailed(ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Retrieves a list of finished tasks. If you want to include seen tasks in the response, set includeSeen to true
        /// </summary>
        /// <param name="taskFilter">filter attributes for the tasks</param>
        /// <param name="includeSeen">if set, the list shall include tasks that have set the <see cref="Task.IsSeen" /> flag</param>
        /// <returns>the list of finished tasks</returns>
        [CacheConfigLoad]
        [Route("finished")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public SellenorList<Task> GetFinishedTasks([FromUri] TaskFilter taskFilter = null,
            [FromUri(Name = "includeSeen")] bool includeSeen = false)
        {
            var protectObject = _tasksService.GetFinished(includeSeen, taskFilter, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Clears finished tasks.
        /// </summary>
        /// <returns>the list of finished tasks that were cleared</returns>
        [WCActionAuthorize("ClearFinishedTasks", PermissionClass, Permission = PermissionEdit)]
        [Route("finished/clear")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear finished tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> ClearFinishedTasks()
        {
            // As with failed tasks, only the clerk filter limits which finished tasks are cleared.
            var protectObject = _tasksService.ClearFinished(ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Retrieves a list of cancelled tasks. If you want to include seen tasks in the response, set includeSeen to true
        /// </summary>
        /// <param name="taskFilter">filter attributes for the tasks</param>
        /// <param name="includeSeen">if set, the list shall include tasks that have set the <see cref="Task.IsSeen" /> flag</param>
        /// <returns>the list of cancelled tasks</returns>
        [CacheConfigLoad]
        [Route("cancelled")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public SellenorList<Task> GetCancelledTasks([FromUri] TaskFilter taskFilter = null,
            [FromUri(Name = "includeSeen")] bool includeSeen = false)
        {
            var protectObject = _tasksService.GetCancelled(includeSeen, taskFilter, ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }

        /// <summary>
        ///     Clears cancelled tasks.
        /// </summary>
        /// <returns>the list of cancelled tasks that were cleared</returns>
        [WCActionAuthorize("ClearCancelledTasks", PermissionClass, Permission = PermissionEdit)]
        [Route("cancelled/clear")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear cancelled tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> ClearCancelledTasks()
        {
            // As with the other clear actions, only the clerk filter limits which cancelled tasks
            // are cleared.
            var protectObject = _tasksService.ClearCancelled(ClerkTasksOnly);

            protectObject?.Protect(_dataProtector);

            return protectObject;
        }
    }
}
