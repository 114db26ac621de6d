/*
 * Serves DLP collect reporting for a given dlp_config_id by passing each request to the injected
 * IDlpMetricService. The two list actions return the service's results as they are. The two POST
 * actions follow a fixed sequence. They check that the metric name is present and appears,
 * ignoring case, among the config's collected metrics. They then replace a missing body with an
 * empty filter, let PrepareFilter adapt it to the metric, and choose an attachment or
 * non-attachment data holder. The service fills that holder and the holder's GetResult builds the
 * response, so these calls must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Collect;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.DLP
{
    /// <summary>
    /// Every action here names PermissionClass with the SeePersonal permission, so all collect
    /// endpoints share one permission requirement.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/dlp/collect")]
    public class DlpCollectController : ApiController
    {
        /// <summary>
        /// This is the only dependency; it lists metrics and users, prepares filters and fills the
        /// data holders.
        /// </summary>
        private readonly IDlpMetricService _dlpMetricService;

        private const string OperationName = "DLP reporting collect";
        private const string PermissionClass = "Perm_Dlp";

        private const string PermissionSeePersonal = "SeePersonal";

        public DlpCollectController(IDlpMetricService dlpMetricService)
        {
            _dlpMetricService = dlpMetricService;
        }

        /// <summary>
        /// This action has no verb attribute, so Web API's Get-prefix convention maps it to GET.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetCollectMetrics), PermissionClass, Permission = PermissionSeePersonal)]
        [Route("{dlp_config_id}/metrics")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to see DLP reports [{PermissionClass}:{PermissionSeePersonal}]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        public IEnumerable<string> GetCollectMetrics(string dlp_config_id)
        {
            return _dlpMetricService.GetCollectMetrics(dlp_config_id);
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetCollectUsers), PermissionClass, Permission = PermissionSeePersonal)]
        [Route("{dlp_config_id}/users")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to see DLP reports [{PermissionClass}:{PermissionSeePersonal}]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        public IEnumerable<DlpUser> GetCollectUsers(string dlp_config_id, string prefix = null)
        {
            // prefix is optional, and its null default is handed to the service unchanged.
            return _dlpMetricService.GetCollectUsers(dlp_config_id, prefix);
        }

        /// <summary>
        /// Despite the Get prefix, HttpPost makes this action a POST so the filter can arrive in
        /// the body, and the trailing topn segment keeps its route apart from GetCollectData's
        /// {dlp_config_id}/{metric}.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetCollectTopN), PermissionClass, Permission = PermissionSeePersonal)]
        [Route("{dlp_config_id}/{metric}/topn")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to see DLP reports [{PermissionClass}:{PermissionSeePersonal}]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Metric name is missing")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Metric name is unknown")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Bad filter")]
        [HttpPost]
        public IEnumerable<DlpUser.TopN> GetCollectTopN(string dlp_config_id, string metric, [FromBody] DlpFilterCollectTopN filter)
        {
            // Whitespace-only names such as "  " are rejected before the service is queried at
            // all.
            if (string.IsNullOrWhiteSpace(metric))
            {
                throw new ExceptionBadRequest("Metric name is missing");
            }

            // The metric must be one the service reports for this config, and the comparison
            // ignores case, so "Mails" matches a collected "mails". GetCollectMetrics is called
            // again on every request here.
            if (_dlpMetricService.GetCollectMetrics(dlp_config_id).Exists(item =>
                    string.Equals(item, metric, StringComparison.InvariantCultureIgnoreCase)) == false)
            {
                throw new ExceptionNotFound("Metric '" + metric + "' was not collected");
            }

            // A POST with no body binds filter to null, so an empty DlpFilterCollectTopN is used
            // to ensure PrepareFilter always receives an object.
            filter = filter ?? new DlpFilterCollectTopN();

            // PrepareFilter runs before GetIsAttachmentMetric is read, so the branch below is
            // chosen from the filter as prepared for this metric.
            _dlpMetricService.PrepareFilter(filter, metric);

            // In a top-N request, attachment metrics need a CategoryName, and an empty or
            // whitespace name is rejected as a bad request.
            if (filter.GetIsAttachmentMetric() && string.IsNullOrWhiteSpace(filter.CategoryName))
            {
                throw new ExceptionBadRequest("Category name for metric '" + metric + "' was is missing");
            }

            if (filter.GetIsAttachmentMetric())
            {
                // The holder is built from the filter, filled by FillCollectDataForAll, and only
                // then asked for its result; calling GetResult earlier would read an unfilled
                // holder.
                var data = new TopNCollectDataAtta(filter);
                _dlpMetricService.FillCollectDataForAll(dlp_config_id, filter, data);
                return data.GetResult();
            }
            else
            {
                var data = new TopNCollectData(filter);
                _dlpMetricService.FillCollectDataForAll(dlp_config_id, filter, data);
                return data.GetResult();
            }
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetCollectData), PermissionClass, Permission = PermissionSeePersonal)]
        [Route("{dlp_config_id}/{metric}")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden,
            $"Not allowed to see DLP reports [{PermissionClass}:{PermissionSeePersonal}]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Metric name is missing")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Metric name is unknown")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Bad filter")]
        [HttpPost]
        public DlpDateBasedData GetCollectData(string dlp_config_id, string metric, [FromBody] DlpFilterCollect filter)
        {
            // This repeats the validation sequence of GetCollectTopN, but no category name is
            // required for attachment metrics here.
            if (string.IsNullOrWhiteSpace(metric))
            {
                throw new ExceptionBadRequest("Metric name is missing");
            }

            if (_dlpMetricService.GetCollectMetrics(dlp_config_id).Exists(item =>
                    string.Equals(item, metric, StringComparison.InvariantCultureIgnoreCase)) == false)
            {
                throw new ExceptionNotFound("Metric '" + metric + "' was not collected");
            }

            filter = filter ?? new DlpFilterCollect();

            _dlpMetricService.PrepareFilter(filter, metric);

            if (filter.GetIsAttachmentMetric())
            {
                // Here FillCollectDataForUsers is used instead of FillCollectDataForAll, and the
                // result is a single DlpDateBasedData rather than a list.
                var data = new CollectDataPerUserPerDayAtta(filter);
                _dlpMetricService.FillCollectDataForUsers(dlp_config_id, filter, data);
                return data.GetResult();
            }
            else
            {
                var data = new CollectDataPerUserPerDay(filter);
                _dlpMetricService.FillCollectDataForUsers(dlp_config_id, filter, data);
                return data.GetResult();
            }
        }
    }
}
