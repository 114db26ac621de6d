/*
 * Enables a transport agent by identity through Enable-TransportAgent; any output is discarded,
 * and PowerShell failures surface as RunCommandException from RunCommand.
 */
namespace MelvoRa.Msx.PowerShell.TransportAgentCmd
{
	public class EnableTransportAgentCmd : PSCommand
	{
		private const string MyCmd = "Enable-TransportAgent";

		public EnableTransportAgentCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) : base(connectExchangeOnline, remoteServerName, user, password)
		{
		}

        public EnableTransportAgentCmd(Connection connection) : base(connection)
        {
        }

        public void EnableTransportAgent(string identity)
		{
			this.RunCommand(new PSCommand.Cmd(EnableTransportAgentCmd.MyCmd, "-Identity", identity));
		}
	}
}
