/*
 * Quotes PostgreSQL identifiers by wrapping text in double quotes: col becomes "col".
 */
namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
    internal abstract class Services
    {
        private const string QuoteStart = "\"";
        private const string QuoteEnd = "\"";
        public static string QuoteString(string str) => "" + QuoteStart + str + QuoteEnd + "";
    }
}
