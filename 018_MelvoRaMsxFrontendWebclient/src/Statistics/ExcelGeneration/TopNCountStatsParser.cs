/*
 * Reduces a list of statistics items to per-series counts through the inherited top-N aggregation,
 * then hands itself to XLSGenerationServices as the content source for the workbook.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    class TopNCountStatsParser : Aggregator_TopNCount
    {
        internal TopNCountStatsParser(int? maxSeriesCount)
            : base(maxSeriesCount)
        {
        }

        internal void Parse(System.Collections.Generic.List<RPQItemWrapper> itemWrapperList)
        {
            ResetCounts();
            foreach (RPQItemWrapper itemWrapper in itemWrapperList)
            {
                // Items without a count are skipped instead of being aggregated as zero.
                if (itemWrapper.Count.HasValue)
                {
                    Aggregate(itemWrapper.Count.Value, itemWrapper.Series);
                }
            }
        }

        protected override void GenerateXLSImpl(Serializing.XLSOptions opt, string outXlsFilePath)
        {
            XLSGenerationServices.GenerateXLS_TopNCount(this, opt, outXlsFilePath);
        }
    }
}
