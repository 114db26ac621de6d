/*
 * Turns the static ConfigurationWebClient settings and a few WebConfigHelper keys into typed
 * option objects registered with Microsoft.Extensions.Options, so services receive them through
 * IOptions or IOptionsMonitor. The Configure callbacks do not run here. Each one runs when its
 * options type is first resolved, and any file read or exception inside it happens at that point.
 * WebClientConfiguration is assembled from the separately registered sections by resolving their
 * monitors, and both the IDataProtector singleton and the database factories read from that
 * aggregate. Reference versions come from template configuration files on disk, opened through
 * ReadVersionFromConfiguration.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

using MelvoRa.Cymerel;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Gemini.ToolConfiguration;

using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Configurations.Databases;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

using WebClient.Configuration;

using LoggerExtensions = Microsoft.Extensions.Logging.LoggerExtensions;
using HelperConfigDataTag = MelvoRa.Msx.ConfigData.ConfigTagServices;

namespace WebClient.DependencyInject;

internal static class FeatureConfigurationExtensions
{
    /// <summary>
    /// Registers every configuration section plus the IDataProtector. Each value is read lazily
    /// inside a lambda, so nothing is read at registration. The factories added by
    /// AddDatabaseConfiguration read the WebClientConfiguration set up here.
    /// </summary>
    public static IServiceCollection AddWebClientConfiguration(this IServiceCollection services)
    {
        services.Configure<ActiveDirectorySingleSignOnCacheOptions>(c =>
        {
            c.Enabled = ConfigurationWebClient.ActiveDirectorySingleSignOnCache.Enabled;
            c.PreloadCacheEnabled = ConfigurationWebClient.ActiveDirectorySingleSignOnCache
                .ADSingleSignOnCachePreloadingEnabled;
            c.SizeLimit = ConfigurationWebClient.ActiveDirectorySingleSignOnCache.SizeLimit;
            c.ExpirationScanFrequency = ConfigurationWebClient.ActiveDirectorySingleSignOnCache.ExpirationScanFrequency;
            c.AbsoluteExpirationRelativeToNow = ConfigurationWebClient.ActiveDirectorySingleSignOnCache
                .AbsoluteExpirationRelativeToNow;
        });

        // Remoting settings mix static ConfigurationWebClient values with keys read directly
        // through WebConfigHelper, and each key has its own default.
        services.Configure<RemotingConfiguration>(c =>
        {
            c.AllAccessPassword = ConfigurationWebClient.AllAccessPassword;
            c.BridgeHead = ConfigurationWebClient.BridgeHead;
            c.UpdateManagerServers = ConfigurationWebClient.UpdateManagerServers;
            c.RemotingPort = ConfigurationWebClient.RemotingPort;
            c.RemotingTimeoutSeconds = ConfigurationWebClient.RemotingTimeoutSeconds;
            c.RemotingTimeoutForConnectionTest = ConfigurationWebClient.RemotingTimeoutForConnectionTest;
            // A missing key yields false, so the optimization stays off unless it is configured.
            c.UseRemotingPerformanceOptimization =
                WebConfigHelper.GetConfigurationBool("UseRemotingPerformanceOptimization", false);
            // The "SSlMode" key defaults to true, so Protocol is "https" unless the key reads as
            // false, in which case it becomes "http".
            c.Protocol = WebConfigHelper.GetConfigurationBool("SSlMode", true) ? "https" : "http";
            c.ReinjectDeletedMails = ConfigurationWebClient.ReinjectDeletedMails;
            c.UserRequestSync = ConfigurationWebClient.UserRequestSync;
        });

        services.Configure<RoleConfiguration>(c =>
        {
            c.AccessRoleGroups = ConfigurationWebClient.AccessRoleGroups;
            c.AdminRoleGroups = ConfigurationWebClient.AdminRoleGroups;
            // A missing key yields false.
            c.CheckQuarantineAccessViaRemoting =
                WebConfigHelper.GetConfigurationBool("CheckQuarantineAccessViaRemoting", false);
            c.ReviewRoleGroups = ConfigurationWebClient.ReviewRoleGroups;
        });

        // The same four static template paths are also copied into MultiTenantConfiguration and
        // read again for the reference-version options.
        services.Configure<TemplateLocationConfiguration>(c =>
        {
            c.MasterConfig = ConfigurationWebClient.MasterConfigTemplateLocation;
            c.ServerConfig = ConfigurationWebClient.ServerConfigTemplateLocation;
            c.TenantConfig = ConfigurationWebClient.TenantConfigTemplateLocation;
            c.ToolServer = ConfigurationWebClient.ToolServerTemplateLocation;
        });

        services.Configure<MultiTenantConfiguration>(c =>
        {
            c.AllowSameLoginDomain = ConfigurationWebClient.MultiTenantAllowSameLoginDomain;
            c.AllowSameAssignedDomain = ConfigurationWebClient.MultiTenantAllowSameAssignedDomain;
            c.ExternalWebClientUrl = ConfigurationWebClient.ExternalWebClientUrl;
            c.MaxConfigBackups = ConfigurationWebClient.MaxConfigBackups;

            // This is a separate TemplateLocationConfiguration instance holding the same four
            // paths, not the object produced by the registration above. Changing one mapping
            // therefore does not change the other.
            c.TemplateLocationConfiguration = new TemplateLocationConfiguration
            {
                MasterConfig = ConfigurationWebClient.MasterConfigTemplateLocation,
                ServerConfig = ConfigurationWebClient.ServerConfigTemplateLocation,
                TenantConfig = ConfigurationWebClient.TenantConfigTemplateLocation,
                ToolServer = ConfigurationWebClient.ToolServerTemplateLocation
            };
        });

        // No connection string is checked here.
        services.Configure<DatabaseConfiguration>(c =>
        {
            c.DatabaseConnectionStringAdmin = ConfigurationWebClient.DatabaseConnectionStringAdmin;
            c.DatabaseConnectionStringConfig = ConfigurationWebClient.DatabaseConnectionStringConfig;
            c.DatabaseConnectionStringReviewer = ConfigurationWebClient.DatabaseConnectionStringReviewer;
            c.DatabaseConnectionStringStatistics = ConfigurationWebClient.DatabaseConnectionStringStatistics;
            c.DatabaseConnectionStringUser = ConfigurationWebClient.DatabaseConnectionStringUser;
            c.DatabaseConnectionStringWebClientDB = ConfigurationWebClient.DatabaseConnectionStringWebClientDB;
            c.DatabaseConnectionWebClientRaw = ConfigurationWebClient.DatabaseConnectionWebClientRaw;
        });

        services.Configure<DirectoryConfiguration>(c =>
        {
            // ToList copies the search path into a new list, so the options object does not share
            // the source collection. A null MefSearchPath would throw ArgumentNullException when
            // these options are resolved.
            c.MefSearchPath = ConfigurationWebClient.MefSearchPath.ToList();
            c.LdifFilename = ConfigurationWebClient.LDIFFilename;
            c.DirectoryType = ConfigurationWebClient.DirectoryType;

            // Two Active Directory setups are held side by side: the primary servers and
            // credentials, and a second set with the AccountForest prefix, next to the
            // UseAccountForest flag.
            c.ActiveDirectoryConfiguration = new ActiveDirectoryConfiguration
            {
                Servers = ConfigurationWebClient.ADServers,
                LdapOverSsl = ConfigurationWebClient.LdapOverSsl,
                User = ConfigurationWebClient.ADUser,
                Password = ConfigurationWebClient.ADPassword,
                RootUser = ConfigurationWebClient.ADRootUser,
                RootGroup = ConfigurationWebClient.ADRootGroup,
                GroupSearchDepth = ConfigurationWebClient.ADGroupSearchDepth,
                FilterGroup = ConfigurationWebClient.ADFilterGroup,
                FilterUser = ConfigurationWebClient.ADFilterUser,
                UseAccountForest = ConfigurationWebClient.UseADAccountForest,
                AccountForestServers = ConfigurationWebClient.ADAccountForestServers,
                AccountForestUser = ConfigurationWebClient.ADAccountForestUser,
                AccountForestPassword = ConfigurationWebClient.ADAccountForestPassword,
                AccountForestRootGroup = ConfigurationWebClient.ADAccountForestRootGroup,
                AccountForestRootUser = ConfigurationWebClient.ADAccountForestRootUser,
                AccountForestGroupSearchDepth = ConfigurationWebClient.ADAccountForestGroupSearchDepth,
                AccountForestFilterGroup = ConfigurationWebClient.ADAccountForestFilterGroup,
                AccountForestFilterUser = ConfigurationWebClient.ADAccountForestFilterUser
            };

            // Entra ID settings are filled from the Azure-prefixed properties. ClientTImeout takes
            // AzureClientTimeout.
            c.EntraIdConfiguration = new MicrosoftEntraIdConfiguration
            {
                TenantId = ConfigurationWebClient.AzureTenantId,
                ClientId = ConfigurationWebClient.AzureClientId,
                ClientSecretKey = ConfigurationWebClient.AzureClientSecretKey,
                ClientTImeout = ConfigurationWebClient.AzureClientTimeout,
                PowerShellClientId = ConfigurationWebClient.AzurePSClientId,
                IdentifierLdifField = ConfigurationWebClient.AzureIdentifierLDIFField,
                GroupSearchDepth = ConfigurationWebClient.AzureGroupSearchDepth,
                FilterGroups = ConfigurationWebClient.AzureFilterGroups,
                FilterUsers = ConfigurationWebClient.AzureFilterUsers,
                FilterContacts = ConfigurationWebClient.AzureFilterContacts,
                ConsentAppId = ConfigurationWebClient.ConsentAppId,
                ConsentAppSecretKey = ConfigurationWebClient.ConsentAppSecretKey
            };
        });

        services.Configure<ClerkConfiguration>(c =>
        {
            c.MaxAbsencesPerUser = ConfigurationWebClient.Modules.Clerk.MaxAbsencesPerUser;
        });

        services.Configure<JobsConfiguration>(c =>
        {
            c.MaxConditionsNesting = ConfigurationWebClient.Modules.Jobs.MaxConditionsNesting;
        });

        services.Configure<TrailerConfiguration>(c
            => c.DisallowChangeOnUse = ConfigurationWebClient.Modules.Trailer.DisallowChangeOnUse);

        // Configure<IServiceProvider> hands the callback the provider so it can resolve a logger.
        // The three template files are opened the first time these options are resolved. A missing
        // or unreadable file throws from that resolution, not at registration.
        services.AddOptions<ReferenceVersionConfiguration>()
            .Configure<IServiceProvider>((c, sp) =>
            {
                var logger = sp.GetRequiredService<ILogger<ReferenceVersionConfiguration>>();

                c.MasterReferenceVersion =
                    ReadVersionFromConfiguration(ConfigurationWebClient.MasterConfigTemplateLocation, logger);
                c.ServerReferenceVersion =
                    ReadVersionFromConfiguration(ConfigurationWebClient.ServerConfigTemplateLocation, logger);
                c.TenantReferenceVersion =
                    ReadVersionFromConfiguration(ConfigurationWebClient.TenantConfigTemplateLocation, logger);
            });

        services.AddOptions<WebClientConfiguration>()
            .Configure<IServiceProvider>((c, sp) =>
            {
                // Each section is taken as its monitor's CurrentValue at the moment this aggregate
                // is built, so the aggregate holds those instances. GetRequiredService succeeds
                // because the Configure calls above register the options services.
                c.RemotingConfiguration = sp.GetRequiredService<IOptionsMonitor<RemotingConfiguration>>().CurrentValue;
                c.RoleConfiguration = sp.GetRequiredService<IOptionsMonitor<RoleConfiguration>>().CurrentValue;
                c.DatabaseConfiguration = sp.GetRequiredService<IOptionsMonitor<DatabaseConfiguration>>().CurrentValue;
                c.DirectoryConfiguration =
                    sp.GetRequiredService<IOptionsMonitor<DirectoryConfiguration>>().CurrentValue;
                c.ClerkConfiguration = sp.GetRequiredService<IOptionsMonitor<ClerkConfiguration>>().CurrentValue;
                c.JobsConfiguration = sp.GetRequiredService<IOptionsMonitor<JobsConfiguration>>().CurrentValue;
                c.TrailerConfiguration = sp.GetRequiredService<IOptionsMonitor<TrailerConfiguration>>().CurrentValue;
                c.MultiTenantConfiguration =
                    sp.GetRequiredService<IOptionsMonitor<MultiTenantConfiguration>>().CurrentValue;
                
                c.DevMode = WebConfigHelper.GetDevMode();
                c.MaxChangeLogEntries = ConfigurationWebClient.MaxChangeLogEntries;
                c.MaxTokenAge = ConfigurationWebClient.MaxTokenAge;
                // Multi-tenant mode forces UseDataCollector to false; otherwise the
                // "UseDataCollector" key decides, with a default of true. For example, MultiTenant
                // true with the key set to true still gives false.
                c.UseDataCollector = !ConfigurationWebClient.MultiTenant &&
                                     WebConfigHelper.GetConfigurationBool("UseDataCollector", true);
                c.ScriptingUsers = ConfigurationWebClient.ScriptingUsers;
                c.MultiTenant = ConfigurationWebClient.MultiTenant;
                c.ReadOnly = ConfigurationWebClient.ReadOnly;

                // The reload interval is a number of minutes parsed with double.TryParse under the
                // current culture, so fractions are allowed. For example, "2.5" gives 2.5 minutes
                // where the decimal separator is a dot. An empty, blank or unparsable value such
                // as "abc" falls back to 5 minutes.
                var configReloadTimespan =
                    WebConfigHelper.GetConfigurationString("DatabaseConfigurationReloadMinutes", string.Empty);
                if (!string.IsNullOrWhiteSpace(configReloadTimespan) &&
                    double.TryParse(configReloadTimespan, out var minutes))
                {
                    c.DatabaseConfigurationReloadTimespan = SellenorDuration.FromMinutes(minutes);
                }
                else
                {
                    c.DatabaseConfigurationReloadTimespan = SellenorDuration.FromMinutes(5);
                }

                c.DatabaseCommandTimeout = ConfigurationWebClient.DatabaseConnectionTimeoutSeconds;
                c.QuarantineProcessChunkSize = ConfigurationWebClient.QuarantineProcessChunkSize;
                c.DataProtectionPassword = ConfigurationWebClient.DataProtectionPassword;
                c.DoNotUpdateSecurityContext = WebConfigHelper.GetConfigurationBool("DoNotUpdateSecurityContext", false);
                c.VersionOverride = WebConfigHelper.GetConfigurationString("VersionOverride", "");
                c.ShowAccessRightChanges = WebConfigHelper.GetConfigurationBool("ShowAccessRightChanges", false);
                c.ExpirationTime = ConfigurationWebClient.ExpirationTime;
                c.UseConfigDataFromDatabase = ConfigurationWebClient.UseConfigDataFromDatabase;
                c.UserLicenseWarning = ConfigurationWebClient.UserLicenseWarning;
                c.InjectTo = ConfigurationWebClient.InjectTo;
                // A missing key gives a wait of 0 seconds.
                c.WaitSecondsBeforeTaskStart = WebConfigHelper.GetConfigurationInteger("WaitSecondsBeforeTaskStart", 0);
                c.ReleaseFromQuarantineAsync = ConfigurationWebClient.ReleaseFromQuarantineAsync;
            });

        // As a singleton, the protector is built once, from the aggregate's
        // DataProtectionPassword, on first resolution. Later changes to that setting do not reach
        // this instance.
        services.AddSingleton<IDataProtector>(sp =>
            new SellenorDbCryptPasswordDataProtector(sp.GetService<IOptionsMonitor<WebClientConfiguration>>()
                .CurrentValue.DataProtectionPassword));

        return services;
    }

    /// <summary>
    /// Registers the database configuration chain: a factory chosen by tenant mode, the value that
    /// factory creates, and one shared single-tenant reader.
    /// </summary>
    public static IServiceCollection AddDatabaseConfiguration(this IServiceCollection services)
    {
        // Because this registration is transient, MultiTenant is checked and a new factory is
        // built on every resolution. A true MultiTenant returns the multi-tenant factory;
        // otherwise the single-tenant one is returned. The cast gives both branches the common
        // type IDatabaseConfigurationFactory, and that is the service type the registration is
        // keyed by.
        services.AddTransient(sp =>
        {
            var options = sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>();

            if (options.CurrentValue.MultiTenant)
                return new MultiTenantDatabaseConfigurationFactory(
                    sp.GetRequiredService<ILogger<MultiTenantDatabaseConfigurationFactory>>(),
                    options,
                    sp) as IDatabaseConfigurationFactory;

            return new SingelTenantDatabaseConfigurationFactory(
                sp.GetRequiredService<ILogger<SingelTenantDatabaseConfigurationFactory>>(),
                options,
                sp);
        });

        // Registers the type returned by Create as transient, so each resolution gets a fresh
        // factory and a fresh Create call.
        services.AddTransient(sp => sp.GetRequiredService<IDatabaseConfigurationFactory>().Create());
        // One reader: it reads its connections once, on its first Initialize.
        services.AddSingleton(sp => new SingleTenantDatabaseConfigurationReader(
            sp.GetRequiredService<ILogger<SingleTenantDatabaseConfigurationReader>>(),
            sp.GetRequiredService<IOptionsMonitor<WebClientConfiguration>>(),
            sp.GetRequiredService<MelvoRa.Msx.Frontend.Webclient.Processing.IConfigProcessorsFactory>(),
            ConfigurationWebClient.UseDatabasesFromBridgeHead));
        return services;
    }


    /// <summary>
    /// Reads the Version config tag from a template configuration file. It checks the path, loads
    /// the file, registers its schema set, opens it, builds a context with all schemata cached and
    /// a class-ID id manager provider, then reads the tag. Failures are logged and thrown, so a bad
    /// file stops resolution of the reference-version options.
    /// </summary>
    [SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression",
        Justification = "The pragma is required to build the code with different frameworks and OS.",
        Scope = "member",
        Target = "~M:WebClient.DependencyInject.FeatureConfigurationExtensions.ReadVersionFromConfiguration(System.String,Microsoft.Extensions.Logging.ILogger{MelvoRa.Msx.Frontend.Webclient.Configurations.ReferenceVersionConfiguration})~System.Version")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Reliability", "CA2000:Dispose objects before losing scope",
        Justification = "<Pending>")]
    private static Version ReadVersionFromConfiguration(string filePath,
        ILogger<ReferenceVersionConfiguration> logger)
    {
        // Null, empty, whitespace and non-existent paths all end here. The error is logged before
        // FileNotFoundException is thrown with the path in its message.
        if (string.IsNullOrWhiteSpace(filePath) || !File.Exists(filePath))
        {
            LoggerExtensions.LogError(logger, "Configuration file for reference version is missing or location is invalid: {Location}", filePath);
            throw new FileNotFoundException(
                $"Configuration file for reference version is missing or location is invalid: {filePath}");
        }

        var database = SellenorDBDatabaseXML.LoadFile(filePath);
        TC.Root.RegisterSchema(database.SchemaSet);

        try
        {
            // Only Open is guarded. Exceptions from LoadFile, schema registration or reading the
            // tag propagate unwrapped.
            database.Open();
        }
        catch (GeminiException ex)
        {
            // Only GeminiException is wrapped, as SellenorDBException with the path; any other
            // exception passes through unchanged.
            LoggerExtensions.LogError(logger, ex, "Failed to open configuration file for reference version: {Location}", filePath);
            throw new SellenorDBException($"Failed to open configuration file for reference version: {filePath}", ex);
        }

        var context = database.CreateContext();
        context.CacheAllSchemata(true);
        context.IdManagerProvider = new SellenorDBIdManagerClassID.Provider(context);

        // The debug line is logged before the tag is read, so it appears even if reading the
        // version then fails.
        LoggerExtensions.LogDebug(logger, "Successfully read configuration version from file: {Location}", filePath);
        return HelperConfigDataTag.ReadConfigTagAsVersion(context, TC.Root.ConfigTagKey.Version);
    }
}
