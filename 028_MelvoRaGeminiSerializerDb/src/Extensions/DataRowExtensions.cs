/*
 * Reads the row's value in the element's column as a string and returns its first non-empty
 * segment after splitting on the element's SplitChar.
 */
using System.Data;
using System.Runtime.CompilerServices;

namespace MelvoRa.Gemini.Serializer.Db.Extensions
{
    internal static class DataRowExtensions
    {
        public static string GetSchemaName(this DataRow row, SellenorRFLSchemaElement columnSchemaElement)
        {
            return ((string)row[columnSchemaElement.ColumnName])
                .Split(new[] { columnSchemaElement.SplitChar }, System.StringSplitOptions.RemoveEmptyEntries)[0];
        }
    }
}
