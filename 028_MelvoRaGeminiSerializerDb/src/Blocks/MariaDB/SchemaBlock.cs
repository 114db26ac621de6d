/*
 * Builds the pieces of a SELECT from a schema and an optional subset of its elements: the quoted
 * column list, the GROUP BY list, the quoted table name and the autoincrement element. The column
 * list has a fixed order. Aggregate expressions and plain columns come first, in element order.
 * SQL fields follow, then any additional schema SQL fields, then the hierarchy column when the
 * base table name is used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using MelvoRa.Gemini.Serializer.Db.Extensions;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;

[DebuggerDisplay("{GetType().Name,nq} for {TableName,nq}{null!=AutoIncrement?\" \"+AutoIncrement.Name:\"\",nq}")]
class SchemaBlock
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly List<string> _fields = [];

    readonly IAggregateInterpreter _aggregateInterpreter = new AggregateInterpreterMariaDb();

    public SchemaBlock(SellenorRFLSchema schema, IEnumerable<SellenorRFLSchemaElement>? schemaElements, SellenorDBDatabaseDBConfig config)
    {
        SellenorRFLSchemaElement? autoIncrement = null;
        // A null or empty element list means every element of the schema is considered.
        var autoDetectFields = schemaElements is null || !schemaElements.Any();
        // SQL fields are deduplicated and sorted ignoring case, then appended after the plain
        // columns. For example, `b` and `A` end up as `A`,`b`.
        var sqlFields = new SortedSet<string>(StringComparer.InvariantCultureIgnoreCase);
        var schemaElementList = autoDetectFields ? schema.SchemaElements : schemaElements!;
        var groupByFields = new List<string>();
        foreach (var schemaElement in schemaElementList)
        {
            // An element tagged with both an aggregate function and its fields becomes an
            // aggregate expression. It skips the persistence, autoincrement and GROUP BY handling
            // below.
            if (schemaElement.Tags.TryGetValue("aggregate_function", out var functionName)
             && schemaElement.Tags.TryGetValue("aggregate_fields", out var fieldsString))
            {
                var fields = fieldsString.Split(',').Select(Services.QuoteString);
                // The alias defaults to the element's column name unless an aggregate_alias tag is
                // present.
                var alias = Services.QuoteString(schemaElement.Tags.TryGetValue("aggregate_alias", out var customAlias) 
                                                        ? customAlias 
                                                        : schemaElement.ColumnName);
                _fields.Add(_aggregateInterpreter.Interpret(functionName, fields, alias));
                continue;
            }
                
            if (!schemaElement.IsPersistantProp())
                continue;
                
            // The autoincrement element is recorded before the master-id check, so it is still
            // found even when its column is left out of the list.
            if (schemaElement.Is(NUM.PRP_AUTOINCREMENT))
                autoIncrement = schemaElement;
            if (config.IgnoreMasterId && (schemaElement.Flags & NUM.PRP_MASTER) != 0) continue;
            
            if (schemaElement.IsSqlField())
            {
                sqlFields.Add(Services.QuoteString(schemaElement.GetSqlFieldValue()));
            }
            else
            {
                _fields.Add(Services.QuoteString(schemaElement.ColumnName));
                // Only plain columns go into GROUP BY; aggregates and SQL fields never do.
                groupByFields.Add(Services.QuoteString(schemaElement.ColumnName));
            }
        }
        AutoIncrement = autoIncrement;
        TableName = Services.QuoteString(schema.TableName.Value);
        _fields.AddRange(sqlFields);
        if(schema.HasAdditionalSqlFields())
        {
            _fields.AddRange(schema.GetAdditionalSqlFields()
                        .Select(@field => Services.QuoteString(@field)));
        }
        if(schema.UseBaseTableName)
            _fields.Add(Services.QuoteString(schema.CreateSchemaHierarchyField().SchemaElement.ColumnName));
        GroupByFields = string.Join(",", groupByFields);
    }

    public string Fields => string.Join(",", _fields);
    public string GroupByFields { get; }
    public string TableName { get; }
    public SellenorRFLSchemaElement AutoIncrement { get; }
}
