// Description: C# Management Client Interface


using ProxyObjects = MelvoRa.Mail.Msx.Remoting.Internal;

namespace MelvoRa.Mail.Msx.Remoting {

    /// <summary>
    /// Declares the remote management operations as request and response pairs: every member takes
    /// one argument whose type comes from the aliased Internal proxy namespace, and returns the
    /// type of the same name with a Response suffix. The interface has no access modifier, so it is
    /// internal to its assembly, and only code there can implement it or call through it. Any class
    /// that implements it must supply every member, the obsolete ones included. Adding a member
    /// here therefore breaks each implementer until that member is added there as well. Removing an
    /// obsolete member breaks any caller that still uses it.
    /// </summary>
    interface IManagementWrapper {
        /// <summary>
        /// Blocking has a batch member and a single-item member, each with its own request and
        /// response types. Moving a caller from one to the other means building a different request
        /// and reading a different result.
        /// </summary>
        ProxyObjects.BlockMultipleItemsResponse BlockMultipleItems(ProxyObjects.BlockMultipleItems p);
        ProxyObjects.BlockItemSyncResponse BlockItemSync(ProxyObjects.BlockItemSync p);
        ProxyObjects.CheckConfigResponse CheckConfig(ProxyObjects.CheckConfig p);
        ProxyObjects.ClassifyMultipleItemsResponse ClassifyMultipleItems(ProxyObjects.ClassifyMultipleItems p);
        /// <summary>
        /// Taking the lock, asking who holds it and releasing it are three separate calls. Nothing
        /// in this interface pairs them, so any ordering between them is up to the caller.
        /// </summary>
        ProxyObjects.ConfigLockResponse ConfigLock(ProxyObjects.ConfigLock p);
        ProxyObjects.ConfigLockedByResponse ConfigLockedBy(ProxyObjects.ConfigLockedBy p);
        ProxyObjects.ConfigUnlockResponse ConfigUnlock(ProxyObjects.ConfigUnlock p);
        /// <summary>
        /// No error flag is passed to Obsolete, so calls through this member compile with only a
        /// warning. Implementers must still provide it.
        /// </summary>
        [System.Obsolete( "18.0;use ConfigEntities_GetBulk instead" )]
        ProxyObjects.ConfigEntitiesGetBySchemaResponse ConfigEntitiesGetBySchema(ProxyObjects.ConfigEntitiesGetBySchema p);
        /// <summary>
        /// This bulk call returns its own response type rather than
        /// ConfigEntitiesGetBySchemaResponse. A caller moved off the obsolete member above must
        /// also change how it reads the result.
        /// </summary>
        ProxyObjects.ConfigEntitiesGetBulkResponse ConfigEntitiesGetBulk(ProxyObjects.ConfigEntitiesGetBulk p);
        ProxyObjects.ConfigEntitiesUpdateResponse ConfigEntitiesUpdate(ProxyObjects.ConfigEntitiesUpdate p);
        ProxyObjects.CopyLocationItemsResponse CopyLocationItems(ProxyObjects.CopyLocationItems p);
        ProxyObjects.GetDebugLogLevelResponse GetDebugLogLevel(ProxyObjects.GetDebugLogLevel p);
        ProxyObjects.GetDebugLogStateResponse GetDebugLogState(ProxyObjects.GetDebugLogState p);
        /// <summary>
        /// The batch and synchronous single-item delete members differ in both request and response
        /// type. Neither can stand in for the other without changes at the call site.
        /// </summary>
        ProxyObjects.DeleteMultipleItemsResponse DeleteMultipleItems(ProxyObjects.DeleteMultipleItems p);
        ProxyObjects.DeleteItemSyncResponse DeleteItemSync(ProxyObjects.DeleteItemSync p);
        /// <summary>
        /// The replacement named in the message takes a different request type. Migrating means
        /// building a DeleteMultipleItems request instead of reusing this one.
        /// </summary>
        [System.Obsolete( "Use DeleteMultipleItems instead (01/2009)" )]
        ProxyObjects.DeleteMultipleMailsResponse DeleteMultipleMails(ProxyObjects.DeleteMultipleMails p);
        ProxyObjects.DisableGrabberResponse DisableGrabber(ProxyObjects.DisableGrabber p);
        ProxyObjects.EnableGrabberResponse EnableGrabber(ProxyObjects.EnableGrabber p);
        /// <summary>
        /// Three generations of rescan are declared side by side, and the first two are marked
        /// obsolete. Each has its own request type, so a caller's request object cannot be passed
        /// to another generation.
        /// </summary>
        [System.Obsolete( "superseded by Ews_ForceRescan3" )]
        ProxyObjects.EwsForceRescanResponse EwsForceRescan(ProxyObjects.EwsForceRescan p);
        [System.Obsolete( "superseded by Ews_ForceRescan3" )]
        ProxyObjects.EwsForceRescan2Response EwsForceRescan2(ProxyObjects.EwsForceRescan2 p);
        ProxyObjects.EwsForceRescan3Response EwsForceRescan3(ProxyObjects.EwsForceRescan3 p);
        ProxyObjects.EwsGetMailboxesResponse EwsGetMailboxes(ProxyObjects.EwsGetMailboxes p);
        ProxyObjects.EwsScanSupportedResponse EwsScanSupported(ProxyObjects.EwsScanSupported p);
        ProxyObjects.ForwardUserRequestResponse ForwardUserRequest(ProxyObjects.ForwardUserRequest p);
        /// <summary>
        /// GetAttachmentListEx, its replacement, returns GetAttachmentListExResponse rather than
        /// GetAttachmentListResponse. Any caller switching over has to rewrite how it reads the
        /// list, not just the call.
        /// </summary>
        [System.Obsolete( "Use GetAttachmentListEx instead (Bug#8093; 01/2012);\r\nBeware of different response format!\r\nIs still in use in VB frontend!" )]
        ProxyObjects.GetAttachmentListResponse GetAttachmentList(ProxyObjects.GetAttachmentList p);
        ProxyObjects.GetAttachmentListExResponse GetAttachmentListEx(ProxyObjects.GetAttachmentListEx p);
        /// <summary>
        /// Attachment content is fetched through two parallel members with distinct request and
        /// response types. A caller uses the request type that matches the member it calls.
        /// </summary>
        ProxyObjects.GetAttachmentDimeResponse GetAttachmentDime(ProxyObjects.GetAttachmentDime p);
        ProxyObjects.GetAttachmentMtomResponse GetAttachmentMtom(ProxyObjects.GetAttachmentMtom p);
        ProxyObjects.GetConfigStatusResponse GetConfigStatus(ProxyObjects.GetConfigStatus p);
        ProxyObjects.GetConfigurationResponse GetConfiguration(ProxyObjects.GetConfiguration p);
        ProxyObjects.GetLastEwsScanStatusResponse GetLastEwsScanStatus(ProxyObjects.GetLastEwsScanStatus p);
        ProxyObjects.GetLastEwsScanStatusDataResponse GetLastEwsScanStatusData(ProxyObjects.GetLastEwsScanStatusData p);
        ProxyObjects.GetLicenseResponse GetLicense(ProxyObjects.GetLicense p);
        ProxyObjects.GetLicenseStatusResponse GetLicenseStatus(ProxyObjects.GetLicenseStatus p);
        ProxyObjects.GetLocationContentResponse GetLocationContent(ProxyObjects.GetLocationContent p);
        ProxyObjects.GetLocationContentExResponse GetLocationContentEx(ProxyObjects.GetLocationContentEx p);
        ProxyObjects.GetLocationListResponse GetLocationList(ProxyObjects.GetLocationList p);
        ProxyObjects.GetLocationListForUserResponse GetLocationListForUser(ProxyObjects.GetLocationListForUser p);
        ProxyObjects.GetLocationSumDataResponse GetLocationSumData(ProxyObjects.GetLocationSumData p);
        /// <summary>
        /// The member its message points to, GetQuarItemsDataCommit, takes and returns different
        /// types. Switching to it is a change of request and result handling, not a rename.
        /// </summary>
        [System.Obsolete( "2022-04 still active in code;can be replaced by GetQuarItemsDataCommit" )]
        ProxyObjects.GetLocationSumDataCommitResponse GetLocationSumDataCommit(ProxyObjects.GetLocationSumDataCommit p);
        ProxyObjects.GetProcessedLatestResponse GetProcessedLatest(ProxyObjects.GetProcessedLatest p);
        ProxyObjects.GetProcessedBiggestResponse GetProcessedBiggest(ProxyObjects.GetProcessedBiggest p);
        ProxyObjects.GetProcessedSlowestResponse GetProcessedSlowest(ProxyObjects.GetProcessedSlowest p);
        [System.Obsolete( "unused;GetProcessed* methods already collect details" )]
        ProxyObjects.GetProcessedDetailsResponse GetProcessedDetails(ProxyObjects.GetProcessedDetails p);
        ProxyObjects.HoldProcessedEmailsResponse HoldProcessedEmails(ProxyObjects.HoldProcessedEmails p);
        ProxyObjects.IsProcessedEmailsOnHoldResponse IsProcessedEmailsOnHold(ProxyObjects.IsProcessedEmailsOnHold p);
        ProxyObjects.GetRecentDebugOutputResponse GetRecentDebugOutput(ProxyObjects.GetRecentDebugOutput p);
        ProxyObjects.GetReportContentResponse GetReportContent(ProxyObjects.GetReportContent p);
        ProxyObjects.GetServerStatusResponse GetServerStatus(ProxyObjects.GetServerStatus p);
        ProxyObjects.GetServerStatusDataResponse GetServerStatusData(ProxyObjects.GetServerStatusData p);
        ProxyObjects.GetServerTimezoneResponse GetServerTimezone(ProxyObjects.GetServerTimezone p);
        [System.Obsolete( "Use GetLocationContentEx instead (01/2014)" )]
        ProxyObjects.GetQuarantineContentResponse GetQuarantineContent(ProxyObjects.GetQuarantineContent p);
        [System.Obsolete( "Use GetLocationList instead (01/2014)" )]
        ProxyObjects.GetQuarantineListResponse GetQuarantineList(ProxyObjects.GetQuarantineList p);
        /// <summary>
        /// Its message names two calls as the replacement, GetQuarItemsData and
        /// GetQuarItemsDataCommit, declared just below. A migrated caller issues both instead of
        /// this single call.
        /// </summary>
        [System.Obsolete( "Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)" )]
        ProxyObjects.GetUserQuarantineDataResponse GetUserQuarantineData(ProxyObjects.GetUserQuarantineData p);
        ProxyObjects.GetQuarItemsDataResponse GetQuarItemsData(ProxyObjects.GetQuarItemsData p);
        ProxyObjects.GetQuarItemsDataCommitResponse GetQuarItemsDataCommit(ProxyObjects.GetQuarItemsDataCommit p);
        ProxyObjects.GetVersionResponse GetVersion(ProxyObjects.GetVersion p);
        ProxyObjects.IncrementAvapiScannerVersionResponse IncrementAvapiScannerVersion(ProxyObjects.IncrementAvapiScannerVersion p);
        ProxyObjects.IsFeatureLicensedResponse IsFeatureLicensed(ProxyObjects.IsFeatureLicensed p);
        ProxyObjects.IsGrabberEnabledResponse IsGrabberEnabled(ProxyObjects.IsGrabberEnabled p);
        ProxyObjects.NewConfigAvailableResponse NewConfigAvailable(ProxyObjects.NewConfigAvailable p);
        ProxyObjects.PurgeLocationResponse PurgeLocation(ProxyObjects.PurgeLocation p);
        ProxyObjects.PutConfigurationResponse PutConfiguration(ProxyObjects.PutConfiguration p);
        /// <summary>
        /// The message names two non-obsolete alternatives, PutLicense2 and PutLicenseThrows. Each
        /// has its own request and response types, so they cannot be swapped freely.
        /// </summary>
        [System.Obsolete( "unknown;use PutLicense2 or PutLicenseThrows" )]
        ProxyObjects.PutLicenseResponse PutLicense(ProxyObjects.PutLicense p);
        ProxyObjects.PutLicense2Response PutLicense2(ProxyObjects.PutLicense2 p);
        ProxyObjects.PutLicenseThrowsResponse PutLicenseThrows(ProxyObjects.PutLicenseThrows p);
        ProxyObjects.PutLDIFResponse PutLDIF(ProxyObjects.PutLDIF p);
        /// <summary>
        /// The message splits this member into separate create and update members. A caller that
        /// used one call for both cases must now choose which of the two to send.
        /// </summary>
        [System.Obsolete( "18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019" )]
        ProxyObjects.PwdMgmtAddEntryByDomResponse PwdMgmtAddEntryByDom(ProxyObjects.PwdMgmtAddEntryByDom p);
        ProxyObjects.PwdMgmtCreateEntryByDomResponse PwdMgmtCreateEntryByDom(ProxyObjects.PwdMgmtCreateEntryByDom p);
        ProxyObjects.PwdMgmtUpdateEntryByDomResponse PwdMgmtUpdateEntryByDom(ProxyObjects.PwdMgmtUpdateEntryByDom p);
        /// <summary>
        /// Entries keyed by recipient have gone through several obsolete generations. Only the
        /// Create and Update members that follow are unmarked, and each takes its own request type.
        /// </summary>
        [System.Obsolete( "17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)" )]
        ProxyObjects.PwdMgmtAddEntryByRecResponse PwdMgmtAddEntryByRec(ProxyObjects.PwdMgmtAddEntryByRec p);
        [System.Obsolete( "18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)" )]
        ProxyObjects.PwdMgmtAddEntryByRecSMSResponse PwdMgmtAddEntryByRecSMS(ProxyObjects.PwdMgmtAddEntryByRecSMS p);
        ProxyObjects.PwdMgmtCreateEntryByRecSMSResponse PwdMgmtCreateEntryByRecSMS(ProxyObjects.PwdMgmtCreateEntryByRecSMS p);
        ProxyObjects.PwdMgmtUpdateEntryByRecSMSResponse PwdMgmtUpdateEntryByRecSMS(ProxyObjects.PwdMgmtUpdateEntryByRecSMS p);
        /// <summary>
        /// The sender-and-recipient entries follow the same pattern as the recipient-only ones
        /// above: obsolete Add members, then separate Create and Update members with distinct
        /// types.
        /// </summary>
        [System.Obsolete( "17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)" )]
        ProxyObjects.PwdMgmtAddEntryBySndAndRecResponse PwdMgmtAddEntryBySndAndRec(ProxyObjects.PwdMgmtAddEntryBySndAndRec p);
        [System.Obsolete( "18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)" )]
        ProxyObjects.PwdMgmtAddEntryBySndRecSMSResponse PwdMgmtAddEntryBySndRecSMS(ProxyObjects.PwdMgmtAddEntryBySndRecSMS p);
        ProxyObjects.PwdMgmtCreateEntryBySndRecSMSResponse PwdMgmtCreateEntryBySndRecSMS(ProxyObjects.PwdMgmtCreateEntryBySndRecSMS p);
        ProxyObjects.PwdMgmtUpdateEntryBySndRecSMSResponse PwdMgmtUpdateEntryBySndRecSMS(ProxyObjects.PwdMgmtUpdateEntryBySndRecSMS p);
        /// <summary>
        /// Deleting entries has two members that differ only in their request and response types.
        /// Which one a caller uses depends on which request type it can fill.
        /// </summary>
        ProxyObjects.PwdMgmtDeleteEntriesResponse PwdMgmtDeleteEntries(ProxyObjects.PwdMgmtDeleteEntries p);
        ProxyObjects.PwdMgmtDeleteEntriesByIdsResponse PwdMgmtDeleteEntriesByIds(ProxyObjects.PwdMgmtDeleteEntriesByIds p);
        ProxyObjects.PwdMgmtGetEntriesResponse PwdMgmtGetEntries(ProxyObjects.PwdMgmtGetEntries p);
        ProxyObjects.PwdMgmtGetEntriesByMgrResponse PwdMgmtGetEntriesByMgr(ProxyObjects.PwdMgmtGetEntriesByMgr p);
        ProxyObjects.PwdMgmtGetPasswordByIdentifierResponse PwdMgmtGetPasswordByIdentifier(ProxyObjects.PwdMgmtGetPasswordByIdentifier p);
        ProxyObjects.PwdMgmtSendPasswordByIdentifierResponse PwdMgmtSendPasswordByIdentifier(ProxyObjects.PwdMgmtSendPasswordByIdentifier p);
        ProxyObjects.PwdMgmtGetManagersResponse PwdMgmtGetManagers(ProxyObjects.PwdMgmtGetManagers p);
        /// <summary>
        /// Reading an item has two members with separate request and response types. The obsolete
        /// SaveMail below names ReadItem as its replacement.
        /// </summary>
        ProxyObjects.ReadItemResponse ReadItem(ProxyObjects.ReadItem p);
        ProxyObjects.ReadItemMtomResponse ReadItemMtom(ProxyObjects.ReadItemMtom p);
        ProxyObjects.RebuildUserQuarantineResponse RebuildUserQuarantine(ProxyObjects.RebuildUserQuarantine p);
        /// <summary>
        /// Every Relay-prefixed member has a non-prefixed member with the same remaining name in
        /// this interface, for example RelayBlockMultipleItems and BlockMultipleItems. Each still
        /// uses its own request and response types, so the two forms are not interchangeable at the
        /// type level.
        /// </summary>
        ProxyObjects.RelayBlockMultipleItemsResponse RelayBlockMultipleItems(ProxyObjects.RelayBlockMultipleItems p);
        ProxyObjects.RelayDeleteMultipleItemsResponse RelayDeleteMultipleItems(ProxyObjects.RelayDeleteMultipleItems p);
        ProxyObjects.RelayGetAttachmentListExResponse RelayGetAttachmentListEx(ProxyObjects.RelayGetAttachmentListEx p);
        ProxyObjects.RelayGetAttachmentDimeResponse RelayGetAttachmentDime(ProxyObjects.RelayGetAttachmentDime p);
        ProxyObjects.RelayGetAttachmentMtomResponse RelayGetAttachmentMtom(ProxyObjects.RelayGetAttachmentMtom p);
        ProxyObjects.RelayResendMultipleItemsResponse RelayResendMultipleItems(ProxyObjects.RelayResendMultipleItems p);
        ProxyObjects.RelayViewItemResponse RelayViewItem(ProxyObjects.RelayViewItem p);
        /// <summary>
        /// Of the UBW list calls, only the get, add and remove forms have Relay counterparts.
        /// UBWGetUsersInDatabase and UBWGetListForUserEx have none.
        /// </summary>
        ProxyObjects.RelayUBWGetListForUserResponse RelayUBWGetListForUser(ProxyObjects.RelayUBWGetListForUser p);
        ProxyObjects.RelayUBWAddToListOfUserResponse RelayUBWAddToListOfUser(ProxyObjects.RelayUBWAddToListOfUser p);
        ProxyObjects.RelayUBWRemoveFromListOfUserResponse RelayUBWRemoveFromListOfUser(ProxyObjects.RelayUBWRemoveFromListOfUser p);
        ProxyObjects.ReleaseToMailboxResponse ReleaseToMailbox(ProxyObjects.ReleaseToMailbox p);
        /// <summary>
        /// Resending mirrors blocking and deleting: a batch member and a synchronous single-item
        /// member, each with its own types. Only the batch form has a Relay counterpart.
        /// </summary>
        ProxyObjects.ResendMultipleItemsResponse ResendMultipleItems(ProxyObjects.ResendMultipleItems p);
        ProxyObjects.ResendItemSyncResponse ResendItemSync(ProxyObjects.ResendItemSync p);
        [System.Obsolete( "Use ResendMultipleItems instead (05/2008)" )]
        ProxyObjects.ResendMultipleMailsResponse ResendMultipleMails(ProxyObjects.ResendMultipleMails p);
        ProxyObjects.ResetDebugLogLevelsResponse ResetDebugLogLevels(ProxyObjects.ResetDebugLogLevels p);
        /// <summary>
        /// Its replacement, ReadItem, returns ReadItemResponse rather than SaveMailResponse.
        /// Callers must adapt how they handle the result when they migrate.
        /// </summary>
        [System.Obsolete( "Use ReadItem instead (07/2017)" )]
        ProxyObjects.SaveMailResponse SaveMail(ProxyObjects.SaveMail p);
        ProxyObjects.SendAdminNotificationResponse SendAdminNotification(ProxyObjects.SendAdminNotification p);
        ProxyObjects.SendLocationSummariesResponse SendLocationSummaries(ProxyObjects.SendLocationSummaries p);
        ProxyObjects.SendNonDeliveryReportResponse SendNonDeliveryReport(ProxyObjects.SendNonDeliveryReport p);
        /// <summary>
        /// Setting the debug log level and state pairs with the getters declared earlier, and
        /// resetting the levels is a separate call. The interface does not require these calls in
        /// any order.
        /// </summary>
        ProxyObjects.SetDebugLogLevelResponse SetDebugLogLevel(ProxyObjects.SetDebugLogLevel p);
        ProxyObjects.SetDebugLogStateResponse SetDebugLogState(ProxyObjects.SetDebugLogState p);
        ProxyObjects.SetLabelsResponse SetLabels(ProxyObjects.SetLabels p);
        ProxyObjects.StartSupportCollectorResponse StartSupportCollector(ProxyObjects.StartSupportCollector p);
        ProxyObjects.TeachLocationResponse TeachLocation(ProxyObjects.TeachLocation p);
        ProxyObjects.TenantProvisionedUpdateResponse TenantProvisionedUpdate(ProxyObjects.TenantProvisionedUpdate p);
        ProxyObjects.TestArchiveResponse TestArchive(ProxyObjects.TestArchive p);
        ProxyObjects.TestCurrentEnginesDataResponse TestCurrentEnginesData(ProxyObjects.TestCurrentEnginesData p);
        ProxyObjects.TestCurrentScannersResponse TestCurrentScanners(ProxyObjects.TestCurrentScanners p);
        [System.Obsolete( "14.0;DCC is no longer supported" )]
        ProxyObjects.TestDCCResponse TestDCC(ProxyObjects.TestDCC p);
        ProxyObjects.TestTnef2MimeResponse TestTnef2Mime(ProxyObjects.TestTnef2Mime p);
        ProxyObjects.TrailerPreviewResponse TrailerPreview(ProxyObjects.TrailerPreview p);
        ProxyObjects.TryReloadLicenseResponse TryReloadLicense(ProxyObjects.TryReloadLicense p);
        /// <summary>
        /// ViewItem is the replacement that the obsolete ViewMail below names. ViewItem also has a
        /// Relay counterpart, RelayViewItem, and ViewMail does not.
        /// </summary>
        ProxyObjects.ViewItemResponse ViewItem(ProxyObjects.ViewItem p);
        [System.Obsolete( "Use ViewItem instead (01/2009)" )]
        ProxyObjects.ViewMailResponse ViewMail(ProxyObjects.ViewMail p);
        /// <summary>
        /// Updating the engines and updating the engine data are two separate members with their
        /// own types. The Test members above that share these names can be called on their own.
        /// </summary>
        ProxyObjects.UpdateEnginesResponse UpdateEngines(ProxyObjects.UpdateEngines p);
        ProxyObjects.UpdateEnginesDataResponse UpdateEnginesData(ProxyObjects.UpdateEnginesData p);
        ProxyObjects.UBWGetUsersInDatabaseResponse UBWGetUsersInDatabase(ProxyObjects.UBWGetUsersInDatabase p);
        ProxyObjects.UBWGetListForUserResponse UBWGetListForUser(ProxyObjects.UBWGetListForUser p);
        /// <summary>
        /// The Ex form sits beside UBWGetListForUser with a distinct response type. Code that reads
        /// one response type cannot read the other without changes.
        /// </summary>
        ProxyObjects.UBWGetListForUserExResponse UBWGetListForUserEx(ProxyObjects.UBWGetListForUserEx p);
        ProxyObjects.UBWAddToListOfUserResponse UBWAddToListOfUser(ProxyObjects.UBWAddToListOfUser p);
        ProxyObjects.UBWRemoveFromListOfUserResponse UBWRemoveFromListOfUser(ProxyObjects.UBWRemoveFromListOfUser p);
    }

}
