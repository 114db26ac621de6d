/*
 * Serves live DLP reporting over HTTP for one DLP configuration, named by the dlp_config_id route
 * segment, and hands all data work to an injected IDlpMetricService. Two actions return the
 * collected metric names and the users. The two POST actions check the metric against that
 * collected list, default and prepare the posted filter, and then pick an accumulator class by
 * whether the filter reports an attachment metric. The accumulator is built from the prepared
 * filter, filled by the service, and its GetResult is returned.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Filters;
using MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Live;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using WebClient.Filters.Auth;
using WebClient.Filters;
using Swashbuckle.Swagger.Annotations;

namespace WebClient.Controllers.DLP
{
    /// <summary>
    /// Every action here is gated twice: by the class-level tenant attribute and by its own
    /// WCActionAuthorize, which names Perm_Dlp:SeePersonal.
    /// </summary>
    [WCAuthorizeTenant]
    [RoutePrefix("api/tellavel/dlp/live")]
    public class DlpLiveController : ApiController
    {
        
        /// <summary>
        /// The only collaborator. It supplies metric lists and users, prepares filters, and fills
        /// accumulators.
        /// </summary>
        private readonly IDlpMetricService _dlpMetricService;

        /// <summary>
        /// Used as the Swagger tag, so all four actions are grouped under one heading.
        /// </summary>
        private const string OperationName = "DLP reporting live";
        /// <summary>
        /// Permission class and permission that every action in this controller passes to
        /// WCActionAuthorize.
        /// </summary>
        private const string PermissionClass = "Perm_Dlp";
        private const string PermissionSeePersonal = "SeePersonal";

        /// <summary>
        /// The service comes in through the constructor, so the controller keeps no state of its
        /// own between requests.
        /// </summary>
        public DlpLiveController(IDlpMetricService dlpMetricService)
        {
            _dlpMetricService = dlpMetricService;
        }

        #region  GetLiveMetrics
        
        [CacheConfigLoad]
        [WCActionAuthorize("GetLiveMetrics", PermissionClass, Permission = PermissionSeePersonal)]

        [Route("{dlp_config_id}/metrics")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [Perm_Dlp:SeePersonal]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        public IEnumerable<string> GetLiveMetrics(string dlp_config_id)
        {
            // The same service call doubles as the validation list for the metric route segment in
            // GetLiveTopN and GetLiveData.
            return _dlpMetricService.GetLiveMetrics(dlp_config_id);
        }
        #endregion

        #region  GetLiveUsers

        [CacheConfigLoad] 
        [WCActionAuthorize("GetLiveUsers", PermissionClass, Permission = PermissionSeePersonal)]
        [Route("{dlp_config_id}/users")]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [Perm_Dlp:SeePersonal]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        public IEnumerable<DlpUser> GetLiveUsers(string dlp_config_id, string prefix = null)
        {
            // prefix is optional and is passed through as null when the request omits it.
            return _dlpMetricService.GetLiveUsers(dlp_config_id, prefix);
        }
        #endregion

        #region  GetLiveTopN
        [CacheConfigLoad] 
        [WCActionAuthorize("GetLiveTopN", PermissionClass, Permission = PermissionSeePersonal)]

        [Route("{dlp_config_id}/{metric}/topn")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [Perm_Dlp:SeePersonal]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Metric name is missing")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Metric name is unknown")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Bad filter")]
        public IEnumerable<DlpUser.TopN> GetLiveTopN(string dlp_config_id, string metric, [FromBody] DlpFilterLiveTopN filter)
        {
            // Rejects a blank metric before any service call. For example, a metric of three
            // spaces fails here rather than at the lookup below.
            if (String.IsNullOrWhiteSpace(metric))
            {
                throw new ExceptionBadRequest("Metric name is missing");
            }

            // Only metrics the service reports as collected for this config are accepted, compared
            // case-insensitively. For example, "Mails" matches a collected "mails". Exists is
            // called on the service's return value, so that value must be a List.
            if (!_dlpMetricService.GetLiveMetrics(dlp_config_id).Exists(item => String.Equals(item, metric, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new ExceptionNotFound($"Metric '{metric}' was not collected");
            }

            // A missing request body gives a null filter. A default filter takes its place so the
            // later calls always get an object.
            filter = filter ?? new DlpFilterLiveTopN();
            // Preparing comes before the attachment test below, so that test reads the filter
            // after the service has seen the metric.
            _dlpMetricService.PrepareFilter(filter, metric);

            // Attachment metrics also need a category. An attachment metric posted with an empty
            // or whitespace CategoryName is rejected with a bad request.
            if (filter.GetIsAttachmentMetric() && String.IsNullOrWhiteSpace(filter.CategoryName))
            {
                throw new ExceptionBadRequest($"Category name for metric '{metric}' was is missing");
            }

            if (filter.GetIsAttachmentMetric())
            {
                // The attachment variant of the top-N accumulator. The service fills it across all
                // users, and GetResult turns it into the response list.
                TopNLiveDataAtta res = new TopNLiveDataAtta(filter);
                _dlpMetricService.FillLiveDataForAll(dlp_config_id, filter, res);
                return res.GetResult();
            }
            else
            {
                // The same flow for non-attachment metrics, with the plain top-N accumulator.
                TopNLiveData res = new TopNLiveData(filter);
                _dlpMetricService.FillLiveDataForAll(dlp_config_id, filter, res);
                return res.GetResult();
            }
        }
        #endregion

       #region  GetLiveData
        [CacheConfigLoad]
        [WCActionAuthorize("GetLiveData", PermissionClass, Permission = PermissionSeePersonal)]

        [Route("{dlp_config_id}/{metric}")]
        [HttpPost]
        [SwaggerOperation(Tags = new[] { OperationName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to see DLP reports [Perm_Dlp:SeePersonal]")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Metric name is missing")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "DLP config ID is missing")]
        [SwaggerResponse(HttpStatusCode.NotFound, "Metric name is unknown")]
        [SwaggerResponse(HttpStatusCode.BadRequest, "Bad filter")]
        public DlpDateBasedData GetLiveData(string dlp_config_id, string metric, [FromBody] DlpFilterLive filter)
        {
            // The same blank-metric check as in GetLiveTopN. Unlike that action, no category is
            // required later on.
            if ( String.IsNullOrWhiteSpace(metric))
            {
                throw new ExceptionBadRequest("Metric name is missing");
            }

            // The metric must be in the collected list for this config, compared
            // case-insensitively, or the request is treated as not found.
            if (!_dlpMetricService.GetLiveMetrics(dlp_config_id).Exists(item => String.Equals(item, metric, StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new ExceptionNotFound($"Metric '{metric}' was not collected");
            }

            // A null body is replaced by a default DlpFilterLive before it is prepared.
            filter = filter ?? new DlpFilterLive();
            // Must run before GetIsAttachmentMetric is read and before either accumulator is
            // constructed from the filter.
            _dlpMetricService.PrepareFilter(filter, metric);

            // Here the service fills per-user data through FillLiveDataForUsers instead of
            // FillLiveDataForAll. The result is date-based, not a top-N list.
            if (filter.GetIsAttachmentMetric())
            {
                // The attachment variant of the per-day, per-user accumulator.
                LiveDataPerDayPerUserAtta res = new LiveDataPerDayPerUserAtta(filter);
                _dlpMetricService.FillLiveDataForUsers(dlp_config_id, filter, res);
                return res.GetResult();
            }
            else
            {
                // The non-attachment per-day, per-user accumulator. It is filled and read the same
                // way.
                LiveDataPerDayPerUser res = new LiveDataPerDayPerUser(filter);
                _dlpMetricService.FillLiveDataForUsers(dlp_config_id, filter, res);
                return res.GetResult();
            }
        }
        #endregion
    }
}
