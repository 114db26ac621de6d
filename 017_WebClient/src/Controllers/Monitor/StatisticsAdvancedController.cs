/*
 * Serves six POST endpoints for advanced statistics, grouped in pairs. Each report endpoint
 * returns a statistics list, and its xls twin rebuilds the same query from an export request and
 * returns a spreadsheet response. Restrictions reads the analyse report. Deleted and quarantines
 * both read the action report and differ in the filter class they build. All querying and
 * spreadsheet generation go through the injected statistics service, which is the controller's
 * only state.
 */
using MelvoRa.Msx.Frontend;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Statistics;
using System.Net.Http;
using System.Web.Http;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// The two token types are OR-combined into one flags value for the class-level check. Each
    /// action also adds its own permission check.
    /// </summary>
    [WCAuthorizeByType(ObjAccess.Root.TokenType.Master | ObjAccess.Root.TokenType.Tenant)]
    [RoutePrefix("api/tellavel/reporting.svc/stats/adv")]
    public class StatisticsAdvancedController : ApiController
    {
        /// <summary>
        /// Swagger tag that groups all six operations under one heading.
        /// </summary>
        private const string OperationName = "Advanced statistics";
        /// <summary>
        /// Every action's WCActionAuthorize checks this class and the View permission below. The
        /// Forbidden response text repeats both as literals, so a rename here must also be made in
        /// that text.
        /// </summary>
        private const string PermissionClass = "Perm_Statistics";
        private const string PermissionView = "View";

        /// <summary>
        /// Every action delegates both the report query and xls generation to this service.
        /// </summary>
        private readonly IControllerServicesStatistics _controllerServicesStatistics;

        public StatisticsAdvancedController(IControllerServicesStatistics controllerServicesStatistics)
        {
            this._controllerServicesStatistics = controllerServicesStatistics;
        }

        [CacheConfigLoad]
        [WCActionAuthorize("Restrictions", PermissionClass, Permission = PermissionView)]
        [HttpPost, Route("restrictions")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new string[] { OperationName })]
        public DBSchema.Poco.StatisticsItemsList<DBSchema.RPQAnalyse> Restrictions([FromBody] StatsRequestFilterAnalyse param)
        {
            // The date range and scale strings pass through unchanged. The filter object bundles
            // the client filter, server and time offset.
            return this._controllerServicesStatistics.GetAnalyse53Report(param.StartDateStr,
                param.EndDateStr, param.RPQScaleStr, new StatsFilterAdvRestrictions(param.MyFilter, param.Server, param.TimeOffset));
        }

        [WCActionAuthorize("RestrictionsXLS", PermissionClass, Permission = PermissionView)]
        [HttpPost, Route("restrictions/xls")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new string[] { OperationName })]
        public HttpResponseMessage RestrictionsXLS([FromBody] AdvStats2XLSRequest req)
        {
            // Only JobNames is copied from the export filter. The other FilterAnalyse fields keep
            // their defaults.
            var filterAnalyse = new StatsRequestFilterAnalyse.FilterAnalyse
                { JobNames = req.Filter.JobNames };
            var filterAdvRestrictions =
                new StatsFilterAdvRestrictions(filterAnalyse, req.Server, req.StatsRequest.TimeOffset);
            // ConvertList turns the report items into wrapper rows, and GenerateXls receives those
            // rows rather than the raw list.
            var list = RPQAnalyseWrapper.ConvertList(
                this._controllerServicesStatistics.GetAnalyse53Report(req.StartDateStr,
                    req.EndDateStr, req.RPQScaleStr, filterAdvRestrictions));

            // The service receives both the export request and the converted rows and produces the
            // whole HTTP response.
            return this._controllerServicesStatistics.GenerateXls(req, list);
        }

        [WCActionAuthorize("Deleted", PermissionClass, Permission = PermissionView)]
        [HttpPost, Route("deleted")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new string[] { OperationName })]
        public DBSchema.Poco.StatisticsItemsList<DBSchema.RPQAction> Deleted(
            [FromBody] StatsRequestFilterAction param)
        {
            // Uses the same action report as Quarantines. StatsFilterAdvDeleted is what makes this
            // query differ from that one.
            return this._controllerServicesStatistics.GetAction51Report(param.StartDateStr,
                param.EndDateStr, param.RPQScaleStr, new StatsFilterAdvDeleted(param.MyFilter, param.Server, param.TimeOffset));
        }

        [WCActionAuthorize("DeletedXLS", PermissionClass, Permission = PermissionView)]
        [HttpPost, Route("deleted/xls")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new string[] { OperationName })]
        public HttpResponseMessage DeletedXLS([FromBody] AdvStats2XLSRequest req)
        {
            // As in RestrictionsXLS, only JobNames carries over from the export filter.
            var filterAction = new StatsRequestFilterAction.FilterAction
                { JobNames = req.Filter.JobNames };
            // Despite its name, this variable holds a StatsFilterAdvDeleted.
            var filterAdvRestrictions =
                new StatsFilterAdvDeleted(filterAction, req.Server, req.StatsRequest.TimeOffset);
            var list =
                RPQActionWrapper.ConvertList(this._controllerServicesStatistics.GetAction51Report(req.StartDateStr,
                    req.EndDateStr, req.RPQScaleStr, filterAdvRestrictions));

            return this._controllerServicesStatistics.GenerateXls(req, list);
        }

        [CacheConfigLoad]
        [WCActionAuthorize("Quarantines", PermissionClass, Permission = PermissionView)]
        [HttpPost, Route("quarantines")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new string[] { OperationName })]
        public DBSchema.Poco.StatisticsItemsList<DBSchema.RPQAction> Quarantines(
            [FromBody] StatsRequestFilterAction param)
        {
            // The query is identical to Deleted except for the StatsFilterAdvQuarantine filter.
            return this._controllerServicesStatistics.GetAction51Report(param.StartDateStr,
                param.EndDateStr, param.RPQScaleStr, new StatsFilterAdvQuarantine(param.MyFilter, param.Server, param.TimeOffset));
        }

        [CacheConfigLoad]
        [WCActionAuthorize("QuarantinesXLS", PermissionClass, Permission = PermissionView)]
        [HttpPost, Route("quarantines/xls")]
        [Swashbuckle.Swagger.Annotations.SwaggerResponse(System.Net.HttpStatusCode.Forbidden, "Not allowed to access statistics [Perm_Statistics:View]")]
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new string[] { OperationName })]
        public HttpResponseMessage QuarantinesXLS(
            [FromBody] AdvStats2XLSRequest req)
        {
            // Only JobNames is taken from the export filter. Other filter fields stay at their
            // defaults.
            var filterAction = new StatsRequestFilterAction.FilterAction
                { JobNames = req.Filter.JobNames };
            var filterAdvRestrictions =
                new StatsFilterAdvQuarantine(filterAction, req.Server, req.StatsRequest.TimeOffset);
            var list =
                RPQActionWrapper.ConvertList(this._controllerServicesStatistics.GetAction51Report(req.StartDateStr,
                    req.EndDateStr, req.RPQScaleStr, filterAdvRestrictions));

            // Same export path as the other two xls actions, fed with the quarantine rows.
            return this._controllerServicesStatistics.GenerateXls(req, list);
        }
    }
}
