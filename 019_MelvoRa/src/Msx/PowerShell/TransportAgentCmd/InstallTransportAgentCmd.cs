/*
 * Installs a transport agent from an assembly with Install-TransportAgent, passing its name,
 * assembly path and factory, and returns the installed agent.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.PowerShell.TransportAgentCmd
{
	public class InstallTransportAgentCmd : PSCommand
	{
		private const string MyCmd = "Install-TransportAgent";
		public InstallTransportAgentCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) : base(connectExchangeOnline, remoteServerName, user, password)
		{
		}

        public InstallTransportAgentCmd(Connection connection) : base(connection)
        {
        }

        public TransportAgent InstallTransportAgent(string name, string assemblyPath, string transportAgentFactory)
		{
			var parameters = new List<PSCommand.Param>() {
				new Param("-Name", name),
				new Param("-AssemblyPath", assemblyPath),
				new Param("-TransportAgentFactory", transportAgentFactory)
			};
			var cmdResult = this.RunCommand(new PSCommand.Cmd(InstallTransportAgentCmd.MyCmd, parameters));
			// The agent is returned only when the cmdlet outputs exactly one object; any other
			// count gives null.
			return (cmdResult != null && cmdResult.Count == 1) ? new TransportAgent(cmdResult[0]) : null;
		}
	}
	
}
