/*
 * Turns one field of a crypt channel map into a string sort key, choosing the field by a column
 * name that ignores case.
 */
using System;
using System.Globalization;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;

internal class CryptChannelMapHelper
{
    internal static string? GetSortingString(CryptChannelMap poco, string sortColumn)
    {
        if (string.Equals(sortColumn, "DisplayName", StringComparison.InvariantCultureIgnoreCase))
            return poco.DisplayName ?? string.Empty;
        if (string.Equals(sortColumn, "KeyID", StringComparison.InvariantCultureIgnoreCase))
            return poco.KeyID ?? string.Empty;
        if (string.Equals(sortColumn, "Pattern", StringComparison.InvariantCultureIgnoreCase))
            return poco.Pattern ?? string.Empty;
        // The round-trip "o" format with the invariant culture puts the year first, so ordinal
        // string order follows time order for values of the same kind.
        if (string.Equals(sortColumn, "LastModDate", StringComparison.InvariantCultureIgnoreCase))
            return poco.LastModDate?.ToString("o", CultureInfo.InvariantCulture) ?? string.Empty;
        // Any other column name falls back to Priority, padded to ten digits ("D10"): 5 becomes
        // "0000000005", so string order matches numeric order for non-negative values. A null
        // Priority returns null.
        return poco.Priority?.ToString("D10");
    }
}
