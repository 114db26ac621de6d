/*
 * Creates database tables by running every .sql file in the top level of a script directory,
 * except files whose path contains "_Update_". Initialize only defines and parses the switches;
 * Run does all validation and returns distinct codes per missing value. A connection string given
 * with -sqlconnstr replaces the separate server, database, user and password switches. The -dbtype
 * value picks the config class; for the ODBC types a driver-specific connection string is composed
 * from the parts when none was given. Each script is split into batches on GO lines, and every
 * non-blank batch is executed. Failures are logged and execution continues, the database is closed
 * in finally, and the run returns 0 either way.
 */
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData.Data;

using System;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TC;

namespace MelvoRa.Msx.Tools.AdminConsole.Tools
{
	internal class ToolCreateTables : IModule
	{
		public int Initialize( string[] args )
		{
			CmdLine_ = new CommandLine();
			CmdLine_.DefineStringParameter( Parameter.SVR_STR, "SQL DB Server", string.Empty );
			CmdLine_.DefineStringParameter( Parameter.DB_STR, "SQL DB Name", string.Empty );
			CmdLine_.DefineStringParameter( Parameter.USER_STR, "SQL User", string.Empty );
			CmdLine_.DefineStringParameter( Parameter.PWD_STR, "Password for SQL User", string.Empty );
			CmdLine_.DefineStringParameter( Parameter.SCRIPT_DIR, "Path to sql scripts directory", string.Empty );
			CmdLine_.DefineStringParameter( Parameter.SQL_CONN_STR, "SQL Connection String (optional)", string.Empty );
			// Without -dbtype the OLE SQL Server variant is used.
			CmdLine_.DefineEnumParameter<Root.DatabaseType>( Parameter.DB_TYPE, "Type of Database", Root.DatabaseType.MsSqlServerOle );
			CmdLine_.Init( args );

			return 0;
		}

		public int Run()
		{
			// When this is set, the four part variables below stay null and are never validated.
			string connectionString = CmdLine_.GetStringParameter( Parameter.SQL_CONN_STR );

			string sqlServer = null;
			string sqlDatabase = null;
			string sqlUsername = null;
			string sqlPassword = null;

			// only check for these parameters if we don't have a direct connection string
			if( string.IsNullOrEmpty( connectionString ) ) {
				sqlServer = CmdLine_.GetStringParameter( Parameter.SVR_STR );
				if( string.IsNullOrEmpty( sqlServer ) ) {
					Console.Error.WriteLine( "!!!ERROR: SQL DB Server was not given or not found" );
					Console.WriteLine( Environment.NewLine );
					Console.WriteLine( CmdLine_.GetHelpDescription() );
					return 2;
				}

				sqlDatabase = CmdLine_.GetStringParameter( Parameter.DB_STR );
				if( string.IsNullOrEmpty( sqlDatabase ) ) {
					Console.Error.WriteLine( "!!!ERROR: SQL DB Name was not given or not found" );
					Console.WriteLine( Environment.NewLine );
					Console.WriteLine( CmdLine_.GetHelpDescription() );
					return 3;
				}

				sqlUsername = CmdLine_.GetStringParameter( Parameter.USER_STR );
				if( string.IsNullOrEmpty( sqlUsername ) ) {
					Console.Error.WriteLine( "!!!ERROR: SQL DB User was not given or not found" );
					Console.WriteLine( Environment.NewLine );
					Console.WriteLine( CmdLine_.GetHelpDescription() );
					return 4;
				}

				sqlPassword = CmdLine_.GetStringParameter( Parameter.PWD_STR );
				if( string.IsNullOrEmpty( sqlPassword ) ) {
					Console.Error.WriteLine( "!!!ERROR: SQL DB Password was not given or not found" );
					Console.WriteLine( Environment.NewLine );
					Console.WriteLine( CmdLine_.GetHelpDescription() );
					// A missing user and a missing password both return 4.
					return 4;
				}
			}

			string scriptDir = CmdLine_.GetStringParameter( Parameter.SCRIPT_DIR );
			// The script directory is required in both connection modes.
			if( string.IsNullOrEmpty( scriptDir ) || !System.IO.Directory.Exists( scriptDir ) ) {
				Console.Error.WriteLine( "!!!ERROR: Script Dir was not given or not found" );
				Console.WriteLine( Environment.NewLine );
				Console.WriteLine( CmdLine_.GetHelpDescription() );
				return 10;
			}

			var typeDB = CmdLine_.GetEnumParameter<Root.DatabaseType>( Parameter.DB_TYPE );
			SellenorDBDatabaseDBConfig dbConfig = null;
			switch( typeDB ) {
				case Root.DatabaseType.MsSqlServerOle:

					// The OLE config takes the parts directly; a given connection string replaces
					// them instead.
					if( string.IsNullOrEmpty( connectionString ) ) {
						dbConfig = new SellenorDBDatabaseDBOleConfigSQLServer( sqlServer, sqlDatabase,
							sqlUsername, sqlPassword )
							{
								SqlFieldSerializer = new JsonSqlFieldSerializer() // support serialization of classes in fields
							};
					}
					else {
						dbConfig = new SellenorDBDatabaseDBOleConfigSQLServer()
						{
							ConnectionString = connectionString,
							SqlFieldSerializer = new JsonSqlFieldSerializer() // support serialization of classes in fields
						};
					}
					break;
				case Root.DatabaseType.PostgreSql:
					if( string.IsNullOrEmpty( connectionString ) ) {
						// E.g. -svr host -db cfg -user u -pwd p yields "Driver={PostgreSQL
						// UNICODE};Database=cfg;Server=host;Uid=u;Pwd=p;sslmode=prefer"; doubled
						// braces in the interpolated string become single braces.
						connectionString = $"Driver={{PostgreSQL UNICODE}};Database={sqlDatabase};Server={sqlServer};Uid={sqlUsername};Pwd={sqlPassword};sslmode=prefer";
					}
					dbConfig = new SellenorDBDatabaseDBOdbcConfigPostgreSQL()
						{
							ConnectionString = connectionString,
							SqlFieldSerializer = new JsonSqlFieldSerializer() // support serialization of classes in fields
						};
					break;
				case Root.DatabaseType.MariaDb:
					if( string.IsNullOrEmpty( connectionString ) ) {
						// Same shape as the PostgreSQL string but with the MariaDB driver and no
						// sslmode part.
						connectionString = $"Driver={{MariaDB Unicode}};Database={sqlDatabase};Server={sqlServer};Uid={sqlUsername};Pwd={sqlPassword}";
					}
					dbConfig = new SellenorDBDatabaseDBOdbcConfigMariaDB()
						{
							ConnectionString = connectionString,
							SqlFieldSerializer = new JsonSqlFieldSerializer() // support serialization of classes in fields
						};
					break;
				case Root.DatabaseType.SQLite:
					// SQLite throws before any database is created.
					throw new Exception( $"Unsupported SQL Type {typeDB}" );
				case Root.DatabaseType.MsSqlServerOdbc:
					if( string.IsNullOrEmpty( connectionString ) ) {
						// SQL Server reached through ODBC, with the driver named in the composed
						// string.
						connectionString = $"Driver={{SQL Server Native Client 11.0}};Database={sqlDatabase};Server={sqlServer};Uid={sqlUsername};Pwd={sqlPassword}";
					}
					dbConfig = new SellenorDBDatabaseDBOdbcConfigSQLServer()
						{
							ConnectionString = connectionString,
							SqlFieldSerializer = new JsonSqlFieldSerializer() // support serialization of classes in fields
						};
					break;
			}

			SellenorDBDatabaseDB dbToCreate = SellenorDBDatabaseDBServices.CreateDB( dbConfig );
			dbToCreate.DisplayName = "Create tables";

			try {
				// One parser is reused for all files; it holds no state between calls.
				var sqlParser = new SQLParser();
				// Subdirectories are ignored, and files run in the order GetFiles returns them,
				// without sorting here.
				foreach( var scriptFile in System.IO.Directory.GetFiles( scriptDir, "*.sql", SearchOption.TopDirectoryOnly ) ) {
					// The test is against the full path returned by GetFiles, not only the file
					// name.
					if( scriptFile.Contains( "_Update_" ) ) {
						Console.WriteLine( "Skipping script " + scriptFile );
						continue;
					}
					Console.WriteLine( "Running Script " + scriptFile );

					foreach( var commandLine in sqlParser.Parse( scriptFile ) ) {
						// Parse drops only empty batches, so whitespace-only batches are filtered
						// here before executing.
						if( !string.IsNullOrEmpty( commandLine?.Trim() ) ) {
							Console.WriteLine( "Execute Command '" + commandLine + "'" );
							// A failing command is logged and the next batch still runs, so one
							// bad script does not stop the rest.
							try {
								dbToCreate.Execute( commandLine );
							}
							catch( Exception ex ) {
								Console.WriteLine( "!!!ERROR executing script '" + scriptFile + "' failed: " + ex.ToString() );
							}
						}
					}
				}
			}
			catch( Exception e ) {
				// Catches errors outside single commands, such as reading a script; these are
				// printed, not returned as a code.
				Console.WriteLine( "!!!ERROR: " + e.ToString() );
			}
			finally {
				// Runs on every path out of the loop, including after exceptions.
				dbToCreate.Close();
			}
			// Returns 0 even when commands or scripts failed; only the console output shows
			// errors.
			return 0;
		}

		public void Terminate()
		{
		}

		private sealed class SQLParser
		{
			/// <summary>
			/// Split a query string by GO statements and return without any empty strings in the result
			/// </summary>
			/// <param name="file"></param>
			/// <returns></returns>
			internal System.Collections.Generic.IEnumerable<string> Parse( string file )
			{
				// The whole script is read into memory before splitting.
				string query = File.ReadAllText( file );

				// Multiline makes ^ and $ match per line, so only a line holding just GO, in any
				// case, splits; "A\nGO\nB" gives batches "A" and "B", while "GO 5" or "GOTO" stay
				// inside a batch.
				return Regex.Split( query, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase )
							 .Where( e => !string.IsNullOrEmpty( e ) );
			}
		}

		private static class Parameter
		{
			internal const string SVR_STR = "-svr";
			internal const string DB_STR = "-db";
			internal const string DB_TYPE = "-dbtype";
			internal const string USER_STR = "-user";
			internal const string PWD_STR = "-pwd";
			internal const string SCRIPT_DIR = "-scriptdir";
			internal const string SQL_CONN_STR = "-sqlconnstr";
		}

		/// <summary>
		/// Null until Initialize runs; Run uses it without a check.
		/// </summary>
		private CommandLine CmdLine_;
	}
}
