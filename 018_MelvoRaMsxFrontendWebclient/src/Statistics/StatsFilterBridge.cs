/*
 * Selects processing-time analysis rows from two mail job types, with series values read from and
 * written to the name-server member.
 */
using DBSchema;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    /// <summary>Bridge analysis</summary>
    public class StatsFilterBridge : StatsFilterAnalyse
    {
        #region IStatistics

        public override IStatisticsFilter.GetSeriesValue_Func GetSeriesValue => (RPQItem item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQBase.MemberSchema.NameServer);
        public override IStatisticsFilter.SetSeriesValue_Func SetSeriesValue => (RPQItem item, object value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQBase.MemberSchema.NameServer, value);

        #endregion IStatistics

        #region Konstruktor

        /// <summary>Bridge analysis</summary>
        public StatsFilterBridge(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        #endregion Konstruktor

        #region Private Methods

        protected override SellenorDBFilter GetFilter()
        {
            var retval = new SellenorDBFilter(SellenorDBFilter.Binding.AND);

            // The job types go into their own OR bracket so that either one qualifies; adding them
            // straight to the AND filter would require a row to have both job types at once.
            Bracket orJobType = OR;

            orJobType.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.MailRestrictionsDOMS);
            orJobType.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.MailProcessing);

            retval.AddFilterNode(orJobType);
            // This condition is ANDed with the bracket: a MailProcessing row with analyse type
            // ProcessingTime matches, while a MailProcessing row with any other analyse type does
            // not.
            retval.AddFilterNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.ProcessingTime);

            return retval;
        }

        #endregion Private Methods
    }
}
