/*
 * Declares the contract a remoting client implements: one method per remote operation, with
 * strings carrying structured requests and replies, bool for the outcome of actions, long for
 * counts, levels and mode codes, and byte arrays for raw items, attachments and license data. It
 * extends IRemotingInitializer, so an implementation must also satisfy that interface. Members
 * fall into groups that share parameter shapes: location and item keys, configuration locking and
 * editing, licensing, password entries, debug logging, EWS scans, and Relay variants that add a
 * leading ServerName. Obsolete members stay declared with warnings only, so existing callers still
 * compile beside their replacements.
 */
using System;

namespace MelvoRa.Mail.Msx.Remoting
{
    public interface Client : IRemotingInitializer
    {
        /// <summary>
        /// Returns a value typed as this same interface, so callers can hold the result without
        /// knowing the implementing class.
        /// </summary>
        Client Clone();
        /// <summary>
        /// ItemKeys holds several item keys in one string, while BlockItemSync takes a single
        /// ItemKey; both take the same Comment string.
        /// </summary>
        bool BlockMultipleItems(string LocationKey, string ItemKeys, string Comment);
        bool BlockItemSync(string LocationKey, string ItemKey, string Comment);
        string CheckConfig();
        bool ClassifyMultipleItems(string LocationKey, string ItemKeys);
        /// <summary>
        /// ConfigLock, ConfigLockedBy and ConfigUnlock work together over one configuration lock:
        /// the first takes only the steal flag, the second returns a string, the third takes no
        /// arguments.
        /// </summary>
        bool ConfigLock(bool steal);
        string ConfigLockedBy();
        bool ConfigUnlock();
        /// <summary>
        /// Passing false to Obsolete makes any use a compiler warning, not an error; every Obsolete
        /// attribute in this interface passes false.
        /// </summary>
        [Obsolete("18.0;use ConfigEntities_GetBulk instead", false)]
        string ConfigEntitiesGetBySchema(string schemaName, string selector, string ReferencedSchemataToAdd, long ReferenceDepth);
        /// <summary>
        /// Takes one BulkLoader string in place of the schema name, selector, referenced schemata
        /// and depth that ConfigEntitiesGetBySchema needs.
        /// </summary>
        string ConfigEntitiesGetBulk(string BulkLoader);
        /// <summary>
        /// Data carries the whole update as one string, ForceConfigWrite is the only switch, and
        /// the reply comes back as a string.
        /// </summary>
        string ConfigEntitiesUpdate(string Data, bool ForceConfigWrite);
        /// <summary>
        /// LocItems names the items to copy from FromQuarantine to ToQuarantine; Move and
        /// Categorize are independent flags, and NewCategory is passed alongside them.
        /// </summary>
        bool CopyLocationItems(string FromQuarantine, string ToQuarantine, string LocItems, bool Move, bool Categorize, string NewCategory);
        /// <summary>
        /// Domain selects the log area to read; SetDebugLogLevel takes the same Domain plus a
        /// Level, and ResetDebugLogLevels takes no arguments.
        /// </summary>
        long GetDebugLogLevel(long Domain);
        bool GetDebugLogState();
        bool DeleteMultipleItems(string LocationKey, string ItemKeys);
        bool DeleteItemSync(string LocationKey, string ItemKey);
        [Obsolete("Use DeleteMultipleItems instead (01/2009)", false)]
        bool DeleteMultipleMails(string ConfigurationKeyW, string LocationKeyW, string MailKeys);
        bool DisableGrabber();
        bool EnableGrabber();
        [Obsolete("superseded by Ews_ForceRescan3", false)]
        bool EwsForceRescan(long ScanMode, long ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes);
        [Obsolete("superseded by Ews_ForceRescan3", false)]
        bool EwsForceRescan2(long ScanMode, long ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes, long MbxScanExcludes, long MbxArchiveScanExcludes, long ItemScanExcludes);
        /// <summary>
        /// Adds ScanCfgId and OverrideValues to the ten parameters of EwsForceRescan2, which in
        /// turn added three long exclude values to the seven of EwsForceRescan.
        /// </summary>
        bool EwsForceRescan3(long ScanMode, long ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes, long MbxScanExcludes, long MbxArchiveScanExcludes, long ItemScanExcludes, long ScanCfgId, bool OverrideValues);
        string EwsGetMailboxes();
        bool EwsScanSupported();
        string ForwardUserRequest(long Version, string RequestString, string AdditionalString, string Source, string AlternativeUser);
        [Obsolete("Use GetAttachmentListEx instead (Bug#8093; 01/2012);\r\nBeware of different response format!\r\nIs still in use in VB frontend!", false)]
        string GetAttachmentList(string LocationKey, string ItemKey);
        string GetAttachmentListEx(string LocationKey, string ItemKey);
        /// <summary>
        /// GetAttachmentDime and GetAttachmentMtom take identical arguments, with AttachmentId
        /// naming one attachment of the item, and both return raw bytes.
        /// </summary>
        byte[] GetAttachmentDime(string LocationKey, string ItemKey, string AttachmentId);
        byte[] GetAttachmentMtom(string LocationKey, string ItemKey, string AttachmentId);
        string GetConfigStatus();
        string GetConfiguration();
        string GetLastEwsScanStatus();
        string GetLastEwsScanStatusData();
        string GetLicense();
        string GetLicenseStatus();
        string GetLocationContent(string LocationKey);
        /// <summary>
        /// Takes the same LocationKey as GetLocationContent plus a Selector string.
        /// </summary>
        string GetLocationContentEx(string LocationKey, string Selector);
        string GetLocationList();
        string GetLocationListForUser(string UserEmail);
        string GetLocationSumData(string LocationKey, string SummaryKey, string RecipientEmail);
        [Obsolete("2022-04 still active in code;can be replaced by GetQuarItemsDataCommit", false)]
        string GetLocationSumDataCommit(string LocationKey, string SummaryKey);
        string GetProcessedLatest();
        string GetProcessedBiggest();
        string GetProcessedSlowest();
        [Obsolete("unused;GetProcessed* methods already collect details", false)]
        string GetProcessedDetails(string referenceId);
        /// <summary>
        /// Pairs with IsProcessedEmailsOnHold: this one takes the Hold flag, the other takes no
        /// arguments and returns a bool.
        /// </summary>
        bool HoldProcessedEmails(bool Hold);
        bool IsProcessedEmailsOnHold();
        /// <summary>
        /// MaxSize is a long limit given by the caller; the output comes back as one string.
        /// </summary>
        string GetRecentDebugOutput(long MaxSize);
        string GetReportContent(string ReportName, DateTime Starting, DateTime Ending);
        string GetServerStatus();
        string GetServerStatusData();
        string GetServerTimezone();
        [Obsolete("Use GetLocationContentEx instead (01/2014)", false)]
        string GetQuarantineContent(string ConfigurationKey, string LocationKey);
        [Obsolete("Use GetLocationList instead (01/2014)", false)]
        string GetQuarantineList();
        [Obsolete("Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)", false)]
        string GetUserQuarantineData(bool Rebuild);
        /// <summary>
        /// MaxCount is a long limit on the request and Rebuild a flag passed through;
        /// GetQuarItemsDataCommit takes the same LocationKey and SummaryKey pair.
        /// </summary>
        string GetQuarItemsData(string LocationKey, string SummaryKey, bool Rebuild, long MaxCount);
        string GetQuarItemsDataCommit(string LocationKey, string SummaryKey);
        string GetVersion();
        bool IncrementAvapiScannerVersion(long IncValue);
        bool IsFeatureLicensed(string FeatureName);
        bool IsGrabberEnabled();
        bool NewConfigAvailable(string ConfigStatus);
        bool PurgeLocation(string LocationKey);
        bool PutConfiguration(string Configuration, bool ForceSynchronization);
        [Obsolete("unknown;use PutLicense2 or PutLicenseThrows", false)]
        bool PutLicense(byte[] License, byte[] SpecialLicense, bool ForceSynchronization);
        /// <summary>
        /// PutLicense2 and PutLicenseThrows share one signature; the obsolete PutLicense differs
        /// only by lacking the AdditionalLicense bytes.
        /// </summary>
        bool PutLicense2(byte[] License, byte[] SpecialLicense, byte[] AdditionalLicense, bool ForceSynchronization);
        bool PutLicenseThrows(byte[] License, byte[] SpecialLicense, byte[] AdditionalLicense, bool ForceSynchronization);
        bool PutLDIF(string DirectoryInfo, byte[] LDIFContent, bool ForceSynchronization);
        [Obsolete("18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019", false)]
        bool PwdMgmtAddEntryByDom(string pwdMgrIdentifier, string domain, string password);
        /// <summary>
        /// Create variants take no entry identifier; each matching Update variant adds a leading
        /// pwdIdentifier, as PwdMgmtUpdateEntryByDom does with the same remaining arguments.
        /// </summary>
        bool PwdMgmtCreateEntryByDom(string pwdMgrIdentifier, string domain, string password);
        bool PwdMgmtUpdateEntryByDom(string pwdIdentifier, string pwdMgrIdentifier, string domain, string password);
        [Obsolete("17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)", false)]
        bool PwdMgmtAddEntryByRec(string pwdMgrIdentifier, string recipient, string password);
        [Obsolete("18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)", false)]
        bool PwdMgmtAddEntryByRecSMS(string pwdMgrIdentifier, string recipient, string password, string smsRecipient);
        bool PwdMgmtCreateEntryByRecSMS(string pwdMgrIdentifier, string recipient, string password, string smsRecipient);
        bool PwdMgmtUpdateEntryByRecSMS(string pwdIdentifier, string pwdMgrIdentifier, string recipient, string password, string smsRecipient);
        [Obsolete("17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)", false)]
        bool PwdMgmtAddEntryBySndAndRec(string pwdMgrIdentifier, string sender, string recipient, string password);
        [Obsolete("18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)", false)]
        bool PwdMgmtAddEntryBySndRecSMS(string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient);
        bool PwdMgmtCreateEntryBySndRecSMS(string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient);
        bool PwdMgmtUpdateEntryBySndRecSMS(string pwdIdentifier, string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient);
        /// <summary>
        /// PwdMgmtDeleteEntries picks entries by a selector string and PwdMgmtDeleteEntriesByIds by
        /// an entryIds string; both take the purge flag.
        /// </summary>
        bool PwdMgmtDeleteEntries(string pwdMgrIdentifier, string selector, bool purge);
        bool PwdMgmtDeleteEntriesByIds(string pwdMgrIdentifier, string entryIds, bool purge);
        string PwdMgmtGetEntries(string selector);
        string PwdMgmtGetEntriesByMgr(string pwdMgrIdentifier, string selector);
        string PwdMgmtGetPasswordByIdentifier(string pwdMgrIdentifier, string pwdIdentifier);
        bool PwdMgmtSendPasswordByIdentifier(string pwdMgrIdentifier, string pwdIdentifier, string recipient);
        string PwdMgmtGetManagers();
        /// <summary>
        /// ReadItem and ReadItemMtom take the same LocationKey and ItemKey and both return the item
        /// as bytes.
        /// </summary>
        byte[] ReadItem(string LocationKey, string ItemKey);
        byte[] ReadItemMtom(string LocationKey, string ItemKey);
        bool RebuildUserQuarantine();
        /// <summary>
        /// Each Relay method repeats the parameters of its local counterpart after a leading
        /// ServerName; for example RelayDeleteMultipleItems is DeleteMultipleItems with ServerName
        /// in front.
        /// </summary>
        bool RelayBlockMultipleItems(string ServerName, string LocationKey, string ItemKeys, string Comment);
        bool RelayDeleteMultipleItems(string ServerName, string LocationKey, string ItemKeys);
        string RelayGetAttachmentListEx(string ServerName, string LocationKey, string ItemKey);
        byte[] RelayGetAttachmentDime(string ServerName, string LocationKey, string ItemKey, string AttachmentId);
        byte[] RelayGetAttachmentMtom(string ServerName, string LocationKey, string ItemKey, string AttachmentId);
        bool RelayResendMultipleItems(string ServerName, string LocationKey, string ItemKeys, long InjectTo, string Recipients, bool Move, bool ExtendSubject);
        string RelayViewItem(string ServerName, string LocationKey, string ItemKey);
        string RelayUBWGetListForUser(string ServerName, long ListType, string UserID);
        bool RelayUBWAddToListOfUser(string ServerName, long ListType, string UserID, string Addresses);
        bool RelayUBWRemoveFromListOfUser(string ServerName, long ListType, string UserID, string Addresses);
        /// <summary>
        /// ForceInbox and Move are separate flags, and ItemKeys again carries several items in one
        /// string.
        /// </summary>
        bool ReleaseToMailbox(string LocationKey, string ItemKeys, bool ForceInbox, bool Move);
        /// <summary>
        /// InjectTo is a long code and Recipients a string; ResendItemSync takes the same arguments
        /// but with a single ItemKey.
        /// </summary>
        bool ResendMultipleItems(string LocationKey, string ItemKeys, long InjectTo, string Recipients, bool Move, bool ExtendSubject);
        bool ResendItemSync(string LocationKey, string ItemKey, long InjectTo, string Recipients, bool Move, bool ExtendSubject);
        [Obsolete("Use ResendMultipleItems instead (05/2008)", false)]
        bool ResendMultipleMails(string ConfigurationKeyW, string LocationKeyW, string MailKeys, long InjectTo, string Recipients, bool Move);
        bool ResetDebugLogLevels();
        [Obsolete("Use ReadItem instead (07/2017)", false)]
        byte[] SaveMail(string ConfigurationKey, string LocationKey, string MailKey);
        bool SendAdminNotification(long NotificationId, string NotificationRecipient, string NameValuePairsCSV);
        bool SendLocationSummaries(string LocationKey);
        /// <summary>
        /// Takes the three arguments of SendAdminNotification plus an OptionalSender string and raw
        /// mail bytes.
        /// </summary>
        bool SendNonDeliveryReport(long NotificationId, string NotificationRecipient, string NameValuePairsCSV, string OptionalSender, byte[] OptinalMailData);
        bool SetDebugLogLevel(long Domain, long Level);
        bool SetDebugLogState(bool State);
        /// <summary>
        /// Unlike the other item actions here, it returns a long instead of a bool.
        /// </summary>
        long SetLabels(string LocationKey, string ItemKeys, string NewLabel);
        bool StartSupportCollector();
        bool TeachLocation(string LocationKey);
        /// <summary>
        /// UpdateType is a long code passed together with the Data string.
        /// </summary>
        bool TenantProvisionedUpdate(string Data, long UpdateType);
        string TestArchive();
        /// <summary>
        /// EngineID picks one engine; UpdateEnginesData takes the same long.
        /// </summary>
        string TestCurrentEnginesData(long EngineID);
        string TestCurrentScanners();
        [Obsolete("14.0;DCC is no longer supported", false)]
        string TestDCC();
        string TestTnef2Mime();
        string TrailerPreview(string Sender, string Recipients, string Subject, string TextBody, string HtmlBody);
        string TryReloadLicense();
        string ViewItem(string LocationKey, string ItemKey);
        [Obsolete("Use ViewItem instead (01/2009)", false)]
        string ViewMail(string ConfigurationKey, string LocationKey, string MailKey);
        string UpdateEngines();
        string UpdateEnginesData(long EngineID);
        string UBWGetUsersInDatabase();
        /// <summary>
        /// ListType is a long that selects which list of UserID is meant; the Add and Remove calls
        /// pass all Addresses as one string.
        /// </summary>
        string UBWGetListForUser(long ListType, string UserID);
        string UBWGetListForUserEx(long ListType, string UserID);
        bool UBWAddToListOfUser(long ListType, string UserID, string Addresses);
        bool UBWRemoveFromListOfUser(long ListType, string UserID, string Addresses);
    }
}
