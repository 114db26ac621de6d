/*
 * Puts every row under one fixed series label and adds no database restriction.
 */
using DBSchema.Poco;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics
{
    public class StaticSeriesFilter : IStatisticsFilter
    {
        internal string Seriesname { get; set; }

        
        public StaticSeriesFilter(string seriesname)
        {
            // Null or empty input becomes "All".
            Seriesname = string.IsNullOrEmpty(seriesname) ? "All" : seriesname;
        }

        public override GetSeriesValue_Func GetSeriesValue => (item) => Seriesname;

        /// <summary>
        /// Setting a value ignores the item and replaces the label for the whole filter, so later
        /// reads for any item return the new label.
        /// </summary>
        public override SetSeriesValue_Func SetSeriesValue => (item, value) => Seriesname = value.ToString();

        public override SellenorDBFilter AsDBFilter()
        {
            return new SellenorDBFilter(SellenorDBFilter.Binding.AND);
        }
    }
}
