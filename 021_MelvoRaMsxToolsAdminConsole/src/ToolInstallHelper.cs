/*
 * Module that runs one installer task chosen by the -task switch. Initialize parses its own
 * CommandLine from the arguments and rejects a missing task with code 71. Run reads the same
 * switch again and calls the matching installer helper. It returns 0, or 714 for a value it has no
 * case for. Terminate does nothing.
 */
using System;

using MelvoRa.Cymerel.Util;

namespace MelvoRa.Msx.Tools.AdminConsole
{
	internal class ToolInstallHelper
		: IModule
	{
		#region All task available for installation helper...
		private enum ISTask
		{
			[EnumParameterValue("InstallTransportAgent", "Installs rule Agent to Exchange Agent list", "-task=InstallTransportAgent" )]
			InstallTransportAgent,

			[EnumParameterValue("UninstallTransportAgent", "Uninstalls rule Agent from Exchange Agent list", "-task=UninstallTransportAgent" )]
			UninstallTransportAgent,

			[EnumParameterValue("SetProperties", "Writes properties on iQ.Suite node during installation process", "-task=SetProperties" )]
			SetProperties,

			INVALID = 999
		}

		private static class Parameter
		{
			internal const string RUN_ISTASK = "-task";
		}
		#endregion

		/// <summary>
		/// Created in Initialize and read in Run, so Run needs Initialize to have run first.
		/// </summary>
		private CommandLine CmdLine_;

		internal ToolInstallHelper()
		{
		}

		public int Initialize(string[] args)
		{
			#region Prepare command line...
			CmdLine_ = new CommandLine();

			CmdLine_.DefineEnumParameter<ISTask>(Parameter.RUN_ISTASK, "DB to migrate from local time to UTC", ISTask.INVALID);
			CmdLine_.Init(args);
			#endregion

			#region External...

			// getting of parameters for global use
			bool invalid;
			// The INVALID default stands for an absent -task switch.
			ISTask task = CmdLine_.GetEnumParameter<ISTask>(Parameter.RUN_ISTASK, out invalid);

			// check params 
			if (ISTask.INVALID == task)
			{
				Console.Error.WriteLine(string.Format("Parameter {0} was not given:", Parameter.RUN_ISTASK));
				Console.Error.WriteLine(CmdLine_.GetHelpDescription());
				return 71;
			}
			#endregion

			return 0;
		}

		public int Run()
		{
			// The switch is parsed again rather than kept from Initialize; the invalid flag is not
			// used.
			ISTask task = CmdLine_.GetEnumParameter<ISTask>(Parameter.RUN_ISTASK, out bool invalid);
			switch (task)
			{
				case ISTask.InstallTransportAgent:
					{
						MelvoRa.Installer.Helper.ISTransportAgent agents = new MelvoRa.Installer.Helper.ISTransportAgent();
						agents.InstallTransportAgent(0, "iQ.Suite");
						break;
					}

				case ISTask.UninstallTransportAgent:
					{
						MelvoRa.Installer.Helper.ISTransportAgent agents = new MelvoRa.Installer.Helper.ISTransportAgent();
						agents.UninstallTransportAgent(0, "iQ.Suite");
						break;
					}

				case ISTask.SetProperties:
					{
						MelvoRa.Installer.Helper.ISPropSetter setter = new MelvoRa.Installer.Helper.ISPropSetter();
						setter.SetProperties(0);
						break;
					}

				// After a successful Initialize only INVALID could get here, since the other three
				// values all have cases.
				default:
					Console.Error.WriteLine(string.Format("Check for value {0} in initialization!", task));
					return 714;
			}
			return 0;
		}

		public void Terminate()
		{
		}
	}
}
