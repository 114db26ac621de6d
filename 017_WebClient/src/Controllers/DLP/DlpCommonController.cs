/*
 * Exposes two read-only DLP reporting endpoints under api/tellavel/dlp, both declared with the
 * Perm_Dlp View permission. The configuration list is loaded from IDlpCollectConfigService and
 * passed through Protect with the injected IDataProtector before it becomes a SellenorList. The
 * attachment category lookup is handed straight to IDlpMetricService.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.DLP
{
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/dlp")]
    public class DlpCommonController : ApiController
    {
        private readonly IDlpCollectConfigService _dlpCollectConfigService;
        private readonly IDlpMetricService _dlpMetricService;
        /// <summary>
        /// Only GetConfigurations uses this, to protect the loaded configs before they are
        /// returned.
        /// </summary>
        private readonly IDataProtector _dataProtector;

        private const string OperationName = "DLP reporting common";
        private const string PermissionClass = "Perm_Dlp";
        private const string PermissionView = "View";

        public DlpCommonController(IDlpCollectConfigService dlpCollectConfigService, IDlpMetricService dlpMetricService, IDataProtector dataProtector)
        {
            _dlpCollectConfigService = dlpCollectConfigService;
            _dlpMetricService = dlpMetricService;
            _dataProtector = dataProtector;
        }

        /// <summary>
        /// This action has no verb attribute, so it is a GET by Web API's Get-prefix convention,
        /// and the Obsolete attribute only marks it; it still serves requests.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetConfigurations), PermissionClass, Permission = PermissionView)]
        [Route("config")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to see DLP reports [{PermissionClass}:{PermissionView}]")]
        [Obsolete("This method is obsolete since 24.4. Use the new DLP Collect Configuration API.")]
        public async Task<SellenorList<DLPCollectConfig>> GetConfigurations()
        {
            var dlpCollectConfigs = await _dlpCollectConfigService.GetAllDlpCollectConfigsAsync();
            // Protection is applied to the configs before they are serialised. A null list skips
            // this step and is still passed to ToSellenorList.
            dlpCollectConfigs?.Protect(_dataProtector);

            return dlpCollectConfigs.ToSellenorList();
        }

        /// <summary>
        /// This route sits directly under dlp rather than dlp/collect, so it does not clash with
        /// the collect controller's {dlp_config_id}/metrics route.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAttachmentCategories), PermissionClass, Permission = PermissionView)]
        [Route("{dlp_config_id}/metrics/categories")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to see DLP reports [{PermissionClass}:{PermissionView}]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        public IEnumerable<FingerPrintCategory.ReferenceObject> GetAttachmentCategories(string dlp_config_id)
        {
            // No validation happens here; the config id is passed to the service exactly as bound
            // from the route.
            return _dlpMetricService.GetAttachmentCategories(dlp_config_id);
        }
    }
}
