/*
 * Registers the web client's authentication, authorization, role, directory and session services
 * in the dependency injection container through one extension method on IServiceCollection. Every
 * registration uses TryAdd, so a service type already registered before this call keeps its
 * earlier implementation. Most services are transient; the two option readers and the security
 * context factory are singletons. Two factories pick their implementation at resolve time from the
 * current WebClientConfiguration: the tenant permission filter factory, switched by MultiTenant,
 * and the session persistence, switched by MultiTenant and wrapped when ReadOnly is set.
 */
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Authentication.PermissionFilters;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using MelvoRa.Msx.Frontend.Webclient.Update;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;

using WebClient.Configuration;

namespace WebClient.DependencyInject
{
    internal static class FeatureAuthenticationExtensions
    {
        /// <summary>
        /// Returns the same collection so calls can be chained; because of TryAdd, calling it a
        /// second time adds nothing.
        /// </summary>
        internal static IServiceCollection AddAuthenticationServices(this IServiceCollection services)
        {
            services.TryAddTransient<IAccessService, AccessService>();
            services.TryAddTransient<IAccessRightsService, AccessRightsService>();
            services.TryAddTransient<IAuthorizationService, AuthorizationService>();
            services.TryAddTransient<IAuthorization, AuthorizeStatic>();
            services.TryAddTransient<ICurrentUserService, CurrentUserService>();
            services.TryAddTransient<ICurrentTenantService, CurrentTenantService>();
            services.TryAddTransient<IConsentTenantUpdater, ConsentTenantUpdater>();
            services.TryAddTransient<IDirectoryInfoFillerService, DirectoryInfoFillerService>();
            services.TryAddTransient<IDirectoryInfoService, DirectoryInfoService>();
            services.TryAddTransient<IJwtAuthorizationService, JwtAuthorizationService>();
            services.TryAddSingleton<IMigrateTntFromXmlToSqlOptionReader, LegacyMigrateTntFromXmlToSqlOptionReader>();
            services.TryAddTransient<IPermissionsService, PermissionsService>();
            services.TryAddTransient<IRegistration, RegisterByClient>();
            services.TryAddSingleton<IResetSecurityContextOptionReader, LegacyResetSecurityContextOptionReader>();
            services.TryAddTransient<IRoleDefinition, RoleDefinitionSecurityContext>();
            services.TryAddTransient<IRolesManager, RolesManager>();
            services.TryAddTransient<IRolesManagerInternal, RolesManagerInternal>();
            services.TryAddSingleton<ISecurityContextFactory, SecurityContextFactory>();
            services.TryAddTransient<ISecurityContextManager, SecurityContextManager>();

            // Reads CurrentValue on every resolution, so a change to MultiTenant in the monitored
            // configuration affects instances created afterwards. Both factories receive the
            // provider and the monitor itself rather than a snapshot of the values.
            services.TryAddTransient<ITenantPermissionFilterFactory>(sp =>
            {
                var optionsWebClient = sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>();

                if (optionsWebClient.CurrentValue.MultiTenant)
                {
                    return new MultiTenantPermissionFilterFactory(sp, optionsWebClient);
                }

                return new SingleTenantPermissionFilterFactory(sp, optionsWebClient);
            });

            services.TryAddTransient<IUserManager, UserManager>();

            // Sessions are kept in the web client database (multi-tenant: in the tenant's database for
            // tenant users); a read-only web client only reads them.
            services.TryAddTransient<MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence.IUserPersistance>(sp =>
            {
                // The single-tenant persistence gets the web client database connection string and
                // ExpirationTime at once. The multi-tenant one gets a Lazy instead, so
                // IDatabaseConfiguration is resolved only when first needed.
                var configuration = sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>().CurrentValue;
                var logger = sp.GetRequiredService<Microsoft.Extensions.Logging.ILoggerFactory>().CreateLogger("UserPersistance");
                // The same encryptor and the logger created under the "UserPersistance" category
                // go to either implementation.
                var encryptor = sp.GetRequiredService<ISessionDataEncyptor>();
                MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence.IUserPersistance persistance = configuration.MultiTenant
                    ? new MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence.UserPersistDatabaseGeminiMT(logger, encryptor, "Sessions", new System.Lazy<IDatabaseConfiguration>(() => sp.GetRequiredService<IDatabaseConfiguration>()), configuration)
                    : new MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence.UserPersistDatabaseGemini(logger, encryptor, "Sessions", configuration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB, configuration.ExpirationTime);
                // With ReadOnly set, the chosen persistence is passed into UserPersistReadOnly and
                // only that wrapper is returned.
                return configuration.ReadOnly ? new MelvoRa.Msx.Frontend.Webclient.Authentication.Persistence.UserPersistReadOnly(persistance) : persistance;
            });
            services.TryAddTransient<IWindowsAuthorizationService, WindowsAuthorizationService>();

            return services;
        }
    }
}
