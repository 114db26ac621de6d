/*
 * Reads and writes server administrator settings, either for all servers as a list or for one
 * server by id. SetAll takes any sequence and returns a SellenorList. SetByServerId takes the id
 * first, then the updated data, and returns one entry.
 */
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant
{
    public interface IServerAdminsService
    {
        Task<SellenorList<ToolServer4Admins>> GetAll(CancellationToken cancellationToken = default);
        Task<ToolServer4Admins> GetByServerId(long serverId, CancellationToken cancellationToken = default);
        Task<SellenorList<ToolServer4Admins>> SetAll(IEnumerable<ToolServer4Admins> servers, CancellationToken cancellationToken = default);
        Task<ToolServer4Admins> SetByServerId(long serverId, ToolServer4Admins updatedServerData, CancellationToken cancellationToken = default);
    }
}
