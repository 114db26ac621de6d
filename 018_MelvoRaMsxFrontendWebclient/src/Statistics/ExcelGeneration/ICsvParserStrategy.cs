/*
 * A strategy, chosen by the factory from the CSV header line and the time scale, parses split
 * lines and writes an XLS file.
 */
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal interface ICsvParserStrategy
    {
        bool ParseParts(string[] parts);
        void GenerateXLS(XLSOptions opt, string outputFilePath);
    }
    internal interface ICsvParserStrategyFactory
    {
        ICsvParserStrategy Create(string csvHeaderLine, EDateTimeScale scale);
    }
}
