/*
 * Serves the per-tenant server configuration endpoints: reading who holds the configuration lock,
 * taking and releasing that lock, and downloading or uploading the server's main configuration.
 * Every action first resolves the caller with the current-user service and then loads the server
 * whose configuration identifier equals the caller's tenant id. Lock and unlock write a partial
 * server object through the generic update service, and the tenant maintenance service checks the
 * lock from inside the load callback. Download and upload hand the resolved server and web client
 * settings to the same maintenance service. Each action that completes writes a general change-log
 * entry.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using FluentValidation;

using GRPCF = global::MelvoRa.Gemini;
using ObjAccess.Poco;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Extensions.FluentValidator;
using MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MelvoRa.Msx.Frontend.Serializing;
using WebClient.Filters;
using WebClient.Filters.Auth;

using ChangeLogService = MelvoRa.Msx.Frontend.Webclient.Changelogs.IChangeLogService;

namespace WebClient.Controllers.Tenant
{
    /// <summary>
    /// Configuration management of a complete MSX server.
    /// </summary>
    [WCAuthorizeServerOnly]
    [RoutePrefix("api/tellavel/tenant/server")]
    public class ServerConfigurationController : ApiController
    {
        #region private fields
        /// <summary>
        /// Permission class and levels checked by the action attributes; view guards the read
        /// actions and edit guards lock, unlock and upload.
        /// </summary>
        private const string PermissionClass = "Perm_ConfigData";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";

        /// <summary>
        /// Tag that groups every action of this controller under one heading in the Swagger
        /// document.
        /// </summary>
        private const string SwaggerDisplayName = "Multi tenant - Server";

        private readonly ICurrentUserService _currentUserService;
        private readonly WebClientConfiguration _webClientConfiguration;
        /// <summary>
        /// Generic update service that writes the partial lock object onto a stored server and
        /// exposes load hooks through its parameter callback.
        /// </summary>
        private readonly IControllerServices<TNT.Poco.ServerForConfigLocking, TNT.Server> _serverForConfigLockingService;
        private readonly ITenantMaintenanceServices _tenantMaintenanceServices;
        private readonly ITransactionFactory _transactionFactory;
        private readonly ChangeLogService _changeLogService;
        private readonly IDataProtector _dataProtector;
        private readonly ITenantDependencyManager _dependencyManagerTnt;
        private readonly IServerConfigurationValidator _validator;
        #endregion private fields

        #region public constructors

        public ServerConfigurationController(
            ICurrentUserService currentUserService,
            Microsoft.Extensions.Options.IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            IControllerServices<TNT.Poco.ServerForConfigLocking, TNT.Server> serverForConfigLockingService,
            ITenantMaintenanceServices tenantMaintenanceServices,
            ITransactionFactory transactionFactory,
            ChangeLogService changeLogService,
            IDataProtector dataProtector,
            ITenantDependencyManager dependencyManagerTnt,
            IServerConfigurationValidator validator)
        {
            _currentUserService = currentUserService;
            // Only the value current at construction is kept, so a settings change takes effect
            // only for controller instances created after it.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _serverForConfigLockingService = serverForConfigLockingService;
            _tenantMaintenanceServices = tenantMaintenanceServices;
            _transactionFactory = transactionFactory;
            _changeLogService = changeLogService;
            _dataProtector = dataProtector;
            _dependencyManagerTnt = dependencyManagerTnt;
            _validator = validator;
        }
        #endregion public constructors

        #region public methods

        /// <summary>
        /// Check for configuration lock.
        /// </summary>
        /// <returns> The directory entry of the user holding the lock, or null if the configuration is
        /// not locked. </returns>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(LockedBy), PermissionClass, Permission = PermissionView)]
        [Route("config/locked_by")]
        [HttpGet]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to check for configuration lock of server [" + PermissionClass + ":" + PermissionView + "]")]
        public DirectoryItem LockedBy()
        {
            var currentUser = _currentUserService.GetCurrentUser();
            ObjAccess.DirectoryUser item = null;
            // The tenant id of the caller is used as the configuration identifier, so each tenant
            // reaches exactly the server whose configuration carries that identifier.
            var server = GetServerByConfigIdentifier(currentUser.TenantId);
            var serverConfigInfo = new ServerConfigInfo(server, _webClientConfiguration);

            // The maintenance service decides the lock holder from the caller and the server
            // settings; a null result means no lock is held.
            item = _tenantMaintenanceServices.LockedBy(currentUser, serverConfigInfo);
            // When no lock is held, the action returns the default value, which the summary
            // describes as null.
            if (item == null)
                return default;
            DirectoryItem transfer = new();
            // The transfer object is filled from the directory user first, and only then protected
            // with the data protector, so the protection acts on the filled values.
            transfer.Fill(item, true);
            transfer.Protect(_dataProtector);
            return transfer;
        }

        /// <summary>
        /// Lock configuration.
        /// </summary>
        /// <param name="steal">If true, a lock can be stolen.</param>
        [WCActionAuthorize(nameof(LockConfiguration), PermissionClass, Permission = PermissionEdit)]
        [Route("config/lock")]
        [HttpPost]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to lock configuration of server [Perm_Config:Edit]")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        public void LockConfiguration(bool steal = false)
        {
            var currentUser = _currentUserService.GetCurrentUser();
            var server = GetServerByConfigIdentifier(currentUser.TenantId);
            // Partial object carrying only the configuration id and the caller's lock identifier;
            // both levels ignore a missing last modification date, so the update does not depend
            // on one.
            TNT.Poco.ServerForConfigLocking source = new()
            {
                IgnoreMissingLastModDate = true,
                Config = new TNT.Poco.Config
                {
                    ID = server.Config.ID,
                    LockedBy = currentUser.LockIdentifier,
                    IgnoreMissingLastModDate = true
                }
            };
            // Set only inside the referenced-objects callback; it stays null if the update never
            // reaches that step, and it is then passed to the grant call below.
            ServerSecurityContextIdentifier sci = null;

            _serverForConfigLockingService.UpdateSingle(
                server.ObjectID,
                source,
                parameters =>
                {
                    // Object-level access for this update accepts every server, so only the action
                    // attribute limits who may lock.
                    parameters.AlwaysAllowAccess = (TNT.Server s) => true;
                    // The lock check runs on the server object handed to this callback rather than
                    // the one read earlier; it receives the steal flag, and the response
                    // documentation lists a precondition failure when someone else holds the lock.
                    parameters.AfterLoad = (TNT.Server s) =>
                    { 
                        ServerConfigInfo serverConfigInfo = new(s, _webClientConfiguration);
                        _tenantMaintenanceServices.CheckLockConfiguration(currentUser, serverConfigInfo, steal);
                    };
                    // Builds the security context from the server once its referenced objects are
                    // available, for use after the update returns.
                    parameters.AfterReferencedObjects = (TNT.Server s) => sci = new(s);
                    // Bulk loader whose dependency map for the server schema comes from the tenant
                    // dependency manager.
                    parameters.Bulk = new BulkLoaderDatabase
                    {
                        Dependencies = {
                            [TNT.Server.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.Server>()
                        }
                    };
                });

            // Rights are granted only after the update call returns, using the context captured in
            // the callback.
            _tenantMaintenanceServices.GrantUser(sci, currentUser);

            // The change log is written last, so an exception from the check or the update leaves
            // no lock entry.
            _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Lock, "Configuration was locked");
        }

        /// <summary>
        /// Unlock configuration.
        /// </summary>
        [WCActionAuthorize(nameof(UnlockConfiguration), PermissionClass, Permission = PermissionEdit)]
        [Route("config/unlock")]
        [HttpPost]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to unlock configuration of server [Perm_Config:Edit]")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        public void UnlockConfiguration()
        {
            var currentUser = _currentUserService.GetCurrentUser();
            var server = GetServerByConfigIdentifier(currentUser.TenantId);
            // An empty lock holder written through the same update path releases the lock.
            TNT.Poco.ServerForConfigLocking source = new()
            {
                IgnoreMissingLastModDate = true,
                Config = new TNT.Poco.Config
                {
                    ID = server.Config.ID,
                    LockedBy = string.Empty,
                    IgnoreMissingLastModDate = true
                }
            };

            _serverForConfigLockingService.UpdateSingle(
                server.ObjectID,
                source,
                parameters =>
                {
                    parameters.AlwaysAllowAccess = (TNT.Server s) => true;
                    parameters.AfterLoad = (TNT.Server s) =>
                    {
                        ServerConfigInfo serverConfigInfo = new(s, _webClientConfiguration);
                        // The unlock check is given only the server settings, not the caller; the
                        // response documentation lists a precondition failure when someone else
                        // holds the lock.
                        _tenantMaintenanceServices.CheckUnlockConfiguration(serverConfigInfo);
                    };
                    parameters.Bulk = new BulkLoaderDatabase
                    {
                        Dependencies = {
                            [TNT.Server.ClassSchema] = _dependencyManagerTnt.ForSchema<TNT.Server>()
                        }
                    };
                });


            // Logged only after the update returns without an exception.
            _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Unlock, "Configuration was unlocked");
        }

        /// <summary>
        /// Get the main configuration of the server in MSXDat format.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(DownloadConfiguration), PermissionClass, Permission = PermissionView)]
        [Route("config")]
        [HttpGet]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download configuration of server [Perm_Config:View]")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        public HttpResponseMessage DownloadConfiguration()
        {
            var currentUser = _currentUserService.GetCurrentUser();
            var server = GetServerByConfigIdentifier(currentUser.TenantId);
            var serverConfigInfo = new ServerConfigInfo(server, _webClientConfiguration);

            // The maintenance service builds the whole HTTP response, and this action returns it
            // unchanged.
            var downloadReq = _tenantMaintenanceServices.DownloadConfiguration(serverConfigInfo);
            // The download is logged before the response is returned to the client.
            _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Download, "Configuration was downloaded");

            return downloadReq;
        }

        /// <summary>
        /// Upload the main configuration of the server in MSXDat format.
        /// </summary>
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [WCActionAuthorize(nameof(UploadConfiguration), PermissionClass, Permission = PermissionEdit)]
        [Route("config")]
        [HttpPut]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to upload configuration of server [Perm_Config:Edit]")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
        public void UploadConfiguration([FromBody] RequestWithByteArray req)
        {
            var currentUser = _currentUserService.GetCurrentUser();
            var server = GetServerByConfigIdentifier(currentUser.TenantId);
            (var context, var configData) = req.GetConfigContext(TC.Root.ConfigType.Server);
            // Validation runs before anything is sent to the server; with failures set to throw,
            // an invalid upload stops here and no change-log entry is written.
            _validator.Validate(context, options =>
            {
                options.ThrowOnFailures();
                // Rules outside any rule set are included together with the rule sets chosen for
                // server configurations.
                options.IncludeRulesNotInRuleSet();
                options.IncludeRuleSetsForServerConfig();
            });
            var serverConfigInfo = new ServerConfigInfo(server, _webClientConfiguration);

            // Changed data derived from the validated context takes precedence; when it is null,
            // the raw configuration data from the request is uploaded.
            _tenantMaintenanceServices.UploadConfiguration(serverConfigInfo, req.GetChangedData(context) ?? configData);
            _changeLogService.AddGeneralChange(ObjAccess.Root.ChangeType.Upload, "Configuration was uploaded");
        }
        #endregion public methods

        #region private methods
        /// <summary>
        /// Loads the server whose configuration has the given identifier.
        /// </summary>
        private TNT.Server GetServerByConfigIdentifier(string identifier)
        {
            // The read-only tenant context is disposed when the method returns, after the server
            // has been read from the result.
            using var readonlyContext = _transactionFactory.CreateReadonlyContextTNT();

            // Selector with a single equality filter on the configuration identifier.
            GRPCF.SellenorDBSelector selector = new(true);
            selector.AddNode(GRPCF.SellenorDBFilter.F(TNT.Config.MemberSchema.Identifier, identifier, GRPCF.SellenorDBFilter.Compare.EQ));

            // Loads the server configuration matching the filter and returns the server it refers
            // to.
            return readonlyContext.Context.GetSingleInstance<TNT.ServerConfig>(selector).Server;
        }
        #endregion private methods
    }
}
