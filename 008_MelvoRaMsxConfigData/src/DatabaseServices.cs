/*
 * Turns a database connection description into the matching SellenorDBDatabaseDBConfig, choosing
 * the config class by database type and, for OLE SQL Server, by the SqlClient flag. Every config
 * gets the connection string and one shared JSON field serializer.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData.Data;

namespace MelvoRa.Msx.ConfigData
{
	public static class DatabaseServices
	{
		/// <summary>
		/// Returns a configuration for databases.
		/// </summary>
		public static SellenorDBDatabaseDBConfig GetConfigByConnection(DatabaseConnection dc)
		{
			// An invalid connection throws before any config is built, and the message carries the
			// connection's Reason text.
			if (!dc.Valid)
				throw new GeminiException("DatabaseConnection object does not contain valid data: " + dc.Reason);
			return GetConfigByType(dc.Type, dc.ConnectionString, dc.UseSqlClient);
		}

		/// <summary>
		/// One JsonSqlFieldSerializer instance is shared by every config this class returns.
		/// </summary>
		private static readonly ISqlFieldSerializer sqlFieldSerializer = new JsonSqlFieldSerializer();

		public static SellenorDBDatabaseDBConfig GetConfigByType(TC.Root.DatabaseType type, string connection_string, bool use_sqlclient)
		{
			switch (type)
			{
				// Für MariaDB ist bislang nur der Zugriff über die ODBC vorgesehen
				case TC.Root.DatabaseType.MariaDb:
					return new SellenorDBDatabaseDBOdbcConfigMariaDB { ConnectionString = connection_string, SqlFieldSerializer = sqlFieldSerializer };

				case TC.Root.DatabaseType.MsSqlServerOle:
					// MsSqlServerOle with use_sqlclient set yields the SqlClient-based SQL Server
					// config, otherwise the OLE one; the flag is not read for the other types.
					if (use_sqlclient)
						return new SellenorDBDatabaseDBConfigSQLServer { ConnectionString = connection_string, SqlFieldSerializer = sqlFieldSerializer };
					else
						return new SellenorDBDatabaseDBOleConfigSQLServer { ConnectionString = connection_string, SqlFieldSerializer = sqlFieldSerializer };


				// Für Postgresql ist bislang nur der Zugriff über die ODBC vorgesehen
				case TC.Root.DatabaseType.PostgreSql:
					return new SellenorDBDatabaseDBOdbcConfigPostgreSQL { ConnectionString = connection_string, SqlFieldSerializer = sqlFieldSerializer };

				case TC.Root.DatabaseType.MsSqlServerOdbc:
					return new SellenorDBDatabaseDBOdbcConfigSQLServer { ConnectionString = connection_string, SqlFieldSerializer = sqlFieldSerializer };

				// Any type not listed above throws a GeminiException naming the type.
				default:
					throw new GeminiException($"{type} is not implemented");
			}
		}
	}
}
