/*
 * OLE DB configuration. UseWideCharacters makes MapSEToDbOle bind strings as VarWChar or
 * LongVarWChar instead of VarChar or LongVarChar. EscapeSqlParameter doubles single quotes and
 * rewrites "[" as "[[]". The SQL Server variant's four-argument constructor builds an MSOLEDBSQL19
 * connection string from server, database, user and password.
 */
using System;
using System.Diagnostics;

namespace MelvoRa.Gemini.Serializer.Db
{
  [DebuggerDisplay("Ole DB Config: ({DbTimezoneIsLocal ? \"local\" : \"UTC\",nq}{UseWideCharacters ? \", wide\":\"\",nq}{EnforceStringSizeForDB ? \", enforce\":\"\",nq})")]
  public abstract class SellenorDBDatabaseDBOleConfig : SellenorDBDatabaseDBConfig
  {
    public Boolean UseWideCharacters { get; set; }

    public override string EscapeSqlParameter(string str)
    {
      return str?.Replace("[", "[[]").Replace("'", "''");
    }
  }

  public class SellenorDBDatabaseDBOleConfigSQLServer : SellenorDBDatabaseDBOleConfig
  {
    public SellenorDBDatabaseDBOleConfigSQLServer()
    {
      // On by default; the four-argument constructor chains through this() and so keeps it on as
      // well.
      UseWideCharacters = true;
    }

    /// <summary>
    /// Constructor for simply setting more preferable parameters
    /// </summary>
    /// <param name="servername"></param>
    /// <param name="dbname"></param>
    /// <param name="username"></param>
    /// <param name="password"></param>
    public SellenorDBDatabaseDBOleConfigSQLServer(String servername, String dbname, String username, String password) : this()
    {
      ConnectionString =
        "Provider=MSOLEDBSQL19;" +
        $"Server={servername};" +
        $"Database={dbname};" +
        $"Uid={username};" +
        $"Pwd={password};" +
        "Use Encryption for Data=Optional;" +
        "DataTypeCompatibility=80;";
    }
  }
}
