/*
 * Pairs a server with its own copy of a tenant ID list, which is empty when no IDs are given.
 */
#nullable enable

using System.Collections.Generic;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Servers.Tasks
{
    public class ServerToDeploy
    {
        public Server Server { get; }
        public List<long> TenantIds { get; }

        public ServerToDeploy(Server server, IEnumerable<long>? tenantIds = null)
        {
            Server = server;
            TenantIds = new List<long>(tenantIds ?? new List<long>());
        }
    }
}
