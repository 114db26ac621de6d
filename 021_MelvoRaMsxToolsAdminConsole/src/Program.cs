/*
 * Command-line entry point that picks one tool through the -tool switch and runs it through the
 * IModule lifecycle. Main parses the switches, optionally turns on console logging, maps the enum
 * value to a module instance, then calls Initialize with the full argument array, followed by Run
 * and Terminate. The exit code reports the outcome: -10 for a tool without a case, the module's
 * own code when Initialize fails, -20 when a step throws, and otherwise Run's result.
 */
using System;
using System.Linq;
using System.IO;
using System.Reflection;

using MelvoRa.Cymerel.Util;
using MelvoRa.Cymerel.Logging;
using MelvoRa.Msx.Tools.AdminConsole.Tools;

namespace MelvoRa.Msx.Tools.AdminConsole
{
	internal class Program
	{
		/// <summary>
		/// Each EnumParameterValue supplies the switch value, help text and usage lines that
		/// GetHelpDescription shows.
		/// </summary>
		private enum ETools
		{
			[EnumParameterValue("TestLogin1", "Testet login with AD tree", "Login_User = * ExchangeGroup1", "Login_Password = *Secure123")]
			TestUserLoginAD,
			[EnumParameterValue("TestLogin2", "Testet login with AD tree", "Login_User = * ExchangeGroup1", "Login_Password = *Secure123")]
			TestUserLoginAzure,
			[EnumParameterValue("LocalToUtc", "Convert local date/time to UTC applicable for iQ.Suite 8.4 SR3", "dummy")]
			LocalToUtc,
			[EnumParameterValue("MergeConfig", "Extracts parts of a iQ.Suite Configuration File and inserts it into another one", "-cfgsrc=Config.xml", "-cfgmerge=2nd-Config.xml", "destfile=Config.xml")]
			MergeConfig,
			[EnumParameterValue("Encrypt", "Encrypts string for using in config file\r\nUse:'iQ.AdminConsole Encrypt \"<string>\"'", "Encrypted - string;for use in iQ.Suite configuration data")]
			Encrypt,
			[EnumParameterValue("UpdateUserData", "updates xml files up to date ", "Config.xml;(Default: ./Config.xml)", "-path=<path>", "Path to template xml files;(Default: \"./../../MSX-Install-Path/Tools\")")]
			UpdateUserData,
			[EnumParameterValue("CreateTable", "creates tables in a db", "connectionstring" )]
			CreateTable,
			[EnumParameterValue("GetAzureToken", "reads an Azure Client Secret Key (cloudgenerationKeyvaultConnection)", "-GetAzureToken" )]
			GetAzureToken,
			[EnumParameterValue("CleanGmtlFiles", "deletes GMTL files from DB connection (from GMTL.Path table) and optionally also from file system", "-connectionstring" )]
			CleanGmtlFiles,

			/// <summary>
			/// Default for -tool; it has no case in the switch below, so it ends in the help output
			/// and exit code -10.
			/// </summary>
			Unknown = 999
		}

		private static class Parameter
		{
			internal const string TOOL = "-tool";
			internal const string NOLOG = "-nolog";
		}

		static void Main(string[] args)
		{
			#region Prepare command line...
			CommandLine cmdline = new CommandLine();

			cmdline.DefineEnumParameter<ETools>(Parameter.TOOL, "possible tools", ETools.Unknown);
			// Defaults to true, so logging stays off unless -nolog is given as false.
			cmdline.DefineBoolParameter(Parameter.NOLOG, "Switch off log output", true);

			// Only -tool and -nolog are declared here; each module receives the same args and
			// parses its own switches.
			cmdline.Init(args);
			#endregion

			#region Init logging
			if (!cmdline.GetBoolParameter(Parameter.NOLOG))
			{
				Log.Initialize(new LogFactoryNative().CreateForConsoleLogging());
				Log.EnableLogging(LogLevel.ALL);
			}
			#endregion

			#region Get tool from cmdline...
			ETools tool = cmdline.GetEnumParameter<ETools>(Parameter.TOOL);
			IModule module;

			switch (tool)
			{
				case ETools.TestUserLoginAD:
					module = new ToolAD();
					break;

				case ETools.TestUserLoginAzure:
					module = new TestUserLoginAzure();
					break;

				case ETools.LocalToUtc:
					module = new Tools.LocalToUtc();
					break;

				case ETools.MergeConfig:
					module = new Tools.MergeConfig();
					break;

				case ETools.Encrypt:
					module = new Tools.ToolEncrypt();
					break;

				case ETools.UpdateUserData:
					module = new Tools.ToolUpdateUserdata();
					break;

				case ETools.CreateTable:
					module = new Tools.ToolCreateTables();
					break;

				case ETools.GetAzureToken:
					module = new Tools.GetAzureToken();
					break;

				case ETools.CleanGmtlFiles:
					module = new Tools.CleanGmtlFilesModule();
					break;

				// Any value without a case, Unknown included, prints the help and exits with -10.
				// The return only satisfies definite assignment of module.
				default:
					System.Console.Error.WriteLine(cmdline.GetHelpDescription());
					System.Environment.Exit(-10);
					return;
			}
			#endregion

			#region Run...
			int exitCode;

			try
			{
				// A non-zero result stops before Run; Environment.Exit inside the try ends the
				// process at once with that code.
				exitCode = module.Initialize(args);
				if (exitCode != 0)
				{
					System.Console.Error.WriteLine(string.Format("Module {0} Initialization failed with {1}", module.GetType(), exitCode));
					System.Environment.Exit(exitCode);
				}

				// Terminate runs only after Run returns normally; an exception from Run skips it.
				exitCode = module.Run();
				module.Terminate();
			}
			catch (Exception exp)
			{
				// An exception from Initialize, Run or Terminate is reported with the tool name
				// and becomes exit code -20.
				System.Console.Error.WriteLine(string.Format("!!!ERROR in module {0}: {1} ", tool, exp.Message));
				exitCode = -20;
			}
			System.Environment.Exit(exitCode);
			#endregion
		}
	}
}
