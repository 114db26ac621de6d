/*
 * Registers the support collector and its helpers in the container. Its output folder and the file
 * provider's paths are read from the web configuration at resolve time. The database configuration
 * factory and license strings service must be registered elsewhere.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System.IO;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Licensing;
using MelvoRa.Msx.Frontend.Webclient.SupportCollector;

namespace WebClient.DependencyInject
{
    internal static class FeatureSupportCollectorExtensions
    {
        internal static IServiceCollection AddSupportCollector(this IServiceCollection services)
        {
            // A factory is used because FileProvider takes the install path, data path and dynamic
            // config rather than container-resolved services.
            services.TryAddTransient(_ => new FileProvider(Configuration.WebConfigHelper.GetInstallPath(), Configuration.WebConfigHelper.GetDataPath(), Configuration.WebConfigHelper.GetDataDynamicConfig()));
            services.TryAddTransient<GuidExtractor>();
            services.TryAddTransient<PostfixExtractor>();
            services.TryAddTransient<ISupportCollectorService>(sp =>
            {
                var topDataPath = Configuration.WebConfigHelper.GetDataPath();

                var config = new SupportCollectorServiceConfiguration();
                // Output goes to a "SupportCollector" subfolder of the data path.
                config.BaseOutputPath = Path.Combine(topDataPath, "SupportCollector");

                // GetRequiredService throws if any dependency is unregistered, so a gap surfaces
                // when the service is first resolved.
                return new SupportCollectorService(config, sp.GetRequiredService<IDatabaseConfigurationFactory>(), sp.GetRequiredService<GuidExtractor>(), sp.GetRequiredService<FileProvider>(), sp.GetRequiredService<ILicenseStringsService>(), sp.GetRequiredService<PostfixExtractor>());
            });

            return services;
        }
    }
}
