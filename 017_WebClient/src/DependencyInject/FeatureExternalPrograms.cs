/*
 * Registers the proxy, virus-scanner, external-program and cryptography-related services as
 * transient, so each resolution creates a new instance. TryAddTransient keeps any registration
 * already present for an interface, so an earlier registration wins.
 */
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace WebClient.DependencyInject;

internal static class FeatureExternalPrograms
{
    internal static IServiceCollection AddExternalPrograms(this IServiceCollection services)
    {
        services.TryAddTransient<IProxyServerService, ProxyServerService>();
        services.TryAddTransient<IVirusScannerServices, VirusScannerServices>();
        services.TryAddTransient<IExternalProgramsService, ExternalProgramsService>();

        // The key, crypt channel map, crypt engine and certificate store services form a second
        // group, registered the same way.
        services.TryAddTransient<IKeyManagerService, KeyManagerService>();
        services.TryAddTransient<IGlobalCryptChannelMapService, GlobalCryptChannelMapService>();
        services.TryAddTransient<ICryptEngineService, CryptEngineService>();
        services.TryAddTransient<IWinCertStoreService, WinCertStoreService>();
        return services;
    }
}
