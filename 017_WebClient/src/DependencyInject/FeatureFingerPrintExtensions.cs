/*
 * Registers the fingerprint and fingerprint category services as transient. TryAddTransient leaves
 * any earlier registration for either interface in place, so that registration is kept.
 */
using MelvoRa.Msx.Frontend.Webclient.Fingerprints;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace WebClient.DependencyInject;

internal static class FeatureFingerPrintExtensions
{
    internal static IServiceCollection AddFingerPrint(this IServiceCollection services)
    {
        services.TryAddTransient<IFingerPrintService, FingerPrintService>();
        services.TryAddTransient<IFingerPrintCategoryService, FingerPrintCategoryService>();
        return services;
    }
}
