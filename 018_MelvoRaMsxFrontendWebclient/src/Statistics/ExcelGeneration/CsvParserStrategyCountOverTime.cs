/*
 * A CSV strategy whose rows hold date, count and series in their first three columns, grouped by
 * the given time scale. No periods are seeded here, so rows exist only for periods that appear in
 * the data.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using MelvoRa.Msx.Frontend.Serializing;

    internal sealed class CsvParserStrategyCountOverTime : Aggregator_CountOverTime, ICsvParserStrategy
    {
        #region Constructors

        // ---------------------------------------------------------------------------------------------
        internal CsvParserStrategyCountOverTime(EDateTimeScale scale) : base(scale)
        {
        }

        #endregion Constructors

        #region ICsvParserStrategy

        // ---------------------------------------------------------------------------------------------
        public bool ParseParts(string[] parts)
        {
            // Rows with fewer than three fields are rejected; extra fields are ignored.
            if (parts.Length < 3)
            {
                return false;
            }
            return this.Aggregate(parts[0], parts[1], parts[2]);
        }

        #endregion ICsvParserStrategy

        #region XLSGenerator

        // -----------------------------------------------------------------------------------------
        protected override void GenerateXLSImpl(XLSOptions opt, string outXlsFilePath)
        {
            // Called by XLSGenerator.GenerateXLS only when both categories and series hold data.
            XLSGenerationServices.GenerateXLS_CountOverTime(this, opt, outXlsFilePath);
        }

        #endregion XLSGenerator
    }
}
