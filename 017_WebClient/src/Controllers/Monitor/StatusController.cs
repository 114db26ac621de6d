using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using System.Web.Http.Results;
using System.Web.Services.Protocols;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.json;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using static ObjAccess.Root;
using Swashbuckle.Swagger.Annotations;
using Microsoft.Extensions.Logging;
using WebClient.Filters;
using WebClient.Filters.Auth;
using TC.Poco;
using OBDALIA.Poco;
using System.Net.Http;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// This controller implements functions to query status information about the queried server
    /// </summary>
    [RoutePrefix("api/tellavel/status.svc")]
    public class StatusController : ApiController
    {
        private const string SwaggerDisplayName = "Server Status";

        private const string PermissionClass = "Perm_LiveData";
        private const string PermissionView = "View";

        private readonly ILogger _logger;
        private readonly ICurrentUserService _currentUserService;
        private readonly ICurrentUserAllAccessPasswordService _allAccessPasswordService;
        private readonly IRemotingClientFactory _remotingClientFactory;
        private readonly IControllerServicesAccessChecker _controllerServicesAccessChecker;
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly Lazy<IUserPersistance> _userPersistance;
        private readonly IDataProtector _dataProtector;
        private readonly SellenorDBDatabaseXML.Options _xmlOptions = new SellenorDBDatabaseXML.Options { DateAsLocal = false };

        /// <summary>
        /// Constructor - Autofac will take care of passing the parameters
        /// </summary>
        /// <param name="logger">The logger to be used</param>
        /// <param name="currentUserService">The service to get information about the current user</param>
        /// <param name="allAccessPasswordService">The service to get the all-access password to query status data from the engine</param>
        /// <param name="remotingClientFactory">A factory to create remoting client objects</param>
        /// <param name="controllerServicesAccessChecker">Service to check if a given user has access to a specific technical job</param>
        /// <param name="webClientConfiguration">The configuration options of the WebClient</param>
        /// <param name="userPersistance">Service to persist client data</param>
        /// <param name="dataProtector">Data decoder</param>
        public StatusController(ILogger<StatusController> logger,
            ICurrentUserService currentUserService,
            ICurrentUserAllAccessPasswordService allAccessPasswordService,
            IRemotingClientFactory remotingClientFactory,
            IControllerServicesAccessChecker controllerServicesAccessChecker,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            Lazy<IUserPersistance> userPersistance,
            IDataProtector dataProtector)
        {
            _logger = logger;
            _currentUserService = currentUserService;
            _allAccessPasswordService = allAccessPasswordService;
            _remotingClientFactory = remotingClientFactory;
            _controllerServicesAccessChecker = controllerServicesAccessChecker;
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _userPersistance = userPersistance;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// Returns the msx version number displayed in the left-hand navigation bar.
        /// </summary>
        [CacheConfigLoad]
        [Route("version")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        public MelvoRa.Msx.Application.Version GetVersion()
        {
            string overrideVersion = _webClientConfiguration.VersionOverride;
            string result = ((string.IsNullOrWhiteSpace(overrideVersion))) ? MelvoRa.Msx.Frontend.Webclient.Commons.Versioning.WebClientVersion : overrideVersion;
            return new MelvoRa.Msx.Application.Version(result);
        }

        /// <summary>
        /// Returns the user-specific json-serialized data stored in the Datastore db (SqlLite for single tenant, interface to JC or other for multitenant)
        /// </summary>
        [CacheConfigLoad]
        [WCAuthorizeAll]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access user data")]
        [Route("userdata")]
        public string GetUserData()
        {
            User user = _currentUserService.GetCurrentUser();
            return _userPersistance.Value.GetUserSpecificData(user);
        }

        /// This method was accidentally used by old Frontend react implementations using POST incorrectly.
        /// <summary>
        /// Saves Json serialized user specific data in the Datastore db (SqlLite for single tenant, interface to JC or other for multitenant)
        /// </summary>
        /// <param name="data">Request object containing the data to save</param>
        /// <deprecated/>
        [WCAuthorizeAll]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access user data")]
        [Route("userdata")]
        [HttpPost]
        [Obsolete("Use PUT instead of POST")]
        public void SaveUserDataUsingPost([FromBody] RequestWithUserData data)
        {
            SaveUserData(data);
        }

        /// This method the correct HTTP PUT method. 
        /// <summary>
        /// Saves Json serialized user specific data in the Datastore db (SqlLite for single tenant, interface to JC or other for multitenant)
        /// </summary>
        /// <param name="data">Request object containing the data to save</param>
        [WCAuthorizeAll]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access user data")]
        [Route("userdata")]
        [HttpPut]
        public void SaveUserData([FromBody] RequestWithUserData data)
        {
            User user = _currentUserService.GetCurrentUser();
            _userPersistance.Value.SaveUserSpecificData(user, data.UserData);
        }

        /// <summary>
        /// Gets the location information of the queried server
        /// </summary>
        [CacheConfigLoad]
        [WCAuthorizeByType(TokenType.Server)]
        [WCActionAuthorize("GetQuarantineStatus", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access quarantine status [Perm_LiveData:View]")]
        [Route("quarantines")]
        public QuarantineStatus GetQuarantineStatus(string servername = null)
        {
            if (_webClientConfiguration.MultiTenant && servername == null)
            {
                throw new ExceptionBadRequest("Must supply server name to get quarantine status");
            }
            servername = servername ?? _webClientConfiguration.RemotingConfiguration.BridgeHead;
            return GetQuarantineStatusAsJson(servername, _currentUserService.GetCurrentUser().DisplayName);
        }

        /// <summary>
        /// Gets the location information of the queried servers
        /// </summary>
        [CacheConfigLoad]
        [WCAuthorizeByType(TokenType.Server)]
        [WCActionAuthorize("GetQuarantinesStatus", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access quarantine status [Perm_LiveData:View]")]
        [Route("quarantines")]
        [HttpPost]
        public IDictionary<string, QuarantineStatus> GetQuarantinesStatus([FromBody] string[] servernames)
        {
            var result = new Dictionary<string, QuarantineStatus>(StringComparer.InvariantCultureIgnoreCase);
            if (servernames == null || servernames.Length == 0)
            {
                throw new ExceptionBadRequest("Missing server names");
            }
            User user = _currentUserService.GetCurrentUser();
            foreach (string servername in servernames)
            {
                result[servername] = GetQuarantineStatusAsJson(servername, user.DisplayName);
            }
            return result;
        }

        /// <summary>
        /// Gets the location information of the queried server
        /// </summary>
        [CacheConfigLoad]
        [WCAuthorizeByType(TokenType.Server)]
        [WCActionAuthorize("GetQuarantineStatusData", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access quarantine status data [Perm_LiveData:View]")]
        [Route("quarantinesdata")]
        public SellenorList<LocLocation> GetQuarantineStatusData(string servername = null)
        {
            if (_webClientConfiguration.MultiTenant && servername == null)
            {
                throw new ExceptionBadRequest("Must supply server name to get quarantine status");
            }
            servername = servername ?? _webClientConfiguration.RemotingConfiguration.BridgeHead;
            return  GetQuarantineStatusAsPoco(servername, _currentUserService.GetCurrentUser().DisplayName);
        }

        /// <summary>
        /// Calls the engine to delete all messages in the corresponding locations
        /// </summary>
        [WCAuthorizeTenant] // as agreed CA01 and above
        [WCActionAuthorize("PurgeQuarantine", PermissionClass, Permission = PermissionView)]
        [Route("quarantine/purge")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to purge quarantine [Perm_LiveData:View]")]
        public void PurgeQuarantine(string serverName, string locationKey)
        {
            if (serverName == null)
            {
                throw new ExceptionBadRequest("Server name missing");
            }
            if (locationKey == null)
            {
                throw new ExceptionBadRequest("Location key missing");
            }
            if (!long.TryParse(locationKey, out long locationId))
            {
                throw new ExceptionBadRequest("Location key invalid");
            }
            string geminiId = TC.FileSystemLocation.ClassSchema.CreateGeminiId(locationId);
            if (!_currentUserService.IsMaster() && !_controllerServicesAccessChecker.HasAccessRightBySchemaElement(geminiId, ObjAccess.AR_LocationBase.MemberSchema.ViewInMonitor, out _))
            {
                throw new HttpResponseException(HttpStatusCode.Forbidden);
            }

            MelvoRa.Mail.Msx.Remoting.Client remotingClient = _remotingClientFactory.CreateRemotingClient(serverName);
            remotingClient.PurgeLocation(locationKey);
        }

        /// <summary>
        /// Gets status information about connections and graveyard (status of incoming and outgoing connectors, backlog)
        /// </summary>
        /// <returns>A database object containing status information</returns>
        private SellenorDBContext GetQuarantineStatusAsCtx(string servername, string username)
        {
            MelvoRa.Mail.Msx.Remoting.Client remotingClient = _remotingClientFactory.CreateRemotingClient(servername, username);
            string queryResult = remotingClient.GetLocationList();
            // The all-access password is needed to decrypt the protected fields of the status data returned by the engine.
            string allAccessPassword = _allAccessPasswordService.GetAllAccessPassword();
            var xmlSerializer = new SellenorDBDatabaseXML(queryResult, _xmlOptions);
            xmlSerializer.CryptEngine = new SellenorDBCryptPassword(allAccessPassword); // set the all-access permission password to decrypt protected xml fields
            xmlSerializer.Open(); // read all entities from string
            TC.Root.RegisterSchema(xmlSerializer.SchemaSet); // update the global schemaset in the TC dll with the dynamic schema information found in the protected engine interfaces
            SellenorDBContext ctxFromEngine = xmlSerializer.CreateContext();
            ctxFromEngine.CacheAllSchemata();
            ctxFromEngine.LoadEntities(out SellenorDBCollection<TC.LocLocation> locations);

            var result = TC.Poco.Services.CreateMemoryContext(); // create a context for the result objects
            foreach (var location in locations)
            {
                string geminiId = GetGeminiId(location);
                if (_currentUserService.IsMaster() || _controllerServicesAccessChecker.HasAccessRightBySchemaElement(geminiId, ObjAccess.AR_LocationBase.MemberSchema.ViewInMonitor, out _))
                {
                    result.CopyToContext(location); // duplicated object disconnected from source context
                }
            }

            return result;
        }

        /// <summary>
        /// Process a location query and return json structure
        /// </summary>
        private QuarantineStatus GetQuarantineStatusAsJson(string servername, string username)
        {
            try
            {
                var geminiSerializer = new SellenorDBSerializerJSON();
                SellenorDBContext ctxFromEngine = GetQuarantineStatusAsCtx(servername, username);
                MelvoRa.Gemini.Serializer.Services.Serialize(geminiSerializer, ctxFromEngine);
                _logger.LogDebug("Quarantine status successfully retrieved from server {Servername}.", servername);
                return new QuarantineStatus(geminiSerializer.AsJsonString());
            }
            catch (SoapException ex)
            {
                _logger.LogWarning("Could not retrieve quarantine status from server {Servername} (SOAP exception): {SoapExceptionMessage}",
                    servername, ex.Message);
                return new QuarantineStatus(ex);
            }
            catch (WebException ex)
            {
                _logger.LogWarning("Could not retrieve quarantine status from server {Servername} (WEB exception): {WebExceptionMessage}",
                    servername, ex.Message);
                return new QuarantineStatus(ex);
            }
            catch (Exception ex)
            {
                _logger.LogError("Could not retrieve quarantine status from server {Servername} (general exception): {ExceptionMessage}",
                    servername, ex.Message);
                return new QuarantineStatus(ex);
            }
        }

        /// <summary>
        /// Process a location query and return object
        /// </summary>
        private SellenorList<LocLocation> GetQuarantineStatusAsPoco(string servername, string username)
        {
            var list = new List<LocLocation>();
            SellenorDBContext ctxFromEngine = GetQuarantineStatusAsCtx(servername, username);
            var selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
            selector.AddNode(SellenorDBFilter.F(TC.LocLocation.MemberSchema.LocType, TC.Root.LocationType.Dynamic, SellenorDBFilter.Compare.NE)); // call to backlog api fails for dynamic locations -> filter dynamic locations
            selector.AddNode(SellenorDBFilter.F(TC.LocLocation.MemberSchema.LocType, TC.Root.LocationType.Unknown, SellenorDBFilter.Compare.NE)); // call to backlog api fails for unknown locations -> filter them

            foreach (SellenorDBEntity item in ctxFromEngine.LoadEntitiesBySchema(TC.LocLocation.ClassSchema, selector, false))
            {
                var location = new LocLocation();
                location.Fill(item, false);
                location?.Protect(_dataProtector);
                list.Add(location);
            }
            return new SellenorList<LocLocation>(list);
        }

        private static string GetGeminiId(TC.LocLocation location)
        {
            long locationKeyIsAllThereIs = long.Parse(location.LocationKey);
            return TC.FileSystemLocation.ClassSchema.CreateGeminiId(locationKeyIsAllThereIs);
        }
    }
}
