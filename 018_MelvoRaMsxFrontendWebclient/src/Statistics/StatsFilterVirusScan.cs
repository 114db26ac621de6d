/*
 * Builds the filter for regular virus-scan statistics: a row must have one of three job types and
 * one of three analyse types, and series are grouped by JobName.
 */
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class StatsFilterVirusScan : StatsFilterAnalyse
    {
        public StatsFilterVirusScan(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        public override GetSeriesValue_Func GetSeriesValue => (item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQBase.MemberSchema.JobName);

        public override SetSeriesValue_Func SetSeriesValue => (item, value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQBase.MemberSchema.JobName, value);

        /// <summary>
        /// The result is (JobType Inbound OR Intern OR Reprocess) AND (AnalyseType NEC OR Sophos OR
        /// CareWin), with the base class ANDing a server condition on top. Example: an Intern job
        /// analysed by Sophos matches, while a job of any other job type does not, whatever its
        /// analyse type.
        /// </summary>
        protected override SellenorDBFilter GetFilter()
        {
            SellenorDBFilter result = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
            var jobTypeFilter = SellenorDBFilter.OR;
            jobTypeFilter.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.Inbound);
            jobTypeFilter.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.Intern);
            jobTypeFilter.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.Reprocess);
            result.AddFilterNode(jobTypeFilter);

            var analyseTypeFilter = SellenorDBFilter.OR;
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.NEC);
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.Sophos);
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.CareWin);
            result.AddFilterNode(analyseTypeFilter);
            return result;
        }
    }
}
