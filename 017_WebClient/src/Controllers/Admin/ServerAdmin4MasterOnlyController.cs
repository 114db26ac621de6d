using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Administration.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using Swashbuckle.Swagger.Annotations;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin
{
    // Controller for API endpoints that must not be accessible on slave instances.

    /// <summary>
    /// Controller for server administration tasks only on the master instance (not on slave instances).
    /// </summary>
    [WCAuthorizeMasterOnly]
    [RoutePrefix("api/tellavel/serveradmin")]
    public class ServerAdmin4MasterOnlyController : ApiController
    {
        private const string SwaggerDisplayName = "Server Administration";

        private const string PermissionClass = "Perm_ServerAdmin";
        /// <summary>
        /// Starting a configuration update requires both StartTasks and StartUpdate, expressed as
        /// two separate authorization attributes; removing either attribute drops that requirement.
        /// </summary>
        private const string PermissionStartTasks = "StartTasks";
        /// <summary>
        /// StartUpdate alone suffices for reading the updatable configurations, since that endpoint
        /// starts no transfer.
        /// </summary>
        private const string PermissionStartUpdate = "StartUpdate";

        private readonly IConfigUpdateService _configUpdateService;
        private readonly ICurrentUserService _currentUserService;
        private readonly ITasksService _tasksService;

        /// <summary>
        /// Instantiates a new instance of the <see cref="ServerAdmin4MasterOnlyController"/> class.
        /// </summary>
        /// <param name="tasksService">Service for performing config updates asynchronously.</param>
        /// <param name="configUpdateService">The service providing the methods related to configuration updates.</param>
        /// <param name="currentUserService">The service providing access to the currently logged in user.</param>
        public ServerAdmin4MasterOnlyController(ITasksService tasksService, IConfigUpdateService configUpdateService, ICurrentUserService currentUserService)
        {
            _tasksService = tasksService;
            _configUpdateService = configUpdateService;
            _currentUserService = currentUserService;
        }

        /// <summary>
        /// Collects updatable configurations from the Global Configuration Database (GCD).
        /// </summary>
        /// <response code="200">Updatable configuration files successfully collected and converted into the JSON format</response>
        /// <response code="403">Not allowed to get updatable configurations [Perm_ServerAdmin:StartUpdate]</response>
        [CacheConfigLoad]
        [HttpGet]
        [WCActionAuthorize("GetUpdatableConfigurations", PermissionClass, Permission = PermissionStartUpdate)]
        [Route("getupdatableconfigs")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get updatable configurations [Perm_ServerAdmin:StartUpdate]")]
        public UpdatableConfigs GetUpdatableConfigurations()
        {
            // Only collects and returns the configurations; nothing is sent to other instances
            // from this endpoint.
            return _configUpdateService.CollectConfigs(null);
        }

        /// <summary>
        /// Collects updatable configurations from the Global Configuration Database (GCD)
        /// and starts an update of the updatable configurations on all slave instances
        /// (and the master instance if running).
        /// </summary>
        /// <param name="verbose">Show verbose information (for debugging),</param>
        /// <param name="waittime_s">Timeout in seconds for requests to GCD and UpdateManager (-1 = infinite).</param>
        /// <param name="dryrun">Prepare the package with all updatable configurations and send it to the master server,
        /// but do not start the ConfigUpdater. This facilitates checking whether all configurations that should be updated
        /// have really land in the package.</param>
        /// <response code="200">Configuration update successfully started</response>
        /// <response code="403">Not allowed to start configuration update [Perm_ServerAdmin:StartTasks+Perm_ServerAdmin:StartUpdate]</response>
        [HttpPost]
        [WCActionAuthorize("StartConfigurationUpdate", PermissionClass, Permission = PermissionStartTasks)]
        [WCActionAuthorize("StartConfigurationUpdate", PermissionClass, Permission = PermissionStartUpdate)]
        [Route("startconfigupdate")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to start configuration update [Perm_ServerAdmin:StartTasks+Perm_ServerAdmin:StartUpdate]")]
        public HttpResponseMessage StartConfigurationUpdate(bool verbose = false, int waittime_s = -1, bool dryrun = false)
        {
            // NOTE: Don't use the UnitOfWork for the background task, because it will be disposed before the task has finished.
            var currentUser = _currentUserService.GetCurrentUser();

            // Collect all updatable configurations
            var updatableConfigs = _configUpdateService.CollectConfigs(null);

            // Asynchronously perform the transmission to the update manager
            string baseUri = Request.GetBaseUri();
            // The task captures the configurations, base URI and user collected above, so it does
            // not depend on request-scoped state after the response is returned. The returned
            // message is produced when the task is started, not when the update completes.
            return new UpdateConfigurationsTask(updatableConfigs, baseUri, verbose, waittime_s, dryrun, _tasksService, currentUser).RunAsync();
        }
    }
}
