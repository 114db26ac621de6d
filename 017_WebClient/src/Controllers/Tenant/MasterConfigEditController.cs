/*
 * Provides the lock, unlock, download and upload operations for editing a master configuration. It
 * shares MasterConfigController's route prefix but has its own class-level filter and uses the
 * Perm_ConfigData permission class. Every action forwards to the master-config service, and
 * LockedBy also protects the returned directory item before returning it. The Swagger entries for
 * lock, unlock, download and upload all declare 412 Precondition Failed for when someone else
 * holds the lock.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using WebClient.Filters.Auth;
using WebClient.Filters;
using Swashbuckle.Swagger.Annotations;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Administration;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ObjAccess.Poco;
using MelvoRa.Gemini.Poco;

namespace WebClient.Controllers.Tenant
{
    /// <summary>
    /// This class-level filter covers all actions here and differs from the master-only filter on
    /// MasterConfigController.
    /// </summary>
    [WCAuthorizeMasterConfigOnly]
    [RoutePrefix("api/tellavel/tenant/masterconfig")]
    public class MasterConfigEditController : ApiController
    {
        #region PermissionStrings
        private const string SwaggerDisplayName = "Multi tenant - Master Config";
        /// <summary>
        /// This is a different permission class from MasterConfigController's, so rights to edit
        /// config data are checked separately from rights to manage master configs.
        /// </summary>
        private const string PermissionClass = "Perm_ConfigData";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";
        #endregion

        private readonly IMasterConfigsService _masterConfigsService;
        private readonly IDataProtector _dataProtector;

        public MasterConfigEditController(
            IMasterConfigsService masterConfigsService,
            IDataProtector dataProtector)
        {
            _masterConfigsService = masterConfigsService;
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(LockedBy), PermissionClass, Permission = PermissionView)]
        [Route("config/locked_by")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to check for lock of master configuration [" + PermissionClass + ":" + PermissionView + "]")]
        public DirectoryItem LockedBy()
        {
            // The result may be null, in which case the null-conditional Protect call is skipped
            // and null is returned as is.
            var lockedBy = _masterConfigsService.LockedBy();
            lockedBy?.Protect(_dataProtector);
            return lockedBy;
        }

        /// <summary>
        /// steal defaults to false, and the value is forwarded unchanged so the service decides how
        /// an existing lock is treated.
        /// </summary>
        [WCActionAuthorize(nameof(LockMasterConfiguration), PermissionClass, Permission = PermissionEdit)]
        [Route("lock")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to lock master configuration [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master configuration to lock was not found")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Master configuration is locked by someone else")]
        public void LockMasterConfiguration(bool steal = false) => _masterConfigsService.LockMasterConfiguration(steal);

        [WCActionAuthorize("UnlockMasterConfiguration", PermissionClass, Permission = PermissionEdit)]
        [Route("unlock")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to unlock master configuration [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master configuration to unlock of was not found")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Master configuration is locked by someone else")]
        public void UnlockConfiguration() => _masterConfigsService.UnlockConfiguration();

        /// <summary>
        /// The service's HttpResponseMessage is returned as is, so its status, headers and content
        /// are set entirely by the service.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(DownloadConfiguration), PermissionClass, Permission = PermissionView)]
        [Route("edit")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download configuration of tenant [Perm_Config:" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to download configuration of was not found")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master configuration was not found")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Master configuration is locked by someone else")]
        public HttpResponseMessage DownloadConfiguration() => _masterConfigsService.DownloadConfiguration();

        /// <summary>
        /// This PUT shares the "edit" route with the download GET, so only the verb separates them.
        /// force is read from the query string through FromUri and forwarded with the body.
        /// </summary>
        [WCActionAuthorize(nameof(UploadMasterConfiguration), PermissionClass, Permission = PermissionEdit)]
        [Route("edit")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to upload master configuration [Perm_Config:" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Master configuration to upload was not found")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Master configuration is locked by someone else")]
        public void UploadMasterConfiguration([FromBody] RequestWithByteArray req, [FromUri] bool force = false) => _masterConfigsService.UploadMasterConfiguration(req, force);
    }
}
