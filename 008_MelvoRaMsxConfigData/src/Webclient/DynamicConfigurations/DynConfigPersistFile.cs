/*
 * Keeps one settings file as a live in-memory object. The constructor and Reload parse the file
 * into a Config2Xml instance held in _cfg. Most properties then read from, or write into, one
 * section of that instance at the moment they are called. Setters only change memory: nothing
 * reaches disk until Save rewrites the whole file from _cfg, and Reload drops any unsaved edits.
 * SaveNeeded writes the running product version into _cfg when the stored one differs, so a true
 * result should be followed by Save. Each database section parses its type text into DatabaseType
 * with a fallback and builds a connection from its resolved clear-text connection string.
 */
using System.Collections.Generic;
using System.IO;
using TNT;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData.WebClient;
using System;
using Version = MelvoRa.Msx.Application.Version;
using DatabaseConnection = MelvoRa.Gemini.ToolConfiguration.DatabaseConnection;
using DatabaseType = TC.Root.DatabaseType;

namespace MelvoRa.Msx.ConfigData.Webclient.DynamicConfigurations
{
    [System.Diagnostics.DebuggerDisplay("Dynamic configuration using '{Configuration.makeLogStringFromPath(Filename_)}'")]
    public class DynConfigPersistFile : IDynConfigInternal
    {
        private const string StatusDomain = "Dynamic Config";
        /// <summary>
        /// Path of the settings file, fixed at construction and used for every load and save, so
        /// one instance never switches files.
        /// </summary>
        private readonly string                          _filename;
        /// <summary>
        /// Replaced as a whole by Reload, so properties show the reloaded values on their next
        /// read. Collections or objects fetched earlier still belong to the old instance.
        /// </summary>
        private          MelvoRa.Msx.ConfigData.WebClient.Config2Xml _cfg;

        public DynConfigPersistFile(string filename)
        {
            _filename = filename;
            // Loading happens at once. A missing file yields defaults, but a file that exists and
            // cannot be opened or parsed makes the constructor throw.
            _cfg      = LoadInternal();
        }

        /// <summary>
        /// Splits a semicolon-separated list and drops empty pieces, without trimming: "a;;b;"
        /// gives ["a","b"], while "a; b" gives ["a"," b"]. Null input returns null rather than an
        /// empty array.
        /// </summary>
        private string[] Split(string str)
        {
            return str?.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);
        }

        public bool SaveNeeded()
        {
            string curVersion = Version.GetProductVersionAsString();
            // The comparison ignores case under the invariant culture. A null stored version never
            // equals the current one, so a file that lacks a version always reports that a save is
            // needed.
            bool   result     = !string.Equals(_cfg.Version, curVersion, StringComparison.InvariantCultureIgnoreCase);
            if (result)
            {
                // Only the in-memory copy is stamped. A second call returns false even if Save was
                // never called, so the caller that got true must persist the change.
                _cfg.Version = curVersion;
            }

            return result;
        }

        public void Reload()
        {
            // Any value changed through a setter since the last Save is lost here, because the
            // freshly parsed object replaces the old one.
            _cfg = LoadInternal();
        }

        public void Save()
        {
            // Writes the whole current state, including values set through the setters and any
            // version stamped by SaveNeeded.
            SaveInternal();
        }

        #region IDynConfig
       
        /// <summary>
        /// These values are passed through exactly as parsed; no range or sign checks happen at
        /// this level.
        /// </summary>
        public double ExpirationTimeMinutes => _cfg.General.ExpirationTimeMinutes;
        public double MaxTokenAgeDays       => _cfg.General.MaxTokenAgeDays;

        public bool   ReadOnly        => _cfg.General.ReadOnly;

        #region webclient config
        public int MaxChangeLogEntries => _cfg.General.MaxChangeLogEntries;
        public bool UseConfigDataFromDatabase => _cfg.General.UseConfigDataFromDatabase;
        public bool UseDatabasesFromBridgeHead => _cfg.General.UseDatabasesFromBridgeHead;
        public long UserLicenseWarningDays         => _cfg.General.UserLicenseWarningDays;
        public int QuarantineProcessChunkSize => _cfg.General.QuarantineProcessChunkSize;
        public bool ReleaseFromQuarantineAsync => _cfg.General.ReleaseFromQuarantineAsync;

        /// <summary>
        /// The clear and encrypted forms are stored as separate fields. Setting one here does not
        /// derive or clear the other.
        /// </summary>
        public string DataProtectionPassword
        {
            get => _cfg.General.DataProtectionPassword;
            set => _cfg.General.DataProtectionPassword = value;
        }
        public string DataProtectionPasswordEncrypted
        {
            get => _cfg.General.DataProtectionPasswordEncrypted;
            set => _cfg.General.DataProtectionPasswordEncrypted = value;
        }

        /// <summary>
        /// Returned as the raw stored string; unlike the role groups it is not split here.
        /// </summary>
        public string UpdateManagerServers => _cfg.General.UpdateManagerServers;

        #endregion

        #region multi tenant config

        public bool   MultiTenant                     => _cfg.General.MultiTenant;
        /// <summary>
        /// The template locations come from the multi-tenant section, while the MultiTenant flag
        /// itself comes from the general section.
        /// </summary>
        public string TenantConfigTemplateLocation    => _cfg.MultiTenant.TenantConfigTemplateLocation;
        public string MasterConfigTemplateLocation    => _cfg.MultiTenant.MasterConfigTemplateLocation;
        public string ServerConfigTemplateLocation    => _cfg.MultiTenant.ServerConfigTemplateLocation;
        public string ToolServerTemplateLocation      => _cfg.MultiTenant.ToolServerTemplateLocation;
        public string ExternalWebClientUrl            => _cfg.MultiTenant.ExternalWebClientUrl;
        public bool   MultiTenantAllowSameLoginDomain => _cfg.MultiTenant.AllowSameLoginDomain;

        public bool MultiTenantAllowSameAssignedDomain => _cfg.MultiTenant.AllowSameAssignedDomain;
        public int MaxConfigBackups => _cfg.MultiTenant.MaxConfigBackups;
        /// <summary>
        /// The only writable multi-tenant value; a change lasts past a restart only if Save is
        /// called afterwards.
        /// </summary>
        public bool MigrateTntFromXmlToSql
        {
            get => _cfg.MultiTenant.MigrateTntFromXmlToSql;
            set => _cfg.MultiTenant.MigrateTntFromXmlToSql = value;
        }
        #endregion

        #region Authorization

        public string DirectoryType => _cfg.Directory.DirectoryType;

        /// <summary>
        /// Like the other password pairs, the clear and encrypted values are independent fields of
        /// the directory section.
        /// </summary>
        public string  ADPassword                   { get => _cfg.Directory.ADPassword;                set => _cfg.Directory.ADPassword = value; }
        public string  ADRootUser                   => _cfg.Directory.ADRootUser;
        public string  ADRootGroup                  => _cfg.Directory.ADRootGroup;
        public string  ADServer                     => _cfg.Directory.ADServer;
        public string  ADUser                       => _cfg.Directory.ADUser;
        public string  ADFilterUser                 => _cfg.Directory.ADFilterUser;
        public string  ADFilterGroup                => _cfg.Directory.ADFilterGroup;
        public string  ADGroupPattern               => _cfg.Directory.ADGroupPattern;
        public int     ADGroupSearchDepth           => _cfg.Directory.ADGroupSearchDepth;
        public bool    LdapOverSsl                  => _cfg.Directory.LdapOverSsl;
        public bool    UseADAccountForest           => _cfg.Directory.UseADAccountForest;
        public string  ADAccountForestRootUser      => _cfg.Directory.ADAccountForestRootUser;
        public string  ADAccountForestRootGroup     => _cfg.Directory.ADAccountForestRootGroup;
        public string  ADAccountForestServer        => _cfg.Directory.ADAccountForestServer;
        public string  ADAccountForestUser          => _cfg.Directory.ADAccountForestUser;
        public string  ADAccountForestPassword      { get => _cfg.Directory.ADAccountForestPassword;          set => _cfg.Directory.ADAccountForestPassword = value; }
        /// <summary>
        /// The user and group filters are taken from the directory section of the settings file; it holds
        /// no group pattern, so that one stays null.
        /// </summary>
        public string ADAccountForestFilterUser => _cfg.Directory.ADAccountForestFilterUser;
        public string ADAccountForestFilterGroup => _cfg.Directory.ADAccountForestFilterGroup;
        public string ADAccountForestGroupPattern {get;}
        public int ADAccountForestGroupSearchDepth => _cfg.Directory.ADAccountForestGroupSearchDepth;

        /// <summary>
        /// The single sign-on cache values come from a nested object inside the directory section,
        /// read through on every access.
        /// </summary>
        public bool       ADSingleSignOnCacheEnabled                 => _cfg.Directory.ADSingleSignOnCache.Enabled;
        public bool       ADSingleSignOnCachePreloadingEnabled       => _cfg.Directory.ADSingleSignOnCache.PreloadCacheEnabled;
        public long       ADSingleSignOnCacheSizeLimit               => _cfg.Directory.ADSingleSignOnCache.SizeLimit;
        /// <summary>
        /// Stored as minutes and converted on each read: a stored 5 gives a TimeSpan of five
        /// minutes, and fractional values are allowed because FromMinutes takes a double.
        /// </summary>
        public TimeSpan   ADSingleSignOnCacheExpirationScanFrequency => TimeSpan.FromMinutes(_cfg.Directory.ADSingleSignOnCache.ExpirationScanFrequency);
        /// <summary>
        /// Uses the same minutes-to-TimeSpan conversion as the scan frequency above.
        /// </summary>
        public TimeSpan   ADSingleSignOnCacheAbsoluteExpirationRelativeToNow => TimeSpan.FromMinutes(_cfg.Directory.ADSingleSignOnCache.AbsoluteExpirationRelativeToNow);
        public bool       ADSingleSignOnCacheUseDistributedCache => _cfg.Directory.ADSingleSignOnCache.UseDistributedCache;
        public string ADPasswordEncrypted
        {
            get => _cfg.Directory.ADPasswordEncrypted;
            set => _cfg.Directory.ADPasswordEncrypted = value;
        }
        public string ADAccountForestPasswordEncrypted
        {
            get => _cfg.Directory.ADAccountForestPasswordEncrypted;
            set => _cfg.Directory.ADAccountForestPasswordEncrypted = value;
        }

        public string LDIFFilename => _cfg.Directory.LDIFFilename;

        public string AzureClientId    => _cfg.Directory.AzureClientId;
        public string ConsentAppId     => _cfg.Directory.ConsentAppId;
        public string AzurePSClientId  => _cfg.Directory.AzurePSClientId;
        public string AzureTenantId    => _cfg.Directory.AzureTenantId;
        public string AzureIdentifierLDIFField => _cfg.Directory.AzureIdentifierLDIFField;
        public int    AzureGroupSearchDepth    => _cfg.Directory.AzureGroupSearchDepth;
        public string AzureFilterContacts      => _cfg.Directory.AzureFilterContacts;
        public string AzureFilterGroups        => _cfg.Directory.AzureFilterGroups;
        public string AzureFilterUsers         => _cfg.Directory.AzureFilterUsers;
        public string AzureClientSecretKey
        {
            get => _cfg.Directory.AzureClientSecretKey;
            set => _cfg.Directory.AzureClientSecretKey = value;
        }
        public string AzureClientSecretKeyEncrypted
        {
            get => _cfg.Directory.AzureClientSecretKeyEncrypted;
            set => _cfg.Directory.AzureClientSecretKeyEncrypted = value;
        }
        /// <summary>
        /// Passed through as stored; the unit is whatever the directory section holds.
        /// </summary>
        public int AzureClientTimeout
        {
            get => _cfg.Directory.AzureClientTimeout;
            set => _cfg.Directory.AzureClientTimeout = value;
        }
        public string ConsentAppSecretKey
        {
            get => _cfg.Directory.ConsentAppSecretKey;
            set => _cfg.Directory.ConsentAppSecretKey = value;
        }
        public string ConsentAppSecretKeyEncrypted
        {
            get => _cfg.Directory.ConsentAppSecretKeyEncrypted;
            set => _cfg.Directory.ConsentAppSecretKeyEncrypted = value;
        }

        public string DatabaseServerAdmin => _cfg.DatabaseAdmin.Server;
        public string DatabaseNameAdmin   => _cfg.DatabaseAdmin.Name;
        public DatabaseType DatabaseTypeAdmin {
            get
            {
                // This overload is case-sensitive, so the text must match the enum member's
                // spelling exactly. Null, empty or unmatched text falls back to MsSqlServerOle. A
                // purely numeric string parses to that number even if no member has it.
                if (!Enum.TryParse(_cfg.DatabaseAdmin.DatabaseType, out DatabaseType res))
                {
                    res = DatabaseType.MsSqlServerOle;
                }

                return res;
            }
        }
        public DatabaseConnection DatabaseConnectionAdmin
        {
            get
            {
                string connectionString = _cfg.DatabaseAdmin.GetResolvedConnectionStringClearText();
                // A new connection object is built on every read, always with UseSqlClient set to
                // true and the type from DatabaseTypeAdmin.
                return new DatabaseConnection() {UseSqlClient = true, ConnectionString = connectionString, Type = DatabaseTypeAdmin};
            }
        }
        public string DatabaseUserAdmin   => _cfg.DatabaseAdmin.User;

        public string DatabasePasswordAdmin
        {
            get => _cfg.DatabaseAdmin.Password;
            set => _cfg.DatabaseAdmin.Password = value;
        }
        public string DatabasePasswordAdminEncrypted
        {
            get => _cfg.DatabaseAdmin.PasswordEncrypted;
            set => _cfg.DatabaseAdmin.PasswordEncrypted = value;
        }
        public string DatabaseProviderAdmin
        {
            get => _cfg.DatabaseAdmin.Provider;
            set => _cfg.DatabaseAdmin.Provider = value;
        }
        /// <summary>
        /// The raw connection string as stored, unlike the resolved clear-text form used to build
        /// DatabaseConnectionAdmin.
        /// </summary>
        public string DatabaseConnectionStringAdminRaw
        {
            get => _cfg.DatabaseAdmin.ConnectionString;
            set => _cfg.DatabaseAdmin.ConnectionString = value;
        }

        public string DatabaseServerReviewer => _cfg.DatabaseReviewer.Server;
        public string DatabaseNameReviewer   => _cfg.DatabaseReviewer.Name;
        public DatabaseType DatabaseTypeReviewer
        {
            get
            {
                // Same case-sensitive parse and MsSqlServerOle fallback as the admin database
                // type.
                if (!Enum.TryParse(_cfg.DatabaseReviewer.DatabaseType, out DatabaseType res))
                {
                    res = DatabaseType.MsSqlServerOle;
                }

                return res;
            }
        }
        public DatabaseConnection DatabaseConnectionReviewer
        {
            get
            {
                string connectionString = _cfg.DatabaseReviewer.GetResolvedConnectionStringClearText();
                // Each read creates a fresh connection object from the reviewer section's resolved
                // connection string.
                return new DatabaseConnection() { UseSqlClient = true, ConnectionString = connectionString, Type = DatabaseTypeReviewer};
            }
        }
        public string DatabaseUserReviewer   => _cfg.DatabaseReviewer.User;
        public string DatabasePasswordReviewer
        {
            get => _cfg.DatabaseReviewer.Password;
            set => _cfg.DatabaseReviewer.Password = value;
        }
        public string DatabasePasswordReviewerEncrypted
        {
            get => _cfg.DatabaseReviewer.PasswordEncrypted;
            set => _cfg.DatabaseReviewer.PasswordEncrypted = value;
        }
        public string DatabaseProviderReviewer
        {
            get => _cfg.DatabaseReviewer.Provider;
            set => _cfg.DatabaseReviewer.Provider = value;
        }
        public string DatabaseConnectionStringReviewerRaw
        {
            get => _cfg.DatabaseReviewer.ConnectionString;
            set => _cfg.DatabaseReviewer.ConnectionString = value;
        }

        public string DatabaseServerStatistics => _cfg.DatabaseStatistics.Server;
        public string DatabaseNameStatistics => _cfg.DatabaseStatistics.Name;
        public DatabaseType DatabaseTypeStatistics {
            get
            {
                // Same case-sensitive parse with the MsSqlServerOle fallback.
                if (!Enum.TryParse(_cfg.DatabaseStatistics.DatabaseType, out DatabaseType res))
                {
                    res = DatabaseType.MsSqlServerOle;
                }

                return res;
            }
        }
        public DatabaseConnection DatabaseConnectionStatistics
        {
            get
            {
                string connectionString = _cfg.DatabaseStatistics.GetResolvedConnectionStringClearText();
                // Built anew on every access; the caller owns the returned object.
                return new DatabaseConnection() { UseSqlClient = true, ConnectionString = connectionString, Type = DatabaseTypeStatistics};
            }
        }
        public string DatabaseUserStatistics => _cfg.DatabaseStatistics.User;
        public string DatabasePasswordStatistics
        {
            get => _cfg.DatabaseStatistics.Password;
            set => _cfg.DatabaseStatistics.Password = value;
        }
        public string DatabasePasswordStatisticsEncrypted
        {
            get => _cfg.DatabaseStatistics.PasswordEncrypted;
            set => _cfg.DatabaseStatistics.PasswordEncrypted = value;
        }
        public string DatabaseProviderStatistics
        {
            get => _cfg.DatabaseStatistics.Provider;
            set => _cfg.DatabaseStatistics.Provider = value;
        }
        public string DatabaseConnectionStringStatisticsRaw
        {
            get => _cfg.DatabaseStatistics.ConnectionString;
            set => _cfg.DatabaseStatistics.ConnectionString = value;
        }

        public string DatabaseServerUser => _cfg.DatabaseUser.Server;
        public string DatabaseNameUser => _cfg.DatabaseUser.Name;
        public DatabaseType DatabaseTypeUser {
            get
            {
                // Same case-sensitive parse with the MsSqlServerOle fallback.
                if (!Enum.TryParse(_cfg.DatabaseUser.DatabaseType, out DatabaseType res))
                {
                    res = DatabaseType.MsSqlServerOle;
                }

                return res;
            }
        }
        public DatabaseConnection DatabaseConnectionUser
        {
            get
            {
                string connectionString = _cfg.DatabaseUser.GetResolvedConnectionStringClearText();
                // Each read yields a new connection for the user database section.
                return new DatabaseConnection() { UseSqlClient = true, ConnectionString = connectionString, Type = DatabaseTypeUser};
            }
        }
        public string DatabaseUserUser => _cfg.DatabaseUser.User;
        public string DatabasePasswordUser
        {
            get => _cfg.DatabaseUser.Password;
            set => _cfg.DatabaseUser.Password = value;
        }
        public string DatabasePasswordUserEncrypted
        {
            get => _cfg.DatabaseUser.PasswordEncrypted;
            set => _cfg.DatabaseUser.PasswordEncrypted = value;
        }
        public string DatabaseProviderUser
        {
            get => _cfg.DatabaseUser.Provider;
            set => _cfg.DatabaseUser.Provider = value;
        }
        public string DatabaseConnectionStringUserRaw
        {
            get => _cfg.DatabaseUser.ConnectionString;
            set => _cfg.DatabaseUser.ConnectionString = value;
        }

        public string DatabaseServerWebClientDB => _cfg.WebClientDB.Server;
        public string DatabaseNameWebClientDB => _cfg.WebClientDB.Name;
        public DatabaseType DatabaseTypeWebClientDB {
            get
            {
                // Passes true for ignoreCase, so "mssqlserverole" matches here, unlike the
                // case-sensitive parses used for the other sections.
                if (!Enum.TryParse(_cfg.WebClientDB.DatabaseType, true, out DatabaseType res))
                {
                    res = DatabaseType.MsSqlServerOle;
                }

                return res;
            }
        }
        public DatabaseConnection DatabaseConnectionWebClientDB
        {
            get
            {
                string connectionString = _cfg.WebClientDB.GetResolvedConnectionStringClearText();
                // Fresh connection per read, typed with the case-insensitively parsed WebClientDB
                // type.
                return new DatabaseConnection() { UseSqlClient = true, ConnectionString = connectionString, Type = DatabaseTypeWebClientDB};
            }
        }
        /// <summary>
        /// Any read of this property always throws for a file-backed instance. Callers going
        /// through the interface must not touch it here.
        /// </summary>
        public TNT.DatabaseConnection DatabaseConnectionWebClientRaw => throw new Exception("Cannot create an object of type TNT.DatabaseConnection in " + GetType().Name);
        public string DatabaseUserWebClientDB => _cfg.WebClientDB.User;
        public string DatabasePasswordWebClientDB
        {
            get => _cfg.WebClientDB.Password;
            set => _cfg.WebClientDB.Password = value;
        }
        public string DatabasePasswordWebClientDBEncrypted
        {
            get => _cfg.WebClientDB.PasswordEncrypted;
            set => _cfg.WebClientDB.PasswordEncrypted = value;
        }
        public string DatabaseProviderWebClientDB
        {
            get => _cfg.WebClientDB.Provider;
            set => _cfg.WebClientDB.Provider = value;
        }
        public string DatabaseConnectionStringWebClientDBRaw
        {
            get => _cfg.WebClientDB.ConnectionString;
            set => _cfg.WebClientDB.ConnectionString = value;
        }

        public bool DistributedCacheEnabled => _cfg.DistributedCache.Enabled;
        public string DistributedCacheServer => _cfg.DistributedCache.Server;
        public string DistributedCacheDatabaseName => _cfg.DistributedCache.Name;
        public DatabaseType DistributedCacheDatabaseType {
            get
            {
                // Case-insensitive like the WebClientDB parse, with the same MsSqlServerOle
                // fallback.
                if (!Enum.TryParse(_cfg.DistributedCache.DatabaseType, true, out DatabaseType res))
                {
                    res = DatabaseType.MsSqlServerOle;
                }

                return res;
            }
        }
        /// <summary>
        /// The expression body builds a new object on every read. The connection string is resolved
        /// again each time, so later edits to the section show up.
        /// </summary>
        public DatabaseConnection DistributedCacheDatabaseConnection => new DatabaseConnection()
        {
            UseSqlClient = true, 
            ConnectionString = _cfg.DistributedCache.GetResolvedConnectionStringClearText(), 
            Type = DistributedCacheDatabaseType
        };
        public string DistributedCacheUser => _cfg.DistributedCache.User;
        public string DistributedCachePassword
        {
            get => _cfg.DistributedCache.Password;
            set => _cfg.DistributedCache.Password = value;
        }
        public string DistributedCachePasswordEncrypted
        {
            get => _cfg.DistributedCache.PasswordEncrypted;
            set => _cfg.DistributedCache.PasswordEncrypted = value;
        }
        public string DistributedCacheProvider
        {
            get => _cfg.DistributedCache.Provider;
            set => _cfg.DistributedCache.Provider = value;
        }
        public string DistributedCacheConnectionStringRaw
        {
            get => _cfg.DistributedCache.ConnectionString;
            set => _cfg.DistributedCache.ConnectionString = value;
        }
      
        public string DatabaseServerConfig => _cfg.DatabaseConfig.Server;
        public string DatabaseNameConfig   => _cfg.DatabaseConfig.Name;
        public DatabaseType DatabaseTypeConfig {
            get
            {
                // Case-sensitive parse with the MsSqlServerOle fallback.
                if (!Enum.TryParse(_cfg.DatabaseConfig.DatabaseType, out DatabaseType res))
                {
                    res = DatabaseType.MsSqlServerOle;
                }

                return res;
            }
        }
        public DatabaseConnection DatabaseConnectionConfig
        {
            get
            {
                // config database is optional
                if (string.IsNullOrEmpty(_cfg.DatabaseConfig.Name))
                {
                    // Returns null whenever Name is null or empty, even if a server or connection
                    // string is set. No other database section has this check, so callers of this
                    // property alone must handle null.
                    return null;
                }
                string connectionString = _cfg.DatabaseConfig.GetResolvedConnectionStringClearText();
                return new DatabaseConnection() { UseSqlClient = true, ConnectionString = connectionString, Type = DatabaseTypeConfig};
            }
        }
        public string DatabaseUserConfig   => _cfg.DatabaseConfig.User;
        public string DatabasePasswordConfig
        {
            get => _cfg.DatabaseConfig.Password;
            set => _cfg.DatabaseConfig.Password = value;
        }
        public string DatabasePasswordConfigEncrypted
        {
            get => _cfg.DatabaseConfig.PasswordEncrypted;
            set => _cfg.DatabaseConfig.PasswordEncrypted = value;
        }
        public string DatabaseProviderConfig
        {
            get => _cfg.DatabaseConfig.Provider;
            set => _cfg.DatabaseConfig.Provider = value;
        }
        public string DatabaseConnectionStringConfigRaw
        {
            get => _cfg.DatabaseConfig.ConnectionString;
            set => _cfg.DatabaseConfig.ConnectionString = value;
        }
        /// <summary>
        /// Comes from the general section and is not tied to any one database section above.
        /// </summary>
        public long DatabaseConnectionTimeoutSeconds => _cfg.General.DatabaseConnectionTimeoutSeconds;

        public int    InjectTo            => _cfg.Remoting.InjectTo;
        public string BridgeHead
        {
            get
            {
                // Null and empty stored values both fall back to "localhost", so this property
                // never returns null or empty.
                if (!string.IsNullOrEmpty(_cfg.Remoting.BridgeHead))
                {
                    return _cfg.Remoting.BridgeHead;
                }

                return "localhost";
            }
        }
        /// <summary>
        /// Port and timeouts are passed through unchanged; a missing setting gives whatever default
        /// Config2Xml carries.
        /// </summary>
        public int RemotingPort => _cfg.Remoting.Port;
        public int RemotingTimeoutSeconds => _cfg.Remoting.TimeoutSeconds;
        public int RemotingTimeoutForConnectionTest => _cfg.Remoting.RemotingTimeoutForConnectionTest;
        public string AllAccessPassword
        {
            get => _cfg.Remoting.AllAccessPassword;
            set => _cfg.Remoting.AllAccessPassword = value;
        }
        public string AllAccessPasswordEncrypted
        {
            get => _cfg.Remoting.AllAccessPasswordEncrypted;
            set => _cfg.Remoting.AllAccessPasswordEncrypted = value;
        }
        public bool ReinjectDeletedMails => _cfg.Remoting.ReinjectDeletedMails;
        public bool UserRequestSync => _cfg.Remoting.UserRequestSync;

        public bool ResetSecurityContext
        {
            get => _cfg.Roles.ResetSecurityContext;
            set => _cfg.Roles.ResetSecurityContext = value;
        }
        /// <summary>
        /// Each group list is split by Split: null settings give null rather than an empty array,
        /// and entries keep their surrounding spaces.
        /// </summary>
        public string[] AccessRoleGroups => Split(_cfg.Roles.AccessGroups);
        public string[] AdminRoleGroups  => Split(_cfg.Roles.AdminGroups);
        public string[] ReviewRoleGroups => Split(_cfg.Roles.ReviewGroups);
        /// <summary>
        /// Reads from nested module sections; each level must exist in the parsed object for these
        /// reads to succeed.
        /// </summary>
        public long MaxClerkAbsencesPerUser => _cfg.Modules.Clerk.MaxAbsencesPerUser;
        public int MaxConditionsNesting => _cfg.Modules.Jobs.MaxConditionsNesting;

        public bool DisallowChangeOnUse => _cfg.Modules.Trailer.DisallowChangeOnUse;

        public IEnumerable<ScriptingUser> ScriptingUsers
        {
            get => _cfg.ScriptingUsers;
            // The setter copies the incoming sequence into a new list, so later changes to the
            // caller's collection do not reach _cfg. Null is stored as null. The getter returns
            // the stored collection itself.
            set => _cfg.ScriptingUsers = value != null ? new List<ScriptingUser>(value) : null;
        }
        #endregion

        #endregion

        #region InternalMethods

        Config2Xml LoadInternal()
        {
            // A missing file gives a default object, and no file is created. The file first
            // appears on disk at the next Save.
            if (!File.Exists(_filename))
            {
                return new Config2Xml();
            }

            // FileShare.None opens the file exclusively while it is read, so a concurrent open
            // elsewhere fails. The using declaration closes the stream when the method returns.
            using var st = File.Open(_filename, FileMode.Open, FileAccess.Read, FileShare.None);
            return Config2Xml.ReadFromStream(st);
        }

        void SaveInternal()
        {
            // FileMode.Create creates the file or truncates an existing one before writing, so the
            // file ends up holding only what WriteToStream produces. FileShare.None blocks other
            // opens during the write.
            using var st = File.Open(_filename, FileMode.Create, FileAccess.Write, FileShare.None);
            Config2Xml.WriteToStream(_cfg, st);
            // Pushes buffered bytes to the file before the using declaration disposes the stream
            // at the end of the method.
            st.Flush();
        }

        #endregion
    }
}
