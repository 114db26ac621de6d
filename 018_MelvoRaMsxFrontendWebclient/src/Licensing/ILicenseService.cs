using System.Threading.Tasks;
using MelvoRa.Cymerel.Licensing;

namespace MelvoRa.Msx.Frontend.Webclient.Licensing
{

    /// <summary>
    /// Service that provides access to licenses
    /// </summary>
    public interface ILicenseService
    {
        /// <summary>
        /// Gets license for tenant identified with <paramref name="tenantId"/>
        /// </summary>
        /// <param name="tenantId">Current tenant id</param>
        /// <returns>License</returns>
        Task<ILicense> GetLicenseAsync(string tenantId);
    }
}
