/*
 * Passes a processing-log filter bound from the query string, plus the request's cancellation
 * token, to the processing logs service and returns its SellenorListTotal result.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.ProcessingLogs;
using DBSchema.Poco;
using Swashbuckle.Swagger.Annotations;
using SystemHttpStatusCode = System.Net.HttpStatusCode;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    [WCAuthorizeByType(ObjAccess.Root.TokenType.Master | ObjAccess.Root.TokenType.Tenant)]
    [RoutePrefix("api/tellavel/processinglogs")]
    public class ProcessingLogsController : ApiController
    {
        private const string SwaggerDisplayName = "Processing Logs";
        /// <summary>
        /// Unlike the live-data controllers, access here is tied to the Perm_ServerAdmin class with
        /// the ViewProcessingHistory permission.
        /// </summary>
        private const string PermissionClass = "Perm_ServerAdmin";
        private const string PermissionViewProcessingHistory = "ViewProcessingHistory";

        private readonly IProcessingLogsService _processingLogsService;

        public ProcessingLogsController(IProcessingLogsService processingLogsService)
        {
            _processingLogsService = processingLogsService;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(Get), PermissionClass, Permission = PermissionViewProcessingHistory)]
        [Route]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see latest processing logs emails [Perm_ServerAdmin:ViewProcessingHistory]")]
        public async Task<SellenorListTotal<ProcessingLog>> Get([FromUri] ProcessingLogsFilter filter, CancellationToken cancellationToken = default)
        {
            // Web API binds the CancellationToken parameter to the request's token, so an aborted
            // request can cancel the service call; the default value only matters for direct
            // calls.
            return await _processingLogsService.GetAsync(filter, cancellationToken);
        }
    }
}
