/*
 * Builds directory descriptions for the web client. Each call creates an empty DirectoryInfo or
 * DirectoryInfoEx, chooses directory init parameters from the factory, and lets the filler service
 * populate the object. In multi-tenant mode the username-based overload resolves the login's
 * tenant to pick those parameters. The parameterless overload instead returns a fixed placeholder
 * without touching the directory. All work runs synchronously, and the result is wrapped with
 * Task.FromResult.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Options;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    public class DirectoryInfoService : IDirectoryInfoService
    {

        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
        private readonly IDirectoryInfoFillerService _directoryInfoFillerService;
        private readonly ITenantService _tenantService;
        private readonly WebClientConfiguration _webClientConfiguration;

        public DirectoryInfoService(ITenantService tenantService, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, IDirectoryInitParametersFactory directoryInitParametersFactory, IDirectoryInfoFillerService directoryInfoFillerService)
        {
            _tenantService = tenantService;
            // The multi-tenant flag comes from the options value taken here in the constructor,
            // not from a fresh read on each call.
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _directoryInitParametersFactory = directoryInitParametersFactory;
            _directoryInfoFillerService = directoryInfoFillerService;
        }

        /// <summary>
        /// Gets the directory information ex.
        /// </summary>
        public Task<Frontend.Serializing.DirectoryInfoEx> GetDirectoryInfoEx(CancellationToken cancellationToken)
        {
            var directoryInfo = new DirectoryInfoEx();

            // The extended info always uses the factory's default parameters, with no tenant or
            // multi-tenant branch.
            var directoryInitParameters = _directoryInitParametersFactory.CreateInstance();

            _directoryInfoFillerService.FillDirectoryInfoEx(directoryInitParameters, directoryInfo);

            return Task.FromResult((MelvoRa.Msx.Frontend.Serializing.DirectoryInfoEx)directoryInfo);
        }

        /// <summary>
        /// Gets the directory information based on username, this behaviour is only relevant for multi tenant scenario
        /// </summary>
        public Task<Frontend.Serializing.DirectoryInfo> GetDirectoryInfo(string username = null, CancellationToken cancellationToken = default)
        {
            var directoryInfo = new DirectoryInfo();

            if (_webClientConfiguration.MultiTenant)
            {
                // An unknown login (a null tenant) falls back to the master directory's parameters
                // rather than failing; a resolved tenant is addressed by its identifier with the
                // Tenant token type.
                var tenant = _tenantService.GetTenantForLogin(username);

                var directoryInitParameters = tenant == null ?
                     _directoryInitParametersFactory.ForMaster() :
                     _directoryInitParametersFactory.ByTenantId(tenant.Identifier, ObjAccess.Root.TokenType.Tenant);
                _directoryInfoFillerService.FillDirectoryInfo(directoryInitParameters, directoryInfo);

                return Task.FromResult((MelvoRa.Msx.Frontend.Serializing.DirectoryInfo)directoryInfo);
            }

            // Outside multi-tenant mode the username is ignored, and every caller gets the
            // directory built from the default parameters.
            var initParameters = _directoryInitParametersFactory.CreateInstance();

            _directoryInfoFillerService.FillDirectoryInfo(initParameters, directoryInfo);

            return Task.FromResult((MelvoRa.Msx.Frontend.Serializing.DirectoryInfo)directoryInfo);
        }


        /// <summary>
        /// Gets the directory information.
        /// </summary>
        public Task<Frontend.Serializing.DirectoryInfo> GetDirectoryInfo(CancellationToken cancellationToken = default)
        {
            var directoryInfo = new DirectoryInfo();

            if (_webClientConfiguration.MultiTenant)
            {
                // With no username no tenant can be chosen, so multi-tenant mode reports this
                // placeholder with a wildcard type name and never calls the filler service.
                directoryInfo.DisplayName = "Multi tenant";
                directoryInfo.DirectoryTypeName = "*";

                return Task.FromResult((MelvoRa.Msx.Frontend.Serializing.DirectoryInfo)directoryInfo);
            }

            var initParameters = _directoryInitParametersFactory.CreateInstance();

            _directoryInfoFillerService.FillDirectoryInfo(initParameters, directoryInfo);

            return Task.FromResult((MelvoRa.Msx.Frontend.Serializing.DirectoryInfo)directoryInfo);
        }


    }
}
