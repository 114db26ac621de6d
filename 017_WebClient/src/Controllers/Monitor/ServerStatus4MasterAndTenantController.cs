/*
 * Lists the valid servers for Master and Tenant tokens by returning the valid servers service's
 * Server.List directly.
 */
using System.Web.Http;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using Swashbuckle.Swagger.Annotations;
using SystemHttpStatusCode = System.Net.HttpStatusCode;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// This class shares the serverstatus route prefix with ServerStatusController, which uses the
    /// WCAuthorizeMaster filter instead. Routes under the prefix must stay distinct across both
    /// classes or requests will match ambiguously.
    /// </summary>
    [WCAuthorizeByType(ObjAccess.Root.TokenType.Master | ObjAccess.Root.TokenType.Tenant)]
    [RoutePrefix("api/tellavel/serverstatus")]
    public class ServerStatus4MasterAndTenantController : ApiController
    {
        private const string SwaggerDisplayName = "Server Status";
        private const string PermissionClass = "Perm_LiveData";
        private const string PermissionView = "View";

        private readonly IValidServersService _validServersService;

        public ServerStatus4MasterAndTenantController(IValidServersService validServersService)
        {
            _validServersService = validServersService;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetServersFromConfig), PermissionClass, Permission = PermissionView)]
        [Route("config/servers")]
        [HttpGet]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to access serverstatus data [Perm_LiveData:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public Server.List GetServersFromConfig()
        {
            // The call is synchronous and its result is returned as is, with no Protect step,
            // unlike the server status data action.
            return _validServersService.GetValidServers();
        }
    }
}
