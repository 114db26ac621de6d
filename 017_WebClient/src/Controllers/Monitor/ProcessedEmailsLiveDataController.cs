/*
 * Serves three endpoints that fetch the latest, biggest or slowest processed emails for one server
 * from the live-data service. Each action follows the same path: it awaits the service call with
 * the route's server value, applies Protect with the injected data protector to the result, and
 * returns it. The protector is shared by all three actions and is applied only when the service
 * returns a non-null list.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Webclient.LiveData;
using Swashbuckle.Swagger.Annotations;
using SystemHttpStatusCode = System.Net.HttpStatusCode;
using WebClient.Filters;
using WebClient.Filters.Auth;
using TC.Poco;

namespace WebClient.Controllers.Monitor
{
    [WCAuthorizeByType(ObjAccess.Root.TokenType.Master | ObjAccess.Root.TokenType.Tenant)]
    [RoutePrefix("api/tellavel/livedata")]
    public class ProcessedEmailsLiveDataController : ApiController
    {
        private const string SwaggerDisplayName = "Live data";
        private const string PermissionClass = "Perm_LiveData";
        private const string PermissionView = "View";

        /// <summary>
        /// These are the source of the email lists and the protector applied to them; both are set
        /// once in the constructor and cannot be replaced afterwards.
        /// </summary>
        private readonly ILiveDataService _liveDataService;
        private readonly IDataProtector _dataProtector;

        public ProcessedEmailsLiveDataController(ILiveDataService liveDataService, IDataProtector dataProtector)
        {
            _liveDataService = liveDataService;
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetLatest), PermissionClass, Permission = PermissionView)]
        [Route("processed/latest/{server}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see latest processed emails [Perm_LiveData:View]")]
        public async Task<IEnumerable<ProcessedEmail>> GetLatest(string server)
        {
            // The {server} route segment is passed through as given; no check is made on it here.
            var latest = await _liveDataService.GetLatestAsync(server);

            // The null-conditional call skips Protect when the service yields null, so the action
            // then returns null instead of throwing.
            latest?.Protect(_dataProtector);

            return latest;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetBiggest), PermissionClass, Permission = PermissionView)]
        [Route("processed/biggest/{server}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see biggest processed emails [Perm_LiveData:View]")]
        public async Task<IEnumerable<ProcessedEmail>> GetBiggest(string server)
        {
            var biggest = await _liveDataService.GetBiggestAsync(server);

            // This is the same protect-then-return step as in GetLatest. Protect runs before the
            // return so the caller only ever receives the list after it has been applied.
            biggest?.Protect(_dataProtector);

            return biggest;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSlowest), PermissionClass, Permission = PermissionView)]
        [Route("processed/slowest/{server}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see slowest processed emails [Perm_LiveData:View]")]
        public async Task<IEnumerable<ProcessedEmail>> GetSlowest(string server)
        {
            var slowest = await _liveDataService.GetSlowestAsync(server);

            slowest?.Protect(_dataProtector);

            return slowest;
        }
    }
}
