/*
 * Serves create, read, update and delete endpoints for DLP collect configurations, plus lookups of
 * the database connections and computation servers offered when a configuration is created.
 * Configuration operations delegate to the collect-config service, and any configuration returned
 * passes through Protect with the data protector before it goes out. Both lookup endpoints refuse
 * with Forbidden when the web client runs multi-tenant. The database connection list is limited to
 * connections the caller can view and excludes templates.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Servers;
using Microsoft.Extensions.Options;
using ObjAccess;
using static ObjAccess.Root;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using TC.Extensions;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;
using System.Linq;


namespace WebClient.Controllers.DLP
{
    /// <summary>
    /// This controller accepts every token type; access is restricted per action by the permission
    /// attributes. Every action, GetComputationServers included, carries such an attribute in
    /// addition to this class-level check.
    /// </summary>
    [WCAuthorizeByType(TokenType.All)]
    [RoutePrefix("api/tellavel/dlp/collect")]
    public class DlpCollectConfigController : ApiController
    {
        private const string OperationName = "DLP Collect Config";

        /// <summary>
        /// Permission class and names given to WCActionAuthorize; both lookup endpoints require
        /// Create rather than View.
        /// </summary>
        private const string PermissionClass = "Perm_DLPCollectConfig";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";
        private const string PermissionView = "View";

        private readonly IControllerServices<DBConnection, TC.DBConnection> _dbConnectionService;
        private readonly IDlpCollectConfigService _configService;
        private readonly IDataProtector _dataProtector;
        private readonly IValidServersService _validServersService;
        /// <summary>
        /// Holds the value of CurrentValue read once in the constructor, so changes the options
        /// monitor sees later do not reach an existing controller instance.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;

        public DlpCollectConfigController(
            IControllerServices<DBConnection, TC.DBConnection> dbConnectionService, 
            IDlpCollectConfigService configService,
            IDataProtector dataProtector,
            IValidServersService validServersService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            _dbConnectionService = dbConnectionService;
            _configService = configService;
            _dataProtector = dataProtector;
            _validServersService = validServersService;
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }

        [CacheConfigLoad]
        [WCActionAuthorize("CreateDlpCollectConfiguration", PermissionClass, Permission = PermissionCreate)]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create DLP collect configurations [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<DLPCollectConfig> CreateDlpCollectConfiguration(DLPCollectConfig config)
        {
            // The service's result, not the posted config, is returned; a null result skips
            // Protect and goes back as null.
            var configNew = await _configService.CreateDlpCollectConfigAsync(config);
            configNew?.Protect(_dataProtector);
            return configNew;
        }

        [WCActionAuthorize("DeleteDlpCollectConfiguration", PermissionClass, Permission = PermissionDelete)]
        [Route("{config_id:long}")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete DLP collect configurations [" + PermissionClass + ":" + PermissionDelete + "]")]
        public async Task<HttpResponseMessage> DeleteDlpCollectConfiguration([FromUri(Name = "config_id")] long configId)
        {
            // Answers 204 with no body once the service call completes; any exception from the
            // service is not caught here.
            await _configService.DeleteDlpCollectConfigAsync(configId);
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        [WCActionAuthorize("DeleteMultipleDlpCollectConfiguration", PermissionClass, Permission = PermissionDelete)]
        [Route("")]
        [HttpDelete]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete DLP collect configurations [" + PermissionClass + ":" + PermissionDelete + "]")]
        public async Task<HttpResponseMessage> DeleteMultipleDlpCollectConfiguration(RequestWithCollectionOfIds<long> request)
        {
            // The service builds the HTTP response itself, so the status code and body of a batch
            // delete come from it.
            return await _configService.DeleteDlpCollectConfigsAsync(request.Ids);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetAllCollectConfigs", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<SellenorList<DLPCollectConfig>> GetAllDlpCollectConfigurations()
        {
            var configs = await _configService.GetAllDlpCollectConfigsAsync();
            configs?.Protect(_dataProtector);
            // Protect is skipped when configs is null, but ToSellenorList is still called on it.
            return configs.ToSellenorList();
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetDatabaseConnections", PermissionClass, Permission = PermissionCreate)]
        [Route("dbconnections")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see database connections [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<IEnumerable<DBConnection.ReferenceObject>> GetDatabaseConnections()
        {
            // Checked before any lookup, so a multi-tenant deployment gets Forbidden without the
            // connection service being called.
            if (_webClientConfiguration.MultiTenant)
                throw new ExceptionForbidden("Not implemented");

            var dbconnections = _dbConnectionService.GetAll(parameters =>
            {
                // Lists only connections the caller may view, and the deny rule excludes template
                // connections whatever the caller's access.
                parameters.AccessRight = AccessRightViewable.MemberSchema.View;
                parameters.AlwaysDenyAccess = (db => db.IsTemplate);
            });
            // Protect runs on the whole result before it is projected to reference objects.
            dbconnections?.Protect(_dataProtector);
            // GetAll is synchronous, and Task.FromResult only wraps its result to fit the async
            // signature; a null result from GetAll yields null.
            return await Task.FromResult(dbconnections?.Entities.AsReferenceObjects());
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetDlpCollectConfigById", PermissionClass, Permission = PermissionView)]
        [Route("{config_id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<DLPCollectConfig> GetDlpCollectConfigurationById([FromUri(Name = "config_id")] long configId)
        {
            var config = await _configService.GetDlpCollectConfigByIdAsync(configId);
            // A lookup that returns null is returned as null without Protect.
            config?.Protect(_dataProtector);
            return config;
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetComputationServers", PermissionClass, Permission = PermissionCreate)]
        [Route("computationservers")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { OperationName })]
        public async Task<IEnumerable<ToolServer.ReferenceObject>> GetComputationServers()
        {
            // Same multi-tenant refusal as GetDatabaseConnections, raised before the servers
            // service is called.
            if (_webClientConfiguration.MultiTenant)
                throw new ExceptionForbidden("Not implemented");

            // The server list comes straight from the valid-servers service, with no Protect step.
            return await _validServersService.GetComputationServers();
        }

        [CacheConfigLoad]
        [WCActionAuthorize("UpdateDlpCollectConfiguration", PermissionClass, Permission = PermissionEdit)]
        [Route("{config_id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update DLP collect configurations [" + PermissionClass + ":" + PermissionEdit + "]")]
        public async Task<DLPCollectConfig> UpdateDlpCollectConfiguration([FromUri(Name = "config_id")] long configId,
            [FromBody] DLPCollectConfig config)
        {
            // The route ID and the body config are both handed to the service, which decides how
            // they are combined.
            var updatedConfig = await _configService.UpdateDlpCollectConfigAsync(configId, config);
            // As with create, a null result skips Protect and is returned as null.
            updatedConfig?.Protect(_dataProtector);
            return updatedConfig;
        }
    }
}
