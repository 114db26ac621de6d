/*
 * Serves fingerprint categories as a configuration resource with list, read, create, update,
 * single delete and bulk delete. Each action checks a Perm_FingerPrintCategory permission and
 * forwards to the category service with no cancellation. Results that leave the API pass through
 * Protect with the injected data protector; the bulk delete instead converts the service's result
 * into an HTTP response. Reads carry CacheConfigLoad and writes carry WCActionModifiesConfig,
 * alongside the class-level WCAuthorizeConfig.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

using MelvoRa.Gemini.Poco;

using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints;

using Swashbuckle.Swagger.Annotations;

using TC.Poco;

using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config
{
    /// <summary>
    /// Every action shares the class-level config authorization and the route prefix; the
    /// per-action permission is the only access difference between them.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/fingerprint/category")]
    public class FingerPrintCategoryController : ApiController
    {
        /// <summary>
        /// These constants feed the permission attribute and Swagger. The class name must match the
        /// one quoted in the response descriptions.
        /// </summary>
        private const string SwaggerDisplayName = "Fingerprint categories";
        private const string PermissionClass = "Perm_FingerPrintCategory";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        private readonly IFingerPrintCategoryService _fingerPrintCategoryService;
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// A missing category service fails fast at construction, while the protector is kept
        /// without a check.
        /// </summary>
        public FingerPrintCategoryController(IFingerPrintCategoryService fingerPrintCategoryService, IDataProtector dataProtector)
        {
            _fingerPrintCategoryService = fingerPrintCategoryService ?? throw new ArgumentNullException(nameof(fingerPrintCategoryService));
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access fingerprint categories [Perm_FingerPrintCategory:View]", Type = null)]
        public async Task<SellenorList<FingerPrintCategory>> GetAll()
        {
            // A null list skips protection and goes back as null. A non-null list is protected
            // before it is returned.
            SellenorList<FingerPrintCategory> result = await _fingerPrintCategoryService.GetAllAsync(CancellationToken.None);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// Numeric-only route parameter: a non-numeric segment after the prefix matches no action
        /// here.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access fingerprint categories [Perm_FingerPrintCategory:View]", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested fingerprint category was not found", Type = null)]
        public async Task<FingerPrintCategory> GetSingle(long id)
        {
            FingerPrintCategory result = await _fingerPrintCategoryService.GetAsync(id, CancellationToken.None);
            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create fingerprint categories [Perm_FingerPrintCategory:Create]", Type = null)]
        public async Task<FingerPrintCategory> CreateSingle([FromBody] FingerPrintCategory cat)
        {
            // Protection is applied to the created category returned by the service, not to the
            // incoming cat.
            FingerPrintCategory result = await _fingerPrintCategoryService.CreateAsync(cat, CancellationToken.None);
            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update fingerprint categories [Perm_FingerPrintCategory:Edit]", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Fingerprint category to update was not found", Type = null)]
        public async Task<FingerPrintCategory> UpdateSingle(long id, [FromBody] FingerPrintCategory cat)
        {
            // The id comes from the route and the changes from the body. Both go to the service
            // unchanged.
            FingerPrintCategory result = await _fingerPrintCategoryService.UpdateAsync(id, cat, CancellationToken.None);
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// Without an explicit verb attribute, the "Delete" name prefix makes this answer HTTP
        /// DELETE on the bare prefix, with the ids as a JSON array in the body.
        /// </summary>
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("")]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access fingerprint categories [Perm_FingerPrintCategory:Delete]", Type = null)]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody]IEnumerable<long> ids)
        {
            DeleteMultipleResult result = await _fingerPrintCategoryService.DeleteAsync(ids, CancellationToken.None);
            // The response status and content come from the delete result's own
            // CreateResponseMessage, not from this controller.
            return result.CreateResponseMessage();
        }

        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete fingerprint categories [Perm_FingerPrintCategory:Delete]", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Fingerprint category to delete was not found", Type = null)]
        public async Task DeleteSingle(long id)
        {
            // On success nothing is returned. The documented NotFound case does not arise in this
            // method itself.
            await _fingerPrintCategoryService.DeleteAsync(id, CancellationToken.None);
        }
    }
}
