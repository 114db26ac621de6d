/*
 * Maps a sort column name, compared case-insensitively, to the text used to order a trailer
 * document. Dates use the round-trip "o" format, priority uses its default ToString, and missing
 * values become empty strings. Any other column name falls back to the display name.
 */
using System;
using System.Globalization;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

public static class TrailerDocumentHelper
{
	public static string GetSortString(TrailerDocument trailerDocument, string sortColumn)
	{
		if (string.Equals(sortColumn, "BodyHtml", StringComparison.InvariantCultureIgnoreCase))
		{
			return trailerDocument.BodyHtml ?? string.Empty;
		}
		if (string.Equals(sortColumn, "DateStart", StringComparison.InvariantCultureIgnoreCase))
		{
			return trailerDocument.DateStart?.ToString("o", CultureInfo.InvariantCulture) ?? string.Empty;
		}
		if (string.Equals(sortColumn, "DateEnd", StringComparison.InvariantCultureIgnoreCase))
		{
			return trailerDocument.DateEnd?.ToString("o", CultureInfo.InvariantCulture) ?? string.Empty;
		}
		if (string.Equals(sortColumn, "LastModDate", StringComparison.InvariantCultureIgnoreCase))
		{
			return trailerDocument.LastModDate?.ToString("o", CultureInfo.InvariantCulture) ?? string.Empty;
		}
		if (string.Equals(sortColumn, "Priority", StringComparison.InvariantCultureIgnoreCase))
		{
			// Priority is turned into text, so any ordering of this key is an ordering of strings,
			// not numbers.
			return trailerDocument.Priority?.ToString() ?? string.Empty;
		}

		return trailerDocument.DisplayName;
	}
}
