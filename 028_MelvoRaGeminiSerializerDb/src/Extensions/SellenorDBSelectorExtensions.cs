using MelvoRa.Gemini.Serializer.Db;
using System.Linq;
using SellenorDbFilterNode = MelvoRa.Gemini.SellenorDBFilter.SellenorDBFilterNode;
using Bracket = MelvoRa.Gemini.SellenorDBFilter.Bracket;

namespace MelvoRa.Gemini.Serializer.Db.Extensions
{
    internal static class SellenorDBSelectorExtensions
    {
        /// <summary>
        /// True if the filter or the sort references any element tagged "sqlfield".
        /// </summary>
        public static bool ContainsSqlFieldSE(this SellenorDBSelector selector)
            => selector.Filter.ContainsSqlFieldSE() || selector.Sorter.ContainsSqlFieldSE();

        public static bool ContainsSqlFieldSE(this SellenorDBFilter filter) => filter.Filter.ContainsSqlFieldSE();

        public static bool ContainsSqlFieldSE(this SellenorDBSort sort) => sort.SortNodes.Any(sn => sn.SchemaElement.IsSqlField());

        /// <summary>
        /// Logical nodes are nested brackets and are searched recursively. Every other node must be
        /// a SellenorDBField, or the cast throws.
        /// </summary>
        public static bool ContainsSqlFieldSE(this Bracket bracket)
        {
            if (bracket.Nodes.Where(fn => !fn.LogicalNode).Any(fn => ((SellenorDBField)fn).SchemaElement.IsSqlField()))
            {
                return true;
            }
            // Run down the logical nodes too
            return bracket.Nodes.Where(fn=>fn.LogicalNode).Any(ln=>ContainsSqlFieldSE((Bracket)ln));
        }
    }
}
