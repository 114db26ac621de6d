/*
 * Builds a WHERE clause from a filter tree by walking its brackets depth-first, left to right.
 * Each leaf becomes a quoted column, an operator and a placeholder, and AddParameterValue records
 * that leaf's converted value at the same moment. The order of placeholders in the text therefore
 * matches ParameterValues. When the schema uses a base table name, the caller's filter is ANDed
 * with a search on the hierarchy field for the schema's ClassKey. The walk also records every
 * filtered column and whether the auto-increment element was filtered on.
 */
using MelvoRa.Gemini.Serializer.Db.Extensions;

using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;


namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB
{
    internal class ConditionBlock : ParameteredBlock
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string _condition;

        /// <summary>
        /// Passes no auto-increment element, so HasAutoIncrement can never become true for this
        /// instance.
        /// </summary>
        public ConditionBlock(SellenorRFLSchema schema, SellenorDBFilter filter, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config)
            : this(schema, filter, null, crypt, config)
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _conditionFields = new List<string>();

        public ConditionBlock(SellenorRFLSchema schema, SellenorDBFilter filter, SellenorRFLSchemaElement autoIncrement, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config)
        {
            // Only CreateCondition sets this to true, when a leaf's schema element is the given
            // autoIncrement element.
            HasAutoIncrement = false;

            SellenorDBFilter.Bracket workingFilter;
            // A null schema takes the else branch. The caller's filter is then used as given.
            if (schema is not null && schema.UseBaseTableName)
            {
                // The new AND bracket holds the caller's filter first and the search bracket
                // second. That order decides which parameters come first.
                workingFilter = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.AND);
                workingFilter.AddNode(filter.Filter);

                var elem = schema.CreateSchemaHierarchyField().SchemaElement;
                var searchBracket = SellenorDBFilter.FindStringInArrayField(elem, schema.ClassKey.Value, elem.SplitChar);

                // Applied only to the added search bracket, not to the caller's filter.
                SellenorDBDatabaseDBServices.ReplaceSearchPatterns(searchBracket);

                workingFilter.AddNode(searchBracket);
            }
            else
            {
                workingFilter = filter.Filter;
            }

            // The condition is built once, here. _conditionFields, HasAutoIncrement and the
            // parameters are all filled as side effects of this call.
            _condition = CreateCondition(workingFilter, autoIncrement, crypt, config);
        }

        /// <summary>
        /// When every node was skipped, Combine returns null and this yields an empty string
        /// instead of a bare WHERE.
        /// </summary>
        public string Condition => string.IsNullOrEmpty(_condition) ? string.Empty : "WHERE " + _condition;

        /// <summary>
        /// Duplicates are kept, so a column used in two leaves is listed twice.
        /// </summary>
        public string ConditionFields => string.Join(",", _conditionFields);
        public bool HasAutoIncrement { get; private set; }

        /// <summary>
        /// Returns the bracket's parts joined by its binding, or null when none remain. Nested
        /// brackets recurse, and an empty result from one is dropped so that no "()" appears in the
        /// text.
        /// </summary>
        private string CreateCondition(SellenorDBFilter.Bracket b, SellenorRFLSchemaElement autoIncrement, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config)
        {
            var conds = new List<string>();
            foreach (SellenorDBFilter.SellenorDBFilterNode node in b.Nodes)
            {
                string condition;

                if (node.LogicalNode)
                {
                    condition = CreateCondition((SellenorDBFilter.Bracket)node, autoIncrement, crypt, config);
                    if (string.IsNullOrEmpty(condition))
                    {
                        continue;
                    }
                }
                else
                {
                    // With IgnoreMasterId set, a master-flagged leaf adds nothing: no text, no
                    // field and no parameter.
                    if (config.IgnoreMasterId && (node.SchemaElement.Flags & NUM.PRP_MASTER) != 0)
                    {
                        continue;
                    }

                    if (node.SchemaElement.IsSqlField())
                    {
                        throw new SellenorDBException($"[{node.SchemaElement.OwningSchema.TableName}.{node.SchemaElement.ColumnName}] Cannot use an SQL field column to filter");
                    }

                    string field = node.SchemaElement.ColumnName;
                    condition = Services.QuoteString(field);
                    // The column is recorded before the null check, so IS NULL leaves also appear
                    // in ConditionFields.
                    _conditionFields.Add(Services.QuoteString(field));

                    if (autoIncrement != null && autoIncrement == node.SchemaElement)
                    {
                        HasAutoIncrement = true;
                    }

                    object data = node.Data;

                    if (null != data)
                    {
                        switch (node.EnuComp)
                        {
                            case SellenorDBFilter.Compare.LT:
                                condition += "<";
                                break;
                            case SellenorDBFilter.Compare.LE:
                                condition += "<=";
                                break;
                            case SellenorDBFilter.Compare.EQ:
                                condition += "=";
                                break;
                            case SellenorDBFilter.Compare.GE:
                                condition += ">=";
                                break;
                            case SellenorDBFilter.Compare.GT:
                                condition += ">";
                                break;
                            case SellenorDBFilter.Compare.NE:
                                condition += "<>";
                                break;
                            case SellenorDBFilter.Compare.LIKE:
                                condition += " LIKE ";
                                break;
                            case SellenorDBFilter.Compare.ISIN:
                                // Column and parameter are both split at SplitChar and match on any shared
                                // element: "a;b" against "b;c" with ';' matches on "b". The marker sits inside.
                                string split = node.SchemaElement.SplitChar.Replace("'", "''");
                                // The condition is overwritten, not appended, because the quoted
                                // column sits inside the EXISTS expression. The single ? inside
                                // JSON_QUOTE takes this leaf's parameter, which is why the "?"
                                // suffix is skipped below.
                                condition = "EXISTS (SELECT 1 FROM JSON_TABLE(CONCAT('[', REPLACE(JSON_QUOTE(?), '" + split + "', '\",\"'), ']'), '$[*]' COLUMNS (v VARCHAR(255) PATH '$')) p WHERE FIND_IN_SET(p.v, REPLACE(" + condition + ", '" + split + "', ',')))";
                                break;
                        }

                        // data is passed by ref, so the value bound is the converted one, not
                        // node.Data.
                        DBServices.ConvertData(node.SchemaElement, crypt, config, ref data);
                        if (node.EnuComp != SellenorDBFilter.Compare.ISIN)
                            condition += "?";
                        AddParameterValue(node.SchemaElement, data);
                    }
                    else
                    {
                        // A null value binds no parameter. EQ gives "col IS  NULL" (two spaces,
                        // harmless) and NE gives "col IS NOT NULL".
                        if (node.EnuComp != SellenorDBFilter.Compare.EQ && node.EnuComp != SellenorDBFilter.Compare.NE)
                        {
                            throw new GeminiException("Comparison of column '" + field + "' to NULL MUST be EQ or NE.");
                        }

                        condition += " IS " + (node.EnuComp == SellenorDBFilter.Compare.NE ? "NOT" : "") + " NULL";
                    }
                }

                conds.Add(condition);
            }

            return Combine(conds, b.EnuBind == SellenorDBFilter.Binding.OR);
        }

        private static string Convert(object o, SellenorDBDatabaseDBConfig config)
        {
            if (o is string str)
            {
                return "'" + config.EscapeSqlParameter(str) + "'";
            }

            if (o is System.DateTime time)
            {
                return $"'{time}'";
            }

            return o.ToString();
        }

        private static string Combine(List<string> items, bool isLinkedWithOr)
        {
            // Returning null lets the caller's IsNullOrEmpty check drop an empty nested bracket.
            if (items.Count == 0)
            {
                return null;
            }

            // For example, items "a=?" and "b=?" with OR give "(a=? OR b=?)".
            string op = isLinkedWithOr ? " OR " : " AND ";

            return "(" + string.Join(op, items) + ")";
        }
    }
}
