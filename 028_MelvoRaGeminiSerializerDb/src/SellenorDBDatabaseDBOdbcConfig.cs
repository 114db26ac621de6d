/*
 * The three ODBC configuration variants differ only in how EscapeSqlParameter prepares a string
 * for SQL text, and each returns null for null input. The SQL Server variant doubles single quotes
 * and rewrites "[" as "[[]". MariaDB and PostgreSQL prefix backslash, NUL, quotes, backspace, CR,
 * LF and tab with a backslash.
 */
using System;

namespace MelvoRa.Gemini.Serializer.Db
{
  public abstract class SellenorDBDatabaseDBOdbcConfig : SellenorDBDatabaseDBConfig
  {
  }

  public class SellenorDBDatabaseDBOdbcConfigSQLServer : SellenorDBDatabaseDBOdbcConfig
  {
    public override string EscapeSqlParameter(string str)
    {
      return str?.Replace("[", "[[]").Replace("'", "''");
    }
  }

  public class SellenorDBDatabaseDBOdbcConfigMariaDB : SellenorDBDatabaseDBOdbcConfig
  {
    public override string EscapeSqlParameter(string str)
    {
      if (str == null) { return null; }
      // Backslash comes first in the list, so backslashes added for later characters are not
      // doubled again; "a'b" becomes "a\'b".
      foreach (char c in "\\\0'\"\b\r\n\t")
      {
        str = str.Replace(c.ToString(), $"\\{c}");
      }
      return str;
    }
  }

  public class SellenorDBDatabaseDBOdbcConfigPostgreSQL : SellenorDBDatabaseDBOdbcConfig
  {
    public override string EscapeSqlParameter(string str)
    {
      if (str == null) { return null; }
      foreach (char c in "\\\0'\"\b\r\n\t")
      {
        str = str.Replace(c.ToString(), $"\\{c}");
      }
      return str;
    }
  }
}
