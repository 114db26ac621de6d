using System.Net;
using System.Net.Http;
using System.Web.Http;

using MelvoRa.Msx.Frontend.Webclient;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using Microsoft.Extensions.Logging;

using Swashbuckle.Swagger.Annotations;

namespace WebClient.Controllers.Tenant
{
    /// <summary>
    /// Handles all the administration of the MSX tenants.
    /// </summary>
    [Filters.Auth.WCAuthorizeMasterOnly]
    [RoutePrefix("api/tellavel/tenantadmin")]
    public class TenantAdminController : ApiController
    {
        #region swagger metadata -------------------------------------------------------------

        /// <summary>
        /// Tag used in SwaggerOperation so this action is grouped under this name in the generated
        /// API docs.
        /// </summary>
        private const string SwaggerDisplayName = "Tenant Administration";
        /// <summary>
        /// Permission class and view name are passed to WCActionAuthorize and also built into the
        /// 403 response text, so both places change together.
        /// </summary>
        private const string PermissionClass = "Perm_TNT_Admin";
        private const string PermissionView = "StartSupportCollector";
        #endregion

        #region private attributes -----------------------------------------------------------

        /// <summary>
        /// Both dependencies are injected by the container; the controller keeps no other state
        /// between requests.
        /// </summary>
        private readonly ITasksService _tasksService;
        private readonly ICurrentUserService _currentUserService;
        #endregion
        #region constructor ------------------------------------------------------------------        

        /// <summary>
        /// Initializes the internal fields of the class.        
        /// </summary>
        public TenantAdminController(ITasksService tasksService, ICurrentUserService currentUserService)
        {
            _tasksService = tasksService;
            _currentUserService = currentUserService;
        }
        #endregion

        /// <summary>
        /// Run Support Collector (complete) if requested
        /// </summary>
        /// <param name="verbose">If <c>true</c> the complete RUSS (RMA) output is used. (default: <c>false</c>)</param>
        /// <param name="waittime_s">If &gt;= 0 then wait indicatd number of seconds until
        /// RUSS expects user input and then send ENTER to RUSS (useful to e.g. choose menu
        /// entry "3 HALO-VM specific information" or click any key) (default: <c>-1</c>)</param>
        /// <returns>returns server message with support collector log output</returns>
        [Filters.Auth.WCActionAuthorize("StartSupportCollectorComplete", PermissionClass, Permission = PermissionView)]
        [Route("supportcollector/start")]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see updater status [" +PermissionClass + ":"+PermissionView+ "]")]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        public HttpResponseMessage StartSupportCollectorComplete(bool verbose = false, int waittime_s = -1)
        {
            // The task receives the caller's user object, so the collection runs on behalf of
            // whoever made the request.
            User user = _currentUserService.GetCurrentUser();
            // The base URI comes from the incoming request, so the task builds its links against
            // the host the client used. A waittime_s below zero keeps the default of sending no
            // ENTER.
            CompleteSupportCollectorTask task = new CompleteSupportCollectorTask(Request.GetBaseUri(), verbose, waittime_s, _tasksService, user);
            // The task's own result is returned as the HTTP response.
            return task.RunAsync();
        }
    }
}
