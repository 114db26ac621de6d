using MelvoRa.Msx.Frontend.Webclient.Contracts;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Swashbuckle.Swagger.Annotations;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Data;
using TC.Poco;

namespace WebClient.Controllers.Config.CryptModule
{
    /// <summary>
    /// REST controller for Global crypt channel maps.
    /// </summary>
    [RoutePrefix("api/tellavel/globalcryptchannelmaps")]
    [WCAuthorizeConfig]
    public class GlobalCryptChannelMapController : ApiController
    {
        /// <summary>
        /// The Swagger tag is taken from the CryptChannelMap type name, so renaming that type also
        /// renames the group shown in the Swagger UI.
        /// </summary>
        private const string SwaggerDisplayName = nameof(CryptChannelMap);
        /// <summary>
        /// All actions here check this class; the permission names below match those of the crypt
        /// engine controller but apply to a separate class.
        /// </summary>
        private const string PermissionClass = "Perm_CryptChannelMap";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        /// <summary>
        /// Single service behind all actions; the constructor stores it without a null check.
        /// </summary>
        private readonly IGlobalCryptChannelMapService _cryptChannelMapService;

        /// <summary>
        /// Initializes an object of the <see cref="GlobalCryptChannelMapController"/> class.
        /// </summary>
        /// <param name="cryptChannelMapService">Service for functions related to crypt channel maps (mandatory).</param>
        public GlobalCryptChannelMapController(IGlobalCryptChannelMapService cryptChannelMapService)
        {
            _cryptChannelMapService = cryptChannelMapService;
        }


        /// <summary>
        /// GET attributes of crypt channel maps.
        /// </summary>
        /// <param name="request">Request with query parameters suitable for paging (mandatory).</param>
        /// <returns>Requested crypt channel maps and total number of matching crypt channel maps.</returns>
        /// <response code="200"> - The requested crypt channel maps and total number of matching crypt channel maps.</response>
        /// <response code="403"> - Not allowed to access crypt channel maps [Perm_CryptChannelMap:View]</response>
        /// <response code="404"> - Passed schemaname not found or invalid</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access crypt channel maps [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<SellenorListTotal<CryptChannelMap>> GetAll([FromUri] PagedCryptChannelMapRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Paging and filter values bind from the query string into the request object; the
            // result also carries the total count of matches, not just the current page.
            return await _cryptChannelMapService.GetAllAsync(request, cancellationToken);
        }

        /// <summary>
        /// GET attributes of a single crypt channel map.
        /// </summary>
        /// <param name="id">CryptChannelMap identifier (mandatory).</param>
        /// <returns>Crypt channel map attributes.</returns>
        /// <response code="200"> - The crypt channel map.</response>
        /// <response code="403"> - Not allowed to access the crypt channel map [Perm_CryptChannelMap:View]</response>
        /// <response code="404"> - Requested crypt channel map was not found</response>
        [HttpGet]
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(Get), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access the crypt channel map [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested crypt channel map was not found")]
        public async Task<CryptChannelMap> Get(long id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The route only accepts long values, so a non-numeric id finds no route; a missing
            // map is documented as 404.
            return await _cryptChannelMapService.GetAsync(id, cancellationToken);
        }

        /// <summary>
        /// POST a new crypt channel map.
        /// </summary>
        /// <param name="cryptChannelMap">Crypt channel map to create (mandatory).</param>
        /// <returns>Created crypt channel map.</returns>
        /// <response code="201">- Crypt channel map created.</response>
        /// <response code="403">- Not allowed to create crypt channel map [Perm_CryptChannelMap:Create]</response>
        [HttpPost]
        [WCActionAuthorize(nameof(Create), PermissionClass, Permission = PermissionCreate)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create crypt channel map [" + PermissionClass + ":" + PermissionCreate + "]")]
        public async Task<CryptChannelMap> Create([FromBody] CryptChannelMap cryptChannelMap, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The body is passed on unchanged; any server-side id assignment or validation happens
            // in the service.
            return await _cryptChannelMapService.CreateAsync(cryptChannelMap, cancellationToken);
        }

        /// <summary>
        /// PUT update a crypt channel map.
        /// </summary>
        /// <param name="id">Crypt channel map identifier (mandatory).</param>
        /// <param name="cryptChannelMap">Crypt channel map to update (mandatory).</param>
        /// <returns>Updated crypt channel map.</returns>
        /// <response code="200">- The updated crypt channel map.</response>
        /// <response code="403">- Not allowed to access the crypt channel map [Perm_CryptChannelMap:Edit]</response>
        /// <response code="404"> - Crypt channel map was not found</response>
        [HttpPut]
        [WCActionAuthorize(nameof(Update), PermissionClass, Permission = PermissionEdit)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access the crypt channel map [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Crypt channel map was not found")]
        public async Task<CryptChannelMap> Update(int id, [FromBody] CryptChannelMap cryptChannelMap, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The route accepts any long but the parameter is int, so ids beyond the int range
            // fail to bind.
            return await _cryptChannelMapService.UpdateAsync(id, cryptChannelMap, cancellationToken);
        }

        /// <summary>
        /// PUT update multiple crypt channel maps.
        /// </summary>
        /// <param name="cryptChannelMaps">Crypt channel maps to update (mandatory).</param>
        /// <returns>List of all crypt channel maps.</returns>
        /// <response code="200">- List of all crypt channel maps.</response>
        /// <response code="403">- Not allowed to access the crypt channel map [Perm_CryptChannelMap:Edit]</response>
        /// <response code="404"> - Crypt channel map was not found</response>
        [HttpPut]
        [WCActionAuthorize(nameof(Update), PermissionClass, Permission = PermissionEdit)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access the crypt channel map [" + PermissionClass + ":" + PermissionEdit + "]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Crypt channel map was not found")]
        public async Task<SellenorList<CryptChannelMap>> UpdateMultiple([FromBody] IEnumerable<CryptChannelMap4UpdateMultiple> cryptChannelMaps, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Shares the Update action name and Edit permission with the single update; it returns
            // the full list of maps, not only the ones changed.
            return await _cryptChannelMapService.UpdateMultipleAsync(cryptChannelMaps, cancellationToken);
        }

        /// <summary>
        /// DELETE multiple crypt channel maps.
        /// </summary>
        /// <param name="ids">Identifiers of crypt channel maps to delete (mandatory).</param>
        /// <returns>Number of deleted crypt channel maps.</returns>
        /// <response code="200"> - Number of deleted crypt channel maps</response>
        /// <response code="403">- Not allowed to delete the crypt channel maps [Perm_CryptChannelMap:Delete]</response>
        [HttpDelete]
        [WCActionAuthorize(nameof(Delete), PermissionClass, Permission = PermissionDelete)]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete the crypt channel maps [" + PermissionClass + ":" + PermissionDelete + "]")]
        public async Task<HttpResponseMessage> Delete([FromBody] IEnumerable<long> ids, CancellationToken cancellationToken = default(CancellationToken))
        {
            // As in the engine controller, CreateResponseMessage turns the service result into the
            // response, so its status and body are decided there.
            return (await _cryptChannelMapService.DeleteAsync(ids, cancellationToken)).CreateResponseMessage();
        }

        /// <summary>
        /// DELETE a crypt channel map.
        /// </summary>
        /// <param name="id">CryptChannelMap identifier.</param>
        /// <response code="200"> - Successfully deleted [no body]</response>
        /// <response code="403"> - Not allowed to delete the crypt channel map [Perm_CryptChannelMap:Delete]</response>
        /// <response code="403"> - Crypt channel map still referenced</response>
        /// <response code="404"> - Crypt channel map to delete was not found</response>
        [HttpDelete]
        [WCActionAuthorize(nameof(Delete), PermissionClass, Permission = PermissionDelete)]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete the crypt channel map [" + PermissionClass + ":" + PermissionDelete + "]")]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Crypt channel map still referenced")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Crypt channel map to delete was not found")]
        public async Task Delete(long id, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Documented to answer 403 both when permission is missing and when the map is still
            // referenced, so a 403 from here does not by itself mean a permission failure.
            await _cryptChannelMapService.DeleteAsync(id, cancellationToken);
        }

        /// <summary>
        /// GET template for new crypt channel map.
        /// </summary>
        /// <returns>Template for crypt channel map.</returns>
        /// <response code="200"> - Template for new crypt channel map</response>
        /// <response code="403">- Not allowed to access the crypt channel map [Perm_CryptChannelMap:View]</response>
        [HttpGet]
        [WCActionAuthorize("GetTemplate", PermissionClass, Permission = PermissionView)]
        [Route("template")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access the crypt channel map [" + PermissionClass + ":" + PermissionView + "]")]
        public async Task<CryptChannelMap> Template(CancellationToken cancellationToken = default(CancellationToken))
        {
            // Unlike the engine templates, this template needs only View permission, has no
            // CacheConfigLoad attribute, and is returned without any Protect step.
            return await _cryptChannelMapService.GetTemplateAsync(cancellationToken);
        }
    }
}
