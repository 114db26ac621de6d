/*
 * The strategy used when the CSV has no header line. It accepts no rows and always writes the
 * no-data workbook, naming the sheet from the options or falling back to a default name.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    using System;

    using MelvoRa.Cymerel;
    using MelvoRa.Msx.Frontend.Serializing;

    // ---------------------------------------------------------------------------------------------
    internal sealed class EmptyCsvParserStrategy : ICsvParserStrategy
    {
        /// <summary>
        /// Used when no sheet name is given, including when the options are null.
        /// </summary>
        private const string DefaultDataWorkSheetName = "CSV Import";

        public bool ParseParts(string[] parts)
        {
            // Each row is refused, since there is no header to interpret it.
            return false;
        }

        public void GenerateXLS(XLSOptions opt, string outputFilePath)
        {
            if (outputFilePath == null)
            {
                throw new ArgumentNullException(nameof(outputFilePath));
            }

            // opt may be null here, unlike in XLSGenerator.GenerateXLS.
            var dataWorkSheetName = opt?.DataWSName;
            if (string.IsNullOrEmpty(dataWorkSheetName))
            {
                dataWorkSheetName = DefaultDataWorkSheetName;
            }

            XLSGenerationServices.GenerateXLS_NoData(dataWorkSheetName, outputFilePath);
        }
    }
}
