/*
 * Writes trailer data-source entries to a spreadsheet file at the given path, using the same
 * layout as the CSV export. The layout is a header row of UniqueId, UserIdentifier and the
 * extracted column names, then one row per user identifier. Entries are grouped by the data
 * preparer, and the columns come from the column-name extractor. Both helpers write through
 * WorkSheet.SetCell with 1-based row and cell indexes.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters.Xlsx
{
    public class XlsxTrailerDataSourceExporter
    {
        private readonly ColumneNameExtractor _columneNameExtractor;
        private readonly TrailerDataSourceExportDataPreparer _dataPreparer;

        public XlsxTrailerDataSourceExporter(
            TrailerDataSourceExportDataPreparer dataPreparer,
            ColumneNameExtractor columneNameExtractor)
        {
            _dataPreparer = dataPreparer;
            _columneNameExtractor = columneNameExtractor;
        }

        public void Export(IEnumerable<TrailerDataSourceEntry> data, string uniqueId, string outFilePath)
        {
            var multiValues = _dataPreparer.PrepareData(data);

            var columnNames = _columneNameExtractor.ExtractColumnNames(multiValues);

            using (var saver = new WorkBook(outFilePath))
            {
                var sheet = saver.CreateWorkSheet($"TrailerDataSource");

                WriteHeaders(columnNames, sheet);

                WriteData(uniqueId, columnNames, multiValues, sheet);

                // The sheet is saved inside the using block, before the workbook is disposed.
                sheet.Save();
            }
        }

        private static void WriteData(string uniqueId, List<string> columnNames,
            Dictionary<string, List<TrailerDataSourceEntryRow>> data, WorkSheet workSheet)
        {
            // Row 1 holds the headers, so data starts at row 2; e.g. the third user lands in row
            // 4.
            uint rowIndex = 2;

            foreach (var kvp in data)
            {
                uint cellIndex = 1;

                var userIdentifier = kvp.Key;

                workSheet.SetCell(rowIndex, cellIndex, uniqueId);
                cellIndex++;

                workSheet.SetCell(rowIndex, cellIndex, userIdentifier);
                cellIndex++;

                var entries = kvp.Value;
                foreach (var columnName in columnNames)
                {
                    // A column with no entry for this user, or with a null value, is written as an
                    // empty string; the first row with a matching name wins.
                    var value = entries
                                    .FirstOrDefault(x => x.Name == columnName)
                                    ?.Value
                                ?? string.Empty;

                    workSheet.SetCell(rowIndex, cellIndex, value);
                    cellIndex++;
                }

                rowIndex++;
            }
        }

        private static void WriteHeaders(List<string> columnNames, WorkSheet workSheet)
        {
            uint cellIndex = 1;

            // Header order must match the cell order used in WriteData, or values would sit under
            // the wrong headings.
            workSheet.SetCell(1, cellIndex, "UniqueId");
            cellIndex++;

            workSheet.SetCell(1, cellIndex, "UserIdentifier");
            cellIndex++;

            foreach (var columnName in columnNames)
            {
                workSheet.SetCell(1, cellIndex, columnName);
                cellIndex++;
            }
        }
    }
}
