/*
 * Returns the available quarantines from the quarantine monitor manager, passed through unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using Swashbuckle.Swagger.Annotations;
using static TC.Poco.LocationBase;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// Only the class-wide WCAuthorizeAll filter applies here, and the action carries no
    /// per-permission check, unlike the other monitor controllers.
    /// </summary>
    [WCAuthorizeAll]
    [RoutePrefix("api/tellavel/monitor/quarantines")]
    public class QuarantineMonitorController : ApiController
    {
        private const string OperationName = "Quarantine";

        private readonly IQuarantineMonitorManager _quarantineMonitorManager;

        public QuarantineMonitorController(IQuarantineMonitorManager quarantineMonitorManager)
        {
            _quarantineMonitorManager = quarantineMonitorManager;
        }

        [CacheConfigLoad]
        [Route("available")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        public async Task<IEnumerable<ReferenceObject>> GetAvailableQuarantines()
        {
            // ReferenceObject resolves as a nested type of TC.Poco.LocationBase through the using
            // static directive.
            return await _quarantineMonitorManager.GetAvailableQuarantines();
        }
    }
}
