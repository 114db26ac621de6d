/*
 * Builds the one stylesheet every generated workbook uses: two custom date formats, a regular and
 * a bold Calibri 11 font, the None and Gray125 fills SpreadsheetML expects first, an empty border
 * and five cell formats. Cells pick a format by position: 0 default, 1 bold, 2 bold centered, 3
 * date, 4 date and time.
 */
using DocumentFormat.OpenXml.Spreadsheet;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    /// <summary>
    /// Stylesheet of the generated workbooks; the cell formats stand in the order of ECellStyle.
    /// </summary>
    internal static class Styles
    {
        /// <summary>
        /// Custom number format ids start at 164 because lower ids belong to built-in formats; each
        /// Count must match its element count.
        /// </summary>
        internal static Stylesheet CreateStylesheet()
        {
            return new Stylesheet(
                new NumberingFormats(
                    new NumberingFormat { NumberFormatId = 164, FormatCode = "yyyy-mm-dd" },
                    new NumberingFormat { NumberFormatId = 165, FormatCode = "yyyy-mm-dd hh:mm:ss" }) { Count = 2 },
                new Fonts(
                    new Font(new FontSize { Val = 11 }, new FontName { Val = "Calibri" }),
                    new Font(new Bold(), new FontSize { Val = 11 }, new FontName { Val = "Calibri" })) { Count = 2 },
                new Fills(
                    new Fill(new PatternFill { PatternType = PatternValues.None }),
                    new Fill(new PatternFill { PatternType = PatternValues.Gray125 })) { Count = 2 },
                new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder())) { Count = 1 },
                new CellFormats(
                    new CellFormat(),
                    new CellFormat { FontId = 1, ApplyFont = true },
                    new CellFormat(new Alignment { Horizontal = HorizontalAlignmentValues.Center }) { FontId = 1, ApplyFont = true, ApplyAlignment = true },
                    new CellFormat { NumberFormatId = 164, ApplyNumberFormat = true },
                    new CellFormat { NumberFormatId = 165, ApplyNumberFormat = true }) { Count = 5 });
        }
    }
}
