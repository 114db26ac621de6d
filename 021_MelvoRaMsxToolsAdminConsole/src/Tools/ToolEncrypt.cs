/*
 * Prints the encrypted form of the -encrypt value, or of a password typed at the console when the
 * switch is missing or empty. Run reads the command line that Initialize creates, so Initialize
 * must come first.
 */
using MelvoRa.Cymerel.Util;

using MelvoRa.Gemini;

using System;

namespace MelvoRa.Msx.Tools.AdminConsole.Tools
{
	internal class ToolEncrypt : IModule
	{
		internal ToolEncrypt()
		{
		}
		public int Initialize(string[] args)
		{
			CmdLine_ = new CommandLine();
			CmdLine_.DefineStringParameter( Parameter.ENCRYPT, "String to encrypt", string.Empty );
			CmdLine_.Init( args );

			return 0;
		}

		public int Run()
		{
			string toEncrypt = CmdLine_.GetStringParameter( Parameter.ENCRYPT );
			// An empty value counts as missing and triggers the console prompt.
			if( string.IsNullOrEmpty( toEncrypt ) ) {
				Console.WriteLine( "Type your password to encrypt: " );
				toEncrypt = Services.GetConsolePassword( "Please specify password: " );
			}

			// Only the encrypted text is written to standard output.
			Console.WriteLine( Services.Encrypt( toEncrypt ) );
			return 0;
		}

		public void Terminate()
		{
		}

		private static class Parameter
		{
			internal const string ENCRYPT = "-encrypt";
		}

		private CommandLine CmdLine_;
	}
}
