/*
 * Builds ODBC commands for PostgreSQL out of the block classes. Schema, condition, sort and limit
 * blocks turn a selector into SELECT, COUNT and DELETE text, and entity blocks turn an entity into
 * INSERT or UPDATE text. A condition block also filters the rows of a set-returning procedure
 * call. Each command is bound to the open connection and the current transaction and gets the
 * global timeout before its parameters are added. ODBC parameters are positional, so each method
 * adds values in exactly the order their ? placeholders appear in the text.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Gemini.Serializer.Db.Extensions;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
   [DebuggerDisplay("PostgreSQL: {Configuration.ConnectionString,nq}{IsTransaction ? \" (open transaction)\" : \"\",nq}")]
   internal class SellenorDBDatabaseDBOdbcPostgreSQL : SellenorDBDatabaseDBOdbc
   {
      public SellenorDBDatabaseDBOdbcPostgreSQL(SellenorDBDatabaseDBOdbcConfigPostgreSQL cfg) : base(cfg)
      {
      }
      /// <summary>
      /// Hides the base property behind a cast to the PostgreSQL configuration type that the
      /// constructor requires.
      /// </summary>
      private new SellenorDBDatabaseDBOdbcConfigPostgreSQL Configuration => (SellenorDBDatabaseDBOdbcConfigPostgreSQL) base.Configuration;

      protected override DbCommand CreateCheck()
      {
         // A lightweight query against information_schema that returns at most one row and needs
         // none of this application's tables.
         OdbcCommand cmd =
            new OdbcCommand
            {
               Connection = (OdbcConnection)OpenConnection,
               CommandType = CommandType.Text,
               CommandText = "SELECT table_schema FROM information_schema.tables LIMIT 1;"
            };
         cmd.SetCommandTimeoutFromGlobalConfig();
         return cmd;
      }

      protected override DbCommand CreateSelect(SellenorRFLSchema schema, SellenorDBSelector selector, List<SellenorRFLSchemaElement> columns, bool distinct)
      {
         var schemaBlock = new SchemaBlock(schema, columns, Configuration);
         var conditionBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);
         var sortBlock = new SortBlock(selector.Sorter, schemaBlock.AutoIncrement, Configuration);
         var limitBlock = new LimitBlock(selector.Limit, selector.Offset);

         // Only the condition block's values are bound; the other blocks contribute text alone.
         var arguments = conditionBlock.ParameterValues;

         var sqlCommand = "SELECT ";
         if (distinct)
            sqlCommand += "DISTINCT ";
         sqlCommand +=
            schemaBlock.Fields + " FROM " + schemaBlock.TableName + " " + conditionBlock.Condition + " ";
         // With DISTINCT, a GROUP BY over the schema block's group fields is also appended after
         // the WHERE clause.
         if (distinct)
            sqlCommand += " GROUP BY " + schemaBlock.GroupByFields;
         sqlCommand += " " + sortBlock.Sort + " " + limitBlock.Limit + " " + limitBlock.Offset;
         // Inside a transaction with LockOnLoad set, FOR UPDATE locks the selected rows until the
         // transaction ends.
         if (IsTransaction && LockOnLoad)
            sqlCommand += " FOR UPDATE";

         OdbcCommand cmd = new OdbcCommand
         {
            Connection = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = sqlCommand
         };
         cmd.SetCommandTimeoutFromGlobalConfig();
         AddParameters(cmd, arguments);
         return cmd;
      }

      protected override DbCommand CreateInsert(SellenorDBEntity entity)
      {
         var entityBlock = new EntityBlock(entity, CryptEngine, Configuration);
         var arguments = entityBlock.ParameterValues;

         var cmd = new OdbcCommand
         {
            Connection = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText =
               "INSERT INTO " + entityBlock.TableName + " (" + entityBlock.Fields + ") VALUES (" + entityBlock.Values + ")"
         };
         cmd.SetCommandTimeoutFromGlobalConfig();
         AddParameters(cmd, arguments);
         return cmd;
      }

      protected override DbCommand CreateUpdate(SellenorDBEntity entity)
      {
         // The entity's own auto-increment value becomes an equality filter, so the UPDATE touches
         // the row with that key. It is further restricted by class key when the schema uses a
         // base table name.
         var entityBlock = new EntityBlockWithAutoIncrementValue(entity, CryptEngine, Configuration);
         var filter = new SellenorDBFilter(SellenorDBFilter.Binding.AND);
         filter.AddFilterNode(SellenorDBFilter.F(entityBlock.AutoIncrement,entityBlock.AutoIncrementValue));
         var conditionBlock = new ConditionBlock(((SellenorReflection) entity).Schema, filter, entityBlock.AutoIncrement, CryptEngine, Configuration);

         // SET placeholders come before those in WHERE, so the entity values must be added first.
         var arguments = entityBlock.ParameterValues + conditionBlock.ParameterValues;

         var cmd = new OdbcCommand
         {
            Connection = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = "UPDATE " + entityBlock.TableName + " SET " + entityBlock.FieldsAndValues + " " + conditionBlock.Condition
         };
         cmd.SetCommandTimeoutFromGlobalConfig();
         AddParameters(cmd, arguments);
         return cmd;
      }

      protected override DbCommand CreateCount(SellenorRFLSchema schema, SellenorDBSelector selector)
      {
         // With null columns, only the table name and the auto-increment element of the schema
         // block are used here.
         var schemaBlock = new SchemaBlock(schema, null, Configuration);
         var conditionBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);
         var arguments = conditionBlock.ParameterValues;

         var cmd = new OdbcCommand
         {
            Connection = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = "SELECT COUNT(*) FROM " + schemaBlock.TableName + " " + conditionBlock.Condition
         };
         cmd.SetCommandTimeoutFromGlobalConfig();
         AddParameters(cmd, arguments);
         return cmd;
      }

      protected override DbCommand CreateDelete(SellenorRFLSchema schema, SellenorDBSelector selector)
      {
         // An empty filter yields no WHERE clause and so removes every row of the table, unless
         // the schema adds the class-key filter.
         var schemaBlock = new SchemaBlock(schema, null, Configuration);
         var conditionBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);
         var arguments = conditionBlock.ParameterValues;

         var cmd = new OdbcCommand
         {
            Connection = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = "DELETE FROM " + schemaBlock.TableName + " " + conditionBlock.Condition
         };
         cmd.SetCommandTimeoutFromGlobalConfig();
         AddParameters(cmd, arguments);
         return cmd;
      }

      protected override DbCommand CreateProcedureCall(string name, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters, SellenorDBSelector sel)
      {
         // No schema is passed, so no class-key filter is added, and the filter applies to the
         // rows the function returns.
         var condition = new ConditionBlock(null, sel.Filter, null, CryptEngine, Configuration);

         var cmd = new OdbcCommand
         {
            Connection = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = "SELECT * FROM " + Services.QuoteString(Configuration.EscapeSqlParameter(name)) + " (" +
                          string.Join(", ", parameters.Select(p => "?")) + ") " + condition.Condition
         };
         cmd.SetCommandTimeoutFromGlobalConfig();
         // Procedure arguments fill the placeholders in the argument list first, followed by the
         // WHERE values.
         AddParameters(cmd, parameters);
         AddParameters(cmd, condition.ParameterValues);
         return cmd;
      }

      /// <summary>
      /// LASTVAL returns the value most recently produced by a sequence in this session, so it must
      /// run on the same connection after the insert.
      /// </summary>
      protected override long GetLastIdentity(DbConnection connection)
      {
         using (OdbcCommand cmd = new OdbcCommand())
         {
            cmd.Connection = (OdbcConnection) connection;
            cmd.Transaction = (OdbcTransaction)Transaction;
            cmd.CommandText = "SELECT LASTVAL()";
            cmd.SetCommandTimeoutFromGlobalConfig();
            return System.Convert.ToInt64(cmd.ExecuteScalar());
         }
      }
   }
}
