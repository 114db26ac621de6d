/*
 * Removes a transport agent by identity with Uninstall-TransportAgent, discarding any output.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.PowerShell.TransportAgentCmd
{
	public class UninstallTransportAgentCmd : PSCommand
	{
		private const string MyCmd = "Uninstall-TransportAgent";

		public UninstallTransportAgentCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) : base(connectExchangeOnline, remoteServerName, user, password)
		{
		}

        public UninstallTransportAgentCmd(Connection connection) : base(connection)
        {
        }

        public void UninstallTransportAgent(string identity, bool confirm)
		{
			// Confirm is sent as a bool argument rather than a switch, so false asks the cmdlet
			// not to prompt and true requests confirmation.
			var parameters = new List<PSCommand.Param>() {
				new Param("-Identity", identity),
				new ParamBool("Confirm", confirm)
			};
			
			this.RunCommand(new PSCommand.Cmd(UninstallTransportAgentCmd.MyCmd, parameters));
		}
	}
	
}
