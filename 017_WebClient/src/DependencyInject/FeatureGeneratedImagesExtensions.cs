/*
 * Registers the generated images service as transient. TryAddTransient skips the registration if
 * the interface is already registered, so an existing mapping is kept.
 */
using MelvoRa.Msx.Frontend.Webclient.GeneratedImages;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace WebClient.DependencyInject;

public static class FeatureGeneratedImagesExtensions
{
    internal static IServiceCollection AddGeneratedImages(this IServiceCollection services)
    {
        services.TryAddTransient<IGeneratedImagesService, GeneratedImagesService>();
        return services;
    }
}
