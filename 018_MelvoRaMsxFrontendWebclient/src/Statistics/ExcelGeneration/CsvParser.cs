/*
 * Reads a delimited text stream line by line. The first line goes to the strategy factory to
 * choose a parser strategy, and every later line is split and passed to that strategy, which is
 * returned for output.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using System;
    using System.IO;

    using MelvoRa.Msx.Frontend.Serializing;

    internal class CsvParser
    {
        #region Fields

        private readonly ICsvParserStrategyFactory _strategyFactory;

        #endregion Fields

        #region Constructors

        // ---------------------------------------------------------------------------------------------
        internal CsvParser(ICsvParserStrategyFactory strategyFactory)
        {
            // A null factory fails here rather than at the first Parse call.
            this._strategyFactory = strategyFactory ?? throw new ArgumentNullException(nameof(strategyFactory));
        }

        #endregion Constructors

        #region Methods

        // ---------------------------------------------------------------------------------------------
        internal ICsvParserStrategy Parse(Stream contentStream, char delimiter, EDateTimeScale scale)
        {
            // Disposing the reader also closes contentStream.
            using (StreamReader sr = new StreamReader(contentStream))
            {
                // An empty stream yields null here, and the factory then returns the no-data
                // strategy.
                var line = sr.ReadLine();    // header row
                var excelparser = this._strategyFactory.Create(line, scale);

                while ((line = sr.ReadLine()) != null)
                {
                    // A plain split on the delimiter, with no quote handling.
                    string[] parts = line.Split(delimiter);
                    // Rows the strategy rejects are skipped, because the returned flag is ignored.
                    excelparser.ParseParts(parts);
                }
                return excelparser;
            }
        }

        #endregion Methods
    }
}
