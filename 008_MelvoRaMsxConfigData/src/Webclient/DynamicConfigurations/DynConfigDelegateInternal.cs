/*
 * Wraps another IDynConfigInternal instance and passes each interface call straight through to it,
 * so that a derived class can change a few settings and inherit the rest. The wrapped instance is
 * given once to the constructor and kept in a read-only field. Getters read from it, setters write
 * into it and the three methods call it, so this layer holds no configuration values of its own.
 * Because the wrapped object is typed by the interface, it may itself be another delegating
 * wrapper. A call then walks down the chain until some class overrides that member or the
 * innermost instance answers it.
 */
namespace MelvoRa.Msx.ConfigData.Webclient.DynamicConfigurations
{
    // This base class allows to extend the DynConfigDelegateInternal class in a way that it
    // automatically forwards those interface methods that remain unchanged to the underlying
    // instance.
    public abstract class DynConfigDelegateInternal : IDynConfigInternal
    {
        /// <summary>
        /// Fixed at construction and never reassigned. Every member below dereferences it without a
        /// null check, so a null parent lets the constructor succeed but makes the first call to
        /// any member throw NullReferenceException.
        /// </summary>
        private readonly IDynConfigInternal _parent;
        /// <summary>
        /// Exposed to subclasses so that an override can start from the parent's value and adjust
        /// it rather than replace it. For example, an override of MaxChangeLogEntries returning
        /// Parent.MaxChangeLogEntries * 2 yields 200 when the parent reports 100.
        /// </summary>
        protected IDynConfigInternal Parent => _parent;

        /// <summary>
        /// Protected because the class is abstract: the code constructing a subclass decides which
        /// instance becomes the parent, and that choice cannot be changed afterwards.
        /// </summary>
        protected DynConfigDelegateInternal(IDynConfigInternal parent)
        {
            // Stores the reference itself, so the parent object is shared. Changes made to it
            // through other references show up through this wrapper as well.
            _parent = parent;
        }

        /// <summary>
        /// Returns whatever the parent reports. Values a subclass substitutes in its own getter
        /// overrides do not enter into this answer unless SaveNeeded is overridden too.
        /// </summary>
        public virtual bool SaveNeeded()
        {
            return _parent.SaveNeeded();
        }

        /// <summary>
        /// Runs the parent's reload only. A subclass that caches values derived from Parent has to
        /// override this method to discard them, otherwise it keeps returning the values it
        /// computed before the reload.
        /// </summary>
        public virtual void Reload()
        {
            _parent.Reload();
        }

        /// <summary>
        /// Persists through the parent. Setters below also write straight into the parent, so a
        /// value assigned through this wrapper is already part of the parent's state by the time
        /// Save runs.
        /// </summary>
        public virtual void Save()
        {
            _parent.Save();
        }

        /// <summary>
        /// Read-only settings like this one are single-line forwards. A subclass overrides the
        /// getter to substitute a value seen by callers of the wrapper, while the parent's own
        /// value stays as it was.
        /// </summary>
        public virtual double ExpirationTimeMinutes => _parent.ExpirationTimeMinutes;

        public virtual double MaxTokenAgeDays => _parent.MaxTokenAgeDays;

        public virtual int MaxChangeLogEntries => _parent.MaxChangeLogEntries;

        /// <summary>
        /// Worked case: if a subclass overrides this to return true while the parent holds false,
        /// code using the wrapper sees true, but code holding the parent directly still sees false.
        /// </summary>
        public virtual bool ReadOnly => _parent.ReadOnly;

        /// <summary>
        /// Returned unchanged from the parent; this layer adds no defaulting or combination between
        /// this flag and the neighbouring ones.
        /// </summary>
        public virtual bool UseConfigDataFromDatabase => _parent.UseConfigDataFromDatabase;
        
        public virtual bool UseDatabasesFromBridgeHead => _parent.UseDatabasesFromBridgeHead;

        public virtual long UserLicenseWarningDays => _parent.UserLicenseWarningDays;

        public virtual int QuarantineProcessChunkSize => _parent.QuarantineProcessChunkSize;

        public virtual bool ReleaseFromQuarantineAsync => _parent.ReleaseFromQuarantineAsync;

        public virtual bool MultiTenant => _parent.MultiTenant;

        public virtual string TenantConfigTemplateLocation => _parent.TenantConfigTemplateLocation;

        /// <summary>
        /// The template locations are passed on as the parent's strings. This layer does no path
        /// handling, so an empty or null value reaches the caller unchanged.
        /// </summary>
        public virtual string MasterConfigTemplateLocation => _parent.MasterConfigTemplateLocation;        
        public virtual string ServerConfigTemplateLocation => _parent.ServerConfigTemplateLocation;        
        public virtual string ToolServerTemplateLocation => _parent.ToolServerTemplateLocation;

        public virtual string ExternalWebClientUrl => _parent.ExternalWebClientUrl;

        public virtual bool MultiTenantAllowSameLoginDomain => _parent.MultiTenantAllowSameLoginDomain;

        public virtual bool MultiTenantAllowSameAssignedDomain => _parent.MultiTenantAllowSameAssignedDomain;

        public virtual int MaxConfigBackups => _parent.MaxConfigBackups;

        /// <summary>
        /// Read-write properties forward both accessors to the parent. If a subclass overrides only
        /// the getter, an assignment still lands in the parent while reads return the subclass's
        /// value. The value just written may then differ from what the next read returns, so
        /// override both accessors to keep them in step.
        /// </summary>
        public virtual bool MigrateTntFromXmlToSql
        {
            get => _parent.MigrateTntFromXmlToSql;
            // Writes into the parent immediately; nothing is buffered here, so the change is
            // visible to every other holder of the parent at once.
            set => _parent.MigrateTntFromXmlToSql = value;
        }

        public virtual string DirectoryType => _parent.DirectoryType;

        public virtual string ADRootUser => _parent.ADRootUser;

        public virtual string ADRootGroup => _parent.ADRootGroup;

        public virtual string ADServer => _parent.ADServer;

        public virtual string ADUser => _parent.ADUser;

        public virtual string ADFilterUser => _parent.ADFilterUser;

        public virtual string ADFilterGroup => _parent.ADFilterGroup;

        public virtual string ADGroupPattern => _parent.ADGroupPattern;

        public virtual int ADGroupSearchDepth => _parent.ADGroupSearchDepth;

        public virtual bool LdapOverSsl => _parent.LdapOverSsl;

        public virtual bool ADSingleSignOnCacheEnabled => _parent.ADSingleSignOnCacheEnabled;

        public virtual bool ADSingleSignOnCachePreloadingEnabled => _parent.ADSingleSignOnCachePreloadingEnabled;
        public virtual long ADSingleSignOnCacheSizeLimit => _parent.ADSingleSignOnCacheSizeLimit;
        /// <summary>
        /// TimeSpan is a struct and is returned by value, so callers cannot alter the parent's
        /// setting by modifying the result.
        /// </summary>
        public virtual System.TimeSpan ADSingleSignOnCacheExpirationScanFrequency => _parent.ADSingleSignOnCacheExpirationScanFrequency;
        public virtual System.TimeSpan ADSingleSignOnCacheAbsoluteExpirationRelativeToNow => _parent.ADSingleSignOnCacheAbsoluteExpirationRelativeToNow;
        public virtual bool ADSingleSignOnCacheUseDistributedCache => _parent.ADSingleSignOnCacheUseDistributedCache;

        public virtual bool UseADAccountForest => _parent.UseADAccountForest;

        public virtual string ADAccountForestRootUser => _parent.ADAccountForestRootUser;

        public virtual string ADAccountForestRootGroup => _parent.ADAccountForestRootGroup;

        public virtual string ADAccountForestServer => _parent.ADAccountForestServer;

        public virtual string ADAccountForestUser => _parent.ADAccountForestUser;

        public virtual string ADAccountForestFilterUser => _parent.ADAccountForestFilterUser;

        public virtual string ADAccountForestFilterGroup => _parent.ADAccountForestFilterGroup;

        public virtual string ADAccountForestGroupPattern => _parent.ADAccountForestGroupPattern;

        public virtual int ADAccountForestGroupSearchDepth => _parent.ADAccountForestGroupSearchDepth;

        public virtual string LDIFFilename => _parent.LDIFFilename;

        public virtual string AzureClientId => _parent.AzureClientId;

        public virtual string AzurePSClientId => _parent.AzurePSClientId;

        public virtual string AzureTenantId => _parent.AzureTenantId;

        public virtual string AzureIdentifierLDIFField => _parent.AzureIdentifierLDIFField;

        public virtual int AzureGroupSearchDepth => _parent.AzureGroupSearchDepth;

        public virtual string AzureFilterContacts => _parent.AzureFilterContacts;

        public virtual string AzureFilterGroups => _parent.AzureFilterGroups;

        public virtual string AzureFilterUsers => _parent.AzureFilterUsers;

        /// <summary>
        /// Whatever connection object the parent returns is handed on as is. This layer builds
        /// none, so the parent's rules for creating or reusing these objects apply unchanged.
        /// </summary>
        public virtual MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionAdmin => _parent.DatabaseConnectionAdmin;

        public virtual MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionReviewer => _parent.DatabaseConnectionReviewer;

        public virtual MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionUser => _parent.DatabaseConnectionUser;

        public virtual MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionStatistics => _parent.DatabaseConnectionStatistics;

        public virtual MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionWebClientDB => _parent.DatabaseConnectionWebClientDB;

        /// <summary>
        /// Unlike the neighbouring connection properties, this one has the type
        /// TNT.DatabaseConnection, so an override must use that type in its signature.
        /// </summary>
        public virtual TNT.DatabaseConnection DatabaseConnectionWebClientRaw => _parent.DatabaseConnectionWebClientRaw;

        public virtual MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DatabaseConnectionConfig => _parent.DatabaseConnectionConfig;

        /// <summary>
        /// Forwarded as the parent's long without conversion or range check, so zero or a negative
        /// value reaches callers exactly as the parent holds it.
        /// </summary>
        public virtual long DatabaseConnectionTimeoutSeconds => _parent.DatabaseConnectionTimeoutSeconds;

        public virtual int InjectTo => _parent.InjectTo;

        public virtual string BridgeHead => _parent.BridgeHead;

        public virtual int RemotingPort => _parent.RemotingPort;

        /// <summary>
        /// Passed on as an int with no bounds applied here; any unit handling or validation is left
        /// to the parent and to callers.
        /// </summary>
        public virtual int RemotingTimeoutSeconds => _parent.RemotingTimeoutSeconds;

        public virtual int RemotingTimeoutForConnectionTest => _parent.RemotingTimeoutForConnectionTest;

        public virtual string UpdateManagerServers => _parent.UpdateManagerServers;

        public virtual bool ReinjectDeletedMails => _parent.ReinjectDeletedMails;

        public virtual bool UserRequestSync => _parent.UserRequestSync;

        public virtual bool ResetSecurityContext
        {
            get => _parent.ResetSecurityContext;
            set => _parent.ResetSecurityContext = value;
        }

        /// <summary>
        /// Returns the very array object the parent's getter produced and makes no copy. An element
        /// written by a caller through this property therefore changes that array.
        /// </summary>
        public virtual string[] AccessRoleGroups => _parent.AccessRoleGroups;

        public virtual string[] AdminRoleGroups => _parent.AdminRoleGroups;

        public virtual string[] ReviewRoleGroups => _parent.ReviewRoleGroups;

        public virtual long MaxClerkAbsencesPerUser => _parent.MaxClerkAbsencesPerUser;

        public virtual int MaxConditionsNesting => _parent.MaxConditionsNesting;

        public virtual bool DisallowChangeOnUse => _parent.DisallowChangeOnUse;

        public virtual string ConsentAppId => _parent.ConsentAppId;

        /// <summary>
        /// Each secret exists as a plain property and an ...Encrypted property. Both are forwarded
        /// independently and this layer performs no conversion between them, so any link between
        /// the two lives in the parent. A subclass overriding one of the pair should consider the
        /// other.
        /// </summary>
        public virtual string AllAccessPassword
        {
            get => _parent.AllAccessPassword;
            set => _parent.AllAccessPassword = value;
        }

        public virtual string AllAccessPasswordEncrypted
        {
            get => _parent.AllAccessPasswordEncrypted;
            set => _parent.AllAccessPasswordEncrypted = value;
        }

        public virtual string ADPasswordEncrypted
        {
            get => _parent.ADPasswordEncrypted;
            set => _parent.ADPasswordEncrypted = value;
        }

        public virtual string ADPassword
        {
            get => _parent.ADPassword;
            set => _parent.ADPassword = value;
        }

        public virtual string ADAccountForestPasswordEncrypted
        {
            get => _parent.ADAccountForestPasswordEncrypted;
            set => _parent.ADAccountForestPasswordEncrypted = value;
        }

        public virtual string ADAccountForestPassword
        {
            get => _parent.ADAccountForestPassword;
            set => _parent.ADAccountForestPassword = value;
        }

        public virtual string AzureClientSecretKey
        {
            get => _parent.AzureClientSecretKey;
            set => _parent.AzureClientSecretKey = value;
        }

        public virtual string AzureClientSecretKeyEncrypted
        {
            get => _parent.AzureClientSecretKeyEncrypted;
            set => _parent.AzureClientSecretKeyEncrypted = value;
        }

        /// <summary>
        /// Both accessors pass the int straight through, with no limits checked at this layer.
        /// </summary>
        public virtual int AzureClientTimeout
        {
            get => _parent.AzureClientTimeout;
            set => _parent.AzureClientTimeout = value;
        }

        public virtual string ConsentAppSecretKey
        {
            get => _parent.ConsentAppSecretKey;
            set => _parent.ConsentAppSecretKey = value;
        }

        public virtual string ConsentAppSecretKeyEncrypted
        {
            get => _parent.ConsentAppSecretKeyEncrypted;
            set => _parent.ConsentAppSecretKeyEncrypted = value;
        }

        public virtual string DataProtectionPassword
        {
            get => _parent.DataProtectionPassword;
            set => _parent.DataProtectionPassword = value;
        }

        public virtual string DataProtectionPasswordEncrypted
        {
            get => _parent.DataProtectionPasswordEncrypted;
            set => _parent.DataProtectionPasswordEncrypted = value;
        }

        /// <summary>
        /// The admin, user, reviewer, statistics, web-client and config database groups follow the
        /// same pattern. Server, name, type and user are read-only forwards, while password,
        /// encrypted password, provider and raw connection string can also be set through the
        /// wrapper.
        /// </summary>
        public virtual string DatabaseServerAdmin => _parent.DatabaseServerAdmin;

        public virtual string DatabaseNameAdmin => _parent.DatabaseNameAdmin;

        public virtual TC.Root.DatabaseType DatabaseTypeAdmin => _parent.DatabaseTypeAdmin;

        public virtual string DatabaseUserAdmin => _parent.DatabaseUserAdmin;

        public virtual string DatabasePasswordAdmin
        {
            get => _parent.DatabasePasswordAdmin;
            set => _parent.DatabasePasswordAdmin = value;
        }

        public virtual string DatabasePasswordAdminEncrypted
        {
            get => _parent.DatabasePasswordAdminEncrypted;
            set => _parent.DatabasePasswordAdminEncrypted = value;
        }

        public virtual string DatabaseProviderAdmin
        {
            get => _parent.DatabaseProviderAdmin;
            set => _parent.DatabaseProviderAdmin = value;
        }

        /// <summary>
        /// A raw connection string assigned here goes straight into the parent. Whether the
        /// matching DatabaseConnectionAdmin object reflects it depends on the parent, because this
        /// layer keeps no link between the two.
        /// </summary>
        public virtual string DatabaseConnectionStringAdminRaw
        {
            get => _parent.DatabaseConnectionStringAdminRaw;
            set => _parent.DatabaseConnectionStringAdminRaw = value;
        }

        public virtual string DatabaseServerUser => _parent.DatabaseServerUser;

        public virtual string DatabaseNameUser => _parent.DatabaseNameUser;

        /// <summary>
        /// The database type comes back as the parent's TC.Root.DatabaseType value, with no mapping
        /// applied here.
        /// </summary>
        public virtual TC.Root.DatabaseType DatabaseTypeUser => _parent.DatabaseTypeUser;

        public virtual string DatabaseUserUser => _parent.DatabaseUserUser;

        public virtual string DatabasePasswordUser
        {
            get => _parent.DatabasePasswordUser;
            set => _parent.DatabasePasswordUser = value;
        }

        public virtual string DatabasePasswordUserEncrypted
        {
            get => _parent.DatabasePasswordUserEncrypted;
            set => _parent.DatabasePasswordUserEncrypted = value;
        }

        public virtual string DatabaseProviderUser
        {
            get => _parent.DatabaseProviderUser;
            set => _parent.DatabaseProviderUser = value;
        }

        public virtual string DatabaseConnectionStringUserRaw
        {
            get => _parent.DatabaseConnectionStringUserRaw;
            set => _parent.DatabaseConnectionStringUserRaw = value;
        }

        public virtual string DatabaseServerReviewer => _parent.DatabaseServerReviewer;

        public virtual string DatabaseNameReviewer => _parent.DatabaseNameReviewer;

        public virtual TC.Root.DatabaseType DatabaseTypeReviewer => _parent.DatabaseTypeReviewer;

        public virtual string DatabaseUserReviewer => _parent.DatabaseUserReviewer;

        public virtual string DatabasePasswordReviewer
        {
            get => _parent.DatabasePasswordReviewer;
            set => _parent.DatabasePasswordReviewer = value;
        }

        public virtual string DatabasePasswordReviewerEncrypted
        {
            get => _parent.DatabasePasswordReviewerEncrypted;
            set => _parent.DatabasePasswordReviewerEncrypted = value;
        }

        public virtual string DatabaseProviderReviewer
        {
            get => _parent.DatabaseProviderReviewer;
            set => _parent.DatabaseProviderReviewer = value;
        }

        public virtual string DatabaseConnectionStringReviewerRaw
        {
            get => _parent.DatabaseConnectionStringReviewerRaw;
            set => _parent.DatabaseConnectionStringReviewerRaw = value;
        }

        public virtual string DatabaseServerStatistics => _parent.DatabaseServerStatistics;

        public virtual string DatabaseNameStatistics => _parent.DatabaseNameStatistics;

        public virtual TC.Root.DatabaseType DatabaseTypeStatistics => _parent.DatabaseTypeStatistics;

        public virtual string DatabaseUserStatistics => _parent.DatabaseUserStatistics;

        public virtual string DatabasePasswordStatistics
        {
            get => _parent.DatabasePasswordStatistics;
            set => _parent.DatabasePasswordStatistics = value;
        }

        public virtual string DatabasePasswordStatisticsEncrypted
        {
            get => _parent.DatabasePasswordStatisticsEncrypted;
            set => _parent.DatabasePasswordStatisticsEncrypted = value;
        }

        public virtual string DatabaseProviderStatistics
        {
            get => _parent.DatabaseProviderStatistics;
            set => _parent.DatabaseProviderStatistics = value;
        }

        public virtual string DatabaseConnectionStringStatisticsRaw
        {
            get => _parent.DatabaseConnectionStringStatisticsRaw;
            set => _parent.DatabaseConnectionStringStatisticsRaw = value;
        }

        public virtual string DatabaseServerWebClientDB => _parent.DatabaseServerWebClientDB;

        public virtual string DatabaseNameWebClientDB => _parent.DatabaseNameWebClientDB;

        public virtual TC.Root.DatabaseType DatabaseTypeWebClientDB => _parent.DatabaseTypeWebClientDB;

        public virtual string DatabaseUserWebClientDB => _parent.DatabaseUserWebClientDB;

        public virtual string DatabasePasswordWebClientDB
        {
            get => _parent.DatabasePasswordWebClientDB;
            set => _parent.DatabasePasswordWebClientDB = value;
        }

        public virtual string DatabasePasswordWebClientDBEncrypted
        {
            get => _parent.DatabasePasswordWebClientDBEncrypted;
            set => _parent.DatabasePasswordWebClientDBEncrypted = value;
        }

        public virtual string DatabaseProviderWebClientDB
        {
            get => _parent.DatabaseProviderWebClientDB;
            set => _parent.DatabaseProviderWebClientDB = value;
        }

        public virtual string DatabaseConnectionStringWebClientDBRaw
        {
            get => _parent.DatabaseConnectionStringWebClientDBRaw;
            set => _parent.DatabaseConnectionStringWebClientDBRaw = value;
        }

        public virtual string DatabaseServerConfig => _parent.DatabaseServerConfig;

        public virtual string DatabaseNameConfig => _parent.DatabaseNameConfig;

        public virtual TC.Root.DatabaseType DatabaseTypeConfig => _parent.DatabaseTypeConfig;

        public virtual string DatabaseUserConfig => _parent.DatabaseUserConfig;

        public virtual string DatabasePasswordConfig
        {
            get => _parent.DatabasePasswordConfig;
            set => _parent.DatabasePasswordConfig = value;
        }

        public virtual string DatabasePasswordConfigEncrypted
        {
            get => _parent.DatabasePasswordConfigEncrypted;
            set => _parent.DatabasePasswordConfigEncrypted = value;
        }

        public virtual string DatabaseProviderConfig
        {
            get => _parent.DatabaseProviderConfig;
            set => _parent.DatabaseProviderConfig = value;
        }

        public virtual string DatabaseConnectionStringConfigRaw
        {
            get => _parent.DatabaseConnectionStringConfigRaw;
            set => _parent.DatabaseConnectionStringConfigRaw = value;
        }

        /// <summary>
        /// Unlike the rest, the distributed-cache members from here through
        /// DistributedCacheConnectionStringRaw are not declared virtual, so a subclass cannot
        /// override them. It can only hide them with new, and a caller reaching the object through
        /// IDynConfigInternal then still gets the parent's values.
        /// </summary>
        public bool DistributedCacheEnabled => _parent.DistributedCacheEnabled;
        public string DistributedCacheServer => _parent.DistributedCacheServer;
        public string DistributedCacheDatabaseName => _parent.DistributedCacheDatabaseName;
        public TC.Root.DatabaseType DistributedCacheDatabaseType => _parent.DistributedCacheDatabaseType;
        public string DistributedCacheUser => _parent.DistributedCacheUser;
        /// <summary>
        /// Non-virtual like its neighbours: both accessors go to the parent whatever subclass is in
        /// use.
        /// </summary>
        public string DistributedCachePassword 
        {
            get => _parent.DistributedCachePassword;
            set => _parent.DistributedCachePassword = value;
        }
        public string DistributedCachePasswordEncrypted 
        {
            get => _parent.DistributedCachePasswordEncrypted;
            set => _parent.DistributedCachePasswordEncrypted = value;
        }
        public string DistributedCacheProvider 
        {
            get => _parent.DistributedCacheProvider;
            set => _parent.DistributedCacheProvider = value;
        }
        public string DistributedCacheConnectionStringRaw 
        {
            get => _parent.DistributedCacheConnectionStringRaw;
            set => _parent.DistributedCacheConnectionStringRaw = value;
        }
        /// <summary>
        /// Virtual again, so a subclass can supply its own cache connection object while the
        /// individual cache fields above still come from the parent.
        /// </summary>
        public virtual MelvoRa.Gemini.ToolConfiguration.DatabaseConnection DistributedCacheDatabaseConnection => _parent.DistributedCacheDatabaseConnection;


        /// <summary>
        /// The setter hands the caller's sequence to the parent without enumerating it here. This
        /// layer neither copies nor checks it, so any validation or materialisation happens in the
        /// parent.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<MelvoRa.Msx.ConfigData.WebClient.ScriptingUser> ScriptingUsers
        {
            get => _parent.ScriptingUsers;

            set => _parent.ScriptingUsers = value;
        }
    }
}
