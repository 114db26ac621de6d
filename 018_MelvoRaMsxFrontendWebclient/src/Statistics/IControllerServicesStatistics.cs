/*
 * Serves statistics to controllers. The report methods take start and end dates as strings, most
 * of them also a scale string, plus a filter or a server, and return typed statistics lists. The
 * GenerateXls overloads turn statistics values or a CSV request into an HTTP response.
 * GetProcessor hands out the per-user IStatisticsProcessor, whose methods take parsed dates and an
 * integer scale instead.
 */
using DBSchema;
using DBSchema.Poco;
using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Serializing;
using System.Collections.Generic;
using System.Net.Http;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public interface IControllerServicesStatistics
    {
        StatisticsItemsList<RPQAction> GetAction51Report(string startDate, string endDate, string scale, StatsFilterAction filter);

        StatisticsItemsList<RPQAnalyse> GetAnalyse51Report(string startDate, string endDate, string scale, StatsFilterAnalyse filter);

        StatisticsItemsList<RPQAnalyse> GetAnalyse53Report(string startDate, string endDate, string scale, StatsFilterAnalyse filter);

        StatisticsItemsList<RPQThroughput> GetThroughput51Report(string startDate, string endDate, string scale, string server, int? timeOffset);

        StatisticsItemsList<RPQTop10Virus> GetTop10Virus51Report(string startDate, string endDate, string server = null);

        /// <summary>
        /// maxSeriesCount is optional here but must be passed, though it may be null, in the
        /// TopNCount variant.
        /// </summary>
        HttpResponseMessage GenerateXls(Stats2XLSRequestBase req, List<RPQItemWrapper> statsValuesList, int? maxSeriesCount = null);

        HttpResponseMessage GenerateXls_TopNCount(Stats2XLSRequestBase req, List<RPQItemWrapper> statsValuesList, int? maxSeriesCount);

        HttpResponseMessage GenerateXls(CSV2XLSRequest req);

        IStatisticsProcessor GetProcessor(string username);
    }
}
