/*
 * Builds database transactions for four entity schema families, choosing the family from the
 * entity's base type and, for TC entities, the database from the kind of token the current user
 * holds. Per-request services such as the current user, tenant, request cache and loggers are
 * resolved from the service provider on each call, while the web client configuration is read once
 * at construction. Tenant-scoped transactions wrap an EntityProcessorDatabaseConfig built from
 * ConfigData and a ConfigCacheKey, and a suffix keeps the schemas of one tenant apart. The TNT
 * transaction first probes SQL tables and falls back to XML-backed config data. Readonly variants
 * build a transaction with keepLock false and return its context.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
    /// <summary>
    /// Multitenant factory for transactions. The factory will decide which  transaction to 
    /// create based on the token that the user uses to login to the server.
    /// </summary>
    public class MultiTenantTransactionFactory : ITransactionFactory
    {
        /// <summary>
        /// Holds CurrentValue as read in the constructor, so later configuration changes are not
        /// seen by this instance.
        /// </summary>
        private readonly WebClientConfiguration _configurationWebClient;
        private readonly ILogger<MultiTenantTransactionFactory> _logger;
        /// <summary>
        /// Used to resolve the current user, tenant, request cache and logger services each time a
        /// transaction is created.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;

        public MultiTenantTransactionFactory(
            ILogger<MultiTenantTransactionFactory> logger,
            IOptionsMonitor<WebClientConfiguration> configurationWebClient,
            IServiceProvider serviceProvider)
        {
            _logger = logger;
            _configurationWebClient = configurationWebClient.CurrentValue;
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Checks base types in the fixed order TC, Clerk, TNT, ObjAccess and takes the first
        /// match, and every branch passes keepLock true. A type that matches none of them is
        /// instantiated only to read its ClassName for the error message, which the new()
        /// constraint allows.
        /// </summary>
        public ITransaction CreateTransaction<TGeminiType>(ReferenceResolving referenceResolving) where TGeminiType : SellenorDBEntity, new()
        {
            var geminiType = typeof(TGeminiType);

            if (typeof(TC.SellenorDBEntityTC).IsAssignableFrom(geminiType))
                return CreateTransactionTC(referenceResolving, true);

            if (typeof(Clerk.SellenorDBEntityClerk).IsAssignableFrom(geminiType))
                return CreateTransactionClerk(true);

            if (typeof(TNT.SellenorDBEntityTenant).IsAssignableFrom(geminiType))
                return CreateTransactionTNT(true);

            if (typeof(ObjAccess.SellenorDBEntityObjAccess).IsAssignableFrom(geminiType))
                return CreateTransactionObjAccess(true);

            var unkonwnSchemaName = (new TGeminiType()).ClassName;
            throw new ExceptionServerError("Cannot have transaction for unknown schema " + unkonwnSchemaName);
        }

       
        /// <summary>
        /// The current user's token type picks the TC database. A Tenant token opens the tenant's
        /// own database. A Config token opens the shared config connection keyed by the master
        /// config, and a Server token opens it keyed by the server's config. Any other token type
        /// is rejected.
        /// </summary>
        public ITransaction CreateTransactionTC(ReferenceResolving referenceResolving, bool keepLock)
        {
            var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();
            var tenantService = _serviceProvider.GetRequiredService<ICurrentTenantService>();

            switch (currentUserService.GetCurrentTokenType())
            {
                case ObjAccess.Root.TokenType.Tenant:
                    _logger.LogDebug("Create transaction for ToolConfiguration for tenant.");
                    return CreateTransactionTCForTenant(tenantService.GetTenant(), keepLock);
                case ObjAccess.Root.TokenType.Config:
                    _logger.LogDebug("Create transaction for ToolConfiguration for master config.");
                    return CreateTransactionTcForMasterConfig(tenantService.GetCurrentMasterConfig(), keepLock);
                case ObjAccess.Root.TokenType.Server:
                    _logger.LogDebug("Create transaction for ToolConfiguration for server config.");
                    return CreateTransactionTcForServerConfig(tenantService.GetCurrentServer(), keepLock);
                default:
                    // The expected value handed to the exception is the three accepted token types
                    // OR-ed together.
                    throw new ExceptionBadTokenType(currentUserService.GetCurrentTokenType(),
                        ObjAccess.Root.TokenType.Tenant | ObjAccess.Root.TokenType.Config | ObjAccess.Root.TokenType.Server);
            }
        }

        /// <summary>
        /// Clerk data lives in the tenant's own database but under the "-clk" suffix. That suffix
        /// goes into the display name, the config data and the cache key, which keeps it apart from
        /// the tenant's TC data, stored with an empty suffix and a null cache suffix.
        /// </summary>
        public ITransaction CreateTransactionClerk(bool keepLock)
        {
            _logger.LogDebug("Create transaction for Clerk for tenant.");

            var registrationMethods =new RegistrationMethods()
            {
                GetClassIdManagerProvider = context => new Gemini.Clerk.SellenorDBIdManagerClassID.Provider(context),
                RegisterSchema = Clerk.Root.RegisterSchema
            };

            var tenantService = _serviceProvider.GetRequiredService<ICurrentTenantService>();
            var cacheService = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var configDbLogger = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();

            var tenant = tenantService.GetTenant();

            var configData = ConfigData.ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), CreateDisplayNameForConfigData(tenant, "-clk"), tenant.Identifier, "-clk");
            var configCacheKey = new ConfigCacheKey(tenant.Identifier, "-clk");
            var entityProcessor = new EntityProcessorDatabaseConfig(configDbLogger, configData, true, configCacheKey, registrationMethods, cacheService);

            // The configured ReadOnly setting is passed to every transaction this factory builds,
            // whatever the caller passes as keepLock.
            return new TransactionDBConfigData(keepLock, _configurationWebClient.ReadOnly, entityProcessor);
        }

        /// <summary>
        /// Appends the schema suffix to the tenant's display name. For example, "Sales" with "-oac"
        /// gives "Sales-oac", and the TC path passes an empty suffix, so the name stays "Sales".
        /// </summary>
        private static string CreateDisplayNameForConfigData(TNT.Tenant tenant,string postfix)
        {
            return $"{tenant.DisplayName}{postfix}";
        }

        /// <summary>
        /// Uses the same type dispatch as CreateTransaction. TC and Clerk return a bare context
        /// cast to ReadonlyContext, while TNT and ObjAccess return a ReadonlyContext that also
        /// carries the transaction it came from.
        /// </summary>
        public ReadonlyContext CreateReadOnlyContext<TGeminiType>(ReferenceResolving referenceResolving) where TGeminiType: SellenorDBEntity, new()
        {
            var geminiType = typeof(TGeminiType);

            if (typeof(TC.SellenorDBEntityTC).IsAssignableFrom(geminiType))
                return (ReadonlyContext)CreateReadonlyContextTC(referenceResolving);

            if (typeof(Clerk.SellenorDBEntityClerk).IsAssignableFrom(geminiType))
                return (ReadonlyContext)CreateReadonlyContextClerk();

            if (typeof(TNT.SellenorDBEntityTenant).IsAssignableFrom(geminiType))
                return CreateReadonlyContextTNT();

            if (typeof(ObjAccess.SellenorDBEntityObjAccess).IsAssignableFrom(geminiType))
                return CreateReadonlyContextObjAccess();

            var unkonwnSchemaName = (new TGeminiType()).ClassName;
            throw new ExceptionServerError("Cannot have transaction for unknown schema " + unkonwnSchemaName);
        }

        /// <summary>
        /// The transaction is created with keepLock false and disposed when the using block ends,
        /// and only its Context leaves the method. The master config, server config, tenant and
        /// Clerk variants below follow the same pattern.
        /// </summary>
        public SellenorDBContext CreateReadonlyContextTC(ReferenceResolving referenceResolving)
        {
            using (var tr = (ITransaction)CreateTransactionTC(referenceResolving, false))
            {
               return tr.Context;
            }
        }

        /// <summary>
        /// Same as the TC readonly context, but for an explicitly given master config instead of
        /// the one chosen from the current user's token.
        /// </summary>
        public SellenorDBContext CreateReadonlyContextTCForMasterConfig(TNT.MasterConfig masterConfig)
        {
            using (var tr = CreateTransactionTcForMasterConfig(masterConfig, false))
            {
                return tr.Context;
            }
        }

        public SellenorDBContext CreateReadonlyContextTCForServerConfig(TNT.Server server)
        {
            using (var tr = CreateTransactionTcForServerConfig(server, false))
            {
                return tr.Context;
            }
        }
        /// <summary>
        /// Takes the tenant as an argument instead of reading it from ICurrentTenantService, so a
        /// caller can open another tenant's TC data.
        /// </summary>
        public SellenorDBContext CreateReadonlyContextTCForTenant(TNT.Tenant tenant)
        {
            using (var tr = (ITransaction)CreateTransactionTCForTenant(tenant, false))
            {
                return tr.Context;
            }
        }

        /// <summary>
        /// Unlike the TC and Clerk readonly paths, nothing is disposed here: the transaction is
        /// passed into the ReadonlyContext along with its context.
        /// </summary>
        public ReadonlyContext CreateReadonlyContextTNT()
        {
            var transaction = CreateTransactionTNT(false);
            return new ReadonlyContext<ITransaction>(transaction.Context, transaction);
        }

        public SellenorDBContext CreateReadonlyContextClerk()
        {
            using (var tr = CreateTransactionClerk(false))
            {
                return tr.Context;
            }
        }

        /// <summary>
        ///     Create a TC transaction for the given MSX tenant
        ///     For Multi Tenant it will use the tenant to find the corresponding database credentials and GUID.
        /// </summary>
        /// <param name="tenant">MSX tenant </param>
        /// <param name="keepLock">In a multi transaction scenario the first TC oriented create transaction needs to keep the lock to avoid database errors.</param>
        public ITransaction CreateTransactionTCForTenant(TNT.Tenant tenant,bool keepLock)
        {
            var cacheService = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var configDbLogger = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();

            // Tenant TC data uses the unchanged display name and an empty suffix, and its cache
            // key gets a null suffix, unlike the Clerk and ObjAccess keys.
            var configData = ConfigData.ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(),
                CreateDisplayNameForConfigData(tenant, string.Empty), tenant.Identifier, string.Empty);
            var configCacheKey = new ConfigCacheKey(tenant.Identifier, null);
            var entityProcessor = new EntityProcessorDatabaseConfig(configDbLogger, configData, false, configCacheKey,
                GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), cacheService);

            return new TransactionDBConfigData(keepLock, _configurationWebClient.ReadOnly,
                entityProcessor);
        }


        public  ReadonlyContext CreateReadonlyContextObjAccess()
        {
            var transaction = CreateTransactionObjAccess(false);
            return new ReadonlyContext<ITransaction>(transaction.Context, transaction);
        }

        /// <summary>
        /// Prefere sql if it already holds configuration. Fall back to XML if still used.
        /// If the SQL tables can be read and XML is empty, SQL is used.
        /// If the SQL tables cannot be read, XML is used.
        /// </summary>
        public ITransaction CreateTransactionTNT(bool keepLock)
        {
            var registrationMethods = new RegistrationMethods()
            {
                GetClassIdManagerProvider = ctx => new Gemini.Tenant.SellenorDBIdManagerClassID.Provider(ctx),
                RegisterSchema = TNT.Root.RegisterSchema
            };


            // The SQL transaction and the XML fallback below use the same web client connection
            // string, the same fixed identifier and the same "-tnt" suffix, so both look in one
            // database.
            ITransaction transactionSQL = new TransactionDB(
                "Multitenant (SQL)",
                _configurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB, "4D17CC4A-9E75-4DFE-82E6-9FB284155279", "-tnt",
                registrationMethods, _configurationWebClient.ReadOnly,
                true);

            // Check if SQL tables are available. If not fall back to XML. Log to review migration status
            try
            {
                // The probe reads Context and loads at most one MasterConfig. A
                // SellenorDBException means the SQL tables cannot be used. An empty result means
                // the tables can be read but hold no data yet, and the XML check below then
                // decides.
                var ctx = transactionSQL.Context;
                var selector = new SellenorDBSelector(true) { Limit = 1 };
                ctx.LoadEntities(out SellenorDBCollection<TNT.MasterConfig> result, selector);
                // Returning here skips building the XML transaction at all.
                if (result.Count > 0)
                    return transactionSQL;
            }
            catch (SellenorDBException e)
            {
                _logger.LogWarning(e, "SQL tables for TNT model could not be checked");
                // Set to null after disposal, so the check below treats SQL as unavailable and the
                // final null-conditional Dispose is skipped.
                transactionSQL.Dispose();
                transactionSQL = null;
            }

            var cacheService = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var configDbLogger = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();

            var configData = ConfigData.ConfigData.CreateForTenant(_configurationWebClient.DatabaseConfiguration.DatabaseConnectionStringWebClientDB, "MultiTenant (XML)", "4D17CC4A-9E75-4DFE-82E6-9FB284155279", "-tnt");
            var configCacheKey = new ConfigCacheKey("4D17CC4A-9E75-4DFE-82E6-9FB284155279", "-tnt");
            var entityProcessor = new EntityProcessorDatabaseConfig(configDbLogger, configData, true, configCacheKey, registrationMethods, cacheService);
            var transactionXML = new TransactionDBConfigData(keepLock, _configurationWebClient.ReadOnly, entityProcessor);

            // Traced outcomes: SQL with rows was already returned above. Readable but empty SQL
            // together with empty XML uses SQL for initial creation. Every other case returns XML,
            // including a failed SQL probe even when XML is empty, and empty SQL next to non-empty
            // XML.
            if (transactionXML.IsEmpty() && transactionSQL != null)
            {
                _logger.LogInformation("Using SQL for initial creation of multi tenant configuration.");
                transactionXML.Dispose();
                return transactionSQL;
            }
            _logger.LogWarning("TNT model still in XML. Multi tenant update missing.");
            // Disposes the SQL transaction that is not returned; it is already null when the probe
            // threw.
            transactionSQL?.Dispose();
            return transactionXML;
        }

        /// <summary>
        /// Opens TC data in the config database taken from IDatabaseConfiguration, not in a tenant
        /// database, and keys it by the master config's identifier with no suffix. The master
        /// config is cast to TNT.Config to read its name and identifier.
        /// </summary>
        private Transaction CreateTransactionTcForMasterConfig(TNT.MasterConfig masterConfig, bool keepLock)
        {
            var databaseConfiguration = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();

            var cacheService = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var configDbLogger = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();

            var configData = ConfigData.ConfigData.CreateForTenant(databaseConfiguration.GetDatabaseConnectionStringConfig(),
                ((TNT.Config)masterConfig).DisplayName, ((TNT.Config)masterConfig).Identifier, string.Empty);
            var configCacheKey = new ConfigCacheKey(((TNT.Config)masterConfig).Identifier, null);
            var entityProcessor = new EntityProcessorDatabaseConfig(configDbLogger, configData, false, configCacheKey,
                GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), cacheService);

            return new TransactionDBConfigData(keepLock, _configurationWebClient.ReadOnly,
                entityProcessor);
        }

        /// <summary>
        /// Follows the master config path, but the display name comes from the server itself. The
        /// identifier and the cache key arguments come from the server's Config.
        /// </summary>
        private Transaction CreateTransactionTcForServerConfig(TNT.Server server, bool keepLock)
        {
            var databaseConfiguration = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();

            var cacheService = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var configDbLogger = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();

            var configData = ConfigData.ConfigData.CreateForTenant(databaseConfiguration.GetDatabaseConnectionStringConfig(),
                server.DisplayName, ((TNT.Config)server.Config).Identifier, string.Empty);
            var configCacheKey = new ConfigCacheKey(((TNT.Config)server.Config).Identifier, null);
            var entityProcessor = new EntityProcessorDatabaseConfig(configDbLogger, configData, false, configCacheKey,
                GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), cacheService);

            return new TransactionDBConfigData(keepLock, _configurationWebClient.ReadOnly,
                entityProcessor);
        }

        /// <summary>
        /// ObjAccess data sits in the tenant's database under the "-oac" suffix, the same layout as
        /// Clerk but with its own schema registration and id manager provider.
        /// </summary>
        private Transaction CreateTransactionObjAccess(bool keepLock)
        {
            var registrationMethods = new RegistrationMethods()
            {
                GetClassIdManagerProvider = ctx => new Gemini.ObjectAccess.SellenorDBIdManagerClassID.Provider(ctx),
                RegisterSchema = ObjAccess.Root.RegisterSchema
            };


            var tenantService = _serviceProvider.GetRequiredService<ICurrentTenantService>();
        
            var cacheService = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            var configDbLogger = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();

            var tenant = tenantService.GetTenant();

            var configData = ConfigData.ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), CreateDisplayNameForConfigData(tenant,"-oac"), tenant.Identifier,"-oac");
            var configCacheKey = new ConfigCacheKey(tenant.Identifier,"-oac");
            var entityProcessor = new EntityProcessorDatabaseConfig(configDbLogger, configData,true, configCacheKey, registrationMethods, cacheService);

            return new TransactionDBConfigData (keepLock, _configurationWebClient.ReadOnly, entityProcessor);
        }

    }
}
