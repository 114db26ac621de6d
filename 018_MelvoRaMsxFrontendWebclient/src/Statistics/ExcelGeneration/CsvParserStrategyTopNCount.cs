/*
 * A CSV strategy that reads a count and a series name from each row and sums the counts per series
 * into one "Count" row. When built with ignoreFirstColumn, every field is read one column further
 * right.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using MelvoRa.Msx.Frontend.Serializing;

    internal sealed class CsvParserStrategyTopNCount : Aggregator_TopNCount, ICsvParserStrategy
    {
        #region Fields

        private readonly bool _ignoreFirstColumn;

        #endregion Fields

        #region Constructors

        // -----------------------------------------------------------------------------------------
        internal CsvParserStrategyTopNCount(bool ignoreFirstColumn) : base(null)
        {
            this._ignoreFirstColumn = ignoreFirstColumn;
        }

        #endregion Constructors

        #region ICsvParserStrategy

        // -----------------------------------------------------------------------------------------
        public EDataType DataType => EDataType.TopNCount;

        // -----------------------------------------------------------------------------------------
        public bool ParseParts(string[] parts)
        {
            // With the skip, fields ["x", "5", "A"] give count "5" and series "A"; without it,
            // fields ["5", "A"] give the same result.
            int p = this._ignoreFirstColumn ? 1 : 0;
            // Rows without enough fields after the optional skip are rejected.
            if (parts.Length < (2 + p))
            {
                return false;
            }
            return Aggregate(parts[p], parts[1 + p]);
        }

        // -----------------------------------------------------------------------------------------
        protected override void GenerateXLSImpl(XLSOptions opt, string outXlsFilePath)
        {
            // Called only when data exists, after XLSGenerator's emptiness check.
            XLSGenerationServices.GenerateXLS_TopNCount(this, opt, outXlsFilePath);
        }

        #endregion ICsvParserStrategy
    }
}
