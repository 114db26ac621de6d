/*
 * Loads one dynamic configuration object from the data directory the first time any member of the
 * class is touched, and exposes its settings as static read-only properties grouped into nested
 * classes. Loading resolves the file path and logs it with the data or install directory replaced
 * by a placeholder. It then wraps a file-backed store in two delegating layers and saves at once
 * if the outermost layer reports that a save is needed. Most properties pass a stored value
 * through; some apply defaults for zero values, split semicolon lists, build LDAP group filters or
 * turn relative template paths into absolute ones. Two flags are cleared and saved when they are
 * read as true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using MelvoRa.Cymerel;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.Application;
using MelvoRa.Msx.ConfigData.WebClient;
using static MelvoRa.Msx.ConfigData.WebClient.Config2Xml;
using MelvoRa.Msx.ConfigData.Webclient.DynamicConfigurations;
using MelvoRa.Msx.Frontend.Webclient.DynamicConfigurations;
using MelvoRa.Msx.Frontend.Webclient.Logging;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using MelvoRa.Msx.Frontend.Webclient.Update;
using Microsoft.Win32;
using static TC.Root;

namespace WebClient.Configuration
{
   /// <summary>
   /// The debugger summary shows only the unquoted class name, so no property is evaluated for it;
   /// expanding the node can still evaluate them, and two getters below change and save state when
   /// read.
   /// </summary>
   [DebuggerDisplay("{GetType().Name,nq}")]
   internal static class ConfigurationWebClient
   {
      /// <summary>
      /// Log category passed with the debug and info messages written while loading.
      /// </summary>
      private const string StatusDomain = "Configuration";
      /// <summary>
      /// Filled by the static initializer on first access to any member, including members of the
      /// nested classes. If loading throws, the runtime wraps the error in a
      /// TypeInitializationException and every later access to the class fails the same way, so a
      /// missing file leaves the class unusable for the rest of the process.
      /// </summary>
      private static readonly IDynConfig _dynamicConfig = LoadDynamicConfig();

      public static int InjectTo
      {
         get { return _dynamicConfig.InjectTo; }
      }

      public static IEnumerable<ScriptingUser> ScriptingUsers
      {
         // Entries whose login name is null, empty or whitespace are dropped; the filter is lazy,
         // so it runs again on each enumeration.
         get { return _dynamicConfig.ScriptingUsers.Where(s => !string.IsNullOrWhiteSpace(s.LoginName)); }
      }

      private static IDynConfig LoadDynamicConfig()
      {
         string dynamicConfigurationFile = WebConfigHelper.GetDataDynamicConfig();
         // The log string is built before the existence check so that the error message also uses
         // the placeholder form of the path.
         string logString = MakeLogStringFromPath(dynamicConfigurationFile);
         // A missing file is logged as fatal and thrown; because this runs inside the static
         // initializer, it aborts initialization of the whole class.
         if (!File.Exists(dynamicConfigurationFile))
         {
            LegacyLogger.LogFatal("Configuration file '" + logString + "' does not exist!");
            throw new Exception("Configuration file '" + logString + "' does not exist!");
         }

         LegacyLogger.LogDebug(StatusDomain, "Loading configuration from file '" + logString + "'.");
         // The file store is the innermost layer, the encryption delegate wraps it, and the update
         // delegate wraps both; the returned object is the outer update layer, so SaveNeeded and
         // Save go through it first.
         IDynConfigInternal result = new DynConfigEncrDelegate(new DynConfigPersistFile(dynamicConfigurationFile));
         result = new DynConfigUpdateDelegate(result);

         // When the outer layer reports that a save is needed, the file is rewritten once here,
         // before any property can be read.
         if (result.SaveNeeded())
         {
            LegacyLogger.LogInfo(StatusDomain, "Configuration in file '" + logString + "' changed. Saving it.");
            result.Save();
         }

         return result;
      }

      /// <summary>
      /// Resolves a configured path. Empty stays empty, rooted paths are returned unchanged, and
      /// otherwise the data directory is tried first and the install directory second. Example:
      /// templates\t.xml with data path C:\Data gives C:\Data\templates\t.xml.
      /// </summary>
      private static string MakeAbsolutePath(string path, bool tryDataPath = true)
      {
         if (string.IsNullOrEmpty(path))
            return string.Empty;
         if (Path.IsPathRooted(path))
            return path;
         if (tryDataPath)
         {
            // Path.Combine gives a rooted result only if the data path itself is rooted. Otherwise
            // path now holds the data-relative combination, and the install path is prefixed to
            // that, not to the original input.
            path = Path.Combine(WebConfigHelper.GetDataPath(), path);
            if (Path.IsPathRooted(path))
               return path;
         }

         return Path.Combine(WebConfigHelper.GetInstallPath(), path);
      }

      /// <summary>
      /// Builds the path text for log messages by replacing a case-insensitive prefix match of the
      /// data directory, then of the install directory, with a placeholder. For example,
      /// C:\Data\dyn.xml with data path C:\Data becomes &lt;DataPath&gt;\dyn.xml. If neither
      /// directory matches, the original unresolved path is returned, not the absolute one.
      /// </summary>
      private static string MakeLogStringFromPath(string path)
      {
         string absolutePath = MakeAbsolutePath(path);
         string dataPath = WebConfigHelper.GetDataPath();
         // The data path is checked first, so if it lies inside the install path, the <DataPath>
         // form wins.
         if (absolutePath.StartsWith(dataPath, StringComparison.InvariantCultureIgnoreCase))
            return "<DataPath>" + absolutePath.Substring(dataPath.Length);
         string installPath = WebConfigHelper.GetInstallPath();
         if (absolutePath.StartsWith(installPath, StringComparison.InvariantCultureIgnoreCase))
            return "<InstallPath>" + absolutePath.Substring(installPath.Length);
         return path;
      }

      /// <summary>
      ///   The Db connection string user.
      /// </summary>
      public static DatabaseConnection DatabaseConnectionStringUser
      {
         get { return _dynamicConfig.DatabaseConnectionUser; }
      }

      /// <summary>
      ///   The Db connection string admin.
      /// </summary>
      public static DatabaseConnection DatabaseConnectionStringAdmin
      {
         get { return _dynamicConfig.DatabaseConnectionAdmin; }
      }

      /// <summary>
      ///   The database connection string reviewer.
      /// </summary>
      public static DatabaseConnection DatabaseConnectionStringReviewer
      {
         get { return _dynamicConfig.DatabaseConnectionReviewer; }
      }

      /// <summary>
      /// The database connection string statistics.
      /// </summary>
      public static DatabaseConnection DatabaseConnectionStringStatistics
      {
         get { return _dynamicConfig.DatabaseConnectionStatistics; }
      }

      /// <summary>
      /// The database connection string for WebClient DB
      /// </summary>
      public static DatabaseConnection DatabaseConnectionStringWebClientDB
      {
         get { return _dynamicConfig.DatabaseConnectionWebClientDB; }
      }
      
      public static TNT.DatabaseConnection DatabaseConnectionWebClientRaw
      {
         get { return _dynamicConfig.DatabaseConnectionWebClientRaw; }
      }

      /// <summary>
      /// The database connection string for GlobalConfig DB
      /// </summary>
      public static DatabaseConnection DatabaseConnectionStringConfig
      {
         get { return _dynamicConfig.DatabaseConnectionConfig; }
      }

      public static long DatabaseConnectionTimeoutSeconds
      {
         get
         {
            var timeout = _dynamicConfig.DatabaseConnectionTimeoutSeconds;
            // Zero and negative values both fall back to the general default; for example, -5
            // yields the default rather than -5.
            if (timeout <= 0) return GeneralSection.DatabaseConnectionTimeoutSecondsDefault;
            return timeout;
         }
      }

      #region Directory related properties

      internal static string DirectoryType
      {
         get { return _dynamicConfig.DirectoryType; }
      }

      internal static string ADUser
      {
         get { return _dynamicConfig.ADUser; }
      }

      internal static string ADPassword
      {
         get { return _dynamicConfig.ADPassword; }
      }

      internal static string ADRootUser
      {
         get { return _dynamicConfig.ADRootUser; }
      }

      internal static string ADRootGroup
      {
         get { return _dynamicConfig.ADRootGroup; }
      }

      internal static List<string> ADServers
      {
         get
         {
            // Split keeps empty entries, so dc1;;dc2; yields four items, two of them empty
            // strings. A blank or whitespace-only setting yields an empty list rather than one
            // empty entry. Each read builds a new list, so changing it does not affect the
            // configuration.
            if (!string.IsNullOrWhiteSpace(_dynamicConfig.ADServer))
               return new List<string>(_dynamicConfig.ADServer.Split(';'));
            return new List<string>();
         }
      }

      internal static string ADFilterUser
      {
         get { return _dynamicConfig.ADFilterUser; }
      }

      internal static string ADFilterGroup
      {
         get
         {
            // An explicit group filter takes precedence. Otherwise a group pattern is expanded
            // into an LDAP OR filter over name, distinguishedName and displayName; for example,
            // pattern Sales* gives (|(name=Sales*)(distinguishedName=Sales*)(displayName=Sales*)).
            // With neither set, the result is an empty string, not null.
            if (!string.IsNullOrWhiteSpace(_dynamicConfig.ADFilterGroup))
               return _dynamicConfig.ADFilterGroup;
            if (!string.IsNullOrWhiteSpace(_dynamicConfig.ADGroupPattern))
               return "(|(name=" + _dynamicConfig.ADGroupPattern + ")(distinguishedName=" + _dynamicConfig.ADGroupPattern + ")(displayName=" + _dynamicConfig.ADGroupPattern + "))";
            return string.Empty;
         }
      }

      internal static int ADGroupSearchDepth
      {
         get { return _dynamicConfig.ADGroupSearchDepth; }
      }

      internal static bool LdapOverSsl
      {
         get { return _dynamicConfig.LdapOverSsl; }
      }

      #endregion

      #region AD Account forest related properties

      internal static bool UseADAccountForest
      {
         get { return _dynamicConfig.UseADAccountForest; }
      }

      internal static string ADAccountForestUser
      {
         get { return _dynamicConfig.ADAccountForestUser; }
      }

      internal static string ADAccountForestPassword
      {
         get { return _dynamicConfig.ADAccountForestPassword; }
      }

      internal static string ADAccountForestRootUser
      {
         get { return _dynamicConfig.ADAccountForestRootUser; }
      }

      internal static string ADAccountForestRootGroup
      {
         get { return _dynamicConfig.ADAccountForestRootGroup; }
      }

      internal static List<string> ADAccountForestServers
      {
         get
         {
            // Same splitting rules as ADServers, applied to the account forest server setting.
            if (!string.IsNullOrWhiteSpace(_dynamicConfig.ADAccountForestServer))
               return new List<string>(_dynamicConfig.ADAccountForestServer.Split(';'));
            return new List<string>();
         }
      }

      internal static string ADAccountForestFilterUser
      {
         get { return _dynamicConfig.ADAccountForestFilterUser; }
      }

      internal static string ADAccountForestFilterGroup
      {
         get
         {
            // Same precedence and filter shape as ADFilterGroup, using the account forest values.
            if (!string.IsNullOrWhiteSpace(_dynamicConfig.ADAccountForestFilterGroup))
               return _dynamicConfig.ADAccountForestFilterGroup;
            if (!string.IsNullOrWhiteSpace(_dynamicConfig.ADAccountForestGroupPattern))
               return "(|(name=" + _dynamicConfig.ADAccountForestGroupPattern + ")(distinguishedName=" + _dynamicConfig.ADAccountForestGroupPattern + ")(displayName=" + _dynamicConfig.ADAccountForestGroupPattern + "))";
            return string.Empty;
         }
      }

      internal static int ADAccountForestGroupSearchDepth
      {
         get { return _dynamicConfig.ADAccountForestGroupSearchDepth; }
      }

      #endregion

      #region LDIF

      internal static string LDIFFilename
      {
         get { return _dynamicConfig.LDIFFilename; }
      }

      #endregion

      #region Azure Client

      internal static string AzureClientId
      {
         get { return _dynamicConfig.AzureClientId; }
      }

      internal static string AzureClientSecretKey
      {
         get { return _dynamicConfig.AzureClientSecretKey; }
      }

      internal static int AzureClientTimeout
      {
         get { return _dynamicConfig.AzureClientTimeout; }
      }

      internal static string ConsentAppId
      {
         get { return _dynamicConfig.ConsentAppId; }
      }

      internal static string ConsentAppSecretKey
      {
         get { return _dynamicConfig.ConsentAppSecretKey; }
      }

      internal static string AzurePSClientId
      {
         get { return _dynamicConfig.AzurePSClientId; }
      }

      internal static string AzureTenantId
      {
         get { return _dynamicConfig.AzureTenantId; }
      }

      internal static string AzureIdentifierLDIFField
      {
         get { return _dynamicConfig.AzureIdentifierLDIFField; }
      }

      internal static int AzureGroupSearchDepth
      {
         get { return _dynamicConfig.AzureGroupSearchDepth; }
      }

      internal static string AzureFilterContacts
      {
         get { return _dynamicConfig.AzureFilterContacts; }
      }

      internal static string AzureFilterGroups
      {
         get { return _dynamicConfig.AzureFilterGroups; }
      }

      internal static string AzureFilterUsers
      {
         get { return _dynamicConfig.AzureFilterUsers; }
      }

      #endregion

      /// <summary>
      /// Password used by WebClient Backend to authenticate to Backend
      /// </summary>
      public static string AllAccessPassword
      {
         get { return _dynamicConfig.AllAccessPassword; }
      }

      /// <summary>
      /// The url of the bridge head server.
      /// </summary>
      public static string BridgeHead
      {
         get
         {
            // Checked on every read, not at load. A missing or blank bridge head lets the class
            // initialize, but each access to this property then logs a fatal error and throws.
            if (string.IsNullOrWhiteSpace(_dynamicConfig.BridgeHead))
            {
               LegacyLogger.LogFatal("Missing bridge head in configuration file");
               throw new Exception("Missing bridge head in configuration file");
            }

            return _dynamicConfig.BridgeHead;
         }
      }

      public static int RemotingPort
      {
         get { return _dynamicConfig.RemotingPort; }
      }

      public static int RemotingTimeoutSeconds
      {
         get
         {
            var timeout = _dynamicConfig.RemotingTimeoutSeconds;
            // Only exactly zero falls back to the remoting default; unlike the database timeout, a
            // negative value is returned unchanged.
            return timeout == 0 ? RemotingSection.TimeoutSecondsDefault : timeout;
         }
      }

      public static int RemotingTimeoutForConnectionTest
      {
         get
         {
            var timeout = _dynamicConfig.RemotingTimeoutForConnectionTest;
            // Same zero-only fallback, using the connection-test default.
            return timeout == 0 ? RemotingSection.RemotingTimeoutForConnectionTestDefault : timeout;
         }
      }

      public static List<string> UpdateManagerServers
      {
         get
         {
            // Empty segments are removed, so um1;;um2; yields two servers. The stored value is
            // split directly, so it must not be null.
            return new List<string>(_dynamicConfig.UpdateManagerServers.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries));
         }
      }

      public static bool ReinjectDeletedMails
      {
         get { return _dynamicConfig.ReinjectDeletedMails; }
      }

      public static bool UserRequestSync
      {
         get { return _dynamicConfig.UserRequestSync; }
      }

      public static TimeSpan ExpirationTime
      {
         // Stored as minutes and converted on each read; for example, 90 gives one hour thirty
         // minutes.
         get { return TimeSpan.FromMinutes(_dynamicConfig.ExpirationTimeMinutes); }
      }

      public static long MaxChangeLogEntries
      {
         get { return _dynamicConfig.MaxChangeLogEntries; }
      }

      public static TimeSpan MaxTokenAge
      {
         // Stored in days; for example, 30 gives a thirty-day span.
         get { return TimeSpan.FromDays(_dynamicConfig.MaxTokenAgeDays); }
      }

      public static bool UseDatabasesFromBridgeHead
      {
         get { return _dynamicConfig.UseDatabasesFromBridgeHead; }
      }

      public static bool ReadOnly
      {
         get { return _dynamicConfig.ReadOnly; }
      }

      public static bool UseConfigDataFromDatabase
      {
         get { return _dynamicConfig.UseConfigDataFromDatabase; }
      }

      public static SellenorDuration UserLicenseWarning
      {
         get { return SellenorDuration.FromDays(_dynamicConfig.UserLicenseWarningDays); }
      }

      /// <summary>
      /// Number of e-mail headers fetched from the database per request during quarantine processing.
      /// Controls the batch size for chunked database queries to limit memory usage.
      /// </summary>
      public static int QuarantineProcessChunkSize
      {
         get
         {
            var chunkSize = _dynamicConfig.QuarantineProcessChunkSize;
            // Zero means unset and is replaced by the general default; any other value, including
            // a negative one, is returned as configured.
            return chunkSize == 0 ? GeneralSection.QuarantineProcessChunkSizeDefault : chunkSize;
         }
      }

      public static string DataProtectionPassword
      {
         // Null is normalised to an empty string, so callers never receive null.
         get { return _dynamicConfig.DataProtectionPassword ?? string.Empty; }
      }

      public static bool ReleaseFromQuarantineAsync
      {
         get { return _dynamicConfig.ReleaseFromQuarantineAsync; }
      }

      /// <summary>
      /// Groups the distributed cache settings. Reading any member touches the shared static field
      /// and so triggers the same one-time load as the outer class.
      /// </summary>
      public static class DistributedCache
      {
         public static bool Enabled
         {
            get { return _dynamicConfig.DistributedCacheEnabled; }
         }

         public static string Server
         {
            get { return _dynamicConfig.DistributedCacheServer; }
         }

         public static string DatabaseName
         {
            get { return _dynamicConfig.DistributedCacheDatabaseName; }
         }

         public static DatabaseType DatabaseType
         {
            get { return _dynamicConfig.DistributedCacheDatabaseType; }
         }

         public static string User
         {
            get { return _dynamicConfig.DistributedCacheUser; }
         }

         public static string Password
         {
            get { return _dynamicConfig.DistributedCachePassword; }
         }

         public static string PasswordEncrypted
         {
            get { return _dynamicConfig.DistributedCachePasswordEncrypted; }
         }

         public static string Provider
         {
            get { return _dynamicConfig.DistributedCacheProvider; }
         }

         public static string ConnectionStringRaw
         {
            get { return _dynamicConfig.DistributedCacheConnectionStringRaw; }
         }

         public static DatabaseConnection DatabaseConnection
         {
            get { return _dynamicConfig.DistributedCacheDatabaseConnection; }
         }
      }

      public static bool MultiTenant
      {
         get { return _dynamicConfig.MultiTenant; }
      }

      public static string TenantConfigTemplateLocation
      {
         // Resolved with MakeAbsolutePath on every read, so an unset location returns an empty
         // string and a relative one is anchored at the data directory first.
         get { return MakeAbsolutePath(_dynamicConfig.TenantConfigTemplateLocation); }
      }

      public static string MasterConfigTemplateLocation
      {
         get { return MakeAbsolutePath(_dynamicConfig.MasterConfigTemplateLocation); }
      }

      public static string ServerConfigTemplateLocation
      {
         get { return MakeAbsolutePath(_dynamicConfig.ServerConfigTemplateLocation); }
      }

      public static string ToolServerTemplateLocation
      {
         get { return MakeAbsolutePath(_dynamicConfig.ToolServerTemplateLocation); }
      }

      public static bool MultiTenantAllowSameLoginDomain
      {
         get { return _dynamicConfig.MultiTenantAllowSameLoginDomain; }
      }

      public static bool MultiTenantAllowSameAssignedDomain
      {
         get { return _dynamicConfig.MultiTenantAllowSameAssignedDomain; }
      }

      public static string ExternalWebClientUrl
      {
         get { return _dynamicConfig.ExternalWebClientUrl; }
      }

      public static int MaxConfigBackups
      {
         get { return _dynamicConfig.MaxConfigBackups; }
      }

      public static bool MigrateTntFromXmlToSql
      {
         get
         {
            // A one-shot flag. When it reads true, it is cleared and the configuration is saved
            // before true is returned, so only the first reader sees true and later reads return
            // false until the setting is set again. Reading it anywhere, even from a debugger
            // watch, consumes it.
            var val = _dynamicConfig.MigrateTntFromXmlToSql;
            if (val)
            {
               _dynamicConfig.MigrateTntFromXmlToSql = false;
               _dynamicConfig.Save();
            }

            return val;
         }
      }

      public static IEnumerable<string> MefSearchPath
      {
         // Returns a single entry, the bin folder under the install directory, rebuilt on each
         // read.
         get { return new[] { Path.Combine(WebConfigHelper.GetInstallPath(), "bin") ?? "" }; }
      }

      public static bool ResetSecurityContext
      {
         get
         {
            // Same one-shot behaviour as MigrateTntFromXmlToSql: a true value is cleared and saved
            // on the first read.
            var val = _dynamicConfig.ResetSecurityContext;
            if (val)
            {
               _dynamicConfig.ResetSecurityContext = false;
               _dynamicConfig.Save();
            }
            return val;
         }
      }

      /// <summary>
      /// The three role group arrays are returned straight from the configuration object, with no
      /// default or null check applied in this class.
      /// </summary>
      public static string[] AccessRoleGroups => _dynamicConfig.AccessRoleGroups;

      public static string[] AdminRoleGroups => _dynamicConfig.AdminRoleGroups;

      public static string[] ReviewRoleGroups => _dynamicConfig.ReviewRoleGroups;

      /// <summary>
      /// Single sign-on cache settings. The expiration values are already TimeSpan values in the
      /// configuration object and are passed through unconverted.
      /// </summary>
      public static class ActiveDirectorySingleSignOnCache
      {
         public static bool Enabled
         {
            get { return _dynamicConfig.ADSingleSignOnCacheEnabled; }
         }

         public static bool ADSingleSignOnCachePreloadingEnabled
         {
            get { return _dynamicConfig.ADSingleSignOnCachePreloadingEnabled; }
         }

         public static long SizeLimit
         {
            get { return _dynamicConfig.ADSingleSignOnCacheSizeLimit; }
         }

         public static TimeSpan ExpirationScanFrequency
         {
            get { return _dynamicConfig.ADSingleSignOnCacheExpirationScanFrequency; }
         }

         public static TimeSpan AbsoluteExpirationRelativeToNow
         {
            get { return _dynamicConfig.ADSingleSignOnCacheAbsoluteExpirationRelativeToNow; }
         }

         public static bool UseDistributedCache
         {
            get { return _dynamicConfig.ADSingleSignOnCacheUseDistributedCache; }
         }
      }

      /// <summary>
      /// Per-module limits and switches, one nested class per module, each reading straight from
      /// the shared configuration.
      /// </summary>
      public static class Modules
      {
         public static class Clerk
         {
            public static long MaxAbsencesPerUser
            {
               get { return _dynamicConfig.MaxClerkAbsencesPerUser; }
            }
         }

         public static class Jobs
         {
            public static int MaxConditionsNesting
            {
               get { return _dynamicConfig.MaxConditionsNesting; }
            }
         }

         public static class Trailer
         {
            public static bool DisallowChangeOnUse
            {
               get => _dynamicConfig.DisallowChangeOnUse; 
            }
         }
      }
   }
}
