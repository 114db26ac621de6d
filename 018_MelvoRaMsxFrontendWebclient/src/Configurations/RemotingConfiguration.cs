/*
 * Holds the remoting settings: the all-access password, bridge head, port, timeouts, update
 * manager servers, protocol and several switches. Both password services read AllAccessPassword
 * from it through an options monitor.
 */
using MelvoRa.Cymerel;
using System.Collections.Generic;
using System.Net.Sockets;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class RemotingConfiguration
    {
        public string AllAccessPassword { get; set; }
        public string BridgeHead { get; set; }
        public int RemotingPort { get; set; }
        public int RemotingTimeoutSeconds { get; set; }
        public int RemotingTimeoutForConnectionTest { get; set; }
        public List<string> UpdateManagerServers { get; set; }
        public bool UseRemotingPerformanceOptimization { get; set; }
        public string Protocol { get; set; }
        public bool ReinjectDeletedMails { get; set; }

        public bool UserRequestSync { get; set; }
    }
}
