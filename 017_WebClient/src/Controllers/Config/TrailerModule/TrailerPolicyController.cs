/*
 * Serves create, read, update, delete, activation and ordering endpoints for trailer policies
 * under api/tellavel/trailer/policy, delegating each call to the injected ITrailerPolicyService.
 * Reads name the View permission of Perm_JobBase in their WCActionAuthorize attribute, create
 * names Create, and every update, activation, reorder and delete names Edit. Each read, create,
 * update, activation and reorder result passes through Protect with the shared IDataProtector
 * before it is returned; GetChains returns its references without that step. The two delete
 * actions have no verb attribute and answer HTTP DELETE through the Web API rule that maps a
 * Delete name prefix to that verb.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Jobs;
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
    [RoutePrefix("api/tellavel/trailer/policy")]
    public class TrailerPolicyController : ApiController
    {
        private const string SwaggerDisplayName = "Trailer policy";
        /// <summary>
        /// Named by every action here. There is no delete constant, so DeleteMulti and DeleteSingle
        /// ask for PermissionEdit.
        /// </summary>
        private const string PermissionClass = "Perm_JobBase";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private readonly ITrailerPolicyService _trailerPolicyService;
        /// <summary>
        /// Applied through Protect to each object handed back to the client.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        public TrailerPolicyController(ITrailerPolicyService trailerPolicyService, IDataProtector dataProtector)
        {
            _trailerPolicyService = trailerPolicyService;
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access trailer policy [Perm_JobBase:View]")]
        public async Task<SellenorList<TrailerPolicy>> GetAll()
        {
            var trailerPolicies = await _trailerPolicyService.GetAllAsync();
            // The null-conditional call skips Protect when the service yields null, so null is
            // returned instead of a NullReferenceException being thrown.
            trailerPolicies?.Protect(_dataProtector);
            return trailerPolicies;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access trailer policy item [Perm_JobBase:View]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested job was not found")]
        public async Task<TrailerPolicy> GetSingle(long id)
        {
            var job = await _trailerPolicyService.GetAsync(id);
            job?.Protect(_dataProtector);
            return job;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetTemplate), PermissionClass, Permission = PermissionView)]
        [Route("template")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access trailer policy items [Perm_JobBase:View]")]
        public async Task<TrailerPolicy> GetTemplate()
        {
            var template = await _trailerPolicyService.GetTemplateAsync();
            template?.Protect(_dataProtector);
            return template;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetChains), PermissionClass, Permission = PermissionView)]
        [Route("chains")]
        [HttpGet]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access trailer policy items [Perm_JobBase:View]")]
        public async Task<IEnumerable<ChainBase.ReferenceObject>> GetChains()
        {
            return await _trailerPolicyService.GetChainsAsync();
        }

        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create trailer policy items [Perm_JobBase:Create]")]
        public async Task<TrailerPolicy> CreateSingle([FromBody] TrailerPolicy job)
        {
            var result = await _trailerPolicyService.CreateAsync(job);
            result?.Protect(_dataProtector);

            return result;
        }

        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update trailer policy items [Perm_JobBase:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer policy item to update was not found")]
        public async Task<TrailerPolicy> UpdateSingle(long id, [FromBody] TrailerPolicy job)
        {
            var result = await _trailerPolicyService.UpdateAsync(id, job);
            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(SetActive), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("setActive")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update trailer policy items [Perm_JobBase:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer policy item to update was not found")]
        public async Task<SellenorList<JobBase4SetActive>> SetActive([FromBody] List<JobBase4SetActive> items)
        {
            var result = await _trailerPolicyService.SetActiveAsync(items);
            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(ChangeOrder), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("order")]
        [HttpPut]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update trailer policy items [Perm_JobBase:Edit]")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer policy item to update was not found")]
        public async Task<SellenorList<TrailerPolicy4Reorder>> ChangeOrder([FromBody] List<TrailerPolicy4Reorder> items)
        {
            var result = await _trailerPolicyService.ChangeOrderAsync(items);
            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete trailer policy items [Perm_JobBase:Edit]")]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody] IEnumerable<long> ids)
        {
            return (await _trailerPolicyService.DeleteAsync(ids)).CreateResponseMessage();
        }

        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete trailer policy items")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Trailer policy item to delete was not found [Perm_JobBase:Edit]")]
        public async Task DeleteSingle(long id)
        {
            await _trailerPolicyService.DeleteAsync(id);
        }
    }
}
