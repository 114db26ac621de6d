/*
 * Runs Get-TransportService through the PSCommand base class and wraps each returned PowerShell
 * object in a TransportService, which copies Name, DistinguishedName and Guid when it is built.
 * GetTransportServices asks for all services, and GetTransportService asks for one by -Identity.
 */
using System.Collections.Generic;
using System.Management.Automation;
using MelvoRa.Cymerel.Logging;
using PSObject = MelvoRa.Msx.PowerShell.PSObject;

namespace MelvoRa.Quamevik.PowerShell
{
    public class GetTransportServiceCmd : PSCommand
    {
        private const string MyCmd = "Get-TransportService";

        public GetTransportServiceCmd(bool connectExchangeOnline, string remoteServerName, string user, string password) :
            base(connectExchangeOnline, remoteServerName, user, password, false)
        {
        }

        public GetTransportServiceCmd(Connection connection) : base(connection) { }

        public List<TransportService> GetTransportServices()
        {
            var result = new List<TransportService>();

            var cmd = new Cmd(MyCmd);

            var psObjects = RunCommand(cmd);

            foreach (var psObj in psObjects)
            {
                result.Add(new TransportService(psObj));
            }

            return result;
        }

        public TransportService GetTransportService(string server)
        {
            var cmd = new Cmd(MyCmd, "-Identity", server);
            var psObjects = RunCommand(cmd);
            // Exactly one match is required. A null list, no result, or several results (for
            // example two objects for an ambiguous identity) all give null rather than an
            // exception.
            if (psObjects == null || psObjects.Count != 1) return null;
            return new TransportService(psObjects[0]);
        }

        public class TransportService : PSObject
        {
            internal TransportService(PSObject obj) : base(obj.AutomationPSObject)
            {
                // The values are read once here and kept in get-only properties, so later changes
                // to the wrapped object do not show. The second argument is given to
                // GetPropertyAsString as its default.
                Name = GetPropertyAsString("Name", "---NOT SET--");
                DistinguishedName = GetPropertyAsString("DistinguishedName", "---NOT SET--");
                Guid = GetPropertyAsString("Guid", "---NOT SET--");
            }

            public string Name { get; }
            public string DistinguishedName { get; }
            public string Guid { get; }
        }
    }
}
