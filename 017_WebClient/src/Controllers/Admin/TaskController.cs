/*
 * Exposes task administration over HTTP under api/tellavel/task. Each action passes its route,
 * query or body values to the injected ITasksService. Before returning any Task or Task list, the
 * action runs Protect on it with the injected IDataProtector, and Web API then serializes the
 * result. Most task states get a GET that lists tasks in that state (running, failed, finished or
 * cancelled) and a DELETE that clears it. There are also single-task lookup, seen-marking and
 * cancellation by identifier, plus a count endpoint and a purge. The controller keeps no state
 * beyond the two injected services, so the actions can be called in any order.
 */
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Web.Http;
using DBSchema.Poco;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using TaskFilter = MelvoRa.Msx.Frontend.Webclient.Tasks.TaskFilter;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin
{
    [WCAuthorizeAll]
    [RoutePrefix("api/tellavel/task")]
    public class TaskController : ApiController
    {
        /// <summary>
        /// Every action is grouped under this one tag in the Swagger UI.
        /// </summary>
        private const string SwaggerDisplayName = "Task management";
        /// <summary>
        /// These are const because attribute arguments must be compile-time constants. They feed
        /// both the WCActionAuthorize gates and the Swagger Forbidden texts, so changing one
        /// changes the permission checked and the documented message together.
        /// </summary>
        private const string PermissionClass = "Perm_DBSchema_Task";
        private const string PermissionView  = "View";
        private const string PermissionEdit  = "Edit";
        /// <summary>
        /// Only the Purge action uses this permission. Clearing a single state needs Edit instead.
        /// </summary>
        private const string PermissionPurge = "Purge";

        /// <summary>
        /// Applied through Protect to every Task or Task list this controller returns. The count
        /// and purge results never pass through it.
        /// </summary>
        private readonly IDataProtector _dataProtector;
        /// <summary>
        /// Does all of the reading, filtering and changing of tasks. The controller only forwards
        /// arguments to it.
        /// </summary>
        private readonly ITasksService _tasksService;

        public TaskController(IDataProtector dataProtector, ITasksService tasksService)
        {
            _dataProtector = dataProtector;
            _tasksService = tasksService;
        }

        [Route("")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access tasks [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorListTotal<Task> GetTasks([FromUri] TaskFilter taskFilter = null, [FromUri(Name = "include_seen")] bool includeSeen = false)
        {
            // Both arguments are forwarded unchanged. includeSeen binds from the include_seen
            // query key and is false when that key is absent.
            var tasks = _tasksService.GetAll(includeSeen, taskFilter);
            // The null-conditional call means a null result is returned as null without Protect. A
            // non-null result is protected before it leaves the action, because serialization
            // follows straight after the return.
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("")]
        [WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionEdit)]
        [HttpDelete, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> DeleteMulti([FromBody] IEnumerable<string> ids)
        {
            // The ids arrive as a string collection in the request body. The list the service
            // returns is protected like every other Task result.
            var tasks = _tasksService.DeleteMulti(ids);
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [CacheConfigLoad]
        [Route("count")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public TasksCountResponse GetTasksCountByState([FromUri] string filter, [FromUri(Name="include_seen")] bool includeSeen = false)
        {
            // The filter is a raw query string, handed over unparsed. The count response is
            // returned as the service built it, with no Protect step.
            return _tasksService.GetTasksCountByStates(includeSeen, filter);
        }

        [WCActionAuthorize("GetTasksCreatedByUser", PermissionClass, Permission = PermissionView)]
        [Route("find/createdby/{createdby}")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access tasks [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<Task> GetTasksCreatedByUser(string createdby,[FromUri(Name = "include_seen")] bool includeSeen = false)
        {
            // The createdby route segment is passed as both of the service's first two arguments.
            var tasks = _tasksService.GetTasksCreatedByUser(createdby,createdby, includeSeen);
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        /// <summary>
        /// In Web API attribute routing a literal segment outranks a parameter. GET count and GET
        /// running therefore reach their own actions and never this one, and the same holds for GET
        /// failed, finished and cancelled.
        /// </summary>
        [Route("{identifier}")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access tasks [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
        public Task GetSingleByIdentifier(string identifier)
        {
            // The service's null result is passed back unchanged.
            var task = _tasksService.GetByIdentifier(identifier);
            task?.Protect(_dataProtector);
            return task;
        }

        [Route("{identifier}/seen")]
        [WCActionAuthorize("MarkSingleSeen", PermissionClass, Permission = PermissionView)]
        [HttpPut, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to mark tasks as seen [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
        public Task MarkSingleSeen(string identifier)
        {
            // This is a PUT, yet it is gated only by the View permission. Any caller who may read
            // tasks may also mark them seen.
            var task = _tasksService.MarkSingleSeen(identifier);
            task?.Protect(_dataProtector);
            return task;
        }

        [Route("{identifier}/cancel")]
        [WCActionAuthorize("CancelSingleTask", PermissionClass, Permission = PermissionEdit)]
        [HttpPut, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to cancel tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
        public Task CancelSingleTask(string identifier)
        {
            // Unlike seen-marking, cancelling requires the Edit permission.
            var task = _tasksService.Cancel(identifier);
            task?.Protect(_dataProtector);
            return task;
        }

        [Route("running")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access running tasks [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<Task> GetRunningTasks([FromUri(Name = "include_seen")] bool includeSeen = false)
        {
            var tasks = _tasksService.GetRunning(includeSeen);
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("running/old")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access old running tasks [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<Task> GetOldRunningTasks(string duration)
        {
            // duration is taken from the query as text. This controller neither parses nor checks
            // it.
            var tasks = _tasksService.GetOldRunning(duration);
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("running/old/clear")]
        [WCActionAuthorize("ClearOldRunningTasks", PermissionClass, Permission = PermissionEdit)]
        [HttpDelete, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear old running tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> ClearOldRunningTasks(string duration)
        {
            // This takes the same textual duration as GetOldRunningTasks. It returns the tasks the
            // service reports as cleared, after Protect.
            var tasks = _tasksService.ClearOldRunning(duration);
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("failed")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access failed tasks [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<Task> GetFailedTasks([FromUri(Name = "include_seen")] bool includeSeen = false)
        {
            var tasks = _tasksService.GetFailed(includeSeen);
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("failed/clear")]
        [WCActionAuthorize("ClearFailedTasks", PermissionClass, Permission = PermissionEdit)]
        [HttpDelete, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear failed tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> ClearFailedTasks()
        {
            // There are no parameters, so whatever is cleared is decided entirely by the service.
            var tasks = _tasksService.ClearFailed();
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("finished")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access finished tasks [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<Task> GetFinishedTasks([FromUri(Name = "include_seen")] bool includeSeen = false)
        {
            var tasks = _tasksService.GetFinished(includeSeen);
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("finished/clear")]
        [WCActionAuthorize("ClearFinishedTasks", PermissionClass, Permission = PermissionEdit)]
        [HttpDelete, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear finished tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> ClearFinishedTasks()
        {
            // It follows the same pattern as ClearFailedTasks, but for finished tasks.
            var tasks = _tasksService.ClearFinished();
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("cancelled")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access cancelled tasks [" + PermissionClass + ":" + PermissionView + "]")]
        public SellenorList<Task> GetCancelledTasks([FromUri(Name = "include_seen")] bool includeSeen = false)
        {
            var tasks = _tasksService.GetCancelled(includeSeen);
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("cancelled/clear")]
        [WCActionAuthorize("ClearCancelledTasks", PermissionClass, Permission = PermissionEdit)]
        [HttpDelete, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear cancelled tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
        public SellenorList<Task> ClearCancelledTasks()
        {
            // It follows the same pattern again, but for cancelled tasks.
            var tasks = _tasksService.ClearCancelled();
            tasks?.Protect(_dataProtector);
            return tasks;
        }

        [Route("purge")]
        [WCActionAuthorize("Purge", PermissionClass, Permission = PermissionPurge)]
        [HttpDelete, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to purge tasks [" + PermissionClass + ":" + PermissionPurge + "]")]
        public long Purge()
        {
            // CancellationToken.None never signals. The service call is therefore not tied to the
            // request's lifetime, and a client disconnect does not cancel it through this token.
            // The long result is returned as is.
            return _tasksService.Purge(CancellationToken.None);
        }
    }
}
