/*
 * Builds the bracket-quoted select list, GROUP BY list and table name for a SQL Server query from
 * a schema. The constructor does all the work once. Aggregate-tagged elements become interpreted
 * aggregate expressions, and persistent plain columns go into both lists. SQL-field values are
 * gathered sorted and appended after those, followed by any additional SQL fields and an optional
 * hierarchy column. The properties only join the stored lists with commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.Serializer.Db.Extensions;
using System.Diagnostics;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer
{
    [DebuggerDisplay("{GetType().Name,nq} for {TableName,nq}{null!=AutoIncrement?\" \"+AutoIncrement.Name:\"\",nq}")]
    internal class SchemaBlock
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly List<string> _fields = new List<string>();
        readonly List<string> _groupByFields = new List<string>();
        readonly IAggregateInterpreter _aggregateInterpreter = new AggregateInterpreterSqlServer();

        public SchemaBlock(SellenorRFLSchema schema, IEnumerable<SellenorRFLSchemaElement> schemaElements, SellenorDBDatabaseDBConfig config)
        {
            // A null or empty element sequence falls back to every element of the schema.
            var aggregateFieldSchemaElements = schemaElements is null || !schemaElements.Any() ? schema.SchemaElements : schemaElements;
            SellenorRFLSchemaElement autoIncrementElement = null;
            // Ignoring case both removes duplicates and sets the order, so "Code" and "code" yield
            // one entry.
            var sortedSet = new SortedSet<string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var schemaEl in aggregateFieldSchemaElements)
            {
                if (schemaEl.Tags.TryGetValue("aggregate_function", out var aggregateFunction) && schemaEl.Tags.TryGetValue("aggregate_fields", out var afs))
                {
                    // Field names are bracketed as written, without trimming, so "a, b" becomes
                    // "[a]" and "[ b]".
                    var fields = afs.Split(',').Select(af => "[" + af + "]");
                    var orAlias = schemaEl.Tags.TryGetValue("aggregate_alias", out var alias) ? alias : schemaEl.ColumnName;
                    _fields.Add(_aggregateInterpreter.Interpret(aggregateFunction, fields, "[" + orAlias + "]"));
                }
                else if (schemaEl.IsPersistantProp())
                {
                    // If several elements are auto-increment, the last one seen wins.
                    if (schemaEl.Is(NUM.PRP_AUTOINCREMENT))
                    {
                        autoIncrementElement = schemaEl;
                    }
                    // Master-flagged elements are skipped only when IgnoreMasterId is set.
                    if (!config.IgnoreMasterId || ((schemaEl.Flags & NUM.PRP_MASTER) == 0))
                    {
                        if (schemaEl.IsSqlField())
                        {
                            sortedSet.Add("[" + schemaEl.GetSqlFieldValue() + "]");
                        }
                        else
                        {
                            // Only plain columns reach the GROUP BY list; aggregates and SQL
                            // fields stay out of it.
                            _fields.Add("[" + schemaEl.ColumnName + "]");
                            _groupByFields.Add("[" + schemaEl.ColumnName + "]");
                        }
                    }
                }
            }
            AutoIncrement = autoIncrementElement;
            TableName = "[" + schema.TableName.Value + "]";
            // Sorted SQL fields follow every aggregate and plain column, whatever their position
            // in the schema.
            _fields.AddRange(sortedSet);
            if (schema.HasAdditionalSqlFields())
            {
                _fields.AddRange(schema.GetAdditionalSqlFields().Select(field => "[" + field + "]"));
            }
            if (schema.UseBaseTableName)
            {
                _fields.Add("[" + schema.CreateSchemaHierarchyField().SchemaElement.ColumnName + "]");
            }
        }

        public string Fields
        {
            get { return string.Join(",", _fields); }
        }

        public string GroupByFields
        {
            get { return string.Join(",", _groupByFields); }
        }

        public string TableName { get; }

        public SellenorRFLSchemaElement AutoIncrement { get; }
    }
}
