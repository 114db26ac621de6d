/*
 * Builds the filter for sandbox and cloud scan statistics, grouping series by the raw AnalyseType
 * value so that each analyse type gets its own series.
 */
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class StatsFilterVirusScanSandBox : StatsFilterAnalyse
    {
        public StatsFilterVirusScanSandBox(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        public override GetSeriesValue_Func GetSeriesValue => (item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQAnalyse.MemberSchema.AnalyseType);

        public override SetSeriesValue_Func SetSeriesValue => (item, value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQAnalyse.MemberSchema.AnalyseType, value);

        protected override SellenorDBFilter GetFilter()
        {
            SellenorDBFilter result = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
            // Uses the same three job types as StatsFilterVirusScan, but the two lists are
            // separate, so changing one leaves the other as it is.
            var jobTypeFilter = SellenorDBFilter.OR;

            jobTypeFilter.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.Inbound);
            jobTypeFilter.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.Intern);
            jobTypeFilter.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.Reprocess);
            result.AddFilterNode(jobTypeFilter);

            // Any of these six analyse types passes, and rows analysed by NEC, Sophos or CareWin
            // are left to StatsFilterVirusScan. Example: an Inbound job checked by VirusTotal
            // matches, while the same job checked by Sophos does not.
            var analyseTypeFilter = SellenorDBFilter.OR;
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.PatternCloud);
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.BitDefender);
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.GoogleCloud);
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.VirusTotal);
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.FireEyeWebUI);
            analyseTypeFilter.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.FireEyeApi);
            result.AddFilterNode(analyseTypeFilter);
            return result;
        }
    }
}
