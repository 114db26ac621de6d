/*
 * Writes string, number or date cells at unsigned row and column positions, with dates optionally
 * showing the time, and saves the sheet.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal interface IExcelWorkSheet
    {
        void SetCell(uint row, uint col, string val);
        void SetCell(uint row, uint col, long val);
        void SetCell(uint row, uint col, DateTime val, bool showTime);
        void Save();
    }
}
