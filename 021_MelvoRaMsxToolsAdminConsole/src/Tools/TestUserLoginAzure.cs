/*
 * Checks a user login against an Azure-configured directory and then exercises directory queries
 * for that user and for optional search prefixes. Initialize extends the Azure configuration's own
 * parameter set with login and search switches, parses them together and initialises the
 * configuration. Run reads them back through Configuration.CmdLine, so it depends on a successful
 * Initialize. It authenticates, prints the user as indented JSON, lists the user's groups in two
 * ways and then runs the three prefix searches. Each search is skipped when its prefix is empty,
 * treats "*" as an empty prefix, prints at most 15 names but the full count, and reports the
 * elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Directory;

using Newtonsoft.Json;

using ObjAccess;

namespace MelvoRa.Msx.Tools.AdminConsole.Tools
{
	internal class TestUserLoginAzure : IModule
	{
		internal TestUserLoginAzure()
		{
		}

		/// <summary>
		/// Accepts any command line, so Initialize always continues to ConfigurationAzure.Init.
		/// </summary>
		private static bool IsConfigurationGood( CommandLine cmdline )
		{
			return true;
		}

		public int Initialize(string[] args)
		{
			// Starting from the Azure parameter set lets one Init call parse both the
			// configuration's switches and this tool's own.
			var cmdline = ConfigurationAzure.PrepareCmdline();
			// All five default to empty, so an absent switch reads back as an empty string and the
			// matching search is skipped.
			cmdline.DefineStringParameter( Parameter.Login.User, "User to login", string.Empty );
			cmdline.DefineStringParameter( Parameter.Login.Password, "Password of user to login", string.Empty );
			cmdline.DefineStringParameter( Parameter.Login.SearchUserPrefix, "User search prefix", string.Empty );
			cmdline.DefineStringParameter( Parameter.Login.SearchGroupPrefix, "Group search prefix", string.Empty );
			cmdline.DefineStringParameter( Parameter.Login.SearchContactPrefix, "Contact search prefix", string.Empty );

			cmdline.Init( args );

			if( !IsConfigurationGood( cmdline ) ) {
				return 10;
			}

			// Configuration is assigned only here; Run dereferences it without checking.
			Configuration = new ConfigurationAzure();

			try {
				// A reported failure returns 20, an exception 30; both print the message with a
				// "*** " prefix on standard output.
				if( !Configuration.Init( cmdline, out string error ) ) {
					Console.Out.WriteLine( "*** " + error );
					return 20;
				}
			}
			catch( System.Exception ex ) {
				Console.Out.WriteLine( "*** " + ex.Message );
				return 30;
			}
			return 0;
		}

		public int Run()
		{
			string login = Configuration.CmdLine.GetStringParameter( Parameter.Login.User );
			string password = Configuration.CmdLine.GetStringParameter( Parameter.Login.Password );
			// Both values are passed by ref so the call can replace them; a false result ends the
			// run with code 5.
			if( !Services.GetUsernameAndPassword( ref login, ref password ) ) {
				Console.Error.WriteLine( "!!!ERROR: User or Password is Null or WhiteSpace" );

				return 5;
			}

			// Authentication uses the login directory; a null user means failure, the error text
			// is printed and the run returns 10.
			var user = DirectoryServices.GetLoginDirectory( Configuration.InitParameters ).ValidateUser( login, password, out string error );
			if( user == null ) {
				Console.Out.WriteLine( error );
				return 10;
			}

			Console.Out.WriteLine( "*** User '" + login + "' has sucessfully been authenticated" );
			// Serializer builds a fresh indented JsonSerializer on every access, so the user is
			// written as formatted JSON.
			Serializer.Serialize( Console.Out, user );

			// A second directory object from GetDirectory serves the group and search queries that
			// follow.
			IAccessDirectory dir = DirectoryServices.GetDirectory( Configuration.InitParameters );
			var additionalParameters = dir.GetAdditionalParameters( user );

			// The additional parameters are computed once for the user and passed to the second
			// group lookup only.
			TestGroupsByUserIdentifierSearch( dir, user, additionalParameters );
			
			TestUserSearch( dir );
			TestGroupSearch( dir );
			TestContactsSearch( dir );

			return 0;
		}

		/// <summary>
		/// Looks up the same user's groups twice, first without and then with the user's additional
		/// parameters, printing count and names each time so the two results can be compared.
		/// </summary>
		private static void TestGroupsByUserIdentifierSearch( IAccessDirectory dir, User user, IAdditionalParameters additionalParameters )
		{
			List<DirectoryGroup> groups = dir.GetGroupsByUserIdentifier( user.UniqueId );

			string groupNames = string.Join( "; ", groups.Select<DirectoryGroup, string>( x => x.DisplayName ) );
			Console.Out.WriteLine( $"*** {groups.Count} group(s) found in default LDAP namespace: {groupNames}" );

			groups = dir.GetGroupsByUserIdentifier( user.UniqueId, additionalParameters );

			string groupNames2 = string.Join( "; ", groups.Select<DirectoryGroup, string>( x => x.DisplayName ) );
			Console.Out.WriteLine( $"*** {groups.Count} group(s) found in user LDAP namespace(s): {groupNames2}" );
		}

		private void TestContactsSearch( IAccessDirectory dir )
		{
			string searchPrefixContact = Configuration.CmdLine.GetStringParameter( Parameter.Login.SearchContactPrefix );
			if( !string.IsNullOrEmpty( searchPrefixContact ) ) {

				Stopwatch sw = Stopwatch.StartNew();
				
				Console.Out.WriteLine($"Start searching contacts in default LDAP namespace(s) with prefix '{searchPrefixContact}' at {SellenorDateTime.Now}...");
				// "*" is mapped to an empty prefix; any other value is passed through unchanged,
				// with false as the second argument.
				var foundContacts = dir.GetContacts( searchPrefixContact == "*" ? string.Empty : searchPrefixContact, false );
				// Take limits only the printed names; the count below is the full total, e.g. 40
				// contacts prints 40 with 15 names.
				string contactNames = string.Join( "; ", foundContacts.Select<DirectoryUser, string>( x => x.DisplayName ).Take( 15 ) );
				// Elapsed is read while this string is built, so the time also covers joining the
				// names.
				Console.Out.WriteLine( $"*** {foundContacts.Count} contact(s) found in default LDAP namespace(s) with prefix '{searchPrefixContact}' (searchtime = {sw.Elapsed}): {contactNames}" );
			}
		}

		private void TestGroupSearch( IAccessDirectory dir )
		{
			string searchPrefixGroup = Configuration.CmdLine.GetStringParameter( Parameter.Login.SearchGroupPrefix );
			if( !string.IsNullOrEmpty( searchPrefixGroup ) ) {

				Stopwatch sw = Stopwatch.StartNew();
				
				Console.Out.WriteLine($"Start searching groups in default LDAP namespace(s) with prefix '{searchPrefixGroup}' at {SellenorDateTime.Now}...");
				// Same pattern as the contact search: "*" becomes an empty prefix and at most 15
				// names are printed.
				var foundGroups = dir.GetGroups( searchPrefixGroup == "*" ? string.Empty : searchPrefixGroup, false );
				string groupNames = string.Join( "; ", foundGroups.Select<DirectoryGroup, string>( x => x.DisplayName ).Take( 15 ) );
				Console.Out.WriteLine( $"*** {foundGroups.Count} group(s) found in default LDAP namespace(s) with prefix '{searchPrefixGroup}' (searchtime = {sw.Elapsed}): {groupNames}" );
			}
		}

		private void TestUserSearch( IAccessDirectory dir )
		{
			string searchPrefixUser = Configuration.CmdLine.GetStringParameter( Parameter.Login.SearchUserPrefix );
			if( !string.IsNullOrEmpty( searchPrefixUser ) ) {

				Stopwatch sw = Stopwatch.StartNew();

				Console.Out.WriteLine( $"Start searching users in default LDAP namespace(s) with prefix '{searchPrefixUser}' at {SellenorDateTime.Now}..." );

				// Same pattern again for users.
				var foundUsers = dir.GetUsers( searchPrefixUser == "*" ? string.Empty : searchPrefixUser, false );
				string userNames = string.Join( "; ", foundUsers.Select<DirectoryUser, string>( x => x.DisplayName ).Take( 15 ) );
				Console.Out.WriteLine( $"*** {foundUsers.Count} user(s) found in default LDAP namespace(s) with prefix '{searchPrefixUser}' (searchtime = {sw.Elapsed}): {userNames}" );
			}
		}

		public void Terminate()
		{
		}

		/// <summary>
		/// A getter, not a cached field: each access creates a new serializer with indented
		/// formatting.
		/// </summary>
		private static JsonSerializer Serializer => JsonSerializer.CreateDefault( new JsonSerializerSettings()
			{ Formatting = Newtonsoft.Json.Formatting.Indented } );

		private ConfigurationAzure Configuration { get; set; }

		/// <summary>
		/// Command-line switch names added on top of the Azure configuration's own set.
		/// </summary>
		internal static class Parameter
		{
			internal static class Login
			{
				internal const string User = "-LoginUser";
				internal const string Password = "-LoginPassword";
				internal const string SearchUserPrefix = "-SearchUserPrefix";
				internal const string SearchGroupPrefix = "-SearchGroupPrefix";
				internal const string SearchContactPrefix = "-SearchContactPrefix";
			}
		}
	}
}
