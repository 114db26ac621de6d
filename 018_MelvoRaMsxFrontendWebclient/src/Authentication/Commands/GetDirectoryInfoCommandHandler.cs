/*
 * Three handlers build directory information for the client. Each creates a new result object,
 * fills it, and returns it as an already completed task. The basic handler fills a DirectoryInfo
 * using the configured multi-tenant flag. The extended one fills a DirectoryInfoEx from directory
 * init parameters made by the factory. The multi-tenant one resolves a tenant from the login name
 * when multi-tenancy is on, and otherwise fills the result as for a single tenant.
 */
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using MediatR;
using Microsoft.Extensions.Options;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication.Commands
{

    /*
     * Command
     */

#nullable enable
    public class GetDirectoryInfoCommand : IRequest<DirectoryInfo> { }
#nullable disable

    /*
     * Handler
     */

    public class GetDirectoryInfoCommandHandler : IRequestHandler<GetDirectoryInfoCommand, DirectoryInfo>
    {
        /// <summary>
        /// Read from IOptionsMonitor.CurrentValue in the constructor, so a configuration change
        /// later is not seen by this instance.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;

        public GetDirectoryInfoCommandHandler(IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
            IDirectoryInitParametersFactory directoryInitParametersFactory)
        {
            _webClientConfiguration = webClientConfiguration.CurrentValue;

            _directoryInitParametersFactory = directoryInitParametersFactory;
        }

        public Task<DirectoryInfo> Handle(GetDirectoryInfoCommand request, CancellationToken cancellationToken)
        {
            var directoryInfo = new DirectoryInfo();

            // The bool overload of FillDirectoryInfo gets the configured MultiTenant flag as is.
            directoryInfo.FillDirectoryInfo(_webClientConfiguration.MultiTenant, _directoryInitParametersFactory);

            return Task.FromResult<DirectoryInfo>(directoryInfo);
        }
    }

    /*
    * Command
    */

    public class GetDirectoryInfoExCommand : IRequest<DirectoryInfoEx> { }

    /*
     * Handler
     */

    public class GetDirectoryInfoExCommandHandler : IRequestHandler<GetDirectoryInfoExCommand, DirectoryInfoEx>
    {
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;

        public GetDirectoryInfoExCommandHandler(IDirectoryInitParametersFactory directoryInitParametersFactory)
        {
            _directoryInitParametersFactory = directoryInitParametersFactory;
        }

        public Task<DirectoryInfoEx> Handle(GetDirectoryInfoExCommand request, CancellationToken cancellationToken)
        {
            var directoryInfo = new DirectoryInfoEx();

            // Init parameters are requested from the factory on every call, not kept in a field.
            DirectoryServices.FillDirectoryInfoEx(_directoryInitParametersFactory.CreateInstance(), directoryInfo);

            return Task.FromResult<DirectoryInfoEx>(directoryInfo);
        }
    }

    /*
    * Command
    */

    public class GetDirectoryInfoMultiTenantCommand : IRequest<DirectoryInfo>
    {
        /// <summary>
        /// Used only when MultiTenant is on; it is ignored otherwise.
        /// </summary>
        public string Username { get; set; }
    }

    /*
    * Handler
    */

    public class GetDirectoryInfoMultiTenantCommandHandler : IRequestHandler<GetDirectoryInfoMultiTenantCommand, DirectoryInfo>
    {
        private readonly ITenantService _tenantService;
        private readonly WebClientConfiguration _webClientConfiguration;
        private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;

        public GetDirectoryInfoMultiTenantCommandHandler(ITenantService tenantService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration, IDirectoryInitParametersFactory directoryInitParametersFactory)
        {
            _tenantService = tenantService;
            _webClientConfiguration = webClientConfiguration.CurrentValue;
            _directoryInitParametersFactory = directoryInitParametersFactory;
        }

        public Task<DirectoryInfo> Handle(GetDirectoryInfoMultiTenantCommand request, CancellationToken cancellationToken)
        {
            var directoryInfo = new DirectoryInfo();

            if (_webClientConfiguration.MultiTenant)
            {
                // The tenant found for this login name is passed to the tenant overload of
                // FillDirectoryInfo, so the result depends on which tenant the user belongs to.
                var tenant = _tenantService.GetTenantForLogin(request.Username);
                directoryInfo.FillDirectoryInfo(tenant, _directoryInitParametersFactory);
            }
            else
            {
                // MultiTenant is already known to be false here, so passing false gives the same
                // call the basic handler makes with its configured flag.
                directoryInfo.FillDirectoryInfo(false, _directoryInitParametersFactory);
            }

            return Task.FromResult<DirectoryInfo>(directoryInfo);
        }
    }
}
