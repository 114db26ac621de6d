/*
 * Serves HTTP endpoints that report baseline metrics for one DLP configuration: the collected
 * metric names, matching users, aggregated baseline data, top users for a metric, and one user's
 * baseline. Each data endpoint rejects a blank metric, and one missing from the config's collected
 * list, before it reaches the metric service. It then lets the service prepare the filter for that
 * metric and picks an attachment or non-attachment collector from the prepared filter. The service
 * fills that collector, and the collector's data or user list is returned.
 */
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Baseline;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System;
using System.Collections.Generic;
using System.Net;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.DLP
{
    /// <summary>
    /// Every request must pass the tenant check on the class before the per-action permission
    /// attribute is evaluated.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/dlp/baseline")]
    public class DlpBaselineController : ApiController
    {
        /// <summary>
        /// Swagger tag shared by every action, so they appear as one group in the generated API
        /// docs.
        /// </summary>
        private const string OperationName = "DLP reporting baseline";

        /// <summary>
        /// Permission class and names given to WCActionAuthorize; View guards the metric list and
        /// the aggregate data, while SeePersonal guards every endpoint that returns per-user
        /// information.
        /// </summary>
        private const string PermissionClass = "Perm_Dlp";
        private const string PermissionView = "View";
        private const string PermissionSeePersonal = "SeePersonal";

        /// <summary>
        /// Only dependency; every action delegates metric lookup, filter preparation and data
        /// loading to it.
        /// </summary>
        private readonly IDlpMetricService _dlpMetricService;

        public DlpBaselineController(IDlpMetricService dlpMetricService)
        {
            _dlpMetricService = dlpMetricService;
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetBaselineMetrics", PermissionClass, Permission = PermissionView)]
        [Route("{dlp_config_id}/metrics")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        public IEnumerable<string> GetBaselineMetrics(string dlp_config_id)
        {
            // Returns the metric names collected for the config; the data endpoints below check
            // the requested metric against this same list.
            return _dlpMetricService.GetBaselineMetrics(dlp_config_id);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetBaselineUsers", PermissionClass, Permission = PermissionSeePersonal)]
        [Route("{dlp_config_id}/users")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [" + PermissionClass + ":" + PermissionSeePersonal + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        public IEnumerable<DlpUser> GetBaselineUsers(string dlp_config_id, string prefix)
        {
            // The prefix is handed to the service unchanged, and the service decides how it
            // narrows the returned users.
            return _dlpMetricService.GetBaselineUsers(dlp_config_id, prefix);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetBaselineData", PermissionClass, Permission = PermissionView)]
        [Route("{dlp_config_id}/{metric}")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [" + PermissionClass + ":" + PermissionView + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Metric name is missing")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Metric name is unknown")]
        public DlpBaselineData GetBaselineData(string dlp_config_id, string metric, [FromBody] DlpFilterBaseline filter)
        {
            // A null, empty or whitespace-only metric name fails with BadRequest before any
            // service call is made.
            if (string.IsNullOrWhiteSpace(metric))
            {
                throw new ExceptionBadRequest("Metric name is missing");
            }
            // The match ignores case, so a request for "sent" passes when "Sent" was collected; a
            // name not in the list gives NotFound.
            if (!_dlpMetricService.GetBaselineMetrics(dlp_config_id).Exists(item => String.Equals(item, metric, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new ExceptionNotFound("Metric '" + metric + "' was not collected");
            }
            // A missing request body is replaced by a default filter, so PrepareFilter and the
            // collectors always receive an instance.
            filter = filter ?? new DlpFilterBaseline();
            // Runs before the branch, so GetIsAttachmentMetric is read from the filter after the
            // service has prepared it for this metric.
            _dlpMetricService.PrepareFilter(filter, metric);

            // Both collectors are built from the same filter, filled by the same service call and
            // read back with GetData; only the collector type differs.
            if (filter.GetIsAttachmentMetric())
            {
                var baselineData = new BaselineDataAtta(filter);
                // The service fills the collector passed in instead of returning data, so the
                // result is read from the collector afterwards.
                _dlpMetricService.GetBaselineData(dlp_config_id, filter, baselineData);
                return baselineData.GetData();
            } else 
            { 
                var baselineData = new BaselineData(filter);
                _dlpMetricService.GetBaselineData(dlp_config_id, filter, baselineData);
                return baselineData.GetData();
            }
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetBaselineUsers", PermissionClass, Permission = PermissionSeePersonal)]
        [Route("{dlp_config_id}/{metric}/users")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [" + PermissionClass + ":" + PermissionSeePersonal + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Metric name is missing")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Metric name is unknown")]
        public IList<DlpUser.TopN> GetBaselineUsers(string dlp_config_id, string metric, [FromBody] DlpFilterBaseline filter)
        {
            // Uses the same validation and filter preparation as the aggregate endpoint; only the
            // final read differs, returning the collector's user list instead of its data.
            if (string.IsNullOrWhiteSpace(metric))
            {
                throw new ExceptionBadRequest("Metric name is missing");
            }
            if (!_dlpMetricService.GetBaselineMetrics(dlp_config_id).Exists(item => String.Equals(item, metric, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new ExceptionNotFound("Metric '" + metric + "' was not collected");
            }
            filter = filter ?? new DlpFilterBaseline();
            _dlpMetricService.PrepareFilter(filter, metric);

            if (filter.GetIsAttachmentMetric())
            {
                var baselineData = new BaselineDataAtta(filter);
                _dlpMetricService.GetBaselineData(dlp_config_id, filter, baselineData);
                return baselineData.GetUsers();
            } else
            { 
                var baselineData = new BaselineData(filter);
                _dlpMetricService.GetBaselineData(dlp_config_id, filter, baselineData);
                return baselineData.GetUsers();
            }
        }

        [CacheConfigLoad]
        [WCActionAuthorize("GetBaselineData", PermissionClass, Permission = PermissionSeePersonal)]
        [Route("{dlp_config_id}/{metric}/user")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [" + PermissionClass + ":" + PermissionSeePersonal + "]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Metric name is missing")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Metric name is unknown")]
        [SwaggerResponse(HttpStatusCode.NotFound, "User has no baseline")]
        public DlpBaselineData GetBaselineData(string dlp_config_id, string metric, [FromBody] DlpFilterBaselineUser filter)
        {
            if (string.IsNullOrWhiteSpace(metric))
            {
                throw new ExceptionBadRequest("Metric name is missing");
            }
            if (!_dlpMetricService.GetBaselineMetrics(dlp_config_id).Exists(item => String.Equals(item, metric, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new ExceptionNotFound("Metric '" + metric + "' was not collected");
            }
            // A null body and a blank UserId both end here, because filter?.UserId is null for a
            // null filter; unlike the other endpoints, no default filter is built.
            if (string.IsNullOrWhiteSpace(filter?.UserId))
            {
                throw new ExceptionBadRequest("User ID is missing");
            }
            // The filter is non-null at this point, guaranteed by the UserId check above.
            _dlpMetricService.PrepareFilter(filter, metric);

            // Single-user collectors are filled through GetBaselineDataForUser rather than
            // GetBaselineData.
            if (filter.GetIsAttachmentMetric())
            {
                var baselineData = new BaselineDataSingleUserAtta(filter);
                _dlpMetricService.GetBaselineDataForUser(dlp_config_id, filter, baselineData);
                return baselineData.GetData();
            } else 
            { 
                var baselineData = new BaselineDataSingleUser(filter);
                _dlpMetricService.GetBaselineDataForUser(dlp_config_id, filter, baselineData);
                return baselineData.GetData();
            }
        }
    }
}
