/*
 * Selects archive analysis rows whose job name compares not-equal to null, with series values read
 * from and written to the name-server member.
 */
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    /// <summary>Archive analysis</summary>
    public class StatsFilterArchive : StatsFilterAnalyse
    {
        #region IStatistics

        public override IStatisticsFilter.GetSeriesValue_Func GetSeriesValue => (RPQItem item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQBase.MemberSchema.NameServer);
        public override IStatisticsFilter.SetSeriesValue_Func SetSeriesValue => (RPQItem item, object value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQBase.MemberSchema.NameServer, value);

        #endregion IStatistics

        #region Konstruktor

        /// <summary>Archive analysis</summary>
        public StatsFilterArchive(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        #endregion Konstruktor

        #region Private Methods

        /// <summary>
        /// Both nodes sit under AND binding, so a row needs the archive analyse type and a job name
        /// that passes the not-equal-null comparison.
        /// </summary>
        protected override SellenorDBFilter GetFilter()
        {
            var retval = new SellenorDBFilter(SellenorDBFilter.Binding.AND);

            retval.AddFilterNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.Archive);
            // Null is passed as the compared value with Compare.NE, which drops rows whose job
            // name equals null in the filter's terms.
            retval.AddFilterNode(RPQBase.MemberSchema.JobName, null, SellenorDBFilter.Compare.NE);

            return retval;
        }

        #endregion Private Methods
    }
}
