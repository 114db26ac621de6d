using MelvoRa.Msx.Frontend.Webclient.Administration.Master;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Engines;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Serilog.Events;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin
{
    /// <summary>
    /// Controller for server administration tasks.
    /// </summary>
    [WCAuthorizeMaster]
    [RoutePrefix("api/tellavel/serveradmin")]
    public class ServerAdmin4MasterController : ApiController
    {
        private const string SwaggerDisplayName = "Server Administration";

        /// <summary>
        /// Every action checks a permission within this class; the 403 texts below repeat
        /// "Perm_ServerAdmin:..." literally, so renaming a constant also requires updating those
        /// strings.
        /// </summary>
        private const string PermissionClass = "Perm_ServerAdmin";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";
        /// <summary>
        /// Starting tasks is a separate right from Edit: tests and the support collector need
        /// StartTasks, while engine updates need Edit.
        /// </summary>
        private const string PermissionStartTasks = "StartTasks";

        private readonly IEngineService _engineService;
        private readonly IDebugLogService _debugLogService;
        private readonly IMimeTypeResolver _mimeTypeResolver;
        private readonly ISupportCollectorService _supportCollectorService;
        private readonly ITestService _testService;
        private readonly IUpdateManagerService _updateManagerService;

        /// <summary>
        /// Instantiates a new instance of the <see cref="ServerAdmin4MasterController"/> class.
        /// </summary>
        /// <param name="engineService">The service providing querying and updating of engines.</param>
        /// <param name="debugLogService">The service providing the functionality for managing the debug log.</param>
        /// <param name="mimeTypeResolver">Service for resolving a MIME type for a certain file extension.</param>
        /// <param name="supportCollectorService">The service providing the functionality for the support collector.</param>
        /// <param name="testService">The service providing the functionality for the integrated test tools.</param>
        /// <param name="updateManagerService">The service providing updater and patcher information.</param>
        public ServerAdmin4MasterController(IEngineService engineService, IDebugLogService debugLogService, IMimeTypeResolver mimeTypeResolver,
            ISupportCollectorService supportCollectorService, ITestService testService, IUpdateManagerService updateManagerService)
        {
            _engineService = engineService;
            _debugLogService = debugLogService;
            _mimeTypeResolver = mimeTypeResolver;
            _supportCollectorService = supportCollectorService;
            _testService = testService;
            _updateManagerService = updateManagerService;
        }

        /// <summary>
        /// Start the support collector
        /// </summary>        
        /// <param name="server">Optional name of the server to perform this task on.</param>
        /// <response code="200">Support collector successfully started</response>
        /// <response code="403">Not allowed to start support collector [Perm_ServerAdmin:StartTasks]</response>
        [HttpPost]
        [WCActionAuthorize("StartSupportCollector", PermissionClass, Permission = PermissionStartTasks)]
        [Route("supportcollector")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to start support collector [Perm_ServerAdmin:StartTasks]")]
        public async Task StartSupportCollector(string server = null)
        {
            // A null server leaves the choice of target server to the support collector service;
            // the action returns nothing, so a 200 means the start was requested, not that
            // collection finished.
            await _supportCollectorService.Start(server);
        }

        /// <summary>
        /// Gets the state of the debug log (on/off).
        /// </summary>
        /// <param name="server">Optional name of the server to perform this task on.</param>
        /// <response code="200">State of the debug log (true = on; false = off)</response>
        /// <response code="403">Not allowed to see debug log level [Perm_ServerAdmin:View]</response>
        [HttpGet]
        [WCActionAuthorize("GetDebugLogState", PermissionClass, Permission = PermissionView)]
        [Route("debuglog")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see debug log level [Perm_ServerAdmin:View]")]
        public async Task<bool> GetDebugLogState(string server = null)
        {
            return await _debugLogService.GetState(server);
        }

        /// <summary>
        /// Sets the state of the debug log (on/off).
        /// </summary>
        /// <param name="state">The state (true = on; false = off).</param>
        /// <param name="server">Optional name of the server to perform this task on.</param>
        /// <response code="200">State successfully set</response>
        /// <response code="403">Not allowed to set debug log level [Perm_ServerAdmin:Edit]</response>
        [HttpPut]
        [WCActionAuthorize("SetDebugLogState", PermissionClass, Permission = PermissionEdit)]
        [Route("debuglog")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to set debug log level [Perm_ServerAdmin:Edit]")]
        public async Task SetDebugLogState(bool state, string server = null)
        {
            // The service takes the server first and the state second, the reverse of this
            // action's parameter order; keep that order if either signature changes.
            await _debugLogService.SetState(server, state);
        }

        /// <summary>
        /// Resets the log levels for the debug log to the configured initial levels.
        /// </summary>
        /// <param name="server">Optional name of the server to perform this task on.</param>
        /// <response code="200">Debug log levels successfully reset</response>
        /// <response code="403">Not allowed to reset debug log level [Perm_ServerAdmin:Edit]</response>
        [HttpPost]
        [WCActionAuthorize("ResetDebugLevels", PermissionClass, Permission = PermissionEdit)]
        [Route("debuglog/resetlevels")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to reset debug log level [Perm_ServerAdmin:Edit]")]
        public async Task ResetDebugLevels(string server = null)
        {
            // Levels go back to the configured initial levels; whether debug logging stays on or
            // off is handled separately by the state endpoints.
            await _debugLogService.ResetLevel(server);
        }

        /// <summary>
        /// Gets the debug log level for a specific domain.
        /// </summary>
        /// <param name="domain">The domain ID.</param>
        /// <param name="server">Optional name of the server to perform this task on.</param>
        /// <response code="200">The debug log level of the domain</response>
        /// <response code="403">Not allowed to see debug log level [Perm_ServerAdmin:View]</response>
        [HttpGet]
        [WCActionAuthorize("GetDebugLogLevel", PermissionClass, Permission = PermissionView)]
        [Route("debuglog/domain/{domain:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see debug log level [Perm_ServerAdmin:View]")]
        public async Task<long> GetDebugLogLevel([FromUri] long domain, string server = null)
        {
            // The route constraint accepts only numeric domain IDs, so a non-numeric domain never
            // reaches this action and gets no match.
            return await _debugLogService.GetLevel(server, domain);
        }

        /// <summary>
        /// Sets the debug log level of a specific domain.
        /// </summary>
        /// <param name="domain">The domain ID.</param>
        /// <param name="level">The new debug log level.</param>
        /// <param name="server">Optional name of the server to perform this task on.</param>
        /// <response code="200">Debug log level successfully set</response>
        /// <response code="403">Not allowed to change debug log level [Perm_ServerAdmin:Edit]</response>
        [HttpPut]
        [WCActionAuthorize("SetDebugLogLevel", PermissionClass, Permission = PermissionEdit)]
        [Route("debuglog/domain/{domain:long}/{level:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to change debug log level [Perm_ServerAdmin:Edit]")]
        public async Task SetDebugLogLevel([FromUri] long domain, [FromUri] long level, string server = null)
        {
            // Both domain and level are constrained to long in the route; the level is passed on
            // without range checks here, so any bounds are left to the debug log service.
            await _debugLogService.SetLevel(server, domain, level);
        }

        /// <summary>
        /// Gets a list with all update manager servers that need to be updated.
        /// </summary>
        /// <response code="200">List of update manager servers</response>
        /// <response code="403">Not allowed to get list of update manager servers [Perm_ServerAdmin:View]</response>
        [CacheConfigLoad]
        [HttpGet]
        [WCActionAuthorize("GetUpdateManagerServers", PermissionClass, Permission = PermissionView)]
        [Route("updatemanager/servers")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get list of update manager servers [Perm_ServerAdmin:View]")]
        public async Task<IEnumerable<string>> GetUpdateManagerServers()
        {
            // This call takes no server parameter, unlike the debug log actions, so the list is
            // not scoped to a single server.
            return await _updateManagerService.GetServers();
        }

        /// <summary>
        /// Get information about configured patch files for a certain update manager server.
        /// </summary>
        /// <param name="serverAndPort">The update manager server (DNS name or IP address).</param>
        /// <response code="200">The response from the update manager containing the information about configured patch files.</response>
        /// <response code="403">Not allowed to get update manger pattern info [Perm_ServerAdmin:View]</response>
        [CacheConfigLoad]
        [HttpGet]
        [WCActionAuthorize("GetUpdateManagerPatternInfo", PermissionClass, Permission = PermissionView)]
        [Route("updatemanager/patterninfo")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get update manger pattern info [Perm_ServerAdmin:View]")]
        public async Task<HttpResponseMessage> GetUpdateManagerPatternInfo(string serverAndPort)
        {
            // The update manager's reply is passed through as a raw response, so its status and
            // body reach the client unchanged.
            return await _updateManagerService.GetPatternInfo(serverAndPort);
        }


        /// <summary>
        /// Updates a single Gemini MS Exchange engine.
        /// </summary>
        /// <param name="id">The ID of the engine to update.</param>
        /// <param name="server">Optional server name (only works when run on the master server).</param>
        /// <response code="200">Update successfully performed</response>
        /// <response code="403">Not allowed to update single engine [Perm_ServerAdmin:Edit]</response>
        [HttpGet]
        [WCActionAuthorize("UpdateSingleEngine", PermissionClass, Permission = PermissionEdit)]
        [Route("engine/update/{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update single engine [Perm_ServerAdmin:Edit]")]
        public async Task<HttpResponseMessage> UpdateSingleEngine([FromUri] long id, string server = null)
        {
            // The engine service reports failure in a result object rather than throwing, so the
            // failure is turned into an exception here; its Content becomes the exception message,
            // and every failed update is reported as "not found" whatever the cause.
            var result = await _engineService.UpdateEngineAsync(server, id);
            if (!result.IsSuccess)
            {
                throw new ExceptionNotFound(result.Content);
            }
            // The file name only names the payload; the MIME type for it comes from the resolver,
            // so renaming the extension changes the Content-Type the client receives.
            return result.CreateHttpResponseMessage("update.json", _mimeTypeResolver);
        }

        /// <summary>
        /// Updates all Gemini MS Exchange engines.
        /// </summary>
        /// <param name="server">Optional server name (only works when run on the master server).</param>
        /// <response code="200">Update successfully performed</response>
        /// <response code="403">Not allowed to update all engines [Perm_ServerAdmin:Edit]</response>
        [HttpGet]
        [WCActionAuthorize("UpdateAllEngines", PermissionClass, Permission = PermissionEdit)]
        [Route("engine/update")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update all engines [Perm_ServerAdmin:Edit]")]
        public async Task<HttpResponseMessage> UpdateAllEngines(string server = null)
        {
            var result = await _engineService.UpdateAllEnginesAsync(server);
            if (!result.IsSuccess)
            {
                // Same mapping as the single-engine update: any unsuccessful result, including a
                // partial failure across engines, surfaces as "not found" with the service's
                // content as message.
                throw new ExceptionNotFound(result.Content);
            }
            // Shares the "update.json" name with the single-engine update, so clients cannot tell
            // the two responses apart by file name.
            return result.CreateHttpResponseMessage("update.json", _mimeTypeResolver);
        }


        /// <summary>
        /// Tests a single Gemini MS Exchange engine.
        /// </summary>
        /// <param name="id">The ID of the engine to test.</param>
        /// <param name="server">Optional server name (only works when run on the master server).</param>
        /// <response code="200">Test successfully performed</response>
        /// <response code="403">Not allowed to test single engine [Perm_ServerAdmin:StartTasks]</response>
        [CacheConfigLoad]
        [HttpGet]
        [WCActionAuthorize("TestSingleEngine", PermissionClass, Permission = PermissionStartTasks)]
        [Route("engine/test/{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to test single engine [Perm_ServerAdmin:StartTasks]")]
        public async Task<HttpResponseMessage> TestSingleEngine([FromUri] long id, string server = null)
        {
            var result = await _engineService.TestEngineAsync(server, id);
            if (!result.IsSuccess)
            {
                // Test failures are reported through the same "not found" exception as update
                // failures, so a caller cannot separate a missing engine from a failed test by
                // status alone.
                throw new ExceptionNotFound(result.Content);
            }
            // Test results use "test.json", keeping them distinct from update downloads that a
            // client may save side by side.
            return result.CreateHttpResponseMessage("test.json", _mimeTypeResolver);
        }

        /// <summary>
        /// Tests all Gemini MS Exchange engines.
        /// </summary>
        /// <param name="server">Optional server name (only works when run on the master server).</param>
        /// <response code="200">Test successfully performed</response>
        /// <response code="403">Not allowed to test all engines [Perm_ServerAdmin:StartTasks]</response>
        [CacheConfigLoad]
        [HttpGet]
        [WCActionAuthorize("TestAllEngines", PermissionClass, Permission = PermissionStartTasks)]
        [Route("engine/test")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to test all engines [Perm_ServerAdmin:StartTasks]")]
        public async Task<HttpResponseMessage> TestAllEngines(string server = null)
        {
            var result = await _engineService.TestAllEngines(server);
            if (!result.IsSuccess)
            {
                // An unsuccessful test of all engines is raised as "not found" with the service's
                // content, matching the single-engine test.
                throw new ExceptionNotFound(result.Content);
            }
            // Uses the same file name and MIME resolution as the single-engine test, so both
            // responses are handled alike by clients.
            return result.CreateHttpResponseMessage("test.json", _mimeTypeResolver);
        }

        /// <summary>
        /// Tests the TNEF-to-MIME converter by performing a series of test conversions.
        /// </summary>
        /// <remarks>
        /// The return type is not correct but required by Swagger so that the object can be visualized in a JSON editor.
        /// This exposes the actual response as received from the underlying WebUI server.
        /// </remarks>
        /// <param name="server">The server to test the TNEF-to-MIME converter on.</param>
        /// <response code="200">Converter successfully tested, the response include the same content as the checksum_report.db file.</response>
        /// <response code="403">Not allowed to test TNEF-to-MIME converter [Perm_ServerAdmin:StartTasks]</response>
        [CacheConfigLoad]
        [HttpGet]
        [WCActionAuthorize("TestTnef2Mime", PermissionClass, Permission = PermissionStartTasks)]
        [Route("tnef2mime/test")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to test TNEF-to-MIME converter [Perm_ServerAdmin:StartTasks]")]
        public async Task<HttpResponseMessage> TestTnef2Mime(string server = null)
        {
            // The response from the underlying server is passed through unchanged, which is why
            // the action returns HttpResponseMessage instead of a typed model.
            return await _testService.Tnef2Mime(server);
        }

        /// <summary>
        /// Tests the archive connector.
        /// </summary>
        /// <param name="server">The server to test the archive connector on.</param>
        /// <response code="200">Test successfully performed, and an error report generated
        /// (empty error report indicates a successful test).</response>
        /// <response code="403">Not allowed to test archive connector [Perm_ServerAdmin:StartTasks]</response>
        [CacheConfigLoad]
        [HttpGet]
        [WCActionAuthorize("TestArchiveConnector", PermissionClass, Permission = PermissionStartTasks)]
        [Route("archive/test")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to test archive connector [Perm_ServerAdmin:StartTasks]")]
        public async Task<HttpResponseMessage> TestArchiveConnector(string server = null)
        {
            // The error report is passed through as received; an empty report counts as a
            // successful test, so callers must check the body and not only the status code.
            return await _testService.Archive(server);
        }
    }
}
