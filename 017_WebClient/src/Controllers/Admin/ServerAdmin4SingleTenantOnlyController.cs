using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using OBDALIA.Poco;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin
{
    /// <summary>
    ///     API controller for server administration with single-tenant setup only.
    /// </summary>
    [WCAuthorizeSingleTenantOnly]
    [RoutePrefix("api/tellavel/serveradmin")]
    public class ServerAdmin4SingleTenantOnlyController : ApiController
    {
        #region Private Fields

        // ReSharper disable once InconsistentNaming
        private const string SwaggerDisplayName = "Server Administration";

        /// <summary>
        /// The permission class and the three permission names below are checked by
        /// WCActionAuthorize. The Forbidden descriptions repeat them as "Perm_ServerAdmin:Name", so
        /// renaming one here means changing those strings by hand as well.
        /// </summary>
        private const string PermissionClass = "Perm_ServerAdmin";

        /// <summary>
        /// Covers the read-only actions: event log level, updater status, the mailbox list and the
        /// scan report.
        /// </summary>
        private const string PermissionView = "View";

        /// <summary>
        /// Required by every action that changes stored settings, namely the event log level and
        /// the updater status.
        /// </summary>
        private const string PermissionEdit = "Edit";

        /// <summary>
        /// Required by the actions that trigger work or replace files: the health-check link, the
        /// license uploads and the store scan. The health check is a GET that still needs this
        /// permission, so the HTTP verb does not tell which permission applies.
        /// </summary>
        private const string PermissionStartTasks = "StartTasks";

        /// <summary>
        /// Applied to every POCO result before it is returned, so the client receives protected
        /// values instead of the service's raw ones. Actions that return an HttpResponseMessage
        /// pass the service's response through without it.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        private readonly IEventlogLevelService _eventlogLevelService;

        private readonly IInformationStoreService _informationStoreService;

        private readonly IUpdaterStatusService _updaterStatusService;

        private readonly IHealthCheckService _healthCheckService;

        private readonly IUploadService _uploadService;

        #endregion

        #region Constructor

        /// <summary>
        ///     Constructor for dependency injection (Autofac).
        /// </summary>
        /// <param name="eventlogLevelService"></param>
        /// <param name="informationStoreService"></param>
        /// <param name="updaterStatusService"></param>
        /// <param name="healthCheckService"></param>
        /// <param name="uploadService"></param>
        /// <param name="dataProtector"></param>
        public ServerAdmin4SingleTenantOnlyController(IDataProtector dataProtector,
                                                       IEventlogLevelService eventlogLevelService, IInformationStoreService informationStoreService, IUpdaterStatusService updaterStatusService,
                                                       IHealthCheckService healthCheckService, IUploadService uploadService)
        {
            // Autofac matches constructor parameters by type, so the order of parameters and the
            // order of assignments need not match.
            _dataProtector = dataProtector;
            _eventlogLevelService = eventlogLevelService;
            _healthCheckService = healthCheckService;
            _uploadService = uploadService;
            _informationStoreService = informationStoreService;
            _updaterStatusService = updaterStatusService;
        }

        #endregion

        #region GetEventlogLevel

        /// <summary>
        ///     Get all servers with the eventlog level.
        /// </summary>
        /// <returns>
        ///     List of <see cref="ToolServer4Eventlog">ToolServer4Eventlog</see> with the eventlog level  for each server.
        /// </returns>
        [WCActionAuthorize(nameof(GetEventlogLevel), PermissionClass, Permission = PermissionView)]
        [Route("eventloglevel")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see event log level [Perm_ServerAdmin:View]")]
        public async Task<SellenorList<ToolServer4Eventlog>> GetEventlogLevel()
        {
            // The service may return null. The null-conditional then skips Protect, and the action
            // returns null instead of throwing.
            SellenorList<ToolServer4Eventlog> result = await _eventlogLevelService.Get();
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region SetEventlogLevel

        /// <summary>
        ///     Update servers with the eventlog level.
        /// </summary>
        /// <param name="servers">
        ///     <see cref="ToolServer4Eventlog">ToolServer4Eventlog</see> list with the eventlog level for each
        ///     server. Property <see cref="PocoEntity.Id">ToolServer4Eventlog.Id</see> is to identify the server.
        /// </param>
        /// <returns>
        ///     List of <see cref="ToolServer4Eventlog">ToolServer4Eventlog</see> with the updated eventlog level for each
        ///     server.
        /// </returns>
        [WCActionAuthorize(nameof(SetEventlogLevel), PermissionClass, Permission = PermissionEdit)]
        [Route("eventloglevel")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update event log level [Perm_ServerAdmin:Edit]")]
        public async Task<SellenorList<ToolServer4Eventlog>> SetEventlogLevel([FromBody] List<ToolServer4Eventlog> servers)
        {
            // The list is forwarded as received, and each entry's Id selects the server. The
            // result is what the service reports after the update, protected the same way as the
            // GET result.
            SellenorList<ToolServer4Eventlog> result = await _eventlogLevelService.Set(servers);
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region RequestHealthCheck

        /// <summary>
        ///     Request creation of a health check URL to link from outside the application to do a health check.
        /// </summary>
        /// <returns>New health check URL.</returns>
        [WCActionAuthorize(nameof(RequestHealthCheck), PermissionClass, Permission = PermissionStartTasks)]
        [Route("healthcheck")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(
            HttpStatusCode.Forbidden, "Not allowed to create health check link [Perm_ServerAdmin:StartTasks]")]
        public async Task<string> RequestHealthCheck()
        {
            // This GET creates a new URL on each call, which is why it needs StartTasks and not
            // View.
            return await _healthCheckService.Request();
        }

        #endregion

        #region UploadLicense

        /// <summary>
        ///     Uploads the license file.
        /// </summary>
        /// <remarks>
        ///     For applications to work, the license file is mandatory. Not only during installation but also for the applications
        ///     later.
        /// </remarks>
        /// <param name="data">License data.</param>
        /// <returns>Task</returns>
        [WCActionAuthorize(nameof(UploadLicense), PermissionClass, Permission = PermissionStartTasks)]
        [Route("license")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(
            HttpStatusCode.Forbidden, "Not allowed to upload license [Perm_ServerAdmin:StartTasks]")]
        public async Task UploadLicense([FromBody] RequestWithByteArray data)
        {
            // A missing body gives a null data object. The null-conditional then forwards null
            // instead of throwing here, which leaves that case to the service.
            await _uploadService.License(data?.Data);
        }

        #endregion

        #region UploadSpecialLicense

        /// <summary>
        ///     Uploads the special license file.
        /// </summary>
        /// <remarks>
        ///     For applications to work, the license file is mandatory. Not only during installation but also for the applications
        ///     later.
        /// </remarks>
        /// <param name="data">Special License data.</param>
        /// <returns>Task</returns>
        [WCActionAuthorize(nameof(UploadSpecialLicense), PermissionClass, Permission = PermissionStartTasks)]
        [Route("license/special")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(
            HttpStatusCode.Forbidden, "Not allowed to upload special license [Perm_ServerAdmin:StartTasks]")]
        public async Task UploadSpecialLicense([FromBody] RequestWithByteArray data)
        {
            // Null handling matches the main license upload; only the service method differs.
            await _uploadService.SpecialLicense(data?.Data);
        }

        #endregion

        #region UploadAdditionalLicense

        /// <summary>
        ///     Uploads the additional license file.
        /// </summary>
        /// <remarks>
        ///     For applications to work, the license file is mandatory. Not only during installation but also for the applications
        ///     later.
        /// </remarks>
        /// <param name="data">Additional License data.</param>
        /// <returns>Task</returns>
        [WCActionAuthorize(nameof(UploadAdditionalLicense), PermissionClass, Permission = PermissionStartTasks)]
        [Route("license/additional")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(
            HttpStatusCode.Forbidden, "Not allowed to upload additional license [Perm_ServerAdmin:StartTasks]")]
        public async Task UploadAdditionalLicense([FromBody] RequestWithByteArray data)
        {
            // Null handling matches the main license upload.
            await _uploadService.AdditionalLicense(data?.Data);
        }

        #endregion

        #region GetUpdaterStatus

        /// <summary>
        ///     Get all configured updaters.
        /// </summary>
        /// <returns>
        ///     List of <see cref="ExternalProgram4UpdaterStatus">ExternalProgram4UpdaterStatus</see> with all updaters.
        /// </returns>
        [WCActionAuthorize(nameof(GetUpdaterStatus), PermissionClass, Permission = PermissionView)]
        [Route("engine/update/status")]
        [Route("updaterstatus")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see updater status [Perm_ServerAdmin:View]")]
        public async Task<SellenorList<ExternalProgram4UpdaterStatus>> GetUpdaterStatus()
        {
            // Both "engine/update/status" and "updaterstatus" reach this action, so both paths
            // share the View permission.
            SellenorList<ExternalProgram4UpdaterStatus> result = await _updaterStatusService.GetAll();
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region GetUpdaterStatusByEp

        /// <summary>
        ///     Get configured updater by external program ID.
        /// </summary>
        /// <param name="id">External program (updater) ID</param>
        /// <returns>
        ///     <see cref="ExternalProgram4UpdaterStatus">ExternalProgram4UpdaterStatus</see> with updater.
        /// </returns>
        [WCActionAuthorize("GetUpdaterStatusByEP", PermissionClass, Permission = PermissionView)]
        [Route("engine/update/status/{id:long}")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see updater status [Perm_ServerAdmin:View]")]
        public async Task<ExternalProgram4UpdaterStatus> GetUpdaterStatusByEp(long id)
        {
            // The action name in the attribute is a string literal, not nameof. Renaming this
            // method therefore does not change the name the permission check sees.
            ExternalProgram4UpdaterStatus result = await _updaterStatusService.GetByEp(id);
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region SetUpdaterStatus

        /// <summary>
        ///     Update configured updaters with enabled status.
        /// </summary>
        /// <param name="engines">
        ///     List of <see cref="ExternalProgram4UpdaterStatus">ExternalProgram4UpdaterStatus</see> with all updaters together
        ///     with new (enabled / disabled) status.
        ///     Properties  <see cref="ExternalProgram4UpdaterStatus.ExternalProgramId"/> together with <see cref="ExternalProgram4UpdaterStatus.ServerId"/> is to identify the updater.
        /// </param>
        /// <returns>
        ///     List of <see cref="ExternalProgram4UpdaterStatus">ExternalProgram4UpdaterStatus</see> with changed updaters only  updaters.
        /// </returns>
        [WCActionAuthorize(nameof(SetUpdaterStatus), PermissionClass, Permission = PermissionEdit)]
        [Route("engine/update/status")]
        [Route("updaterstatus")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(
            HttpStatusCode.Forbidden, "Not allowed to enable/disable updaters [Perm_ServerAdmin:Edit]")]
        public async Task<SellenorList<ExternalProgram4UpdaterStatus>> SetUpdaterStatus(
            [FromBody] IEnumerable<ExternalProgram4UpdaterStatus> engines)
        {
            // Two routes reach this action as well. The result holds only the updaters the service
            // changed, so it can be shorter than the input.
            SellenorList<ExternalProgram4UpdaterStatus> result = await _updaterStatusService.SetAll(engines);
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region SetUpdaterStatusByEp

        /// <summary>
        ///     Update configured updater by external program ID with enabled status.
        /// </summary>
        /// <param name="id">External program (updater) ID.</param>
        /// <param name="engine">
        ///     <see cref="ExternalProgram4UpdaterStatus">ExternalProgram4UpdaterStatus</see> with updater and
        ///     new status.
        ///     Property  <see cref="ExternalProgram4UpdaterStatus.ServerId"/> is to identify the server.
        /// </param>
        /// <returns>
        ///     <see cref="ExternalProgram4UpdaterStatus">ExternalProgram4UpdaterStatus</see> with changed updater.
        /// </returns>
        [WCActionAuthorize(nameof(SetUpdaterStatusByEp), PermissionClass, Permission = PermissionEdit)]
        [Route("engine/update/status/{id:long}")]
        [HttpPut]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to enable/disable updaters [Perm_ServerAdmin:Edit]")]
        public async Task<ExternalProgram4UpdaterStatus> SetUpdaterStatusByEp(long id,
            [FromBody] ExternalProgram4UpdaterStatus engine)
        {
            // The arguments are passed as (engine, id), the reverse of the route order. The id
            // from the URL identifies the external program, and engine.ServerId identifies the
            // server.
            ExternalProgram4UpdaterStatus result = await _updaterStatusService.SetByEp(engine, id);
            result?.Protect(_dataProtector);
            return result;
        }

        #endregion

        #region GetInformationStoreMailboxes

        /// <summary>
        ///     Gets mailbox list of the information stores on the (client access) server.
        /// </summary>
        /// <param name="server">Server to query information store. If not provided the application decides where</param>
        /// <returns>Json with information about the mail boxes</returns>
        [WCActionAuthorize(nameof(GetInformationStoreMailboxes), PermissionClass, Permission = PermissionView)]
        [Route("informationstore/list")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(
            HttpStatusCode.Forbidden, "Not allowed to list information store mail boxes [Perm_ServerAdmin:View]")]
        public async Task<System.Net.Http.HttpResponseMessage> GetInformationStoreMailboxes(
            string server = null)
        {
            // The service builds the whole HTTP response and it is returned unchanged, so no data
            // protection is applied here.
            return await _informationStoreService.GetMailboxes(server);
        }

        #endregion

        #region StartInformationStoreScan

        /// <summary>
        ///     Starting the scan/export process for the information store archiving.
        /// </summary>
        /// <remarks>The scan/export process will run indeterminately and in the background.</remarks>
        /// <param name="p">
        ///     Scan/export request parameters,
        ///     which will determine which Mailboxes will be scanned/exported,
        ///     from which to which date items will be scanned/exported
        ///     and other information concerning the scan/export request.
        /// </param>
        [WCActionAuthorize(nameof(StartInformationStoreScan), PermissionClass, Permission = PermissionStartTasks)]
        [Route("informationstore/scan")]
        [HttpPost]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            "Not allowed to start information store scan [Perm_ServerAdmin:StartTasks]")]
        public async Task StartInformationStoreScan([FromBody] RequestEwsRescan p)
        {
            // The arguments are positional and must follow StartScan's parameter order. Swapping
            // two parameters of the same type would still compile, so check the order whenever a
            // field is added.
            await _informationStoreService.StartScan(p.FromDate, p.ToDate, p.Mailboxes, p.SincePast,
                p.MaxRuntime, p.ScanConfiguration, p.Server, p.ItemScanExcludes, p.MailboxArchiveScanExcludes,
                p.MailboxScanExcludes, p.ScanMode, p.ScanType, p.UseDefaultSettings);
        }

        #endregion

        #region GetInformationStoreScanReport

        /// <summary>
        ///     Gets scan report of the information stores on the (client access) server.
        /// </summary>
        /// <param name="server">Server to query information store. If not provided the application decides where</param>
        /// <returns>
        ///     Html file serves to display the scan report. 
        /// </returns>
        [WCActionAuthorize(nameof(GetInformationStoreScanReport), PermissionClass, Permission = PermissionView)]
        [Route("informationstore/report")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] {SwaggerDisplayName})]
        [SwaggerResponse(
            HttpStatusCode.Forbidden,
            "Not allowed to see information store scan report [Perm_ServerAdmin:View]")]
        public async Task<System.Net.Http.HttpResponseMessage> GetInformationStoreScanReport(
            string server = null)
        {
            // Like the mailbox list, this is returned unchanged. The body is HTML built by the
            // service, not a protected POCO.
            return await _informationStoreService.GetScanReport(server);
        }

        #endregion
    }
}
