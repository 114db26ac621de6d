/*
 * Holds one page of entities together with a total count that the caller supplies and that can
 * exceed the page size. The given sequence is copied into a new list, and null gives an empty
 * list.
 */
using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    public class SellenorDbListTotal<TSellenorDbEntity> where TSellenorDbEntity : SellenorDBEntity
    {
        public SellenorDbListTotal(long totalCount = 0, IEnumerable<TSellenorDbEntity> lst = null)
        {
            TotalCount = totalCount;
            Entities = lst == null ? new List<TSellenorDbEntity>() : new List<TSellenorDbEntity>(lst);
        }

        public static readonly SellenorDbListTotal<TSellenorDbEntity> Empty = new SellenorDbListTotal<TSellenorDbEntity>();

        public int Count => Entities?.Count ?? 0;
        public long TotalCount { get; }
        public IList<TSellenorDbEntity> Entities { get; }
    }
}
