/*
 * Orders entity collections by a list of schema elements, each ascending or descending. The first
 * element that tells two entities apart decides their order, and later elements only break ties.
 * The private SortHelper turns that list into a comparer that is handed to the collection's Sort,
 * and one CaseSensitive flag applies to every element.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace MelvoRa.Gemini
{
    [DebuggerDisplay("Sorter: {SortNodes.Count} nodes{CaseSensitive ? \" (case)\":\"\",nq}")]
    public class SellenorDBSort : ISellenorDBSort
    {
        [DebuggerDisplay("Sorting {Upwards ? \"up\":\"down\",nq} by {SchemaElement.Name,nq} ({SchemaElement.Type.Name,nq})")]
        public class SellenorDBSortNode
        {
            public SellenorDBSortNode(SellenorRFLSchemaElement schemaElement, bool upwards)
            {
                SchemaElement = schemaElement;
                Upwards = upwards;
            }

            public SellenorRFLSchemaElement SchemaElement { get; }
            public bool Upwards { get; }
        }

        public SellenorDBSort()
        {
            CaseSensitive = true;
            SortNodes = new List<SellenorDBSortNode>();
        }

        public SellenorDBSort(bool caseSensitive)
        {
            CaseSensitive = caseSensitive;
            SortNodes = new List<SellenorDBSortNode>();
        }

        private class SortHelper : Comparer<SellenorDBEntity>
        {
            private readonly SellenorDBSort _sorter;

            public SortHelper(SellenorDBSort sorter) { _sorter = sorter; }

            public override int Compare(SellenorDBEntity e1, SellenorDBEntity e2)
            {
                foreach (var sortNode in _sorter.SortNodes)
                {
                    // The first entity is passed as the reflection object and the second as the
                    // value to compare against. Example: nodes lastname ascending then id
                    // descending, with equal last names and ids 3 and 5: the id comparison reports
                    // e1 smaller, the negation makes it positive, and the entity with id 5 comes
                    // first.
                    int res = sortNode.SchemaElement.Compare((SellenorReflection)e1, e2, _sorter.CaseSensitive);
                    if (res == 0)
                        continue;

                    if (sortNode.Upwards == false)
                        res = -res;

                    return res;
                }

                // Zero when every node reports equality, or when there are no nodes.
                return 0;
            }
        }

        public bool CaseSensitive { get; private set; }
        public List<SellenorDBSortNode> SortNodes { get; set; }
        public bool Empty => SortNodes.Count == 0;

        /// <summary>
        /// Sort the given collection based on the current sort configuration
        /// </summary>
        public void Sort(SellenorDBEntityCollection col)
        {
            // With no sort nodes, or fewer than two entries, it returns without calling the
            // collection's Sort, so the order stays as it is.
            if (Empty || col.Count <= 1) return;

            var helper = new SortHelper(this);
            col.Sort(helper);
        }

        /// <summary>
        /// Builds new sort node objects that share the schema elements, so adding or removing nodes
        /// on the clone leaves this sorter unchanged.
        /// </summary>
        public SellenorDBSort Clone()
        {
            return new SellenorDBSort
            {
                CaseSensitive = CaseSensitive,
                SortNodes = SortNodes.Select(sn => new SellenorDBSortNode(sn.SchemaElement, sn.Upwards)).ToList()
            };
        }

        /// <summary>
        /// Create sort node for this schema element.
        /// 
        /// Ascending/upwards by default.
        /// </summary>
        /// <param name="schemaElement"></param>
        /// <param name="upwards"></param>
        /// <returns></returns>
        public static SellenorDBSortNode S(SellenorRFLSchemaElement schemaElement, bool upwards = true)
        {
            return new SellenorDBSortNode(schemaElement, upwards);
        }
        /// <summary>
        /// Add an sort element to the sort.
        /// </summary>
        /// <param name="sortNode"></param>
        public void AddSortNode(SellenorDBSortNode sortNode)
        {
            SortNodes.Add(sortNode);
        }
        /// <summary>
        /// Add an sort element to the sort specified by the schema element
        /// </summary>
        public void AddSortNode(SellenorRFLSchemaElement schemaElement, bool upwards = true)
        {
            var sortNode = SellenorDBSort.S(schemaElement, upwards);
            AddSortNode(sortNode);
        }
    }
}
