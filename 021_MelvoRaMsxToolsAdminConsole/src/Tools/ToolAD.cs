/*
 * Checks a user login against an AD-configured directory. Initialize parses only ConfigurationAD's
 * own parameter set and initialises the configuration; a reported failure returns 20 and an
 * exception returns 30. Run validates the credentials held by the configuration and prints the
 * user as indented JSON. It then lists the user's groups twice: once in the default namespace and
 * once with the user's additional parameters. There is no prefix search step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Directory;

using Newtonsoft.Json;

using ObjAccess;

namespace MelvoRa.Msx.Tools.AdminConsole.Tools
{
	internal class ToolAD : IModule
	{
		internal ToolAD()
		{
		}

		private static bool IsConfigurationGood( CommandLine cmdline )
		{
			return true;
		}

		public int Initialize(string[] args)
		{
			// No tool-specific switches are added; everything comes from the AD configuration's
			// parameter set.
			var cmdline = ConfigurationAD.PrepareCmdline();

			cmdline.Init( args );

			if( !IsConfigurationGood( cmdline ) ) {
				return 10;
			}

			Configuration = new ConfigurationAD();

			try {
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
			// Credentials come from configuration properties; the ref call below may still replace
			// them, and a false result returns 5.
			string login = Configuration.LoginUser;
			string password = Configuration.LoginPassword;
			if( !Services.GetUsernameAndPassword( ref login, ref password ) ) {
				Console.Error.WriteLine( "!!!ERROR: User or Password is Null or WhiteSpace" );

				return 5;
			}

			// A null user means validation failed: the error is printed and the run returns 10.
			var user = DirectoryServices.GetLoginDirectory( Configuration.InitParameters ).ValidateUser( login, password, out string error );
			if( user == null ) {
				Console.Out.WriteLine( error );
				return 10;
			}

			Console.Out.WriteLine( "*** User '" + login + "' has sucessfully been authenticated" );
			Serializer.Serialize( Console.Out, user );

			IAccessDirectory dir = DirectoryServices.GetDirectory( Configuration.InitParameters );
			List<DirectoryGroup> groups = dir.GetGroupsByUserIdentifier( user.UniqueId );

			string groupNames = string.Join( "; ", groups.Select<DirectoryGroup, string>( x => x.DisplayName ) );
			Console.Out.WriteLine( $"*** {groups.Count} group(s) found in default LDAP namespace: {groupNames}" );

			// The additional parameters are fetched only after the first lookup and used only by
			// the second.
			var additionalParameters = dir.GetAdditionalParameters( user );

			groups = dir.GetGroupsByUserIdentifier( user.UniqueId, additionalParameters );

			string groupNames2 = string.Join( "; ", groups.Select<DirectoryGroup, string>( x => x.DisplayName ) );
			Console.Out.WriteLine( $"*** {groups.Count} group(s) found in user LDAP namespace(s): {groupNames2}" );
			return 0;
		}

		public void Terminate()
		{
		}

		/// <summary>
		/// Each access builds a new indented serializer.
		/// </summary>
		private JsonSerializer Serializer => JsonSerializer.CreateDefault( new JsonSerializerSettings()
			{ Formatting = Newtonsoft.Json.Formatting.Indented } );

		private ConfigurationAD Configuration { get; set; }
	}
}
