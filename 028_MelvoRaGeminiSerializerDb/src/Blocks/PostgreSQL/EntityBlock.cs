/*
 * Collects an entity's persistable values as column lists with matching parameters for INSERT and
 * UPDATE statements. The constructor adds columns in this order: the class-key column when the
 * schema uses a base table name, then each ordinary serialisable field, then one column per
 * SQL-field group. Every CreateEntry is followed by the parameter for that column, so the ?
 * placeholders in Fields, Values and FieldsAndValues line up with the bound values. The
 * auto-increment element is recorded but not written, and the derived class also reads its current
 * value for use in a WHERE filter.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Gemini.Serializer.Db.Extensions;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
   [DebuggerDisplay("{GetType().Name,nq} for {TableName,nq}{null!=AutoIncrement?\" \"+AutoIncrement.Name:\"\",nq}")]
   internal class EntityBlock : ParameteredBlock
   {
      /// <summary>
      /// Uses every serialisable attribute, not only the changed ones.
      /// </summary>
      public EntityBlock(SellenorDBEntity entity, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config)
         : this(entity, crypt, config, false) { }

      protected EntityBlock(SellenorDBEntity entity, SellenorDBICrypt crypt, SellenorDBDatabaseDBConfig config, bool changedOnly)
      {
         var schema = ((SellenorReflection)entity).Schema;
         //When the schema contains UseTableInReader fields we need to filter out the entities that have a matching table name
         if(schema.UseBaseTableName)
         {
            var classKeyField = schema.CreateSchemaHierarchyField();
            var schemaFilterField = classKeyField.SchemaElement;
            CreateEntry(schemaFilterField.ColumnName);
            AddParameterValue(
               schemaFilterField,
               classKeyField.Data
            );
         }
            
         //This list contains DB-Access fields, because they have to be treated separately
         var sqlFields = new List<SellenorRFLSchemaElement>();
         foreach(var el in MelvoRa.Gemini.Serializer.Services.GetAttributesToSerialize(entity, changedOnly))
         {
            //Ignore non-serializable fields
            if(!el.IsPersistantProp()) continue;

            //Ignore ident fields (AutoIncrement)
            if(el.Is(NUM.PRP_AUTOINCREMENT))
            {
               // The auto-increment column is kept out of the column lists and remembered in
               // AutoIncrement for later filters.
               AutoIncrement = el;
               continue;
            }

            //Ignore MasterId fields
            if(config.IgnoreMasterId && (el.Flags & NUM.PRP_MASTER) != 0) continue;

            //Put SQL fields into special list
            if(el.IsSqlField())
            {
               sqlFields.Add(el);
               continue;
            }

            //Put normal fields into the normal list
            CreateEntry(el.ColumnName);
            DBServices.GetData(el, entity, crypt, config, out var data);
            AddParameterValue(el, data);
         }

         TableName = Services.QuoteString(schema.TableName.Value);

         //Construct SQL fields and add it to the list
         foreach(var g in sqlFields.GroupBy(x => x.GetSqlFieldValue()))
         {
            var val = config.SqlFieldSerializer.Serialize(entity, g);
            CreateEntry(g.Key);
            AddParameterValue(schema, g.Key, val);
         }
      }

      /// <summary>
      /// Field initializers run before the constructor body, so these lists already exist when the
      /// constructor calls CreateEntry, even though they are declared below it.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly List<string> _fields = new List<string>();
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly List<string> _fieldsAndValues = new List<string>();
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private readonly List<string> _values = new List<string>();

      public string Fields => string.Join(",", _fields);
      public string FieldsAndValues => string.Join(",", _fieldsAndValues);
      public string Values => string.Join(",", _values);
      public string TableName { get; }
      public SellenorRFLSchemaElement AutoIncrement { get; }

      /// <summary>
      /// Adds the same column to all three lists: column x yields quoted x, quoted x=?, and ?.
      /// </summary>
      private void CreateEntry(string columnName)
      {
         _fields.Add(Services.QuoteString(columnName)); 
         _fieldsAndValues.Add($"{Services.QuoteString(columnName)}=?");
         _values.Add("?");
      }
   }

   internal class EntityBlockWithAutoIncrementValue : EntityBlock
   {
      /// <summary>
      /// Passes config.ChangedOnly through, so updates can be limited to changed attributes.
      /// </summary>
      public EntityBlockWithAutoIncrementValue(SellenorDBEntity entity, SellenorDBICrypt cryptEngine, SellenorDBDatabaseDBConfig config) : base(
         entity, cryptEngine, config, config.ChangedOnly)
      {
         AutoIncrementValue = AutoIncrement.GetData(entity);
      }

      public object AutoIncrementValue { get; }
   }
}
