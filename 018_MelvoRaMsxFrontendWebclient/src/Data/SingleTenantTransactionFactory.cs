/*
 * Builds transactions and read-only contexts for the TC, Clerk, TNT and ObjAccess entity schema
 * families of a single-tenant web client. The generic entry points pick a family by testing which
 * base entity class the requested type derives from, then delegate to a per-family factory method.
 * Each database-backed factory resolves a logger, the request cache and connection settings from
 * the service provider. It builds a ConfigData and a matching ConfigCacheKey, wraps them in an
 * EntityProcessorDatabaseConfig and returns a TransactionDBConfigData. The TC family can instead
 * run over a remoting client when config data is not taken from the database. The read-only
 * helpers call the same factories with keepLock set to false.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Clerk;
using MelvoRa.Gemini.ObjectAccess;
using MelvoRa.Gemini.Tenant;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.ConfigData;
using TNT;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Caching;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Logging;
using MelvoRa.Msx.Frontend.Webclient.Processing;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using TenantConfig = TNT.Config;

namespace MelvoRa.Msx.Frontend.Webclient.Data
{
   public class SingleTenantTransactionFactory : ITransactionFactory
   {
      /// <summary>
      /// Identifier shared by the TC database path, Clerk and ObjAccess; their different name
      /// suffixes keep their config data and cache keys apart.
      /// </summary>
      private const string ConfigDataIdentifier = "9A046980-2291-4A9A-A17F-CA5AF075FBDA";
      /// <summary>
      /// Identifier used only by the TNT family, paired with the "-tnt" suffix.
      /// </summary>
      private const string TenantConfigDataIdentifier = "4D17CC4A-9E75-4DFE-82E6-9FB284155279";

      private readonly ILogger<SingleTenantTransactionFactory> _logger;
      private readonly WebClientConfiguration _webClientConfiguration;
      private readonly IServiceProvider _serviceProvider;

      public SingleTenantTransactionFactory(ILogger<SingleTenantTransactionFactory> logger, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, IServiceProvider serviceProvider)
      {
         _logger = logger;
         // CurrentValue is read once here, so later changes to the monitored options are not seen
         // by this instance.
         _webClientConfiguration = webClientConfiguration.CurrentValue;
         _serviceProvider = serviceProvider;
      }

      #region ************** public methods   ********************************

      /// <inheritdoc />
      public ITransaction CreateTransaction<TGeminiType>(ReferenceResolving referenceResolving) where TGeminiType : SellenorDBEntity, new()
      {
         var geminiType = typeof(TGeminiType);

         // The checks run in order and the first base class that matches wins; every family
         // created from this public entry point passes keepLock as true.
         if (typeof(TC.SellenorDBEntityTC).IsAssignableFrom(geminiType))
            return   CreateTransactionTC(referenceResolving, true);
         if (typeof(Clerk.SellenorDBEntityClerk).IsAssignableFrom(geminiType))
            return   CreateTransactionClerk(true);
         if (typeof(TNT.SellenorDBEntityTenant).IsAssignableFrom(geminiType))
            return   CreateTransactionTNT(true);
         if (typeof(ObjAccess.SellenorDBEntityObjAccess).IsAssignableFrom(geminiType))
            return   CreateTransactionObjAccess(true);

         // The new() constraint guarantees a parameterless constructor, so an instance can be
         // created just to read its ClassName for the error message.
         var clazzName = ((SellenorDBEntity) Activator.CreateInstance<TGeminiType>()).ClassName;

         throw new ExceptionServerError("Cannot have transaction for unknown schema " + clazzName);
      }

      /// <inheritdoc />
      public ITransaction CreateTransactionTC(ReferenceResolving referenceResolving, bool keepLock)
      {
         var currentUserService = _serviceProvider.GetRequiredService<ICurrentUserService>();

         ITransaction retVal;
         // Chooses between reading TC config data straight from a database and fetching it through
         // the remoting bridge head.
         if (_webClientConfiguration.UseConfigDataFromDatabase)
         {
            var dbConnectionForDbConfigData = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringConfig;
            // The null-conditional makes a missing config entry behave like an empty or whitespace
            // connection string, so both fall back to the web client database connection.
            if (string.IsNullOrWhiteSpace(dbConnectionForDbConfigData?.ConnectionString))
               dbConnectionForDbConfigData = _webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB;         //--  Do not use DatabaseConnectionString, because this is used as database connection for an existing ConfigData only.

            var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
            _logger.LogDebug("Create transaction for DBDirect.");
            var loggerForDBDirectProcessing = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();
            // An empty name postfix here pairs with a null suffix on the cache key, as in the
            // other TC variants, while Clerk, TNT and ObjAccess use matching non-empty suffixes.
            var configData = ConfigData.ConfigData.CreateForTenant(dbConnectionForDbConfigData, "ConfigData", ConfigDataIdentifier, string.Empty);
            var configCacheKey = new ConfigCacheKey(ConfigDataIdentifier, null);
            var entityProcessor = new EntityProcessorDatabaseConfig(loggerForDBDirectProcessing, configData, false, configCacheKey, GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), currentRequestCache);
            retVal = new TransactionDBConfigData(keepLock, _webClientConfiguration.ReadOnly, entityProcessor);
         }
         else
         {
            _logger.LogDebug("Create transaction for remoting.");
            var remotingClientFactory = _serviceProvider.GetRequiredService<IRemotingClientFactory>();
            // Requests without a signed-in user are sent under the literal name "[Anonymous]".
            var authenticatedUsername = currentUserService.HasCurrentUser() ? currentUserService.GetCurrentUser().Username : "[Anonymous]";

            var remotingClient = remotingClientFactory.CreateRemotingClient(_webClientConfiguration.RemotingConfiguration.BridgeHead, authenticatedUsername, true);
            // Raises the client timeout to at least 180 seconds, so 60 becomes 180 while 300 is
            // left unchanged.
            if (((IRemotingInitializer)remotingClient).TimeoutSeconds < 180)
               ((IRemotingInitializer)remotingClient).TimeoutSeconds = 180;

            // In this branch keepLock is not passed on; the remoting transaction receives
            // referenceResolving and the configured read-only flag instead.
            retVal = new TransactionRemotingCollect(new EntityProcessorRemotingConfig(_serviceProvider.GetRequiredService<ILogger<EntityProcessorRemotingConfig>>(), remotingClient, _webClientConfiguration.RemotingConfiguration.AllAccessPassword), referenceResolving, _webClientConfiguration.ReadOnly);
         }

         return retVal;
      }

      /// <summary>
      /// Builds a database transaction over the Clerk schema, registering Clerk's class-id provider
      /// and schema in place of the TC registration methods.
      /// </summary>
      public ITransaction CreateTransactionClerk(bool keepLock)
      {
         var regMethodsTC = new RegistrationMethods
         {
            GetClassIdManagerProvider = (context) => new MelvoRa.Gemini.Clerk.SellenorDBIdManagerClassID.Provider(context),
            RegisterSchema = Clerk.Root.RegisterSchema,
         };

         var databaseConfiguration = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();
         var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();

         _logger.LogDebug("Create transaction for ToolConfiguration for single tenant.");
         var loggerForDBDirectProcessing = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();
         
         // The Clerk connection comes from IDatabaseConfiguration, and "-clk" is given both to the
         // ConfigData and to the cache key, so it does not collide with TC entries under the same
         // identifier.
         var configData = ConfigData.ConfigData.CreateForTenant(databaseConfiguration.GetDatabaseConnectionStringClerk(), "Clerk", ConfigDataIdentifier, "-clk");
         var configCacheKey = new ConfigCacheKey(ConfigDataIdentifier, "-clk");
         var entityProcessor = new EntityProcessorDatabaseConfig(loggerForDBDirectProcessing, configData, true, configCacheKey, regMethodsTC, currentRequestCache);

         return new TransactionDBConfigData(keepLock, _webClientConfiguration.ReadOnly, entityProcessor);
      }
      
      /// <summary>
      /// Same family dispatch as CreateTransaction, but every factory it reaches runs with keepLock
      /// false; TC and Clerk return a context cast to ReadonlyContext, while TNT and ObjAccess
      /// return a wrapper that also holds the transaction.
      /// </summary>
      public ReadonlyContext CreateReadOnlyContext<TGeminiType>(ReferenceResolving referenceResolving) where TGeminiType : SellenorDBEntity, new()
      {
         if (typeof(TC.SellenorDBEntityTC).IsAssignableFrom(typeof(TGeminiType)))
            return (ReadonlyContext)   CreateReadonlyContextTC(referenceResolving);

         if (typeof(Clerk.SellenorDBEntityClerk).IsAssignableFrom(typeof(TGeminiType)))
            return (ReadonlyContext)   CreateReadonlyContextClerk();

         if (typeof(TNT.SellenorDBEntityTenant).IsAssignableFrom(typeof(TGeminiType)))
            return CreateReadonlyContextTNT();

         if (typeof(ObjAccess.SellenorDBEntityObjAccess).IsAssignableFrom(typeof(TGeminiType)))
            return CreateReadonlyContextObjAccess();

         var clazzName = ((SellenorDBEntity) Activator.CreateInstance<TGeminiType>()).ClassName;

         throw new ExceptionServerError("Cannot have transaction for unknown schema " + clazzName);
      }

      public SellenorDBContext CreateReadonlyContextTC(ReferenceResolving referenceResolving)
      {
         // The using declaration disposes the transaction when the method returns, after Context
         // has been read; this pattern recurs in the TC and Clerk helpers below.
         using var transaction = CreateTransactionTC(referenceResolving, false);
         return transaction.Context;
      }
      
      public SellenorDBContext CreateReadonlyContextTCForMasterConfig(TNT.MasterConfig masterConfig)
      {
         using var transaction = CreateTransactionTcForMasterConfig(masterConfig, false);
         return transaction.Context;
      }
      
      public SellenorDBContext CreateReadonlyContextTCForServerConfig(TNT.Server server)
      {
         using var transaction = CreateTransactionTcForServerConfig(server, false);
         return transaction.Context;
      }
      
      public SellenorDBContext CreateReadonlyContextTCForTenant(TNT.Tenant tenant)
      {
         using var transaction = CreateTransactionTCForTenant(tenant, false);
         return transaction.Context;
      }

      public ReadonlyContext CreateReadonlyContextTNT()
      {
         // This transaction is not disposed here; it is handed to the ReadonlyContext wrapper
         // together with its context.
         var transaction = CreateTransactionTNT(false);
         return new ReadonlyContext<ITransaction>(transaction.Context, transaction);
      }

      public SellenorDBContext CreateReadonlyContextClerk()
      {
         using var transaction = CreateTransactionClerk(false);
         return transaction.Context;
      }

      /// <summary>
      /// Builds a TC transaction against the given tenant's own database, using the tenant's
      /// identifier both for the config data and the cache key.
      /// </summary>
      public ITransaction CreateTransactionTCForTenant(TNT.Tenant tenant, bool keepLock)
      {
         var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();

         var loggerForDBDirectProcessing = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();
         // With an empty postfix the display name is the tenant's DisplayName unchanged.
         var configData = ConfigData.ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), CreateDisplayNameForConfigData(tenant, string.Empty), tenant.Identifier, string.Empty);
         var configCacheKey = new ConfigCacheKey(tenant.Identifier, null);
         var entityProcessor = new EntityProcessorDatabaseConfig(loggerForDBDirectProcessing, configData, false, configCacheKey, GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), currentRequestCache);

         return new TransactionDBConfigData(keepLock, _webClientConfiguration.ReadOnly, entityProcessor);
      }
      
      private static string CreateDisplayNameForConfigData(TNT.Tenant tenant, string postfix)
      {
         // String concatenation treats a null DisplayName as empty, so a null name with an empty
         // postfix yields "".
         return tenant.DisplayName+postfix;
      }
      
      public ReadonlyContext CreateReadonlyContextObjAccess()
      {
         var transaction = CreateTransactionObjAccess(false);
         return new ReadonlyContext<ITransaction>(transaction.Context, transaction);
      }

      public ITransaction CreateTransactionTNT(bool keepLock)
      {
         var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();

         var loggerForDBDirectProcessing = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();
         // Uses the web client database connection directly, without the fallback applied in the
         // TC database path.
         var configData = ConfigData.ConfigData.CreateForTenant(_webClientConfiguration.DatabaseConfiguration.DatabaseConnectionStringWebClientDB, "MultiTenant", TenantConfigDataIdentifier, "-tnt");
         var configCacheKey = new ConfigCacheKey(TenantConfigDataIdentifier, "-tnt");
         var regMethodsTNT = new RegistrationMethods
         {
            GetClassIdManagerProvider = ctx => new MelvoRa.Gemini.Tenant.SellenorDBIdManagerClassID.Provider(ctx),
            RegisterSchema = TNT.Root.RegisterSchema,
         };
         // The third argument is true for Clerk, TNT and ObjAccess and false for every TC variant.
         var entityProcessor = new EntityProcessorDatabaseConfig(loggerForDBDirectProcessing, configData, true, configCacheKey, regMethodsTNT, currentRequestCache);

         return new TransactionDBConfigData(keepLock, _webClientConfiguration.ReadOnly, entityProcessor);
      }

      /// <summary>
      /// Builds a TC transaction for a master config, read through its TNT.Config view to obtain
      /// the display name and identifier.
      /// </summary>
      private Transaction CreateTransactionTcForMasterConfig(TNT.MasterConfig masterConfig, bool keepLock)
      {
         var databaseConfiguration = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();
         var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();

         var loggerForDBDirectProcessing = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();
         // The connection always comes from GetDatabaseConnectionStringConfig, whichever master
         // config is passed.
         var configData = ConfigData.ConfigData.CreateForTenant(databaseConfiguration.GetDatabaseConnectionStringConfig(), ((TNT.Config)masterConfig).DisplayName, ((TNT.Config)masterConfig).Identifier, string.Empty);
         var configCacheKey = new ConfigCacheKey(((TNT.Config)masterConfig).Identifier, null);
         var entityProcessor = new EntityProcessorDatabaseConfig(loggerForDBDirectProcessing, configData, false, configCacheKey, GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), currentRequestCache);

         return new TransactionDBConfigData(keepLock, _webClientConfiguration.ReadOnly, entityProcessor);
      }

      private Transaction CreateTransactionTcForServerConfig(TNT.Server server, bool keepLock)
      {
         var databaseConfiguration = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();
         var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();

         var loggerForDBDirectProcessing = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();
         // The display name comes from the server, but the identifier and cache key come from
         // server.Config, so servers sharing one config share one cache key.
         var configData = ConfigData.ConfigData.CreateForTenant(databaseConfiguration.GetDatabaseConnectionStringConfig(), server.DisplayName, ((TNT.Config)server.Config).Identifier, string.Empty);
         var configCacheKey = new ConfigCacheKey(((TNT.Config)server.Config).Identifier, null);
         var entityProcessor = new EntityProcessorDatabaseConfig(loggerForDBDirectProcessing, configData, false, configCacheKey, GeminiFrameworkHelper.CreateTcRegistrationMethodsForMultiTenant(), currentRequestCache);

         return new TransactionDBConfigData(keepLock, _webClientConfiguration.ReadOnly, entityProcessor);
      }

      /// <summary>
      /// Builds a database transaction over the ObjAccess schema with its own class-id provider and
      /// schema registration.
      /// </summary>
      private Transaction CreateTransactionObjAccess(bool keepLock)
      {
         var regMethodsTC = new RegistrationMethods
         {
            GetClassIdManagerProvider = (ctx) =>new MelvoRa.Gemini.ObjectAccess.SellenorDBIdManagerClassID.Provider(ctx),
            RegisterSchema = ObjAccess.Root.RegisterSchema,
         };

         var databaseConfiguration = _serviceProvider.GetRequiredService<IDatabaseConfiguration>();
         var currentRequestCache = _serviceProvider.GetRequiredService<ICurrentRequestCache>();
         
         var loggerForDBDirectProcessing = _serviceProvider.GetRequiredService<ILogger<EntityProcessorDatabaseConfig>>();
         
         // "-oac" is given both to the ConfigData and to the cache key, keeping ObjAccess apart
         // from TC and Clerk entries under the shared identifier.
         var configData = ConfigData.ConfigData.CreateForTenant(databaseConfiguration.GetDatabaseConnectionStringObjAccess(), "ObjAccess", ConfigDataIdentifier, "-oac");
         var configCacheKey = new ConfigCacheKey(ConfigDataIdentifier, "-oac");
         var entityProcessor = new EntityProcessorDatabaseConfig(loggerForDBDirectProcessing, configData, true, configCacheKey, regMethodsTC, currentRequestCache);

         return new TransactionDBConfigData(keepLock, _webClientConfiguration.ReadOnly, entityProcessor);
      }

      #endregion ************** public methods   *******************************
   }
}
