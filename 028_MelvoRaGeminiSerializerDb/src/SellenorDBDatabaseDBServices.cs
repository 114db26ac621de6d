using System;
using MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer;

namespace MelvoRa.Gemini.Serializer.Db
{
  /// <summary>
  /// Factory class for DB
  /// </summary>
  public static class SellenorDBDatabaseDBServices
  {
    /// <summary>
    /// Creates a database instance according to the configuration.
    /// 
    /// These are globals, for each DB one needs to be created only once during the lifetime of an application
    /// </summary>
    /// <param name="config"></param>
    /// <returns></returns>
    public static SellenorDBDatabaseDB CreateDB(SellenorDBDatabaseDBConfig config)
    {
      // ODBC and OLE configs are checked first; any other config is cast to the native SQL Server
      // config and throws InvalidCastException if it is not one.
      if (config is SellenorDBDatabaseDBOdbcConfig odbcConfig) { return SellenorDBDatabaseDBOdbc.Create(odbcConfig); }

      if (config is SellenorDBDatabaseDBOleConfig oleConfig) { return SellenorDBDatabaseDBOle.Create(oleConfig); }

      return SellenorDBDatabaseDBSQLServer.Create((SellenorDBDatabaseDBConfigSQLServer)config);
    }

    public static void ReplaceSearchPatterns(SellenorDBFilter filter)
    {
      ReplaceSearchPatterns(filter?.Filter);
    }

    public static void ReplaceSearchPatterns(SellenorDBFilter.Bracket filter)
    {
      if ((filter?.Nodes) == null) { return; }

      foreach (SellenorDBFilter.SellenorDBFilterNode node in filter.Nodes)
      {
        ReplaceSearchPattern(node);
      }
    }

    /// <summary>
    /// Bracket nodes recurse. LIKE nodes translate the "*" and "?" wildcards into SQL "%" and "_",
    /// so a*b? becomes a%b_.
    /// </summary>
    public static void ReplaceSearchPattern(SellenorDBFilter.SellenorDBFilterNode se)
    {
      if (se == null) { return; }

      if (se.LogicalNode)
      {
        ReplaceSearchPatterns((SellenorDBFilter.Bracket)se);
      }
      else if (se.EnuComp == SellenorDBFilter.Compare.LIKE)
      {
        // The data is mutated in place, so running this twice is harmless, but null data throws
        // NullReferenceException here.
        var data = (string)se.Data;
        data = data.Replace('*', '%');
        data = data.Replace('?', '_');
        se.Data = data;
      }
    }
  }
}
