/*
 * Returns the list of valid servers synchronously and the computation server references
 * asynchronously.
 */
using MelvoRa.Msx.Frontend.Serializing;
using System.Collections.Generic;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Servers;

public interface IValidServersService
{
    Server.List GetValidServers();
    Task<IEnumerable<ToolServer.ReferenceObject>> GetComputationServers();
}
