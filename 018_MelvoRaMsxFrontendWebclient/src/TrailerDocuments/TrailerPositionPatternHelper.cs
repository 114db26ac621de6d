/*
 * Gives the string key for sorting a trailer position pattern by a column name, matched
 * case-insensitively. Numbers are zero-padded so that string order follows numeric order for
 * non-negative values, for example PatternType 42 gives "00042". An unknown column falls back to
 * the ten-digit ID. A missing PatternType, Active or ID gives null.
 */
using System;
using System.Globalization;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public static class TrailerPositionPatternHelper
    {
        public static String GetSortingString(TrailerPositionPattern pattern, String sortColumn)
        {
            if (String.Equals(sortColumn, "DisplayName", StringComparison.InvariantCultureIgnoreCase)) return pattern.DisplayName ?? String.Empty;
            if (String.Equals(sortColumn, "Pattern", StringComparison.InvariantCultureIgnoreCase)) return pattern.Pattern ?? String.Empty;
            if (String.Equals(sortColumn, "PatternType", StringComparison.InvariantCultureIgnoreCase)) return pattern.PatternType?.ToString("D5");
            if (String.Equals(sortColumn, "Active", StringComparison.InvariantCultureIgnoreCase)) return pattern.Active?.ToString();
            if (String.Equals(sortColumn, "LastModDate", StringComparison.InvariantCultureIgnoreCase)) return pattern.LastModDate?.ToString("o", CultureInfo.InvariantCulture) ?? String.Empty;
            return pattern.ID?.ToString("D10");
        }
    }
}
