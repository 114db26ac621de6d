/*
 * Chooses a CSV strategy from the header line and scale. A blank header gives the no-data
 * strategy, and a date/count/series header gives the over-time strategy unless the scale is All.
 * Every other case gives the top-N strategy.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using MelvoRa.Msx.Frontend.Serializing;

    internal sealed class CsvParserStrategyFactory : ICsvParserStrategyFactory
{
        #region Constants

        /// <summary>
        /// The header is matched against this text with ';' as separator, whatever delimiter the
        /// data lines use.
        /// </summary>
        private const string DateCountSerieHeaderPrefix = "Date;Count;Serie";

        #endregion Constants

        #region ICsvParserStrategyFactory

        // ---------------------------------------------------------------------------------------------
        public ICsvParserStrategy Create(string csvHeaderLine, EDateTimeScale scale)
        {

            if (string.IsNullOrWhiteSpace(csvHeaderLine))
            {
                return new EmptyCsvParserStrategy();
            }

            // With the All scale, even a date/count/series header falls through to the top-N
            // strategy.
            if (csvHeaderLine.StartsWith(DateCountSerieHeaderPrefix) && scale != EDateTimeScale.All)
            {
                return new CsvParserStrategyCountOverTime(scale);
            }

            // Under All, the top-N strategy skips the first column of each row.
            return new CsvParserStrategyTopNCount(scale == EDateTimeScale.All);
        }

        #endregion ICsvParserStrategyFactory
    }
}
