/*
 * Collects an entity's columns and their values for a write. It renders them as a column list,
 * "col=?" pairs and a "?" list, all in the same order. The hierarchy column comes first if the
 * schema uses a base table name, then each persistent plain column, then one column per SQL-field
 * group. Every column added to the lists is paired with exactly one AddParameterValue, so
 * placeholders and ParameterValues stay aligned. The auto-increment element is kept out of the
 * lists and exposed as AutoIncrement instead.
 */
using MelvoRa.Gemini.Serializer.Db.Extensions;

using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;


namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB
{
    [DebuggerDisplay("{GetType().Name,nq} for {TableName,nq}{null!=AutoIncrement?\" \"+AutoIncrement.Name:\"\",nq}")]
    internal class EntityBlock : ParameteredBlock
    {
        /// <summary>
        /// Passes changedOnly as false.
        /// </summary>
        public EntityBlock(SellenorDBEntity entity, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config)
            : this(entity, crypt, config, false)
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _fields = new List<string>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _fieldsAndValues = new List<string>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<string> _values = new List<string>();

        protected EntityBlock(SellenorDBEntity entity, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config, bool changedOnly)
        {
            var schema = entity.Schema;

            // The hierarchy column is placed first, bound to the data that
            // CreateSchemaHierarchyField returns.
            if (schema.UseBaseTableName)
            {
                var elem = schema.CreateSchemaHierarchyField();

                addColumnStateToList(elem.SchemaElement.ColumnName);
                AddParameterValue(elem.SchemaElement, elem.Data);
            }

            var fields = new List<SellenorRFLSchemaElement>();
            var sqlFields = MelvoRa.Gemini.Serializer.Services
                            .GetAttributesToSerialize(entity, changedOnly);
            foreach (SellenorRFLSchemaElement field in sqlFields)
            {
                if (!field.IsPersistantProp())
                {
                    continue;
                }

                // The auto-increment element is never written. If several elements carry the flag,
                // the last one seen wins.
                if (field.Is(NUM.PRP_AUTOINCREMENT))
                {
                    AutoIncrement = field;
                    continue;
                }

                if (config.IgnoreMasterId && (field.Flags & NUM.PRP_MASTER) != 0)
                {
                    continue;
                }

                // SQL fields are not written one by one. They are gathered here and grouped after
                // the loop.
                if (field.IsSqlField())
                {
                    fields.Add(field);
                    continue;
                }

                addColumnStateToList(field.ColumnName);

                DBServices.GetData(field, entity, crypt, config, out object data);

                AddParameterValue(field, data);
            }

            TableName = Services.QuoteString(schema.TableName.Value);

            // Elements are grouped by their SQL field target column, and each group is serialized
            // into one string bound through a runtime element. For example, three elements sharing
            // a target become one column and one parameter.
            foreach ((string columnName, string value) in fields.GroupBy(x => x.GetSqlFieldValue())
                                                                 .Select(g => (g.Key, config.SqlFieldSerializer.Serialize(entity, g))))
            {
                addColumnStateToList(columnName);
                AddParameterValue(schema, columnName, value);
            }

            return;

            // ReSharper disable once InconsistentNaming
            // ReSharper disable once SuggestBaseTypeForParameter
            void addColumnStateToList(string columnName)
            {
                // Appends to all three lists together, so index i means the same column in Fields,
                // FieldsAndValues and Values.
                _fields.Add(Services.QuoteString(columnName));
                _fieldsAndValues.Add(Services.QuoteString(columnName) + "=?");
                _values.Add("?");
            }
        }

        /// <summary>
        /// Each of these gives an empty string when no column was collected.
        /// </summary>
        public string Fields => string.Join(",", _fields);
        public string FieldsAndValues => string.Join(",", _fieldsAndValues);
        public string Values => string.Join(",", _values);
        public string TableName { get; }
        public SellenorRFLSchemaElement AutoIncrement { get; }
    }
}
