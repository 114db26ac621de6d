/*
 * Lists server names and fetches pattern information for one server-and-port string. Unlike
 * IPatternInfoClient, the pattern call returns the raw HTTP response, not a string.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Master
{
    public interface IUpdateManagerService
    {
        Task<HttpResponseMessage> GetPatternInfo(string serverAndPort, CancellationToken cancellationToken = default);
        Task<IEnumerable<string>> GetServers(CancellationToken cancellationToken = default);
    }
}
