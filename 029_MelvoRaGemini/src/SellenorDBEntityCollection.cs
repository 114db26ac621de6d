using System.Collections.Generic;

namespace MelvoRa.Gemini
{
    /// <summary>
    /// Generics-free list of entities, the store behind SellenorDBCollection.
    /// </summary>
    public class SellenorDBEntityCollection : List<SellenorDBEntity>, ISellenorDBCollection
    {
        public SellenorDBEntityCollection() { }

        public SellenorDBEntityCollection(SellenorDBEntity item) { Add(item); }

        public SellenorDBEntityCollection(IEnumerable<SellenorDBEntity> other) : base(other) { }

        public SellenorDBEntityCollection Clone() => new SellenorDBEntityCollection(this);

        public void CheckIDX(int idx)
        {
            if (idx < 0 || idx >= Count)
            {
                throw new GeminiException("FATAL: Index " + idx + " out of range (" + Count + " entities).");
            }
        }

        public void Sort(SellenorRFLSchemaElement element, bool upwards, bool caseSensitive)
        {
            var sort = new SellenorDBSort(caseSensitive);
            sort.AddSortNode(element, upwards);
            sort.Sort(this);
        }

        public void Sort(SellenorRFLSchemaElement element, bool upwards) => Sort(element, upwards, true);

        public void Apply(ISellenorDBSort sort) => sort.Sort(this);

        /// <summary>
        /// Keeps only the entities the filter matches.
        /// </summary>
        public void Apply(ISellenorDBFilter filter) => RemoveAll(e => !filter.Match(e));

        public void Apply(SellenorDBSelector select)
        {
            Apply((ISellenorDBFilter)select);
            Apply((ISellenorDBSort)select);
        }

        /// <summary>
        /// Removes the entities the filter matches; an empty filter (no ids to drop) removes none.
        /// </summary>
        public void Remove(ISellenorDBFilter filter)
        {
            if (!filter.Empty)
                RemoveAll(filter.Match);
        }

        public bool ContainsFieldByValue(SellenorRFLSchemaElement element, long id)
        {
            return Exists(e =>
            {
                element.GetData(e, out long value);
                return value == id;
            });
        }
    }

    /// <summary>
    /// Result of an n:m load: the target entities and the link entities they were found through.
    /// </summary>
    public class SellenorDBEntityCollectionMN
    {
        public SellenorDBEntityCollection Entities { get; set; }
        public SellenorDBEntityCollection MNEntities { get; set; }
    }
}
