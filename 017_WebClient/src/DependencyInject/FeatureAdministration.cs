/*
 * Registers the administration services for the tenant, single-tenant and master areas, plus the
 * single-tenant configuration service, in a dependency injection container. Each extension method
 * adds its services to the collection it is given and returns that same collection, so calls can
 * be chained. The methods share no state and can be called in any order. Almost every service is
 * transient, so each resolution creates a new instance; the master pattern-info client is the
 * exception.
 */
namespace WebClient.DependencyInject {
	using System;
	using MelvoRa.Cymerel;
	using Microsoft.Extensions.DependencyInjection;
	using FeatureTenant = MelvoRa.Msx.Frontend.Webclient.Administration.Tenant;
	using FeatureSingleTenant = MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant;
	using FeatureMaster = MelvoRa.Msx.Frontend.Webclient.Administration.Master;

	internal static class FeatureAdministration {
		internal static IServiceCollection AddAdministrationTenant(this IServiceCollection services) {
			services.AddTransient<FeatureTenant.IGlobalAdminsService, FeatureTenant.GlobalAdminsService>();
			services.AddTransient<FeatureTenant.IServerAdminsService, FeatureTenant.ServerAdminsService>();
			return services;
		}

		/// <summary>
		/// Registers the single-tenant services for the event log level, the information store,
		/// updater status, health checks and uploads.
		/// </summary>
		internal static IServiceCollection AddAdministrationSingleTenant(this IServiceCollection services) {
			services.AddTransient<FeatureSingleTenant.IEventlogLevelService, FeatureSingleTenant.EventlogLevelService>();
			services.AddTransient<FeatureSingleTenant.IInformationStoreService, FeatureSingleTenant.InformationStoreService>();
			services.AddTransient<FeatureSingleTenant.IUpdaterStatusService, FeatureSingleTenant.UpdaterStatusService>();
			services.AddTransient<FeatureSingleTenant.IHealthCheckService, FeatureSingleTenant.HealthCheckService>();
			services.AddTransient<FeatureSingleTenant.IUploadService, FeatureSingleTenant.UploadService>();
			return services;
		}

		/// <summary>
		/// The pattern-info client is registered as a typed HTTP client: the factory supplies the
		/// HttpClient it receives, with this timeout applied to every request it sends.
		/// </summary>
		internal static IServiceCollection AddAdministrationMaster(this IServiceCollection services) {
			services.AddHttpClient<FeatureMaster.IPatternInfoClient, FeatureMaster.PatternInfoClient>(c => {
				// A request that has not finished after 10 seconds is cancelled and surfaces as an
				// exception to the caller.
				c.Timeout = TimeSpan.FromSeconds(10);
			});
			services.AddTransient<FeatureMaster.IDebugLogService, FeatureMaster.DebugLogService>();
			services.AddTransient<FeatureMaster.IUpdateManagerService, FeatureMaster.UpdateManagerService>();
			services.AddTransient<FeatureMaster.ISupportCollectorService, FeatureMaster.SupportCollectorService>();
			services.AddTransient<FeatureMaster.ITestService, FeatureMaster.TestService>();
			return services;
		}

		/// <summary>
		/// Kept apart from AddAdministrationSingleTenant, so a host can add the configuration
		/// service without the other single-tenant services, or the reverse.
		/// </summary>
		internal static IServiceCollection AddAdministrationSingleTenantConfiguration(this IServiceCollection services) {
			services.AddTransient<FeatureSingleTenant.IConfigurationService, FeatureSingleTenant.ConfigurationService>();
			return services;
		}
	}
}
