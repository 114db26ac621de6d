/*
 * Lists transport agents, or fetches one by identity, with Get-TransportAgent, turning each result
 * object into a TransportAgent that copies Identity, Priority and Enabled as strings.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.PowerShell.TransportAgentCmd
{
	
	public class TransportAgent: PSObject
	{
		/// <summary>
		/// Values are read once here; a missing property becomes "---NOT SET--", and Priority and
		/// Enabled stay text rather than typed values.
		/// </summary>
		internal TransportAgent(PSObject obj): base(obj.AutomationPSObject)
		{
			this.Identity = this.GetPropertyAsString("Identity");
			this.Priority = this.GetPropertyAsString("Priority");
			this.Enabled = this.GetPropertyAsString("Enabled");
		}

		public string Identity { get; }
		public string Priority { get; }
		public string Enabled { get; }
	}

	public class GetTransportAgentCmd : PSCommand
	{
		private const string MyCmd = "Get-TransportAgent";

		public GetTransportAgentCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) : base(connectExchangeOnline, remoteServerName, user, password)
		{
		}

        public GetTransportAgentCmd(Connection connection) : base(connection)
        {
        }

        public List<TransportAgent> GetTransportAgents()
		{
			var result = new List<TransportAgent>();
			var cmdResult = this.RunCommand(new PSCommand.Cmd(GetTransportAgentCmd.MyCmd));
            foreach (var obj in cmdResult)
			{
				result.Add(new TransportAgent(obj));
			}
			return result;
		}
		
		public TransportAgent GetTransportAgent(string identity)
		{
			var cmdResult = this.RunCommand(new PSCommand.Cmd(GetTransportAgentCmd.MyCmd, "-Identity", identity));
			// Returns null unless exactly one object comes back, so both no match and several
			// matches give null.
			return (cmdResult != null && cmdResult.Count == 1) ? new TransportAgent(cmdResult[0]) : null;
		}
    }
}
