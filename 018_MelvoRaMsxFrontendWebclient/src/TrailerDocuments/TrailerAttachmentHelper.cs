/*
 * Maps a sort column name to a string key for one attachment, so a list can be ordered by
 * comparing strings. Column names are matched ignoring case, text fields fall back to an empty
 * string when null, and any unrecognised column sorts by ID.
 */
using System;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public static class TrailerAttachmentHelper
    {
        public static string GetSortingString(TC.Poco.TrailerAtta trailerAttachment,  string sortColumn)
        {
            if (string.Equals(sortColumn, "_SchemaName", StringComparison.InvariantCultureIgnoreCase))
            {
                return trailerAttachment._SchemaName ?? string.Empty;
            }
            else if (string.Equals(sortColumn, "CategoryDisplayName", StringComparison.InvariantCultureIgnoreCase))
            {
                return trailerAttachment.Category_Ref?.DisplayName ?? string.Empty;
            }
            else if (string.Equals(sortColumn, "LastModDate", StringComparison.InvariantCultureIgnoreCase))
            {
                // The round-trip "o" format writes the year first, so string order follows time
                // order for values of the same kind.
                return trailerAttachment.LastModDate?.ToString("o", System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
            }
            else if (string.Equals(sortColumn, "AttachmentName", StringComparison.InvariantCultureIgnoreCase))
            {
                return trailerAttachment.AttachmentName ?? string.Empty;
            }
            else
            {
                // "D10" pads IDs with zeros, so 42 becomes "0000000042" and string order matches
                // numeric order for non-negative IDs of up to ten digits. A null ID yields null
                // rather than an empty string.
                return trailerAttachment.ID?.ToString("D10");
            }
        }
    }
}
