/*
 * Writes trailer data-source entries as semicolon-separated text to a caller-supplied stream. The
 * data preparer groups the entries per user identifier, and the column-name extractor derives the
 * column set from those groups; then one header line and one line per user are written. Each row
 * starts with the given unique id and the user identifier, followed by one value per column in
 * header order, each passed through ValueEscaper.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters.Csv
{
    public class CsvTrailerDataSourceExporter
    {
        private const string Separator = ";";
        
        private readonly ColumneNameExtractor _columneNameExtractor;
        private readonly TrailerDataSourceExportDataPreparer _dataPreparer;
        private readonly ValueEscaper _valueEscaper;

        public CsvTrailerDataSourceExporter(
            TrailerDataSourceExportDataPreparer dataPreparer,
            ColumneNameExtractor columneNameExtractor,
            ValueEscaper valueEscaper)
        {
            _dataPreparer = dataPreparer;
            _columneNameExtractor = columneNameExtractor;
            _valueEscaper = valueEscaper;
        }

        public void Export(IEnumerable<TrailerDataSourceEntry> data, string uniqueId, Stream output)
        {
            var multiValues = _dataPreparer.PrepareData(data);

            var columnNames = _columneNameExtractor.ExtractColumnNames(multiValues);

            string headerLineText = GetHeaderLineText(columnNames);

            // Passing true for leaveOpen keeps the caller's stream open after the writer is
            // disposed; 1024 is the writer's buffer size.
            using (var sw = new StreamWriter(output, Encoding.UTF8, 1024, true))  
            {
                sw.WriteLine(headerLineText);

                foreach (var kvp in multiValues)
                {
                    var userIdentifier = kvp.Key;

                    var line = BuildRowLineText(uniqueId, userIdentifier, columnNames, kvp.Value);

                    sw.WriteLine(line);
                }
                
                sw.Flush();
            }
        }

        private string BuildRowLineText(
            string uniqueId,
            string userIdentifier,
            IEnumerable<string> columnNames,
            List<TrailerDataSourceEntryRow> entries)
        {
            var lineArray = new List<string>
            {
                _valueEscaper.Escape(uniqueId),
                _valueEscaper.Escape(userIdentifier),
            };

            foreach (var columnName in columnNames)
            {
                // A column this user has no entry for yields an empty field, since Escape turns
                // null into an empty string; if a name repeats, the first matching row wins.
                var entry = entries
                    .FirstOrDefault(x => x.Name == columnName);

                lineArray.Add(_valueEscaper.Escape(entry?.Value));
            }

            return string.Join(Separator, lineArray);
        }

        private static string GetHeaderLineText(IEnumerable<string> columnNames)
        {
            var headerLine = new List<string>
            {
                "UniqueId",
                "UserIdentifier",
            };
            headerLine.AddRange(columnNames);

            return string.Join(Separator, headerLine);
        }
    }
}
