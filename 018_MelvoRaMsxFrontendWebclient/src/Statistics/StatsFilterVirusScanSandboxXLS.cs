/*
 * Keeps the sandbox database filter but labels series by AnalyseType name instead of number, using
 * the StatsSQLHelperXLS conversions as delegates.
 */
using DBSchema;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class StatsFilterVirusScanSandBoxXLS : StatsFilterVirusScanSandBox
    {
        public StatsFilterVirusScanSandBoxXLS(string server, int? timeOffset) : base(server, timeOffset)
        { }

        public override GetSeriesValue_Func GetSeriesValue => StatsSQLHelperXLS.GetSeriesValueByAnalyseType;

        public override SetSeriesValue_Func SetSeriesValue => StatsSQLHelperXLS.SetSeriesValueByAnalyseType;
    }
}
