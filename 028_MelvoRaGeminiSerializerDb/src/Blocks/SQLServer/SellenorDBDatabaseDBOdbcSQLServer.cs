/*
 * Builds ODBC commands that read and write SQL Server tables. Each Create method composes its SQL
 * from block objects, attaches the open connection and the current transaction, then binds the
 * values those blocks collected. OdbcCommand matches parameters to markers by position, so every
 * method joins its value collections in the order their SQL fragments appear in the text.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.Linq;
using MelvoRa.Gemini.Serializer.Db.Extensions;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer
{
    /// <remarks>
    ///     All SQL parameter names MUST BE unique and CAN have the form @NAME, @NAME1, @NAME2...
    /// </remarks>
    [System.Diagnostics.DebuggerDisplay("PostgreSQL: {Configuration.ConnectionString,nq}{IsTransaction ? \" (open transaction)\" : \"\",nq}")]
    internal class SellenorDBDatabaseDBOdbcSQLServer : SellenorDBDatabaseDBOdbc
    {
        public SellenorDBDatabaseDBOdbcSQLServer(SellenorDBDatabaseDBOdbcConfigSQLServer cfg)
            : base(cfg)
        {
        }

        /// <summary>
        /// The constructor hands a SellenorDBDatabaseDBOdbcConfigSQLServer to the base, which is
        /// the type this cast expects.
        /// </summary>
        private SellenorDBDatabaseDBOdbcConfigSQLServer Configuration => (SellenorDBDatabaseDBOdbcConfigSQLServer) base.Configuration;

        /// <summary>
        /// Cheap connectivity probe that reads at most one row from information_schema.tables. It
        /// is created without the current transaction.
        /// </summary>
        protected override DbCommand CreateCheck()
        {
            var cmd = new OdbcCommand
            {
                Connection = (OdbcConnection) OpenConnection,
                CommandType = System.Data.CommandType.Text,
                CommandText = "SELECT TOP 1 table_schema FROM information_schema.tables;"
            };
            cmd.SetCommandTimeoutFromGlobalConfig();
            return cmd;
        }

        protected override DbCommand CreateSelect(SellenorRFLSchema schema, SellenorDBSelector selector,
            List<SellenorRFLSchemaElement> columns, bool distinct)
        {
            var schemaBlock = new SchemaBlock(schema, columns, Configuration);
            var whereBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine,
                Configuration);
            var sortBlock = new SortBlock(selector.Sorter, schemaBlock.AutoIncrement, Configuration);
            var pagingBlock = new PagingConditionBlock(selector);

            var parameterValues = whereBlock.ParameterValues;
            if (selector.HasOffset)
                parameterValues += pagingBlock.ParameterValues;

            var sql = "SELECT ";
            if (distinct)
                sql += "DISTINCT ";

            sql += schemaBlock.Fields + " FROM " + schemaBlock.TableName;

            // XLOCK makes the read take exclusive locks that are held until the transaction ends.
            // The hint is added only when a transaction is open and LockOnLoad is set.
            if (IsTransaction && LockOnLoad)
                sql += " WITH (XLOCK)";

            sql += " " + whereBlock.Condition;

            if (distinct)
                sql += " GROUP BY " + schemaBlock.GroupByFields;

            sql += " " + sortBlock.Sort;
            // Paging text begins with its own space, so it is appended directly. SQL Server
            // accepts OFFSET/FETCH only after an ORDER BY, so paged selects depend on the sort
            // block producing one.
            sql += pagingBlock.Generate();


            // The transaction is set alongside the connection because a command on a connection
            // with a pending local transaction must be enlisted in it.
            var cmd = new OdbcCommand
            {
                Connection = (OdbcConnection) OpenConnection,
                Transaction = (OdbcTransaction) Transaction,
                CommandType = System.Data.CommandType.Text,
                CommandText = sql
            };
            cmd.SetCommandTimeoutFromGlobalConfig();
            AddParameters(cmd, parameterValues);

            return cmd;
        }

        protected override DbCommand CreateInsert(SellenorDBEntity entity)
        {
            var entityBlock = new EntityBlock(entity, CryptEngine, Configuration);

            var parameterValues = entityBlock.ParameterValues;

            // The column list, the values text and the bound values all come from one EntityBlock,
            // which keeps them in step for positional binding.
            var cmd = new OdbcCommand
            {
                Connection = (OdbcConnection) OpenConnection,
                Transaction = (OdbcTransaction) Transaction,
                CommandType = System.Data.CommandType.Text,
                CommandText = "INSERT INTO " + entityBlock.TableName + " (" + entityBlock.Fields + ") VALUES (" +
                              entityBlock.Values + ")"
            };
            cmd.SetCommandTimeoutFromGlobalConfig();
            AddParameters(cmd, parameterValues);

            return cmd;
        }

        protected override DbCommand CreateUpdate(SellenorDBEntity entity)
        {
            var entityBlock = new EntityBlockWithAutoIncrementValue(entity, CryptEngine, Configuration);

            // Builds a one-node filter matching the auto-increment column to the entity's key
            // value, so the UPDATE targets only that row.
            var selector = new SellenorDBFilter(SellenorDBFilter.Binding.None);
            selector.AddFilterNode(SellenorDBFilter.F(entityBlock.AutoIncrement, entityBlock.AutoIncrementValue));
            var whereBlock = new ConditionBlock(entity.Schema, selector, entityBlock.AutoIncrement, CryptEngine,
                Configuration);

            // SET values come before the where value, matching their order in the UPDATE text.
            var parameterValues = entityBlock.ParameterValues + whereBlock.ParameterValues;
            var cmd = new OdbcCommand
            {
                Connection = (OdbcConnection) OpenConnection,
                Transaction = (OdbcTransaction) Transaction,
                CommandType = System.Data.CommandType.Text,
                CommandText = "UPDATE " + entityBlock.TableName + " SET " + entityBlock.FieldsAndValues + " " +
                              whereBlock.Condition
            };
            cmd.SetCommandTimeoutFromGlobalConfig();
            AddParameters(cmd, parameterValues);

            return cmd;
        }

        protected override DbCommand CreateCount(SellenorRFLSchema schema, SellenorDBSelector selector)
        {
            var schemaBlock = new SchemaBlock(schema, null, Configuration);
            var whereBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine,
                Configuration);
            var pagingBlock = new PagingConditionBlock(selector);

            var parameterValues = whereBlock.ParameterValues + pagingBlock.ParameterValues;

            // No paging text is appended, so the count covers every row the filter matches
            // regardless of offset or limit.
            var sql = "SELECT COUNT(*) FROM " + schemaBlock.TableName + " " + whereBlock.Condition;
            var cmd = new OdbcCommand
            {
                Connection = (OdbcConnection) OpenConnection,
                Transaction = (OdbcTransaction) Transaction,
                CommandType = System.Data.CommandType.Text,
                CommandText = sql
            };
            cmd.SetCommandTimeoutFromGlobalConfig();
            AddParameters(cmd, parameterValues);

            return cmd;
        }

        protected override DbCommand CreateDelete(SellenorRFLSchema schema, SellenorDBSelector selector)
        {
            var schemaBlock = new SchemaBlock(schema, null, Configuration);
            var whereBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine,
                Configuration);

            var parameterValues = whereBlock.ParameterValues;
            var cmd = new OdbcCommand
            {
                Connection = (OdbcConnection) OpenConnection,
                Transaction = (OdbcTransaction) Transaction,
                CommandType = System.Data.CommandType.Text,
                CommandText = "DELETE FROM " + schemaBlock.TableName + " " + whereBlock.Condition
            };
            cmd.SetCommandTimeoutFromGlobalConfig();
            AddParameters(cmd, parameterValues);

            return cmd;
        }

        protected override DbCommand CreateProcedureCall(string name, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters, SellenorDBSelector sel)
        {
            // A procedure call has no table schema or auto-increment column, so both are passed as
            // null.
            var whereBlock = new ConditionBlock(null, sel.Filter, null, CryptEngine, Configuration);
            var cmd = new OdbcCommand
            {
                Connection = (OdbcConnection) OpenConnection,
                Transaction = (OdbcTransaction) Transaction,
                CommandType = System.Data.CommandType.Text,
                CommandText = "SELECT * FROM [" + Configuration.EscapeSqlParameter(name) + "](" +
                              string.Join(", ", parameters.Select(p => "?")) +
                              ") " + whereBlock.Condition
            };
            cmd.SetCommandTimeoutFromGlobalConfig();
            // Arguments are bound before the where values because their markers come first in the
            // text.
            AddParameters(cmd, parameters);
            AddParameters(cmd, whereBlock.ParameterValues);

            return cmd;
        }

        protected override long GetLastIdentity(DbConnection connection)
        {
            using (var cmd = new OdbcCommand())
            {
                cmd.Connection = (OdbcConnection) connection;
                cmd.Transaction = (OdbcTransaction) Transaction;
                cmd.CommandText = "SELECT @@IDENTITY";
                cmd.SetCommandTimeoutFromGlobalConfig();
                // If the session has produced no identity, @@IDENTITY is NULL and Convert.ToInt64
                // throws on the DBNull.
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }
    }
}
