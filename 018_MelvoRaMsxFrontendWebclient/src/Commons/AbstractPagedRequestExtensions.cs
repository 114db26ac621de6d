/*
 * Turns a sequence of entities into a paged list with a total count, and sorts it first when the
 * request names a sort column.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Commons
{
    public static class AbstractPagedRequestExtensions
    {
        public static SellenorListTotal<TSource> ApplyPaging<TSource>(this AbstractPagedRequest paging, Func<TSource, string, string> getSortString, IEnumerable<TSource> source) where TSource : IPocoEntity
        {
            if (source == null)
                return SellenorListTotal<TSource>.Empty;

            // With no paging request, the whole sequence is returned, starting at offset 0 with no
            // upper limit.
            if (paging == null)
                return source.ToSellenorListTotal(0, int.MaxValue);

            // Sorting uses the caller's sort-string function and compares case-insensitively in
            // the invariant culture; a blank column keeps the input order.
            var sort = !string.IsNullOrWhiteSpace(paging.SortColumn)
                ? source.Sort(getSortString, StringComparer.InvariantCultureIgnoreCase, paging.SortColumn, paging.SortAscending)
                : source;

            return sort.ToSellenorListTotal(paging.Skip, paging.Limit);
        }
    }
}
