/*
 * Reads delimited statistics text and turns it into an Excel file. The header line selects one of
 * two aggregators: a per-date series counter or a top-N totals counter. Every later line is split
 * and fed to that aggregator. The same aggregator then writes the spreadsheet, so Parse has to run
 * before GenerateXLS.
 */
using System.IO;

using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics.ExcelGeneration
{
    internal class CSVParser
    {
        private sealed class CSVParserImpl_CountOverTime : Aggregator_CountOverTime, ICSVParserImpl
        {
            internal CSVParserImpl_CountOverTime(EDateTimeScale scale) : base(scale, null) { }

            /// <summary>
            /// Rows with fewer than three fields are passed over. The first three fields are handed
            /// on as the date, count and series text.
            /// </summary>
            public bool ParseParts(string[] parts) => parts.Length >= 3 && Aggregate(parts[0], parts[1], parts[2]);

            protected override void GenerateXLSImpl(XLSOptions opt, string outXlsFilePath) => XLSGenerationServices.GenerateXLS_CountOverTime(this, opt, outXlsFilePath);
        }

        private sealed class CSVParserImpl_TopNCount : Aggregator_TopNCount, ICSVParserImpl
        {
            private readonly bool _ignoreFirstColumn;

            internal CSVParserImpl_TopNCount(bool ignoreFirstColumn) : base(null)
            {
                _ignoreFirstColumn = ignoreFirstColumn;
            }

            public EDataType DataType => EDataType.TopNCount;

            public bool ParseParts(string[] parts)
            {
                // At the All scale the first column is skipped, so the key and count sit one
                // column further right.
                var off = _ignoreFirstColumn ? 1 : 0;
                // For example, with the first column skipped, the row a;k;7 needs at least three
                // fields and aggregates k with 7.
                return parts.Length >= 2 + off && Aggregate(parts[0 + off], parts[1 + off]);
            }

            protected override void GenerateXLSImpl(XLSOptions opt, string outXlsFilePath) => XLSGenerationServices.GenerateXLS_TopNCount(this, opt, outXlsFilePath);
        }

        private ICSVParserImpl _parserImpl;

        internal void Parse(Stream contentStream, char delimiter, EDateTimeScale scale)
        {
            using (var sr = new StreamReader(contentStream))
            {
                string headerLine = sr.ReadLine();
                // An empty stream returns before any aggregator is chosen.
                if (headerLine == null)
                    return;

                SetParserImpl(headerLine, scale);

                string currentLine;

                while ((currentLine = sr.ReadLine()) != null)
                {
                    var parts = currentLine.Split(delimiter);
                    // Rows the aggregator rejects are skipped, and reading goes on with the next
                    // line.
                    _parserImpl.ParseParts(parts);
                }
            }
        }

        internal void GenerateXLS(XLSOptions opt, string outXLSFilePath) => _parserImpl.GenerateXLS(opt, outXLSFilePath);

        private void SetParserImpl(string csvHeaderLine, EDateTimeScale scale)
        {
            // The All scale always falls back to top-N totals, even when the header matches
            // the count-over-time layout.
            bool isCountOverTime = csvHeaderLine.StartsWith("Date;Count;Serie") && scale != EDateTimeScale.All;

            // The top-N aggregator is told to skip the first column only at the All scale.
            _parserImpl = isCountOverTime ? (ICSVParserImpl) new CSVParserImpl_CountOverTime(scale) : new CSVParserImpl_TopNCount(scale == EDateTimeScale.All);
        }

        private interface ICSVParserImpl
        {
            bool ParseParts(string[] parts);

            void GenerateXLS(XLSOptions opt, string outXLSFilePath);
        }
    }
}
