/*
 * Lists mailbox servers, or finds one by identity, through Get-MailboxServer. Each result is
 * wrapped as a ServerItem whose name, distinguished name, GUID and version are read once when it
 * is built. Unlike GetExchangeServerCmd, this class has no lock, so it does not make concurrent
 * callers wait. A single lookup returns null unless exactly one object comes back.
 */
using System.Collections.Generic;
using System.Management.Automation;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.Msx.PowerShell
{
    using static Cymerel.Logging.Log;

    public class GetMailboxServerCmd : PSCommand
    {
        const string MyCmd = "Get-MailboxServer";

        public GetMailboxServerCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) :
            base(connectExchangeOnline, remoteServerName, user, password)
        {
        }
        public GetMailboxServerCmd(Connection connection) : base(connection)
        {
        }

        public class ServerItem : PSObject
        {
            /// <summary>
            /// These properties are get-only and set once in the constructor, unlike the settable
            /// ones on GetExchangeServerCmd.ServerItem.
            /// </summary>
            public string Name { get; }
            public string DistinguishedName { get; }
            public string Guid { get; }
            public System.Version Version { get; }

            internal ServerItem(PSObject obj) : base(obj.AutomationPSObject)
            {
                // A version string that cannot be parsed is only logged; construction continues
                // and Version takes the parser's out value.
                var sts = Exchange.ParseAdminDisplayVersion(GetPropertyAsString("AdminDisplayVersion", NotSetText), out System.Version? version);
                if (!sts)
                {
                    PowerShell.Error("!!!ERROR: Property 'AdminDisplayVersion' could not be parsed");
                }

                Name = GetPropertyAsString("Name", NotSetText);
                DistinguishedName = GetPropertyAsString("DistinguishedName", NotSetText);
                Guid = GetPropertyAsString("Guid", NotSetText);
                Version = version!;
            }
        }

        public List<ServerItem> GetMailboxServers()
        {
            var result = new List<ServerItem>();
            foreach (var obj in this.RunCommand(new Cmd(MyCmd)))
            {
                result.Add(new ServerItem(obj));
            }
            return result;
        }

        public ServerItem GetMailboxServer(string server)
        {
            // The server argument is passed unchanged as the -Identity value.
            var psObjects = this.RunCommand(new Cmd(MyCmd, "-Identity", server));
            if (psObjects != null && psObjects.Count == 1)
            {
                return new ServerItem(psObjects[0]);
            }
            return null;
        }
    }
}
