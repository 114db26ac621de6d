/*
 * Inherits the store access filter unchanged and only replaces how series values are read and
 * written, using the analyse-type accessors of the XLS helper.
 */
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    /// <summary>Store access analysis (XLS)</summary>
    public class StatsFilterStoreAccessXLS : StatsFilterStoreAccess
    {
        #region IStatistics

        /// <summary>
        /// Method groups are converted to the delegate types, so these accessors must keep
        /// signatures compatible with GetSeriesValue_Func and SetSeriesValue_Func.
        /// </summary>
        public override IStatisticsFilter.GetSeriesValue_Func GetSeriesValue => StatsSQLHelperXLS.GetSeriesValueByAnalyseType;
        public override IStatisticsFilter.SetSeriesValue_Func SetSeriesValue => StatsSQLHelperXLS.SetSeriesValueByAnalyseType;

        #endregion IStatistics

        #region Konstruktor

        /// <summary>Store access analysis (XLS)</summary>
        public StatsFilterStoreAccessXLS(string server, int? timeOffset) : base(server, timeOffset)
        {
        }

        #endregion Konstruktor
    }
}
