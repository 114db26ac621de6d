/*
 * Turns a trailer data source filter request into database criteria and then narrows the loaded
 * results in memory. ApplySelector builds a selector from the display name, unique id,
 * modification date and read-only flag, and merges it with a selector the caller supplies.
 * FilterAfter handles what the selector cannot express: the referenced database's display name and
 * a free-text search over several fields. Both steps ignore empty or whitespace-only criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using TC;
using TrailerDataSourcePoco = OBDALIA.Poco.TrailerDataSource;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public static class TrailerDataSourceFilterExtensions
    {
        #region selector

        public static SellenorDBSelector ApplySelector(this TrailerDataSourceFilter self,
                                                  SellenorDBSelector selector = null)
        {
            // Conditions are collected in a new AND selector (the true argument). The caller's
            // selector is merged in only at the end, and only when at least one condition was
            // added.
            SellenorDBSelector sel = new SellenorDBSelector(true);

            if (!string.IsNullOrWhiteSpace(self.DisplayName))
            {
                // The value is wrapped in wildcards for a substring match. For example,
                // DisplayName "pump" becomes the LIKE pattern "*pump*".
                sel.AddNode(SellenorDBFilter.F(TrailerDataSource.MemberSchema.DisplayName, "*" + self.DisplayName + "*", SellenorDBFilter.Compare.LIKE, false));
            }

            if (!string.IsNullOrWhiteSpace(self.UniqueId))
            {
                sel.AddNode(SellenorDBFilter.F(TrailerDataSource.MemberSchema.UniqueId, "*" + self.UniqueId + "*", SellenorDBFilter.Compare.LIKE, false));
            }

            if (self.LastModDate != null)
            {
                sel.AddNode(DateTimeBracket.CreateDateTimeSpanSelector(SellenorDBEntity.MemberSchema.LastModDate, self.LastModDate));
            }

            if (self.ReadOnly.HasValue)
            {
                sel.AddNode(SellenorDBFilter.F(TrailerDataSource.MemberSchema.ReadOnly, self.ReadOnly.Value, SellenorDBFilter.Compare.EQ));
            }

            if (sel.Empty) // no filter applied.
            {
                // When no condition applies, the caller's selector is returned unchanged, or the
                // empty selector when none was given.
                return selector ?? SellenorDBSelector.EmptyDBSelector; // return take it all...
            }

            if (selector == null)
            {
                return sel;
            }

            // The caller's filter is added as one node beside the new conditions, and its sort
            // order is copied over, so the merged selector keeps the caller's sorting.
            sel.AddNode(selector.Filter.Filter);
            sel.AddNodes(selector.Sorter);
            return sel;
        }

        #endregion

        /// <summary>
        /// Some filter attributes can not be applied within the DBSelector.
        /// These are applied now.
        /// </summary>
        public static IEnumerable<TrailerDataSourcePoco> FilterAfter(this TrailerDataSourceFilter self,
                                                                     IEnumerable<TrailerDataSourcePoco> entities)
        {
            // A null sequence gives an empty one. The database-name filter runs first, then the
            // search string, and both are lazy LINQ filters.
            return entities?
                .FilterByDatabaseDisplayName(self.DatabaseDisplayName)
                .FilterBySearchStringOverall(self.SearchString)
                ?? Enumerable.Empty<TrailerDataSourcePoco>();
        }

        private static IEnumerable<TrailerDataSourcePoco> FilterByDatabaseDisplayName(this IEnumerable<TrailerDataSourcePoco> entities,
                                                                                      string databaseDisplayName)
        {
            if (string.IsNullOrWhiteSpace(databaseDisplayName))
            {
                return entities;
            }

            // Matching is case-insensitive. An entity with no database reference, or with a null
            // display name on that reference, never matches.
            return entities.Where(e => e.Database_Ref?.DisplayName?.Contains(databaseDisplayName, StringComparison.InvariantCultureIgnoreCase) == true);
        }

        private static IEnumerable<TrailerDataSourcePoco> FilterBySearchStringOverall(this IEnumerable<TrailerDataSourcePoco> entities,
                                                                                      string searchString)
        {
            if (string.IsNullOrWhiteSpace(searchString))
            {
                return entities;
            }

            // The search string matches when any of three fields contains it, ignoring case.
            // LastModDate is compared in the sortable "s" format (yyyy-MM-ddTHH:mm:ss), so a
            // search for "T10:" finds entries modified during the 10 o'clock hour. An entity with
            // a null LastModDate matches only through its name or id.
            return entities.Where(e =>
                e.DisplayName.Contains(searchString, StringComparison.InvariantCultureIgnoreCase)
                || e.UniqueId.Contains(searchString, StringComparison.InvariantCultureIgnoreCase)
                || (e.LastModDate?.ToString("s").Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true));
        }
    }
}
