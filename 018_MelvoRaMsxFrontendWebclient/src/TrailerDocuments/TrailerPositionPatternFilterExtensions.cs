/*
 * Turns a trailer position pattern filter into a database selector, and narrows patterns that are
 * already loaded by a free-text search. ApplySelector starts with the document-type conditions
 * from CreateFiltersForDocumentType. It then adds one condition for each filter field that is set,
 * and finally merges in an optional selector from the caller. FilterAfter runs in memory on the
 * query result. It keeps a pattern when the search string appears in its display name, its pattern
 * text or its formatted last-modified date.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using System;
using System.Collections.Generic;
using System.Linq;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public static class TrailerPositionPatternFilterExtensions
    {
        /// <summary>
        /// When no condition was added, the caller's selector or the shared empty selector comes
        /// back unchanged. Otherwise a new selector is returned that holds this filter's conditions
        /// plus the caller's filter and sorter.
        /// </summary>
        public static SellenorDBSelector ApplySelector(this TrailerPositionPatternFilter self, SellenorDBSelector selector = null)
        {
            var result = new SellenorDBSelector(true);
            result.AddNodes(
                self.CreateFiltersForDocumentType()
            );
            // Values that are empty or whitespace add no condition. Set text is wrapped in
            // asterisks so that LIKE matches anywhere in the column, for example "ab" becomes
            // "*ab*".
            if (!String.IsNullOrWhiteSpace(self.DisplayName))
                result.AddNode(SellenorDBFilter.F(TrailerPositionPattern.MemberSchema.DisplayName, $"*{self.DisplayName}*", SellenorDBFilter.Compare.LIKE));
            if (!String.IsNullOrWhiteSpace(self.Pattern))
                result.AddNode(SellenorDBFilter.F(TrailerPositionPattern.MemberSchema.Pattern, $"*{self.Pattern}*", SellenorDBFilter.Compare.LIKE));
            // The date bracket becomes a span condition on the generic entity LastModDate member,
            // not on a pattern-specific member.
            if (self.LastModDate != null)
                result.AddNode(DateTimeBracket.CreateDateTimeSpanSelector(SellenorDBEntity.MemberSchema.LastModDate, self.LastModDate));
            if (self.PatternType.HasValue)
                result.AddNode(SellenorDBFilter.F(TrailerPositionPattern.MemberSchema.PatternType, self.PatternType.Value, SellenorDBFilter.Compare.EQ));
            if (self.Active.HasValue)
                result.AddNode(SellenorDBFilter.F(TrailerPositionPattern.MemberSchema.Active, self.Active.Value, SellenorDBFilter.Compare.EQ));
            // With DocumentType AllDocuments and no field set, the list stays empty and this early
            // return is taken.
            if (result.Empty)
                return selector ?? SellenorDBSelector.EmptyDBSelector;
            if (selector == null)
                return result;
            // The caller's whole filter tree is added as a single node next to the conditions
            // built here. Its sorter nodes follow, so the caller's sort order carries over.
            result.AddNode(selector.Filter.Filter);
            result.AddNodes(selector.Sorter);
            return result;
        }

        /// <summary>
        /// Maps the document type to MasterID and AllowOverride conditions. MasterID equal to 0
        /// selects user documents. MasterID greater than 0 selects master documents, which are then
        /// split by whether AllowOverride is true or false.
        /// </summary>
        public static IEnumerable<SellenorDBFilter.SellenorDBFilterNode> CreateFiltersForDocumentType(this TrailerPositionPatternFilter filter)
        {
            var result = new List<SellenorDBFilter.SellenorDBFilterNode>();

            switch (filter.DocumentType) {
                // No condition is added, so documents of every kind pass.
                case DocumentType.AllDocuments:
                    break;
                case DocumentType.UserDocuments:
                    result.Add(new SellenorDBFilter.SellenorDBFilterNode(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.EQ, true));
                    break;
                case DocumentType.MasterDocumentsOverwritable:
                    result.Add(new SellenorDBFilter.SellenorDBFilterNode(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.GT, true));
                    result.Add(new SellenorDBFilter.SellenorDBFilterNode(TrailerPositionPattern.MemberSchema.AllowOverride, true, SellenorDBFilter.Compare.EQ, true));
                    break;
                case DocumentType.MasterDocumentsNotOverwritable:
                    result.Add(new SellenorDBFilter.SellenorDBFilterNode(SellenorDBEntity.MemberSchema.MasterID, 0, SellenorDBFilter.Compare.GT, true));
                    result.Add(new SellenorDBFilter.SellenorDBFilterNode(TrailerPositionPattern.MemberSchema.AllowOverride, false, SellenorDBFilter.Compare.EQ, true));
                    break;
                default:
                    // An enum value that has no case here throws, so a new DocumentType member
                    // needs its own case in this switch.
                    throw new ArgumentOutOfRangeException(nameof(DocumentType), filter.DocumentType, null);
            }
            return result;
        }

        /// <summary>
        /// A null input sequence yields an empty sequence rather than null.
        /// </summary>
        public static IEnumerable<TC.Poco.TrailerPositionPattern> FilterAfter(this TrailerPositionPatternFilter self, IEnumerable<TC.Poco.TrailerPositionPattern> entities)
        {
            return entities?.FilterBySearchStringOverall(self.SearchString) ?? Enumerable.Empty<TC.Poco.TrailerPositionPattern>();
        }

        private static IEnumerable<TC.Poco.TrailerPositionPattern> FilterBySearchStringOverall(this IEnumerable<TC.Poco.TrailerPositionPattern> entities, String searchString)
        {
            // A search string that is empty or whitespace leaves the input unfiltered.
            if (String.IsNullOrWhiteSpace(searchString)) return entities;
            // Matching ignores case and needs only one of the three fields to hit. The date is
            // compared in the sortable "s" form (year-month-dayThour:minute:second), so a search
            // fragment such as a year can match. A pattern with no date fails that third test,
            // because null compared to true is false.
            return entities.Where(e => e.DisplayName.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) ||
                                       e.Pattern.Contains(searchString, StringComparison.InvariantCultureIgnoreCase) ||
                                       e.LastModDate?.ToString("s").Contains(searchString, StringComparison.InvariantCultureIgnoreCase) == true);
        }
    }
}
