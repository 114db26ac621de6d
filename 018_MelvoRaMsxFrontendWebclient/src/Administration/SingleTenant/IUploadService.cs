/*
 * Uploads license data as raw bytes through three separate calls, for a license, an additional
 * license and a special license; none of them returns a result.
 */
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    public interface IUploadService
    {
        Task AdditionalLicense(byte[] licenseData, CancellationToken cancellationToken = default);
        Task License(byte[] licenseData, CancellationToken cancellationToken = default);
        Task SpecialLicense(byte[] licenseData, CancellationToken cancellationToken = default);
    }
}
