/*
 * Serves list, read, template, create, update and delete endpoints for trailer position patterns
 * under api/tellavel/trailer/positionpattern, delegating each one to the injected
 * ITrailerPositionPatternService. Each action names one permission of Perm_TrailerPositionPattern.
 * Lists and single reads use View, the template and updates use Edit, creation uses Create, and
 * both deletes use Delete. Returned patterns pass through Protect with the shared IDataProtector,
 * which is skipped when the service yields null. Listing takes paging input from the query string,
 * and single reads accept an optional override choice.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config.TrailerModule
{
    /// <summary>
    /// Applies to every action in the class, in addition to the per-action WCActionAuthorize
    /// attributes.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/trailer/positionpattern")]
    public class TrailerPositionPatternController : ApiController
    {
        private const string SwaggerDisplayName = "Trailer postion pattern";
        private const string PermissionClass = "Perm_TrailerPositionPattern";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";
        private const string PermissionCreate = "Create";
        private readonly ITrailerPositionPatternService _trailerPositionPatternService;
        /// <summary>
        /// Applied through Protect to each pattern object the actions return.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        public TrailerPositionPatternController(ITrailerPositionPatternService trailerPositionPatternService, IDataProtector dataProtector)
        {
            _trailerPositionPatternService = trailerPositionPatternService;
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access trailer position pattern [Perm_TrailerPositionPattern:View]")]
        public async Task<SellenorListTotal<TrailerPositionPattern>> GetAll([FromUri] PagedTrailerPositionPatternRequest request = null)
        {
            var trailerPositionPatterns = await _trailerPositionPatternService.GetAllAsync(request);
            // The null-conditional call skips Protect when the service returns null.
            trailerPositionPatterns?.Protect(_dataProtector);
            return trailerPositionPatterns;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access trailer position pattern item [Perm_TrailerPositionPattern:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested job was not found")]
        public async Task<TrailerPositionPattern> GetSingle(long id, OverrideOption? @override = null)
        {
            var job = await _trailerPositionPatternService.GetAsync(id, @override);
            job?.Protect(_dataProtector);
            return job;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetTemplate), PermissionClass, Permission = PermissionEdit)]
        [Route("template")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access trailer position patterns [Perm_TrailerPositionPattern:Edit]")]
        public async Task<TrailerPositionPattern> GetTemplate()
        {
            var template = await _trailerPositionPatternService.GetTemplateAsync();
            template?.Protect(_dataProtector);
            return template;
        }

        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create trailer position pattern items [Perm_TrailerPositionPattern:Create]")]
        public async Task<TrailerPositionPattern> CreateSingle([FromBody] TrailerPositionPattern trailerPositionPattern)
        {
            var result = await _trailerPositionPatternService.CreateAsync(trailerPositionPattern);
            result?.Protect(_dataProtector);

            return result;
        }

        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update trailer position pattern items [Perm_TrailerPositionPattern:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer policy item to update was not found")]
        public async Task<TrailerPositionPatternEdit> UpdateSingle(long id, [FromBody] TrailerPositionPatternEdit trailerPositionPattern)
        {
            var result = await _trailerPositionPatternService.UpdateAsync(id, trailerPositionPattern);
            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete trailer position pattern items [Perm_TrailerPositionPattern:Delete]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            return (await _trailerPositionPatternService.DeleteAsync(ids)).CreateResponseMessage();
        }

        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete trailer position pattern")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer position pattern item to delete was not found [Perm_TrailerPositionPattern:Delete]")]
        public async Task DeleteSingle(long id)
        {
            await _trailerPositionPatternService.DeleteAsync(id);
        }
    }
}
