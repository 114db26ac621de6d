/*
 * Exposes per-user license management under api/tellavel/userlicense. Access is limited at class
 * level by WCAuthorizeTenantOnly and per action by WCActionAuthorize against the
 * Perm_UserLicensing class. Each action hands its body or query values straight to the injected
 * IUserLicenseService and returns that service's result unchanged, so filtering, validation and
 * storage all happen in the service. Only GetAll needs View; every other action, including reading
 * license strings, requires Edit.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Licensing;
using Swashbuckle.Swagger.Annotations;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin
{
    [WCAuthorizeTenantOnly]
    [RoutePrefix("api/tellavel/userlicense")]
    public class UserLicenseController : ApiController
    {
        private const string SwaggerDisplayName = "User licensing";

        /// <summary>
        /// Kept const so it can appear in attribute arguments and in the Swagger Forbidden texts.
        /// Renaming it changes the permission checked as well.
        /// </summary>
        private const string PermissionClass = "Perm_UserLicensing";
        private const string PermissionView = "View";
        private const string PermissionEdit = "Edit";

        /// <summary>
        /// This is the only dependency. The controller holds no other state.
        /// </summary>
        private readonly IUserLicenseService _userLicenseService;

        public UserLicenseController(IUserLicenseService userLicenseService)
        {
            _userLicenseService = userLicenseService;
        }

        [WCActionAuthorize("GetLicenseStrings", PermissionClass, Permission = PermissionEdit)]
        [Route("strings")]
        [HttpGet, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to get user license strings [" + PermissionClass + ":" + PermissionEdit + "]")]
        public IEnumerable<LicenseString> GetLicenseStrings()
        {
            // Reading license strings requires Edit, not View.
            return _userLicenseService.GetLicenseStrings();
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetAll", PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access user licenses [" + PermissionClass + ":" + PermissionView + "]")]
        public List<PerUserLicense> GetAll([FromBody] RequestFiltered req)
        {
            // This listing is a POST so that the RequestFiltered filter can travel in the request
            // body.
            return _userLicenseService.GetAll(req);
        }

        [WCActionAuthorize("Add", PermissionClass, Permission = PermissionEdit)]
        [Route("add")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to add user licenses [" + PermissionClass + ":" + PermissionEdit + "]")]
        public PerUserLicenseList Add([FromBody] RequestResetLicense req)
        {
            // Add and Update take the same RequestResetLicense body and both return a
            // PerUserLicenseList. Only the route and verb tell them apart.
            return _userLicenseService.Add(req);
        }

        [WCActionAuthorize("Update", PermissionClass, Permission = PermissionEdit)]
        [Route("")]
        [HttpPut, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update user licenses [" + PermissionClass + ":" + PermissionEdit + "]")]
        public PerUserLicenseList Update([FromBody] RequestResetLicense req)
        {
            return _userLicenseService.Update(req);
        }

        [WCActionAuthorize("DeleteMulti", PermissionClass, Permission = PermissionEdit)]
        [Route("")]
        [HttpDelete, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete user licenses [" + PermissionClass + ":" + PermissionEdit + "]")]
        public long DeleteMulti([FromBody] RequestRemoveLicense req)
        {
            // DELETE on the root route reads a RequestRemoveLicense body and returns the service's
            // long result unchanged.
            return _userLicenseService.DeleteMulti(req);
        }

        [WCActionAuthorize("DeleteAll", PermissionClass, Permission = PermissionEdit)]
        [Route("by_license")]
        [HttpDelete, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete user licenses [" + PermissionClass + ":" + PermissionEdit + "]")]
        public long DeleteAll([FromBody] RequestByLicenses req)
        {
            // DELETE on by_license takes a RequestByLicenses body instead, and likewise returns
            // the service's long result.
            return _userLicenseService.DeleteAll(req);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("ExportCsv", PermissionClass, Permission = PermissionEdit)]
        [Route("csv/export")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to export user licenses as CSV [" + PermissionClass + ":" + PermissionEdit + "]")]
        public async Task<HttpResponseMessage> ExportCsv([FromBody] RequestFiltered filter)
        {
            // The service builds the whole HttpResponseMessage, so headers and content come from
            // it. The controller only awaits and passes it on.
            return await _userLicenseService.ExportCsv(filter);
        }

        [WCActionAuthorize("ImportCsv", PermissionClass, Permission = PermissionEdit)]
        [Route("csv/import")]
        [HttpPost, SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to import user licenses from CSV [" + PermissionClass + ":" + PermissionEdit + "]")]
        public async Task<HttpResponseMessage> ImportCsv([FromBody] byte[] csvToImport, [FromUri] bool revokeNonExisting = false, [FromUri] bool verbose = false, [FromUri] int waittime_s = -1)
        {
            // The service receives the current Request together with its base URI from GetBaseUri.
            // The query values revokeNonExisting, verbose and waittime_s default to false, false
            // and -1 when absent and are forwarded unchanged.
            return await _userLicenseService.ImportCsv(Request, Request.GetBaseUri(), revokeNonExisting, verbose, waittime_s);
        }
    }
}
