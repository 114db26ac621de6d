/*
 * Lists Exchange servers, or finds one by identity, through Get-ExchangeServer. Each result
 * becomes a ServerItem that copies name, FQDN, GUID, client access flag and parsed version when it
 * is built. The Locked variants take one lock shared by every instance, so calls from several
 * threads run one at a time, while the plain variants take no lock. A single-server lookup returns
 * null unless exactly one object is returned.
 */
using System.Collections.Generic;
using System.Management.Automation;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.Msx.PowerShell
{
    using static Cymerel.Logging.Log;

    public class GetExchangeServerCmd : PSCommand
    {
        const string MyCmd = "Get-ExchangeServer";

        public GetExchangeServerCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) :
            base(connectExchangeOnline, remoteServerName, user, password)
        {
        }
        public GetExchangeServerCmd(Connection connection) : base(connection)
        {
        }

        public class ServerItem : PSObject
        {
            public string Name { get; set; }
            public string FQDN { get; set; }
            public string Guid { get; set; }
            public bool IsClientAccessServer { get; set; }
            public System.Version Version { get; set; }

            internal ServerItem(PSObject obj) : base(obj.AutomationPSObject)
            {
                // If IsClientAccessServer cannot be read, an error is only logged, and the
                // constructor continues with whatever value the out parameter received.
                var sts = GetPropertyAsBool("IsClientAccessServer", out bool iscas);
                if (!sts)
                {
                    PowerShell.Error("!!!ERROR: Property 'IsClientAccessServer' could not be determined");
                }
                // An AdminDisplayVersion that cannot be parsed is also only logged. Construction
                // continues, and Version takes whatever the parser wrote to its out parameter.
                sts = Exchange.ParseAdminDisplayVersion(GetPropertyAsString("AdminDisplayVersion", NotSetText), out System.Version? version);
                if (!sts)
                {
                    PowerShell.Error("!!!ERROR: Property 'AdminDisplayVersion' could not be parsed");
                }

                Name = GetPropertyAsString("Name", NotSetText);
                FQDN = GetPropertyAsString("Fqdn", NotSetText);
                Guid = GetPropertyAsString("Guid", NotSetText);
                IsClientAccessServer = iscas;
                Version = version!;
            }
        }

        /// <summary>
        /// The lock is static, so it is shared by all GetExchangeServerCmd instances instead of
        /// existing once per connection.
        /// </summary>
        private static readonly object RunCmdLock = new object();

        public List<ServerItem> GetExchangeServersLocked()
        {
            lock (RunCmdLock)
            {
                return GetExchangeServers();
            }
        }
        public List<ServerItem> GetExchangeServers()
        {
            var result = new List<ServerItem>();
            foreach (var obj in this.RunCommand(new Cmd(MyCmd)))
            {
                result.Add(new ServerItem(obj));
            }
            return result;
        }

        public ServerItem GetExchangeServerLocked(string server)
        {
            lock (RunCmdLock)
            {
                return GetExchangeServer(server);
            }
        }
        public ServerItem GetExchangeServer(string server)
        {
            var psObjects = this.RunCommand(new Cmd(MyCmd, "-Identity", server));
            if (psObjects != null && psObjects.Count == 1)
            {
                return new ServerItem(psObjects[0]);
            }
            return null;
        }
    }
}
