/*
 * Declares the read side of the webclient's dynamic configuration as a flat set of getters. It
 * covers token and change-log limits, directory settings (AD, account forest, LDIF and Azure),
 * per-role database connections, the distributed cache, remoting and role groups, plus three
 * methods for persistence. Code that only reads settings depends on this contract, and
 * IDynConfigInternal extends it with setters for secrets and raw database fields. The interface
 * sets no required order for SaveNeeded, Reload and Save; that is left to the implementing class.
 */
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.ConfigData.Webclient.DynamicConfigurations
{
   /// <summary>
   /// Dynamic webclient configuration read-only interface. See <see cref="IDynConfigInternal"/> for the writer interface.
   /// </summary>
   public interface IDynConfig
   {
      /// <summary>
      /// Apart from the setters noted below, these three methods are the only members that act
      /// rather than report. The interface does not say what SaveNeeded compares against.
      /// </summary>
      bool SaveNeeded();
      void Reload();
      void Save();

      double ExpirationTimeMinutes { get; }
      double MaxTokenAgeDays { get; }
      int MaxChangeLogEntries { get; }
      bool ReadOnly { get; }

      bool UseConfigDataFromDatabase { get; }
      bool UseDatabasesFromBridgeHead { get; }

      long UserLicenseWarningDays { get; }

      int QuarantineProcessChunkSize { get; }

      /// <summary>
      /// DataProtectionPassword and the other secrets are read-only here; IDynConfigInternal
      /// redeclares them with setters and adds Encrypted counterparts.
      /// </summary>
      string DataProtectionPassword { get; }
      bool ReleaseFromQuarantineAsync { get; }


      bool MultiTenant { get; }
      string TenantConfigTemplateLocation { get; }
      string MasterConfigTemplateLocation { get; }
      string ServerConfigTemplateLocation { get; }
      string ToolServerTemplateLocation { get; }

      string ExternalWebClientUrl { get; }

      bool MultiTenantAllowSameLoginDomain { get; }
      bool MultiTenantAllowSameAssignedDomain { get; }
      int MaxConfigBackups { get; }
      /// <summary>
      /// This is one of the few members with a setter even on this read-only contract, so a
      /// reference typed as IDynConfig can still change it.
      /// </summary>
      bool MigrateTntFromXmlToSql { get; set; }


      string DirectoryType { get; }
      string ADRootUser { get; }
      string ADRootGroup { get; }
      string ADServer { get; }

      string ADUser { get; }
      string ADPassword { get; }
      string ADFilterUser { get; }
      string ADFilterGroup { get; }
      string ADGroupPattern { get; }
      int ADGroupSearchDepth { get; }
      bool LdapOverSsl { get; }

      bool ADSingleSignOnCacheEnabled { get; }
      /// <summary>
      /// Determines whether at application startup AD users and role groups and assigned users should be retrieved and stored in the cache eagerly.
      /// Note that this means that application startup will take longer.
      /// </summary>
      bool ADSingleSignOnCachePreloadingEnabled { get; }

      long ADSingleSignOnCacheSizeLimit { get; }
      /// <summary>
      /// These cache lifetimes are TimeSpan values, while the other durations in this interface are
      /// plain numbers whose units rest only on their names.
      /// </summary>
      TimeSpan ADSingleSignOnCacheExpirationScanFrequency { get; }
      TimeSpan ADSingleSignOnCacheAbsoluteExpirationRelativeToNow { get; }
      /// <summary>
      /// Determines whether the AD cache should use distributed cache or memory cache. If set to false, memory cache is used.
      /// </summary>
      bool ADSingleSignOnCacheUseDistributedCache { get; }


      bool UseADAccountForest { get; }

      string ADAccountForestRootUser { get; }
      string ADAccountForestRootGroup { get; }
      string ADAccountForestServer { get; }

      string ADAccountForestUser { get; }
      string ADAccountForestPassword { get; }
      string ADAccountForestFilterUser { get; }
      string ADAccountForestFilterGroup { get; }
      string ADAccountForestGroupPattern { get; }
      int ADAccountForestGroupSearchDepth { get; }


      string LDIFFilename { get; }


      string AzureClientId { get; }
      string AzureClientSecretKey { get; }
      /// <summary>
      /// Unlike the other Azure values, this one is settable, so it can change at runtime through
      /// any IDynConfig reference.
      /// </summary>
      int AzureClientTimeout { get; set; }

      string ConsentAppId { get; }
      string ConsentAppSecretKey { get; }

      string AzurePSClientId { get; }
      string AzureTenantId { get; }

      string AzureIdentifierLDIFField { get; }
      int AzureGroupSearchDepth { get; }
      string AzureFilterContacts { get; }
      string AzureFilterGroups { get; }
      string AzureFilterUsers { get; }


      /// <summary>
      /// Each connection role is exposed as a ready-made connection object. The separate server,
      /// name, type, user and password fields for the same roles appear only on IDynConfigInternal.
      /// </summary>
      MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionAdmin { get; }
      MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionReviewer { get; }
      MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionUser { get; }
      MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionStatistics { get; }
      MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionWebClientDB { get; }
      /// <summary>
      /// This member returns TNT.DatabaseConnection, a different type from its siblings, so code
      /// handling both cannot hold them in one variable.
      /// </summary>
      TNT.DatabaseConnection DatabaseConnectionWebClientRaw { get; }
      MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionConfig { get; }


      long DatabaseConnectionTimeoutSeconds { get; }


      bool DistributedCacheEnabled { get; }
      string DistributedCacheServer { get; }
      string DistributedCacheDatabaseName { get; }
      /// <summary>
      /// The distributed cache keeps its connection fields on this read interface, and its
      /// password, encrypted password, provider and raw connection string are all settable, unlike
      /// the per-role database fields kept on IDynConfigInternal.
      /// </summary>
      TC.Root.DatabaseType DistributedCacheDatabaseType { get; }
      string DistributedCacheUser { get; }
      string DistributedCachePassword { get; set; }
      string DistributedCachePasswordEncrypted { get; set; }
      string DistributedCacheProvider { get; set; }
      string DistributedCacheConnectionStringRaw { get; set; }
      MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DistributedCacheDatabaseConnection { get; }


      string AllAccessPassword { get; }

      int InjectTo { get; }
      string BridgeHead { get; }

      int RemotingPort { get; }
      int RemotingTimeoutSeconds { get; }
      int RemotingTimeoutForConnectionTest { get; }
      string UpdateManagerServers { get; }

      bool ReinjectDeletedMails { get; }
      bool UserRequestSync { get; }

      /// <summary>
      /// ResetSecurityContext can be set through this read interface as well.
      /// </summary>
      bool ResetSecurityContext { get; set; }

      /// <summary>
      /// The role groups are returned as arrays, so a caller can change their elements unless the
      /// implementation hands out a copy.
      /// </summary>
      string[] AccessRoleGroups { get; }
      string[] AdminRoleGroups { get; }
      string[] ReviewRoleGroups { get; }

      IEnumerable<WebClient.ScriptingUser> ScriptingUsers { get; }

      long MaxClerkAbsencesPerUser { get; }

      int MaxConditionsNesting { get; }
      bool DisallowChangeOnUse { get; }
   }
}
