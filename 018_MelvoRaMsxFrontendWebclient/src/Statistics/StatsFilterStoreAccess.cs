/*
 * Selects rows from several store-scanning jobs, each job type paired with the analyse types that
 * count for it. The top-level filter is an OR, and each private helper adds one AND bracket tying
 * a job type to its analyse type or types. A row therefore matches when it fits any one pairing.
 * Series values are read from and written to the analyse type member, and the XLS variant reuses
 * this filter with other accessors.
 */
using DBSchema;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    /// <summary>Store access analysis</summary>
    public class StatsFilterStoreAccess : StatsFilterAnalyse
    {
        #region IStatistics

        public override IStatisticsFilter.GetSeriesValue_Func GetSeriesValue => (RPQItem item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQAnalyse.MemberSchema.AnalyseType);
        public override IStatisticsFilter.SetSeriesValue_Func SetSeriesValue => (RPQItem item, object value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQAnalyse.MemberSchema.AnalyseType, value);

        #endregion IStatistics

        #region Konstruktor

        /// <summary>Store access analysis</summary>
        public StatsFilterStoreAccess(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        #endregion Konstruktor

        #region Private Methods

        protected override SellenorDBFilter GetFilter()
        {
            // OR binding, unlike the other analyses: each bracket added below is one alternative,
            // and the order of the Add calls does not change which rows match.
            var retval = new SellenorDBFilter(SellenorDBFilter.Binding.OR);

            AddJobAvapiFilter(retval);
            AddJobWdVirusDbScanFilter(retval);
            AddJobWdWdFpFilter(retval);
            AddJobCwContentFilter(retval);
            AddJobCwCcFilter(retval);
            AddJobCwSimpleActionFilter(retval);
            AddJobPostProcessDbScanFilter(retval);

            return retval;
        }

        /// <summary>
        /// Adds the alternative JobType = PostProcessDbScan AND AnalyseType = VirusDbScanSingle.
        /// </summary>
        private static void AddJobPostProcessDbScanFilter(SellenorDBFilter retval)
        {
            Bracket b = AND;

            b.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.PostProcessDbScan);
            b.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.VirusDbScanSingle);

            retval.AddFilterNode(b);
        }

        /// <summary>
        /// Adds the alternative JobType = CwSimpleActions AND AnalyseType = CwSimpleActions.
        /// </summary>
        private static void AddJobCwSimpleActionFilter(SellenorDBFilter retval)
        {
            Bracket b = AND;

            b.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.CwSimpleActions);
            b.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.CwSimpleActions);

            retval.AddFilterNode(b);
        }

        /// <summary>
        /// Adds the alternative JobType = CwScanCcx AND AnalyseType = CwCc.
        /// </summary>
        private static void AddJobCwCcFilter(SellenorDBFilter retval)
        {
            Bracket b = AND;

            b.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.CwScanCcx);
            b.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.CwCc);

            retval.AddFilterNode(b);
        }

        /// <summary>
        /// Adds the alternative JobType = CwScanDb AND AnalyseType = CwContent.
        /// </summary>
        private static void AddJobCwContentFilter(SellenorDBFilter retval)
        {
            Bracket b = AND;

            b.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.CwScanDb);
            b.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.CwContent);

            retval.AddFilterNode(b);
        }

        /// <summary>
        /// Adds the alternative JobType = WdDbScanFingerprint AND AnalyseType = WdFp.
        /// </summary>
        private static void AddJobWdWdFpFilter(SellenorDBFilter retval)
        {
            Bracket b = AND;

            b.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.WdDbScanFingerprint);
            b.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.WdFp);

            retval.AddFilterNode(b);
        }

        /// <summary>
        /// Adds JobType = WdDbScan AND (AnalyseType = WdScan_1 OR CwScanDb_1 OR
        /// PostProcessDbScan_1).
        /// </summary>
        private static void AddJobWdVirusDbScanFilter(SellenorDBFilter retval)
        {
            Bracket b = AND;

            b.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.WdDbScan);

            // The analyse types go into an inner OR bracket; added directly to the AND bracket
            // they would all have to hold at once.
            Bracket o = OR;

            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.WdScan_1);
            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.CwScanDb_1);
            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.PostProcessDbScan_1);

            b.AddNode(o);

            retval.AddFilterNode(b);
        }

        /// <summary>
        /// Adds JobType = AvapiInterface AND one of six analyse types. This is the only pairing
        /// here that accepts ProcessingTime, AvapiSecondary and LiveScanDb, and it shares the three
        /// _1 types with the WdDbScan pairing.
        /// </summary>
        private static void AddJobAvapiFilter(SellenorDBFilter retval)
        {
            Bracket b = AND;

            b.AddNode(RPQBase.MemberSchema.JobType, (int)RPQBase.JobTypeValue.AvapiInterface);

            Bracket o = OR;

            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.ProcessingTime);
            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.WdScan_1);
            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.CwScanDb_1);
            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.PostProcessDbScan_1);
            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.AvapiSecondary);
            o.AddNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.LiveScanDb);

            b.AddNode(o);

            retval.AddFilterNode(b);
        }

        #endregion Private Methods
    }
}
