using System.IO;
using System.Text;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    /// <summary>
    /// Provides business logic services for excel generation.
    /// </summary>
    static class Services
    {
        /// <summary>
        /// Generate xls file from downloaded stats.
        /// </summary>
        /// <param name="request">Source statistics request.</param>
        /// <param name="xlsOptions">XLS file generation options.</param>
        /// <param name="itemWrapperList">Source statistics.</param>
        /// <param name="outXlsFilePath">Output xls file path.</param>
        /// <param name="maxSeriesCount">Maximal number of series count. If not given, no limit is applied. More series than the limit all belongs to the single <i>Other</i> series in the chart.</param>
        internal static void GenerateXLSFromStats(StatsRequest request, XLSOptions xlsOptions, System.Collections.Generic.List<RPQItemWrapper> itemWrapperList, string outXlsFilePath, int? maxSeriesCount = null)
        {
            // Top-N statistics take their own path and skip the count-over-time parser entirely,
            // so the request's date scale is not used for them.
            if (request.Scale == EDateTimeScale.None)
            {
                GenerateXLSFromStats_TopNCount(maxSeriesCount, xlsOptions, itemWrapperList, outXlsFilePath);
                return; // all done
            }

            // Only the count-over-time parser receives the request, and with it the date scale the
            // rows are grouped by.
            CountOverTimeStatsParser countOverTimeStatsParser = new CountOverTimeStatsParser(request, maxSeriesCount);
            // Parse has to run before GenerateXLS, since the worksheet is filled from whatever
            // state the parse left behind.
            countOverTimeStatsParser.Parse(itemWrapperList);
            countOverTimeStatsParser.GenerateXLS(xlsOptions, outXlsFilePath);
        }

        /// <summary>
        /// Generate xls file from downloaded stats.
        /// </summary>
        /// <param name="maxSeriesCount">Maximal number of series count. If not given, no limit is applied. More series than the limit all belongs to the single <i>Other</i> series in the chart.</param>
        /// <param name="xlsOptions">XLS file generation options.</param>
        /// <param name="itemWrapperList">Source statistics.</param>
        /// <param name="outXlsFilePath">Output xls file path.</param>
        internal static void GenerateXLSFromStats_TopNCount(int? maxSeriesCount, XLSOptions xlsOptions, System.Collections.Generic.List<RPQItemWrapper> itemWrapperList, string outXlsFilePath)
        {
            TopNCountStatsParser parser = new TopNCountStatsParser(maxSeriesCount);
            parser.Parse(itemWrapperList);
            parser.GenerateXLS(xlsOptions, outXlsFilePath);
        }

        /// <summary>
        /// Generate xls file from converted CSV to XLS.
        /// </summary>
        /// <param name="req">CSV to Excel request.</param>
        /// <param name="outXlsFilePath">Output xls file path.</param>
        internal static void GenerateXLSFromCSV(CSV2XLSRequest req, string outXlsFilePath)
        {
            // The CSV text is turned into UTF-8 bytes because the parser reads a stream, and the
            // field separator is always a semicolon.
            CsvParser csvParser = new CsvParser(new CsvParserStrategyFactory());
            using (var memory = new MemoryStream(Encoding.UTF8.GetBytes(req.CSVContent)))
            {
                // The parse result goes straight to GenerateXLS while the memory stream is still
                // open, inside the using block.
                csvParser.Parse(memory, ';', req.Scale)
                    .GenerateXLS(req.XLSOptions, outXlsFilePath);
            }
        }
    }
}
