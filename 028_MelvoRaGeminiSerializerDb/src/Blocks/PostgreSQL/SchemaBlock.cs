/*
 * Builds the select column list and the group-by list for a schema. It uses the given elements, or
 * all of the schema's elements when none are given. Aggregate-tagged elements become aggregate
 * expressions, and persistent plain columns go into both lists. Deduplicated SQL-field targets,
 * additional SQL fields and the hierarchy column are then appended to the select list only. The
 * auto-increment element is found along the way and exposed for sorting.
 */
using MelvoRa.Gemini.Serializer.Db.Extensions;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;


namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
    [DebuggerDisplay("{GetType().Name,nq} for {TableName,nq}{null!=AutoIncrement?\" \"+AutoIncrement.Name:\"\",nq}")]
    internal class SchemaBlock
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _fields = new List<string>();

        private readonly List<string> _groupByFields = new List<string>();

        private readonly IAggregateInterpreter _aggregateInterpreter = new AggregateInterpreterPostgreSql();

        public SchemaBlock(SellenorRFLSchema schema, IEnumerable<SellenorRFLSchemaElement> schemaElements, SellenorDBDatabaseDBConfig config)
        {
            SellenorRFLSchemaElement autoIncrement = null;
            // A null or empty sequence falls back to schema.SchemaElements.
            IEnumerable<SellenorRFLSchemaElement> columnsToInsertForThisTenant = schemaElements is { }
                                                                            && schemaElements.Any() ? schemaElements : schema.SchemaElements;

            // The case-insensitive set merges targets shared by several elements, or differing
            // only by case, into one sorted entry.
            SortedSet<string> sqlFields = new SortedSet<string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (SellenorRFLSchemaElement field in columnsToInsertForThisTenant)
            {
                // Both tags are required. For example, aggregate_fields "a,b" becomes two quoted
                // fields. The alias defaults to the column name, and the element skips every later
                // check and the group-by list.
                if (field.Tags.TryGetValue("aggregate_function", out string aggregateFunctionName) &&
                    field.Tags.TryGetValue("aggregate_fields", out string aggregateFields))
                {
                    IEnumerable<string> aggFields = aggregateFields.Split(',').Select(Services.QuoteString);
                    string aggFieldAlias = Services.QuoteString(field.Tags.TryGetValue("aggregate_alias", out string alias) ? alias : field.ColumnName);
                    _fields.Add(_aggregateInterpreter.Interpret(aggregateFunctionName, aggFields, aggFieldAlias));
                    continue;
                }

                if (!field.IsPersistantProp())
                {
                    continue;
                }

                // This is set before the master check, so a master-flagged auto-increment column
                // still becomes AutoIncrement even though it is not selected.
                if (field.Is(NUM.PRP_AUTOINCREMENT))
                {
                    autoIncrement = field;
                }

                if (config.IgnoreMasterId && (field.Flags & NUM.PRP_MASTER) != 0)
                {
                    continue;
                }

                if (field.IsSqlField())
                {
                    sqlFields.Add(Services.QuoteString(field.GetSqlFieldValue()));
                    continue;
                }

                _fields.Add(Services.QuoteString(field.ColumnName));
                _groupByFields.Add(Services.QuoteString(field.ColumnName));
            }

            AutoIncrement = autoIncrement;
            TableName = Services.QuoteString(schema.TableName.Value);
            // Final order: plain and aggregate columns in input order, then SQL fields, then
            // additional fields, then the hierarchy column.
            _fields.AddRange(sqlFields);
            if (schema.HasAdditionalSqlFields())
            {
                _fields.AddRange(schema.GetAdditionalSqlFields().Select(field => Services.QuoteString(field)));
            }

            if (schema.UseBaseTableName)
            {
                _fields.Add(Services.QuoteString(schema.CreateSchemaHierarchyField().SchemaElement.ColumnName));
            }
        }

        public string Fields => string.Join(",", _fields);

        /// <summary>
        /// Holds only plain columns, never aggregates or SQL fields.
        /// </summary>
        public string GroupByFields => string.Join(",", _groupByFields);

        public string TableName { get; }
        public SellenorRFLSchemaElement AutoIncrement { get; }
    }
}
