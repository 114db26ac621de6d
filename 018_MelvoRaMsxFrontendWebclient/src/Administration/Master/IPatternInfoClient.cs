/*
 * Fetches pattern information as a string from a server addressed by one combined server-and-port
 * string.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Master
{
    public interface IPatternInfoClient
    {
        Task<string> GetPatternInfoAsync(string serverAndPort, CancellationToken cancellationToken = default);
    }
}
