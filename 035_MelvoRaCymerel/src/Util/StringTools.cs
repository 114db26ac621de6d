using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelvoRa.Cymerel.Util
{
    public static partial class StringTools
    {
        /// <summary>
        /// A new string that no other call returns (32 hex digits).
        /// </summary>
        public static string CreateUniqueString()
        {
            return Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// "1", "true", "yes" and "on" (any case) are true; anything else is false.
        /// </summary>
        public static bool EvalBool(string value)
        {
            switch ((value ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "1":
                case "true":
                case "yes":
                case "on":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The text cut to at most maxLength characters; with addEllipsis a cut text ends in "...".
        /// </summary>
        public static string LimitTo(string text, int maxLength, bool addEllipsis = false)
        {
            if (text == null || maxLength <= 0 || text.Length <= maxLength)
                return text;
            return addEllipsis && maxLength > 3 ? text.Substring(0, maxLength - 3) + "..." : text.Substring(0, maxLength);
        }

        /// <summary>
        /// Joins the values with separator; a value holding the separator, a quote or a line break is
        /// quoted, with its quotes doubled.
        /// </summary>
        public static string EncodeCsv(IEnumerable<string> values, string separator = ";")
        {
            return string.Join(separator, values.Select(v =>
                v != null && (v.Contains(separator) || v.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
                    ? "\"" + v.Replace("\"", "\"\"") + "\""
                    : v));
        }

        /// <summary>
        /// Splits EncodeCsv text (separator ';') into its fields; line breaks end a record. With
        /// skipFirstRecord the first record (a header line) is dropped when more records follow.
        /// </summary>
        public static SellenorStringCollection DecodeCsv(string csv, bool skipFirstRecord)
        {
            var records = new List<SellenorStringCollection>();
            var record = new SellenorStringCollection();
            var field = new StringBuilder();
            bool quoted = false;

            for (int i = 0; i < csv.Length; i++)
            {
                char c = csv[i];
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < csv.Length && csv[i + 1] == '"')
                        field.Append(csv[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == ';')
                {
                    record.Add(field.ToString());
                    field.Clear();
                }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < csv.Length && csv[i + 1] == '\n')
                        i++;
                    record.Add(field.ToString());
                    field.Clear();
                    records.Add(record);
                    record = new SellenorStringCollection();
                }
                else
                    field.Append(c);
            }

            if (field.Length > 0 || record.Count > 0 || records.Count == 0)
            {
                record.Add(field.ToString());
                records.Add(record);
            }

            if (skipFirstRecord && records.Count > 1)
                records.RemoveAt(0);

            return new SellenorStringCollection(records.SelectMany(r => r));
        }
    }
}
