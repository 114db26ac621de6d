/*
 * Builds MariaDB/MySQL statements for the ODBC backend. Each Create method combines the schema,
 * condition, sort, limit or entity blocks into SQL text. It then attaches the open connection and
 * current transaction, applies the global timeout, and binds the blocks' parameter values. Values
 * are bound in the same order as the placeholders appear in the text.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using System.Data;
using System.Data.Common;
using System.Data.Odbc;

using MelvoRa.Gemini.Serializer.Db.Extensions;

#endregion

namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;

[DebuggerDisplay("MariaDB/MySQL: {Configuration.ConnectionString,nq}{IsTransaction ? \" (open transaction)\" : \"\",nq}")]
class SellenorDBDatabaseDBOdbcMariaDB(SellenorDBDatabaseDBOdbcConfigMariaDB cfg) : SellenorDBDatabaseDBOdbc(cfg)
{
    /// <summary>
    /// Narrows the base configuration to the MariaDB type that the constructor receives, so the
    /// cast holds.
    /// </summary>
    SellenorDBDatabaseDBOdbcConfigMariaDB Configuration
        => (SellenorDBDatabaseDBOdbcConfigMariaDB)base.Configuration;

    /// <summary>
    /// Connection check: a plain text query against information_schema returning at most one row,
    /// with no transaction or timeout set.
    /// </summary>
    protected override DbCommand CreateCheck()
        => new OdbcCommand
           {
               Connection  = (OdbcConnection)OpenConnection,
               CommandType = CommandType.Text,
               CommandText = "SELECT table_schema FROM information_schema.tables LIMIT 1;",
           };

    protected override DbCommand CreateSelect(SellenorRFLSchema schema,
                                              SellenorDBSelector selector,
                                              List<SellenorRFLSchemaElement> columns,
                                              bool distinct)
    {
        var schemaBlock    = new SchemaBlock(schema, columns, Configuration);
        // The condition and sort blocks receive the autoincrement element found by the schema
        // block, so all three agree on the key column.
        var conditionBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);
        var sortBlock      = new SortBlock(selector.Sorter, schemaBlock.AutoIncrement, Configuration);
        var limitBlock     = new LimitBlock(selector.Limit, selector.Offset);
        // Only the condition block contributes bound values; fields, sort and limit are written
        // into the text as literals.
        var parameterValues = conditionBlock.ParameterValues;
        var selectString   = "SELECT ";
        if (distinct)
            selectString += "DISTINCT ";
        selectString += schemaBlock.Fields + " FROM " +
                        schemaBlock.TableName + " " +
                        conditionBlock.Condition + " ";
        
        // Distinct queries also group by every plain column collected by the schema block, placed
        // after the condition and before the sort.
        if (distinct)
            selectString += " GROUP BY " + schemaBlock.GroupByFields;
        
        // Empty sort or limit parts leave only spaces. For example, limit 10 with offset 0 yields
        // "... LIMIT 10 " with a trailing blank.
        selectString += sortBlock.Sort + " " + limitBlock.Limit + " " + limitBlock.Offset;
        
        // The row lock (FOR UPDATE, as MariaDB writes it) is added only inside an open transaction with LockOnLoad set.
        if (IsTransaction && LockOnLoad)
            selectString += " FOR UPDATE";
        
        var command = new OdbcCommand
        {
            Connection  = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = selectString,
        };
        command.SetCommandTimeoutFromGlobalConfig();
        AddParameters(command, parameterValues);
        return command;
    }

    protected override DbCommand CreateInsert(SellenorDBEntity entity)
    {
        var block = new EntityBlock(entity, CryptEngine, Configuration);
        var command = new OdbcCommand
        {
            Connection  = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = "INSERT INTO " +
                          block.TableName + " (" + block.Fields +
                          ") VALUES (" + block.Values + ")",
        };
        command.SetCommandTimeoutFromGlobalConfig();
        AddParameters(command, block.ParameterValues);
        return command;
    }

    protected override DbCommand CreateUpdate(SellenorDBEntity entity)
    {
        // This block variant also supplies the entity's autoincrement column and its current
        // value, used below to target the row.
        var block = new EntityBlockWithAutoIncrementValue(entity, CryptEngine, Configuration);
        var filter = new SellenorDBFilter((SellenorDBFilter.Binding)(-1));
        // The WHERE clause matches the row whose autoincrement column equals the entity's value.
        filter.AddFilterNode( SellenorDBFilter.F(block.AutoIncrement,block.AutoIncrementValue) );
        var conditionBlock = new ConditionBlock(entity.Schema, filter, block.AutoIncrement, CryptEngine, Configuration);
        var command = new OdbcCommand
        {
            Connection  = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = "UPDATE " +
                          block.TableName + " SET " + block.FieldsAndValues +
                          " " + conditionBlock.Condition,
        };
        command.SetCommandTimeoutFromGlobalConfig();
        // SET values come first and the key value last, matching the order of their placeholders
        // in the UPDATE text. Reversing them would bind the key to a SET column.
        var parameterValues = block.ParameterValues + conditionBlock.ParameterValues;
        AddParameters(command, parameterValues);
        return command;
    }

    protected override DbCommand CreateCount(SellenorRFLSchema          schema,
                                             SellenorDBSelector         selector)
    {
        // Passing null makes the schema block consider every element. Here it is used only for the
        // table name and autoincrement element.
        var schemaBlock    = new SchemaBlock(schema, null, Configuration);
        var conditionBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);
        var parameterValues = conditionBlock.ParameterValues;
        var operation = new OdbcCommand
        {
            Connection  = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = "SELECT COUNT(*) FROM " +
                          schemaBlock.TableName + " " + conditionBlock.Condition,
        };
        operation.SetCommandTimeoutFromGlobalConfig();
        AddParameters(operation, parameterValues);
        return operation;
    }

    protected override DbCommand CreateDelete(SellenorRFLSchema          schema,
                                              SellenorDBSelector         selector)
    {
        // Builds the table name and condition the same way as the count; only the statement verb
        // differs.
        var schemaBlock    = new SchemaBlock(schema, null, Configuration);
        var conditionBlock = new ConditionBlock(schema, selector.Filter, schemaBlock.AutoIncrement, CryptEngine, Configuration);
        var operation = new OdbcCommand
        {
            Connection  = (OdbcConnection)OpenConnection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = "DELETE FROM " +
                          schemaBlock.TableName + " " + conditionBlock.Condition,
        };
        operation.SetCommandTimeoutFromGlobalConfig();
        AddParameters(operation, conditionBlock.ParameterValues);
        return operation;
    }

    protected override DbCommand CreateProcedureCall(string name, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters, SellenorDBSelector sel)
    {
        // No schema or autoincrement is passed, since the filter applies to the procedure's result
        // table.
        var conditionBlock = new ConditionBlock(null, sel.Filter, null, CryptEngine, Configuration);

        // The name goes through the configuration's escaping before quoting. The result table is
        // the escaped name with "_RESULT" appended, so a procedure p reads from `p_RESULT`.
        var cleanName = Configuration.EscapeSqlParameter(name);
        var nameEscaped = Services.QuoteString(cleanName);
        var resultTable = Services.QuoteString(cleanName + "_RESULT");

        // The driver runs one statement per command, so the CALL runs here on the connection
        // that the SELECT then reads the (per-connection) result table from.
        var connection = (OdbcConnection)OpenConnection;
        // One "?" is emitted per parameter, so three parameters give CALL `p` (?, ?, ?).
        using (var call = new OdbcCommand($"CALL {nameEscaped} ({string.Join(", ", parameters.Select(p => "?"))})", connection, (OdbcTransaction)Transaction))
        {
            call.SetCommandTimeoutFromGlobalConfig();
            AddParameters(call, parameters);
            // The procedure runs right away, while the command is being built, not when the
            // returned SELECT is executed.
            call.ExecuteNonQuery();
        }

        var operation = new OdbcCommand
        {
            Connection  = connection,
            Transaction = (OdbcTransaction)Transaction,
            CommandType = CommandType.Text,
            CommandText = $"SELECT * FROM {resultTable} {conditionBlock.Condition};"
        };
        operation.SetCommandTimeoutFromGlobalConfig();
        AddParameters(operation, conditionBlock.ParameterValues);
        return operation;
    }

    /// <summary>
    /// MariaDB tracks LAST_INSERT_ID per connection, so this must run on the connection that did
    /// the insert.
    /// </summary>
    protected override long GetLastIdentity(DbConnection connection)
    {
        using (var selectCommand = new OdbcCommand())
        {
            selectCommand.Connection = (OdbcConnection)connection;
            selectCommand.Transaction = (OdbcTransaction)Transaction;
            selectCommand.CommandText = "SELECT LAST_INSERT_ID()";
            return Convert.ToInt64(selectCommand.ExecuteScalar());
        }
    }
}
