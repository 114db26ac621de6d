/*
 * Gets directory information, either for a named user or with no user given, plus an extended
 * DirectoryInfoEx form that takes only a cancellation token.
 */
using Newtonsoft.Json;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public interface IDirectoryInfoService
    {
        Task<Serializing.DirectoryInfo> GetDirectoryInfo(string username, CancellationToken cancellationToken = default);
        Task<Serializing.DirectoryInfo> GetDirectoryInfo(CancellationToken cancellationToken = default);
        Task<Serializing.DirectoryInfoEx> GetDirectoryInfoEx(CancellationToken cancellationToken = default);
    }
}
