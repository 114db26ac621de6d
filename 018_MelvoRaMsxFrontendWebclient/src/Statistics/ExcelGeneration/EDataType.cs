/*
 * Distinguishes count-over-time statistics from top-N count statistics when generating
 * spreadsheets.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal enum EDataType
    {
        CountOverTime,
        TopNCount,
    }
}
