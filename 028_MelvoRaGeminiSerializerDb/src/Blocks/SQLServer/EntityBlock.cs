/*
 * Collects the columns and parameter values needed to write one entity to a SQL Server table. The
 * constructor walks the entity's serializable schema elements once and fills three parallel lists:
 * bracketed column names, "[col]=binder" pairs and bare binders. It registers each value with the
 * ParameteredBlock base in the same order. A null value is listed as the marker "<null>", which
 * the numbered getters turn into a literal null while still using up a counter number. The
 * auto-increment element is remembered instead of written, and EntityBlockWithAutoIncrementValue
 * also reads its current value.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System;
using System.Data;
using System.Linq;
using MelvoRa.Gemini.Serializer.Db.Extensions;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer;

/// <summary>
/// Bauklotz Info und Value für ADONet
/// </summary>
[DebuggerDisplay("{GetType().Name,nq} for {TableName,nq}{null!=AutoIncrement?\" \"+AutoIncrement.Name:\"\",nq}")]
internal class EntityBlock : ParameteredBlock
{
    /// <summary>
    /// Flag bits tested on schema elements: the auto-increment element is kept out of the lists,
    /// and master-id elements are dropped when IgnoreMasterId is set.
    /// </summary>
    private const long AutoIncrementFlag = 4L;
    private const long MasterIdFlag = 8L;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly SellenorDBDatabaseDBConfig _configuration;

    /// <summary>
    /// Copying an entity
    /// </summary>
    /// <param name="entity">An entity object</param>
    /// <param name="crypt">The thing what use to encrypt and decrypt data</param>
    /// <param name="config">The database configuration</param>
    public EntityBlock(SellenorDBEntity entity, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config)
        : this(entity, crypt, config, false)
    {
    }

    /// <summary>
    /// changedOnly is handed to Services.GetAttributesToSerialize; the public constructor always
    /// passes false.
    /// </summary>
    protected EntityBlock(SellenorDBEntity entity, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config, bool changedOnly)
    {
        _configuration = config;
        var schema = entity.Schema;
        // The hierarchy column is listed first and always gets a binder, whatever its data.
        if (schema.UseBaseTableName)
        {
            var hierarchyField =
                schema.CreateSchemaHierarchyField(); // These are not in the Entity but we need to store them
            AddUpdateField(hierarchyField.SchemaElement.ColumnName, false);
            AddParameterValue(hierarchyField.SchemaElement, hierarchyField.Data);
        }

        var sortedFields = new List<SellenorRFLSchemaElement>();

        #region fill in the parms

        foreach (var schemaElement in Services.GetAttributesToSerialize(entity, changedOnly))
        {
            if (schemaElement.IsPersistantProp())
            {
                if (schemaElement.Is(AutoIncrementFlag))
                {
                    AutoIncrement = schemaElement;
                }
                else if (!config.IgnoreMasterId ||
                         0 == (schemaElement.Flags & MasterIdFlag))
                {
                    // SQL-field elements are held back and written after the loop, grouped by
                    // their tag value.
                    if (schemaElement.IsSqlField())
                    {
                        sortedFields.Add(schemaElement);
                    }
                    else
                    {
                        DBServices.GetData(schemaElement, entity, crypt, config, out var oKData);
                        AddUpdateField(schemaElement.ColumnName, oKData == null);
                        AddParameterValue(schemaElement, oKData);
                    }
                }
            }
        }

        #endregion

        TableName = "[" + schema.TableName.Value + "]";

        AddSqlFields(sortedFields, entity, config, ref schema);
    }

    /// <summary>
    /// Each distinct sqlfield tag value becomes one column. All elements sharing that value are
    /// serialized together by config.SqlFieldSerializer into one string, e.g. two elements tagged
    /// "Extra" yield a single [Extra] column.
    /// </summary>
    private void AddSqlFields(List<SellenorRFLSchemaElement> fields, SellenorDBEntity entity, SellenorDBDatabaseDBConfig config,
        ref SellenorRFLSchema schema)
    {
        var sqlFields = fields.GroupBy(x => x.GetSqlFieldValue())
            .Select(g => Tuple.Create<string, string>(g.Key, config.SqlFieldSerializer.Serialize(entity, g)));

        foreach (var tuple in sqlFields)
        {
            AddUpdateField(tuple.Item1);
            AddParameterValue(schema, tuple.Item1, tuple.Item2);
        }
    }

    public string Fields => string.Join(",", _fields);
    public string FieldsAndValues => string.Join(",", _fieldsAndValues);
    public string Values => string.Join(",", _values);

    public string TableName { get; }
    public SellenorRFLSchemaElement AutoIncrement { get; }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly List<string> _fields = new List<string>();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly List<string> _fieldsAndValues = new List<string>();

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly List<string> _values = new List<string>();

    private static string AddCounter(string s, ref long counter)
    {
        ++counter;
        if (s.EndsWith("<null>", StringComparison.InvariantCultureIgnoreCase))
        {
            return s.Replace("<null>", "null");
        }
        else
        {
            return string.Format("{0}{1}", s, counter);
        }
    }

    public string GetFieldsAndValuesNumbered(ref long counter)
    {
        // A ref parameter cannot be captured by a lambda, so a local copy is counted and then
        // written back. string.Join enumerates the lazy Select before that write-back.
        var lCounter = counter;
        var mxRetVal = string.Join(",", _fieldsAndValues.Select(s => AddCounter(s, ref lCounter)));
        counter = lCounter;
        return mxRetVal;
    }

    public string GetValuesNumbered(ref long counter)
    {
        var lCounter = counter;
        var mxRetVal = string.Join(",", _values.Select(s => AddCounter(s, ref lCounter)));
        counter = lCounter;
        return mxRetVal;
    }

    private void AddUpdateField(string columnName, bool valueIsNull = false)
    {
        var mXColumBinder = _configuration.UseParameterNames
            ? "@" + _configuration.EscapeSqlParameter(columnName)
            : "?";

        _fields.Add($"[{columnName}]");
        if (valueIsNull)
        {
            _fieldsAndValues.Add($"[{columnName}]=<null>");
            _values.Add("<null>");
        }
        else
        {
            _fieldsAndValues.Add($"[{columnName}]={mXColumBinder}");
            _values.Add(mXColumBinder);
        }
    }
}

internal class EntityBlockWithAutoIncrementValue : EntityBlock
{
    public EntityBlockWithAutoIncrementValue(SellenorDBEntity entity, SellenorDBICrypt cryptEngine, SellenorDBDatabaseDBConfig config) : base(entity, cryptEngine, config, config.ChangedOnly)
    {
        // Requires the serialized elements to include one with AutoIncrementFlag, because
        // AutoIncrement is dereferenced here.
        AutoIncrementValue = AutoIncrement.GetData(entity);
    }

    public object AutoIncrementValue { get; }
}
