using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.INI;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Oem;

// ReSharper disable once CheckNamespace
namespace MelvoRa.Msx.Application
{
    /// <summary>
    /// Typed view over one settings store, read from an INI file or from the registry. Properties
    /// hold no cached values: every get reads the store again, so edits made while the process runs
    /// show up on the next access.
    /// </summary>
    public class ConfigINI
    {
        /// <summary>
        /// A null or empty path, or a path to a file that does not exist, selects the registry. A
        /// mistyped INI path therefore does not fail; it falls back to the registry without any
        /// error.
        /// </summary>
        public ConfigINI(string INIFile = null)
        {
            // Change according ini file or Registry
            if (!string.IsNullOrEmpty(INIFile) && File.Exists(INIFile))
            {
                // Only reached when the file exists at construction time. If the file is removed
                // later, the store stays the file.
                BaseIni = new INIFile(INIFile);
            }
            else
            {
                // The false argument is passed through unchanged to the registry store, and its
                // meaning is defined there.
                BaseIni = new INIRegistry(INIRegistry.RegistryHive.HKLM, Oem.Strings.RegistryBasePath, false);
            }

            // Split settings into multiple objects
            EWSScan = new EWSScanConfig(this);
            // BaseIni must be assigned before this point. Each section object keeps a reference to
            // this instance and goes through RegIni on every read, so the sections always follow
            // the current BaseIni.
            Grabber = new GrabberConfig(this);
            General = new GeneralConfig(this);
            Debug = new DebugConfig(this);
            DataCollector = new DataCollectorConfig(this);
            LdifGenerator = new LdifGenConfig(this);
            LiveDataProviderRemote = new LiveDataProviderRemoteConfig(this);
            LiveDataProviderLocal = new LiveDataProviderLocalConfig(this);
        }

        /// <summary>
        /// Alias of BaseIni that the section classes use. Replacing BaseIni also changes what every
        /// section reads and writes.
        /// </summary>
        public IINI RegIni => BaseIni;
        /// <summary>
        /// The meaning of the path depends on the store: the file path for an INI file, and
        /// whatever the registry store reports otherwise.
        /// </summary>
        public string INIPath => BaseIni.GetPath();

        public EWSScanConfig EWSScan { get; }
        public GrabberConfig Grabber { get; }
        public GeneralConfig General { get; }
        public DebugConfig Debug { get; }
        public DataCollectorConfig DataCollector { get; }
        public LdifGenConfig LdifGenerator { get; }
        public LiveDataProviderRemoteConfig LiveDataProviderRemote { get; }
        public LiveDataProviderLocalConfig LiveDataProviderLocal { get; }

        /// <summary>
        /// Resolves a configured folder. Empty or null input returns empty, never a default folder.
        /// A rooted path is returned as it is. A relative path is combined with CurrentDir if one
        /// is given, and otherwise with the assembly directory. For example, "cache" with
        /// CurrentDir "D:\Data\Transfer" gives "D:\Data\Transfer\cache".
        /// </summary>
        internal static string GetPath(string Folder, string CurrentDir = null)
        {
            if (string.IsNullOrEmpty(Folder))
                return string.Empty;
            // Rooted paths are checked first, so CurrentDir is ignored for them. Path.Combine
            // would also return the rooted part on its own.
            if (Path.IsPathRooted(Folder))
                return Folder;
            if (!string.IsNullOrEmpty(CurrentDir))
                return Path.Combine(CurrentDir, Folder);
            // Relative paths with no base resolve against the assembly directory, not the process
            // working directory.
            return Path.Combine(Services.AssemblyDirectory, Folder);
        }

        /// <summary>
        /// Holds the section name for one group of settings. Every getter and setter goes through
        /// the owning ConfigINI's current store with that section.
        /// </summary>
        public class ConfigBase
        {
            internal ConfigBase(ConfigINI configIni, string section)
            {
                MyRegistry = configIni;
                SectionName = section;
            }
            protected bool GetBool(string Key, bool Default)
            {
                return MyRegistry.RegIni.GetBool(SectionName, Key, Default);
            }
            /// <summary>
            /// The default is a long but the result is an int. A stored value outside the Int32
            /// range makes Convert.ToInt32 throw OverflowException; it is not clamped.
            /// </summary>
            protected int GetInt(string Key, long Default)
            {
                return Convert.ToInt32(GetLong(Key, Default));
            }
            protected long GetLong(string Key, long Default)
            {
                return MyRegistry.RegIni.GetLong(SectionName, Key, Default);
            }
            protected string GetString(string Key, string Default)
            {
                return MyRegistry.RegIni.GetString(SectionName, Key, Default);
            }
            /// <summary>
            /// The separator is handed to the store for the stored value. For the default, it is
            /// split on each of its characters, so a multi-character separator splits the default
            /// on any one of them.
            /// </summary>
            protected IEnumerable<string> GetStrings(string Key, string Separator, string Default = null)
            {
                // The code relies on retval being non-null after the call, because Count is read
                // with no check.
                MyRegistry.RegIni.GetStringList(SectionName, Key, Separator, out var retval);
                // The default is applied only when the store yields no entries. Default.Split
                // keeps empty entries, so a default such as "a;;b" yields three items, one of them
                // empty.
                if (retval.Count == 0 && !string.IsNullOrEmpty(Default))
                    retval.AddRange(Default.Split(Separator.ToArray()));
                return retval;
            }
            
            /// <summary>
            /// An empty stored value falls back to Default. The returned path is not resolved
            /// through GetPath, so a relative value stays relative to the process working
            /// directory.
            /// </summary>
            protected string GetFolderPath(string Key, string Default, bool createFolder = false)
            {
                var folder = GetString(Key, Default);
                if (string.IsNullOrEmpty(folder))
                    folder = Default;
                // When createFolder is set, the directory is created on every property read.
                // CreateDirectory does nothing if the folder exists, and throws if the path is
                // empty or invalid.
                if(createFolder)
                    Directory.CreateDirectory(folder);

                return folder;
            }
            /// <summary>
            /// Writes to the current store. The bool result comes from the store and callers of the
            /// property setters below discard it.
            /// </summary>
            protected bool SetBool(string Key, bool Value)
            {
                return MyRegistry.RegIni.SetBool(SectionName, Key, Value);
            }
            protected bool SetLong(string Key, long Value)
            {
                return MyRegistry.RegIni.SetLong(SectionName, Key, Value);
            }

            /// <summary>
            /// StartsWith(string) is a culture-sensitive, case-sensitive comparison. The default
            /// empty prefix matches every key in the section.
            /// </summary>
            protected IEnumerable<string> GetKeys(string prefix = "")
            {
                return MyRegistry.RegIni.GetKeys(SectionName)
                    .Where(key => key.StartsWith(prefix));
            }
            /// <summary>
            /// Hidden from the debugger because expanding it would show the whole ConfigINI graph
            /// under every section.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            protected ConfigINI MyRegistry { get; }
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            protected string SectionName { get; }
        }
        /// <summary>
        /// Settings of the scan engine section. Duration helpers map non-positive values to
        /// SellenorDuration.Zero.
        /// </summary>
        public class EWSScanConfig : ConfigBase
        {
            internal EWSScanConfig(ConfigINI RegIni) : base(RegIni, Strings.INI.EWSScan.SectionName) { }
            /// <summary>
            /// Stored value in minutes. For example, 5 gives 5 minutes, while 0 or -3 give Zero.
            /// Values outside the Int32 range throw in GetInt before this check.
            /// </summary>
            private SellenorDuration GetDurationMIN(string Key, long Default)
            {
                var val = GetInt(Key, Default);
                return val <= 0 ? SellenorDuration.Zero : SellenorDuration.FromMinutes(val);
            }
            /// <summary>
            /// Stored value in milliseconds. For example, 5000 gives 5 seconds, and 0 or a negative
            /// value gives Zero.
            /// </summary>
            private SellenorDuration GetDurationMSEC(string Key, long Default)
            {
                var val = GetInt(Key, Default);
                return val <= 0 ? SellenorDuration.Zero : SellenorDuration.FromMilliseconds(val);
            }

            // AlternativeUrl
            // Default: empty
            public string AlternativeUrl => GetString(Strings.INI.EWSScan.AlternativeUrl,string.Empty);
                
            // AlternativeScopes
            // Default: alternative scopes - means use query target item scope
            public IEnumerable<string> AlternativeScopes =>
                GetStrings(Strings.INI.EWSScan.AlternativeScopes,";");

            // CleanupStatisticMaxFileAge
            // The cleanup statistic service cleans up old statistic files, which cannot be processed,
            // older than the value of CleanupStatisticMaxFileAge in days.
            // Default value is 7 days.
            public int CleanupStatisticMaxFileAge => GetInt(Strings.INI.EWSScan.CleanupStatisticMaxFileAge, 7);

            // CleanupStatisticMaxFileCount
            // The cleanup statistic service cleans up old statistic files, which cannot be processed,
            // if the number of statistic files exceeds the value of CleanupStatisticMaxFileCount.
            // Default value is 0 (zero), which disables the cleanup.
            public int CleanupStatisticMaxFileCount => GetInt(Strings.INI.EWSScan.CleanupStatisticMaxFileCount, 0);


            // DatabaseList
            // Database server list to get the servers in the domain
            // if it's empty than all domains will be used
            // Default: empty
            public string DatabaseList => GetString(Strings.INI.EWSScan.DatabaseList, string.Empty);

            // DBSystemInitMaxWait, DBSystemInitSleepTime
            // In some circumstances the VSAPI DBSystem will not return error-code E_DUPLICATE_USER_LOGIN. 
            // After initializing the DBSystem EWS has to check regularily if this error happens.
            // e.g. start VSAPITest before starting EWS
            // Default for max wait time: 5 minutes, create ticket processor on timeout: disabled
            public SellenorDuration DBSystemInitMaxWait => GetDurationMIN(Strings.INI.EWSScan.DBSystemInitMaxWait, 5);//  5 minutes
                
            // DBSystemInitSleepTime
            // defines how long EWS waits before rechecking the error (see above)
            // Default: 5 seconds
            public SellenorDuration DBSystemInitSleepTime => GetDurationMSEC(Strings.INI.EWSScan.DBSystemInitSleepTime, 5000);

            // DBSystemInitCreateTicketProcessorOnTimeout
            // if time for initializing the VSAPI DBSystem ran out then we can try to create the
            // TicketProcessor nevertheless, because e.g. Fatal Error - No mailbox found fails initting TicketProcessor,
            // if EWS does not try to manually initialize it.
            // Default: disabled
            public bool DBSystemInitCreateTicketProcessorOnTimeout => GetBool(
                Strings.INI.EWSScan.DBSystemInitCreateTicketProcessorOnTimeout, false);

            // DBSystemWorkerCount = Count of DBSystemWorker, which process VSAPI TicketFiles in TransferFolder\InQ
            // Default: 3
            public int DBSystemWorkerCount => GetInt(Strings.INI.EWSScan.DBSystemWorkerCount, 3);

            // DeactivateTLS12
            public bool DeactivateTLS12 => GetBool(Strings.INI.EWSScan.DeactivateTLS12, true);

            // DeleteSerializedFiles
            // If enabled serialized files created in SerializeToFileMode will be deleted after EWS terminated
            // Default: enabled
            public bool DeleteSerializedFiles => GetLong(Strings.INI.EWSScan.SerializeToFile, 0) != 1;

            // DetermineCASStrategy
            public long DetermineCASStrategy => GetLong(Strings.INI.EWSScan.DetermineCASStrategy, 0);

            // FindItemErrorMaxRetry
            public int FindItemErrorMaxRetry => GetInt(Strings.INI.EWSScan.FindItemErrorMaxRetry, 3);
            /// <summary>
            /// Default of 5000, read as a plain int. No duration conversion is applied here.
            /// </summary>
            public int FindItemErrorSleepTime => GetInt(Strings.INI.EWSScan.FindItemErrorSleepTime, 5000);

            // FolderPageSize
            public int FolderPageSize => GetInt(Strings.INI.EWSScan.FolderPageSize, 10);

            /// <summary>
            /// The default "65" applies only when nothing is configured. Parsing is lazy, so a
            /// non-numeric entry, or an empty entry from a trailing ";", throws FormatException
            /// while the list is enumerated, not when the property is read.
            /// </summary>
            public IEnumerable<int> IgnoredLoadAttachmentErrors =>
                GetStrings(Strings.INI.EWSScan.IgnoredLoadAttachmentErrors, ";","65").Select(t => Convert.ToInt32(t));

            /// <summary>
            /// Follows TransferFolder, so a relative or default TransferFolder also decides where
            /// this folder is.
            /// </summary>
            public string InQFolder => Path.Combine(TransferFolder, Strings.INI.AppPaths.VsapiTransferInQ);

            // ItemPageSize
            // the number of items that EWS processes in a row
            // Default: 10
            public int ItemPageSize => GetInt(Strings.INI.EWSScan.ItemPageSize,10);

            // IterateAssociatesMailbox
            public bool IterateAssociatesMailbox => GetBool(Strings.INI.EWSScan.IterateAssociatesMailbox, true);

            // IterateAssociatesPublicFolder
            public bool IterateAssociatesPublicFolder => GetBool(Strings.INI.EWSScan.IterateAssociatesPublicFolder, true);

            // KeepAlive
            // If enabled EWS will not exit and wait for ticket files in the input queue.
            // Default: disabled
            public bool KeepAlive => GetBool(Strings.INI.EWSScan.KeepAlive, false);

            // LoadConfigTimeout
            // ticket files express how long EWS will wait for config, 
            // nevertheless 0 means wait VSAPIServicesProxyTimeout period
            public long LoadConfigTimeout => GetLong(Strings.INI.EWSScan.LoadConfigTimeout, 5);


            // MaxItems
            // Restricts the count of items the engine will process
            // 0 ( zero ) means unlimited items
            // Default: 0
            public int MaxItems => GetInt(Strings.INI.EWSScan.MaxItems, 0);

            // MbxCacheConsiderAllServers
            public bool MbxCacheConsiderAllServers => GetBool(Strings.INI.EWSScan.MbxCacheConsiderAllServers, true);

            // ProcessAttachments
            // Default: enabled
            public bool ProcessAttachments => GetBool(Strings.INI.EWSScan.ProcessAttachments, true);

            // ProcessBody
            // Default: enabled
            public bool ProcessBody => GetBool(Strings.INI.EWSScan.ProcessBody, true);

            // ProcessEmptyPublicFolders
            public bool ProcessEmptyPublicFolders => GetBool(Strings.INI.EWSScan.ProcessEmptyPublicFolders, true);

            // ProcessItemSleepCount, ProcessItemSleepTimeout
            // We found several high availability configurations, where the last copy is taken as base for replication.
            // One user created lots of messages in short time and EWS could not fetch items by EWS-API and EWS-Eventlog
            // exhausted by thousands of error messages "Fatal error - ItemNotFound".
            // These two parameters will cause EWS puases for the given timeout after processing item sleep count items,
            // if sleep timeout is enabled. If only timeout i.e. zero ( 0 ) then pause is for one second only, if items 
            // are created more rapidly then it migh be necessary to enlarge timeout. EWS will always take into account
            // the given timeout
            // Default: 0
            public long ProcessItemSleepCount => GetLong(Strings.INI.EWSScan.ProcessItemSleepCount, 0);
            /// <summary>
            /// Raw long with no unit conversion and no range check, unlike the SellenorDuration
            /// properties above.
            /// </summary>
            public long ProcessItemSleepTimeout => GetLong(Strings.INI.EWSScan.ProcessItemSleepTimeout, 0);

            // ProcessMime
            // Default: enabled
            public bool ProcessMime => GetBool(Strings.INI.EWSScan.ProcessMime, true);

            // RetrySoapConnect
            public long RetrySoapConnect => GetLong(Strings.INI.EWSScan.RetrySoapConnect, 3);

            // RetrySoapConnectSleep
            public long RetrySoapConnectSleep => GetLong(Strings.INI.EWSScan.RetrySoapConnectSleep, 5);

            /// <summary>
            /// The setter writes straight to the store, so the new value persists for other
            /// processes using the same file or registry key. The write result is discarded.
            /// </summary>
            public long ScanState
            {
                get => GetLong(Strings.INI.EWSScan.ScanState, 0);
                set => SetLong( Strings.INI.EWSScan.ScanState, value );
            }

            // SerializeToFile
            // If enabled EWS uses local files in serialization folder to exchange information between multiple processes ( running in series )
            // Default: disabled
            public bool SerializeToFile => GetLong(Strings.INI.EWSScan.SerializeToFile, 0) > 0;

            // SoapPort
            public long SoapPort => GetLong(Strings.INI.EWSScan.SoapPort, 0);

            // maximum time to wait for a soap exchange response
            // Default: 1200 (20 Minutes)
            public int SoapTimeout => GetInt(Strings.INI.EWSScan.SoapTimeout, 1200);

            /// <summary>
            /// The default sits under the general data folder. If DataFolder is empty, Path.Combine
            /// returns the bare relative name. A configured value is used as it is, not resolved
            /// against the assembly directory.
            /// </summary>
            public string TransferFolder => GetFolderPath(Strings.INI.EWSScan.TransferFolder,
                Path.Combine(MyRegistry.DataFolder, Strings.INI.AppPaths.VsapiTransfer));

            // Extension der Dateien im InQ- und PRC-Verzeichnis.
            public string TicketFileExtension => Strings.INI.AppPaths.VsapiTicketFileExtension;

            /// <summary>
            /// Fixed value from the string table, not read from the store.
            /// </summary>
            public string PrcFileExtension => Strings.INI.AppPaths.VsapiPrcFileExtension;

            // UpdateMailboxCacheInterval
            // exceed this value and the next EWS run will refresh the mailbox cache file
            // Default: 60 Minutes
            public SellenorDuration UpdateMailboxCacheInterval => GetDurationMIN(Strings.INI.EWSScan.UpdateMailboxCacheInterval, 60);

            // UpdateServerCacheInterval
            // exceed this value and the next EWS run will refresh the server cache file
            // Default: 60 Minutes
            public SellenorDuration UpdateServerCacheInterval => GetDurationMIN(Strings.INI.EWSScan.UpdateServerCacheInterval, 60);

            // TenantConfigCheckInterval
            // defines the minimum timespan between config checks
            // Default: 6 Hours (360 Minutes)
            public SellenorDuration TenantConfigCheckInterval => GetDurationMIN(Strings.INI.EWSScan.TenantConfigCheckInterval, 360);

            // UseArchiveRootFolder
            // If no archive configured do EWS process the root folder or not.
            // Default: disabled (for backward compatibility)
            public bool UseArchiveRootFolder => GetBool(Strings.INI.EWSScan.UseArchiveRootFolder, false);
            
            // UseAVAPISoap
            public bool UseAVAPISoap => GetBool(Strings.INI.EWSScan.UseAVAPISoap, false);

            // UsePowerShellServerAsMbxServer
            // Sometimes DNS returns a wrong FQDN of the mailbox server
            // then EWS fetches items via NEWSMAIL. NEWSMAIL needs, that EWS
            // is known by the mailbox server as SPNs. When this EWS instance is
            // allowed to fetch items, the proper FQDN of the server has to be retrieved
            // in addition to MX-Server Registry configuration by PowerShell
            // Default: false - does not need extra time to retrieve FQDN
            public bool UsePowerShellServerAsMbxServer => GetBool(Strings.INI.EWSScan.UsePowerShellServerAsMbxServer, false);

            // UseRootFolder
            // If a folder to process is configured do EWS also process the root folder or not.
            // Default: disabled (for backward compatibility)
            public bool UseRootFolder => GetBool(Strings.INI.EWSScan.UseRootFolder, false);

            // UseSMTPImplementation
            // Useful for EWS debugging purposes: start EWS on another server to get injected items sent to LASSO.
            // Option "ProcessMime" must be enabled.
            // Default: disabled - intended for debugging only
            public bool UseSMTPImplementation => GetBool(Strings.INI.EWSScan.UseSMTPImplementation, false);

            public bool UseOAuth => GetBool(Strings.INI.EWSScan.UseOAuth, false);
            
            public string OAuthClientId => GetString(Strings.INI.EWSScan.OAuthClientId, string.Empty);

            public string OAuthClientSecret => GetString(Strings.INI.EWSScan.OAuthClientSecret, string.Empty);
            
            public string OAuthTenantId => GetString(Strings.INI.EWSScan.OAuthTenantId, string.Empty);

            public bool UseCertificateToLogin => GetBool(Strings.INI.EWSScan.UseCertificateToLogin, false);

            public string CertificateToLogin => GetString(Strings.INI.EWSScan.CertificateToLogin, string.Empty);

            public string CertificateToLoginPassword => GetString(Strings.INI.EWSScan.CertificateToLoginPassword, string.Empty);

            // GetMailBoxIgnoreDefaultScope
            // Only valid for OnPrem environment
            // Do not use with source Alternative mailboxes (it will override scope configuration).
            // With source Exchange, getting a mailbox was always on default scope which was public.
            // 1. On Scan, simply copied the behavior of Exchange source.
            // 2. The only exception is on Copy Tgt Exchange, this is intentional to serve mailboxes from private scope.
            // 3. If this option is enabled, it behaves the same as (2) for Scan and Copy if all mailbox databases has single scope only (public scope or only one DAG already configured)
            // Default: disabled - backward compatibility to default scope public
            public bool GetMailboxIgnoreDefaultScope => GetBool(Strings.INI.EWSScan.GetMailboxIgnoreDefaultScope, false);

            // GetAllMailBoxIgnoreDefaultScope
            // Do not use with source Alternative mailboxes (it will override scope configuration).
            // Active if GetMailboxIgnoreDefaultScope is not enabled
            // If the above setting is disabled, GetAllMailboxes will always use public scope like Exchange source, I do not recommend this to be lost.
            // I suggest, if this one is enabled, read item should always use private scope.
            // Default: disabled - backward compatibility
            public bool GetAllMailboxIgnoreDefaultScope => GetBool(Strings.INI.EWSScan.GetAllMailboxIgnoreDefaultScope, false);

            // RestrictScanToLocalServer
            public bool RestrictScanToLocalServer => GetBool(Strings.INI.EWSScan.RestrictScanToLocalServer, true);

            /// <summary>
            /// A relative cache folder resolves against TransferFolder, not the assembly directory.
            /// For example, the default "cache" becomes TransferFolder\cache, and a rooted value is
            /// kept as it is.
            /// </summary>
            public string CacheFolder => GetPath(GetString(Strings.INI.EWSScan.CacheFolder, "cache"),TransferFolder);
            /// <summary>
            /// Only a file name. Callers have to combine it with CacheFolder themselves.
            /// </summary>
            public string ServerCacheFile => GetString(Strings.INI.EWSScan.ServerCacheFile,"server_cache.json");
            public string MailboxCacheFile => GetString(Strings.INI.EWSScan.MailboxCacheFile,"mailbox_cache.json");

            // CheckImmutableForDelete - just a hack to disable immutable-check of deleted items
            // Default: EWS will not try to set any immutablity flag to false for delete purposes
            public bool CheckImmutableForDelete => GetBool(Strings.INI.EWSScan.CheckImmutableForDelete, true);

            // KeepInvalidCommandFiles
            // EWS keeps ticket files, it was not able to work with, in the folder InQ. LDIF-Generator may contain an
            // invalid user filter using VSAPI CreateStringPropertyFilter instead of CreatePropertyFilter, thus EWS will
            // not remove ticket files from InQ and does not send any response to LDIF-Generator. As it is a Ticketing-Confusion
            // EWS will keep looping over the same file and budges until end of scanning.
            // Default: disabled
            public bool KeepInvalidCommandFiles => GetBool(Strings.INI.EWSScan.KeepInvalidCommandFiles, false);

            // AttachmentScanExcludeMessageClasses
            // Default: none
            public IEnumerable<string> AttachmentScanExcludeMessageClasses => GetStrings(Strings.INI.EWSScan.AttachmentScanExcludeMessageClasses, ";");
                
            // BodyScanExcludeMessageClasses
            // Default: none
            public IEnumerable<string> BodyScanExcludeMessageClasses => GetStrings(Strings.INI.EWSScan.BodyScanExcludeMessageClasses, ";");
            
            // ExcludeFolders
            // Ticket-Attribute-Name: Tellavel::MSX::Msmq::Ticket::ItemFilter::..
            // Default: none
            public IEnumerable<string> ExcludeFolders => GetStrings(Strings.INI.EWSScan.ExcludeFolders, ";");

            // ExcludeMailboxes
            // Default: none
            public IEnumerable<string> ExcludeMailboxes => GetStrings(Strings.INI.EWSScan.ExcludeMailboxes, ";");

            // ExcludeMessageClasses
            // Ticket-Attribute-Name: Tellavel::MSX::Msmq::Ticket::ItemFilter::..
            // Default: none
            public IEnumerable<string> ExcludeMessageClasses => GetStrings(Strings.INI.EWSScan.ExcludeMessageClasses, ";");

            // ExcludePublicFolders
            // Default: none
            public IEnumerable<string> ExcludePublicFolders => GetStrings(Strings.INI.EWSScan.ExcludePublicFolders, ";");

            // MimeScanExcludeMessageClasses
            // Default: none
            public IEnumerable<string> MimeScanExcludeMessageClasses => GetStrings(Strings.INI.EWSScan.MimeScanExcludeMessageClasses, ";");

            // Include Scan
            // AttachmentScanIncludeMessageClasses
            // Default: none
            public IEnumerable<string> AttachmentScanIncludeMessageClasses => GetStrings(Strings.INI.EWSScan.AttachmentScanIncludeMessageClasses, ";");
             
            // BodyScanIncludeMessageClasses
            // Default: none
            public IEnumerable<string> BodyScanIncludeMessageClasses =>GetStrings(Strings.INI.EWSScan.BodyScanIncludeMessageClasses, ";");

            // IncludeFolders
            // Ticket-Attribute-Name: Tellavel::MSX::Msmq::Ticket::ItemFilter::..
            // Default: none
            public IEnumerable<string> IncludeFolders => GetStrings(Strings.INI.EWSScan.IncludeFolders, ";");
    
            // IncludeMailboxes
            // Default: none
            public IEnumerable<string> IncludeMailboxes => GetStrings(Strings.INI.EWSScan.IncludeMailboxes, ";");

            // IncludeMessageClasses
            // Ticket-Attribute-Name: Tellavel::MSX::Msmq::Ticket::ItemFilter::..
            // Default: none
            public IEnumerable<string> IncludeMessageClasses => GetStrings(Strings.INI.EWSScan.IncludeMessageClasses, ";");

            // IncludePublicFolders
            // Default: none
            public IEnumerable<string> IncludePublicFolders => GetStrings(Strings.INI.EWSScan.IncludePublicFolders, ";");

            // MimeScanIncludeMessageClasses
            // Default: none
            public IEnumerable<string> MimeScanIncludeMessageClasses => GetStrings(Strings.INI.EWSScan.MimeScanIncludeMessageClasses, ";");

            /// <summary>
            /// Returns the string value if there is one. Otherwise it returns the long value as
            /// text, and "0" when the key holds neither. A key stored as 42 gives "42"; a key
            /// stored as "a..aa" gives "a..aa".
            /// </summary>
            private string GetValue(string key)
            {
                // older versions used long-typed values for item filter
                // but we need string values in order to support string comparison over 
                // ranges (start..end, e.g. subject=a..aa list all entries starting with 'a')
                var sval = GetString(key, "");
                // The string read wins, so a numeric value that the store also returns as text is
                // taken from here, and the long read is never reached.
                if (!string.IsNullOrEmpty(sval)) return sval;

                var lval = GetLong(key, 0);
                return $"{lval}";
            }

            /// <summary>
            /// Produces "key=value", for example "Subject=a..aa". The key keeps its full prefix.
            /// </summary>
            private string KeyWithValue(string key)
                => $"{key}={GetValue(key)}";

            /// <summary>
            /// One entry per key whose name starts with the prefix. The order is whatever the
            /// store's key enumeration returns.
            /// </summary>
            private IEnumerable<string> KeysWithValue(string prefix)
                => GetKeys(prefix).Select(KeyWithValue);

            /// <summary>
            /// Filters are grouped by scan configuration through the prefix built from
            /// scanConfigID. Keys of other configurations are excluded only if their prefixes do
            /// not start with this one.
            /// </summary>
            public IEnumerable<string> ItemFilters(long scanConfigID) 
                => KeysWithValue(Strings.INI.EWSScan.ItemFilterPrefix(scanConfigID));


            // CopyToMailBoxCreateNewMailIfNotFound
            // By default the copy process does not copy an item, if it does not find the item at the MailBoxTarget.
            // This option allows to force creation of new items, if EWS does not find the item at the MailBoxTargetServer.
            // Default: false; overall default: none
            public bool CopyToMailBoxCreateNewMailIfNotFound => GetBool(Strings.INI.EWSScan.CopyToMailBoxCreateNewMailIfNotFound, false);

            // CopyToMailBoxDisableGetMailboxCmd
            // Only valid for OnPrem environment
            // By default we resolve target mailbox to get (overwrite) target mailbox server
            // We can prevent this when target is static.
            // Default: false; overall default: none
            public bool CopyToMailBoxDisableGetMailboxCmd => GetBool(Strings.INI.EWSScan.CopyToMailBoxDisableGetMailboxCmd, false);

            // CopyToMailBoxExcludeMessageClasses
            // Default: IPM.Schedule;IPM.Task
            public IEnumerable<string> CopyToMailboxExcludeMessageClasses => GetStrings(
                Strings.INI.EWSScan.CopyToMailBoxExcludeMessageClasses, ";", "IPM.Schedule;IPM.Task");

            // CopyToMailBoxFindItemErrorMaxRetry
            // The amount of repeats EWS tries to locate a given Message-ID.
            // Default: 3; overall default: 3
            public int CopyToMailBoxFindItemErrorMaxRetry => GetInt(Strings.INI.EWSScan.CopyToMailBoxFindItemErrorMaxRetry, 3);

            // CopyToMailBoxFindItemErrorSleepTime
            // The time EWS waits between the tries to locate a given Message-ID.
            // Default: 500 (for backward compatibility)

            public int CopyToMailBoxFindItemErrorSleepTime => GetInt(Strings.INI.EWSScan.CopyToMailBoxFindItemErrorSleepTime, 500);
            // CopyToMailBoxFindItemErrorTicketRetry
            // "Copy to MailBox" is one ticket, if FindItem ends with an error we can return an error-Ticket-Result or (default) to let the ticket
            // be retried by EWS. Default: false; overall default: false;

            public bool CopyToMailBoxFindItemErrorTicketRetry => GetBool(Strings.INI.EWSScan.CopyToMailBoxFindItemErrorTicketRetry, false);

            // CopyToMailboxKeepAlive
            // "Copy to MailBox" is one ticket, setting this entry to true enables to puts the task into a infinite loop,
            // until user cancels, otherwise the ticket will be retried, default is false, default is false)
            // Default: false; overall default: false
            public bool CopyToMailBoxKeepAlive => GetBool(Strings.INI.EWSScan.CopyToMailBoxKeepAlive, false);

            // CopyToMailBoxPostedDateDiff
            // Usually this threshold should not be modified.
            // Default: 10; overall default: 10

            public int CopyToMailBoxPostedDateDiff => GetInt(Strings.INI.EWSScan.CopyToMailBoxPostedDateDiff, 10);

            // CopyToMailboxReplaceRecipients
            // "Copy To MailBox" might remove Ex-Recipients from Source mailbox and may remove add them on the destination mailbox.
            // Default: true; overall default: true
            public bool CopyToMailBoxReplaceRecipients => GetBool(Strings.INI.EWSScan.CopyToMailBoxReplaceRecipients, true);

            // CopyToMailBoxUseGetAllFromFolderStrategy
            // EWS cannot get the mailbox of a LEGACY user (No Primary Smtp assigned). In our TDOs we fallback to get mailboxes from folders.
            // We can get a mailbox from a folder with a higher risk of returning a wrong mailbox, pls. refer to TDO 31301066 or other TDOs.
            // If the fallback is enabled we can use GetFromFolder-Strategies on "Copy To MailBox" jobs. Use this setting with caution, because
            // its results can be wayward.
            // Default: false; overall default: false

            public bool CopyToMailBoxUseGetAllFromFolderStrategy => GetBool(Strings.INI.EWSScan.CopyToMailBoxUseGetAllFromFolderStrategy, false);

            // CopyToMailBoxUseCurrentSubjectStrategy
            // EWS normalizes subjects prior computing a hash value on source and destination mailboxes. By default it removes spaces, tabulators etc.
            // It might be that one MTA swapped two subject words or changed a date format etc. With this option set to false we can avoid normalizing
            // of subjects.
            // Default: false; overall default: false

            public bool CopyToMailBoxUseCurrentSubjectStrategy => GetBool(Strings.INI.EWSScan.CopyToMailBoxUseCurrentSubjectStrategy, false);

            // CopyToMailboxReplaceRecipientStrategy
            // By default EWS tries FindRecipients after it swapped the recipients, because FindRecipients fetches the "Display Name" from AD/AAD.
            // "Copy To MailBox" might remove Ex-Recipients from Source mailbox and may remove add them on the destination mailbox.
            // Default: 0((enabled); overall default: enabled
            public int CopyToMailboxReplaceRecipientStrategy => GetInt(Strings.INI.EWSScan.CopyToMailBoxReplaceRecipientStrategy, 0);

            // CopyToMailBoxResolveRecipient
            // Valid for HybridSource only, since Hybrid origin contains Recipients wo Display Name
            // Default: true; overall default: true;

            public bool CopyToMailBoxResolveRecipient => GetBool(Strings.INI.EWSScan.CopyToMailBoxResolveRecipient, true);

            // CopyToMailBoxSearchWholeMbx
            // By default EWS copies an item, found by Message-ID to the target mailbox. If found it will delete the item on source mailbox (if configured), but
            // it does not check the subject, that it really is the item we're looking for;
            // Default: false; overall default: false

            public bool CopyToMailBoxSearchWholeMbx => GetBool(Strings.INI.EWSScan.CopyToMailBoxSearchWholeMbx, false);

            // CopyToMailBoxUseThreadIndex, CopyToMailBoxUseThreadTopic
            // Most foul gateways rewrite Message-IDs, EWS itself might do so too with option -ForceAppendMessageId or -ForceAppendInternetMessageId.
            // In this case EWS search by Message-ID fails and EWS might search the target mailbox by TopInfo and SubjectInfo or
            // Default: true; default: false; overall default: true, false
            public bool CopyToMailBoxUseThreadIndex => GetBool(Strings.INI.EWSScan.CopyToMailBoxUseThreadIndex, true);

            /// <summary>
            /// Its default differs from CopyToMailBoxUseThreadIndex above: that one defaults to
            /// true and this one to false.
            /// </summary>
            public bool CopyToMailBoxUseThreadTopic => GetBool(Strings.INI.EWSScan.CopyToMailBoxUseThreadTopic, false);
            
            /// <summary>
            /// Defaults to true, unlike most copy options, which default to false.
            /// </summary>
            public bool CopyToMailBoxKeepPrcUntilTicketFinished => GetBool(Strings.INI.EWSScan.CopyToMailBoxKeepPrcUntilTicketFinished, true);

        }

        /// <summary>
        /// No settings of its own yet. The section name is still bound, so helpers from ConfigBase
        /// read from the grabber section.
        /// </summary>
        public class GrabberConfig : ConfigBase
        {
            internal GrabberConfig(ConfigINI RegIni) : base(RegIni, Strings.INI.Grabber.SectionName) { }
        }

        /// <summary>
        /// General section. Folder paths here pass through GetPath, so relative values resolve
        /// against the assembly directory, and empty values stay empty instead of falling back to a
        /// default.
        /// </summary>
        public class GeneralConfig : ConfigBase
        {
            internal GeneralConfig(ConfigINI RegIni) : base(RegIni, Strings.INI.General.SectionName) { }
            /// <summary>
            /// Default is 1. The meaning of each mode is decided by the code that uses it.
            /// </summary>
            public int SslMode => GetInt(Strings.INI.General.SslMode, 1);

            /// <summary>
            /// The numbers are what is stored in the settings. Renumbering them changes how
            /// existing stored values are read.
            /// </summary>
            public enum EConfigType
            {
                File = 0,
                Database = 1,
                DatabaseSecret = 2
            }

            /// <summary>
            /// For DatabaseSecret, ConfigSecret takes precedence, and the plain Config value is
            /// used when ConfigSecret is empty. Only the File type resolves a relative path against
            /// the assembly directory; database values are returned as they are.
            /// </summary>
            public string Config
            {
                get
                {
                    var Value = GetString(Strings.INI.General.Config, string.Empty);
                    // Read once, so both branches below see the same type even if the store
                    // changes between them.
                    var cfgType = ConfigType;
                    if(cfgType == EConfigType.DatabaseSecret)
                        Value = GetString(Strings.INI.General.ConfigSecret, Value);
                    // This empty check runs before GetPath, so an empty File config stays empty.
                    if(string.IsNullOrEmpty(Value))
                        return string.Empty;
                    if(cfgType == EConfigType.File)
                        Value = GetPath(Value, null);
                    return Value;
                }
            }

            public EConfigType ConfigType
            {
                get
                {
                    // The stored value is a long. It is cast to int before the lookup, which
                    // truncates values outside the Int32 range.
                    var value = GetLong(Strings.INI.General.ConfigType, (long)EConfigType.File);
                    // Undefined numbers fall back to File and do not throw. For example, 7 becomes
                    // File and 2 becomes DatabaseSecret.
                    if (!Enum.IsDefined(typeof (EConfigType), (int) value))
                        return EConfigType.File;

                    return (EConfigType)(int)value;
                }
            }
            /// <summary>
            /// An empty display name falls back to Config. That fallback can be a resolved file
            /// path or a database value.
            /// </summary>
            public string ConfigDisplayName
            {
                get
                {
                    var Value = GetString(Strings.INI.General.ConfigDisplayName, string.Empty);
                    return string.IsNullOrEmpty(Value) ? Config : Value;
                }

            }

            /// <summary>
            /// Inverted on purpose: the stored key disables locking, so the absent-key default of
            /// false means the config is locked.
            /// </summary>
            public bool MustLockConfig => !GetBool(Strings.INI.General.ConfigDisableLock, false);

            /// <summary>
            /// Empty unless configured. Other folders derived from it, such as the transfer and
            /// LdifGen defaults, become relative names when it is empty.
            /// </summary>
            public string DataFolder => GetPath(GetString(Strings.INI.General.DataFolder, string.Empty), null);

            public string CodeFolder => GetPath(GetString(Strings.INI.General.CodeFolder, string.Empty), null);


            /// <summary>
            /// Empty when unset. The top-level InQFolder passes that straight through and applies
            /// no fallback.
            /// </summary>
            public string InQFolder => GetPath(GetString(Strings.INI.General.InQFolder, string.Empty), null);

            /// <summary>
            /// Empty when unset. The top-level OutQFolder supplies the DataFolder\OutQ fallback.
            /// </summary>
            public string OutQFolder => GetPath(GetString(Strings.INI.General.OutQFolder, string.Empty), null);
            /// <summary>
            /// The setter persists to the store immediately. The write result is discarded.
            /// </summary>
            public bool IsMultiTenant
            {
                get => GetBool(Strings.INI.General.MultiTenant, false);
                set => SetBool(Strings.INI.General.MultiTenant, value);
            }

            /// <summary>
            /// The folder's existence is checked on every read. When the resolved path does not
            /// exist, the configured value is combined with DataFolder.
            /// </summary>
            public string TemporaryFolder
            {
                get
                {
                    // Resolved against the assembly directory first, using the built-in folder
                    // name when nothing is configured.
                    var Folder = GetString(Strings.INI.General.TempFolder, Strings.INI.General.TempFolderName);
                    var Default = GetPath(Folder, null);
                    return Directory.Exists(Default) ? Default : Path.Combine(MyRegistry.DataFolder, Folder);
                }
            }

            /// <summary>
            /// A relative file name resolves against the assembly directory. An empty value stays
            /// empty.
            /// </summary>
            public string LdifFilename => GetPath(GetString(Strings.INI.General.LDIFFile, string.Empty), null);

            /// <summary>
            /// Checks the file system on every read. Deleting the file switches this to false at
            /// the next access, with no restart.
            /// </summary>
            public bool UseLdif => !string.IsNullOrEmpty(LdifFilename) && File.Exists(LdifFilename);
        }
        
        /// <summary>
        /// Debug section. All of its values default to off or empty.
        /// </summary>
        public class DebugConfig : ConfigBase
        {
            internal DebugConfig(ConfigINI RegIni) : base(RegIni, Strings.INI.Debug.SectionName) { }
            public bool DebugMode => GetBool(Strings.INI.Debug.DebugMode, false);

            public string Server => GetString(Strings.INI.Debug.Server, string.Empty);

            public bool TestMode => GetBool(Strings.INI.Debug.TestMode, false);
        }

        /// <summary>
        /// Data collector section. Active and ManualUserRequest are the only writable settings
        /// here.
        /// </summary>
        public class DataCollectorConfig : ConfigBase
        {
            internal DataCollectorConfig(ConfigINI RegIni) : base(RegIni, Strings.INI.DataCollector.SectionName) { }

            public bool Active
            {
                get => GetBool(Strings.INI.DataCollector.Active, false);
                // The write persists to the shared store, so other processes reading the same
                // settings see it. The result is discarded.
                set => SetBool(Strings.INI.DataCollector.Active, value);
            }
            public bool ManualUserRequest
            {
                get => GetBool(Strings.INI.DataCollector.ManualUserRequest, false);
                // The write persists to the store, like Active. The result is discarded.
                set => SetBool(Strings.INI.DataCollector.ManualUserRequest, value);
            }

            public long RemotingTimeoutSeconds => GetLong(Strings.INI.DataCollector.RemotingTimeoutSeconds, 90);

            public long LoadConfigTimeout => GetLong(Strings.INI.DataCollector.LoadConfigTimeout, 5);

            public long DeleteRowsPerRound => GetLong(Strings.INI.DataCollector.DeleteRowsPerRound, 200);

            // By default the collector collects access to audit folders and quarantine folders as any other target folder.
            // We may configure folders to be ignored.
            // We may change default behavior by setting IgnoreAuditQuarInAdminCollect to 1, then all folders referenced by public folders AdminGroup|UserGroupAuditingDestRef|QuarantineDestRef will be ignored
            public bool IgnoreAuditQuarInAdminCollect => GetBool(Strings.INI.DataCollector.IgnoreAuditQuarInAdminCollect, true);
            // True to use SqlClient data provider instead of using EwsTempDB.

            public bool UseSqlClient => GetBool(Strings.INI.DataCollector.UseSqlClient, true);

            /// <summary>
            /// Default 1000. The value is returned unchecked, so zero or negative values reach the
            /// caller as stored.
            /// </summary>
            public long MaxItemsPerCollect => GetLong(Strings.INI.DataCollector.MaxItemsPerCollect, 1000);

            /// <summary>
            /// Default 0, passed on as it is stored.
            /// </summary>
            public long MaxThreadSleepMilliseconds => GetLong(Strings.INI.DataCollector.MaxThreadSleepMilliseconds, 0);

        }

        /// <summary>
        /// LdifGen section. Both folder properties create their directories as a side effect of
        /// being read.
        /// </summary>
        public class LdifGenConfig : ConfigBase
        {
            internal LdifGenConfig(ConfigINI RegIni): base(RegIni, Strings.INI.LdifGen.SectionName) { }
            /// <summary>
            /// Reading this creates the folder. The default is DataFolder\LdifGen, which is
            /// relative to the working directory when the general DataFolder is empty.
            /// </summary>
            public string DataFolder => GetFolderPath(Strings.INI.LdifGen.DataFolder, Path.Combine(MyRegistry.DataFolder,"LdifGen"),true);
            /// <summary>
            /// Reading this goes through DataFolder, so it creates both the data folder and the
            /// work folder.
            /// </summary>
            public string WorkFolder => GetFolderPath(Strings.INI.LdifGen.WorkFolder, Path.Combine(DataFolder,"work"),true);
            public string MefSearchPath => GetString(Strings.INI.LdifGen.MefSearchPath, string.Empty);
            /// <summary>
            /// The default "2" applies only when nothing is configured. Non-numeric or empty
            /// entries throw FormatException during enumeration.
            /// </summary>
            public IEnumerable<int> StartTimes => GetStrings(Strings.INI.LdifGen.StartTimes, ";","2").Select(t => Convert.ToInt32(t));

            /// <summary>
            /// Default 0, returned as it is; the code that uses it decides what 0 means.
            /// </summary>
            public int MaxThreads => GetInt(Strings.INI.LdifGen.MaxThreads, 0);

            // ClientTimeout
            // The default value of is 600 seconds = 10 Minutes.
            public int ClientTimeout => GetInt(Strings.INI.LdifGen.ClientTimeout, 600);
        }
        /// <summary>
        /// Shared keys for both live-data sections. Each subclass passes its own section name, so
        /// remote and local read the same key names from different sections.
        /// </summary>
        public class LiveDataProviderConfig : ConfigBase
        {
            protected LiveDataProviderConfig(ConfigINI RegIni, string section) : base(RegIni, section) { }
            public int Timeout => GetInt(Strings.INI.LiveDataProvider.Timeout, 60);
            /// <summary>
            /// Default 9000. The remote and local sections must each set their own port if both run
            /// on one host.
            /// </summary>
            public int Port => GetInt(Strings.INI.LiveDataProvider.Port, 9000);
            public int EventLogCache_MaxCount => GetInt(Strings.INI.LiveDataProvider.EventLogCacheMaxCount, 1000);
            public int EventLogCache_MaxAge => GetInt(Strings.INI.LiveDataProvider.EventLogCacheMaxAge, 168);
            /// <summary>
            /// The default of -1 is returned unchanged; the cache code decides what a negative size
            /// means.
            /// </summary>
            public int EventLogCache_MaxMessageSize => GetInt(Strings.INI.LiveDataProvider.EventLogCacheMaxMessageSize, -1);
            public long EventLogCache_UpdateInterval => GetLong(Strings.INI.LiveDataProvider.EventLogCacheUpdateInterval, 10);
            public bool EventLogUseWMI => GetBool(Strings.INI.LiveDataProvider.EventLogUseWMI, true);
            public long ServiceStatusCache_UpdateInterval => GetLong(Strings.INI.LiveDataProvider.ServiceStatusCacheUpdateInterval, 10);
        }

        /// <summary>
        /// Adds RelayActive, which is read only from the remote section.
        /// </summary>
        public class LiveDataProviderRemoteConfig : LiveDataProviderConfig
        {
            internal LiveDataProviderRemoteConfig(ConfigINI RegIni) : base(RegIni, Strings.INI.LiveDataProviderRemote.SectionName) { }
            public bool RelayActive => GetBool(Strings.INI.LiveDataProviderRemote.RelayActive, false);
        }

        /// <summary>
        /// No settings beyond the shared live-data keys, read from the local section.
        /// </summary>
        public class LiveDataProviderLocalConfig : LiveDataProviderConfig
        {
            internal LiveDataProviderLocalConfig(ConfigINI RegIni) : base(RegIni, Strings.INI.LiveDataProviderLocal.SectionName) { }
        }

        /// <summary>
        /// The same value as General.DataFolder: empty when unset, resolved against the assembly
        /// directory when relative.
        /// </summary>
        public string DataFolder => General.DataFolder;

        public string CodeFolder => General.CodeFolder;

        /// <summary>
        /// If CodeFolder is empty, Path.Combine returns the bare relative name.
        /// </summary>
        public string BinFolder => Path.Combine( General.CodeFolder, Strings.INI.AppPaths.Bin );

        public string LogFolder
        {
            get
            {
                // Read straight from the logging section through BaseIni, with no section object.
                // A relative log directory resolves against the assembly directory.
                var logFolder = GetPath( BaseIni.GetString( Strings.INI.Logging.SectionName, Strings.INI.Logging.LogDir, string.Empty ) );
                // Falls back to CodeFolder\Log, which is relative when CodeFolder is empty.
                return !string.IsNullOrEmpty( logFolder ) ? logFolder : Path.Combine( CodeFolder, "Log" );
            }
        }

        /// <summary>
        /// These folders are all fixed names under CodeFolder and cannot be configured one by one.
        /// </summary>
        public string AppDataFolder => Path.Combine(CodeFolder, Strings.INI.AppPaths.AppData);
        public string FixedDataFolder => Path.Combine(CodeFolder, Strings.INI.AppPaths.Data);
        public string LicenseFolder => Path.Combine(CodeFolder, Strings.INI.AppPaths.License);
        public string StyleFolder => Path.Combine(CodeFolder, Strings.INI.AppPaths.Style);

        /// <summary>
        /// Returned exactly as stored. Unlike the other folders, this one is not resolved through
        /// GetPath.
        /// </summary>
        public string PickupFolder => BaseIni.GetString( Strings.INI.Inject.SectionName,
                                              Strings.INI.Inject.PickUpDir, string.Empty);
        // Ticket Folders
        public string InQFolder => General.InQFolder;

        /// <summary>
        /// Falls back to DataFolder\OutQ. With no DataFolder configured, this is the relative
        /// "OutQ".
        /// </summary>
        public string OutQFolder => !string.IsNullOrEmpty(General.OutQFolder) ? General.OutQFolder :Path.Combine(DataFolder, "OutQ");

        /// <summary>
        /// The raw stored value. Unlike General.Config, it ignores ConfigType, ConfigSecret and
        /// path resolution.
        /// </summary>
        public string Config => BaseIni.GetString(Strings.INI.General.SectionName,
                                                        Strings.INI.General.Config, string.Empty);

        // Registry Settings
        public System.Version ExchangeVersion
        {
            get
            {
                // Missing keys give an empty string, and the constructor rejects that.
                var version = BaseIni.GetString( Strings.INI.Installation.SectionName,
                                                 Strings.INI.Installation.ExchangeVersion, string.Empty );
                try
                {
                    // Accepts two to four numeric parts, for example "15.1" or "15.1.2507.6". A
                    // single number or other text throws.
                    return new System.Version( version );
                }
                catch (Exception)
                {
                    return new System.Version( 0, 0, 0, 0 );
                }
            }
        }
            
        /// <summary>
        /// Read straight from the logging section through BaseIni, without a section object.
        /// </summary>
        public bool LoggingEnabled => BaseIni.GetBool( Strings.INI.Logging.SectionName,
                                                      Strings.INI.Logging.Enabled, false );
        /// <summary>
        /// Stored longs outside the Int32 range make Convert.ToInt32 throw OverflowException.
        /// </summary>
        public int EventLogLevel => Convert.ToInt32( BaseIni.GetLong( Strings.INI.Logging.SectionName,
                                                Strings.INI.Logging.EventLogLevel , 0 ) );

        /// <summary>
        /// Default 0. Out-of-range longs throw OverflowException, like EventLogLevel.
        /// </summary>
        public int ProductLanguage => Convert.ToInt32( BaseIni.GetLong( Strings.INI.General.SectionName,
                                                       Strings.INI.General.ProductLanguage , 0 ) );
        /// <summary>
        /// True when the key General/ProductLanguage exists in registry
        /// </summary>
        public bool FrontendInstalledLocally => BaseIni.ExistKey( Strings.INI.General.SectionName,
                                                       Strings.INI.General.ProductLanguage ) ;

        /// <summary>
        /// Public and settable. Replacing it redirects every section object and all later reads and
        /// writes, because nothing is cached.
        /// </summary>
        public IINI BaseIni { get; set; }

    }

}
