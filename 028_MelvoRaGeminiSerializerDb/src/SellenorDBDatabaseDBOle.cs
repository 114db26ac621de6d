/*
 * Runs SQL Server statements over OLE DB. The Create methods build SELECT, COUNT, INSERT, UPDATE,
 * DELETE and procedure-call text from schema, condition, sort and paging blocks, then bind the
 * blocks' values through AddParameters, which types each value with MapSEToDbOle. Every command
 * takes OpenConnection and the current Transaction, so commands built inside a transaction run in
 * it. Execute runs raw SQL and returns either the affected-row count or the rows as object arrays.
 * Create casts the configuration to the SQL Server variant, so any other OLE configuration throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer;

namespace MelvoRa.Gemini.Serializer.Db
{
  /// <summary>
  /// Database for OLE settings
  /// </summary>
  [DebuggerDisplay("Ole DB: {Configuration.ConnectionString,nq}{IsTransaction ? \" (open transaction)\" : \"\",nq}")]
  internal class SellenorDBDatabaseDBOle : SellenorDBDatabaseDB
  {
    /// <summary>
    /// Casts the base configuration back to the OLE type, which is the type the constructor hands
    /// to the base class.
    /// </summary>
    private new SellenorDBDatabaseDBOleConfig Configuration
    {
      get { return (SellenorDBDatabaseDBOleConfig)base.Configuration; }
    }

    /// <summary>
    /// Protected, so instances are obtained through Create.
    /// </summary>
    protected SellenorDBDatabaseDBOle(SellenorDBDatabaseDBOleConfig config) : base(config)
    {
    }

    public static SellenorDBDatabaseDBOle Create(SellenorDBDatabaseDBOleConfig config)
    {
      return new SellenorDBDatabaseDBOleSQLServer((SellenorDBDatabaseDBOleConfigSQLServer)config);
    }

    protected override DbConnection CreateConnection()
    {
      return new OleDbConnection(Configuration.ConnectionString);
    }

    protected override DbDataAdapter CreateSelectAdapter(DbCommand cmd)
    {
      return new OleDbDataAdapter() { SelectCommand = (OleDbCommand)cmd };
    }

    /// <summary>
    /// Executes any SQL command and returns the number of affected rows.
    /// </summary>
    /// <param name="commandText">SQL command text</param>
    /// <returns>Number of affected rows</returns>
    public override long Execute(string commandText)
    {
      // The count comes straight from ExecuteNonQuery; for statements that report no row count,
      // such as a SELECT, ADO.NET returns -1.
      OleDbCommand cmd = new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        Transaction = (OleDbTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = commandText
      };
      return cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Executes any SQL command and returns the number of affected rows.
    /// </summary>
    /// <param name="commandText">SQL command text.</param>
    /// <param name="result">A list of object arrays which represent the result (each array corresponds to one row).</param>
    /// <returns>The number of result rows.</returns>
    public override long Execute(string commandText, List<object> result)
    {
      OleDbCommand cmd = new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        Transaction = (OleDbTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = commandText
      };
      using (DbDataAdapter da = new OleDbDataAdapter { SelectCommand = cmd })
      {
        using (DataTable dt = new DataTable())
        {
          // count equals the arrays added in this call; result is only appended to, so rows
          // already in it are kept and not counted.
          int count = 0;
          da.Fill(dt);
          foreach (DataRow s in dt.Rows)
          {
            // Each row becomes a fresh array of its values in column order; SQL NULLs arrive as
            // DBNull.Value, not null.
            object[] values = new object[dt.Columns.Count];
            for (int c = 0; c < dt.Columns.Count; c++)
            {
              values[c] = s.ItemArray[c];
            }
            count++;
            result.Add(values);
          }
          return count;
        }
      }
    }

    protected override DbCommand CreateCheck()
    {
      // A parameterless query against information_schema.tables; unlike the other commands it is
      // given no Transaction.
      return new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        CommandType = CommandType.Text,
        CommandText = "SELECT TOP 1 table_schema FROM information_schema.tables;"
      };
    }

    protected override DbCommand CreateSelect(SellenorRFLSchema schema, SellenorDBSelector selector, List<SellenorRFLSchemaElement> columns, bool distinct)
    {
      // The schema block supplies table name, column list and the auto-increment column, which is
      // passed on to the condition and sort blocks.
      var block = new SchemaBlock(schema, columns, Configuration);
      var block2 = new ConditionBlock(schema, selector.Filter, block.AutoIncrement, CryptEngine, Configuration);
      var block3 = new SortBlock(selector.Sorter, block.AutoIncrement, Configuration);
      var block4 = new PagingConditionBlock(selector);

      // With distinct, an open transaction and LockOnLoad the text reads SELECT DISTINCT <fields>
      // FROM <table> WITH (XLOCK) <condition> GROUP BY <group fields> <sort><paging>.
      string commandText = "SELECT ";
      if (distinct) { commandText += "DISTINCT "; }
      commandText += block.Fields + " FROM " + block.TableName;
      // The XLOCK hint makes SQL Server hold exclusive locks on the rows read until the
      // transaction ends; outside a transaction, or without LockOnLoad, it is left off.
      if (IsTransaction && LockOnLoad) { commandText += " WITH (XLOCK)"; }
      commandText += " " + block2.Condition;
      if (distinct)
      {
        commandText += " GROUP BY " + block.GroupByFields;
      }
      commandText += " " + block3.Sort;
      // Note: Pagination must come AFTER sort because relies on the fact that consecutive pages back up the same entity order
      commandText += block4.Generate();

      OleDbCommand cmd = new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        Transaction = (OleDbTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = commandText
      };

      // Values are collected in the order their placeholders appear in the text, condition first
      // and paging last, and paging values only when the selector has an offset; OLE DB binds
      // text-command parameters by position, so another order would pair values with the wrong
      // placeholders.
      SellenorDBFieldCollection parameters = block2.ParameterValues;
      if (selector.HasOffset) { parameters += block4.ParameterValues; }

      AddParameters(cmd, parameters);

      return cmd;
    }

    protected override DbCommand CreateInsert(SellenorDBEntity entity)
    {
      // The text is INSERT INTO <table> (<fields>) VALUES (<values>), and the entity block's
      // values are bound in that same order.
      var block = new EntityBlock(entity, CryptEngine, Configuration);
      var cmd = new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        Transaction = (OleDbTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = "INSERT INTO " + block.TableName + " (" + block.Fields + ") VALUES (" + block.Values + ")"
      };

      AddParameters(cmd, block.ParameterValues);

      return cmd;
    }

    protected override DbCommand CreateUpdate(SellenorDBEntity entity)
    {
      // The update is limited to rows whose auto-increment column equals the entity's value: a
      // filter on that pair becomes the WHERE clause.
      var block = new EntityBlockWithAutoIncrementValue(entity, CryptEngine, Configuration);
      var sel = new SellenorDBFilter(SellenorDBFilter.Binding.None);
      sel.AddFilterNode(SellenorDBFilter.F(block.AutoIncrement, block.AutoIncrementValue));
      var block2 = new ConditionBlock(entity.Schema, sel, block.AutoIncrement, CryptEngine, Configuration);
      var cmd = new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        Transaction = (OleDbTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = "UPDATE " + block.TableName + " SET " + block.FieldsAndValues + " " + block2.Condition
      };

      // SET values precede WHERE values because that is their order in the text, which positional
      // binding depends on.
      SellenorDBFieldCollection parameters = block.ParameterValues + block2.ParameterValues;
      AddParameters(cmd, parameters);

      return cmd;
    }

    protected override DbCommand CreateCount(SellenorRFLSchema schema, SellenorDBSelector selector)
    {
      // COUNT(*) needs no column list, so null is passed for the columns.
      var block = new SchemaBlock(schema, null, Configuration);
      var block2 = new ConditionBlock(schema, selector.Filter, block.AutoIncrement, CryptEngine, Configuration);

      string commandText = "SELECT COUNT(*) FROM " + block.TableName + " " + block2.Condition;
      var cmd = new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        Transaction = (OleDbTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = commandText
      };

      // Paging parameters are not appended here, because the count text contains no paging clause.
      SellenorDBFieldCollection parameters = block2.ParameterValues;
      AddParameters(cmd, parameters);

      return cmd;
    }

    protected override DbCommand CreateDelete(SellenorRFLSchema schema, SellenorDBSelector selector)
    {
      // Only the selector's filter is used; its sort and paging settings do not affect which rows
      // are deleted.
      var block = new SchemaBlock(schema, null, Configuration);
      var block2 = new ConditionBlock(schema, selector.Filter, block.AutoIncrement, CryptEngine, Configuration);

      var cmd = new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        Transaction = (OleDbTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = "DELETE FROM " + block.TableName + " " + block2.Condition
      };
      AddParameters(cmd, block2.ParameterValues);

      return cmd;
    }

    protected override DbCommand CreateProcedureCall(string name, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters, SellenorDBSelector sel)
    {
      // No schema and no auto-increment column: the condition is built from the filter alone.
      var block = new ConditionBlock(null, sel.Filter, null, CryptEngine, Configuration);

      // The name is escaped, then bracketed, and one "?" is emitted per argument; a procedure f
      // with two arguments gives SELECT * FROM [f](?, ?) followed by the condition.
      var cmd = new OleDbCommand()
      {
        Connection = (OleDbConnection)OpenConnection,
        Transaction = (OleDbTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = "SELECT * FROM [" + Configuration.EscapeSqlParameter(name) + "](" +
          string.Join(", ", parameters.Select(p => "?")) + ") " + block.Condition
      };

      // Procedure arguments are bound before condition values, matching their placeholder order in
      // the text.
      this.AddParameters(cmd, parameters);
      this.AddParameters(cmd, block.ParameterValues);

      return cmd;
    }

    protected override long GetLastIdentity(DbConnection connection)
    {
      using (OleDbCommand cmd = new OleDbCommand())
      {
        cmd.Connection = (OleDbConnection)connection;
        cmd.Transaction = (OleDbTransaction)Transaction;
        cmd.CommandText = "SELECT @@IDENTITY";
        return Convert.ToInt64(cmd.ExecuteScalar());
      }
    }

    /// <summary>
    /// Each argument gets a generated unique name; with positional binding only the order in which
    /// they are added decides which placeholder each value fills.
    /// </summary>
    private void AddParameters(OleDbCommand cmd, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters)
    {
      var cmdParameters = new List<OleDbParameter>();
      var parameterNr = 1;
      foreach (var parameter in parameters)
      {
        // A null entry aborts the whole call; a null third entry yields the message with #3, and
        // because AddRange runs only after the loop, no parameter reaches cmd.
        if (parameter == null) { throw new GeminiException(String.Format("Value of parameter #{0} MUST NOT be NULL, when adding parameters explicitly", parameterNr)); }

        // DateTime parameter handling
        var parameterValue = parameter.Value;
        if (parameterValue is SellenorDateTime sellenorDateTimeParameterValue)
        {
          // SellenorDateTime is converted to UTC and bound as a plain DateTime, which maps to
          // OleDbType.Date below.
          parameterValue = sellenorDateTimeParameterValue.AsUTC().DateTime;
        }

        MapSEToDbOle(parameterValue, parameterValue.GetType(), out object cmdParameterValue, out OleDbType cmdParameterTyp);

        OleDbParameter param = new OleDbParameter(StringTools.CreateUniqueString(), cmdParameterValue) { OleDbType = cmdParameterTyp };
        cmdParameters.Add(param);
        parameterNr++;
      }

      cmd.Parameters.AddRange(cmdParameters.ToArray());
    }

    private void AddParameters(OleDbCommand cmd, SellenorDBFieldCollection fields)
    {
      List<OleDbParameter> cmdParameters = new List<OleDbParameter>();
      foreach (SellenorDBField field in fields)
      {
        MapSEToDbOle(field, out object value, out OleDbType oleType);
        // Parameters are named after their fields, but it is the collection order that matches
        // them to placeholders.
        OleDbParameter param = new OleDbParameter(field.Name, value) { OleDbType = oleType };
        cmdParameters.Add(param);
      }

      cmd.Parameters.AddRange(cmdParameters.ToArray());
    }

    private void MapSEToDbOle(SellenorDBField field, out object value, out OleDbType oleType)
    {
      var data = field.Data;
      // The runtime type of the data is used first; when the data is null the schema element's
      // declared type is used, so a null string field still binds as a string type.
      var valueType = data?.GetType() ?? field.SchemaElement.Type;
      MapSEToDbOle(data, valueType, out value, out oleType);
    }

    private void MapSEToDbOle(object data, Type valueType, out object value, out OleDbType oleType)
    {
      if (typeof(DateTime) == valueType)
      {
        value = data;
        oleType = OleDbType.Date;
        return;
      }

      if (typeof(SellenorKey) == valueType)
      {
        // A key is bound as its string Value; a null key becomes a null string and continues into
        // the string branch below.
        data = ((SellenorKey)data)?.Value;
        valueType = typeof(string);
      }

      if (typeof(string) == valueType)
      {
        string strVal = (string)data;
        value = strVal;
        // NOTE: in OLE strings longer >255 chars are always LONGVARCHAR
        int size = strVal?.Length ?? 0;
        // A 300-character string maps to LongVarWChar with wide characters or LongVarChar without;
        // 255 characters, or a null string counted as size 0, stays VarWChar or VarChar.
        if (Configuration.UseWideCharacters)
        {
          oleType = size > 255 ? OleDbType.LongVarWChar : OleDbType.VarWChar;
        }
        else
        {
          oleType = size > 255 ? OleDbType.LongVarChar : OleDbType.VarChar;
        }
        return;
      }

      if (typeof(Int64) == valueType || typeof(int) == valueType)
      {
        // Null integers become DBNull.Value, while the other branches pass a null through
        // unchanged.
        value = data ?? DBNull.Value;
        oleType = typeof(Int64) == valueType ? OleDbType.BigInt : OleDbType.Integer;
        return;
      }

      if (typeof(bool) == valueType)
      {
        value = data;
        oleType = OleDbType.Boolean;
        return;
      }

      if (typeof(byte[]) == valueType)
      {
        value = data;
        oleType = OleDbType.VarBinary;
        return;
      }

      // Unmapped types take the type that the provider infers from the value, rather than
      // this method throwing.
      value = data;
      oleType = new OleDbParameter { Value = data }.OleDbType;
    }
  }
}
