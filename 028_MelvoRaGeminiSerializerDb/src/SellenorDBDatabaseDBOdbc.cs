using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;
using MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL;
using MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer;
using MelvoRa.Gemini.Serializer.Db.Extensions;

namespace MelvoRa.Gemini.Serializer.Db
{
  /// <summary>
  /// Database for ODBC settings
  /// </summary>
  internal abstract class SellenorDBDatabaseDBOdbc : SellenorDBDatabaseDB
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SellenorDBDatabaseDBOdbc"/> class.
    /// </summary>
    /// <param name="config"></param>
    public SellenorDBDatabaseDBOdbc(SellenorDBDatabaseDBOdbcConfig config) : base(config)
    {
    }

    protected new SellenorDBDatabaseDBOdbcConfig Configuration
    {
      get { return (SellenorDBDatabaseDBOdbcConfig)base.Configuration; }
    }

    /// <summary>
    /// Picks the dialect subclass by config type: MariaDB and SQL Server are matched explicitly,
    /// and every other ODBC config is cast to the PostgreSQL config, so an unknown config type
    /// throws InvalidCastException here.
    /// </summary>
    public static SellenorDBDatabaseDBOdbc Create(SellenorDBDatabaseDBOdbcConfig config)
    {
      if (config is SellenorDBDatabaseDBOdbcConfigMariaDB configMariaDB)
      {
        return new SellenorDBDatabaseDBOdbcMariaDB(configMariaDB);
      }

      if (config is SellenorDBDatabaseDBOdbcConfigSQLServer configSqlServer)
      {
        return new SellenorDBDatabaseDBOdbcSQLServer(configSqlServer);
      }

      return new SellenorDBDatabaseDBOdbcPostgreSQL((SellenorDBDatabaseDBOdbcConfigPostgreSQL)config);
    }

    /// <summary>
    /// Executes any SQL command and returns the number of affected rows.
    /// </summary>
    /// <param name="commandText">SQL command text</param>
    /// <returns>Number of affected rows</returns>
    public override long Execute(string commandText)
    {
      // Enlists in the current transaction, if any, so the statement commits or rolls back with the
      // rest of the unit of work.
      OdbcCommand cmd = new OdbcCommand
      {
        Connection = (OdbcConnection)OpenConnection,
        Transaction = (OdbcTransaction)Transaction,
        CommandType = CommandType.Text,
        CommandText = commandText
      };
      cmd.SetCommandTimeoutFromGlobalConfig();
      // ExecuteNonQuery returns -1 for statements that affect no rows by count, such as DDL, so
      // callers can see a negative value.
      long count = cmd.ExecuteNonQuery();
      // Outside a transaction the statement opened a connection of its own: close it, or every
      // statement keeps one open (a long script exceeds the server's connection limit).
      if (Transaction == null)
      {
        cmd.Connection.Dispose();
      }
      return count;
    }

    /// <summary>
    /// Executes any SQL command and returns the number of affected rows.
    /// </summary>
    /// <param name="commandText">SQL command text.</param>
    /// <param name="result">A list of object arrays which represent the result (each array corresponds to one row).</param>
    /// <returns>The number of result rows.</returns>
    public override long Execute(string commandText, List<object> result)
    {
      OdbcCommand cmd = new OdbcCommand();
      cmd.Connection = (OdbcConnection)OpenConnection;
      cmd.Transaction = (OdbcTransaction)Transaction;
      cmd.CommandType = CommandType.Text;
      cmd.CommandText = commandText;
      cmd.SetCommandTimeoutFromGlobalConfig();
      // The adapter buffers the whole result into a DataTable before rows are copied, so memory
      // grows with the size of the result set.
      using (DbDataAdapter da = new OdbcDataAdapter { SelectCommand = cmd })
      {
        using (DataTable dt = new DataTable())
        {
          int count = 0;
          da.Fill(dt);
          foreach (DataRow s in dt.Rows)
          {
            object[] values = new object[dt.Columns.Count];
            for (int c = 0; c < dt.Columns.Count; c++)
            {
              // ItemArray builds a new array on each access, so this inner loop allocates once per
              // column; database NULLs arrive as DBNull.Value, not null.
              values[c] = s.ItemArray[c];
            }
            count++;
            result.Add(values);
          }
          return count;
        }
      }
    }

    /// <summary>
    /// ODBC binds positional "?" markers by order, so the names here are throwaway unique strings
    /// and only the enumeration order of the parameters matters.
    /// </summary>
    protected void AddParameters(OdbcCommand cmd, IEnumerable<SellenorDBDatabaseProcedureParameter> parameters)
    {
      var cmdParameters = new List<OdbcParameter>();
      int parameterNr = 1;
      foreach (var parameter in parameters)
      {
        // parameterNr is 1-based, so the first null entry is reported as "#1".
        if (parameter == null) { throw new GeminiException(String.Format("Value of parameter #{0} MUST NOT be NULL, when adding parameters explicitly", parameterNr)); }

        // DateTime parameter handling
        var parameterValue = parameter.Value;
        if (parameterValue is SellenorDateTime sellenorDateTimeParameterValue)
        {
          // SellenorDateTime values are normalised to UTC before binding, so stored times do not depend
          // on the server's local zone.
          parameterValue = sellenorDateTimeParameterValue.AsUTC().DateTime;
        }

        // parameterValue.GetType() throws NullReferenceException when the parameter's Value is
        // null, so explicit procedure parameters need a non-null value.
        MapSEToDbOdbc(parameterValue, parameterValue.GetType(), out object cmdParameterValue, out OdbcType cmdParameterTyp);
        OdbcParameter param = new OdbcParameter(StringTools.CreateUniqueString(), cmdParameterValue) { OdbcType = cmdParameterTyp };
        cmdParameters.Add(param);
        parameterNr++;
      }

      cmd.Parameters.AddRange(cmdParameters.ToArray());
    }

    protected void AddParameters(OdbcCommand cmd, SellenorDBFieldCollection fields)
    {
      List<OdbcParameter> cmdParameters = new List<OdbcParameter>();
      foreach (SellenorDBField field in fields)
      {
        // Parameters are added in the collection's own order, and that order must match the "?"
        // markers that the blocks wrote into the command text.
        MapSEToDbOdbc(field, out object value, out OdbcType odbcType);
        OdbcParameter param = new OdbcParameter(field.Name, value) { OdbcType = odbcType };
        cmdParameters.Add(param);
      }

      cmd.Parameters.AddRange(cmdParameters.ToArray());
    }

    private void MapSEToDbOdbc(SellenorDBField field, out object value, out OdbcType odbcType)
    {
      var data = field.Data;
      // When Data is null, the runtime type cannot be known, so the declared schema type decides
      // the driver type and a typed NULL is sent.
      var valueType = data?.GetType() ?? field.SchemaElement.Type;
      MapSEToDbOdbc(data, valueType, out value, out odbcType);
    }

    private void MapSEToDbOdbc(object data, Type valueType, out object value, out OdbcType odbcType)
    {
      if (typeof(DateTime) == valueType)
      {
        value = data;
        odbcType = OdbcType.DateTime;
        return;
      }

      if (typeof(SellenorKey) == valueType)
      {
        // A key is sent as its string Value, and a null key becomes a null string.
        data = ((SellenorKey)data)?.Value;
        valueType = typeof(string);
      }

      if (typeof(string) == valueType)
      {
        string strVal = (string)data;
        value = strVal;
        odbcType = OdbcType.VarChar;
        return;
      }

      if (typeof(Int64) == valueType || typeof(int) == valueType)
      {
        // Int64 values are bound as BigInt and int values as Int; a null value stays null.
        value = data;
        odbcType = typeof(Int64) == valueType ? OdbcType.BigInt : OdbcType.Int;
        return;
      }

      if (typeof(bool) == valueType)
      {
        value = data;
        odbcType = OdbcType.Bit;
        return;
      }

      if (typeof(byte[]) == valueType)
      {
        value = data;
        odbcType = OdbcType.VarBinary;
        return;
      }

      // Any other CLR type, such as decimal, double or Guid, is rejected rather than bound with a
      // guessed type.
      throw new GeminiException($"Data type '{valueType.Name}' cannot be converted for ODBC");
    }

    protected override DbConnection CreateConnection()
    {
      return new OdbcConnection(Configuration.ConnectionString);
    }

    protected override DbDataAdapter CreateSelectAdapter(DbCommand cmd)
    {
      return new OdbcDataAdapter() { SelectCommand = (OdbcCommand)cmd };
    }
  }
}
