/*
 * Fills a worksheet and reports the row and column counts it used through out parameters.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal interface IExcelWorkSheetFill
    {
        void FillExcelWorkSheet(IExcelWorkSheet ws, out uint rows, out uint cols);
    }
}
