/*
 * Registers ImpersonationService as scoped, one instance per scope. AddScoped always appends, so
 * calling this twice adds a second registration.
 */
using Microsoft.Extensions.DependencyInjection;
using MelvoRa.Msx.Frontend.Webclient.Authentication.Impersonation;

namespace WebClient.DependencyInject;

public static class FeatureImpersonationExtensions
{
    public static IServiceCollection AddImpersonationServices(this IServiceCollection services)
    {
        services.AddScoped<IImpersonationService, ImpersonationService>();
        return services;
    }
}
