/*
 * Builds database selectors and in-memory filters for trailer images from a TrailerImageFilter.
 * ApplySelector turns the display name, schema name and last-modified date into server-side filter
 * nodes. FilterAfter then narrows the loaded entities by category display name and by a free-text
 * search. Callers are expected to run the selector query first and pass its entities to
 * FilterAfter.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments;

public static class TrailerImageFilterExtensions
{
  /// <summary>
  /// Text criteria become wildcard patterns, so a display name of "box" yields "*box*" and matches
  /// any name containing it. When no criterion is set, the given selector, or the shared empty
  /// selector, is returned unchanged. Otherwise the given selector's filter and sorter are appended
  /// to the new one.
  /// </summary>
  public static SellenorDBSelector ApplySelector(this TrailerImageFilter self, SellenorDBSelector? selector = null)
  {
    SellenorDBSelector result = new(true);
    if (!string.IsNullOrWhiteSpace(self.DisplayName))
    {
      result.AddNode(SellenorDBFilter.F(TC.TrailerImage.MemberSchema.DisplayName, $"*{self.DisplayName}*"));
    }
    if (!string.IsNullOrWhiteSpace(self.SchemaName))
    {
      result.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ClassKey, $"*{self.SchemaName}*"));
    }
    if (self.LastModDate is not null)
    {
      result.AddNode(DateTimeBracket.CreateDateTimeSpanSelector(SellenorDBEntity.MemberSchema.LastModDate, self.LastModDate));
    }
    if (result.Empty)
    {
      return selector ?? SellenorDBSelector.EmptyDBSelector;
    }
    if (selector is null)
    {
      return result;
    }
    // The caller's filter is added as a further node of the new selector, so it applies alongside
    // the criteria built above.
    result.AddNode(selector.Filter.Filter);
    result.AddNodes(selector.Sorter);
    return result;
  }

  /// <summary>
  /// A null sequence yields an empty one rather than an exception. Both stages pass the sequence
  /// through unchanged when their criterion is blank.
  /// </summary>
  public static IEnumerable<TrailerImage> FilterAfter(this TrailerImageFilter self, IEnumerable<TrailerImage>? entities)
  {
    if (entities is null)
    {
      return Enumerable.Empty<TrailerImage>();
    }

    return entities
      .FilterByCategoryDisplayName(self.CategoryDisplayName)
      .FilterBySearchStringOverall(self.SearchString);
  }

  private static IEnumerable<TrailerImage> FilterByCategoryDisplayName(
    this IEnumerable<TrailerImage> entities,
    string? categoryDisplayName
  )
  {
    if (string.IsNullOrWhiteSpace(categoryDisplayName))
    {
      return entities;
    }

    // The single character "!" selects only images that have no category at all.
    if (categoryDisplayName.Equals("!", StringComparison.InvariantCultureIgnoreCase))
    {
      return entities.Where(e => e.Category_Ref is null);
    }

    // A null category or category name counts as no match.
    return entities.Where(e => e.Category_Ref?.DisplayName?.Equals(categoryDisplayName, StringComparison.InvariantCultureIgnoreCase) ?? false);
  }

  private static IEnumerable<TrailerImage> FilterBySearchStringOverall(
    this IEnumerable<TrailerImage> entities,
    string? searchString
  )
  {
    if (string.IsNullOrWhiteSpace(searchString))
    {
      return entities;
    }

    // A date matches against its sortable "s" text, so a search for a year-month fragment finds
    // images modified in that month.
    return entities.Where(e =>
      e.DisplayName.Contains(searchString, StringComparison.InvariantCultureIgnoreCase)
      || e._SchemaName.Contains(searchString, StringComparison.InvariantCultureIgnoreCase)
      || ((e.LastModDate?.ToString("s").Contains(searchString, StringComparison.InvariantCultureIgnoreCase)) ?? false)
    );
  }
}
