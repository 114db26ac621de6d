/*
 * Serves the statistics front end with lookup lists (server names, job types, job names,
 * simplified jobs) and a CSV-to-XLS conversion, all behind server-type tokens and the statistics
 * view permission. The four list actions share one pattern: resolve the current user, ask the
 * statistics service for a processor bound to that username, let the processor fill an empty list
 * in place, and wrap the list in its response type. The configuration endpoints skip the processor
 * and go straight to the jobs-statistics and valid-servers services. The job list is passed
 * through the data protector before it is returned.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Results;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Jobs;
using MelvoRa.Msx.Frontend.Webclient.Statistics;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using static ObjAccess.Root;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// This controller collects several helper functions for queries about job statistics.
    /// </summary>
    [WCAuthorizeByType(TokenType.Server)]
    [RoutePrefix("api/tellavel/reporting.svc/stats")]
    public class StatisticsHelperController : ApiController
    {
        /// <summary>
        /// Swagger tag shared by every action here, so they appear as one group in the API
        /// description.
        /// </summary>
        private const string SwaggerDisplayName = "Statistics helper";

        /// <summary>
        /// Permission class and level that every action's WCActionAuthorize attribute checks; a
        /// caller without View on this class gets the documented 403.
        /// </summary>
        private const string PermissionClass = "Perm_Statistics";
        private const string PermissionView = "View";

        /// <summary>
        /// Used to resolve the calling user, whose username selects the statistics processor.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Supplies a per-user statistics processor for the list actions and builds the XLS
        /// response for csv2xls.
        /// </summary>
        private readonly IControllerServicesStatistics _controllerServicesStatistics;
        /// <summary>
        /// Source of the configured job list for the config/jobs endpoint.
        /// </summary>
        private readonly IJobsStatisticsService _jobsStatisticsService;
        private readonly IValidServersService _validServersService;
        /// <summary>
        /// Applied to the job list before it is returned, so protected fields leave the controller
        /// in protected form.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// Constructor - Autofac will take care of passing the parameters
        /// </summary>
        public StatisticsHelperController(
            ICurrentUserService currentUserService,
            IControllerServicesStatistics controllerServicesStatistics,
            IJobsStatisticsService jobsStatisticsService,
            IValidServersService validServersService,
            IDataProtector dataProtector)
        {
            // Only stores the injected services; no work is done until an action runs.
            _currentUserService = currentUserService;
            _controllerServicesStatistics = controllerServicesStatistics;
            _jobsStatisticsService = jobsStatisticsService;
            _validServersService = validServersService;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// GET a list of servers extracted from the last jobs in the database
        /// </summary>
        /// <returns>a server Identifier list with the server names</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetServersFromDB", PermissionClass, Permission = PermissionView)] // same as monitor job list
        [Route("servers")]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public ServerIdentifierList GetServersFromDB()
        {
            // The user is resolved on each request, so the processor below is always chosen for
            // the caller of this request.
            User user = _currentUserService.GetCurrentUser();
            // The processor is picked by username, so two users can get different server lists
            // from the same endpoint.
            IStatisticsProcessor sp = _controllerServicesStatistics.GetProcessor(user.Username);
            // The processor fills a list the caller creates; if nothing is found the response
            // wraps an empty list.
            var names = new System.Collections.Generic.List<string>();
            sp.FillServerNames(names);
            return new ServerIdentifierList(names);
        }

        /// <summary>
        /// GET a list of job types extracted from the last jobs in the database
        /// </summary>
        /// <returns>a JobType list with the job types</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetJobTypes", PermissionClass, Permission = PermissionView)] // same as monitor job list
        [Route("jobtypes")]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public JobTypeList GetJobTypes()
        {
            // Same flow as GetServersFromDB, with the processor filling JobType objects instead of
            // plain names.
            User user = _currentUserService.GetCurrentUser();
            IStatisticsProcessor sp = _controllerServicesStatistics.GetProcessor(user.Username);
            var jobTypes = new System.Collections.Generic.List<JobType>();
            sp.FillJobTypes(jobTypes);
            return new JobTypeList(jobTypes);
        }

        /// <summary>
        /// GET a list of job names extracted from the last jobs in the database
        /// </summary>
        /// <returns>a JobName list with the job names</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetJobNames", PermissionClass, Permission = PermissionView)] // same as monitor job list
        [Route("jobnames")]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public JobNameList GetJobNames()
        {
            // Same flow again; only the fill method and the wrapper type differ.
            User user = _currentUserService.GetCurrentUser();
            IStatisticsProcessor sp = _controllerServicesStatistics.GetProcessor(user.Username);
            var jobNames = new System.Collections.Generic.List<string>();
            sp.FillJobNames(jobNames);
            return new JobNameList(jobNames);
        }

        /// <summary>
        /// GET a list of jobs (simplified) extracted from the last jobs in the database
        /// </summary>
        /// <returns>a SimpleJobList with the jobs</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetSimpleJobs", PermissionClass, Permission = PermissionView)] // same as monitor job list
        [Route("jobs")]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public JobSimpleList GetSimpleJobs()
        {
            // Same per-user flow, collecting JobSimple entries for the jobs endpoint.
            User user = _currentUserService.GetCurrentUser();
            IStatisticsProcessor sp = _controllerServicesStatistics.GetProcessor(user.Username);
            var simpleJobs = new System.Collections.Generic.List<JobSimple>();
            sp.FillSimpleJobs(simpleJobs);
            return new JobSimpleList(simpleJobs);
        }

        /// <summary>
        /// GET a list of jobs extracted from the configuration (updated every 30 minutes or programmed)
        /// </summary>
        /// <returns>a list of jobs</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetJobs", PermissionClass, Permission = PermissionView)] // same as monitor job list
        [Route("config/jobs")]
        [HttpGet]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public async System.Threading.Tasks.Task<SellenorList<TC.Poco.JobBase>> GetJobs()
        {
            // The service may return null; the null-conditional below then skips protection and
            // the action returns null.
            SellenorList<TC.Poco.JobBase> result = await _jobsStatisticsService.GetAllJobsForStatisticsAsync();
            // Protection runs on the whole list after loading and before serialization, so every
            // JobBase in the response has been through the data protector.
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// GET a list of servers extracted from the configuration
        /// </summary>
        /// <returns>a list of servers</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GetServersFromConfig", PermissionClass, Permission = PermissionView)] // same as monitor job list
        [Route("config/servers")]
        [HttpGet]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public MelvoRa.Msx.Frontend.Serializing.Server.List GetServersFromConfig()
        {
            // Returned exactly as the valid-servers service supplies it, with no per-user
            // processor and no protection step.
            return _validServersService.GetValidServers();
        }

        /// <summary>
        /// POST csv content to convert to xls
        /// </summary>
        /// <param name="req">The request</param>
        /// <returns>json structure with XLS as base64 string</returns>
        [CacheConfigLoad]
        [WCActionAuthorize("GenerateXLSFromCSV", PermissionClass, Permission = PermissionView)] // same as monitor job list
        [Route("csv2xls")]
        [HttpPost]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public HttpResponseMessage GenerateXLSFromCSV([FromBody] CSV2XLSRequest req)
        {
            // The request body is handed over unchanged, and the service builds the complete HTTP
            // response, including the XLS payload the summary describes.
            return _controllerServicesStatistics.GenerateXls(req);
        }
    }
}
