/*
 * Filters, sorts and pages a list of absences in memory. An optional schema name is checked
 * against the allowed keys and then narrows the list to that schema. An optional search string
 * keeps absences where any of the names or shown dates contains it. An optional sort column picks
 * a string key per absence. Paging by Skip and Limit runs last, after filtering and sorting.
 */
using Clerk;
using Poco = Clerk.Poco;
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule;

public static class RequestAbsencePagedExtensions
{
  public static SellenorListTotal<Poco.Absence> ApplyPaging(this RequestAbsencePaged paging, IEnumerable<Poco.Absence> source, ICollection<string> validSchemataKeys)
  {
    if (!string.IsNullOrEmpty(paging.SchemaName))
    {
      // A schema name that is not among the allowed keys is rejected, ignoring case, before any
      // filtering happens.
      if (!validSchemataKeys.Contains(paging.SchemaName, StringComparer.InvariantCultureIgnoreCase))
      {
        throw new ExceptionBadRequest("'" + paging.SchemaName + "' is not a valid schema name");
      }
      source = source.Where((Poco.Absence absence) => string.Equals(absence._SchemaName, paging.SchemaName, StringComparison.InvariantCultureIgnoreCase));
    }
    if (!string.IsNullOrEmpty(paging.SearchString))
    {
      source = source.Where((Poco.Absence abs) => MatchesSearchString(paging.SearchString, abs));
    }
    // Without a sort column the source order is kept. Sort keys are compared as strings,
    // case-insensitively.
    return ((!string.IsNullOrWhiteSpace(paging.SortColumn)) ? source.Sort(GetSortString, StringComparer.InvariantCultureIgnoreCase, paging.SortColumn, paging.SortAscending) : source).ToSellenorListTotal(paging.Skip, paging.Limit);
  }

  /// <summary>
  /// Each column is turned into a string key so all columns sort the same way. An absence with no
  /// absentee, deputy or date gets an empty key, which sorts before any non-empty key. Any
  /// unrecognised column name is rejected as a bad request.
  /// </summary>
  private static string GetSortString(Poco.Absence absence, string sortColumn)
  {
    if (string.Equals(sortColumn, "Absentee", StringComparison.InvariantCultureIgnoreCase))
    {
      return absence.Absentee?.DisplayName ?? string.Empty;
    }
    if (string.Equals(sortColumn, "Deputy", StringComparison.InvariantCultureIgnoreCase))
    {
      return absence.Deputy?.DisplayName ?? string.Empty;
    }
    if (string.Equals(sortColumn, "DisplayName", StringComparison.InvariantCultureIgnoreCase))
    {
      return absence.DisplayName;
    }
    if (string.Equals(sortColumn, "Priority", StringComparison.InvariantCultureIgnoreCase))
    {
      // Priority is zero-padded to seven characters so text order matches numeric order for
      // non-negative values. For example, 42 becomes "0000042" and sorts before 100, which becomes
      // "0000100".
      return $"{absence.Priority}".PadLeft(7, '0');
    }
    if (string.Equals(sortColumn, "StartDate", StringComparison.InvariantCultureIgnoreCase))
    {
      // The "s" format is the sortable yyyy-MM-ddTHH:mm:ss pattern, so text order follows time
      // order.
      return absence.StartDate?.ToString("s") ?? string.Empty;
    }
    if (string.Equals(sortColumn, "EndDate", StringComparison.InvariantCultureIgnoreCase))
    {
      return absence.EndDate?.ToString("s") ?? string.Empty;
    }
    throw new ExceptionBadRequest("'" + sortColumn + "' is not a valid sort column");
  }

  /// <summary>
  /// Collects the texts a user could see for an absence: its display name, and the absentee and
  /// deputy names when they are not blank.
  /// </summary>
  private static bool MatchesSearchString(string match, Poco.Absence absence)
  {
    List<string> list = new List<string> { absence.DisplayName };
    if (absence.Absentee != null && !string.IsNullOrWhiteSpace(absence.Absentee.DisplayName))
    {
      list.Add(absence.Absentee.DisplayName);
    }
    if (absence.Deputy != null && !string.IsNullOrWhiteSpace(absence.Deputy.DisplayName))
    {
      list.Add(absence.Deputy.DisplayName);
    }
    // A start date is searchable only when UseStartDate is true or the absence uses the
    // AbsenceOneTime schema. It is written as a short date plus the current culture's long time
    // pattern, so which search strings match depends on the culture.
    if ((absence.UseStartDate.HasValue && absence.UseStartDate.Value) || string.Equals(absence._SchemaName, AbsenceOneTime.ClassSchema.ClassName, StringComparison.InvariantCultureIgnoreCase))
    {
      DateTime? startDate = absence.StartDate;
      if (startDate.HasValue)
      {
        startDate = absence.StartDate;
        SellenorDateTime startDateTime = new SellenorDateTime(startDate.Value, startDate.Value.Kind != DateTimeKind.Utc);
        string startDateText = startDateTime.ToShortDateString() + " " + startDateTime.AsFormattedString(DateTimeFormatInfo.CurrentInfo.LongTimePattern);
        list.Add(startDateText);
      }
    }
    if ((absence.UseEndDate.HasValue && absence.UseEndDate.Value) || string.Equals(absence._SchemaName, AbsenceOneTime.ClassSchema.ClassName, StringComparison.InvariantCultureIgnoreCase))
    {
      DateTime? endDate = absence.EndDate;
      if (endDate.HasValue)
      {
        endDate = absence.EndDate;
        SellenorDateTime endDateTime = new SellenorDateTime(endDate.Value, endDate.Value.Kind != DateTimeKind.Utc);
        string endDateText = endDateTime.ToShortDateString() + " " + endDateTime.AsFormattedString(DateTimeFormatInfo.CurrentInfo.LongTimePattern);
        list.Add(endDateText);
      }
    }
    // The absence matches if any collected text contains the search string, ignoring case. For
    // example, "smith" matches a deputy named "J. Smith".
    return list.Exists((string line) => line.Contains(match, StringComparison.InvariantCultureIgnoreCase));
  }
}
