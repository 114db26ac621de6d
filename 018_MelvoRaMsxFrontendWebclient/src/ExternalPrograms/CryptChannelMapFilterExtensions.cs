/*
 * Narrows the crypt channel maps a caller sees, in two separate ways. ApplySelector builds a new
 * database selector. It copies the incoming selector's filter nodes and sorter, then adds one
 * condition for each criterion the filter object has set. FilterAfter works on entities that are
 * already in memory. It keeps those whose display name, key id, pattern or sortable last-modified
 * text contains the search string, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;

internal static class CryptChannelMapFilterExtensions
{
    internal static SellenorDBSelector ApplySelector(this CryptChannelMapFilter self, SellenorDBSelector selector)
    {
        // A fresh selector is built rather than the passed one being changed, so the caller's
        // selector keeps only its own nodes.
        var sellenorDbSelector = new SellenorDBSelector(true);
        sellenorDbSelector.AddNodes(selector.Filter.Filter.Nodes);

        sellenorDbSelector.AddNodes(selector.Sorter);

        // Blank criteria add no condition. A set text criterion is wrapped in "*" wildcards for a
        // contains-style LIKE match, so DisplayName "abc" becomes "*abc*".
        if (!string.IsNullOrWhiteSpace(self.DisplayName))
            sellenorDbSelector.AddNode(
                SellenorDBFilter.F(TC.CryptChannelMap.MemberSchema.DisplayName, "*" + self.DisplayName + "*",
                    SellenorDBFilter.Compare.LIKE));
        if (!string.IsNullOrWhiteSpace(self.KeyId))
            sellenorDbSelector.AddNode(
                SellenorDBFilter.F(TC.CryptChannelMap.MemberSchema.KeyID, "*" + self.KeyId + "*", SellenorDBFilter.Compare.LIKE));
        if (!string.IsNullOrWhiteSpace(self.Pattern))
            sellenorDbSelector.AddNode(
                SellenorDBFilter.F(TC.CryptChannelMap.MemberSchema.Pattern, "*" + self.Pattern + "*",
                    SellenorDBFilter.Compare.LIKE));
        if (self.LastModDate is not null)
            sellenorDbSelector.AddNode(DateTimeBracket.CreateDateTimeSpanSelector(SellenorDBEntity.MemberSchema.LastModDate,
                self.LastModDate));
        // Unlike the text fields, Priority is added with no LIKE comparison and no wildcards.
        if (self.Priority.HasValue)
            sellenorDbSelector.AddNode(
                SellenorDBFilter.F(TC.CryptChannelMap.MemberSchema.Priority, self.Priority.Value));
        return sellenorDbSelector;
    }

    /// <summary>
    /// Uses the Searchstring to filter the entities by their Displayname, Keyid, Pattern or last modification date.
    /// </summary>
    /// <param name="self">The CryptChannelMapFilter.</param>
    /// <param name="entities">The collection of CryptChannelMaps that will be filtered.</param>
    /// <returns>An IEnumerable of CryptChannelMaps that successfully pass through the Searchstring filter.</returns>
    public static IEnumerable<CryptChannelMap> FilterAfter(this CryptChannelMapFilter self,
        IEnumerable<CryptChannelMap>? entities)
    {
        // A null input gives an empty sequence rather than null, so callers can always enumerate
        // the result.
        if (entities is not null)
        {
            return entities.FilterBySearchStringOverall(self.SearchString);
        }
        return Enumerable.Empty<CryptChannelMap>();
    }

    private static IEnumerable<CryptChannelMap> FilterBySearchStringOverall(
        this IEnumerable<CryptChannelMap> entities,
        string? searchString)
    {
        // A null, empty or whitespace search string returns the input unchanged.
        if (string.IsNullOrWhiteSpace(searchString))
            return entities;

        // The filter is lazy and runs only when the result is enumerated. An entity matches if any
        // one field contains the text. The date uses the "s" pattern (yyyy-MM-ddTHH:mm:ss), so a
        // search like "T10:" matches by time of day. A null LastModDate gives null, and "== true"
        // turns that into no match.
        return entities.Where(e =>
            e.DisplayName.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) ||
            e.KeyID.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) ||
            e.Pattern.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) ||
            e.LastModDate?.ToString("s").Contains(searchString, StringComparison.InvariantCultureIgnoreCase) ==
            true);
    }
}
