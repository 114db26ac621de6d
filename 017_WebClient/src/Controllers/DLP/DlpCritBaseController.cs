/*
 * Provides create, read, update and delete endpoints for DLPCritBase objects, each a thin async
 * call into IDlpCritBaseService. Every action that returns crit base objects runs Protect with the
 * injected IDataProtector on the result before sending it, and skips that step when the result is
 * null. Each action names PermissionClass with Create, Delete, Edit or View. The class is declared
 * with WCAuthorizeByType and TokenType.All, rather than the WCAuthorizeTenant attribute the other
 * DLP controllers use.
 */
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention;
using static ObjAccess.Root;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.DLP
{
    [WCAuthorizeByType(TokenType.All)]
    [RoutePrefix("api/tellavel/dlp/critbase")]
    public class DlpCritBaseController : ApiController
    {
        private readonly IDlpCritBaseService _dlpCritBaseService;
        /// <summary>
        /// This protector is applied to every DLPCritBase result that leaves the controller; the
        /// two delete actions return no objects and do not use it.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        private const string OperationName = "DLP Crit Base";
        private const string PermissionClass = "Perm_DlpCritBase";
        private const string PermissionCreate = "Create";
        private const string PermissionDelete = "Delete";
        private const string PermissionEdit = "Edit";
        private const string PermissionView = "View";

        public DlpCritBaseController(IDlpCritBaseService dlpCritBaseService, IDataProtector dataProtector)
        {
            _dlpCritBaseService = dlpCritBaseService;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// schemaname is read from the query string and config from the body, because Web API binds
        /// a complex parameter from the body by default.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(CreateDlpCritBase), PermissionClass, Permission = PermissionCreate)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to create DLP crit base objects [{PermissionClass}:{PermissionCreate}]")]
        [HttpPost]
        public async Task<DLPCritBase> CreateDlpCritBase([FromUri] string schemaname, DLPCritBase config)
        {
            var result = await _dlpCritBaseService.CreateDlpCritBaseAsync(schemaname, config);

            // The created object is protected before it is returned, and a null result skips
            // Protect and is returned as null.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// The {id:long} constraint means a non-numeric segment never reaches this action. Neither
        /// delete action carries CacheConfigLoad.
        /// </summary>
        [WCActionAuthorize(nameof(DeleteDlpCritBase), PermissionClass, Permission = PermissionDelete)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to delete DLP crit base objects [{PermissionClass}:{PermissionDelete}]")]
        [HttpDelete]
        public async Task<HttpResponseMessage> DeleteDlpCritBase([FromUri(Name = "id")] long id)
        {
            await _dlpCritBaseService.DeleteDlpCritBaseAsync(id);
            // 204 NoContent is returned once the service call completes, and an exception from the
            // service propagates instead.
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        [WCActionAuthorize(nameof(DeleteMultipleDlpCritBase), PermissionClass, Permission = PermissionDelete)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to delete DLP crit base objects [{PermissionClass}:{PermissionDelete}]")]
        [HttpDelete]
        public async Task<HttpResponseMessage> DeleteMultipleDlpCritBase(RequestWithCollectionOfIds<long> request)
        {
            // Unlike the single delete, the response built by the service is returned unchanged,
            // so its status code comes from the service rather than from here.
            return await _dlpCritBaseService.DeleteDlpCritBaseAsync(request.Ids);
        }

        /// <summary>
        /// A GET on the bare prefix lists objects; schemaname is optional, and a null value is
        /// passed on to the service as it is.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAllDlpCritBase), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to see DLP crit base objects [{PermissionClass}:{PermissionView}]")]
        [HttpGet]
        public async Task<SellenorList<DLPCritBase>> GetAllDlpCritBase([FromUri] string schemaname = null)
        {
            var dlpCollectConfigs = await _dlpCritBaseService.GetAllDlpCritBasesAsync(schemaname);

            dlpCollectConfigs?.Protect(_dataProtector);

            // A null list never passes through Protect but still reaches ToSellenorList.
            return dlpCollectConfigs.ToSellenorList();
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetDlpCritBaseById), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to see DLP crit base objects [{PermissionClass}:{PermissionView}]")]
        [HttpGet]
        public async Task<DLPCritBase> GetDlpCritBaseById([FromUri(Name = "id")] long id)
        {
            var result = await _dlpCritBaseService.GetDlpCritBaseByIdAsync(id);

            // A null result skips Protect and is returned as null; no not-found error is raised in
            // this method.
            result?.Protect(_dataProtector);

            return result;
        }

        /// <summary>
        /// The id from the route and the body config are handed to the service separately, and this
        /// method does not compare them with each other.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(UpdateDlpCritBase), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to update DLP crit base objects [{PermissionClass}:{PermissionEdit}]")]
        [HttpPut]
        public async Task<DLPCritBase> UpdateDlpCritBase([FromUri(Name = "id")] long id, [FromBody] DLPCritBase config)
        {
            var result = await _dlpCritBaseService.UpdateDlpCritBaseAsync(id, config);

            // The updated object is protected in the same way as results from create and read
            // before it is returned.
            result?.Protect(_dataProtector);

            return result;
        }
    }
}
