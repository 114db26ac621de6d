/*
 * Serves the statistics endpoints. Each report method looks up the current user, gets a statistics
 * processor for that username from the factory, parses the string date and scale parameters, and
 * passes them to the matching processor query along with the filter or server. The XLS methods
 * hand the request options and wrapped rows to ExcelGeneration.Services, which writes to a
 * temporary file path, and return that file's data as a binary HTTP response. Bad parameter
 * strings raise ExceptionBadRequest. Nothing is kept between calls apart from the three injected
 * services.
 */
using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using DBSchema.Poco;
using System.Collections.Generic;
using System.Net.Http;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class ControllerServicesStatistics : IControllerServicesStatistics
    {
        private readonly ICurrentUserService _currentUserService;
        private readonly IMimeTypeResolver _mimeTypeResolver;
        private readonly IStatisticsProcessorsFactory _processorsFactory;

        public ControllerServicesStatistics(
            ICurrentUserService currentUserService,
            IMimeTypeResolver mimeTypeResolver,
            IStatisticsProcessorsFactory processorsFactory
        )
        {
            _currentUserService = currentUserService;
            _mimeTypeResolver = mimeTypeResolver;
            _processorsFactory = processorsFactory;
        }

        public StatisticsItemsList<DBSchema.RPQAction> GetAction51Report(
            string startDate,
            string endDate,
            string scale,
            StatsFilterAction filter
        )
        {
            User user = _currentUserService.GetCurrentUser();
            // The processor is created before any parameter is parsed, so its setup, including the
            // factory's database check, runs even when a date later proves invalid. Its
            // DefaultScale is needed for the scale argument below.
            IStatisticsProcessor processor = GetProcessor(user.Username);
            // Arguments are evaluated left to right, so if both dates are bad the error names
            // startDate. A blank startDate or endDate is passed on as null rather than rejected.
            return processor.GetReport_v51_QRY_ACTION(
                GetDateFromString(startDate),
                GetDateFromString(endDate),
                GetIntFromString(scale, processor.DefaultScale),
                filter
            );
        }

        public StatisticsItemsList<DBSchema.RPQAnalyse> GetAnalyse51Report(
            string startDate,
            string endDate,
            string scale,
            StatsFilterAnalyse filter
        )
        {
            User user = _currentUserService.GetCurrentUser();
            IStatisticsProcessor processor = GetProcessor(user.Username);
            return processor.GetReport_v51_QRY_ANALYSE(
                GetDateFromString(startDate),
                GetDateFromString(endDate),
                GetIntFromString(scale, processor.DefaultScale),
                filter
            );
        }

        public StatisticsItemsList<DBSchema.RPQAnalyse> GetAnalyse53Report(
            string startDate,
            string endDate,
            string scale,
            StatsFilterAnalyse filter
        )
        {
            User user = _currentUserService.GetCurrentUser();
            IStatisticsProcessor processor = GetProcessor(user.Username);
            return processor.GetReport_v53_QRY_ANALYSE(
                GetDateFromString(startDate),
                GetDateFromString(endDate),
                GetIntFromString(scale, processor.DefaultScale),
                filter
            );
        }

        public StatisticsItemsList<DBSchema.RPQThroughput> GetThroughput51Report(
            string startDate,
            string endDate,
            string scale,
            string server,
            int? timeOffset
        )
        {
            User user = _currentUserService.GetCurrentUser();
            // Unlike the action and analyse reports, a blank scale here falls back to the fixed
            // value 24 instead of the processor's DefaultScale, and timeOffset is passed through
            // as given.
            return GetProcessor(user.Username).GetReport_v51_Throughput(
                GetDateFromString(startDate),
                GetDateFromString(endDate),
                GetIntFromString(scale, 24),
                server,
                timeOffset
            );
        }

        public StatisticsItemsList<DBSchema.RPQTop10Virus> GetTop10Virus51Report(
            string startDate,
            string endDate,
            string server = null
        )
        {
            User user = _currentUserService.GetCurrentUser();
            // This report takes no scale, and a null server goes straight to the processor.
            return GetProcessor(user.Username).GetReport_v51_Top10Virus(
                GetDateFromString(startDate),
                GetDateFromString(endDate),
                server
            );
        }

        public HttpResponseMessage GenerateXls(
            Stats2XLSRequestBase req,
            List<RPQItemWrapper> statsValuesList,
            int? maxSeriesCount = null
        )
        {
            using TempFilePersistence tempFilePersistence = new TempFilePersistence();
            // The using declaration keeps the temporary file object alive until the method
            // returns, so reading Data for the response happens before disposal.
            ExcelGeneration.Services.GenerateXLSFromStats(
                req.StatsRequest,
                req.XLSOptions,
                statsValuesList,
                tempFilePersistence.Path,
                maxSeriesCount
            );
            // Every workbook is sent under the fixed name dummy.xlsx, and its MIME type comes from
            // the injected resolver.
            return ResponseHelper.RespondBinaryData(tempFilePersistence.Data, "dummy.xlsx", _mimeTypeResolver);
        }

        public HttpResponseMessage GenerateXls_TopNCount(
            Stats2XLSRequestBase req,
            List<RPQItemWrapper> statsValuesList,
            int? maxSeriesCount
        )
        {
            using TempFilePersistence tempFilePersistence = new TempFilePersistence();
            // Unlike GenerateXls, this call does not pass req.StatsRequest. maxSeriesCount comes
            // first and has no default here, so callers must supply it, possibly as null.
            ExcelGeneration.Services.GenerateXLSFromStats_TopNCount(
                maxSeriesCount,
                req.XLSOptions,
                statsValuesList,
                tempFilePersistence.Path
            );
            return ResponseHelper.RespondBinaryData(tempFilePersistence.Data, "dummy.xlsx", _mimeTypeResolver);
        }

        public HttpResponseMessage GenerateXls(CSV2XLSRequest req)
        {
            using TempFilePersistence tempFilePersistence = new TempFilePersistence();
            // The CSV request is converted as a whole, with no statistics rows or series limit
            // involved.
            ExcelGeneration.Services.GenerateXLSFromCSV(req, tempFilePersistence.Path);
            return ResponseHelper.RespondBinaryData(tempFilePersistence.Data, "dummy.xlsx", _mimeTypeResolver);
        }

        /// <summary>
        /// Each call goes through the factory, which builds a new processor and probes the
        /// statistics database again.
        /// </summary>
        public IStatisticsProcessor GetProcessor(string username)
        {
            return _processorsFactory.GetStatisticsProcessor(username);
        }

        /// <summary>
        /// A blank or whitespace-only string maps to null, a parseable string to its
        /// SellenorDateTime, and anything else to an ExceptionBadRequest that quotes the raw value.
        /// </summary>
        private static SellenorDateTime GetDateFromString(string inDate)
        {
            if (string.IsNullOrWhiteSpace(inDate))
            {
                return null;
            }

            if (!SellenorDateTime.TryParse(inDate, out var result, false))
            {
                throw new ExceptionBadRequest($"Parameter value '{inDate}' is not a valid date!");
            }

            return result;
        }

        /// <summary>
        /// Example: null or "  " gives defaultValue, "12" gives 12, and "abc" or "3000000000"
        /// (beyond int range, so TryParse fails) throws ExceptionBadRequest.
        /// </summary>
        private static int GetIntFromString(string val, int defaultValue)
        {
            if (string.IsNullOrWhiteSpace(val))
            {
                return defaultValue;
            }

            if (!int.TryParse(val, out var result))
            {
                throw new ExceptionBadRequest($"Parameter value '{val}' is not a valid integer!");
            }

            return result;
        }
    }
}
