/*
 * Imposes no restriction: it returns an empty AND filter, and both series delegates are null, so
 * callers must handle their absence.
 */
using DBSchema.Poco;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class NoFilter : IStatisticsFilter
    {
        public override GetSeriesValue_Func GetSeriesValue => null;

        public override SetSeriesValue_Func SetSeriesValue => null;

        public override SellenorDBFilter AsDBFilter()
        {
            return new SellenorDBFilter(SellenorDBFilter.Binding.AND);
        }
    }
}
