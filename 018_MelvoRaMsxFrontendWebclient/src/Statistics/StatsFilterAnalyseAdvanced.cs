/*
 * Builds the database filter for an analysis that can be narrowed to named jobs. An abstract base
 * keeps the request's analysis filter, passed in at construction, and turns its job names into an
 * OR bracket of equality conditions on the job name member. The concrete restrictions analysis
 * combines that bracket, by AND, with a condition that excludes processing-time analysis rows.
 * Series values are read from and written to the job name member.
 */
using System;
using DBSchema;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.SellenorDBFilter;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public abstract class StatsFilterAnalyseAdvanced : StatsFilterAnalyse
    {
        /// <summary>
        /// Request filter set once in the constructor; only its JobNames array is read here.
        /// </summary>
        private readonly Serializing.StatsRequestFilterAnalyse.FilterAnalyse _filter;

        protected StatsFilterAnalyseAdvanced(Serializing.StatsRequestFilterAnalyse.FilterAnalyse filter, string server, int? timeOffset) : base(server, timeOffset) => _filter = filter;

        /// <summary>
        /// Series values come from the job name member, unlike the name-server or analyse-type keys
        /// used by the other analyses.
        /// </summary>
        public override IStatisticsFilter.GetSeriesValue_Func GetSeriesValue => (RPQItem item) => StatsSQLHelper.GetSeriesValueBySE(item, RPQBase.MemberSchema.JobName);
        public override IStatisticsFilter.SetSeriesValue_Func SetSeriesValue => (RPQItem item, object value) => StatsSQLHelper.SetSeriesValueBySE(item, RPQBase.MemberSchema.JobName, value);

        /// <summary>
        /// Returns an OR bracket with one equality node per requested job name, so ["a", "b"] gives
        /// JobName = a OR JobName = b. Null JobNames, or an array holding only "*" in any case,
        /// returns the bracket with no nodes added. "*" is only treated specially when it is the
        /// sole entry: ["*", "x"] adds a node for the literal "*".
        /// </summary>
        protected Bracket GetJobFilter()
        {
            var jobFilter = OR;

            if (_filter.JobNames != null)
            {
                if (_filter.JobNames.Length == 1 && _filter.JobNames[0].Equals("*", StringComparison.OrdinalIgnoreCase))
                {
                    return jobFilter;
                }
                
                foreach (var jobName in _filter.JobNames)
                {
                    jobFilter.AddNode(F(RPQBase.MemberSchema.JobName, jobName));
                }
            }

            return jobFilter;
        }
    }

    /// <summary>Advanced restrictions analysis</summary>
    public class StatsFilterAdvRestrictions : StatsFilterAnalyseAdvanced
    {
        #region Konstruktor

        /// <summary>Advanced restrictions analysis</summary>
        public StatsFilterAdvRestrictions(Serializing.StatsRequestFilterAnalyse.FilterAnalyse filter, string server, int? timeOffset) : base(filter, server, timeOffset)
        {
        }

        #endregion Konstruktor

        #region Private Methods

        /// <summary>
        /// Rows must not be processing-time analyses and must also satisfy the job bracket from
        /// GetJobFilter.
        /// </summary>
        protected override SellenorDBFilter GetFilter()
        {
            var retval = new SellenorDBFilter(SellenorDBFilter.Binding.AND);

            retval.AddFilterNode(RPQAnalyse.MemberSchema.AnalyseType, (int)RPQAnalyse.AnalyseTypeValue.ProcessingTime, SellenorDBFilter.Compare.NE);

            retval.AddFilterNode(GetJobFilter());

            return retval;
        }

        #endregion Private Methods
    }
}
