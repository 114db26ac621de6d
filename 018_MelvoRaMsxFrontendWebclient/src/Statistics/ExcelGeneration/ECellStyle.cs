/*
 * Lists the cell styles for generated Excel sheets: plain, two header kinds, and ISO date or
 * date-time formats.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal enum ECellStyle
    {
        Normal,         // 0
        DateHeader,     // 1
        SeriesHeader,   // 2
        DateISO,        // 3
        DateTimeISO     // 4
    }
}
