using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace MelvoRa.Gemini
{
    [DebuggerDisplay("Filter: {Filter.Nodes.Count} nodes")]
    public class SellenorDBFilter : ISellenorDBFilter
    {

        /// <summary>
        /// A binding other than None marks a node as a bracket. EQ is only the default comparison.
        /// </summary>
        public enum Binding { AND = -1, OR = -2, None = 0 }
        public enum Compare { LT = 0, LE = 1, EQ = 2, GE = 3, GT = 4, NE = 5,
        LIKE = 6, ISIN=7, None = -7 }

        public SellenorDBFilter(Binding bind = Binding.AND)
        {
            Filter = new Bracket(bind);
        }

        /// <summary>
        /// deep clone with the exception of referenced data itself.
        /// </summary>
        /// <param name="other"></param>
        SellenorDBFilter(SellenorDBFilter other)
        {
            Filter = other.Filter.Clone();
        }

        /// <summary>
        /// make this public to ignore the current and set the ORs where in doubt
        /// </summary> 
        public Bracket Filter { get; }
        /// <summary>
        /// Each read of this property returns a new, empty bracket, so brackets built from it are
        /// never shared.
        /// </summary>
        public static Bracket AND => new Bracket(Binding.AND);
        public static Bracket OR => new Bracket(Binding.OR);


        public Binding MyBinding => Filter.EnuBind;
        public bool Empty => Filter.Empty;

        public bool Match(SellenorDBEntity item)
        {
            return MatchBracket(item, Filter);
        }

        public SellenorDBFilter Clone()
        {
            return new SellenorDBFilter(this);
        }


        /// <summary>
        /// Create a filter for one element, e.g. ".. where <filenumber> = 1"
        /// </summary>
        /// <param name="schemaElement">Target schema element, e.g. <filenumber></param>
        /// <param name="varData">The data, e.g. 1 or "Miller"</param>
        /// <returns></returns>
        public static SellenorDBFilterNode F(SellenorRFLSchemaElement schemaElement, object varData)
        {
            return new SellenorDBFilterNode(schemaElement, varData, Compare.EQ, true);
        }
        /// <summary>
        /// Create a filter for one element, e.g. ".. where <filenumber> = 1"
        /// </summary>
        /// <param name="schemaElement">Target schema element, e.g. <filenumber></param>
        /// <param name="enuComp">EnuCompare if it shall be called an equal filter, e.g. "== 1"</param>
        /// <param name="varData">The data</param>
        /// <returns></returns>
        public static SellenorDBFilterNode F(SellenorRFLSchemaElement schemaElement, object varData, Compare enuComp)
        {
            return new SellenorDBFilterNode(schemaElement, varData, enuComp, true);
        }
        /// <summary>
        /// Create a filter for one element, with case sensitive option (default is  <code>true</code>)
        /// </summary>
        /// <param name="schemaElement">Target schema element, e.g. <filenumber></param>
        /// <param name="varData">The data, e.g. 1 or "Miller"</param>
        /// <param name="caseSensitive">Also match for exact case or just use "mil" -> "Miller"</param>
        /// <returns></returns>
        public static SellenorDBFilterNode F(SellenorRFLSchemaElement schemaElement, object varData, Compare enuComp, bool caseSensitive)
        {
            return new SellenorDBFilterNode(schemaElement, varData, enuComp, caseSensitive);
        }

        /// <summary>
        /// Some fields use ";" to separate multiple values. 
        /// This filter addition shall search in all possible positions for the str.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="str"></param>
        /// <param name="separator">The separator between the values</param>
        /// <returns></returns>
        public static Bracket FindStringInArrayField(SellenorRFLSchemaElement field, string str, string separator = ";")
        {
            // OR binding is needed because any one of the four positions counts as a hit.
            var bracket = new Bracket(Binding.OR);
            AddSearchInArrayField(bracket, field, str, separator);
            return bracket;
        }
        /// <summary>
        /// This adds four case-insensitive LIKE patterns: the value alone, the value first, the
        /// value last, and the value in the middle of a separated list. With "a" and ";" they are
        /// "a", "a;*", "*;a" and "*;a;*".
        /// </summary>
        public static void AddSearchInArrayField(Bracket bracket, SellenorRFLSchemaElement field, string str, string separator = ";")
        {
            bracket.AddNode(SellenorDBFilter.F(field, str, SellenorDBFilter.Compare.LIKE, false));
            bracket.AddNode(SellenorDBFilter.F(field, str + separator + "*", SellenorDBFilter.Compare.LIKE, false));
            bracket.AddNode(SellenorDBFilter.F(field, "*" + separator + str, SellenorDBFilter.Compare.LIKE, false));
            bracket.AddNode(SellenorDBFilter.F(field, "*" + separator + str + separator + "*", SellenorDBFilter.Compare.LIKE, false));
        }


        public void AddFilterNode(SellenorRFLSchemaElement schemaElement, object varData)
        {
            AddFilterNode(schemaElement, varData, Compare.EQ, true);
        }
        public void AddFilterNode(SellenorRFLSchemaElement schemaElement, object varData, Compare enuComp)
        {
            AddFilterNode(schemaElement, varData, enuComp, true);
        }
        public void AddFilterNode(SellenorRFLSchemaElement schemaElement, object varData, Compare enuComp, bool caseSensitive)
        {
            var fNd = new SellenorDBFilterNode(schemaElement, varData, enuComp, caseSensitive);

            AddFilterNode(fNd);
        }

        /// <summary>
        /// add to the main bracket of the filter.
        /// </summary>
        public void AddFilterNode(SellenorDBFilterNode filterNode)
        {
            Filter.AddNode(filterNode);
        }

        public void AddFilterNodes(IEnumerable<SellenorDBFilterNode> filterNodes)
        {
            foreach (var node in filterNodes)
            {
                Filter.AddNode(node);
            }
        }


        /// <summary>
        /// Implement filter comparison: Match nodes on the filter, logically combine a Bracket node. 
        /// </summary>
        /// <param name="item"></param>
        /// <param name="bracket"></param>
        private static bool MatchBracket(SellenorDBEntity item, Bracket bracket)
        {
            // An empty bracket matches everything, at any depth of nesting.
            if (bracket.Empty) return true;

            var enuBind = bracket.EnuBind;

            foreach (var node in bracket.Nodes)
            {
                bool evalRes;
                if (node.LogicalNode)
                {
                    evalRes = MatchBracket(item, (Bracket)node);
                }
                else
                {
                    int res;
                    if (node.EnuComp == Compare.LIKE)
                    {
                        // LIKE matches the field's text against the node value turned into an
                        // anchored regex; every other comparison is left to the schema element.
                        res = CompareLIKE(node.SchemaElement.GetData((SellenorReflection)item), node.Data.ToString(), node.CaseSensitive);
                    }
                    else
                    {
                        res = node.SchemaElement.Compare((SellenorReflection)item, node.Data, node.CaseSensitive);
                    }

                    evalRes = node.EvalCompareResult(res);
                }

                // An OR bracket stops at the first true node and an AND bracket at the first false
                // one.
                if (enuBind == Binding.OR & evalRes) return true;

                if (enuBind == Binding.AND && !evalRes) return false;
            }

            // When no node ends the loop early, an OR bracket with no true node is false and an
            // AND bracket with no false node is true.
            return bracket.EnuBind != Binding.OR;
        }

        private static int CompareLIKE(object value, string msxPattern, bool caseSensitive)
        {
            string pattern = ReplaceSearchPatternForRegex(msxPattern);

            var opt = RegexOptions.CultureInvariant | RegexOptions.Singleline;
            if (!caseSensitive)
                opt |= RegexOptions.IgnoreCase;

            // The result is returned as 0 or -1, so that EvalCompareResult can handle LIKE like an
            // equality test.
            return Regex.IsMatch(value.ToString(), pattern, opt) ? 0 : -1;
        }

        /// <summary>
        /// Regex metacharacters are escaped first, so that only '*' and '?' act as wildcards. For
        /// example "a.b*" becomes "^a\.b.*$".
        /// </summary>
        private static string ReplaceSearchPatternForRegex(string msxPattern)
        {
            var pattern = msxPattern;

            var escapeChars = "\\.+|{}[]()^$#";
            foreach (var escapeChar in escapeChars)
            {
                // The backslash comes first in the escape list, so the backslashes added for the
                // other characters are not escaped twice.
                pattern = pattern.Replace(escapeChar.ToString(), $"\\{escapeChar}");
            }

            // '*' is turned into ".*" only after escaping, so its '.' is not escaped by the loop.
            pattern = pattern.Replace("*", ".*");
            pattern = pattern.Replace('?', '.');

            // The anchors make the pattern match the whole value, not a part of it.
            return $"^{pattern}$";
        }

        [ DebuggerDisplay("Filter node: {LogicalNode ? EnuBind.ToString() : \"\",nq}{!LogicalNode ? SchemaElement.Name + \" \" + EnuComp.ToString() : \"\",nq}{CaseSensitive ? \" (case)\" : \"\",nq}")]
        public class SellenorDBFilterNode : SellenorDBField
        {
            public SellenorDBFilterNode(SellenorRFLSchemaElement schemaElement, object varData, Compare enuComp, bool caseSensitive)
                : base(schemaElement, varData)
            {
                EnuComp = enuComp;
                EnuBind = Binding.None;
                CaseSensitive = caseSensitive;
            }

            /// <summary>
            /// A logical node has no schema element and no data, so Name and SchemaElement must not
            /// be read while LogicalNode is true.
            /// </summary>
            protected SellenorDBFilterNode(Binding binding) : base(null, null)
            {
                EnuComp = Compare.None;
                EnuBind = binding;
                CaseSensitive = false;
            }

            protected SellenorDBFilterNode(SellenorDBFilterNode other) : base(other)
            {
                EnuComp = other.EnuComp;
                EnuBind = other.EnuBind;
                CaseSensitive = other.CaseSensitive;
            }

            public Compare EnuComp { get; }
            public Binding EnuBind { get; }
            public bool CaseSensitive { get; }


            public bool LogicalNode => EnuBind != Binding.None;

            public virtual SellenorDBFilterNode Clone()
            {
                return new SellenorDBFilterNode(this);
            }

            /// <summary>
            /// res follows the usual comparer sign convention. ISIN and None fall to the default
            /// case and never match here.
            /// </summary>
            public bool EvalCompareResult(int res)
            {
                switch (EnuComp)
                {
                    case Compare.LT: return res < 0;
                    case Compare.LE: return res <= 0;
                    case Compare.NE: return res != 0;
                    case Compare.GE: return res >= 0;
                    case Compare.GT: return res > 0;
                    case Compare.EQ: return res == 0;
                    case Compare.LIKE: return res == 0;
                    default: return false;
                }
            }
        }

        [DebuggerDisplay("{EnuBind.ToString(),nq} node: {Nodes.Count} nodes")]
        public class Bracket : SellenorDBFilterNode
        {

            public Bracket(Binding bind) : base(bind)
            {
                Nodes = new List<SellenorDBFilterNode>();
            }

            Bracket(Bracket other) : base(other)
            {
                // Nested brackets are cloned as brackets, so they are copied in depth. The data
                // objects themselves are still shared.
                Nodes = other.Nodes.Select(node => node is Bracket b ? b.Clone() : node.Clone()).ToList();
            }

            /// <summary>
            /// Brackets with no nodes
            /// </summary>
            public bool Empty => Nodes.Count == 0;

            /// <summary>
            /// A Bracket is a node with "brackets" meaning it is a sub group of nodes with a given binding
            /// between all these child nodes, 
            /// like "lastname like 'm*' or lastname like 'N*'" could be a sub group for clients with a B-name for instance
            /// </summary>
            public List<SellenorDBFilterNode> Nodes { get; }
            public new Bracket Clone()
            {
                return new Bracket(this);
            }
            public void AddNode(SellenorRFLSchemaElement schemaElement, object varData)
            {
                AddNode(schemaElement, varData, Compare.EQ, true);
            }
            public void AddNode(SellenorRFLSchemaElement schemaElement, object varData, Compare enuComp)
            {
                AddNode(schemaElement, varData, enuComp, true);
            }
            public void AddNode(SellenorRFLSchemaElement schemaElement, object varData, Compare enuComp, bool caseSensitive)
            {
                var fNd = new SellenorDBFilterNode(schemaElement, varData, enuComp, caseSensitive);

                AddNode(fNd);
            }

            public void AddNode(SellenorDBFilterNode fNd)
            {
                Nodes.Add(fNd);
            }

            public void AddNodes(IEnumerable<SellenorDBFilterNode> fNds)
            {
                Nodes.AddRange(fNds);
            }
        }
    }

}
