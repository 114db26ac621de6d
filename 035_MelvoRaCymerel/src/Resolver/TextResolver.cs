using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MelvoRa.Cymerel.Resolver
{
    /// <summary>
    /// Fills the [Key] placeholders of a text (connection string templates) from a set of values.
    /// Placeholders without a value are left as they are.
    /// </summary>
    public static class TextResolver
    {
        public static string Resolve(string text, IDictionary<string, string> values)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return Regex.Replace(text, @"\[([^\[\]]+)\]", m => values.TryGetValue(m.Groups[1].Value, out var value) ? value ?? string.Empty : m.Value);
        }
    }
}
