/*
 * Serves statistics reports over HTTP. Each report has a GET action that returns a typed list, and
 * a POST action under an xls sub-route that returns a spreadsheet response. GET actions put their
 * query parameters into a report-specific filter object, or pass them on directly, and call the
 * injected statistics service. The xls actions read the same values from a posted Stats2XLSRequest
 * and run the same kind of service query. They flatten the result with a matching wrapper's
 * ConvertList and pass it back to the service to build the spreadsheet. The controller holds no
 * state besides the service reference.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using MelvoRa.Msx.Frontend.Serializing;
using DBSchema;
using DBSchema.Poco;
using MelvoRa.Msx.Frontend.Webclient.Statistics;
using Swashbuckle.Swagger.Annotations;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Monitor
{
    /// <summary>
    /// Every route below is relative to this prefix, so the bad-mail GET answers at
    /// api/gbs/reporting.svc/stats/badmail. The two token types are combined with a bitwise OR into
    /// one value for the class-level type check, which applies to every action here.
    /// </summary>
    [RoutePrefix("api/gbs/reporting.svc/stats")]
    [WCAuthorizeByType(ObjAccess.Root.TokenType.Master | ObjAccess.Root.TokenType.Tenant)]
    public class StatisticsBasicController : ApiController
    {
        /// <summary>
        /// Used only as the Swagger tag, which groups every action of this controller under one
        /// heading in the generated API description.
        /// </summary>
        private const string OperationName = "Basic statistics";
        /// <summary>
        /// Declared const because attribute arguments must be compile-time constants. The same
        /// value feeds both the permission check and the 403 description text, so changing it
        /// changes both together.
        /// </summary>
        private const string PermissionClass = "Perm_Statistics";
        /// <summary>
        /// Every action requires this same permission within the class. The actions differ only in
        /// the action name given to the authorize attribute.
        /// </summary>
        private const string PermissionView = "View";

        /// <summary>
        /// Carries out every query and every spreadsheet build, so no action in this class computes
        /// statistics itself.
        /// </summary>
        private readonly IControllerServicesStatistics _controllerServicesStatistics;

        public StatisticsBasicController(IControllerServicesStatistics controllerServicesStatistics)
        {
            _controllerServicesStatistics = controllerServicesStatistics;
        }

        /// <summary>
        /// GET actions take the dates and scale as raw strings and forward them unparsed, so any
        /// parsing or validation of their format happens in the service. Server and timeOffset are
        /// optional and arrive as null when the query string omits them.
        /// </summary>
        [HttpGet]
        [Route("badmail")]
        [WCActionAuthorize("Badmail", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQAction> Badmail(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // Bad mail and quarantines are the only two reports that use GetAction51Report and
            // yield RPQAction rows. The filter object is what tells that shared service method
            // which of the two to build.
            var filter = new StatsFilterBadmail(server, timeOffset);
            return _controllerServicesStatistics.GetAction51Report(startDate, endDate, scale, filter);
        }

        /// <summary>
        /// Each xls action mirrors the GET of the same name. It takes its inputs from a request
        /// body so that the same request object can be handed to the spreadsheet call.
        /// </summary>
        [HttpPost]
        [Route("badmail/xls")]
        [WCActionAuthorize("BadmailXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage BadmailXLS([FromBody] Stats2XLSRequest req)
        {
            // TimeOffset is read through req.StatsRequest, so both req and its StatsRequest must
            // be non-null, or this line throws a NullReferenceException before any query runs.
            var filter = new StatsFilterBadmail(req.Server, req.StatsRequest.TimeOffset);
            // Calls the same service method as the GET action, but the dates and scale come from
            // the body's StartDateStr, EndDateStr and RPQScaleStr instead of the query string.
            // ConvertList then turns the returned list into wrapper rows for the spreadsheet step.
            var rpqData = RPQActionWrapper.ConvertList(_controllerServicesStatistics.GetAction51Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, filter));
            // Passes the request again alongside the converted rows, and returns the HTTP response
            // built by the service unchanged.
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }

        [HttpGet]
        [Route("quarantines")]
        [WCActionAuthorize("Quarantines", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQAction> Quarantines(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // Uses the same service method as bad mail, and only the filter class differs. The two
            // reports therefore share the RPQAction row type and the RPQActionWrapper conversion.
            var filter = new StatsFilterQuarantines(server, timeOffset);
            return _controllerServicesStatistics.GetAction51Report(startDate, endDate, scale, filter);
        }

        [HttpPost]
        [Route("quarantines/xls")]
        [WCActionAuthorize("QuarantinesXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage QuarantinesXLS([FromBody] Stats2XLSRequest req)
        {
            // Both quarantine actions build the same filter class, so the GET and the spreadsheet
            // run the same query for the same inputs. The sandbox, spam and store-access pairs do
            // not.
            var filter = new StatsFilterQuarantines(req.Server, req.StatsRequest.TimeOffset);
            var rpqData = RPQActionWrapper.ConvertList(_controllerServicesStatistics.GetAction51Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, filter));
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }
        [HttpGet]
        [Route("virusscan")]
        [WCActionAuthorize("Virusscan", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQAnalyse> Virusscan(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // Virus scan and most reports after it go through GetAnalyse51Report and return
            // RPQAnalyse rows. Throughput, top-ten virus and archive take other service methods.
            var filter = new StatsFilterVirusScan(server, timeOffset);
            return _controllerServicesStatistics.GetAnalyse51Report(startDate, endDate, scale, filter);
        }

        [HttpPost]
        [Route("virusscan/xls")]
        [WCActionAuthorize("VirusscanXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage VirusscanXLS([FromBody] Stats2XLSRequest req)
        {
            // Uses the same StatsFilterVirusScan class as the GET, so both endpoints apply one
            // filter definition.
            var filter = new StatsFilterVirusScan(req.Server, req.StatsRequest.TimeOffset);
            var rpqData = RPQAnalyseWrapper.ConvertList(_controllerServicesStatistics.GetAnalyse51Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, filter));
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }

        [HttpGet]
        [Route("virusscansb")]
        [WCActionAuthorize("VirusscanSB", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQAnalyse> VirusscanSB(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // The sandbox GET uses StatsFilterVirusScanSandBox, while its xls twin uses a separate
            // XLS filter class. A change to one sandbox filter does not carry over to the other.
            var filter = new StatsFilterVirusScanSandBox(server, timeOffset);
            return _controllerServicesStatistics.GetAnalyse51Report(startDate, endDate, scale, filter);
        }

        [HttpPost]
        [Route("virusscansb/xls")]
        [WCActionAuthorize("VirusscanSBXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage VirusscanSBXLS([FromBody] Stats2XLSRequest req)
        {
            // Builds StatsFilterVirusScanSandBoxXLS rather than the GET's filter. The spreadsheet
            // therefore reflects whatever that class selects, which need not match the data the
            // sandbox GET returns for the same inputs.
            var filter = new StatsFilterVirusScanSandBoxXLS(req.Server, req.StatsRequest.TimeOffset);
            var rpqData = RPQAnalyseWrapper.ConvertList(_controllerServicesStatistics.GetAnalyse51Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, filter));
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }

        [HttpGet]
        [Route("spam")]
        [WCActionAuthorize("Spam", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQAnalyse> Spam(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // Spam follows the same split as the sandbox report: this GET builds StatsFilterSpam,
            // and the xls action builds StatsFilterSpamXLS.
            var filter = new StatsFilterSpam(server, timeOffset);
            return _controllerServicesStatistics.GetAnalyse51Report(startDate, endDate, scale, filter);
        }

        [HttpPost]
        [Route("spam/xls")]
        [WCActionAuthorize("SpamXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage SpamXLS([FromBody] Stats2XLSRequest req)
        {
            // The XLS-specific spam filter still goes through GetAnalyse51Report and
            // RPQAnalyseWrapper, so only the filter separates this output from the GET.
            var filter = new StatsFilterSpamXLS(req.Server, req.StatsRequest.TimeOffset);
            var rpqData = RPQAnalyseWrapper.ConvertList(_controllerServicesStatistics.GetAnalyse51Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, filter));
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }

        [HttpGet]
        [Route("bridge")]
        [WCActionAuthorize("Bridge", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQAnalyse> Bridge(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // Bridge reuses one filter class for both its GET and xls actions, like bad mail,
            // quarantines and virus scan.
            var filter = new StatsFilterBridge(server, timeOffset);
            return _controllerServicesStatistics.GetAnalyse51Report(startDate, endDate, scale, filter);
        }

        [HttpPost]
        [Route("bridge/xls")]
        [WCActionAuthorize("BridgeXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage BridgeXLS([FromBody] Stats2XLSRequest req)
        {
            var filter = new StatsFilterBridge(req.Server, req.StatsRequest.TimeOffset);
            var rpqData = RPQAnalyseWrapper.ConvertList(_controllerServicesStatistics.GetAnalyse51Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, filter));
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }

        [HttpGet]
        [Route("throughput")]
        [WCActionAuthorize("Throughput", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQThroughput> Throughput(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // Throughput builds no filter object. Server and timeOffset go to
            // GetThroughput51Report as separate arguments, and the rows are RPQThroughput.
            return _controllerServicesStatistics.GetThroughput51Report(startDate, endDate, scale, server, timeOffset);
        }

        [HttpPost]
        [Route("throughput/xls")]
        [WCActionAuthorize("ThroughputXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage ThroughputXLS([FromBody] Stats2XLSRequest req)
        {
            // The throughput ConvertList also receives req.Server, unlike the other wrappers, so
            // the server value is available while the spreadsheet rows are built. TimeOffset still
            // needs a non-null req.StatsRequest.
            var rpqData = RPQThroughputWrapper.ConvertList(_controllerServicesStatistics.GetThroughput51Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, req.Server, req.StatsRequest.TimeOffset), req.Server);
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }

        [HttpGet]
        [Route("top10virus")]
        [WCActionAuthorize("Top10Virus", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQTop10Virus> Top10Virus(string startDate, string endDate, string server = null)
        {
            // Top-ten virus takes no scale and no time offset, so neither this GET nor its xls
            // twin can set them. Only the two dates and an optional server reach the service.
            return _controllerServicesStatistics.GetTop10Virus51Report(startDate, endDate, server);
        }

        [HttpPost]
        [Route("top10virus/xls")]
        [WCActionAuthorize("Top10VirusXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage Top10VirusXLS([FromBody] Stats2XLSRequest req)
        {
            var rpqData = RPQTop10VirusWrapper.ConvertList(_controllerServicesStatistics.GetTop10Virus51Report(req.StartDateStr, req.EndDateStr, req.Server));
            // Calls GenerateXls_TopNCount instead of GenerateXls and passes 10 as the count. The
            // GET action passes no count, so any limit on its list is set inside the service.
            return _controllerServicesStatistics.GenerateXls_TopNCount(req, rpqData, /*Top N*/ 10);
        }

        [HttpGet]
        [Route("archive")]
        [WCActionAuthorize("Archive", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQAnalyse> Archive(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // Archive is the only report here that uses GetAnalyse53Report instead of the 51
            // variant. It still returns RPQAnalyse rows, and its xls action uses the same
            // RPQAnalyseWrapper.
            var filter = new StatsFilterArchive(server, timeOffset);
            return _controllerServicesStatistics.GetAnalyse53Report(startDate, endDate, scale, filter);
        }

        [HttpPost]
        [Route("archive/xls")]
        [WCActionAuthorize("ArchiveXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage ArchiveXLS([FromBody] Stats2XLSRequest req)
        {
            // Uses the same archive filter class and the same 53 method as the GET. Keeping the
            // two archive endpoints consistent means changing both actions together.
            var filter = new StatsFilterArchive(req.Server, req.StatsRequest.TimeOffset);
            var rpqData = RPQAnalyseWrapper.ConvertList(_controllerServicesStatistics.GetAnalyse53Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, filter));
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }

        [HttpGet]
        [Route("storeaccess")]
        [WCActionAuthorize("StoreAccess", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public StatisticsItemsList<RPQAnalyse> StoreAccess(string startDate, string endDate, string scale, string server = null, int? timeOffset = null)
        {
            // The store-access GET builds StatsFilterStoreAccess, while its xls twin builds
            // StatsFilterStoreAccessXLS, the same split as spam and the sandbox report.
            var filter = new StatsFilterStoreAccess(server, timeOffset);
            return _controllerServicesStatistics.GetAnalyse51Report(startDate, endDate, scale, filter);
        }

        [HttpPost]
        [Route("storeaccess/xls")]
        [WCActionAuthorize("StoreAccessXLS", PermissionClass, Permission = PermissionView)]
        [SwaggerOperation(
            Tags = new[] {OperationName})]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access statistics [" + PermissionClass + ":" + PermissionView + "]")]
        [CacheConfigLoad]
        public HttpResponseMessage StoreAccessXLS([FromBody] Stats2XLSRequest req)
        {
            // Last of the three reports whose spreadsheet uses a dedicated XLS filter. The query
            // method stays GetAnalyse51Report, so only the filter decides how this spreadsheet
            // differs from the GET result.
            var filter = new StatsFilterStoreAccessXLS(req.Server, req.StatsRequest.TimeOffset);
            var rpqData = RPQAnalyseWrapper.ConvertList(_controllerServicesStatistics.GetAnalyse51Report(req.StartDateStr, req.EndDateStr, req.RPQScaleStr, filter));
            return _controllerServicesStatistics.GenerateXls(req, rpqData);
        }
    }
}
