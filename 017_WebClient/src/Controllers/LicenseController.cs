/*
 * Exposes an authorized HTTP GET endpoint that returns the license of the calling user's tenant.
 * The tenant comes from the current-user service, and the license is fetched from the license
 * service and wrapped in a transfer object.
 */
using WebClient.Filters;
using WebClient.Filters.Auth;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Licensing;
using MelvoRa.Msx.Frontend.Serializing.Licensing;
using Swashbuckle.Swagger.Annotations;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;

namespace WebClient.Controllers
{
    [WCAuthorizeAll]
    [RoutePrefix("api/tellavel/licenses")]
    public class LicenseController : ApiController
    {
        private const string SwaggerOperationName = "License";

        private readonly ICurrentUserService _currentUserService;

        private readonly ILicenseService _licenseService;

        public LicenseController(ICurrentUserService currentUserService, ILicenseService licenseService)
        {
            _currentUserService = currentUserService;
            _licenseService = licenseService;
        }

        [Route("")]
        [CacheConfigLoad]
        [SwaggerOperation(Tags = new[] { SwaggerOperationName })]
        [SwaggerResponse(HttpStatusCode.NotFound, "No license available.")]
        public async Task<LicenseDto> GetLicense()
        {
            // The tenant is never taken from the request; it always comes from the authenticated
            // user, so each caller only sees its own tenant's license.
            var tenantId = _currentUserService.GetCurrentUser().TenantId;

            // The awaited license is passed to the LicenseDto constructor; Swagger documents a
            // NotFound response when no license is available.
            return new LicenseDto(await _licenseService.GetLicenseAsync(tenantId));
        }
    }
}
