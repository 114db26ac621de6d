/*
 * Root of the web client settings. It binds nested sections for remoting, roles, database,
 * directory, clerk, jobs, trailer and multi-tenant options, along with top-level switches, limits
 * and durations.
 */
using MelvoRa.Cymerel;
using MelvoRa.Msx.ConfigData.WebClient;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class WebClientConfiguration
    {
        /// <summary>
        /// The password services take their remoting settings from their own options monitor, not
        /// from this property.
        /// </summary>
        public RemotingConfiguration RemotingConfiguration { get; set; }
        public RoleConfiguration RoleConfiguration { get; set; }
        public DatabaseConfiguration DatabaseConfiguration { get; set; }
        public DirectoryConfiguration DirectoryConfiguration { get; set; }
        public ClerkConfiguration ClerkConfiguration { get; set; }
        public JobsConfiguration JobsConfiguration { get; set; }
        public TrailerConfiguration TrailerConfiguration { get; set; }
        public MultiTenantConfiguration MultiTenantConfiguration { get; set; }
        public IEnumerable<ScriptingUser> ScriptingUsers { get; set; }
        public bool MultiTenant { get; set; }
        public long MaxChangeLogEntries { get; set; }
        public bool DevMode { get; set; }
        public bool UseDataCollector { get; set; }
        public bool ReadOnly { get; set; }

        /// <summary>
        /// MultiTenantDatabaseConfigurationCache reads this once when it is constructed and casts
        /// it to a TimeSpan. The result is the expiry of every cached tenant database
        /// configuration.
        /// </summary>
        public SellenorDuration DatabaseConfigurationReloadTimespan { get; set; }
        public System.TimeSpan MaxTokenAge { get; set; }
        public bool RawExceptions { get; set; }
        public long DatabaseCommandTimeout { get; set; }
        public bool UseConfigDataFromDatabase { get; set; }
        public int QuarantineProcessChunkSize { get; set; }

        public string DataProtectionPassword { get; set; }
        public bool DoNotUpdateSecurityContext { get; set; }
        public string VersionOverride { get; set; }
        public bool ShowAccessRightChanges { get; set; }
        public System.TimeSpan ExpirationTime { get; set; }
        public SellenorDuration UserLicenseWarning { get; set; }
        public int InjectTo { get; set; }
        public int WaitSecondsBeforeTaskStart { get; set; }
        public bool ReleaseFromQuarantineAsync { get; set; }
    }
}
