/*
 * Registers the clerk module's services as transient: images, absences, policies, delegations, and
 * notification templates and previews. Each uses TryAdd, so an earlier registration of the same
 * type wins. The absence-per-user calculator is built by a factory that checks MultiTenant in the
 * current WebClientConfiguration on each resolution.
 */
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule;
using MelvoRa.Msx.Frontend.Webclient.ClerkModule.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Tenants;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

namespace WebClient.DependencyInject
{
    internal static class FeatureClerkExtensions
    {
        internal static IServiceCollection AddClerk(this IServiceCollection services)
        {
            services.TryAddTransient<IClerkImagesService, ClerkImagesService>();
            services.TryAddTransient<IClerkAbsenceService, ClerkAbsenceService>();
            services.TryAddTransient<IClerkPolicyService, ClerkPolicyService>();
            services.TryAddTransient<IClerkDelegationsService, ClerkDelegationsService>();
            services.TryAddTransient<ISenderNotificationTemplatesService, SenderNotificationTemplatesService>();
            services.TryAddTransient<IDeputyNotificationTplService, DeputyNotificationTplService>();
            services.TryAddTransient<ISenderNotificationPreviewService, SenderNotificationPreviewService>();
            // Registered by its concrete type, so consumers request
            // NotificationRecipientProgressLoggerFactory directly rather than through an
            // interface.
            services.TryAddTransient<NotificationRecipientProgressLoggerFactory>();
            
            services.TryAddTransient<IAbsencePerUserCalculator>(sp =>
            {
                var currentUserService = sp.GetRequiredService<ICurrentUserService>();
                var optionsWebclient = sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>();

                if (optionsWebclient.CurrentValue.MultiTenant)
                {
                    // ITenantReaderService is resolved only in this branch, so a single-tenant
                    // setup does not need it registered.
                    var tenantReader = sp.GetRequiredService<ITenantReaderService>();
                    return new MultiTenantAbsencePerUserCalculator(currentUserService, tenantReader);
                }

                // The single-tenant calculator gets the options monitor in place of a tenant
                // reader.
                return new SingleTenantAbsencePerUserCalculator(currentUserService, optionsWebclient);
            });
            
            return services;
        }
    }
}
