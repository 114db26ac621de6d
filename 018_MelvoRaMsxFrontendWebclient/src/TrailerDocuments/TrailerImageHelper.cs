/*
 * Produces the string key used to sort trailer images for a named column, with column names
 * compared case-insensitively.
 */
using System;
using System.Globalization;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

public static class TrailerImageHelper
{
  public static string? GetSortingString(TrailerImage trailerImage, string sortColumn)
  {
    if (string.Equals(sortColumn, nameof(TrailerImage._SchemaName), StringComparison.InvariantCultureIgnoreCase))
    {
      return trailerImage._SchemaName ?? string.Empty;
    }
    if (string.Equals(sortColumn, "CategoryDisplayName", StringComparison.InvariantCultureIgnoreCase))
    {
      return trailerImage.Category_Ref?.DisplayName ?? string.Empty;
    }
    if (string.Equals(sortColumn, nameof(TrailerImage.LastModDate), StringComparison.InvariantCultureIgnoreCase))
    {
      // The round-trip "o" format is fixed-width ISO 8601 text, so comparing these strings follows
      // the order of the dates. A missing date sorts as an empty string.
      return trailerImage.LastModDate?.ToString("o", CultureInfo.InvariantCulture) ?? string.Empty;
    }
    // Any unrecognised column falls back to the ID, zero-padded to ten digits: 42 becomes
    // "0000000042", so string order matches numeric order. A null ID gives null.
    return trailerImage.ID?.ToString("D10");
  }
}
