/*
 * Declares two interfaces that a client of a remote mail-processing service is written against.
 * IRemotingInitializer holds the connection settings: address, timeouts, user agent, tenant,
 * credentials, proxy choice and extra headers. It turns them into the WCF Binding and
 * EndpointAddress that a channel or client needs. IRemotingClient is a COM-visible surface whose
 * operations take plain strings, ints, bools, DateTimes and byte arrays, so COM callers can use it
 * without WCF types.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace MelvoRa.Mail.Msx.Remoting {
//-----------------------------------------------------------------------------

public interface IRemotingInitializer {
   string Url           {get;set;} // (https://)localhost(:port) or IP
   int Timeout          {get;set;} // in msec
   /// <summary>
   /// Timeout and TimeoutSeconds are two separate settable properties. Nothing in this interface
   /// ties them together, so whether setting one changes the other is up to the implementation.
   /// </summary>
   int TimeoutSeconds   {get;set;}
   string UserAgent     {get;set;} // (optional)
   string TenantId      {get;set;} // (optional)
   /// <summary>
   /// NetworkCredential carries user name and password (and optionally a domain) as one object,
   /// replacing separate user and password fields.
   /// </summary>
   NetworkCredential Credentials { get;set;} // user+password
   
   /// <summary>
   /// The copy is typed as the interface, so callers cannot tell whether headers, proxy and
   /// credentials are duplicated or shared with the source object.
   /// </summary>
   IRemotingInitializer Clone();

   // proxy settings
   void SetProxy(string address, bool bypassLocal);
   /// <summary>
   /// This overload takes the same proxy address as the string overload but already parsed as a
   /// Uri, so it cannot receive malformed text.
   /// </summary>
   void SetProxy(     Uri address, bool bypassLocal);
   /// <summary>
   /// Takes no address, so the proxy comes from machine or user settings rather than from the
   /// caller, unlike the two overloads above.
   /// </summary>
   void SetSystemProxy();
   
   // add custom header
   void AddCustomHeader(string key, string val);
   /// <summary>
   /// The stored pairs are read back in two steps: get the keys here, then look up each value with
   /// GetCustomHeaderValue.
   /// </summary>
   string[] GetCustomHeaderKeys();
   string GetCustomHeaderValue(string key);

   // access (configured) binding and endpoint
   Binding CreateBinding();
   /// <summary>
   /// A Binding plus an EndpointAddress, together with a service contract, is what a WCF
   /// ChannelFactory or generated client constructor takes to open a connection.
   /// </summary>
   EndpointAddress CreateEndpoint();
};

//-----------------------------------------------------------------------------
} // NS MelvoRa.Mail.Msx.Remoting

namespace MelvoRa.Mail.Msx.Remoting.COM {

//-----------------------------------------------------------------------------
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.GuidAttribute("CA2317C6-2B0B-45BF-9628-C5BA9AD4AB66")]
public interface IRemotingClient {

   // *** MEMBERS ****************************************************
int Timeout{get;set;}
/// <summary>
/// This interface carries a fixed GUID and is exposed to COM, whose callers bind to members by
/// their position. Inserting, removing or reordering members changes the layout those callers were
/// built against.
/// </summary>
string TenantId{get;set;}
   
   /// <summary>
   /// Takes server, port, SSL flag and account as separate values, so COM callers need not build a
   /// URL or a NetworkCredential themselves. Success is reported through the bool result.
   /// </summary>
   bool Init(string server, int port,bool usessl,string user,string password);

   /// <summary>
   /// Credentials can be changed on their own, without repeating server, port and SSL settings
   /// through Init.
   /// </summary>
   bool SetUserPassword(string user,string password);

   /// <summary>
   /// The Multiple variants take all item keys in one string, while the Sync variants take a single
   /// ItemKey. The format of the joined list is not fixed by this interface.
   /// </summary>
   bool BlockMultipleItems(string LocationKey, string ItemKeys, string Comment);   
   bool BlockItemSync(string LocationKey, string ItemKey, string Comment);
   string CheckConfig();
   bool ClassifyMultipleItems(string LocationKey, string ItemKeys);
   /// <summary>
   /// The steal flag is the only input to taking the lock. ConfigLockedBy returns the holder as
   /// text, and ConfigUnlock takes no argument, so it releases whatever lock this client holds.
   /// </summary>
   bool ConfigLock(bool steal);
   string ConfigLockedBy();
   bool ConfigUnlock();
   /// <summary>
   /// Obsolete with false only makes the compiler warn. Existing callers still build, and the
   /// member stays in the COM layout.
   /// </summary>
   [ System.Obsolete("18.0;use ConfigEntities_GetBulk instead", false) ]
string ConfigEntitiesGetBySchema(string schemaName, string selector, string ReferencedSchemataToAdd, int ReferenceDepth);
string ConfigEntitiesGetBulk(string BulkLoader);
string ConfigEntitiesUpdate(string Data, bool ForceConfigWrite);
   bool CopyLocationItems(string FromQuarantine, string ToQuarantine, string LocItems, bool Move, bool Categorize, string NewCategory);
   int GetDebugLogLevel(int Domain);
   bool GetDebugLogState();
   bool DeleteMultipleItems(string LocationKey, string ItemKeys);
   bool DeleteItemSync(string LocationKey, string ItemKey);
   [ System.Obsolete("Use DeleteMultipleItems instead (01/2009)", false) ] bool DeleteMultipleMails(string ConfigurationKeyW, string LocationKeyW, string MailKeys);
   bool DisableGrabber();
   bool EnableGrabber();
   [System.Obsolete("superseded by Ews_ForceRescan3", false)]
   bool EwsForceRescan(int ScanMode, int ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes);
   [System.Obsolete("superseded by Ews_ForceRescan3", false)]
   bool EwsForceRescan2(int ScanMode, int ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes, int MbxScanExcludes, int MbxArchiveScanExcludes, int ItemScanExcludes);
   /// <summary>
   /// Keeps all ten parameters of EwsForceRescan2 in the same order and adds ScanCfgId and
   /// OverrideValues at the end. DateTime values cross COM as the DATE type.
   /// </summary>
   bool EwsForceRescan3(int ScanMode, int ScanType, DateTime FromDate, DateTime ToDate, string SincePast, string MaxRuntime, string UserMailboxes, int MbxScanExcludes, int MbxArchiveScanExcludes, int ItemScanExcludes, int ScanCfgId, bool OverrideValues);
   string EwsGetMailboxes(); // the list of all EWS mailboxes
   bool EwsScanSupported();
   string ForwardUserRequest(int Version, string RequestString, string AdditionalString, string Source, string AlternativeUser);
   [ System.Obsolete("Use GetAttachmentListEx instead (Bug#8093; 01/2012);\r\nBeware of different response format!\r\nIs still in use in VB frontend!", false)]
   string GetAttachmentList(string LocationKey, string ItemKey);
   string GetAttachmentListEx(string LocationKey, string ItemKey);
   // DIME -or- MTOM version:
   byte[] GetAttachmentDime(string LocationKey, string ItemKey, string AttachmentId);
   byte[] GetAttachmentMtom(string LocationKey, string ItemKey, string AttachmentId);
   string GetConfigStatus();
   string GetConfiguration();
   string GetLastEwsScanStatus();
   string GetLastEwsScanStatusData();
   string GetLicense();
   string GetLicenseStatus();
   string GetLocationContent(string LocationKey);
   string GetLocationContentEx(string LocationKey,string Selector);
   string GetLocationList();
   string GetLocationListForUser(string UserEmail);
   string GetLocationSumData(string LocationKey, string SummaryKey, string RecipientEmail);
   [ System.Obsolete("2022-04 still active in code;can be replaced by GetQuarItemsDataCommit", false)]
   string GetLocationSumDataCommit(string LocationKey, string SummaryKey);
   string GetProcessedLatest();
   string GetProcessedBiggest();
   string GetProcessedSlowest();
   [ System.Obsolete("unused;GetProcessed* methods already collect details", false)]
   string GetProcessedDetails(string referenceId);
   bool HoldProcessedEmails(bool Hold);
   bool IsProcessedEmailsOnHold();
   string GetRecentDebugOutput(int MaxSize);
   string GetReportContent(string ReportName, DateTime Starting, DateTime Ending);
   string GetServerStatus();
   string GetServerStatusData();
   string GetServerTimezone();
   [ System.Obsolete("Use GetLocationContentEx instead (01/2014)", false)] string GetQuarantineContent(string ConfigurationKey, string LocationKey);
   [ System.Obsolete("Use GetLocationList instead (01/2014)",false) ] string GetQuarantineList();
   [ System.Obsolete("Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)", false)] 
   string GetUserQuarantineData(bool Rebuild);
  /// <summary>
  /// MaxCount limits how many items one call may return. The matching Commit call is keyed by the
  /// same LocationKey and SummaryKey pair.
  /// </summary>
  string GetQuarItemsData(string LocationKey, string SummaryKey, bool Rebuild, int MaxCount);
  string GetQuarItemsDataCommit(string LocationKey, string SummaryKey);
   string GetVersion();
   bool IncrementAvapiScannerVersion(int IncValue);
   bool IsFeatureLicensed(string FeatureName);
   bool IsGrabberEnabled();
   bool NewConfigAvailable(string ConfigStatus);
   bool PurgeLocation(string LocationKey);
   bool PutConfiguration(string Configuration, bool ForceSynchronization);
   [ System.Obsolete("unknown;use PutLicense2 or PutLicenseThrows", false)]
   bool PutLicense(byte[] License, byte[] SpecialLicense, bool ForceSynchronization);
   /// <summary>
   /// PutLicense2 and PutLicenseThrows have identical signatures, so a caller chooses between them
   /// only by name. Both add AdditionalLicense to the two byte arrays that PutLicense takes.
   /// </summary>
   bool PutLicense2(byte[] License, byte[] SpecialLicense, byte[] AdditionalLicense, bool ForceSynchronization);
   bool PutLicenseThrows(byte[] License, byte[] SpecialLicense, byte[] AdditionalLicense, bool ForceSynchronization);
   bool PutLDIF(string DirectoryInfo, byte[] LDIFContent, bool ForceSynchronization);
   [ System.Obsolete("18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019", false)]
   bool PwdMgmtAddEntryByDom(string pwdMgrIdentifier, string domain, string password);
   /// <summary>
   /// The Create variants omit pwdIdentifier. The matching Update variants take it first, to name
   /// the existing entry being changed.
   /// </summary>
   bool PwdMgmtCreateEntryByDom(string pwdMgrIdentifier, string domain, string password);
   bool PwdMgmtUpdateEntryByDom(string pwdIdentifier, string pwdMgrIdentifier, string domain, string password);
   [ System.Obsolete("17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)", false)]
   bool PwdMgmtAddEntryByRec(string pwdMgrIdentifier, string recipient, string password);
   [ System.Obsolete("18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)", false)]
   bool PwdMgmtAddEntryByRecSMS(string pwdMgrIdentifier, string recipient, string password, string smsRecipient);
   bool PwdMgmtCreateEntryByRecSMS(string pwdMgrIdentifier, string recipient, string password, string smsRecipient);
   bool PwdMgmtUpdateEntryByRecSMS(string pwdIdentifier, string pwdMgrIdentifier, string recipient, string password, string smsRecipient);
   [ System.Obsolete("17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)", false)]
   bool PwdMgmtAddEntryBySndAndRec(string pwdMgrIdentifier, string sender, string recipient, string password);
   [ System.Obsolete("18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)", false)]
   bool PwdMgmtAddEntryBySndRecSMS(string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient);
bool PwdMgmtCreateEntryBySndRecSMS(string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient);
bool PwdMgmtUpdateEntryBySndRecSMS(string pwdIdentifier, string pwdMgrIdentifier, string sender, string recipient, string password, string smsRecipient);
/// <summary>
/// Entries can be chosen either by a selector or by an explicit id list. The purge flag is passed
/// through unchanged in both forms.
/// </summary>
bool PwdMgmtDeleteEntries(string pwdMgrIdentifier, string selector, bool purge);
bool PwdMgmtDeleteEntriesByIds(string pwdMgrIdentifier, string entryIds, bool purge);
/// <summary>
/// Without a manager argument this searches by selector alone. PwdMgmtGetEntriesByMgr narrows the
/// same search to one manager.
/// </summary>
string PwdMgmtGetEntries(string selector);
string PwdMgmtGetEntriesByMgr(string pwdMgrIdentifier, string selector);
string PwdMgmtGetPasswordByIdentifier(string pwdMgrIdentifier, string pwdIdentifier);
bool PwdMgmtSendPasswordByIdentifier(string pwdMgrIdentifier, string pwdIdentifier, string recipient);
string PwdMgmtGetManagers();
   /// <summary>
   /// Returns the stored item as raw bytes. The Mtom variant takes the same two keys and differs
   /// only in the transfer encoding its name refers to.
   /// </summary>
   byte[] ReadItem(string LocationKey, string ItemKey);
   byte[] ReadItemMtom(string LocationKey, string ItemKey);
   bool RebuildUserQuarantine();
   /// <summary>
   /// Each Relay operation mirrors the local operation of the same name, with ServerName added as
   /// the first parameter to choose the target server.
   /// </summary>
   bool RelayBlockMultipleItems(string ServerName, string LocationKey, string ItemKeys,string Comment);
   bool RelayDeleteMultipleItems(string ServerName,string LocationKey, string ItemKeys);
   string RelayGetAttachmentListEx(string ServerName,string LocationKey, string ItemKey);
   // DIME -or- MTOM version:
   byte[] RelayGetAttachmentDime(string ServerName,string LocationKey, string ItemKey, string AttachmentId);
byte[] RelayGetAttachmentMtom(string ServerName,string LocationKey, string ItemKey, string AttachmentId);
   /// <summary>
   /// InjectTo is a plain int here. The meaning of each value is defined by the service, not by
   /// this interface.
   /// </summary>
   bool RelayResendMultipleItems(string ServerName,string LocationKey,string ItemKeys,int InjectTo, string Recipients, bool Move, bool ExtendSubject);
   string RelayViewItem(string ServerName, string LocationKey, string ItemKey);
   string RelayUBWGetListForUser(string ServerName, int ListType, string UserID);
   bool RelayUBWAddToListOfUser(string ServerName, int ListType, string UserID, string Addresses);
   bool RelayUBWRemoveFromListOfUser(string ServerName, int ListType, string UserID, string Addresses);
   /// <summary>
   /// Unlike the Resend calls this takes no recipients, so the destination follows from the item
   /// itself. ForceInbox and Move are the only delivery choices.
   /// </summary>
   bool ReleaseToMailbox(string LocationKey, string ItemKeys, bool ForceInbox, bool Move);
   bool ResendMultipleItems(string LocationKey,string ItemKeys,int InjectTo,string Recipients, bool Move, bool ExtendSubject);
   bool ResendItemSync(string LocationKey,string ItemKey,int InjectTo,string Recipients,bool Move,bool ExtendSubject);
   [ System.Obsolete("Use ResendMultipleItems instead (05/2008)", false)] bool ResendMultipleMails(string ConfigurationKeyW, string LocationKeyW, string MailKeys, int InjectTo, string Recipients, bool Move);
   bool ResetDebugLogLevels();
   [ System.Obsolete("Use ReadItem instead (07/2017)", false)] byte[] SaveMail(string ConfigurationKey, string LocationKey, string MailKey);
   bool SendAdminNotification(int NotificationId, string NotificationRecipient, string NameValuePairsCSV);
   bool SendLocationSummaries(string LocationKey);
   /// <summary>
   /// The optional sender and mail data travel as a string and a byte array. COM callers pass them
   /// as a BSTR and a SAFEARRAY of bytes.
   /// </summary>
   bool SendNonDeliveryReport(int NotificationId, string NotificationRecipient, string NameValuePairsCSV, string OptionalSender, byte[] OptinalMailData);
   bool SetDebugLogLevel(int Domain, int Level);
   bool SetDebugLogState(bool State);
   /// <summary>
   /// This is the one bulk item operation that returns an int instead of a bool, so a caller must
   /// read a number rather than a success flag.
   /// </summary>
   int SetLabels(string LocationKey, string ItemKeys, string NewLabel);
   bool StartSupportCollector();
   bool TeachLocation(string LocationKey);
   /// <summary>
   /// Data is passed as text, and UpdateType is an int whose allowed values are not fixed by this
   /// interface.
   /// </summary>
   bool TenantProvisionedUpdate(string Data, int UpdateType);
   string TestArchive();
   string TestCurrentEnginesData(int EngineID);
   string TestCurrentScanners();
   [ System.Obsolete("14.0;DCC is no longer supported", false)] string TestDCC();
   string TestTnef2Mime();
/// <summary>
/// Takes both a text body and an HTML body, so one call can preview the trailer for either or both
/// message formats.
/// </summary>
string TrailerPreview(string Sender, string Recipients, string Subject, string TextBody, string HtmlBody);
string TryReloadLicense();
string ViewItem(string LocationKey, string ItemKey);
[ System.Obsolete("Use ViewItem instead (01/2009)", false)] string ViewMail(string ConfigurationKey, string LocationKey, string MailKey);
string UpdateEngines();
string UpdateEnginesData(int EngineID);
string UBWGetUsersInDatabase();
string UBWGetListForUser(int ListType, string UserID);
/// <summary>
/// Takes exactly the same arguments as UBWGetListForUser. Only the name marks the extended result.
/// </summary>
string UBWGetListForUserEx(int ListType, string UserID);
bool UBWAddToListOfUser(int ListType, string UserID, string Addresses);
/// <summary>
/// Add and remove share ListType, UserID and an Addresses string that can hold several entries,
/// matching the Relay variants above apart from ServerName.
/// </summary>
bool UBWRemoveFromListOfUser(int ListType, string UserID, string Addresses);
};

//-----------------------------------------------------------------------------
} // NS MelvoRa.Mail.Msx.Remoting.COM
