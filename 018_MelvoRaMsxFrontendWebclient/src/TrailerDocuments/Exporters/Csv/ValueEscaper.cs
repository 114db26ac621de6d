/*
 * Escapes one field for a semicolon-separated file: null or empty becomes empty, and quotes are
 * doubled. The result is wrapped in quotes when it holds a separator, quote or line break.
 */
namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Exporters.Csv
{
    public class ValueEscaper
    {
        private const string Separator = ";";
        private const string Quote = "\"";
        private const string DoubleQuote = "\"\"";
        private const string NewLine = "\n";
        private const string Return = "\r";
        
        public string Escape(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            
            var escaped = value.Replace(Quote, DoubleQuote);

            // E.g. a"b becomes a""b, which still contains a quote, so the output is "a""b".
            if (escaped.Contains(Separator) || escaped.Contains(Quote) || escaped.Contains(NewLine) || escaped.Contains(Return))
            {
                return $"{Quote}{escaped}{Quote}";
            }

            return escaped;
        }
    }
}
