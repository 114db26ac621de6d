/*
 * Registers the start-up update and the structural update as singletons, so each is created once
 * per container.
 */
using MelvoRa.Msx.ConfigUpdate.WebClient;
using MelvoRa.Msx.Frontend.Webclient.Update;
using Microsoft.Extensions.DependencyInjection;

namespace WebClient.DependencyInject
{
    internal static class FeatureUpdateExtensions
    {
        public static void AddUpdateOnStart(this IServiceCollection services)
        {
            // UpdateOnStart_24_1 is the class bound to IUpdateOnStart.
            services.AddSingleton<IUpdateOnStart, UpdateOnStart_24_1>();
            services.AddSingleton<IUpdateStructural, UpdateStructural>();
        }
    }
}
