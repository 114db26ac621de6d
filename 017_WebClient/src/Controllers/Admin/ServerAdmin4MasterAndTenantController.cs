/*
 * Exposes one GET endpoint that returns the server list from the valid-servers service. The class
 * filter limits callers by token type, and the action filter also requires the View permission of
 * the Perm_ServerAdmin class.
 */
using Swashbuckle.Swagger.Annotations;
using System.Net;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin
{
    /// <summary>
    /// Master and Tenant are combined as flag bits into one token-type value for the filter.
    /// </summary>
    [WCAuthorizeByType(ObjAccess.Root.TokenType.Master | ObjAccess.Root.TokenType.Tenant)]
    [RoutePrefix("api/tellavel/serveradmin")]
    public class ServerAdmin4MasterAndTenantController : ApiController
    {
        private const string SwaggerDisplayName = "Server Administration";

        private const string PermissionClass = "Perm_ServerAdmin";
        private const string PermissionView = "View";

        private readonly IValidServersService _validServersService;

        public ServerAdmin4MasterAndTenantController(
            IValidServersService validServersService)
        {
            _validServersService = validServersService;
        }

        [Route("servers")]
        [HttpGet]
        [WCActionAuthorize(nameof(GetServersFromConfig), PermissionClass, Permission = PermissionView)]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access server administration [Perm_ServerAdmin:View]")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [CacheConfigLoad]
        public Server.List GetServersFromConfig()
        {
            // The service result is returned as is; no filtering happens in this controller.
            return _validServersService.GetValidServers();
        }
    }
}
