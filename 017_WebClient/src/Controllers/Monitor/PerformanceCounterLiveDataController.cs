/*
 * Exposes one POST endpoint that passes a performance-counter query from the request body to the
 * injected live-data processor and returns its data sets unchanged.
 */
using System.Collections.Generic;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Webclient.LiveData;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using Swashbuckle.Swagger.Annotations;
using SystemHttpStatusCode = System.Net.HttpStatusCode;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// Both token types are combined as flags for the class-level filter, and the action below adds
    /// a check for the Perm_LiveData View permission.
    /// </summary>
    [WCAuthorizeByType(ObjAccess.Root.TokenType.Master | ObjAccess.Root.TokenType.Tenant)]
    [RoutePrefix("api/tellavel/livedata")]
    public class PerformanceCounterLiveDataController : ApiController
    {
        private const string SwaggerDisplayName = "Live data";
        private const string PermissionClass = "Perm_LiveData";
        private const string PermissionView = "View";

        private readonly ILiveDataProcessor _liveDataProcessor;

        public PerformanceCounterLiveDataController(ILiveDataProcessor liveDataProcessor)
        {
            _liveDataProcessor = liveDataProcessor;
        }

        /// <summary>
        /// The action name given to the permission check is a string literal, so renaming the
        /// method does not change the name the check uses.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetPerformaceCounterData", PermissionClass, Permission = PermissionView)]
        [Route("performance")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see performance counter data [Perm_LiveData:View]")]
        public IEnumerable<PerfDataSet> GetPerformanceCounterData([FromBody] PerfDataParams param)
        {
            return _liveDataProcessor.GetPerfData(param);
        }
    }
}
