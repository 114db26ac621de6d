/*
 * Bundles a filter, a sorter and paging values so one object can test entities, order a collection
 * and be turned into text. Match and Sort only forward to the filter and sorter, and the AddNode
 * overloads send filter nodes to the filter's root bracket and sort nodes to the sorter. Serialize
 * walks the root bracket recursively through SerializeBracket and SerializeFilterElement, then
 * appends the sort nodes, giving three sections joined by ";".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace MelvoRa.Gemini
{
    // ReSharper disable once InconsistentNaming
    [DebuggerDisplay("Selector:{Sorter.Empty ? \"\" : \" Sorting\",nq}{Filter.Empty ? \"\" : \" Filtering\",nq}{Empty ? \" (empty)\" : \"\",nq}")]
    public class SellenorDBSelector : ISellenorDBFilter, ISellenorDBSort
    {

        /// <summary>
        /// Used only as the text written by Serialize when no positive Limit is set; Limit itself
        /// is never set to it.
        /// </summary>
        public static readonly long DefaultLimit = 10000;
        public SellenorDBSelector(bool sortCaseSensitive = true) : this(sortCaseSensitive, SellenorDBFilter.Binding.AND)
        {
        }

        public SellenorDBSelector(SellenorDBFilter.Binding bind) : this(true, bind)
        {
        }

        public SellenorDBSelector(bool sortCaseSensitive, SellenorDBFilter.Binding bind)
        {
            Sorter = new SellenorDBSort(sortCaseSensitive);
            Filter = new SellenorDBFilter(bind);
        }

        public SellenorDBSort Sorter { get; private set; }
        public SellenorDBFilter Filter { get; private set; }

        /// <summary>
        /// Zero or a negative value means no limit, since HasLimit requires Limit above zero;
        /// Offset follows the same rule.
        /// </summary>
        public long Limit { get; set; }
        public bool HasLimit => Limit > 0;

        public long Offset { get; set; }
        public bool HasOffset => Offset > 0;


        /// <summary>
        /// Builds a new selector on every access, so a caller can add nodes to it without affecting
        /// anyone else.
        /// </summary>
        public static SellenorDBSelector EmptyDBSelector => new SellenorDBSelector(true);

        /// <summary>
        /// True if there is no filtering at all. No filtering is needed to fetch all in a random order.
        /// </summary>
        public bool Empty => Filter.Empty && Sorter.Empty;


        public bool Match(SellenorDBEntity item)
        {
            return Filter.Match(item);
        }

        public void Sort(SellenorDBEntityCollection col)
        {
            Sorter.Sort(col);
        }

        /// <summary>
        /// The filter clone copies nested brackets but shares data objects, and the sorter clone
        /// builds new sort nodes and keeps the sorter's own CaseSensitive, so the true passed here
        /// only affects a sorter that is replaced at once.
        /// </summary>
        public SellenorDBSelector Clone()
        {
            return new SellenorDBSelector(true)
            {
                Filter = Filter.Clone(),
                Sorter = Sorter.Clone(),
                Limit = Limit,
                Offset = Offset
            };
        }

        public void AddNode(SellenorDBFilter.SellenorDBFilterNode fNd)
        {
            Filter.AddFilterNode(fNd);
        }

        public void AddNode(SellenorDBSort.SellenorDBSortNode sn)
        {
            Sorter.AddSortNode(sn);
        }

        public void AddNodes(IEnumerable<SellenorDBFilter.SellenorDBFilterNode> fNds)
        {
            Filter.AddFilterNodes(fNds);
        }

        /// <summary>
        /// Appends the other sort's nodes after the existing ones and shares the node objects; the
        /// other sort's CaseSensitive flag is not taken over.
        /// </summary>
        public void AddNodes(SellenorDBSort sort)
        {
            foreach (var sortNode in sort.SortNodes)
            {
                Sorter.AddSortNode(sortNode);
            }
        }



        /// <summary>
        /// Serialize to string
        /// </summary>
        /// <returns>a descriptive serialized string</returns>
        public string Serialize(bool dateIsLocal = false)
        {
            // Example: Limit 0 writes "10000", Limit 50 writes "50".
            string limit = Convert.ToString(HasLimit ? Limit : DefaultLimit);
            string filter = SerializeBracket(Filter.Filter, dateIsLocal);

            string sorter = String.Empty;
            if (Sorter.SortNodes.Count > 0)
            {
                var serializedSortNodes = Sorter.SortNodes.Select(SerializeSortElement).ToList();
                sorter = String.Join("&", serializedSortNodes);
            }

            // Example: an AND filter with one case-sensitive EQ node on Client.lastname for "Mil"
            // and an ascending sort on the same column gives
            // 10000;[AND;{2;True;Client:lastname;==;"Mil"}];(Client:lastname;1). With no filter
            // and no sort the result is "10000;;".
            return limit + ";" + filter + ";" + sorter;
        }

        private string SerializeBracket(SellenorDBFilter.Bracket bracket, bool dateIsLocal)
        {
            // An empty nested bracket serializes to an empty string, which the Where in the caller
            // drops from the join, so it leaves no "&&" gap.
            if (bracket.Empty)
                return String.Empty;

            var serializedFilterNodes = bracket.Nodes
                .Select(filterNode => SerializeFilterElement(filterNode, dateIsLocal))
                .Where(serialized => !String.IsNullOrEmpty(serialized)).ToList();
            // EnuBind.ToString writes the enum name, "AND" or "OR".
            return "[" + bracket.EnuBind.ToString() + ";" + String.Join("&", serializedFilterNodes) + "]";
        }

        private static string SerializeSortElement(SellenorDBSort.SellenorDBSortNode sortNode)
        {
            var schemaElement = sortNode.SchemaElement;

            var result = new StringBuilder("(");
            result.Append(SerializeSchemaElement(schemaElement));
            result.Append(sortNode.Upwards ? "1)" : "0)");
            return result.ToString();
        }


        private string SerializeFilterElement(SellenorDBFilter.SellenorDBFilterNode filterNode, bool dateIsLocal)
        {
            var result = new StringBuilder();
            if (filterNode.LogicalNode)
            {
                if (filterNode is SellenorDBFilter.Bracket bracket)
                {
                    result.Append(SerializeBracket(bracket, dateIsLocal));
                    return result.ToString();
                }
            }

            // The text opens with the fixed "{2;" prefix, and the bool is written as "True" or
            // "False".
            result.Append($"{{2;{filterNode.CaseSensitive};");

            var schemaElement = filterNode.SchemaElement;

            result.Append(SerializeSchemaElement(schemaElement));

            // ISIN and None match no case, so no operator text is written between the column part
            // and the data part for them.
            switch (filterNode.EnuComp)
            {
                case SellenorDBFilter.Compare.LT:
                    result.Append("<");
                    break;

                case SellenorDBFilter.Compare.LE:
                    result.Append("<=");
                    break;

                case SellenorDBFilter.Compare.EQ:
                    result.Append("==");
                    break;

                case SellenorDBFilter.Compare.GE:
                    result.Append(">=");
                    break;

                case SellenorDBFilter.Compare.GT:
                    result.Append(">");
                    break;

                case SellenorDBFilter.Compare.NE:
                    result.Append("!=");
                    break;

                case SellenorDBFilter.Compare.LIKE:
                    result.Append("~=");
                    break;
            }

            result.Append(";" + SerializeData(filterNode.Data, dateIsLocal) + "}");

            return result.ToString();
        }

        private static string SerializeSchemaElement(SellenorRFLSchemaElement schemaElement)
        {
            StringBuilder result = new StringBuilder();
            result.Append(schemaElement.OwningSchema.ClassName);
            result.Append(":");
            result.Append(schemaElement.ColumnName);
            result.Append(";");

            return result.ToString();
        }

        private static string SerializeData(object varData, bool dateIsLocal)
        {
            var result = new StringBuilder();

            // Strings are quoted with embedded quotes doubled, so He said "hi" becomes "He said
            // ""hi""".
            if (varData is string strData1)
            {
                result.Append("\"");
                result.Append(strData1.Replace("\"", "\"\""));
                result.Append("\"");
            }
            else if (varData is bool boolData) { result.Append(boolData ? "1" : "0"); }
            else if (varData is short shortData) { result.Append(shortData); }
            else if (varData is int intData) { result.Append(intData); }
            else if (varData is long longData) { result.Append(longData); }
            else if (varData is float floatData) { result.Append(floatData.ToString(CultureInfo.InvariantCulture)); }
            else if (varData is double doubleData) { result.Append(doubleData.ToString(CultureInfo.InvariantCulture)); }
            else if (varData is Enum enumData) { result.Append((int)varData); }
            else if (varData is DateTime dateTimeData)
            {
                // Written to whole seconds with no zone mark; fractional seconds are dropped and
                // dateIsLocal has no effect here, only on the SellenorDateTime branch below.
                DateTime dt = Convert.ToDateTime(varData);
                result.Append(dt.ToString("yyyy-MM-ddTHH:mm:ss"));
            }
            else if (varData is MelvoRa.Cymerel.SellenorDateTime sellenorDateTimeData) { result.Append(sellenorDateTimeData.AsString(false, dateIsLocal)); }
            else { result.Append(varData); }

            return result.ToString();
        }
    }
}
