/*
 * Holds the section and key names for the settings file as read-only static string properties, one
 * static class per section, plus a few folder names and file extensions. Most classes pair a
 * SectionName with key names, and most key names return text equal to the property's own name.
 * Several classes deviate from that in ways noted below. Some key texts appear in more than one
 * class, so the text alone does not identify a setting. Only ItemFilterPrefix computes its result;
 * every other member returns a fixed literal and the file holds no mutable state.
 */
namespace MelvoRa.Msx.Application.Strings.INI
{
    /// <summary>
    /// Each key property here returns exactly its own name, so renaming a property is harmless, but
    /// editing a returned literal changes the text callers look up even though no call site
    /// changes.
    /// </summary>
    public static class EWSScan
    {
        public static string SectionName { get { return "EWSScan"; } }
        public static string AlternativeUrl { get { return "AlternativeUrl"; } }
        public static string AlternativeScopes { get { return "AlternativeScopes"; } }
        public static string CleanupStatisticMaxFileAge { get { return "CleanupStatisticMaxFileAge"; } }
        public static string CleanupStatisticMaxFileCount { get { return "CleanupStatisticMaxFileCount"; } }
        public static string DatabaseList { get { return "DatabaseList"; } }
        public static string DBSystemInitMaxWait { get { return "DBSystemInitMaxWait"; } }
        public static string DBSystemInitSleepTime { get { return "DBSystemInitSleepTime"; } }
        public static string DBSystemInitCreateTicketProcessorOnTimeout { get { return "DBSystemInitCreateTicketProcessorOnTimeout"; } }
        public static string DBSystemWorkerCount { get { return "DBSystemWorkerCount"; } }
        public static string DeactivateTLS12 { get { return "DeactivateTLS12"; } }
        public static string DetermineCASStrategy { get { return "DetermineCASStrategy"; } }
        public static string FindItemErrorMaxRetry { get { return "FindItemErrorMaxRetry"; } }
        public static string FindItemErrorSleepTime { get { return "FindItemErrorSleepTime"; } }
        public static string FolderPageSize { get { return "FolderPageSize"; } }
        public static string IgnoredLoadAttachmentErrors { get { return "IgnoredLoadAttachmentErrors"; } }
        public static string KeepAlive { get { return "KeepAlive"; } }
        public static string ItemPageSize { get { return "ItemPageSize"; } }
        public static string IterateAssociatesMailbox { get { return "IterateAssociatesMailbox"; } }
        public static string IterateAssociatesPublicFolder { get { return "IterateAssociatesPublicFolder"; } }
        /// <summary>
        /// DataCollector.LoadConfigTimeout returns the same text, so the two properties are equal
        /// strings and differ only in the class they are reached through.
        /// </summary>
        public static string LoadConfigTimeout { get { return "LoadConfigTimeout"; } }
        public static string MaxItems { get { return "MaxItems"; } }
        public static string MbxCacheConsiderAllServers { get { return "MbxCacheConsiderAllServers"; } }
        public static string ProcessAttachments { get { return "ProcessAttachments"; } }
        public static string ProcessBody { get { return "ProcessBody"; } }
        public static string ProcessEmptyPublicFolders { get { return "ProcessEmptyPublicFolders"; } }
        public static string ProcessItemSleepCount { get { return "ProcessItemSleepCount"; } }
        public static string ProcessItemSleepTimeout { get { return "ProcessItemSleepTimeout"; } }
        public static string ProcessMime { get { return "ProcessMime"; } }
        public static string RetrySoapConnect { get { return "RetrySoapConnect"; } }
        public static string RetrySoapConnectSleep { get { return "RetrySoapConnectSleep"; } }
        public static string ScanState { get { return "ScanState"; } }
        public static string SerializeToFile { get { return "SerializeToFile"; } }
        /// <summary>
        /// Grabber.SoapPort returns the same "SoapPort" text.
        /// </summary>
        public static string SoapPort { get { return "SoapPort"; } }
        /// <summary>
        /// This returns "SoapTimeout" with a lower-case "o", while Grabber.SoapTimeOut returns
        /// "SoapTimeOut", so any case-sensitive comparison treats them as two different keys.
        /// </summary>
        public static string SoapTimeout { get { return "SoapTimeout"; } }
        public static string TransferFolder { get { return "TransferFolder"; } }
        public static string UpdateMailboxCacheInterval { get { return "UpdateMailboxCacheInterval"; } }
        public static string UpdateServerCacheInterval { get { return "UpdateServerCacheInterval"; } }
        public static string TenantConfigCheckInterval { get { return "TenantConfigCheckInterval"; } }
        public static string UseArchiveRootFolder { get { return "UseArchiveRootFolder"; } }
        public static string UseAVAPISoap { get { return "UseAVAPISoap"; } }
        public static string UsePowerShellServerAsMbxServer { get { return "UsePowerShellServerAsMbxServer"; } }
        public static string UseRootFolder { get { return "UseRootFolder"; } }
        public static string UseSMTPImplementation { get { return "UseSMTPImplementation"; } }
        public static string UseOAuth { get { return "UseOAuth"; } }
        public static string OAuthClientId { get { return "OAuthClientId"; } }
        public static string OAuthClientSecret { get { return "OAuthClientSecret"; } }
        public static string OAuthTenantId { get { return "OAuthTenantId"; } }
        public static string UseCertificateToLogin { get { return "UseCertificateToLogin"; } }
        public static string CertificateToLogin { get { return "CertificateToLogin"; } }
        public static string CertificateToLoginPassword { get { return "CertificateToLoginPassword"; } }
        public static string GetMailboxIgnoreDefaultScope { get { return "GetMailboxIgnoreDefaultScope"; } }
        public static string GetAllMailboxIgnoreDefaultScope { get { return "GetAllMailboxIgnoreDefaultScope"; } }
        public static string RestrictScanToLocalServer { get { return "RestrictScanToLocalServer"; } }
        public static string CacheFolder { get { return "CacheFolder"; } }
        public static string ServerCacheFile { get { return "ServerCacheFile"; } }
        public static string MailboxCacheFile { get { return "MailboxCacheFile"; } }
        public static string CheckImmutableForDelete { get { return "CheckImmutableForDelete"; } }
        public static string KeepInvalidCommandFiles { get { return "KeepInvalidCommandFiles"; } }

        /// <summary>
        /// Exclusion keys are grouped here, one per kind of object, in the same order as the
        /// inclusion group below. They pair up by name, for example ExcludeFolders with
        /// IncludeFolders.
        /// </summary>
        public static string AttachmentScanExcludeMessageClasses { get { return "AttachmentScanExcludeMessageClasses"; } }
        public static string BodyScanExcludeMessageClasses { get { return "BodyScanExcludeMessageClasses"; } }
        public static string ExcludeFolders { get { return "ExcludeFolders"; } }
        public static string ExcludeMailboxes { get { return "ExcludeMailboxes"; } }
        public static string ExcludeMessageClasses { get { return "ExcludeMessageClasses"; } }
        public static string ExcludePublicFolders { get { return "ExcludePublicFolders"; } }
        public static string MimeScanExcludeMessageClasses { get { return "MimeScanExcludeMessageClasses"; } }

        /// <summary>
        /// Inclusion keys mirror the exclusion group above, one for one; keep the two groups in
        /// step when adding a kind.
        /// </summary>
        public static string AttachmentScanIncludeMessageClasses { get { return "AttachmentScanIncludeMessageClasses"; } }
        public static string BodyScanIncludeMessageClasses { get { return "BodyScanIncludeMessageClasses"; } }
        public static string IncludeFolders { get { return "IncludeFolders"; } }
        public static string IncludeMailboxes { get { return "IncludeMailboxes"; } }
        public static string IncludeMessageClasses { get { return "IncludeMessageClasses"; } }
        public static string IncludePublicFolders { get { return "IncludePublicFolders"; } }
        public static string MimeScanIncludeMessageClasses { get { return "MimeScanIncludeMessageClasses"; } }

        /// <summary>
        /// Builds a key prefix per scan configuration instead of returning a fixed key. For
        /// scanConfigID 42 it returns "ItemFilter.42.", and the trailing dot lets a sub-key name be
        /// appended directly, giving keys of the form "ItemFilter.42.&lt;name&gt;". Different IDs
        /// give different prefixes, so settings for separate configurations do not collide. Zero
        /// gives "ItemFilter.0." and a negative ID keeps its sign, such as "ItemFilter.-5.".
        /// </summary>
        public static string ItemFilterPrefix(long scanConfigID)
        {
            // string.Format without a format provider uses the current culture, so the sign of a
            // negative ID comes from that culture's number format. A non-negative long has no
            // group separators under "{0}", so its digits are culture-independent.
            return string.Format("ItemFilter.{0}.", scanConfigID);
        }

        /// <summary>
        /// Every key in this group carries the "CopyToMailBox" prefix. Some of them, such as the
        /// FindItemError pair and KeepAlive, repeat an unprefixed key above, giving a separately
        /// named value for the same kind of setting.
        /// </summary>
        public static string CopyToMailBoxCreateNewMailIfNotFound { get { return "CopyToMailBoxCreateNewMailIfNotFound"; } }
        public static string CopyToMailBoxDisableGetMailboxCmd { get { return "CopyToMailBoxDisableGetMailboxCmd"; } }
        public static string CopyToMailBoxExcludeMessageClasses { get { return "CopyToMailBoxExcludeMessageClasses"; } }
        public static string CopyToMailBoxFindItemErrorMaxRetry { get { return "CopyToMailBoxFindItemErrorMaxRetry"; } }
        public static string CopyToMailBoxFindItemErrorSleepTime { get { return "CopyToMailBoxFindItemErrorSleepTime"; } }
        public static string CopyToMailBoxFindItemErrorTicketRetry { get { return "CopyToMailBoxFindItemErrorTicketRetry"; } }
        public static string CopyToMailBoxKeepAlive { get { return "CopyToMailBoxKeepAlive"; } }
        public static string CopyToMailBoxPostedDateDiff { get { return "CopyToMailBoxPostedDateDiff"; } }
        public static string CopyToMailBoxReplaceRecipients { get { return "CopyToMailBoxReplaceRecipients"; } }
        public static string CopyToMailBoxReplaceRecipientStrategy { get { return "CopyToMailBoxReplaceRecipientStrategy"; } }
        public static string CopyToMailBoxUseGetAllFromFolderStrategy { get { return "CopyToMailBoxUseGetAllFromFolderStrategy"; } }
        public static string CopyToMailBoxUseCurrentSubjectStrategy { get { return "CopyToMailBoxUseCurrentSubjectStrategy"; } }
        public static string CopyToMailBoxResolveRecipient { get { return "CopyToMailBoxResolveRecipient"; } }
        public static string CopyToMailBoxSearchWholeMbx { get { return "CopyToMailBoxSearchWholeMbx"; } }
        public static string CopyToMailBoxUseThreadIndex { get { return "CopyToMailBoxUseThreadIndex"; } }
        public static string CopyToMailBoxUseThreadTopic { get { return "CopyToMailBoxUseThreadTopic"; } }
        public static string CopyToMailBoxKeepPrcUntilTicketFinished { get { return "CopyToMailBoxKeepPrcUntilTicketFinished"; } }
    }

    /// <summary>
    /// Has no SectionName. These are fixed folder names and file extensions rather than setting
    /// keys, so they are not looked up in a section.
    /// </summary>
    public static class AppPaths
    {
        /// <summary>
        /// The folder names carry no path separators, so each is a single name segment that must be
        /// joined to a base path.
        /// </summary>
        public static string VsapiTransfer { get { return "vsapi"; } }
        public static string VsapiTransferInQ { get { return "InQ"; } }
        /// <summary>
        /// Both extensions include the leading dot, so they append directly to a base file name,
        /// for example "ticket" + ".xml" gives "ticket.xml".
        /// </summary>
        public static string VsapiTicketFileExtension { get { return ".xml"; } }
        public static string VsapiPrcFileExtension { get { return ".prc"; } }

        /// <summary>
        /// The casing differs across this group ("vsapi" is lower case, the names below are
        /// capitalised). On case-sensitive file systems the exact text matters.
        /// </summary>
        public static string AppData { get { return "AppData"; } }
        public static string Data { get { return "Data"; } }
        public static string License { get { return "License"; } }
        public static string Style { get { return "Style"; } }
        public static string Bin { get { return "Bin"; } }
    }

    /// <summary>
    /// Installation holds a single key beside its SectionName.
    /// </summary>
    public static class Installation
    {
        public static string SectionName { get { return "Installation"; } }
        public static string ExchangeVersion { get { return "ExchangeVersion"; } }
    }

    public static class Logging
    {
        public static string SectionName { get { return "Logging"; } }
        public static string EventLogLevel { get { return "EventLogLevel"; } }
        public static string LogDir { get { return "LogDir"; } }
        /// <summary>
        /// LogDir and LogDir2 return different texts, "LogDir" and "LogDirectory", so one setting
        /// can be held under either of two key names. Only LogDir2's text differs from its property
        /// name.
        /// </summary>
        public static string LogDir2 { get { return "LogDirectory"; } }
        public static string Enabled { get { return "Enabled"; } }
        public static string LogType { get { return "LogType"; } }
        public static string LogFileInterval { get { return "LogFileInterval"; } }
        public static string LogFileMaxCount { get { return "LogFileMaxCount"; } }
        /// <summary>
        /// The property name spells "debug" in lower case, but the returned key text is
        /// "OutputDebugStringLogger" with a capital D. Match on the returned text, not the property
        /// name.
        /// </summary>
        public static string OutputdebugStringLogger { get { return "OutputDebugStringLogger"; } }
        public static string LogLevel { get { return "LogLevel"; } }
    }

    /// <summary>
    /// Several key names here repeat texts from other classes: "SoapPort" as in EWSScan, "Active"
    /// as in DataCollector and LdifGen, and "InQ" as in AppPaths.
    /// </summary>
    public static class Grabber
    {
        public static string SectionName { get { return "Grabber"; } }
        public static string SoapPort { get { return "SoapPort"; } }
        /// <summary>
        /// The property is InQFolder, but it returns "InQ", the same text as
        /// AppPaths.VsapiTransferInQ.
        /// </summary>
        public static string InQFolder { get { return "InQ"; } }
        public static string SoapServer { get { return "SoapServer"; } }
        /// <summary>
        /// Unlike EWSScan.SoapTimeout, this spells the key with a capital O, as do
        /// SoapSerializeTimeOut and SoapTimeOutBehaviour.
        /// </summary>
        public static string SoapTimeOut { get { return "SoapTimeOut"; } }
        public static string SoapSerializeTimeOut { get { return "SoapSerializeTimeOut"; } }
        public static string DeleteOnError { get { return "DeleteOnError"; } }
        public static string SynchronicityMode { get { return "SynchronicityMode"; } }
        public static string UseOwnXMLFormat { get { return "UseOwnXMLFormat"; } }
        public static string ActionMode { get { return "ActionMode"; } }
        public static string ActiveEvent { get { return "ActiveEvent"; } }
        public static string BEJobsActive { get { return "BEJobsActive"; } }
        public static string Active { get { return "Active"; } }
        public static string UseGrabberAsyncContext { get { return "UseGrabberAsyncContext"; } }
        public static string UseMergerAsyncContext { get { return "UseMergerAsyncContext"; } }
        public static string SystemFilterActive { get { return "SystemFilterActive"; } }
        public static string SystemFilterAllowedMessageClasses { get { return "SystemFilterAllowedMessageClasses"; } }
        public static string MergeServer { get { return "MergeServer"; } }
        public static string MergerVersion { get { return "MergerVersion"; } }
        public static string SoapTimeOutBehaviour { get { return "SoapTimeOutBehaviour"; } }
        public static string SoapErrorBehaviour { get { return "SoapErrorBehaviour"; } }
    }

    /// <summary>
    /// DataCollector reuses "Active" and "LoadConfigTimeout" from other classes; the remaining keys
    /// are unique to this section.
    /// </summary>
    public static class DataCollector
    {
        public static string SectionName { get { return "DataCollector"; } }
        public static string Active { get { return "Active"; } }
        public static string ManualUserRequest { get { return "ManualUserRequest"; } }
        public static string RemotingTimeoutSeconds { get { return "RemotingTimeoutSeconds"; } }
        public static string DeleteRowsPerRound { get { return "DeleteRowsPerRound"; } }
        public static string LoadConfigTimeout { get { return "LoadConfigTimeout"; } }
        public static string IgnoreAuditQuarInAdminCollect { get { return "IgnoreAuditQuarInAdminCollect"; } }
        public static string MaxItemsPerCollect { get { return "MaxItemsPerCollect"; } }
        public static string MaxThreadSleepMilliseconds { get { return "MaxThreadSleepMilliseconds"; } }
        public static string UseSqlClient { get { return "UseSqlClient"; } }
    }

    /// <summary>
    /// The section text is "LdifGenerator", not the class name "LdifGen", so the class name cannot
    /// stand in for the section name.
    /// </summary>
    public static class LdifGen
    {
        public static string SectionName { get { return "LdifGenerator"; } }
        public static string Active { get { return "Active"; } }
        public static string TempFolder { get { return "TempFolder"; } }
        public static string DataFolder { get { return "DataFolder"; } }
        public static string WorkFolder { get { return "WorkFolder"; } }
        public static string MefSearchPath { get { return "MefSearchPath"; } }
        public static string StartTimes { get { return "StartTimes"; } }
        public static string MaxThreads { get { return "MaxThreads"; } }
        public static string ClientTimeout { get { return "ClientTimeout"; } }
    }

    /// <summary>
    /// Unlike the other key classes there is no SectionName here. The same key names can therefore
    /// be read under either LiveDataProviderRemote.SectionName or
    /// LiveDataProviderLocal.SectionName.
    /// </summary>
    public static class LiveDataProvider
    {
        public static string Timeout { get { return "Timeout"; } }
        public static string Port { get { return "Port"; } }
        public static string EventLogCacheMaxCount { get { return "EventLogCacheMaxCount"; } }
        public static string EventLogCacheMaxAge { get { return "EventLogCacheMaxAge"; } }
        public static string EventLogCacheMaxMessageSize { get { return "EventLogCacheMaxMessageSize"; } }
        public static string EventLogCacheUpdateInterval { get { return "EventLogCacheUpdateInterval"; } }
        public static string EventLogUseWMI { get { return "EventLogUseWMI"; } }
        public static string ServiceStatusCacheUpdateInterval { get { return "ServiceStatusCacheUpdateInterval"; } }
    }

    /// <summary>
    /// Only the remote section adds a key of its own, RelayActive.
    /// </summary>
    public static class LiveDataProviderRemote
    {
        public static string SectionName { get { return "LiveDataProviderRemote"; } }
        public static string RelayActive { get { return "RelayActive"; } }
    }

    /// <summary>
    /// This class holds nothing but the section name; its keys come from LiveDataProvider.
    /// </summary>
    public static class LiveDataProviderLocal
    {
        public static string SectionName { get { return "LiveDataProviderLocal"; } }
    }

    public static class Inject
    {
        public static string SectionName { get { return "Inject"; } }
        /// <summary>
        /// The property says PickUpDir, but the key text is "Pickup", with a lower-case u and no
        /// "Dir".
        /// </summary>
        public static string PickUpDir { get { return "Pickup"; } }
    }

    public static class Debug
    {
        public static string SectionName { get { return "Debug"; } }
        public static string DebugMode { get { return "DebugMode"; } }
        public static string EnableLanguage { get { return "EnableLanguage"; } }
        public static string ForceLanguage { get { return "ForceLanguage"; } }

        /// <summary>
        /// Server and TestMode are separated from the language and mode keys above only by a blank
        /// line. They belong to the same Debug section.
        /// </summary>
        public static string Server { get { return "Server"; } }
        public static string TestMode { get { return "TestMode"; } }
    }
}
