/*
 * Rewrites the stored usernames of UserSpecificData records to the directory identifier of the
 * matching directory user. Run reads the dynamic configuration XML, resolves the web client
 * database password, type and connection string, then opens that database and loads every entry.
 * Each username is looked up in the directory, first by login with any prefix before a backslash
 * removed, then by identifier. Each entry is counted as changed, current or unknown. Changed
 * entities are saved in one call at the end and a summary is printed.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;

using DBSchema;

using MelvoRa.Gemini;
using MelvoRa.Gemini;

using SellenorDB = MelvoRa.Gemini;
using SellenorCrypt = MelvoRa.Gemini;

using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.ConfigData.Data;
using MelvoRa.Msx.ConfigData.WebClient;
using MelvoRa.Msx.Directory;
using ObjAccess;

using System;
using System.IO;
using System.Data.SqlClient;
using System.Data.Odbc;

namespace MelvoRa.Msx.Tools.AdminConsole.Tools
{
	internal class ToolUpdateUserdata : IModule
	{
		public ToolUpdateUserdata()
		{
		}

		public int Initialize(string[] args)
		{
			CmdLine_ = new CommandLine();
			CmdLine_.DefineStringParameter( Parameter.DYN_CFG, "Path to dynamic_configuration.xml", string.Empty );
			CmdLine_.DefineStringParameter( Parameter.BIN_DIR, "Path to binaries directory (location of directory DLLs)", string.Empty );
			CmdLine_.Init( args );

			return 0;
		}

		public int Run()
		{
			string dynConfigPath = CmdLine_.GetStringParameter( Parameter.DYN_CFG );
			// A missing path and a nonexistent file both return 3.
			if( string.IsNullOrEmpty( dynConfigPath ) || !File.Exists( dynConfigPath ) ) {
				Console.Error.WriteLine( "!!!ERROR: Dynamic configuration was not given or not found" );
				return 3;
			}

			Config2Xml dynamicConfig;
			// FileShare.None opens the file exclusively, so the open fails if another process
			// already has it open.
			using( var stream = File.Open( dynConfigPath, FileMode.Open, FileAccess.Read, FileShare.None ) ) {
				dynamicConfig = Config2Xml.ReadFromStream( stream );
				stream.Close();
			}

			string password = dynamicConfig.WebClientDB.Password;
			// A plain password wins; otherwise the encrypted one is decrypted in place through ref
			// and stored back in the configuration before the connection string is resolved below.
			if( string.IsNullOrEmpty( password ) ) {
				password = dynamicConfig.WebClientDB.PasswordEncrypted;
				var crypt = new SellenorDB.SellenorDBCrypt();
				crypt.Decrypt( ref password );
				dynamicConfig.WebClientDB.Password = password;
			}

			_ = dynamicConfig.WebClientDB.DatabaseType; // loading of properties needed for successful enumeration parsing anytime later (here parse will fail afterwards)
			// Parsing ignores case; a value that does not parse falls back to MsSqlServerOle.
			if( !Enum.TryParse<TC.Root.DatabaseType>( dynamicConfig.WebClientDB.DatabaseType, true, out var typeDB ) ) {
				typeDB = TC.Root.DatabaseType.MsSqlServerOle;
			}

			var dbSource = DatabaseServices.GetConfigByType(typeDB, dynamicConfig.WebClientDB.GetResolvedConnectionStringClearText(), false );

			var userspecificdataDB = SellenorDB.Serializer.Db.SellenorDBDatabaseDBServices.CreateDB( dbSource );
			userspecificdataDB.DisplayName = "Update user data";

			// The schema set is registered before Open, in the same order used for the XML
			// databases in MergeConfig.
			DBSchema.Root.RegisterSchema( userspecificdataDB.SchemaSet );

			userspecificdataDB.Open();
			var ctxUssd = userspecificdataDB.CreateContext();
			ctxUssd.LoadEntities<UserSpecificData>( out var colUssd );
			// With no entries the run ends with 0 before the directory is contacted.
			if( colUssd.Count == 0 ) {
				Console.Out.WriteLine( "No UserSpecificData entries to update" );
				return 0;
			}
			string dllDirectory = CmdLine_.GetStringParameter( Parameter.BIN_DIR );
			// An absent -bindir passes an empty string to the directory parameters.
			var directory = DirectoryServices.GetDirectory( new DirectoryInitParameters( dynamicConfig, dllDirectory ) );
			int fixedCount = 0;
			int currentCount = 0;
			int unknownCount = 0;
			foreach( var entry in colUssd ) {
				string loginAccount = entry.Username;
				if( loginAccount.Contains( @"\" ) ) {
					loginAccount = loginAccount.Split( new string[] { @"\" }, System.StringSplitOptions.None)[1];
				}

				var user = directory.GetUserByLogin( loginAccount );
				if( user == null ) {
					// maybe identifier?
					user = directory.GetUserByIdentifier( loginAccount );
					// A match by identifier counts as current, and the entry keeps its username.
					if( user != null ) {
						++currentCount;
					}
					else {
						++unknownCount;
						Console.Error.WriteLine( "User '" + entry.Username + "' was not found in directory" );
					}
				}
				else {
					if( user.DirectoryIdentifier == entry.Username ) {
						++currentCount;
					}
					else {
						++fixedCount;
						entry.Username = user.DirectoryIdentifier;
					}
				}
			}
			// persist changes
			ctxUssd.UpdateChangedEntities();
			// Closed only after the update call above has saved the changes.
			userspecificdataDB.Close();
			
			// Each entry raises exactly one counter, so changed plus unknown plus current equals
			// the number seen.
			Console.Out.WriteLine( $"Seen {colUssd.Count} entry/ies, {fixedCount} changed, {unknownCount} unknown, {currentCount} current" );
			return 0;
		}

		public void Terminate()
		{
		}

		private static class Parameter
		{
			internal const string DYN_CFG = "-dyncfg";
			internal const string BIN_DIR = "-bindir";
		}

		private CommandLine CmdLine_;
	}
}
