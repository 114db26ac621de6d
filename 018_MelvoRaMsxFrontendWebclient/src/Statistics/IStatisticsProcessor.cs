/*
 * Runs statistics reports for one user over a SellenorDateTime range, with an integer scale and
 * either a filter or a server. It also fills lists supplied by the caller with server names, job
 * types, job names and simple jobs.
 */
using DBSchema;
using DBSchema.Poco;
using MelvoRa.Cymerel;
using MelvoRa.Msx.Frontend.Serializing;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public interface IStatisticsProcessor
    {
        /// <summary>
        /// Exposes a default integer scale, while the report methods take their scale as a required
        /// int.
        /// </summary>
        int DefaultScale { get; }

        StatisticsItemsList<RPQAction> GetReport_v51_QRY_ACTION(SellenorDateTime startDate, SellenorDateTime endDate, int scale, IStatisticsFilter filter);

        StatisticsItemsList<RPQAnalyse> GetReport_v51_QRY_ANALYSE(SellenorDateTime startDate, SellenorDateTime endDate, int scale, IStatisticsFilter filter);

        /// <summary>
        /// Only the throughput report takes an optional time offset, and the top 10 virus report
        /// takes no scale.
        /// </summary>
        StatisticsItemsList<RPQThroughput> GetReport_v51_Throughput(SellenorDateTime startDate, SellenorDateTime endDate, int scale, string server, int? timeOffset);

        StatisticsItemsList<RPQTop10Virus> GetReport_v51_Top10Virus(SellenorDateTime startDate, SellenorDateTime endDate, string server);

        StatisticsItemsList<RPQAnalyse> GetReport_v53_QRY_ANALYSE(SellenorDateTime startDate, SellenorDateTime endDate, int scale, IStatisticsFilter filter);

        void FillServerNames(List<string> serverNames);

        void FillJobTypes(List<JobType> jobTypes);

        void FillJobNames(List<string> jobNames);

        void FillSimpleJobs(List<JobSimple> jobSimples);
    }
}
