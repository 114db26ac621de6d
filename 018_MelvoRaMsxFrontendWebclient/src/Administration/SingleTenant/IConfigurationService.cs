/*
 * Treats the configuration as a lockable resource. Lock, optionally stealing an existing lock, and
 * Unlock report success as a bool, and GetLockedBy names the holder as a directory item. Download
 * returns raw HTTP content, while Upload takes plain bytes.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using DirectoryItem = ObjAccess.Poco.DirectoryItem;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    public interface IConfigurationService
    {
        Task<HttpResponseMessage> Download(CancellationToken cancellationToken = default);
        Task<DirectoryItem> GetLockedBy(CancellationToken cancellationToken = default);
        Task<bool> Lock(bool steal, CancellationToken cancellationToken = default);
        Task<bool> Unlock(CancellationToken cancellationToken = default);
        Task Upload(byte[] data, CancellationToken cancellationToken = default);
    }
}
