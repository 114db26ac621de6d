/*
 * Reports the schema version of each loaded server, tenant and master configuration, whether each
 * needs a config update, and one extra entry for the WebClient itself. CollectConfigs opens a
 * read-only master context and loads each entity kind. For each entity it opens a read-only
 * context, reads the version and passes it to NeedsUpdate. NeedsUpdate compares major and minor
 * with the update handler's target and otherwise asks the caller's callback. A failure for one
 * entity becomes error text on its entry instead of ending the loop.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate;
using MelvoRa.Msx.ConfigUpdate.WebClient;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Options;
using static ObjAccess.Root;
using System;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class ConfigUpdateService : IConfigUpdateService
    {
        private readonly ITransactionFactory _transactionFactory;
        /// <summary>
        /// Read through CurrentValue on each callback call, so the connection data passed follows
        /// configuration reloads.
        /// </summary>
        private readonly IOptionsMonitor<WebClientConfiguration> _webClientConfiguration;

        public ConfigUpdateService(
            ITransactionFactory transactionFactory, 
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            _transactionFactory = transactionFactory;
            _webClientConfiguration = webClientConfiguration;
        }

        /// <summary>
        /// Entries are added as servers, then tenants, then master configs, then the WebClient
        /// entry. The callback may be null: the null-conditional invoke then yields null, and null
        /// == true is false, so only the version comparison decides.
        /// </summary>
        public UpdatableConfigs CollectConfigs(NeedsUpdateCallback needsUpdateCallback)
        {
            // The master context stays open for the whole method because the final WebClient check
            // also runs on it.
            using (var readonlyContext = _transactionFactory.CreateReadonlyContextTNT())
            {
                var masterContext = readonlyContext.Context;

                UpdatableConfigs ret = new(Application.Version.GetProductVersionAsString());

                masterContext.LoadEntities<TNT.Server>(out var servers);
                foreach (TNT.Server server in servers)
                {
                    // Version, error and needsUpdate start as null, so an entity whose context or
                    // version read fails reports no version and an unknown update state next to
                    // its error text.
                    System.Version version = null;
                    string error = null;
                    bool? needsUpdate = null;
                    try
                    {
                        SellenorDBContext serverContext = _transactionFactory.CreateReadonlyContextTCForServerConfig(server);
                        version = GetVersion(serverContext);

                        // Servers and master configs hand the callback the WebClient database
                        // connection and the remoting all-access password.
                        needsUpdate = NeedsUpdate(version, () => needsUpdateCallback?.Invoke(TokenType.Server, server.Config.Identifier, _webClientConfiguration.CurrentValue.DatabaseConfiguration.DatabaseConnectionStringWebClientDB, _webClientConfiguration.CurrentValue.RemotingConfiguration.AllAccessPassword) == true);
                    }
                    catch (Exception e)
                    {
                        // Only the exception message is kept; the loop goes on with the next
                        // server.
                        error = "Error when loading server configuration: " + e.Message;
                    }
                    UpdatableConfigs.ServerConfig serverConfig = new()
                    {
                        DisplayName = server.DisplayName,
                        Identifier = server.Config.Identifier,
                        Version = Application.Version.AsString(version),
                        UpdateNeeded = needsUpdate,
                        Error = error
                    };

                    ret.Servers.Add(serverConfig);
                }

                masterContext.LoadEntities<Tenant>(out var tenants);
                foreach (Tenant tenant in tenants)
                {
                    System.Version version = null;
                    string error = null;
                    bool? needsUpdate = null;
                    try
                    {
                        SellenorDBContext tenantContext = _transactionFactory.CreateReadonlyContextTCForTenant(tenant);
                        version = GetVersion(tenantContext);

                        // Tenants hand the callback their own database connection and all-access
                        // password instead of the WebClient's.
                        needsUpdate = NeedsUpdate(version, () => needsUpdateCallback?.Invoke(TokenType.Tenant, tenant.Identifier, tenant.Database.GetDatabaseConnection(), tenant.AllAccessPassword) == true);
                    }
                    catch (Exception e)
                    {
                        error = "Error when loading tenant configuration: " + e.Message;
                    }
                    UpdatableConfigs.TenantConfig tenantConfig = new()
                    {
                        DisplayName = tenant.DisplayName,
                        Identifier = tenant.Identifier,
                        Version = Application.Version.AsString(version),
                        UpdateNeeded = needsUpdate,
                        Error = error
                    };

                    ret.Tenants.Add(tenantConfig);
                }

                masterContext.LoadEntities<MasterConfig>(out var masterConfigs);
                foreach (MasterConfig masterConfig in masterConfigs)
                {
                    System.Version version = null;
                    string error = null;
                    bool? needsUpdate = null;
                    try
                    {
                        SellenorDBContext tenantContext = _transactionFactory.CreateReadonlyContextTCForMasterConfig(masterConfig);
                        version = GetVersion(tenantContext);

                        needsUpdate = NeedsUpdate(version, () => needsUpdateCallback?.Invoke(TokenType.Config, masterConfig.Identifier, _webClientConfiguration.CurrentValue.DatabaseConfiguration.DatabaseConnectionStringWebClientDB, _webClientConfiguration.CurrentValue.RemotingConfiguration.AllAccessPassword) == true);
                    }
                    catch (Exception e)
                    {
                        error = "Error when loading master config: " + e.Message;
                    }
                    UpdatableConfigs.MasterConfig masterConfigConfig = new()
                    {
                        DisplayName = masterConfig.DisplayName,
                        Identifier = masterConfig.Identifier,
                        Version = Application.Version.AsString(version),
                        UpdateNeeded = needsUpdate,
                        Error = error
                    };

                    ret.MasterConfigs.Add(masterConfigConfig);
                }

                ret.WebClientConfig = IsMasterUpdatedRequired(masterContext);

                return ret;
            }
        }

        /// <summary>
        /// Uses the boolean returned by UpdateTntConfig.RunUpdates on the master context as the
        /// update flag of a fixed-identifier WebClient entry that carries no version or error.
        /// </summary>
        private static UpdatableConfigs.SuperConfig IsMasterUpdatedRequired(SellenorDBContext masterContext)
        {
            bool needsUpdate = new UpdateTntConfig(masterContext).RunUpdates();

            return new UpdatableConfigs.SuperConfig
            {
                DisplayName = "WebClient",
                Identifier = "4D17CC4A-9E75-4DFE-82E6-9FB284155279", //Constant for a Global Guid
                UpdateNeeded = needsUpdate
            };
        }

        /// <summary>
        /// Creates a new handler with AllowUpdateMT set on each call; NeedsUpdate calls it once per
        /// entity to read the target version.
        /// </summary>
        public UpdateHandler CreateUpdateHandler()
        {
            return new UpdateHandler()
            {
                AllowUpdateMT = true //WebClient normaly is only used with MT configs ; therefore it's ok, even if it's important that updates are controlled
            };
        }

        public System.Version GetVersion(SellenorDBContext context)
        {
            return MelvoRa.Msx.ConfigUpdate.Services.ReadSchemaVersion(context);
        }

        /// <summary>
        /// Returns null when no version was read. Only major and minor are compared. With target
        /// 5.3.2 and current 5.3.7, both reduce to 5.3, so the callback decides. With current 5.2.9
        /// the result is true, and || skips the callback.
        /// </summary>
        private bool? NeedsUpdate(System.Version version, Func<bool> NeedsUpdateFunc)
        {
            if (version == null) return null;

            // A malformed target string makes the Version constructor throw, which CollectConfigs
            // records as that entity's error.
            var targetVersion = new System.Version(CreateUpdateHandler().GetUpdateToVersion());
            var toBeVersion = new System.Version(targetVersion.Major, targetVersion.Minor);
            var currentVersion = new System.Version(version.Major, version.Minor);
            return (toBeVersion > currentVersion) || NeedsUpdateFunc.Invoke();
        }
    }
}
