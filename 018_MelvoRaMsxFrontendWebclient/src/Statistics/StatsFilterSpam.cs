/*
 * Selects spam-job rows whose analyse type is one of three authentication analyses. Series values
 * are read from and written to the analyse type member, so rows split by which of the three
 * analyses produced them. The XLS variant inherits this filter unchanged.
 */
using DBSchema;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    /// <summary>Spam analysis</summary>
    public class StatsFilterSpam : StatsFilterAnalyse
    {
        #region IStatistics

        /// <summary>
        /// Keying series by analyse type pairs with the three analyse types allowed in GetFilter.
        /// </summary>
        public override IStatisticsFilter.GetSeriesValue_Func GetSeriesValue => (RPQItem item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQAnalyse.MemberSchema.AnalyseType);
        public override IStatisticsFilter.SetSeriesValue_Func SetSeriesValue => (RPQItem item, object value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQAnalyse.MemberSchema.AnalyseType, value);

        #endregion IStatistics

        #region Konstruktor

        /// <summary>Spam analysis</summary>
        public StatsFilterSpam(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        #endregion Konstruktor

        #region Private Methods

        /// <summary>
        /// Resulting condition: JobType = Spam AND (AnalyseType = AuthenticateBase OR
        /// AuthenticateBase2 OR AuthenticateBase3).
        /// </summary>
        protected override SellenorDBFilter GetFilter()
        {
            SellenorDBFilter retval = new SellenorDBFilter(SellenorDBFilter.Binding.AND);

            retval.AddFilterNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.Spam);

            // The OR bracket keeps the three alternatives together, so the AND binding of retval
            // applies to the bracket as a whole rather than to each analyse type.
            Bracket b = OR;

            b.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.AuthenticateBase);
            b.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.AuthenticateBase2);
            b.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.AuthenticateBase3);

            retval.AddFilterNode(b);

            return retval;
        }

        #endregion Private Methods
    }
}
