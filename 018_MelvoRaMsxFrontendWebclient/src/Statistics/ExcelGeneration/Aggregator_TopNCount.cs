/*
 * Sums counts per series under a single string category named "Count", so the worksheet gets one
 * data row with one column for each series. Aggregate parses the count text and adds it to the
 * series sum, creating the series on first use.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal abstract class Aggregator_TopNCount : AggregatorBase
    {
        protected StringCategoryIDMap StringCategoryIdMap;

        // -----------------------------------------------------------------------------------------
        protected Aggregator_TopNCount(int? maxSeriesCount) : base(maxSeriesCount)
        {
            this.StringCategoryIdMap = new StringCategoryIDMap();
        }

        // -----------------------------------------------------------------------------------------
        protected override CategoryIDMap CategoryIdMap => this.StringCategoryIdMap;

        // -----------------------------------------------------------------------------------------
        protected bool Aggregate(string countStr, string seriesStr)
        {
            int count;
            // An unparsable count returns false and changes nothing.
            if (!int.TryParse(countStr, out count))
            {
                return false;
            }

            Aggregate(count, seriesStr);

            return true;
        }

        // -----------------------------------------------------------------------------------------
        protected void Aggregate(long count, string seriesStr)
        {
            // Every call uses the same key, so counts of 5 and then 3 for series "A" add up to 8
            // in one cell.
            var catId = this.StringCategoryIdMap.FetchID("Count");

            this.SeriesMap.FetchSeries(seriesStr)?.AddValue(catId, count);
        }
    }
}
