/*
 * Registers the quarantine location services with the dependency injection container, and picks
 * their concrete implementations from WebClientConfiguration each time one is resolved. The user,
 * review and admin quarantine services are built by factory lambdas. Each lambda stacks a
 * quarantine database in layers: a raw store (an item table when UseDataCollector is set,
 * otherwise a view), then a preprocessing layer given the current user and the permissions
 * service, then a read-only wrapper when ReadOnly is set. The allowed-locations resolver is chosen
 * the same way, from MultiTenant and a remoting role flag. Every registration after AddMemoryCache
 * uses a TryAdd method, so a registration made earlier for the same service type is kept and this
 * one is skipped.
 */
using MelvoRa.Msx.Frontend.Webclient.AccessRights;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.ActionProcessors;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.AllowedLocationResolvers;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Persistence;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors;
using MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using TC;
using WebClient.Quarantines;

namespace WebClient.DependencyInject
{
    /// <summary>
    /// Holds only the AddLocations extension and its private helpers; none of them keeps state
    /// between calls.
    /// </summary>
    internal static class FeatureLocationsExtensions
    {
        /// <summary>
        /// Returns the same collection so calls can be chained. The factories resolve their
        /// dependencies only when a service is requested, so the types they ask for (configuration,
        /// current user, transactions, changelog and others) must be registered somewhere by then,
        /// or GetRequiredService throws.
        /// </summary>
        internal static IServiceCollection AddLocations(this IServiceCollection services)
        {
            // Makes the framework IMemoryCache available to any registered type that depends on
            // it.
            services.AddMemoryCache();
            // Singleton: one tenant id generator is shared by every request for the lifetime of
            // the container.
            services.TryAddSingleton<ITenantIdGenerator, DefaultTenantIdGenerator>();

            // Transient: each resolution of these three gets a new instance.
            services.TryAddTransient<ILocationCache, MemoryLocationCache>();
            services.TryAddTransient<IActionProcessorsFactory, ActionProcessorsFactory>();
            services.TryAddTransient<IUserlistProcessorsFactory, UserlistProcessorsFactory>();

            // These three helpers register factory lambdas rather than types, because the concrete
            // database stack depends on configuration values read at resolution time.
            AddAdminQuarantineService(services);
            AddUserQuarantineService(services);
            AddReviewQuarantineService(services);

            services.TryAddTransient<ILocationBaseService, LocationBaseService>();
            // Registered as the concrete type with scoped lifetime, so consumers must ask for
            // LocationValidatorFactory itself, and all of them within one scope share an instance.
            services.TryAddScoped<LocationValidatorFactory>();
            AddAllowedLocationsResolver(services);
            services.TryAddTransient<IQuarantineMonitorManager, QuarantineMonitorManager>();
            services.TryAddTransient<IResponseStatusHelper, LegacyResponseStatusHelper>();
            // Unlike the transient ILocationCache above, this cache is a singleton, so its
            // contents are shared across all scopes and requests.
            services.TryAddSingleton<IDisallowedSenderCache, InMemoryDisallowedSenderCache>();

            return services;
        }

        /// <summary>
        /// Chooses the resolver at each resolution. For example, MultiTenant=true gives
        /// TenantAllowedLocationsResolver. MultiTenant=false with
        /// CheckQuarantineAccessViaRemoting=true gives RemotingAllowedLocationsResolver.
        /// MultiTenant=false with the flag false gives SecurityContextAllowedLocationsResolver.
        /// </summary>
        private static void AddAllowedLocationsResolver(IServiceCollection services)
        {
            services.TryAddTransient<IAllowedLocationsResolver>(sp =>
            {
                // Read through CurrentValue on each resolution, so a configuration reload changes
                // which resolver later resolutions get.
                var wconfig = sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>().CurrentValue;
                // This local shadows the method's services parameter inside the lambda; here it
                // holds the access checker, not the service collection.
                var services = sp.GetRequiredService<IControllerServicesAccessChecker>();

                if (wconfig.MultiTenant)
                {
                    // The tenant path needs a transaction factory and neither the remoting client
                    // nor the remoting configuration.
                    var transaction = sp.GetRequiredService<ITransactionFactory>();
                    return new TenantAllowedLocationsResolver(sp.GetRequiredService<ILogger<TenantAllowedLocationsResolver>>(), services,
                        transaction);
                }
                else
                {
                    // The options monitor itself is passed on, not a snapshot of its value, so the
                    // resolver can read the remoting settings as they stand when it uses them.
                    var rconfig = sp.GetRequiredService<IOptionsMonitor<RemotingConfiguration>>();
                    var remoting = sp.GetRequiredService<IRemotingClientFactory>();
                    // Both non-tenant resolvers get the same constructor arguments; only the class
                    // differs.
                    if (wconfig.RoleConfiguration.CheckQuarantineAccessViaRemoting)
                    {
                        return new RemotingAllowedLocationsResolver(sp.GetRequiredService<ILogger<RemotingAllowedLocationsResolver>>(), services, remoting,
                            rconfig);
                    }
                    else
                    {
                        return new SecurityContextAllowedLocationsResolver(sp.GetRequiredService<ILogger<SecurityContextAllowedLocationsResolver>>(), services, remoting,
                            rconfig);
                    }
                }
            });
        }

        /// <summary>
        /// The factory resolves every dependency first, then builds the database stack and the
        /// service. The changelog and access services are passed in here but not to the review
        /// service.
        /// </summary>
        private static void AddUserQuarantineService(IServiceCollection services)
        {
            services.TryAddTransient<IUserQuarantineService>(sp =>
            {
                var configurationWebClient = sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>();

                var databaseConfiguration = sp.GetRequiredService<IDatabaseConfiguration>();
                var currentUserService = sp.GetRequiredService<ICurrentUserService>();
                var actionProcessorsFactory = sp.GetRequiredService<IActionProcessorsFactory>();
                var transactionFactory = sp.GetRequiredService<ITransactionFactory>();
                var changeLogService = sp.GetRequiredService<IChangeLogService>();
                var logger = sp.GetRequiredService<ILogger<UserQuarantineService>>();
                var permissionService = sp.GetRequiredService<IPermissionsService>();
                var checker = sp.GetRequiredService<IControllerServicesAccessChecker>();
                var accessService = sp.GetRequiredService<IAccessService>();
                var userIdentifierFactory = sp.GetRequiredService<IUserIdentifierFactory>();
                var responseStatusHelper = sp.GetRequiredService<IResponseStatusHelper>();
                var securityContextManager = sp.GetRequiredService<ISecurityContextManager>();
                // One snapshot of the configuration is taken and captured by both local functions,
                // so every layer decision within a single resolution uses the same values.
                var currentConfig = configurationWebClient.CurrentValue;

                IQuarantineDatabase<QuarantineItem> database = CreateDatabaseUserQuarantineService();
                // The semantic-detections database exists only when UseDataCollector is set;
                // otherwise the service receives null in its place.
                IQuarantineDatabase<QuarantineItem>? databaseSemanticDetections = currentConfig.UseDataCollector ? CreateDatabaseSemanticDetectionsUserQuarantineService() : null;
                return new UserQuarantineService(logger, currentUserService, actionProcessorsFactory,
                    database, changeLogService, configurationWebClient, databaseSemanticDetections, checker, accessService,
                    userIdentifierFactory, responseStatusHelper, securityContextManager);

                // A local function declared after the return statement; C# allows it to be called
                // anywhere in the enclosing lambda, and it captures sp, the configuration snapshot
                // and the resolved dependencies.
                IQuarantineDatabase<QuarantineItem> CreateDatabaseUserQuarantineService()
                {
                    IQuarantineDatabaseInternal<QuarantineItem> databaseInternal;
                    // Both the item and the view store use the user connection string and the
                    // "USER" label; only the generic row type and the store class depend on
                    // UseDataCollector.
                    var connection = databaseConfiguration.GetDatabaseConnectionStringUser();
                    if (currentConfig.UseDataCollector)
                    {
                        databaseInternal = new DatabaseQuarantineItem<QuarantineItemUser>(sp.GetRequiredService<ILogger<DatabaseQuarantineItem<QuarantineItemUser>>>(),
                            "USER", connection, transactionFactory, currentUserService, configurationWebClient);
                    }
                    else
                    {
                        databaseInternal = new DatabaseQuarantineView<QuarantineViewUser>(sp.GetRequiredService<ILogger<DatabaseQuarantineView<QuarantineViewUser>>>(),
                            "USER", connection, transactionFactory, currentUserService, configurationWebClient);
                    }

                    // The preprocessing layer wraps the raw store with the current user and
                    // permission service. The order is raw store, then preprocessing, then the
                    // optional read-only wrapper.
                    IQuarantineDatabase<QuarantineItem> database = new QuarantineDatabasePreproc<QuarantineItem>(sp.GetRequiredService<ILogger<QuarantineDatabasePreproc<QuarantineItem>>>(), currentUserService, permissionService, databaseInternal);
                    // The read-only wrapper is applied last, so it is the outermost layer the
                    // service talks to.
                    if (currentConfig.ReadOnly)
                    {
                        IQuarantineDatabase<QuarantineItem> databaseNew = new QuarantineDatabaseReadOnly<QuarantineItem>(database);
                        return databaseNew;
                    }

                    return database;
                }

                // Called only when UseDataCollector is true. It always builds an item-based store,
                // typed as QuarantineItemAdmin but with the "USER" label and the user connection
                // string, then layers it the same way as the main user database.
                IQuarantineDatabase<QuarantineItem> CreateDatabaseSemanticDetectionsUserQuarantineService()
                {
                    IQuarantineDatabaseInternal<QuarantineItem> databaseInternal =
                        new DatabaseQuarantineItem<QuarantineItemAdmin>(sp.GetRequiredService<ILogger<DatabaseQuarantineItem<QuarantineItemAdmin>>>(),
                            "USER", databaseConfiguration.GetDatabaseConnectionStringUser(), transactionFactory, currentUserService, configurationWebClient);

                    IQuarantineDatabase<QuarantineItem> database = new QuarantineDatabasePreproc<QuarantineItem>(sp.GetRequiredService<ILogger<QuarantineDatabasePreproc<QuarantineItem>>>(), currentUserService, permissionService, databaseInternal);
                    if (currentConfig.ReadOnly)
                    {
                        IQuarantineDatabase<QuarantineItem> databaseNew = new QuarantineDatabaseReadOnly<QuarantineItem>(database);
                        return databaseNew;
                    }

                    return database;
                }
            });
        }

        /// <summary>
        /// The review service gets a single database with no semantic-detections store. It also
        /// receives the transaction factory and the singleton disallowed-sender cache, but not the
        /// changelog or access service.
        /// </summary>
        private static void AddReviewQuarantineService(IServiceCollection services)
        {
            services.TryAddTransient<IReviewQuarantineService>(sp =>
            {
                var configurationWebClient = sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>();
                var databaseConfiguration = sp.GetRequiredService<IDatabaseConfiguration>();
                var currentUserService = sp.GetRequiredService<ICurrentUserService>();
                var actionProcessorsFactory = sp.GetRequiredService<IActionProcessorsFactory>();
                var transactionFactory = sp.GetRequiredService<ITransactionFactory>();
                var logger = sp.GetRequiredService<ILogger<ReviewQuarantineService>>();
                var permissionService = sp.GetRequiredService<IPermissionsService>();
                var checker = sp.GetRequiredService<IControllerServicesAccessChecker>();
                var userIdentifierFactory = sp.GetRequiredService<IUserIdentifierFactory>();
                var responseStatusHelper = sp.GetRequiredService<IResponseStatusHelper>();
                var securityContextManager = sp.GetRequiredService<ISecurityContextManager>();
                var disallowedSenderCache = sp.GetRequiredService<IDisallowedSenderCache>();

                var currentConfig = configurationWebClient.CurrentValue;

                IQuarantineDatabaseInternal<QuarantineItem> databaseInternal;
                // Uses the reviewer connection string and the "REVIEWER" label for both store
                // kinds.
                var connection = databaseConfiguration.GetDatabaseConnectionStringReviewer();
                if (currentConfig.UseDataCollector)
                {
                    databaseInternal = new DatabaseQuarantineItem<QuarantineItemReview>(
                        sp.GetRequiredService<ILogger<DatabaseQuarantineItem<QuarantineItemReview>>>(), "REVIEWER",
                        connection, transactionFactory, currentUserService, configurationWebClient);
                }
                else
                {
                    databaseInternal = new DatabaseQuarantineView<QuarantineViewReview>(
                        sp.GetRequiredService<ILogger<DatabaseQuarantineView<QuarantineViewReview>>>(), "REVIEWER",
                        connection, transactionFactory, currentUserService, configurationWebClient);
                }

                IQuarantineDatabase<QuarantineItem> databaseInternal2 = new QuarantineDatabasePreproc<QuarantineItem>(sp.GetRequiredService<ILogger<QuarantineDatabasePreproc<QuarantineItem>>>(), currentUserService, permissionService,
                    databaseInternal);
                // Same layering as the user database, written as a conditional: ReadOnly=false
                // returns the preprocessing layer directly; ReadOnly=true wraps it in
                // QuarantineDatabaseReadOnly.
                IQuarantineDatabase<QuarantineItem> database = !currentConfig.ReadOnly ? databaseInternal2 : new QuarantineDatabaseReadOnly<QuarantineItem>(databaseInternal2);
                return new ReviewQuarantineService(logger, currentUserService, actionProcessorsFactory, database, transactionFactory,
                    configurationWebClient, checker, userIdentifierFactory, responseStatusHelper, securityContextManager, disallowedSenderCache);
            });
        }

        /// <summary>
        /// The admin service also receives controller services typed to the two ToolServer types
        /// and the remoting client factory, in addition to the dependencies the user service gets.
        /// </summary>
        private static void AddAdminQuarantineService(IServiceCollection services)
        {
            services.TryAddTransient<IAdminQuarantineService>(sp =>
            {
                var configurationWebClient = sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>();
                var databaseConfiguration = sp.GetRequiredService<IDatabaseConfiguration>();
                var currentUserService = sp.GetRequiredService<ICurrentUserService>();
                var actionProcessorsFactory = sp.GetRequiredService<IActionProcessorsFactory>();
                var databaseControllerServices = sp.GetRequiredService<IControllerServices<OBDALIA.Poco.ToolServer4Statistics, TC.ToolServer>>();
                var transactionFactory = sp.GetRequiredService<ITransactionFactory>();
                var remotingClientFactory = sp.GetRequiredService<IRemotingClientFactory>();
                var changeLogService = sp.GetRequiredService<IChangeLogService>();
                var logger = sp.GetRequiredService<ILogger<AdminQuarantineService>>();
                var permissionService = sp.GetRequiredService<IPermissionsService>();
                var checker = sp.GetRequiredService<IControllerServicesAccessChecker>();
                var accessService = sp.GetRequiredService<IAccessService>();
                var userIdentifierFactory = sp.GetRequiredService<IUserIdentifierFactory>();
                var responseStatusHelper = sp.GetRequiredService<IResponseStatusHelper>();
                var securityContextManager = sp.GetRequiredService<ISecurityContextManager>();
                var currentConfig = configurationWebClient.CurrentValue;

                // As with the user service, the semantic-detections database is built only when
                // UseDataCollector is set, and null is passed otherwise.
                IQuarantineDatabase<QuarantineItem> database = CreateDatabaseAdminQuarantineService();
                IQuarantineDatabase<QuarantineItem>? databaseSemanticDetections = currentConfig.UseDataCollector ? CreateDatabaseSemanticDetectionsAdminQuarantineService() : null;
                return new AdminQuarantineService(logger, currentUserService, actionProcessorsFactory,
                    databaseControllerServices, database, databaseSemanticDetections, remotingClientFactory, changeLogService, configurationWebClient, checker, accessService, userIdentifierFactory,
                    responseStatusHelper, securityContextManager);

                // Differs from the user stack in one case. With UseDataCollector=false and
                // MultiTenant=true, the view store is used without the preprocessing layer, so
                // only the read-only wrapper can be added over it. The other three combinations of
                // the two flags all include preprocessing.
                IQuarantineDatabase<QuarantineItem> CreateDatabaseAdminQuarantineService()
                {
                    IQuarantineDatabase<QuarantineItem> database;

                    IQuarantineDatabaseInternal<QuarantineItem> databaseInternal;
                    // Admin stores use the admin connection string and the "ADMIN" label.
                    var connection = databaseConfiguration.GetDatabaseConnectionStringAdmin();
                    if (currentConfig.UseDataCollector)
                    {
                        databaseInternal = new DatabaseQuarantineItem<QuarantineItemAdmin>(sp.GetRequiredService<ILogger<DatabaseQuarantineItem<QuarantineItemAdmin>>>(), "ADMIN",
                            connection, transactionFactory, currentUserService, configurationWebClient);

                        database = new QuarantineDatabasePreproc<QuarantineItem>(sp.GetRequiredService<ILogger<QuarantineDatabasePreproc<QuarantineItem>>>(), currentUserService,
                            permissionService, databaseInternal);
                    }
                    else
                    {
                        var databaseInternal2 = new DatabaseQuarantineView<QuarantineViewAdmin>(sp.GetRequiredService<ILogger<DatabaseQuarantineView<QuarantineViewAdmin>>>(), "ADMIN",
                            connection,
                            transactionFactory, currentUserService, configurationWebClient);
                        // Only the view-based path checks MultiTenant; the item-based path above
                        // always adds preprocessing.
                        if (currentConfig.MultiTenant)
                        {
                            database = databaseInternal2;
                        }
                        else
                        {
                            database = new QuarantineDatabasePreproc<QuarantineItem>(sp.GetRequiredService<ILogger<QuarantineDatabasePreproc<QuarantineItem>>>(), currentUserService,
                                permissionService, databaseInternal2);
                        }
                    }

                    // The read-only wrapper applies to whichever stack the branches produced,
                    // including the unwrapped multi-tenant view.
                    if (currentConfig.ReadOnly)
                    {
                        IQuarantineDatabase<QuarantineItem> databaseNew = new QuarantineDatabaseReadOnly<QuarantineItem>(database);
                        return databaseNew;
                    }

                    return database;
                }

                // Called only when UseDataCollector is true. It builds an item store typed as
                // QuarantineItemUser with the "ADMIN" label and the user connection string (not
                // the admin one), then always adds preprocessing.
                IQuarantineDatabase<QuarantineItem> CreateDatabaseSemanticDetectionsAdminQuarantineService()
                {
                    IQuarantineDatabaseInternal<QuarantineItem> databaseInternal =
                        new DatabaseQuarantineItem<QuarantineItemUser>(sp.GetRequiredService<ILogger<DatabaseQuarantineItem<QuarantineItemUser>>>(),
                            "ADMIN", databaseConfiguration.GetDatabaseConnectionStringUser(), transactionFactory, currentUserService, configurationWebClient);

                    IQuarantineDatabase<QuarantineItem> database = new QuarantineDatabasePreproc<QuarantineItem>(sp.GetRequiredService<ILogger<QuarantineDatabasePreproc<QuarantineItem>>>(), currentUserService,
                        permissionService, databaseInternal);
                    // Same outermost read-only step as every other database built in this file.
                    if (currentConfig.ReadOnly)
                    {
                        IQuarantineDatabase<QuarantineItem> databaseNew = new QuarantineDatabaseReadOnly<QuarantineItem>(database);
                        return databaseNew;
                    }

                    return database;
                }
            });
        }
    }
}
