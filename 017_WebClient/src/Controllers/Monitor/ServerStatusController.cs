/*
 * Serves server status endpoints under the WCAuthorizeMaster filter. The POST actions pass their
 * body parameters straight to the live-data processor. The two status actions share
 * GetServerStatusCtx, which fetches a server's status data over remoting as the current user and
 * builds a SellenorDBContext from it. GetServerStatus serializes that context to JSON text, while
 * GetServerStatusData copies out its first StatusServer entity and applies the data protector.
 */
using System.Collections.Generic;
using System.Web.Http;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer;
using MelvoRa.Gemini.Serializer.json;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.LiveData;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.WebUI.Server.LiveDataProvider.Lib;
using Swashbuckle.Swagger.Annotations;
using SystemHttpStatusCode = System.Net.HttpStatusCode;
using TC;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    [WCAuthorizeMaster]
    [RoutePrefix("api/tellavel/serverstatus")]
    public class ServerStatusController : ApiController
    {
        private const string SwaggerDisplayName = "Server Status";
        private const string PermissionClass = "Perm_LiveData";
        private const string PermissionView = "View";

        /// <summary>
        /// The user service and remoting factory are used only by GetServerStatusCtx; the processor
        /// serves the POST actions, and the protector serves only GetServerStatusData.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;
        private readonly IRemotingClientFactory _remotingClientFactory;
        private readonly ILiveDataProcessor _liveDataProcessor;
        private readonly IDataProtector _dataProtector;

        public ServerStatusController(ICurrentUserService currentUserService, IRemotingClientFactory remotingClientFactory, ILiveDataProcessor liveDataProcessor, IDataProtector dataProtector)
        {
            _currentUserService = currentUserService;
            _remotingClientFactory = remotingClientFactory;
            _liveDataProcessor = liveDataProcessor;
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetServicesStatus), PermissionClass, Permission = PermissionView)]
        [Route("services")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see serverstatus data [Perm_LiveData:View]")]
        public IEnumerable<ServiceStatusResult> GetServicesStatus([FromBody] ServiceStatusParam param)
        {
            return _liveDataProcessor.GetServiceStatus(param);
        }

        /// <summary>
        /// As in the performance-counter controller, the permission name is a literal, so it stays
        /// fixed if the method is renamed.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize("GetEvents", PermissionClass, Permission = PermissionView)]
        [Route("events")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see serverstatus data [Perm_LiveData:View]")]
        public IEnumerable<EventLogStatusResult> GetEventData([FromBody] EventLogStatusParam param)
        {
            return _liveDataProcessor.GetEvents(param);
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetEventDetails), PermissionClass, Permission = PermissionView)]
        [Route("eventdetails")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see serverstatus data [Perm_LiveData:View]")]
        public Event GetEventDetails([FromBody] EventLogDetailsParam param)
        {
            return _liveDataProcessor.GetEventDetails(param);
        }

        /// <summary>
        /// With no verb attribute, Web API selects GET from the method's Get prefix; the same holds
        /// for statusdata.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetServerStatus), PermissionClass, Permission = PermissionView)]
        [Route("status")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see serverstatus data [Perm_LiveData:View]")]
        public string GetServerStatus(string server)
        {
            var ctx = GetServerStatusCtx(server);
            // Services.Serialize must fill the serializer from the context before AsJsonString
            // reads it.
            var serializer = new SellenorDBSerializerJSON(null);
            MelvoRa.Gemini.Serializer.Services.Serialize(serializer, ctx);

            // Returning a string means the JSON formatter sends the text as a quoted string value,
            // which the client must parse again.
            return serializer.AsJsonString();
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetServerStatusData), PermissionClass, Permission = PermissionView)]
        [Route("statusdata")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(SystemHttpStatusCode.Forbidden, "Not allowed to see serverstatus data [Perm_LiveData:View]")]
        public TC.Poco.StatusServer GetServerStatusData(string server)
        {
            var ctx = GetServerStatusCtx(server);
            var loadedStatusServer = ctx.LoadEntitiesBySchema(TC.StatusServer.ClassSchema);

            // An empty result returns null instead of indexing an empty list.
            if (loadedStatusServer.Count <= 0)
            {
                return null;
            }

            // The as cast yields null if the first entity is not a TC.StatusServer, and Fill then
            // receives that null.
            var statusServer = loadedStatusServer[0] as TC.StatusServer;
            var copy = new TC.Poco.StatusServer();
            // The data is copied into a TC.Poco.StatusServer so that Protect acts on the copy
            // rather than on the entity inside the context.
            copy.Fill(statusServer, true);
            copy.Protect(_dataProtector);

            return copy;
        }

        private SellenorDBContext GetServerStatusCtx(string server)
        {
            var user = _currentUserService.GetCurrentUser();
            // Each call makes a new remoting client for the named server with the current user's
            // name, so each status request costs one remote fetch.
            var context = _remotingClientFactory.CreateRemotingClient(server, user.Username, false).GetServerStatusData();

            return RemotingContextHelper.CreateContextFromXml(context, false);
        }
    }
}
