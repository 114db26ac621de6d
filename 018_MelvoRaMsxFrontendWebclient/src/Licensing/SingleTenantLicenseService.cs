/*
 * Fetches the main license from a single remote server through the remoting client and wraps it in
 * a License. The server address is read once from the remoting configuration when the service is
 * built. GetLicenseData asks the server for the license as XML, parses it into a context and takes
 * its single LicenseData instance. GetLicenseAsync then checks that the main license is not empty.
 * The tenantId argument plays no part.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Licensing;
using MelvoRa.Gemini;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Attributes;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;

namespace MelvoRa.Msx.Frontend.Webclient.Licensing
{
    /// <summary>
    /// Service that provides LicenseProvider for single instance without a tenant context.
    /// </summary>
    [Service(ServiceType.Client)]
    public class SingleTenantLicenseService : ILicenseService
    {
        private readonly ILogger<SingleTenantLicenseService> _logger;
        private readonly IRemotingClientFactory _remotingClientFactory;
        private readonly RemotingConfiguration _remotingConfiguration;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="remotingConfiguration"></param>
        /// <param name="remotingClientFactory"></param>
        public SingleTenantLicenseService(ILogger<SingleTenantLicenseService> logger, IOptionsMonitor<RemotingConfiguration> remotingConfiguration, IRemotingClientFactory remotingClientFactory)
        {
            _logger = logger;
            _remotingClientFactory = remotingClientFactory;
            // CurrentValue is captured only once, so this instance does not see a BridgeHead that
            // is changed in the configuration later.
            _remotingConfiguration = remotingConfiguration.CurrentValue;
        }

        /// <summary>
        /// Get main license for the current tenant.
        /// </summary>
        /// <param name="tenantId"></param>
        /// <returns></returns>
        public async Task<ILicense> GetLicenseAsync(string tenantId)
        {
            _logger.LogDebug("Get license.");

            var licenseData = await GetLicenseData();

            // An empty main license string counts as having no license and is reported as not
            // found.
            if (licenseData.MainLicense.Length == 0)
            {
                throw new ExceptionNotFound("No license available");
            }

            return new License(licenseData.MainLicense);
        }

        private async Task<DBSchema.LicenseData> GetLicenseData()
        {
            Client remotingClient = _remotingClientFactory.CreateRemotingClient(_remotingConfiguration.BridgeHead, null, false);

            // Task.Run moves the blocking remote call and the XML parsing onto the thread pool.
            // The schema is registered through the register callback while the context is built.
            var data = await Task.Run(() => Contexts.GetSingleInstance<DBSchema.LicenseData>
                  (RemotingContextHelper.CreateContextFromXml(remotingClient.GetLicense(), register: DBSchema.Root.RegisterSchema), null));

            _logger.LogDebug("Readed license data from server '{BridgeHead}'.", _remotingConfiguration.BridgeHead);

            return data;
        }
    }
}
