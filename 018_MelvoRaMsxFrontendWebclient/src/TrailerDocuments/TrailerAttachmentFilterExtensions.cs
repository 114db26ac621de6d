/*
 * Turns a TrailerAttachmentFilter into a database selector and applies the remaining criteria in
 * memory. ApplySelector converts the template flag, schema name, attachment type, display name,
 * attachment name and modification date into filter nodes and merges them with an optional caller
 * selector. FilterAfter then narrows already fetched attachments by category display name and by a
 * free-text search, neither of which the selector handles. Both in-memory steps are lazy Where
 * chains, so they are evaluated only when the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public static class TrailerAttachmentFilterExtensions
    {
        public static SellenorDBSelector ApplySelector(this TrailerAttachmentFilter self, SellenorDBSelector selector = null)
        {
            var filterToSelector = new SellenorDBSelector(true);

            // An explicit false for ShowTemplates adds the non-template filter to the other
            // fields; null or true leaves templates in.
            if (self.ShowTemplates.HasValue && !self.ShowTemplates.Value)
            {
                filterToSelector.AddNode(SellenorDBFilter.F(TC.TrailerAtta.MemberSchema.isTemplate, false));
            }

            if (!string.IsNullOrEmpty(self.SchemaName))
            {
                // SchemaName goes to LIKE as given, without the surrounding asterisks the fields
                // below add, so any wildcards must come from the caller.
                filterToSelector.AddNode(SellenorDBFilter.F(SellenorDBEntity.MemberSchema.ClassName, self.SchemaName, SellenorDBFilter.Compare.LIKE));
            }

            if (!string.IsNullOrEmpty(self.AttachmentType))
            {
                // Wrapping the value in asterisks makes this a contains match, for example "pdf"
                // becomes "*pdf*".
                filterToSelector.AddNode(SellenorDBFilter.F(TC.TrailerAtta.MemberSchema.AttachmentType, $"*{self.AttachmentType}*", SellenorDBFilter.Compare.LIKE));
            }

            if (!string.IsNullOrEmpty(self.DisplayName))
            {
                filterToSelector.AddNode(SellenorDBFilter.F(TC.TrailerAtta.MemberSchema.DisplayName, $"*{self.DisplayName}*", SellenorDBFilter.Compare.LIKE));
            }

            if (!string.IsNullOrEmpty(self.AttachmentName))
            {
                filterToSelector.AddNode(SellenorDBFilter.F(TC.TrailerAtta.MemberSchema.AttachmentName, $"*{self.AttachmentName}*", SellenorDBFilter.Compare.LIKE));
            }

            if (self.LastModDate != null)
            {
                // The date span builds its own selector node for LastModDate from the bracket held
                // on the filter.
                filterToSelector.AddNode(Commons.DateTimeBracket.CreateDateTimeSpanSelector(SellenorDBEntity.MemberSchema.LastModDate, self.LastModDate));
            }

            // With no filter field set, the caller's selector is returned unchanged, or the shared
            // empty selector if there is none, and the freshly built selector is discarded.
            if (filterToSelector.Empty)
            {
                return selector ?? SellenorDBSelector.EmptyDBSelector;
            }

            if (selector == null)
            {
                return filterToSelector;
            }

            // Otherwise the caller's filter node and its sorters are appended to the new selector,
            // so the result holds both the filter fields and the caller's criteria.
            filterToSelector.AddNode(selector.Filter.Filter);
            filterToSelector.AddNodes(selector.Sorter);

            return filterToSelector;
        }

        public static IEnumerable<TC.Poco.TrailerAtta> FilterAfter(this TrailerAttachmentFilter self, IEnumerable<TC.Poco.TrailerAtta> entities)
        {
            // A null input yields an empty sequence. The category filter runs before the text
            // search.
            return entities?.FilterByCategoryDisplayName(self.CategoryDisplayName).FilterBySearchStringOverAll(self.SearchString)
                ?? Enumerable.Empty<TC.Poco.TrailerAtta>();
        }

        private static IEnumerable<TC.Poco.TrailerAtta> FilterByCategoryDisplayName(this IEnumerable<TC.Poco.TrailerAtta> entities, string categoryDisplayName)
        {
            if (string.IsNullOrWhiteSpace(categoryDisplayName))
            {
                return entities;
            }
            else if (categoryDisplayName.Equals("!", StringComparison.InvariantCultureIgnoreCase))
            {
                // "!" is a reserved value that selects only attachments with no category at all.
                return entities.Where(e => e.Category_Ref == null);
            }

            // Attachments whose category or category display name is null never match a named
            // category.
            return entities.Where(e => e.Category_Ref?.DisplayName?.Equals(categoryDisplayName, StringComparison.InvariantCultureIgnoreCase) ?? false);
        }

        private static IEnumerable<TC.Poco.TrailerAtta> FilterBySearchStringOverAll(this IEnumerable<TC.Poco.TrailerAtta> entities, string searchString)
        {
            if (string.IsNullOrWhiteSpace(searchString))
            {
                return entities;
            }

            // An attachment matches if any of five fields contains the search text, ignoring case.
            // LastModDate is rendered in the sortable "s" form, so a fragment such as "yyyy-MM" in
            // that layout can match it.
            return entities.Where(e => e.DisplayName?.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true ||
                   e.Category_Ref?.DisplayName?.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true ||
                   e.AttachmentName?.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true ||
                   e.AttachmentType?.ToString().Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true ||
                   e.LastModDate?.ToString("s").Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true);
        }
    }
}
