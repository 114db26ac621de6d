using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;

using Swashbuckle.Swagger.Annotations;

using TNT.Poco;
using Tenant = TNT.Tenant;
using User = MelvoRa.Msx.Frontend.Webclient.Authentication.User;
using TNT;

namespace WebClient.Controllers.Tenant
{
    /// <summary>
    /// Handles the API methods for the tenant related functionality
    /// </summary>
    [Filters.Auth.WCAuthorizeTenantOnly]
    [RoutePrefix("api/tellavel/tenant/tenant")]
    public class TenantConfigurationController : ApiController
    {
        /// <summary>
        /// All services are injected by the container; the methods read tenant and user data
        /// through them on each call and keep nothing in fields.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;
        private readonly IMimeTypeResolver _mimeTypeResolver;
        private readonly ITenantReaderService _tenantService;
        private readonly IChangeLogService _changeLogService;
        private readonly ConfigController _configController;
        private readonly ICurrentTenantService _currentTenantService;
        private readonly IDataProtector _dataProtector;

        #region swagger metadata -------------------------------------------------------------

        /// <summary>
        /// Tag used in SwaggerOperation so these actions are grouped together in the generated API
        /// docs.
        /// </summary>
        private const string SwaggerDisplayName = "Multi tenant - Tenant";
        /// <summary>
        /// View, Edit and Deploy are checked against this class by WCActionAuthorize; the 403 texts
        /// repeat the same names, so rename both together.
        /// </summary>
        private const string PermissionClass = "Perm_ConfigData";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";
        private const string PermissionDeploy = "Deploy";
        #endregion

        #region constructor ------------------------------------------------------------------

        /// <summary>
        /// Initializes the internal fields of the class.
        /// </summary>
        public TenantConfigurationController(
            ICurrentUserService currentUserService,
            IMimeTypeResolver mimeTypeResolver,
            ITenantReaderService tenantService,
            IChangeLogService changeLogService,
            ConfigController configController,
            ICurrentTenantService currentTenantService,
            IDataProtector dataProtector)
        {            
            _currentUserService = currentUserService;
            _mimeTypeResolver = mimeTypeResolver;
            _tenantService = tenantService;
            _changeLogService = changeLogService;
            _configController = configController;
            _currentTenantService = currentTenantService;
            _dataProtector = dataProtector;
        }
        #endregion

        /// <summary>
        /// Returns the Tenant for the current user.<br/>
        /// This means, the returned object is dependant on the <b>currently logged in user</b>.<br/>
        /// It requires at least read access to the tenant information,
        /// thus at least one of the following roles: TNT-TenantAdministrator, TNT-TenantUser
        /// </summary>
        [Filters.CacheConfigLoad]
        [Route("my")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        public TNT.Poco.Tenant GetMyTenant()
        {
            // The tenant comes from the current-tenant service, not from a request parameter, so a
            // caller can only ever get their own tenant.
            var tenant = _currentTenantService.GetTenant();
            var model = new TenantForMe();
            // Fill copies the tenant into the response model first, and Protect runs after it, so
            // every copied field passes through the data protector.
            model.Fill(tenant, true);
            // The model was created just above, so it is never null here and the null check
            // changes nothing.
            model?.Protect(_dataProtector);
            return model;
        }

        /// <summary>
        /// Checks whether MSX contains a healthcheck request.<br/>
        /// This means, the returned object is dependant on the <b>currently logged in user</b>.<br/>        
        /// </summary>
        [Filters.CacheConfigLoad]
        [Route("healthcheck")]
        [HttpGet]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        public string RequestHealthCheck()
        {
            // The tenant is looked up from the logged-in user's TenantId, so each tenant only
            // reaches its own "-lic" entry.
            var user = _currentUserService.GetCurrentUser();
            TNT.Tenant tenant = _tenantService.GetTenant(user.TenantId, true);
                                   
            // The "-lic" suffix picks the license entry of this tenant's configuration store. The
            // using block disposes the ConfigData before the fallback return below.
            using (ConfigData data = ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), tenant.DisplayName, tenant.Identifier, "-lic"))
            {
                string licenseData;
                // When the entry is missing or fails to load, the error text is discarded and
                // control falls through to the null case instead of throwing.
                if(data.Exists(false) && data.Load(out licenseData, false, SellenorDuration.Zero, out _))
                {
                    return ResponseHelper.CreateHealthCheckRequestLink(licenseData);
                }
            }
            // A link is built with null data, so the caller always gets a string, even when no
            // license data exists.
            return ResponseHelper.CreateHealthCheckRequestLink(null);
        }

        /// <summary>
        /// Returns the DirectoryInfo of the currently locked session (tenant-config),
        /// if the user has sufficient rights to read the information.\n
        /// If the tenant is not locked, null is returned.
        /// </summary>
        /// <response code="403">Not allowed to check for configuration lock of tenant [Perm_ConfigData:View]</response>
        [Filters.CacheConfigLoad]
        [Filters.Auth.WCActionAuthorize("LockedBy", PermissionClass, Permission = PermissionView)]
        [Route("config/locked_by")]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to check for configuration lock of tenant [Perm_ConfigData:View]")]
        [HttpGet]
        public ObjAccess.Poco.DirectoryItem LockedBy()
        {
            // Returns null when the configuration is not locked. The null-conditional call skips
            // Protect in that case and null is sent back as-is.
            var directoryItem = _configController.LockedBy();
            directoryItem?.Protect(_dataProtector);
            return directoryItem;
        }

        /// <summary>
        /// Locks the tenant's configuration (default)
        /// </summary>
        /// <param name="steal">Set to <c>true</c> in order to lock the current 
        /// configuration, even if it is already locked by another user.
        /// This is dangerous because the other user's configuration changes might not be saved!</param>
        ///
        /// <remarks>
        /// Use this controller method to acquire a configuration lock
        /// in order to change a tenant's configuration
        /// 
        /// The returned PersonEntry is taken from the .lock file, that is written to the configuration's folder.
        /// This is the same format as the Manager includes in the Datagram response to display a working session.
        /// This means, if you try to enter the service yourself, or someone enters the service while you are working,
        /// he/she will see your name and time in the service action box. 
        /// </remarks>
        ///
        /// <response code="403">Not allowed to lock configuration of tenant [Perm_ConfigData:Edit]</response>
        /// <response code="412">Configuration is locked by someone else</response>
        [Filters.Auth.WCActionAuthorize("LockConfiguration", PermissionClass, Permission = PermissionEdit)]
        [Route("config/lock")]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to lock configuration of tenant [Perm_ConfigData:Edit]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        [HttpPost]
        public void LockConfiguration(bool steal = false)
        {
            // When steal is true, the call can take over a lock that another user holds.
            _configController.LockConfiguration(steal);
        }

        /// <summary>
        /// Unlocks the tenant's configuration
        /// </summary>
        /// <response code="403">Not allowed to unlock configuration of tenant [Perm_ConfigData:Edit]</response>
        /// <response code="412">Configuration is locked by someone else</response>
        [Filters.Auth.WCActionAuthorize("UnlockConfiguration", PermissionClass, Permission = PermissionEdit)]
        [Route("config/unlock")]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to unlock configuration of tenant [Perm_ConfigData:Edit]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        [HttpPost]
        public void UnlockConfiguration()
        {
            _configController.UnlockConfiguration();
        }

        /// <summary>
        /// Downloads the DAP configuration of the specified tenant.        
        /// </summary>
        /// <response code="403">Not allowed to download configuration of tenant [Perm_ConfigData:View]</response>
        /// <response code="404">Configuration of tenant was not found</response>
        /// <response code="412">Configuration is locked by someone else</response>
        /// <returns>Returns the DAP configuration as byte array</returns>
        [Filters.CacheConfigLoad]
        [Filters.Auth.WCActionAuthorize("DownloadConfiguration", PermissionClass, Permission = PermissionView)]
        [Route("config")]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download configuration of tenant [Perm_ConfigData:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Configuration of tenant was not found")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        [HttpGet]
        public HttpResponseMessage DownloadConfiguration()
        {
            return _configController.DownloadConfiguration();
        }

        /// <summary>
        /// Uploads a new configuration for the tenant.
        /// </summary>
        /// <param name="req">configuration data as base64 encoded string</param>
        /// <response code="403">Not allowed to upload configuration of tenant [Perm_ConfigData:Edit]</response>
        /// <response code="412">Configuration is locked by someone else</response>
        [Obsolete("Deprecated since Version 20.3: Use 'PUT /tellavel/config' instead!")]
        [Filters.Auth.WCActionAuthorize("UploadConfiguration", PermissionClass, Permission = PermissionEdit)]
        [Route("config")]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to upload configuration of tenant [Perm_ConfigData:Edit]")]
        [SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        [HttpPut]
        public void UploadConfiguration([FromBody] RequestWithByteArray req)
        {
            // Marked obsolete, but it still runs. The true flag is passed on to
            // ConfigController.UploadConfiguration unchanged.
            _configController.UploadConfiguration(req, true);
        }

        /// <summary>
        /// Downloads the directory content in LDIF format
        /// </summary>
        /// <response code="403">Not allowed to download LDIF of tenant [Perm_ConfigData:View]</response>
        /// <response code="404">Tenant to download LDIF of was not found</response>
        /// <response code="404">LDIF of tenant was not found</response>
        [Filters.CacheConfigLoad]
        [Filters.Auth.WCActionAuthorize("DownloadLdif", PermissionClass, Permission = PermissionView)]
        [Route("ldif")]
        [SwaggerOperation(null, Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download LDIF of tenant [Perm_ConfigData:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Tenant to download LDIF of was not found")]
        [SwaggerResponse(HttpStatusCode.NotFound, "LDIF of tenant was not found")]
        [HttpGet]
        public HttpResponseMessage DownloadLdif()
        {
            // As in RequestHealthCheck, the tenant comes only from the current user, so no caller
            // can export another tenant's directory.
            User user = _currentUserService.GetCurrentUser();
            TNT.Tenant tenant = _tenantService.GetTenant(user.TenantId, true);

            // The "-ldif" suffix picks the directory export entry of the tenant's store; the
            // ConfigData is disposed when the block ends.
            using (ConfigData data = ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), tenant.DisplayName, tenant.Identifier, "-ldif"))
            {
                // A missing entry becomes a 404, while an entry that exists but fails to load
                // becomes a server error below.
                if (!data.Exists(false))
                {
                    throw new ExceptionNotFound($"LDIF of tenant '{tenant.DisplayName}' was not found.");
                }

                string document;
                string error;
                if (!data.Load(out document, false, SellenorDuration.Zero, out error))
                {
                    throw new ExceptionServerError("Could not download LDIF data: " + error);
                }                

                // The export is logged only after a successful load, so failed downloads leave no
                // change-log entry.
                _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Download, "LDIF was downloaded");

                // The stored text is encoded as UTF-8 bytes and sent as an attachment named
                // "directory.ldf".
                var response = Encoding.UTF8.GetBytes(document);
                return ResponseHelper.RespondBinaryData(response, "directory.ldf", _mimeTypeResolver, ContentDisposition.Attachment);
            }
        }

        /// <summary>
        /// Helper for other code in the assembly: wraps the tenant in a TenantConfigInfo and
        /// forwards it to the maintenance service.
        /// </summary>
        internal static ConfigData GetConfigurationAccess(TNT.Tenant tenant,ITenantMaintenanceServices tenantMaintenanceServices)
        {            
            return tenantMaintenanceServices.GetConfigurationAccess(new TenantConfigInfo(tenant), false);
        }
    }
}
