/*
 * Passes every management operation shown here straight through to a wrapped inner implementation,
 * so subclasses can change only the calls they care about. Each public virtual method takes a port
 * client and a request object, hands both unchanged to the parent, and returns the parent's
 * response as is. Subclasses override selected members, and each member they leave alone keeps
 * forwarding. Because the parent is typed as the same interface this class implements, several
 * such layers can be stacked around one inner object. The only state is the parent reference fixed
 * at construction: nothing is cached, counted or locked here, and any order the server expects
 * between related calls is kept by the parent and the caller, not by this class.
 */
namespace MelvoRa.Mail.Msx.Remoting
{
    using MelvoRa.Mail.Msx.Remoting.Internal;

    /// <summary>
    /// Abstract, so it is only used through a subclass. The members are public virtual and
    /// implicitly implement the interface, so an override in a subclass is what callers reach even
    /// when they hold the object as IManagementWrapperInternal. A subclass that hides a member with
    /// new instead of override would leave interface calls going to the forwarding version here.
    /// </summary>
    internal abstract class ManagementWrapperDelegate : IManagementWrapperInternal
    {
        /// <summary>
        /// The inner implementation that every forward goes to. It is readonly, so an instance
        /// talks to the same parent for its whole life, and switching targets means building a new
        /// wrapper. It is private, so a subclass reaches the parent only by calling the base
        /// member, for example base.GetVersion(c, p).
        /// </summary>
        private readonly IManagementWrapperInternal _parent;

        /// <summary>
        /// Protected because only subclasses construct it. The argument is stored without a null
        /// check: with null, construction succeeds and the first forwarded call throws
        /// NullReferenceException. Stacking example: an outer wrapper is built on a middle wrapper,
        /// which is built on the inner object. A call the outer one does not override goes to the
        /// middle one; if that also does not override it, the call reaches the inner object, and
        /// the response returns along the same path.
        /// </summary>
        protected ManagementWrapperDelegate(IManagementWrapperInternal parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Every forward has this shape. The client c and the request p reach the parent untouched,
        /// and there is no try/catch, so exceptions from the parent propagate to the caller
        /// unchanged. The delegate never creates, stores or disposes c, so its lifetime stays with
        /// whoever passed it in. An override that only wants to add behaviour, such as logging or
        /// timing, can call the base member and return or wrap its result.
        /// </summary>
        public virtual BlockMultipleItemsResponse BlockMultipleItems(managementPortTypeClient c, BlockMultipleItems p) { return _parent.BlockMultipleItems(c, p); }
        /// <summary>
        /// BlockItemSync and BlockMultipleItems are separate members with separate request types.
        /// Overriding one leaves the other forwarding straight to the parent. To change every
        /// blocking path, a subclass overrides each one, including RelayBlockMultipleItems further
        /// down.
        /// </summary>
        public virtual BlockItemSyncResponse BlockItemSync(managementPortTypeClient c, BlockItemSync p) { return _parent.BlockItemSync(c, p); }
        public virtual CheckConfigResponse CheckConfig(managementPortTypeClient c, CheckConfig p) { return _parent.CheckConfig(c, p); }
        public virtual ClassifyMultipleItemsResponse ClassifyMultipleItems(managementPortTypeClient c, ClassifyMultipleItems p) { return _parent.ClassifyMultipleItems(c, p); }
        /// <summary>
        /// ConfigLock, ConfigLockedBy and ConfigUnlock share no state here. Whatever pairing of
        /// lock and unlock the server expects is kept by the caller and the parent. An override of
        /// one of them should stay consistent with the other two, because the parent sees each
        /// request on its own.
        /// </summary>
        public virtual ConfigLockResponse ConfigLock(managementPortTypeClient c, ConfigLock p) { return _parent.ConfigLock(c, p); }
        public virtual ConfigLockedByResponse ConfigLockedBy(managementPortTypeClient c, ConfigLockedBy p) { return _parent.ConfigLockedBy(c, p); }
        public virtual ConfigUnlockResponse ConfigUnlock(managementPortTypeClient c, ConfigUnlock p) { return _parent.ConfigUnlock(c, p); }
        /// <summary>
        /// The obsolete marker only affects code that names this member. At run time it forwards
        /// like every other member, and subclasses can still override it. ConfigEntitiesGetBulk
        /// below is an independent forward, so overriding it does not redirect this one.
        /// </summary>
        [System.Obsolete("18.0;use ConfigEntities_GetBulk instead")]
        public virtual ConfigEntitiesGetBySchemaResponse ConfigEntitiesGetBySchema(managementPortTypeClient c, ConfigEntitiesGetBySchema p) { return _parent.ConfigEntitiesGetBySchema(c, p); }
        public virtual ConfigEntitiesGetBulkResponse ConfigEntitiesGetBulk(managementPortTypeClient c, ConfigEntitiesGetBulk p) { return _parent.ConfigEntitiesGetBulk(c, p); }
        public virtual ConfigEntitiesUpdateResponse ConfigEntitiesUpdate(managementPortTypeClient c, ConfigEntitiesUpdate p) { return _parent.ConfigEntitiesUpdate(c, p); }
        public virtual CopyLocationItemsResponse CopyLocationItems(managementPortTypeClient c, CopyLocationItems p) { return _parent.CopyLocationItems(c, p); }
        public virtual GetDebugLogLevelResponse GetDebugLogLevel(managementPortTypeClient c, GetDebugLogLevel p) { return _parent.GetDebugLogLevel(c, p); }
        public virtual GetDebugLogStateResponse GetDebugLogState(managementPortTypeClient c, GetDebugLogState p) { return _parent.GetDebugLogState(c, p); }
        /// <summary>
        /// DeleteItemSync, DeleteMultipleItems, the obsolete DeleteMultipleMails and
        /// RelayDeleteMultipleItems are four distinct entry points. A subclass that intercepts
        /// deletions has to override each one it needs covered.
        /// </summary>
        public virtual DeleteMultipleItemsResponse DeleteMultipleItems(managementPortTypeClient c, DeleteMultipleItems p) { return _parent.DeleteMultipleItems(c, p); }
        public virtual DeleteItemSyncResponse DeleteItemSync(managementPortTypeClient c, DeleteItemSync p) { return _parent.DeleteItemSync(c, p); }
        [System.Obsolete(@"Use DeleteMultipleItems instead (01/2009)")]
        public virtual DeleteMultipleMailsResponse DeleteMultipleMails(managementPortTypeClient c, DeleteMultipleMails p) { return _parent.DeleteMultipleMails(c, p); }
        /// <summary>
        /// EnableGrabber, DisableGrabber and IsGrabberEnabled are plain forwards with no local
        /// flag. A query therefore always reflects the parent's answer, not the last enable or
        /// disable that went through this wrapper.
        /// </summary>
        public virtual DisableGrabberResponse DisableGrabber(managementPortTypeClient c, DisableGrabber p) { return _parent.DisableGrabber(c, p); }
        public virtual EnableGrabberResponse EnableGrabber(managementPortTypeClient c, EnableGrabber p) { return _parent.EnableGrabber(c, p); }
        /// <summary>
        /// The three rescan members are independent forwards with their own request and response
        /// types. Overriding EwsForceRescan3 does not redirect EwsForceRescan or EwsForceRescan2;
        /// those keep going straight to the parent.
        /// </summary>
        [System.Obsolete(@"superseded by Ews_ForceRescan3")]
        public virtual EwsForceRescanResponse EwsForceRescan(managementPortTypeClient c, EwsForceRescan p) { return _parent.EwsForceRescan(c, p); }
        [System.Obsolete(@"superseded by Ews_ForceRescan3")]
        public virtual EwsForceRescan2Response EwsForceRescan2(managementPortTypeClient c, EwsForceRescan2 p) { return _parent.EwsForceRescan2(c, p); }
        public virtual EwsForceRescan3Response EwsForceRescan3(managementPortTypeClient c, EwsForceRescan3 p) { return _parent.EwsForceRescan3(c, p); }
        public virtual EwsGetMailboxesResponse EwsGetMailboxes(managementPortTypeClient c, EwsGetMailboxes p) { return _parent.EwsGetMailboxes(c, p); }
        public virtual EwsScanSupportedResponse EwsScanSupported(managementPortTypeClient c, EwsScanSupported p) { return _parent.EwsScanSupported(c, p); }
        public virtual ForwardUserRequestResponse ForwardUserRequest(managementPortTypeClient c, ForwardUserRequest p) { return _parent.ForwardUserRequest(c, p); }
        /// <summary>
        /// GetAttachmentList and GetAttachmentListEx have different response types. An override of
        /// one does not change what the other returns, and callers of the older member still reach
        /// the parent unless it is overridden separately.
        /// </summary>
        [System.Obsolete(
            "Use GetAttachmentListEx instead (Bug#8093; 01/2012);\r\nBeware of different response format!\r\nIs still in use in VB frontend!")]
        public virtual GetAttachmentListResponse GetAttachmentList(managementPortTypeClient c, GetAttachmentList p) { return _parent.GetAttachmentList(c, p); }
        public virtual GetAttachmentListExResponse GetAttachmentListEx(managementPortTypeClient c, GetAttachmentListEx p) { return _parent.GetAttachmentListEx(c, p); }
        /// <summary>
        /// The DIME and MTOM attachment calls are distinct members with distinct request types, as
        /// are their Relay counterparts further down. A subclass that changes attachment retrieval
        /// overrides each variant it must cover.
        /// </summary>
        public virtual GetAttachmentDimeResponse GetAttachmentDime(managementPortTypeClient c, GetAttachmentDime p) { return _parent.GetAttachmentDime(c, p); }
        public virtual GetAttachmentMtomResponse GetAttachmentMtom(managementPortTypeClient c, GetAttachmentMtom p) { return _parent.GetAttachmentMtom(c, p); }
        public virtual GetConfigStatusResponse GetConfigStatus(managementPortTypeClient c, GetConfigStatus p) { return _parent.GetConfigStatus(c, p); }
        public virtual GetConfigurationResponse GetConfiguration(managementPortTypeClient c, GetConfiguration p) { return _parent.GetConfiguration(c, p); }
        public virtual GetLastEwsScanStatusResponse GetLastEwsScanStatus(managementPortTypeClient c, GetLastEwsScanStatus p) { return _parent.GetLastEwsScanStatus(c, p); }
        public virtual GetLastEwsScanStatusDataResponse GetLastEwsScanStatusData(managementPortTypeClient c, GetLastEwsScanStatusData p) { return _parent.GetLastEwsScanStatusData(c, p); }
        public virtual GetLicenseResponse GetLicense(managementPortTypeClient c, GetLicense p) { return _parent.GetLicense(c, p); }
        public virtual GetLicenseStatusResponse GetLicenseStatus(managementPortTypeClient c, GetLicenseStatus p) { return _parent.GetLicenseStatus(c, p); }
        /// <summary>
        /// GetLocationContent and GetLocationContentEx, like the obsolete GetQuarantineContent,
        /// each forward on their own. Changing one changes nothing about the results of the others.
        /// </summary>
        public virtual GetLocationContentResponse GetLocationContent(managementPortTypeClient c, GetLocationContent p) { return _parent.GetLocationContent(c, p); }
        public virtual GetLocationContentExResponse GetLocationContentEx(managementPortTypeClient c, GetLocationContentEx p) { return _parent.GetLocationContentEx(c, p); }
        public virtual GetLocationListResponse GetLocationList(managementPortTypeClient c, GetLocationList p) { return _parent.GetLocationList(c, p); }
        public virtual GetLocationListForUserResponse GetLocationListForUser(managementPortTypeClient c, GetLocationListForUser p) { return _parent.GetLocationListForUser(c, p); }
        public virtual GetLocationSumDataResponse GetLocationSumData(managementPortTypeClient c, GetLocationSumData p) { return _parent.GetLocationSumData(c, p); }
        
        /// <summary>
        /// This commit call and GetLocationSumData are separate forwards with nothing held between
        /// them. If a subclass alters the data returned by one, it should keep the other in step,
        /// because the parent receives the two requests independently.
        /// </summary>
        [System.Obsolete("2022-04 still active in code;can be replaced by GetQuarItemsDataCommit")]
        public virtual GetLocationSumDataCommitResponse GetLocationSumDataCommit(managementPortTypeClient c, GetLocationSumDataCommit p) { return _parent.GetLocationSumDataCommit(c, p); }
        public virtual GetProcessedLatestResponse GetProcessedLatest(managementPortTypeClient c, GetProcessedLatest p) { return _parent.GetProcessedLatest(c, p); }
        public virtual GetProcessedBiggestResponse GetProcessedBiggest(managementPortTypeClient c, GetProcessedBiggest p) { return _parent.GetProcessedBiggest(c, p); }
        public virtual GetProcessedSlowestResponse GetProcessedSlowest(managementPortTypeClient c, GetProcessedSlowest p) { return _parent.GetProcessedSlowest(c, p); }
        /// <summary>
        /// Obsolete like several neighbours, yet it still forwards. A caller that uses it gets the
        /// parent's response exactly as the other GetProcessed members do.
        /// </summary>
        [System.Obsolete(@"unused;GetProcessed* methods already collect details")]
        public virtual GetProcessedDetailsResponse GetProcessedDetails(managementPortTypeClient c, GetProcessedDetails p) { return _parent.GetProcessedDetails(c, p); }
        /// <summary>
        /// HoldProcessedEmails and IsProcessedEmailsOnHold keep no local hold state. The query is
        /// answered by the parent each time, so an override of the hold call that skips the parent
        /// would leave the query reporting the parent's unchanged state.
        /// </summary>
        public virtual HoldProcessedEmailsResponse HoldProcessedEmails(managementPortTypeClient c, HoldProcessedEmails p) { return _parent.HoldProcessedEmails(c, p); }
        public virtual IsProcessedEmailsOnHoldResponse IsProcessedEmailsOnHold(managementPortTypeClient c, IsProcessedEmailsOnHold p) { return _parent.IsProcessedEmailsOnHold(c, p); }
        public virtual GetRecentDebugOutputResponse GetRecentDebugOutput(managementPortTypeClient c, GetRecentDebugOutput p) { return _parent.GetRecentDebugOutput(c, p); }
        public virtual GetReportContentResponse GetReportContent(managementPortTypeClient c, GetReportContent p) { return _parent.GetReportContent(c, p); }
        public virtual GetServerStatusResponse GetServerStatus(managementPortTypeClient c, GetServerStatus p) { return _parent.GetServerStatus(c, p); }
        public virtual GetServerStatusDataResponse GetServerStatusData(managementPortTypeClient c, GetServerStatusData p) { return _parent.GetServerStatusData(c, p); }
        public virtual GetServerTimezoneResponse GetServerTimezone(managementPortTypeClient c, GetServerTimezone p) { return _parent.GetServerTimezone(c, p); }
        [System.Obsolete(@"Use GetLocationContentEx instead (01/2014)")]
        public virtual GetQuarantineContentResponse GetQuarantineContent(managementPortTypeClient c, GetQuarantineContent p) { return _parent.GetQuarantineContent(c, p); }
        [System.Obsolete(@"Use GetLocationList instead (01/2014)")]
        public virtual GetQuarantineListResponse GetQuarantineList(managementPortTypeClient c, GetQuarantineList p) { return _parent.GetQuarantineList(c, p); }
        [System.Obsolete(@"Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)")]
        public virtual GetUserQuarantineDataResponse GetUserQuarantineData(managementPortTypeClient c, GetUserQuarantineData p) { return _parent.GetUserQuarantineData(c, p); }
        /// <summary>
        /// GetQuarItemsData and GetQuarItemsDataCommit are two forwards with no state linking them
        /// here. An override that filters or rewrites items from the data call should keep the
        /// commit call consistent with it, since the parent matches them only through the requests
        /// it receives.
        /// </summary>
        public virtual GetQuarItemsDataResponse GetQuarItemsData(managementPortTypeClient c, GetQuarItemsData p) { return _parent.GetQuarItemsData(c, p); }
        public virtual GetQuarItemsDataCommitResponse GetQuarItemsDataCommit(managementPortTypeClient c, GetQuarItemsDataCommit p) { return _parent.GetQuarItemsDataCommit(c, p); }
        public virtual GetVersionResponse GetVersion(managementPortTypeClient c, GetVersion p) { return _parent.GetVersion(c, p); }
        public virtual IncrementAvapiScannerVersionResponse IncrementAvapiScannerVersion(managementPortTypeClient c, IncrementAvapiScannerVersion p) { return _parent.IncrementAvapiScannerVersion(c, p); }
        public virtual IsFeatureLicensedResponse IsFeatureLicensed(managementPortTypeClient c, IsFeatureLicensed p) { return _parent.IsFeatureLicensed(c, p); }
        public virtual IsGrabberEnabledResponse IsGrabberEnabled(managementPortTypeClient c, IsGrabberEnabled p) { return _parent.IsGrabberEnabled(c, p); }
        public virtual NewConfigAvailableResponse NewConfigAvailable(managementPortTypeClient c, NewConfigAvailable p) { return _parent.NewConfigAvailable(c, p); }
        public virtual PurgeLocationResponse PurgeLocation(managementPortTypeClient c, PurgeLocation p) { return _parent.PurgeLocation(c, p); }
        public virtual PutConfigurationResponse PutConfiguration(managementPortTypeClient c, PutConfiguration p) { return _parent.PutConfiguration(c, p); }
        /// <summary>
        /// PutLicense, PutLicense2 and PutLicenseThrows each forward separately, with their own
        /// response types. Wrapping license upload in a subclass means overriding each variant
        /// callers may use. Because this class catches nothing, an exception thrown by the parent
        /// reaches the caller unchanged.
        /// </summary>
        [System.Obsolete(@"unknown;use PutLicense2 or PutLicenseThrows")]
        public virtual PutLicenseResponse PutLicense(managementPortTypeClient c, PutLicense p) { return _parent.PutLicense(c, p); }
        public virtual PutLicense2Response PutLicense2(managementPortTypeClient c, PutLicense2 p) { return _parent.PutLicense2(c, p); }
        public virtual PutLicenseThrowsResponse PutLicenseThrows(managementPortTypeClient c, PutLicenseThrows p) { return _parent.PutLicenseThrows(c, p); }
        public virtual PutLDIFResponse PutLDIF(managementPortTypeClient c, PutLDIF p) { return _parent.PutLDIF(c, p); }
        /// <summary>
        /// The obsolete add-entry members and their create/update replacements are all independent
        /// forwards. An override on PwdMgmtCreateEntryByDom does not intercept
        /// PwdMgmtAddEntryByDom, which still goes directly to the parent.
        /// </summary>
        [System.Obsolete(@"18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019")]
        public virtual PwdMgmtAddEntryByDomResponse PwdMgmtAddEntryByDom(managementPortTypeClient c, PwdMgmtAddEntryByDom p) { return _parent.PwdMgmtAddEntryByDom(c, p); }
        public virtual PwdMgmtCreateEntryByDomResponse PwdMgmtCreateEntryByDom(managementPortTypeClient c, PwdMgmtCreateEntryByDom p) { return _parent.PwdMgmtCreateEntryByDom(c, p); }
        public virtual PwdMgmtUpdateEntryByDomResponse PwdMgmtUpdateEntryByDom(managementPortTypeClient c, PwdMgmtUpdateEntryByDom p) { return _parent.PwdMgmtUpdateEntryByDom(c, p); }
        [System.Obsolete(@"17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)")]
        public virtual PwdMgmtAddEntryByRecResponse PwdMgmtAddEntryByRec(managementPortTypeClient c, PwdMgmtAddEntryByRec p) { return _parent.PwdMgmtAddEntryByRec(c, p); }
        [System.Obsolete(@"18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)")]
        public virtual PwdMgmtAddEntryByRecSMSResponse PwdMgmtAddEntryByRecSMS(managementPortTypeClient c, PwdMgmtAddEntryByRecSMS p) { return _parent.PwdMgmtAddEntryByRecSMS(c, p); }
        public virtual PwdMgmtCreateEntryByRecSMSResponse PwdMgmtCreateEntryByRecSMS(managementPortTypeClient c, PwdMgmtCreateEntryByRecSMS p) { return _parent.PwdMgmtCreateEntryByRecSMS(c, p); }
        public virtual PwdMgmtUpdateEntryByRecSMSResponse PwdMgmtUpdateEntryByRecSMS(managementPortTypeClient c, PwdMgmtUpdateEntryByRecSMS p) { return _parent.PwdMgmtUpdateEntryByRecSMS(c, p); }
        [System.Obsolete(@"17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)")]
        public virtual PwdMgmtAddEntryBySndAndRecResponse PwdMgmtAddEntryBySndAndRec(managementPortTypeClient c, PwdMgmtAddEntryBySndAndRec p) { return _parent.PwdMgmtAddEntryBySndAndRec(c, p); }
        [System.Obsolete(@"18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)")]
        public virtual PwdMgmtAddEntryBySndRecSMSResponse PwdMgmtAddEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtAddEntryBySndRecSMS p) { return _parent.PwdMgmtAddEntryBySndRecSMS(c, p); }
        public virtual PwdMgmtCreateEntryBySndRecSMSResponse PwdMgmtCreateEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtCreateEntryBySndRecSMS p) { return _parent.PwdMgmtCreateEntryBySndRecSMS(c, p); }
        public virtual PwdMgmtUpdateEntryBySndRecSMSResponse PwdMgmtUpdateEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtUpdateEntryBySndRecSMS p) { return _parent.PwdMgmtUpdateEntryBySndRecSMS(c, p); }
        /// <summary>
        /// Both delete variants forward as is. Any selection by criteria or by identifiers is
        /// interpreted by the parent, not here.
        /// </summary>
        public virtual PwdMgmtDeleteEntriesResponse PwdMgmtDeleteEntries(managementPortTypeClient c, PwdMgmtDeleteEntries p) { return _parent.PwdMgmtDeleteEntries(c, p); }
        public virtual PwdMgmtDeleteEntriesByIdsResponse PwdMgmtDeleteEntriesByIds(managementPortTypeClient c, PwdMgmtDeleteEntriesByIds p) { return _parent.PwdMgmtDeleteEntriesByIds(c, p); }
        public virtual PwdMgmtGetEntriesResponse PwdMgmtGetEntries(managementPortTypeClient c, PwdMgmtGetEntries p) { return _parent.PwdMgmtGetEntries(c, p); }
        public virtual PwdMgmtGetEntriesByMgrResponse PwdMgmtGetEntriesByMgr(managementPortTypeClient c, PwdMgmtGetEntriesByMgr p) { return _parent.PwdMgmtGetEntriesByMgr(c, p); }
        /// <summary>
        /// The response is returned exactly as the parent produced it. This class stores no
        /// reference to requests or responses, so nothing from a call outlives it inside the
        /// wrapper.
        /// </summary>
        public virtual PwdMgmtGetPasswordByIdentifierResponse PwdMgmtGetPasswordByIdentifier(managementPortTypeClient c, PwdMgmtGetPasswordByIdentifier p) { return _parent.PwdMgmtGetPasswordByIdentifier(c, p); }
        public virtual PwdMgmtSendPasswordByIdentifierResponse PwdMgmtSendPasswordByIdentifier(managementPortTypeClient c, PwdMgmtSendPasswordByIdentifier p) { return _parent.PwdMgmtSendPasswordByIdentifier(c, p); }
        public virtual PwdMgmtGetManagersResponse PwdMgmtGetManagers(managementPortTypeClient c, PwdMgmtGetManagers p) { return _parent.PwdMgmtGetManagers(c, p); }
        /// <summary>
        /// ReadItem and ReadItemMtom are separate members, like ViewItem and RelayViewItem below. A
        /// subclass that changes item retrieval overrides each variant it needs.
        /// </summary>
        public virtual ReadItemResponse ReadItem(managementPortTypeClient c, ReadItem p) { return _parent.ReadItem(c, p); }
        public virtual ReadItemMtomResponse ReadItemMtom(managementPortTypeClient c, ReadItemMtom p) { return _parent.ReadItemMtom(c, p); }
        public virtual RebuildUserQuarantineResponse RebuildUserQuarantine(managementPortTypeClient c, RebuildUserQuarantine p) { return _parent.RebuildUserQuarantine(c, p); }
        /// <summary>
        /// Each Relay member is distinct from its direct counterpart, such as BlockMultipleItems or
        /// ResendMultipleItems. An override on the direct call does not cover the relay call, and
        /// the reverse also holds.
        /// </summary>
        public virtual RelayBlockMultipleItemsResponse RelayBlockMultipleItems(managementPortTypeClient c, RelayBlockMultipleItems p) { return _parent.RelayBlockMultipleItems(c, p); }
        public virtual RelayDeleteMultipleItemsResponse RelayDeleteMultipleItems(managementPortTypeClient c, RelayDeleteMultipleItems p) { return _parent.RelayDeleteMultipleItems(c, p); }
        public virtual RelayGetAttachmentListExResponse RelayGetAttachmentListEx(managementPortTypeClient c, RelayGetAttachmentListEx p) { return _parent.RelayGetAttachmentListEx(c, p); }
        public virtual RelayGetAttachmentDimeResponse RelayGetAttachmentDime(managementPortTypeClient c, RelayGetAttachmentDime p) { return _parent.RelayGetAttachmentDime(c, p); }
        public virtual RelayGetAttachmentMtomResponse RelayGetAttachmentMtom(managementPortTypeClient c, RelayGetAttachmentMtom p) { return _parent.RelayGetAttachmentMtom(c, p); }
        public virtual RelayResendMultipleItemsResponse RelayResendMultipleItems(managementPortTypeClient c, RelayResendMultipleItems p) { return _parent.RelayResendMultipleItems(c, p); }
        public virtual RelayViewItemResponse RelayViewItem(managementPortTypeClient c, RelayViewItem p) { return _parent.RelayViewItem(c, p); }
        public virtual RelayUBWGetListForUserResponse RelayUBWGetListForUser(managementPortTypeClient c, RelayUBWGetListForUser p) { return _parent.RelayUBWGetListForUser(c, p); }
        public virtual RelayUBWAddToListOfUserResponse RelayUBWAddToListOfUser(managementPortTypeClient c, RelayUBWAddToListOfUser p) { return _parent.RelayUBWAddToListOfUser(c, p); }
        public virtual RelayUBWRemoveFromListOfUserResponse RelayUBWRemoveFromListOfUser(managementPortTypeClient c, RelayUBWRemoveFromListOfUser p) { return _parent.RelayUBWRemoveFromListOfUser(c, p); }
        public virtual ReleaseToMailboxResponse ReleaseToMailbox(managementPortTypeClient c, ReleaseToMailbox p) { return _parent.ReleaseToMailbox(c, p); }
        public virtual ResendMultipleItemsResponse ResendMultipleItems(managementPortTypeClient c, ResendMultipleItems p) { return _parent.ResendMultipleItems(c, p); }
        public virtual ResendItemSyncResponse ResendItemSync(managementPortTypeClient c, ResendItemSync p) { return _parent.ResendItemSync(c, p); }
        /// <summary>
        /// Obsolete but still a live forward. Overriding ResendMultipleItems or ResendItemSync does
        /// not redirect this member, so older callers keep reaching the parent directly unless it
        /// is overridden too.
        /// </summary>
        [System.Obsolete(@"Use ResendMultipleItems instead (05/2008)")]
        public virtual ResendMultipleMailsResponse ResendMultipleMails(managementPortTypeClient c, ResendMultipleMails p) { return _parent.ResendMultipleMails(c, p); }
        public virtual ResetDebugLogLevelsResponse ResetDebugLogLevels(managementPortTypeClient c, ResetDebugLogLevels p) { return _parent.ResetDebugLogLevels(c, p); }
        [System.Obsolete(@"Use ReadItem instead (07/2017)")]
        public virtual SaveMailResponse SaveMail(managementPortTypeClient c, SaveMail p) { return _parent.SaveMail(c, p); }
        public virtual SendAdminNotificationResponse SendAdminNotification(managementPortTypeClient c, SendAdminNotification p) { return _parent.SendAdminNotification(c, p); }
        public virtual SendLocationSummariesResponse SendLocationSummaries(managementPortTypeClient c, SendLocationSummaries p) { return _parent.SendLocationSummaries(c, p); }
        public virtual SendNonDeliveryReportResponse SendNonDeliveryReport(managementPortTypeClient c, SendNonDeliveryReport p) { return _parent.SendNonDeliveryReport(c, p); }
        /// <summary>
        /// SetDebugLogLevel, GetDebugLogLevel, ResetDebugLogLevels and the log-state pair hold no
        /// local copy of levels or state. A get after a set returns whatever the parent reports,
        /// not a value remembered by this wrapper.
        /// </summary>
        public virtual SetDebugLogLevelResponse SetDebugLogLevel(managementPortTypeClient c, SetDebugLogLevel p) { return _parent.SetDebugLogLevel(c, p); }
        public virtual SetDebugLogStateResponse SetDebugLogState(managementPortTypeClient c, SetDebugLogState p) { return _parent.SetDebugLogState(c, p); }
        public virtual SetLabelsResponse SetLabels(managementPortTypeClient c, SetLabels p) { return _parent.SetLabels(c, p); }
        public virtual StartSupportCollectorResponse StartSupportCollector(managementPortTypeClient c, StartSupportCollector p) { return _parent.StartSupportCollector(c, p); }
        public virtual TeachLocationResponse TeachLocation(managementPortTypeClient c, TeachLocation p) { return _parent.TeachLocation(c, p); }
        public virtual TenantProvisionedUpdateResponse TenantProvisionedUpdate(managementPortTypeClient c, TenantProvisionedUpdate p) { return _parent.TenantProvisionedUpdate(c, p); }
        public virtual TestArchiveResponse TestArchive(managementPortTypeClient c, TestArchive p) { return _parent.TestArchive(c, p); }
        public virtual TestCurrentEnginesDataResponse TestCurrentEnginesData(managementPortTypeClient c, TestCurrentEnginesData p) { return _parent.TestCurrentEnginesData(c, p); }
        public virtual TestCurrentScannersResponse TestCurrentScanners(managementPortTypeClient c, TestCurrentScanners p) { return _parent.TestCurrentScanners(c, p); }
        /// <summary>
        /// Obsolete yet forwarding like the others. Whether the parent still does anything useful
        /// with the request is decided by the parent, not by this class.
        /// </summary>
        [System.Obsolete(@"14.0;DCC is no longer supported")]
        public virtual TestDCCResponse TestDCC(managementPortTypeClient c, TestDCC p) { return _parent.TestDCC(c, p); }
        public virtual TestTnef2MimeResponse TestTnef2Mime(managementPortTypeClient c, TestTnef2Mime p) { return _parent.TestTnef2Mime(c, p); }
        public virtual TrailerPreviewResponse TrailerPreview(managementPortTypeClient c, TrailerPreview p) { return _parent.TrailerPreview(c, p); }
        public virtual TryReloadLicenseResponse TryReloadLicense(managementPortTypeClient c, TryReloadLicense p) { return _parent.TryReloadLicense(c, p); }
        public virtual ViewItemResponse ViewItem(managementPortTypeClient c, ViewItem p) { return _parent.ViewItem(c, p); }
        [System.Obsolete(@"Use ViewItem instead (01/2009)")]
        public virtual ViewMailResponse ViewMail(managementPortTypeClient c, ViewMail p) { return _parent.ViewMail(c, p); }
        /// <summary>
        /// UpdateEngines and UpdateEnginesData are independent forwards, as are the
        /// TestCurrentEnginesData and TestCurrentScanners checks above. An override of one engine
        /// call leaves the rest on the parent.
        /// </summary>
        public virtual UpdateEnginesResponse UpdateEngines(managementPortTypeClient c, UpdateEngines p) { return _parent.UpdateEngines(c, p); }
        public virtual UpdateEnginesDataResponse UpdateEnginesData(managementPortTypeClient c, UpdateEnginesData p) { return _parent.UpdateEnginesData(c, p); }
        public virtual UBWGetUsersInDatabaseResponse UBWGetUsersInDatabase(managementPortTypeClient c, UBWGetUsersInDatabase p) { return _parent.UBWGetUsersInDatabase(c, p); }
        /// <summary>
        /// UBWGetListForUser and UBWGetListForUserEx, like their Relay versions, are separate
        /// members. A subclass that changes list lookups overrides each variant it wants to cover.
        /// </summary>
        public virtual UBWGetListForUserResponse UBWGetListForUser(managementPortTypeClient c, UBWGetListForUser p) { return _parent.UBWGetListForUser(c, p); }
        public virtual UBWGetListForUserExResponse UBWGetListForUserEx(managementPortTypeClient c, UBWGetListForUserEx p) { return _parent.UBWGetListForUserEx(c, p); }
        public virtual UBWAddToListOfUserResponse UBWAddToListOfUser(managementPortTypeClient c, UBWAddToListOfUser p) { return _parent.UBWAddToListOfUser(c, p); }
        /// <summary>
        /// Last forward in the class. Because the class is abstract but still implements the
        /// interface, any member added to IManagementWrapperInternal needs either a matching
        /// forward here or an abstract declaration, or this class no longer compiles.
        /// </summary>
        public virtual UBWRemoveFromListOfUserResponse UBWRemoveFromListOfUser(managementPortTypeClient c, UBWRemoveFromListOfUser p) { return _parent.UBWRemoveFromListOfUser(c, p); }
    }
}
