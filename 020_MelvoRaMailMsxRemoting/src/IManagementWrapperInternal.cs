/*
 * Lists one operation per remote management call in a single internal interface whose members all
 * share one shape: a managementPortTypeClient and a request object go in, and the response type
 * named after that request comes back. The client is an argument on every call rather than state
 * of the interface, so whoever calls picks the client and owns its lifetime, and an implementer
 * needs no field to hold one. Members marked Obsolete still have to be implemented, and calls to
 * them through this interface draw compiler warnings that carry the attribute's text.
 */
namespace MelvoRa.Mail.Msx.Remoting
{
   using MelvoRa.Mail.Msx.Remoting.Internal;
   /// <summary>
   /// Being internal, the interface cannot appear in a public signature of this assembly, since a
   /// public member exposing it would fail to compile for inconsistent accessibility.
   /// </summary>
   internal interface IManagementWrapperInternal {
      /// <summary>
      /// Each member follows this pattern: c is the client the call goes through and p is the
      /// request whose type shares the method's name, so adding an operation means adding one
      /// matching request and response pair here and in each implementer.
      /// </summary>
      BlockMultipleItemsResponse BlockMultipleItems(managementPortTypeClient c, BlockMultipleItems p);
      /// <summary>
      /// Sync-named members sit beside Multiple-named ones with their own request and response
      /// types, so moving a caller from one to the other means building a different request object,
      /// not changing a setting.
      /// </summary>
      BlockItemSyncResponse BlockItemSync(managementPortTypeClient c, BlockItemSync p);
      CheckConfigResponse CheckConfig(managementPortTypeClient c, CheckConfig p);
      ClassifyMultipleItemsResponse ClassifyMultipleItems(managementPortTypeClient c, ClassifyMultipleItems p);
      /// <summary>
      /// Lock, locked-by query and unlock are three separate calls with separate requests; nothing
      /// in this interface ties them together, so pairing a lock with its unlock is up to the
      /// caller.
      /// </summary>
      ConfigLockResponse ConfigLock(managementPortTypeClient c, ConfigLock p);
      ConfigLockedByResponse ConfigLockedBy(managementPortTypeClient c, ConfigLockedBy p);
      ConfigUnlockResponse ConfigUnlock(managementPortTypeClient c, ConfigUnlock p);
      /// <summary>
      /// The Obsolete attribute here has no error flag, so a call through this interface still
      /// compiles, with a warning, and the attribute does not release an implementer from providing
      /// the member.
      /// </summary>
      [System.Obsolete("18.0;use ConfigEntities_GetBulk instead")]
      ConfigEntitiesGetBySchemaResponse ConfigEntitiesGetBySchema(managementPortTypeClient c, ConfigEntitiesGetBySchema p);
      /// <summary>
      /// The bulk call returns a different response type from the schema call above it, so a caller
      /// moving across must change how it reads the result as well as the request it builds.
      /// </summary>
      ConfigEntitiesGetBulkResponse ConfigEntitiesGetBulk(managementPortTypeClient c, ConfigEntitiesGetBulk p);
      ConfigEntitiesUpdateResponse ConfigEntitiesUpdate(managementPortTypeClient c, ConfigEntitiesUpdate p);
      CopyLocationItemsResponse CopyLocationItems(managementPortTypeClient c, CopyLocationItems p);
      GetDebugLogLevelResponse GetDebugLogLevel(managementPortTypeClient c, GetDebugLogLevel p);
      GetDebugLogStateResponse GetDebugLogState(managementPortTypeClient c, GetDebugLogState p);
      DeleteMultipleItemsResponse DeleteMultipleItems(managementPortTypeClient c, DeleteMultipleItems p);
      DeleteItemSyncResponse DeleteItemSync(managementPortTypeClient c, DeleteItemSync p);
      /// <summary>
      /// Attributes on interface members are not inherited by implementing classes, so a call made
      /// on the concrete type rather than through this interface may raise no obsolete warning at
      /// all.
      /// </summary>
      [System.Obsolete("Use DeleteMultipleItems instead (01/2009)")]
      DeleteMultipleMailsResponse DeleteMultipleMails(managementPortTypeClient c, DeleteMultipleMails p);
      DisableGrabberResponse DisableGrabber(managementPortTypeClient c, DisableGrabber p);
      EnableGrabberResponse EnableGrabber(managementPortTypeClient c, EnableGrabber p);
      /// <summary>
      /// Three rescan members stay side by side, each with its own request type, and only the third
      /// is free of the Obsolete attribute.
      /// </summary>
      [System.Obsolete("superseded by Ews_ForceRescan3")]
      EwsForceRescanResponse EwsForceRescan(managementPortTypeClient c, EwsForceRescan p);
      [System.Obsolete("superseded by Ews_ForceRescan3")]
      EwsForceRescan2Response EwsForceRescan2(managementPortTypeClient c, EwsForceRescan2 p);
      EwsForceRescan3Response EwsForceRescan3(managementPortTypeClient c, EwsForceRescan3 p);
      EwsGetMailboxesResponse EwsGetMailboxes(managementPortTypeClient c, EwsGetMailboxes p);
      EwsScanSupportedResponse EwsScanSupported(managementPortTypeClient c, EwsScanSupported p);
      ForwardUserRequestResponse ForwardUserRequest(managementPortTypeClient c, ForwardUserRequest p);
      /// <summary>
      /// The attribute text holds escaped line breaks, so the warning shown for a call to this
      /// member spans several lines.
      /// </summary>
      [System.Obsolete("Use GetAttachmentListEx instead (Bug#8093; 01/2012);\r\nBeware of different response format!\r\nIs still in use in VB frontend!")]
      GetAttachmentListResponse GetAttachmentList(managementPortTypeClient c, GetAttachmentList p);
      GetAttachmentListExResponse GetAttachmentListEx(managementPortTypeClient c, GetAttachmentListEx p);
      /// <summary>
      /// The Dime and Mtom fetches differ in this interface only by their request and response
      /// types; picking one fixes which response type the caller has to handle.
      /// </summary>
      GetAttachmentDimeResponse GetAttachmentDime(managementPortTypeClient c, GetAttachmentDime p);
      GetAttachmentMtomResponse GetAttachmentMtom(managementPortTypeClient c, GetAttachmentMtom p);
      GetConfigStatusResponse GetConfigStatus(managementPortTypeClient c, GetConfigStatus p);
      GetConfigurationResponse GetConfiguration(managementPortTypeClient c, GetConfiguration p);
      GetLastEwsScanStatusResponse GetLastEwsScanStatus(managementPortTypeClient c, GetLastEwsScanStatus p);
      GetLastEwsScanStatusDataResponse GetLastEwsScanStatusData(managementPortTypeClient c, GetLastEwsScanStatusData p);
      GetLicenseResponse GetLicense(managementPortTypeClient c, GetLicense p);
      GetLicenseStatusResponse GetLicenseStatus(managementPortTypeClient c, GetLicenseStatus p);
      GetLocationContentResponse GetLocationContent(managementPortTypeClient c, GetLocationContent p);
      GetLocationContentExResponse GetLocationContentEx(managementPortTypeClient c, GetLocationContentEx p);
      GetLocationListResponse GetLocationList(managementPortTypeClient c, GetLocationList p);
      GetLocationListForUserResponse GetLocationListForUser(managementPortTypeClient c, GetLocationListForUser p);
      GetLocationSumDataResponse GetLocationSumData(managementPortTypeClient c, GetLocationSumData p);
      [System.Obsolete("2022-04 still active in code;can be replaced by GetQuarItemsDataCommit")]
      GetLocationSumDataCommitResponse GetLocationSumDataCommit(managementPortTypeClient c, GetLocationSumDataCommit p);
      GetProcessedLatestResponse GetProcessedLatest(managementPortTypeClient c, GetProcessedLatest p);
      GetProcessedBiggestResponse GetProcessedBiggest(managementPortTypeClient c, GetProcessedBiggest p);
      GetProcessedSlowestResponse GetProcessedSlowest(managementPortTypeClient c, GetProcessedSlowest p);
      [System.Obsolete("unused;GetProcessed* methods already collect details")]
      GetProcessedDetailsResponse GetProcessedDetails(managementPortTypeClient c, GetProcessedDetails p);
      /// <summary>
      /// Hold and its on-hold query are independent calls, and this interface keeps no record of a
      /// hold between them.
      /// </summary>
      HoldProcessedEmailsResponse HoldProcessedEmails(managementPortTypeClient c, HoldProcessedEmails p);
      IsProcessedEmailsOnHoldResponse IsProcessedEmailsOnHold(managementPortTypeClient c, IsProcessedEmailsOnHold p);
      GetRecentDebugOutputResponse GetRecentDebugOutput(managementPortTypeClient c, GetRecentDebugOutput p);
      GetReportContentResponse GetReportContent(managementPortTypeClient c, GetReportContent p);
      GetServerStatusResponse GetServerStatus(managementPortTypeClient c, GetServerStatus p);
      GetServerStatusDataResponse GetServerStatusData(managementPortTypeClient c, GetServerStatusData p);
      GetServerTimezoneResponse GetServerTimezone(managementPortTypeClient c, GetServerTimezone p);
      [System.Obsolete("Use GetLocationContentEx instead (01/2014)")]
      GetQuarantineContentResponse GetQuarantineContent(managementPortTypeClient c, GetQuarantineContent p);
      [System.Obsolete("Use GetLocationList instead (01/2014)")]
      GetQuarantineListResponse GetQuarantineList(managementPortTypeClient c, GetQuarantineList p);
      [System.Obsolete("Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)")]
      GetUserQuarantineDataResponse GetUserQuarantineData(managementPortTypeClient c, GetUserQuarantineData p);
      /// <summary>
      /// The data call and its Commit counterpart take separate requests and return separate
      /// responses; nothing in this interface links a fetch to a later commit, so that pairing
      /// rests with the caller.
      /// </summary>
      GetQuarItemsDataResponse GetQuarItemsData(managementPortTypeClient c, GetQuarItemsData p);
      GetQuarItemsDataCommitResponse GetQuarItemsDataCommit(managementPortTypeClient c, GetQuarItemsDataCommit p);
      GetVersionResponse GetVersion(managementPortTypeClient c, GetVersion p);
      IncrementAvapiScannerVersionResponse IncrementAvapiScannerVersion(managementPortTypeClient c, IncrementAvapiScannerVersion p);
      IsFeatureLicensedResponse IsFeatureLicensed(managementPortTypeClient c, IsFeatureLicensed p);
      IsGrabberEnabledResponse IsGrabberEnabled(managementPortTypeClient c, IsGrabberEnabled p);
      NewConfigAvailableResponse NewConfigAvailable(managementPortTypeClient c, NewConfigAvailable p);
      PurgeLocationResponse PurgeLocation(managementPortTypeClient c, PurgeLocation p);
      PutConfigurationResponse PutConfiguration(managementPortTypeClient c, PutConfiguration p);
      [System.Obsolete("unknown;use PutLicense2 or PutLicenseThrows")]
      PutLicenseResponse PutLicense(managementPortTypeClient c, PutLicense p);
      /// <summary>
      /// PutLicense2 and PutLicenseThrows are both free of the Obsolete attribute and take
      /// different request types, so a caller chooses between them by the request it builds.
      /// </summary>
      PutLicense2Response PutLicense2(managementPortTypeClient c, PutLicense2 p);
      PutLicenseThrowsResponse PutLicenseThrows(managementPortTypeClient c, PutLicenseThrows p);
      PutLDIFResponse PutLDIF(managementPortTypeClient c, PutLDIF p);
      /// <summary>
      /// Adding entries is split into separate create and update members for each of the Dom,
      /// RecSMS and SndRecSMS forms, while every Add-named member in this group carries the
      /// Obsolete attribute.
      /// </summary>
      [System.Obsolete("18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019")]
      PwdMgmtAddEntryByDomResponse PwdMgmtAddEntryByDom(managementPortTypeClient c, PwdMgmtAddEntryByDom p);
      PwdMgmtCreateEntryByDomResponse PwdMgmtCreateEntryByDom(managementPortTypeClient c, PwdMgmtCreateEntryByDom p);
      PwdMgmtUpdateEntryByDomResponse PwdMgmtUpdateEntryByDom(managementPortTypeClient c, PwdMgmtUpdateEntryByDom p);
      [System.Obsolete("17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)")]
      PwdMgmtAddEntryByRecResponse PwdMgmtAddEntryByRec(managementPortTypeClient c, PwdMgmtAddEntryByRec p);
      [System.Obsolete("18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)")]
      PwdMgmtAddEntryByRecSMSResponse PwdMgmtAddEntryByRecSMS(managementPortTypeClient c, PwdMgmtAddEntryByRecSMS p);
      PwdMgmtCreateEntryByRecSMSResponse PwdMgmtCreateEntryByRecSMS(managementPortTypeClient c, PwdMgmtCreateEntryByRecSMS p);
      PwdMgmtUpdateEntryByRecSMSResponse PwdMgmtUpdateEntryByRecSMS(managementPortTypeClient c, PwdMgmtUpdateEntryByRecSMS p);
      [System.Obsolete("17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)")]
      PwdMgmtAddEntryBySndAndRecResponse PwdMgmtAddEntryBySndAndRec(managementPortTypeClient c, PwdMgmtAddEntryBySndAndRec p);
      [System.Obsolete("18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)")]
      PwdMgmtAddEntryBySndRecSMSResponse PwdMgmtAddEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtAddEntryBySndRecSMS p);
      PwdMgmtCreateEntryBySndRecSMSResponse PwdMgmtCreateEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtCreateEntryBySndRecSMS p);
      PwdMgmtUpdateEntryBySndRecSMSResponse PwdMgmtUpdateEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtUpdateEntryBySndRecSMS p);
      /// <summary>
      /// DeleteEntries and DeleteEntriesByIds take different request types, so the form of deletion
      /// is fixed by which member is called, not by an option inside one shared request.
      /// </summary>
      PwdMgmtDeleteEntriesResponse PwdMgmtDeleteEntries(managementPortTypeClient c, PwdMgmtDeleteEntries p);
      PwdMgmtDeleteEntriesByIdsResponse PwdMgmtDeleteEntriesByIds(managementPortTypeClient c, PwdMgmtDeleteEntriesByIds p);
      PwdMgmtGetEntriesResponse PwdMgmtGetEntries(managementPortTypeClient c, PwdMgmtGetEntries p);
      PwdMgmtGetEntriesByMgrResponse PwdMgmtGetEntriesByMgr(managementPortTypeClient c, PwdMgmtGetEntriesByMgr p);
      PwdMgmtGetPasswordByIdentifierResponse PwdMgmtGetPasswordByIdentifier(managementPortTypeClient c, PwdMgmtGetPasswordByIdentifier p);
      PwdMgmtSendPasswordByIdentifierResponse PwdMgmtSendPasswordByIdentifier(managementPortTypeClient c, PwdMgmtSendPasswordByIdentifier p);
      PwdMgmtGetManagersResponse PwdMgmtGetManagers(managementPortTypeClient c, PwdMgmtGetManagers p);
      /// <summary>
      /// ReadItem and ReadItemMtom return different response types, so code switching between them
      /// must also change how it reads the result.
      /// </summary>
      ReadItemResponse ReadItem(managementPortTypeClient c, ReadItem p);
      ReadItemMtomResponse ReadItemMtom(managementPortTypeClient c, ReadItemMtom p);
      RebuildUserQuarantineResponse RebuildUserQuarantine(managementPortTypeClient c, RebuildUserQuarantine p);
      /// <summary>
      /// Each Relay-prefixed member pairs with an unprefixed member of the same name elsewhere in
      /// this interface but takes a request type of its own, so a caller moving between the two
      /// builds a different request.
      /// </summary>
      RelayBlockMultipleItemsResponse RelayBlockMultipleItems(managementPortTypeClient c, RelayBlockMultipleItems p);
      RelayDeleteMultipleItemsResponse RelayDeleteMultipleItems(managementPortTypeClient c, RelayDeleteMultipleItems p);
      RelayGetAttachmentListExResponse RelayGetAttachmentListEx(managementPortTypeClient c, RelayGetAttachmentListEx p);
      RelayGetAttachmentDimeResponse RelayGetAttachmentDime(managementPortTypeClient c, RelayGetAttachmentDime p);
      RelayGetAttachmentMtomResponse RelayGetAttachmentMtom(managementPortTypeClient c, RelayGetAttachmentMtom p);
      RelayResendMultipleItemsResponse RelayResendMultipleItems(managementPortTypeClient c, RelayResendMultipleItems p);
      RelayViewItemResponse RelayViewItem(managementPortTypeClient c, RelayViewItem p);
      RelayUBWGetListForUserResponse RelayUBWGetListForUser(managementPortTypeClient c, RelayUBWGetListForUser p);
      RelayUBWAddToListOfUserResponse RelayUBWAddToListOfUser(managementPortTypeClient c, RelayUBWAddToListOfUser p);
      RelayUBWRemoveFromListOfUserResponse RelayUBWRemoveFromListOfUser(managementPortTypeClient c, RelayUBWRemoveFromListOfUser p);
      ReleaseToMailboxResponse ReleaseToMailbox(managementPortTypeClient c, ReleaseToMailbox p);
      ResendMultipleItemsResponse ResendMultipleItems(managementPortTypeClient c, ResendMultipleItems p);
      ResendItemSyncResponse ResendItemSync(managementPortTypeClient c, ResendItemSync p);
      /// <summary>
      /// Removing an Obsolete member would break every caller still using it through this interface
      /// and every explicit implementation of it, whereas the attribute lets both keep compiling
      /// while flagging each use.
      /// </summary>
      [System.Obsolete("Use ResendMultipleItems instead (05/2008)")]
      ResendMultipleMailsResponse ResendMultipleMails(managementPortTypeClient c, ResendMultipleMails p);
      ResetDebugLogLevelsResponse ResetDebugLogLevels(managementPortTypeClient c, ResetDebugLogLevels p);
      [System.Obsolete("Use ReadItem instead (07/2017)")]
      SaveMailResponse SaveMail(managementPortTypeClient c, SaveMail p);
      SendAdminNotificationResponse SendAdminNotification(managementPortTypeClient c, SendAdminNotification p);
      SendLocationSummariesResponse SendLocationSummaries(managementPortTypeClient c, SendLocationSummaries p);
      SendNonDeliveryReportResponse SendNonDeliveryReport(managementPortTypeClient c, SendNonDeliveryReport p);
      /// <summary>
      /// Log levels and log state each have their own get and set members, and levels also have a
      /// reset; none of these signatures depends on the result of another call.
      /// </summary>
      SetDebugLogLevelResponse SetDebugLogLevel(managementPortTypeClient c, SetDebugLogLevel p);
      SetDebugLogStateResponse SetDebugLogState(managementPortTypeClient c, SetDebugLogState p);
      SetLabelsResponse SetLabels(managementPortTypeClient c, SetLabels p);
      StartSupportCollectorResponse StartSupportCollector(managementPortTypeClient c, StartSupportCollector p);
      TeachLocationResponse TeachLocation(managementPortTypeClient c, TeachLocation p);
      TenantProvisionedUpdateResponse TenantProvisionedUpdate(managementPortTypeClient c, TenantProvisionedUpdate p);
      TestArchiveResponse TestArchive(managementPortTypeClient c, TestArchive p);
      TestCurrentEnginesDataResponse TestCurrentEnginesData(managementPortTypeClient c, TestCurrentEnginesData p);
      TestCurrentScannersResponse TestCurrentScanners(managementPortTypeClient c, TestCurrentScanners p);
      /// <summary>
      /// This member stays declared under the Obsolete attribute, so every implementer still has to
      /// give it a body even though callers are warned off.
      /// </summary>
      [System.Obsolete("14.0;DCC is no longer supported")]
      TestDCCResponse TestDCC(managementPortTypeClient c, TestDCC p);
      TestTnef2MimeResponse TestTnef2Mime(managementPortTypeClient c, TestTnef2Mime p);
      TrailerPreviewResponse TrailerPreview(managementPortTypeClient c, TrailerPreview p);
      TryReloadLicenseResponse TryReloadLicense(managementPortTypeClient c, TryReloadLicense p);
      /// <summary>
      /// ViewItem and the obsolete ViewMail below it take different request types, so a caller
      /// moving from ViewMail must build a ViewItem request instead.
      /// </summary>
      ViewItemResponse ViewItem(managementPortTypeClient c, ViewItem p);
      [System.Obsolete("Use ViewItem instead (01/2009)")]
      ViewMailResponse ViewMail(managementPortTypeClient c, ViewMail p);
      UpdateEnginesResponse UpdateEngines(managementPortTypeClient c, UpdateEngines p);
      UpdateEnginesDataResponse UpdateEnginesData(managementPortTypeClient c, UpdateEnginesData p);
      /// <summary>
      /// The UBW members here match their Relay forms above once the prefix is dropped, except the
      /// Ex read, which has no Relay form and returns its own response type.
      /// </summary>
      UBWGetUsersInDatabaseResponse UBWGetUsersInDatabase(managementPortTypeClient c, UBWGetUsersInDatabase p);
      UBWGetListForUserResponse UBWGetListForUser(managementPortTypeClient c, UBWGetListForUser p);
      UBWGetListForUserExResponse UBWGetListForUserEx(managementPortTypeClient c, UBWGetListForUserEx p);
      /// <summary>
      /// Adding to and removing from a user's list are separate members with separate requests, and
      /// nothing in this interface orders them or returns the resulting list.
      /// </summary>
      UBWAddToListOfUserResponse UBWAddToListOfUser(managementPortTypeClient c, UBWAddToListOfUser p);
      UBWRemoveFromListOfUserResponse UBWRemoveFromListOfUser(managementPortTypeClient c, UBWRemoveFromListOfUser p);
   }
}
