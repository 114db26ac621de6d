/*
 * Helpers over quarantine items that group them by location key, list distinct server names and
 * project item keys.
 */
namespace TC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MelvoRa.Gemini.ToolConfiguration;

    public static class QuarantineItemExtensions
    {
        public static Dictionary<string, List<QuarantineItem>> GroupItemsByLocation(this IEnumerable<QuarantineItem> items)
        {
            // Items sharing a LocationKey end up in one list, in input order.
            return items.GroupBy(qi => qi.LocationKey).Select(g => Tuple.Create(g.Key, g.ToList())).ToDictionary(t => t.Item1, t => t.Item2);
        }

        public static IEnumerable<string> ServerNamesDistinct(this IEnumerable<QuarantineItem> items)
        {
            // Names that differ only in letter case count once, so SRV1 and srv1 give a single
            // entry, the first one met.
            return items.Select(i => i.ServerName).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        public static IEnumerable<string> ItemKeys(this IEnumerable<QuarantineItem> items)
        {
            return items.Select(qi => qi.ItemKey);
        }
    }
}
