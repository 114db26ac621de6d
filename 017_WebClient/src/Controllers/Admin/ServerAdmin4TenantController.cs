using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Administration.Tenant;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using OBDALIA.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin
{
    /// <summary>
    ///     API controller for server administration with tenant.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/serveradmin")]
    public class ServerAdmin4TenantController : ApiController
    {
        #region Private Fields

        // ReSharper disable once InconsistentNaming
        private const string SwaggerDisplayName = "Server Administration";

        /// <summary>
        /// This is the same permission class as in the single-tenant controller. Both controllers
        /// also share one route prefix, so route templates here must not repeat the ones used
        /// there.
        /// </summary>
        private const string PermissionClass = "Perm_ServerAdmin";

        /// <summary>
        /// Used by the GET actions, all of which also carry CacheConfigLoad.
        /// </summary>
        private const string PermissionView = "View";

        /// <summary>
        /// Required by every PUT action. None of these carry CacheConfigLoad.
        /// </summary>
        private const string PermissionEdit = "Edit";

        /// <summary>
        /// Every result is protected before it leaves the controller, the same as in the
        /// single-tenant controller.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        private readonly IGlobalAdminsService _globalAdminsService;

        private readonly IInternalDomainsService _internalDomainsService;

        private readonly IServerAdminsService _serverAdminsService;

        #endregion

        #region Constructor

        /// <summary>
        ///     Constructor for dependency injection (Autofac).
        /// </summary>
        /// <param name="dataProtector"></param>
        /// <param name="internalDomainsService"></param>
        /// <param name="globalAdminsService"></param>
        /// <param name="serverAdminsService"></param>
        public ServerAdmin4TenantController(IDataProtector dataProtector, IGlobalAdminsService globalAdminsService, IInternalDomainsService internalDomainsService,
                                            IServerAdminsService serverAdminsService)

        {
            // Autofac resolves parameters by type, so the parameter order and the assignment order
            // need not match.
            _dataProtector = dataProtector;
            _globalAdminsService = globalAdminsService;
            _serverAdminsService = serverAdminsService;
            _internalDomainsService = internalDomainsService;
        }

        #endregion

        #region GetGlobalAdmins

        /// <summary>
        ///     Get global administrators.
        /// </summary>
        /// <remarks>Action method must not be cached, when permissions are changed.</remarks>
        /// <returns>
        ///     <see cref="ToolDomain4Admins">ToolDomain4Admins</see> with global administrators.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetGlobalAdmins), PermissionClass, Permission = PermissionView)]
        [Route("administrators/global")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see global server admins [Perm_ServerAdmin:View]")]
        public async Task<ToolDomain4Admins> GetGlobalAdmins()
        {
            // A null result from the service skips Protect and is returned as null.
            ToolDomain4Admins result = await _globalAdminsService.Get();
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region SetGlobalAdmins

        /// <summary>
        ///     Update global administrators.
        /// </summary>
        /// <param name="domain">
        ///     <see cref="ToolDomain4Admins">ToolDomain4Admins</see> with global administrators.
        /// </param>
        /// <returns>
        ///     <see cref="ToolDomain4Admins">ToolDomain4Admins</see> with updated global administrators.
        /// </returns>
        [WCActionAuthorize(nameof(SetGlobalAdmins), PermissionClass, Permission = PermissionEdit)]
        [Route("administrators/global")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to change global server admins [Perm_ServerAdmin:Edit]")]
        public async Task<ToolDomain4Admins> SetGlobalAdmins([FromBody] ToolDomain4Admins domain)
        {
            // The response is the service's result, not the request body echoed back. It is
            // protected the same way as the GET result.
            ToolDomain4Admins result = await _globalAdminsService.Set(domain);
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region GetServerAdmins

        /// <summary>
        ///     Get all servers with the server administrators per server.
        /// </summary>
        /// <remarks>Action method must not be cached, when permissions are changed.</remarks>
        /// <returns>
        ///     List of <see cref="ToolServer4Admins">ToolServer4Admins</see> with server administrators for each server.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetServerAdmins), PermissionClass, Permission = PermissionView)]
        [Route("administrators/server")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see server admins [Perm_ServerAdmin:View]")]
        public async Task<SellenorList<ToolServer4Admins>> GetServerAdmins()
        {
            // Returns one entry per server. A null result is passed through without calling
            // Protect.
            SellenorList<ToolServer4Admins> result = await _serverAdminsService.GetAll();
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        ///     Get all servers with the server administrators per server.
        /// </summary>
        /// <remarks>Action method must not be cached, when permissions are changed.</remarks>
        /// <param name="id">Server id</param>
        /// <returns>
        ///     List of <see cref="ToolServer4Admins">ToolServer4Admins</see> with server administrators for each server.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetServerAdminsByServer), PermissionClass, Permission = PermissionView)]
        [Route("administrators/server/{id:long}")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see server admins [Perm_ServerAdmin:View]")]
        public async Task<ToolServer4Admins> GetServerAdminsByServer(long id)
        {
            // The {id:long} route constraint means a non-numeric id never reaches this action.
            ToolServer4Admins result = await _serverAdminsService.GetByServerId(id);
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region SetServerAdmins

        /// <summary>
        ///     Uupdate all servers with server administrators.
        /// </summary>
        /// <param name="servers">
        ///     <see cref="ToolServer4Admins">ToolServer4Admins</see> list with server administrators for each
        ///     server. Properties <see cref="ToolServer4Admins.Id"/> is to identify the server.
        /// </param>
        /// <returns>
        ///     List of <see cref="ToolServer4Admins">ToolServer4Admins</see> with changed server administrators for each server.
        /// </returns>
        [WCActionAuthorize(nameof(SetServerAdmins), PermissionClass, Permission = PermissionEdit)]
        [Route("administrators/server")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to change server admins [Perm_ServerAdmin:Edit]")]
        public async Task<SellenorList<ToolServer4Admins>> SetServerAdmins([FromBody] List<ToolServer4Admins> servers)
        {
            // Each entry's Id selects the server. The result holds only what the service reports
            // as changed.
            SellenorList<ToolServer4Admins> result = await _serverAdminsService.SetAll(servers);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        ///     Update server administrators for the server.
        /// </summary>
        /// <param name="id">Server ID to identify the server.</param>
        /// <param name="server">
        ///     <see cref="ToolServer4Admins">ToolServer4Admins</see> server administrators for the server.
        /// </param>
        /// <returns>
        ///     <see cref="ToolServer4Admins">ToolServer4Admins</see> with changed server administrators for the server.
        /// </returns>
        [WCActionAuthorize(nameof(SetServerAdminsByServer), PermissionClass, Permission = PermissionEdit)]
        [Route("administrators/server/{id:long}")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to change server admins [Perm_ServerAdmin:Edit]")]
        public async Task<ToolServer4Admins> SetServerAdminsByServer(long id, [FromBody] ToolServer4Admins server)
        {
            // Here the id comes first, unlike SetUpdaterStatusByEp in the single-tenant
            // controller, where the entity comes first.
            ToolServer4Admins result = await _serverAdminsService.SetByServerId(id, server);
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region GetInternalDomains

        /// <summary>
        ///     Get domains with internal host domains.
        /// </summary>
        /// <remarks>Action method must not be cached, when permissions are changed.</remarks>
        /// <returns>
        ///     <see cref="ToolDomain4InternalDomains">ToolDomain4InternalDomains</see> with internal host domains of the
        ///     domains.
        /// </returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetInternalDomains), PermissionClass, Permission = PermissionView)]
        [Route("internaldomains")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see internal domains [Perm_ServerAdmin:View]")]
        public async Task<ToolDomain4InternalDomains> GetInternalDomains()
        {
            // A null result skips Protect, as in the other GET actions.
            ToolDomain4InternalDomains result = await _internalDomainsService.Get();
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region SetInternalDomains

        /// <summary>
        ///     Update domains with internal host domains.
        /// </summary>
        /// <param name="domain">
        ///     <see cref="ToolDomain4InternalDomains">ToolDomain4InternalDomains</see> with internal host domains of the
        ///     domains.
        /// </param>
        /// <returns>
        ///     <see cref="ToolDomain4InternalDomains">ToolDomain4InternalDomains</see> with updated internal host domains of
        ///     the domains.
        /// </returns>
        [WCActionAuthorize(nameof(SetInternalDomains), PermissionClass, Permission = PermissionEdit)]
        [Route("internaldomains")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to set internal domains [Perm_ServerAdmin:Edit]")]
        public async Task<ToolDomain4InternalDomains> SetInternalDomains(
            [FromBody] ToolDomain4InternalDomains domain)
        {
            // The response is the service's updated object, protected before it is returned.
            ToolDomain4InternalDomains result = await _internalDomainsService.Set(domain);
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion
    }
}
