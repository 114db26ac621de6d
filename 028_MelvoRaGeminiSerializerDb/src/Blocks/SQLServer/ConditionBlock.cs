/*
 * Turns a SellenorDBFilter tree into the text of a SQL Server WHERE clause and registers each
 * non-null comparison value as a parameter on the ParameteredBlock base. Reading Condition or
 * calling GetConditionNumbered rebuilds the text from scratch. The filter may first be ANDed with
 * a schema-hierarchy filter; nested brackets are then walked recursively, each field node becomes
 * one comparison string, and each bracket joins its parts with AND or OR inside parentheses. A
 * counter passed by reference through the whole walk decides whether parameter names get numeric
 * suffixes. HasAutoIncrement is reset on each build and set when a compared field is the
 * auto-increment element.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Bracket = MelvoRa.Gemini.SellenorDBFilter.Bracket;
using Binding = MelvoRa.Gemini.SellenorDBFilter.Binding;
using Compare = MelvoRa.Gemini.SellenorDBFilter.Compare;
using SellenorDbFilterNode = MelvoRa.Gemini.SellenorDBFilter.SellenorDBFilterNode;
using MelvoRa.Gemini.Serializer.Db.Extensions;
using SqlField = MelvoRa.Gemini.SellenorDBField;
using System.Linq;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer;

internal class ConditionBlock : ParameteredBlock
{
    /// <summary>
    /// Bit tested against a schema element's Flags; a field node with this bit set is skipped when
    /// the configuration's IgnoreMasterId is on.
    /// </summary>
    private const long MasterIdFlag = 8L;

    private readonly SellenorRFLSchema _schema;
    private readonly SellenorRFLSchemaElement _autoIncrement;
    private readonly Bracket _filter;
    private readonly SellenorDBDatabaseDBConfig _configuration;
    private readonly SellenorDBICrypt _crypt;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string _condition;

    /// <summary>
    /// Only the bracket inside the filter is kept; the condition text is built later, on each read
    /// of Condition or call to GetConditionNumbered.
    /// </summary>
    public ConditionBlock(SellenorRFLSchema schema, SellenorDBFilter filter, SellenorRFLSchemaElement autoIncrement, SellenorDBICrypt crypt,
        SellenorDBDatabaseDBConfig config)
    {
        HasAutoIncrement = false;
        _filter = filter.Filter;
        _schema = schema;
        _autoIncrement = autoIncrement;

        _crypt = crypt;
        _configuration = config;
        _condition = null;
    }

    public string Condition
    {
        get
        {
            HasAutoIncrement = false;
            var counter = -1L;
            _condition = CreateCondition(_autoIncrement, _crypt, _configuration, ref counter);
            if (string.IsNullOrEmpty(_condition))
            {
                return string.Empty;
            }

            return "WHERE " + _condition;
        }
    }

    public bool HasAutoIncrement { get; private set; }

    private string CreateCondition(SellenorRFLSchemaElement autoIncrement, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config,
                                   ref long counter)
    {
        Bracket completeFilter;
        // With UseBaseTableName set, the user filter is placed in a new AND bracket next to a
        // filter that looks for this schema's class key inside the SchemaHierarchy column, the
        // same column EntityBlock writes for such schemas. A null _schema takes the else branch.
        if (_schema?.UseBaseTableName ?? false)
        {
            completeFilter = new Bracket(Binding.AND);
            completeFilter.AddNode(_filter);
            var hierarchyField = _schema.CreateSchemaHierarchyField();
            var schemaHierarchySchemaElement = hierarchyField.SchemaElement;
            var schemaHierarchyFilter = SellenorDBFilter.FindStringInArrayField(schemaHierarchySchemaElement,
                _schema.ClassKey.Value,
                schemaHierarchySchemaElement.SplitChar);
            SellenorDBDatabaseDBServices.ReplaceSearchPatterns(schemaHierarchyFilter);
            completeFilter.AddNode(schemaHierarchyFilter);
        }
        else
        {
            completeFilter = _filter;
        }

        return CreateCondition(completeFilter, _autoIncrement, _crypt, _configuration, ref counter);
    }

    /// <summary>
    /// Recursive worker. A logical node is a nested Bracket and is handled by a recursive call that
    /// shares the same counter; every other node is cast to SellenorDBField and becomes one
    /// comparison. Parameter values are added in the same order in which their placeholders appear
    /// in the text.
    /// </summary>
    private string CreateCondition(Bracket filterBracket, SellenorRFLSchemaElement autoIncrement, SellenorDBICrypt crypt,
                                   SellenorDBDatabaseDBConfig config, ref long counter)
    {
        var items = new List<string>();
        foreach (SellenorDbFilterNode node in filterBracket.Nodes)
        {
            if (node.LogicalNode)
            {
                var mXOrBracket = CreateCondition((Bracket) node, autoIncrement, crypt, config, ref counter);
                // A nested bracket with nothing left gets null from Combine and is dropped, so no
                // "()" is emitted.
                if (string.IsNullOrEmpty(mXOrBracket))
                {
                    continue;
                }

                items.Add(mXOrBracket);
                continue;
            }
            else
            {
                if (config.IgnoreMasterId &&
                    0 != (((SqlField) node).SchemaElement.Flags & MasterIdFlag))
                {
                    // Ignore MasterId
                    continue;
                }
            }

            // Columns tagged as SQL fields are rejected as filter columns, with the table and
            // column named in the exception.
            if (((SqlField) node).SchemaElement.IsSqlField())
            {
                throw new SellenorDBException(string.Format("[{0}.{1}] Cannot use an SQL field column to filter",
                    ((SqlField) node).SchemaElement.OwningSchema.TableName,
                    ((SqlField) node).SchemaElement.ColumnName));
            }

            string columnName = ((SqlField) node).SchemaElement.ColumnName;
            string mXColumBinder = "[" + columnName + "]";
            // Reference comparison with the auto-increment element; a match is reported through
            // HasAutoIncrement.
            if ((null != autoIncrement) && (autoIncrement == ((SqlField) node).SchemaElement))
            {
                HasAutoIncrement = true;
            }

            object oKData = ((SqlField) node).Data;
            // A non-null value becomes an operator plus a placeholder and a registered parameter.
            // A null value takes the IS NULL branch below and registers nothing.
            if (null != oKData)
            {
                // Create this condition
                switch (node.EnuComp)
                {
                    case Compare.LT:
                        mXColumBinder += "<";
                        break;
                    case Compare.LE:
                        mXColumBinder += "<=";
                        break;
                    case Compare.EQ:
                        mXColumBinder += "=";
                        break;
                    case Compare.GE:
                        mXColumBinder += ">=";
                        break;
                    case Compare.GT:
                        mXColumBinder += ">";
                        break;
                    case Compare.NE:
                        mXColumBinder += "<>";
                        break;
                    case Compare.LIKE:
                        mXColumBinder += " LIKE ";
                        break;
                    // ISIN replaces the whole binder. STRING_SPLIT splits both the column value
                    // and the parameter on the element's SplitChar, and EXISTS is true when the
                    // two sets share an item, e.g. column "a;b" against parameter "b;c" with ';'
                    // matches on "b".
                    case Compare.ISIN:
                        mXColumBinder = "EXISTS (SELECT * FROM STRING_SPLIT(" + mXColumBinder + ",'" +
                                       ((SqlField) node).SchemaElement.SplitChar +
                                       "') INTERSECT SELECT * FROM STRING_SPLIT(?,'" +
                                       ((SqlField) node).SchemaElement.SplitChar +
                                       "'))";
                        break;
                }

                if (config.UseParameterNames)
                {
                    // Construct parameter
                    string mXParameter = "@" +
                                         config.EscapeSqlParameter(((SqlField) node).SchemaElement.ColumnName);
                    // Counter -1 means unnumbered. Otherwise the counter is incremented before
                    // use, so a counter of 0 yields "@Name1" and leaves 1 stored, and a repeated
                    // column gets a distinct name.
                    if (counter >= 0)
                    {
                        ++counter;
                        mXParameter += string.Format("{0}", counter);
                    }

                    // Binding with named parameter
                    if (node.EnuComp == Compare.ISIN)
                    {
                        // ISIN already has its slot inside the expression, so the name
                        // replaces "?" rather than being appended.
                        mXColumBinder = mXColumBinder.Replace("?", mXParameter);
                    }
                    else
                    {
                        mXColumBinder += mXParameter;
                    }
                }
                else
                {
                    if (node.EnuComp != Compare.ISIN)
                    {
                        // ISIN already holds its "?".
                        mXColumBinder += "?";
                    }
                }

                // Convert data
                DBServices.ConvertData(((SqlField) node).SchemaElement, crypt, config, ref oKData);

                // Add to parameters
                AddParameterValue(((SqlField) node).SchemaElement, oKData);
            }
            else
            {
                // NULL specific
                if ((node.EnuComp != Compare.EQ) && (node.EnuComp != Compare.NE))
                {
                    // Only EQ and NE may be compared against null; SQL comparisons with NULL are
                    // never true, so every other operator throws.
                    throw new GeminiException("Comparison of column '" + columnName + "' to NULL MUST be EQ or NE.");
                }

                // EQ becomes an IS NULL test and NE an IS NOT NULL test.
                mXColumBinder += " IS " + ((node.EnuComp == Compare.NE) ? "NOT" : "") + " NULL";
            }

            items.Add(mXColumBinder);
        }

        return Combine(items, Binding.OR == filterBracket.EnuBind);
    }

    private static string Combine(IReadOnlyCollection<string> items, bool isLinkedWithOr)
    {
        // An empty bracket is signalled by null rather than an empty string, and callers test it
        // with IsNullOrEmpty. Example: two items under OR give "([A]=? OR [B]=?)".
        if (items.Count == 0)
        {
            return null;
        }

        string separator = (isLinkedWithOr ? " OR " : " AND ");
        return "(" + string.Join(separator, items) + ")";
    }

    /// <summary>
    /// Works like Condition but continues the caller's counter. Starting from 0, the first
    /// parameter gets suffix 1, and afterwards counter holds the last number used.
    /// </summary>
    public string GetConditionNumbered(ref long counter)
    {
        HasAutoIncrement = false;
        _condition = CreateCondition(_autoIncrement, _crypt, _configuration, ref counter);
        if (string.IsNullOrEmpty(_condition))
        {
            return string.Empty;
        }

        return "WHERE " + _condition;
    }
}
