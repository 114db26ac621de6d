/*
 * Serves the master-only task API: listing tasks by state, counting them, fetching one, marking it
 * seen, cancelling, deleting and clearing them. Every action except the count passes
 * MasterTasksOnly to the injected task service, which limits the query to task types whose enum
 * name starts with TNT_. Those actions then call Protect on the returned list or task before
 * sending it. Read actions carry the config cache attribute. Each mutating action instead requires
 * the Edit permission on the task permission class.
 */
using System.Collections.Generic;
using DBSchema.Poco;
using static DBSchema.Root;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using TaskFilter = MelvoRa.Msx.Frontend.Webclient.Tasks.TaskFilter;
using System.Linq;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Swashbuckle.Swagger.Annotations;
using System.Net;

namespace WebClient.Controllers.Tenant
{

  #region Authorization
  // Only master sessions reach this controller; the impersonation controller admits tenant tokens
  // as well.
  [WCAuthorizeMasterOnly]
  [RoutePrefix("api/tellavel/tenant/task")]
  #endregion
  public class TenantTaskController : ApiController
  {
    private const string SwaggerDisplayName = "Multi tenant - Tasks";

    #region Policy
    private const string PermissionClass = "Perm_DBSchema_Task";
    private const string PermissionEdit = "Edit";
    #endregion

    private readonly ITasksService _tasksService;

    /// <summary>
    /// Applied through Protect to every task or task list this controller returns, except the count
    /// response.
    /// </summary>
    private readonly IDataProtector _dataProtector;

    public TenantTaskController(ITasksService tasksService, IDataProtector dataProtector)
    {
      _tasksService = tasksService;
      _dataProtector = dataProtector;
    }

    /// <summary>
    /// The filter is rebuilt on each access: every read reflects over the TaskType enum and creates
    /// a new filter object, so no instance is shared between requests or actions.
    /// </summary>
    private static SellenorDBFilter MasterTasksOnly
    {
      get
      {
        var filter = new SellenorDBFilter(SellenorDBFilter.Binding.OR);

        // Selection is by enum member name, not value. A new TaskType member named with the TNT_
        // prefix becomes reachable through this controller without further changes. For example,
        // members TNT_A and OTHER_B would yield a filter with the single node for TNT_A.
        IEnumerable<TaskType> masterTaskTypes =
          ((TaskType[])
            typeof(TaskType).GetEnumValues()).Where(taskType => taskType.ToString().StartsWith("TNT_"));

        // One equality node is added per matching task type on the task Type column; any one matches.
        filter.AddFilterNodes(
          masterTaskTypes.Select(
            taskType => SellenorDBFilter.F(DBSchema.Task.MemberSchema.Type, taskType, SellenorDBFilter.Compare.EQ)));
        return filter;
      }
    }

    [CacheConfigLoad]
    [Route("")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    public SellenorList<Task> GetTasks([FromUri] TaskFilter taskFilter = null, [FromUri(Name = "includeSeen")] bool includeSeen = false)
    {
      // taskFilter is null when no query parameters bind, and includeSeen is false when absent.
      // Both are passed together with the master filter.
      var tasks = _tasksService.GetAll(includeSeen, taskFilter, MasterTasksOnly);
      // The null-conditional call lets a null result go back as a null body instead of throwing.
      // Protect has to run before the return so the serialized list is the protected one.
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    [CacheConfigLoad]
    [Route("count")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    public TasksCountResponse GetTasksCountByState([FromUri] string filter, [FromUri(Name = "include_seen")] bool includeSeen = false)
    {
      // Unlike the list reads, this passes the raw filter string and no MasterTasksOnly, and
      // nothing is protected. Its query parameter is spelled include_seen, while the list
      // endpoints bind includeSeen.
      return _tasksService.GetTasksCountByStates(includeSeen, filter);
    }

    #region Policy
    [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionEdit)]
    #endregion
    [Route("")]
    [HttpDelete]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
    public SellenorList<Task> DeleteMulti([FromBody] IEnumerable<string> ids)
    {
      // ids is read from the request body and handed over with the master filter. The list the
      // service returns is protected like the read results.
      var tasks = _tasksService.DeleteMulti(ids, MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    [CacheConfigLoad]
    [Route("{identifier}")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
    public Task GetSingleByIdentifier(string identifier)
    {
      // A null task from the service is returned as is; the documented 404 does not come from this
      // method.
      var task = _tasksService.GetByIdentifier(identifier, MasterTasksOnly);
      task?.Protect(_dataProtector);
      return task;
    }

    #region Policy
    [WCActionAuthorize(nameof(MarkSingleSeen), PermissionClass, Permission = PermissionEdit)]
    #endregion
    [Route("{identifier}/seen")]
    [HttpPut]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to mark tasks as seen [" + PermissionClass + ":" + PermissionEdit + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
    public Task MarkSingleSeen(string identifier)
    {
      // The identifier and master filter go to the service unchanged; the updated task it returns
      // is protected before it is sent.
      var task = _tasksService.MarkSingleSeen(identifier, MasterTasksOnly);
      task?.Protect(_dataProtector);
      return task;
    }

    #region Policy
    [WCActionAuthorize(nameof(CancelSingleTask), PermissionClass, Permission = PermissionEdit)]
    #endregion
    [Route("{identifier}/cancel")]
    [HttpPut]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to cancel tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
    [SwaggerResponse(HttpStatusCode.NotFound, "Requested task was not found")]
    public Task CancelSingleTask(string identifier)
    {
      // Cancellation follows the same pattern as mark-seen: service call with the master filter,
      // then Protect on a non-null result.
      var task = _tasksService.Cancel(identifier, MasterTasksOnly);
      task?.Protect(_dataProtector);
      return task;
    }

    [CacheConfigLoad]
    [Route("running")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    public SellenorList<Task> GetRunningTasks([FromUri] TaskFilter taskFilter = null, [FromUri(Name = "includeSeen")] bool includeSeen = false)
    {
      var tasks = _tasksService.GetRunning(includeSeen, taskFilter, MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    [CacheConfigLoad]
    [Route("running/old")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    public SellenorList<Task> GetOldRunningTasks(string duration)
    {
      // duration comes from the query string as text and reaches the service unparsed, so its
      // format is defined there.
      var tasks = _tasksService.GetOldRunning(duration, MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    #region Policy
    [WCActionAuthorize(nameof(ClearOldRunningTasks), PermissionClass, Permission = PermissionEdit)]
    #endregion
    [Route("running/old/clear")]
    [HttpDelete]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear old running tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
    public SellenorList<Task> ClearOldRunningTasks(string duration)
    {
      // This takes the same duration string as the old-running read, so a client can list with a
      // value and then clear with that same value.
      var tasks = _tasksService.ClearOldRunning(duration, MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    [CacheConfigLoad]
    [Route("failed")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    public SellenorList<Task> GetFailedTasks([FromUri] TaskFilter taskFilter = null, [FromUri(Name = "includeSeen")] bool includeSeen = false)
    {
      var tasks = _tasksService.GetFailed(includeSeen, taskFilter, MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    #region Policy
    [WCActionAuthorize(nameof(ClearFailedTasks), PermissionClass, Permission = PermissionEdit)]
    #endregion
    [Route("failed/clear")]
    [HttpDelete]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear failed tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
    public SellenorList<Task> ClearFailedTasks()
    {
      // The clear actions take no client filter or includeSeen flag; the master filter is the only
      // constraint passed. Whatever list the service returns is protected.
      var tasks = _tasksService.ClearFailed(MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    [CacheConfigLoad]
    [Route("finished")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    public SellenorList<Task> GetFinishedTasks([FromUri] TaskFilter taskFilter = null, [FromUri(Name = "includeSeen")] bool includeSeen = false)
    {
      var tasks = _tasksService.GetFinished(includeSeen, taskFilter, MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    #region Policy
    [WCActionAuthorize(nameof(ClearFinishedTasks), PermissionClass, Permission = PermissionEdit)]
    #endregion
    [Route("finished/clear")]
    [HttpDelete]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear finished tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
    public SellenorList<Task> ClearFinishedTasks()
    {
      // Same shape as the failed clear, scoped to finished tasks.
      var tasks = _tasksService.ClearFinished(MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    [CacheConfigLoad]
    [Route("cancelled")]
    [HttpGet]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    public SellenorList<Task> GetCancelledTasks([FromUri] TaskFilter taskFilter = null, [FromUri(Name = "includeSeen")] bool includeSeen = false)
    {
      var tasks = _tasksService.GetCancelled(includeSeen, taskFilter, MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }

    #region Policy
    [WCActionAuthorize(nameof(ClearCancelledTasks), PermissionClass, Permission = PermissionEdit)]
    #endregion
    [Route("cancelled/clear")]
    [HttpDelete]
    [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
    [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to clear cancelled tasks [" + PermissionClass + ":" + PermissionEdit + "]")]
    public SellenorList<Task> ClearCancelledTasks()
    {
      // Same shape as the other clear actions, scoped to cancelled tasks; like them it needs Edit
      // and skips the config cache attribute.
      var tasks = _tasksService.ClearCancelled(MasterTasksOnly);
      tasks?.Protect(_dataProtector);
      return tasks;
    }
  }
}
