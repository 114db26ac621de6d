/*
 * Forwards each management service operation to a client object passed in per call, and returns
 * that client's response unchanged. The class implements IManagementWrapperInternal and has no
 * fields, so one instance can serve any number of clients, while opening, closing and disposing
 * each client stays with the caller. Every method has the same shape: take the client c and a
 * request object p, call the client operation of the same name with p, and hand back its result.
 * Nothing is validated, retried, caught or translated here, so any exception from the client call
 * reaches the caller as it is. Members marked Obsolete still forward like the rest; the attribute
 * only adds a compiler warning where these members are called on this class directly.
 */
using System;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MelvoRa.Mail.Msx.Remoting
{
	/// <summary>
	/// Pass Service calls from IManagementWrapper to managementPortTypeClient
	/// </summary>
	internal class ManagementWrapperImpl : IManagementWrapperInternal
	{
		#region Service methods
		/// <summary>
		/// Sets the pattern for every member. The client is an argument rather than a stored field,
		/// so the caller decides which connection each request travels on, and the result is
		/// whatever c.BlockMultipleItems returns for p.
		/// </summary>
		public BlockMultipleItemsResponse BlockMultipleItems(managementPortTypeClient c, BlockMultipleItems p)
		{
			// Nothing is checked before the forward. Any exception the call raises, including one
			// caused by a null argument, passes straight out of this method.
			return c.BlockMultipleItems(p);
		}
		/// <summary>
		/// The single-item Sync operation and the Multiple operation above are separate client
		/// calls with separate request and response types. Neither is routed through the other
		/// here, so changing one leaves the other untouched.
		/// </summary>
		public BlockItemSyncResponse BlockItemSync(managementPortTypeClient c, BlockItemSync p)
		{
			return c.BlockItemSync( p );
		}
		public CheckConfigResponse CheckConfig(managementPortTypeClient c, CheckConfig p)
		{
			return c.CheckConfig( p );
		}
		public ClassifyMultipleItemsResponse ClassifyMultipleItems(managementPortTypeClient c, ClassifyMultipleItems p)
		{
			return c.ClassifyMultipleItems( p );
		}
		/// <summary>
		/// This class keeps no lock state, so ConfigLock, ConfigLockedBy and ConfigUnlock each
		/// reach the service on their own. Matching a lock with its unlock is left to whoever calls
		/// these methods.
		/// </summary>
		public ConfigLockResponse ConfigLock(managementPortTypeClient c, ConfigLock p)
		{
			return c.ConfigLock( p );
		}
		public ConfigLockedByResponse ConfigLockedBy(managementPortTypeClient c, ConfigLockedBy p)
		{
			return c.ConfigLockedBy( p );
		}
		public ConfigUnlockResponse ConfigUnlock(managementPortTypeClient c, ConfigUnlock p)
		{
			return c.ConfigUnlock( p );
		}
		/// <summary>
		/// The obsolete schema query still calls its own client operation, not
		/// ConfigEntitiesGetBulk. Callers that ignore the warning keep getting
		/// ConfigEntitiesGetBySchemaResponse.
		/// </summary>
		[Obsolete("18.0;use ConfigEntities_GetBulk instead")]
		public ConfigEntitiesGetBySchemaResponse ConfigEntitiesGetBySchema(managementPortTypeClient c, ConfigEntitiesGetBySchema p)
		{
			return c.ConfigEntitiesGetBySchema( p );
		}
		/// <summary>
		/// Returns ConfigEntitiesGetBulkResponse, a different type from the schema query above.
		/// Moving a caller here means changing how it reads the result, not only which method it
		/// calls.
		/// </summary>
		public ConfigEntitiesGetBulkResponse ConfigEntitiesGetBulk(managementPortTypeClient c, ConfigEntitiesGetBulk p)
		{
			return c.ConfigEntitiesGetBulk(p);
		}
		public ConfigEntitiesUpdateResponse ConfigEntitiesUpdate(managementPortTypeClient c, ConfigEntitiesUpdate p)
		{
			return c.ConfigEntitiesUpdate( p );
		}
		public CopyLocationItemsResponse CopyLocationItems(managementPortTypeClient c, CopyLocationItems p)
		{
			return c.CopyLocationItems( p );
		}
		/// <summary>
		/// Nothing is cached here. Each read of the debug log level or state returns what the
		/// client reports at that moment, including after SetDebugLogLevel, SetDebugLogState or
		/// ResetDebugLogLevels.
		/// </summary>
		public GetDebugLogLevelResponse GetDebugLogLevel(managementPortTypeClient c, GetDebugLogLevel p)
		{
			return c.GetDebugLogLevel( p );
		}
		public GetDebugLogStateResponse GetDebugLogState(managementPortTypeClient c, GetDebugLogState p)
		{
			return c.GetDebugLogState( p );
		}
		public DeleteMultipleItemsResponse DeleteMultipleItems(managementPortTypeClient c, DeleteMultipleItems p)
		{
			return c.DeleteMultipleItems( p );
		}
		public DeleteItemSyncResponse DeleteItemSync(managementPortTypeClient c, DeleteItemSync p)
		{
			return c.DeleteItemSync( p );
		}
		/// <summary>
		/// Kept as its own forward with its own request and response types. A caller moving to
		/// DeleteMultipleItems must build a DeleteMultipleItems request, because the two types are
		/// not interchangeable in these signatures.
		/// </summary>
		[Obsolete("Use DeleteMultipleItems instead (01/2009)")]
		public DeleteMultipleMailsResponse DeleteMultipleMails(managementPortTypeClient c, DeleteMultipleMails p)
		{
			return c.DeleteMultipleMails( p );
		}
		/// <summary>
		/// EnableGrabber, DisableGrabber and IsGrabberEnabled share no state in this class.
		/// IsGrabberEnabled reports the client's answer, not a record of earlier calls made through
		/// here.
		/// </summary>
		public DisableGrabberResponse DisableGrabber(managementPortTypeClient c, DisableGrabber p)
		{
			return c.DisableGrabber( p );
		}
		public EnableGrabberResponse EnableGrabber(managementPortTypeClient c, EnableGrabber p)
		{
			return c.EnableGrabber( p );
		}
		/// <summary>
		/// Both superseded rescans still call their own client operations. None of the three rescan
		/// methods falls back on another, so each version's request type is still needed by its
		/// callers.
		/// </summary>
		[Obsolete("superseded by Ews_ForceRescan3")]
		public EwsForceRescanResponse EwsForceRescan(managementPortTypeClient c, EwsForceRescan p)
		{
			return c.EwsForceRescan( p );
		}
		[Obsolete("superseded by Ews_ForceRescan3")]
		public EwsForceRescan2Response EwsForceRescan2(managementPortTypeClient c, EwsForceRescan2 p)
		{
			return c.EwsForceRescan2(p);
		}
		/// <summary>
		/// The current rescan. Like the older two, it passes p through unchanged, so every rescan
		/// option must already be set on the EwsForceRescan3 object.
		/// </summary>
		public EwsForceRescan3Response EwsForceRescan3(managementPortTypeClient c, EwsForceRescan3 p)
		{
			return c.EwsForceRescan3( p );
		}
		public EwsGetMailboxesResponse EwsGetMailboxes(managementPortTypeClient c, EwsGetMailboxes p)
		{
			return c.EwsGetMailboxes( p );
		}
		public EwsScanSupportedResponse EwsScanSupported(managementPortTypeClient c, EwsScanSupported p)
		{
			return c.EwsScanSupported( p );
		}
		public ForwardUserRequestResponse ForwardUserRequest(managementPortTypeClient c, ForwardUserRequest p)
		{
			return c.ForwardUserRequest( p );
		}
		[Obsolete( "Use GetAttachmentListEx instead (Bug#8093; 01/2012);\r\nBeware of different response format!\r\nIs still in use in VB frontend!" )]
		public GetAttachmentListResponse GetAttachmentList(managementPortTypeClient c, GetAttachmentList p)
		{
			return c.GetAttachmentList( p );
		}
		public GetAttachmentListExResponse GetAttachmentListEx(managementPortTypeClient c, GetAttachmentListEx p)
		{
			return c.GetAttachmentListEx( p );
		}
		/// <summary>
		/// The Dime and Mtom attachment fetches are distinct client operations with distinct
		/// response types. This class makes no choice between them, so the caller decides which one
		/// to use.
		/// </summary>
		public GetAttachmentDimeResponse GetAttachmentDime(managementPortTypeClient c, GetAttachmentDime p)
		{
			return c.GetAttachmentDime( p );
		}
		public GetAttachmentMtomResponse GetAttachmentMtom(managementPortTypeClient c, GetAttachmentMtom p)
		{
			return c.GetAttachmentMtom( p );
		}
		public GetConfigStatusResponse GetConfigStatus(managementPortTypeClient c, GetConfigStatus p)
		{
			return c.GetConfigStatus( p );
		}
		/// <summary>
		/// No copy of the configuration is held between GetConfiguration and PutConfiguration.
		/// Whatever the PutConfiguration request carries is exactly what the client sends.
		/// </summary>
		public GetConfigurationResponse GetConfiguration(managementPortTypeClient c, GetConfiguration p)
		{
			return c.GetConfiguration( p );
		}
		/// <summary>
		/// The status call and its Data variant are independent forwards. Neither fills in or
		/// combines the other's response.
		/// </summary>
		public GetLastEwsScanStatusResponse GetLastEwsScanStatus(managementPortTypeClient c, GetLastEwsScanStatus p)
		{
			return c.GetLastEwsScanStatus( p );
		}
		public GetLastEwsScanStatusDataResponse GetLastEwsScanStatusData(managementPortTypeClient c, GetLastEwsScanStatusData p)
		{
			return c.GetLastEwsScanStatusData( p );
		}
		/// <summary>
		/// The license reads, IsFeatureLicensed and TryReloadLicense all go to the client on every
		/// call. No license result is remembered, so repeated checks cost one service call each.
		/// </summary>
		public GetLicenseResponse GetLicense(managementPortTypeClient c, GetLicense p)
		{
			return c.GetLicense( p );
		}
		public GetLicenseStatusResponse GetLicenseStatus(managementPortTypeClient c, GetLicenseStatus p)
		{
			return c.GetLicenseStatus( p );
		}
		public GetLocationContentResponse GetLocationContent(managementPortTypeClient c, GetLocationContent p)
		{
			return c.GetLocationContent( p );
		}
		/// <summary>
		/// The Ex variant has its own request and response types. Callers of GetLocationContent do
		/// not benefit from it unless they switch explicitly.
		/// </summary>
		public GetLocationContentExResponse GetLocationContentEx(managementPortTypeClient c, GetLocationContentEx p)
		{
			return c.GetLocationContentEx( p );
		}
		public GetLocationListResponse GetLocationList(managementPortTypeClient c, GetLocationList p)
		{
			return c.GetLocationList( p );
		}
		public GetLocationListForUserResponse GetLocationListForUser(managementPortTypeClient c, GetLocationListForUser p)
		{
			return c.GetLocationListForUser( p );
		}
		public GetLocationSumDataResponse GetLocationSumData(managementPortTypeClient c, GetLocationSumData p)
		{
			return c.GetLocationSumData( p );
		}
		/// <summary>
		/// Still forwarded as its own operation. Switching to GetQuarItemsDataCommit means building
		/// a different request type.
		/// </summary>
		[Obsolete( "2022-04 still active in code;can be replaced by GetQuarItemsDataCommit" )]
		public GetLocationSumDataCommitResponse GetLocationSumDataCommit(managementPortTypeClient c, GetLocationSumDataCommit p)
		{
			return c.GetLocationSumDataCommit( p );
		}
		/// <summary>
		/// The latest, biggest and slowest lists come from three separate client operations.
		/// Nothing here merges or sorts them.
		/// </summary>
		public GetProcessedLatestResponse GetProcessedLatest(managementPortTypeClient c, GetProcessedLatest p)
		{
			return c.GetProcessedLatest( p );
		}
		public GetProcessedBiggestResponse GetProcessedBiggest(managementPortTypeClient c, GetProcessedBiggest p)
		{
			return c.GetProcessedBiggest( p );
		}
		public GetProcessedSlowestResponse GetProcessedSlowest(managementPortTypeClient c, GetProcessedSlowest p)
		{
			return c.GetProcessedSlowest( p );
		}
		/// <summary>
		/// Still forwarded despite the attribute. Calls made through the interface reach the
		/// service as before.
		/// </summary>
		[Obsolete( "unused;GetProcessed* methods already collect details" )]
		public GetProcessedDetailsResponse GetProcessedDetails(managementPortTypeClient c, GetProcessedDetails p)
		{
			return c.GetProcessedDetails( p );
		}
		/// <summary>
		/// HoldProcessedEmails and IsProcessedEmailsOnHold share nothing here. The hold state
		/// exists only as the client reports it.
		/// </summary>
		public HoldProcessedEmailsResponse HoldProcessedEmails(managementPortTypeClient c, HoldProcessedEmails p)
		{
			return c.HoldProcessedEmails( p );
		}
		public IsProcessedEmailsOnHoldResponse IsProcessedEmailsOnHold(managementPortTypeClient c, IsProcessedEmailsOnHold p)
		{
			return c.IsProcessedEmailsOnHold( p );
		}
		public GetRecentDebugOutputResponse GetRecentDebugOutput(managementPortTypeClient c, GetRecentDebugOutput p)
		{
			return c.GetRecentDebugOutput( p );
		}
		public GetReportContentResponse GetReportContent(managementPortTypeClient c, GetReportContent p)
		{
			return c.GetReportContent( p );
		}
		public GetServerStatusResponse GetServerStatus(managementPortTypeClient c, GetServerStatus p)
		{
			return c.GetServerStatus( p );
		}
		public GetServerStatusDataResponse GetServerStatusData(managementPortTypeClient c, GetServerStatusData p)
		{
			return c.GetServerStatusData( p );
		}
		public GetServerTimezoneResponse GetServerTimezone(managementPortTypeClient c, GetServerTimezone p)
		{
			return c.GetServerTimezone( p );
		}
		/// <summary>
		/// The two obsolete quarantine calls still forward to their own operations. Their
		/// replacements use location-based request types, so a caller moving over must build new
		/// requests.
		/// </summary>
		[Obsolete( "Use GetLocationContentEx instead (01/2014)" )]
		public GetQuarantineContentResponse GetQuarantineContent(managementPortTypeClient c, GetQuarantineContent p)
		{
			return c.GetQuarantineContent( p );
		}
		[Obsolete( "Use GetLocationList instead (01/2014)" )]
		public GetQuarantineListResponse GetQuarantineList(managementPortTypeClient c, GetQuarantineList p)
		{
			return c.GetQuarantineList( p );
		}
		/// <summary>
		/// The collector pattern in the attribute needs two calls, GetQuarItemsData and then
		/// GetQuarItemsDataCommit. This obsolete single call does not perform either of them.
		/// </summary>
		[Obsolete( "Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)" )]
		public GetUserQuarantineDataResponse GetUserQuarantineData(managementPortTypeClient c, GetUserQuarantineData p)
		{
			return c.GetUserQuarantineData( p );
		}
		/// <summary>
		/// No state links this call to GetQuarItemsDataCommit. Carrying whatever the commit request
		/// needs from this response into the commit is up to the caller.
		/// </summary>
		public GetQuarItemsDataResponse GetQuarItemsData(managementPortTypeClient c, GetQuarItemsData p)
		{
			return c.GetQuarItemsData( p );
		}
		public GetQuarItemsDataCommitResponse GetQuarItemsDataCommit(managementPortTypeClient c, GetQuarItemsDataCommit p)
		{
			return c.GetQuarItemsDataCommit( p );
		}
		public GetVersionResponse GetVersion(managementPortTypeClient c, GetVersion p)
		{
			return c.GetVersion( p );
		}
		public IncrementAvapiScannerVersionResponse IncrementAvapiScannerVersion(managementPortTypeClient c, IncrementAvapiScannerVersion p)
		{
			return c.IncrementAvapiScannerVersion( p );
		}
		public IsFeatureLicensedResponse IsFeatureLicensed(managementPortTypeClient c, IsFeatureLicensed p)
		{
			return c.IsFeatureLicensed( p );
		}
		public IsGrabberEnabledResponse IsGrabberEnabled(managementPortTypeClient c, IsGrabberEnabled p)
		{
			return c.IsGrabberEnabled( p );
		}
		public NewConfigAvailableResponse NewConfigAvailable(managementPortTypeClient c, NewConfigAvailable p)
		{
			return c.NewConfigAvailable( p );
		}
		/// <summary>
		/// Forwards the purge without any confirmation step or precondition check. Whatever p names
		/// is passed to the client as given.
		/// </summary>
		public PurgeLocationResponse PurgeLocation(managementPortTypeClient c, PurgeLocation p)
		{
			return c.PurgeLocation( p );
		}
		public PutConfigurationResponse PutConfiguration(managementPortTypeClient c, PutConfiguration p)
		{
			return c.PutConfiguration( p );
		}
		/// <summary>
		/// PutLicense, PutLicense2 and PutLicenseThrows are three separate operations. This class
		/// does not redirect the obsolete one, so its old response type stays in use for existing
		/// callers.
		/// </summary>
		[Obsolete( "unknown;use PutLicense2 or PutLicenseThrows" )]
		public PutLicenseResponse PutLicense(managementPortTypeClient c, PutLicense p)
		{
			return c.PutLicense( p );
		}
		public PutLicense2Response PutLicense2(managementPortTypeClient c, PutLicense2 p)
		{
			return c.PutLicense2( p );
		}
		public PutLicenseThrowsResponse PutLicenseThrows(managementPortTypeClient c, PutLicenseThrows p)
		{
			return c.PutLicenseThrows( p );
		}
		public PutLDIFResponse PutLDIF(managementPortTypeClient c, PutLDIF p)
		{
			return c.PutLDIF( p );
		}
		/// <summary>
		/// Each obsolete password-management Add operation still reaches its own client operation.
		/// The Create and Update replacements are separate methods and are never called from here.
		/// </summary>
		[Obsolete("18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019")]
		public PwdMgmtAddEntryByDomResponse PwdMgmtAddEntryByDom(managementPortTypeClient c, PwdMgmtAddEntryByDom p)
		{
			return c.PwdMgmtAddEntryByDom( p );
		}
		/// <summary>
		/// The Create and Update operations for the same entry kind are separate forwards. Choosing
		/// between creating and updating is left to the caller, since this class does no lookup
		/// first.
		/// </summary>
		public PwdMgmtCreateEntryByDomResponse PwdMgmtCreateEntryByDom(managementPortTypeClient c, PwdMgmtCreateEntryByDom p)
		{
			return c.PwdMgmtCreateEntryByDom( p );
		}
		public PwdMgmtUpdateEntryByDomResponse PwdMgmtUpdateEntryByDom(managementPortTypeClient c, PwdMgmtUpdateEntryByDom p)
		{
			return c.PwdMgmtUpdateEntryByDom( p );
		}
		[Obsolete("17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)")]
		public PwdMgmtAddEntryByRecResponse PwdMgmtAddEntryByRec(managementPortTypeClient c, PwdMgmtAddEntryByRec p)
		{
			return c.PwdMgmtAddEntryByRec( p );
		}
		[Obsolete("18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)")]
		public PwdMgmtAddEntryByRecSMSResponse PwdMgmtAddEntryByRecSMS(managementPortTypeClient c, PwdMgmtAddEntryByRecSMS p)
		{
			return c.PwdMgmtAddEntryByRecSMS( p );
		}
		public PwdMgmtCreateEntryByRecSMSResponse PwdMgmtCreateEntryByRecSMS(managementPortTypeClient c, PwdMgmtCreateEntryByRecSMS p)
		{
			return c.PwdMgmtCreateEntryByRecSMS( p );
		}
		public PwdMgmtUpdateEntryByRecSMSResponse PwdMgmtUpdateEntryByRecSMS(managementPortTypeClient c, PwdMgmtUpdateEntryByRecSMS p)
		{
			return c.PwdMgmtUpdateEntryByRecSMS( p );
		}
		[Obsolete("17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)")]
		public PwdMgmtAddEntryBySndAndRecResponse PwdMgmtAddEntryBySndAndRec(managementPortTypeClient c, PwdMgmtAddEntryBySndAndRec p)
		{
			return c.PwdMgmtAddEntryBySndAndRec( p );
		}
		[Obsolete("18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)")]
		public PwdMgmtAddEntryBySndRecSMSResponse PwdMgmtAddEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtAddEntryBySndRecSMS p)
		{
			return c.PwdMgmtAddEntryBySndRecSMS( p );
		}
		public PwdMgmtCreateEntryBySndRecSMSResponse PwdMgmtCreateEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtCreateEntryBySndRecSMS p)
		{
			return c.PwdMgmtCreateEntryBySndRecSMS( p );
		}
		public PwdMgmtUpdateEntryBySndRecSMSResponse PwdMgmtUpdateEntryBySndRecSMS(managementPortTypeClient c, PwdMgmtUpdateEntryBySndRecSMS p)
		{
			return c.PwdMgmtUpdateEntryBySndRecSMS( p );
		}
		/// <summary>
		/// The two delete calls take different request types, one general and one by ids. Neither
		/// is expressed through the other here.
		/// </summary>
		public PwdMgmtDeleteEntriesResponse PwdMgmtDeleteEntries(managementPortTypeClient c, PwdMgmtDeleteEntries p)
		{
			return c.PwdMgmtDeleteEntries( p );
		}
		public PwdMgmtDeleteEntriesByIdsResponse PwdMgmtDeleteEntriesByIds(managementPortTypeClient c, PwdMgmtDeleteEntriesByIds p)
		{
			return c.PwdMgmtDeleteEntriesByIds( p );
		}
		public PwdMgmtGetEntriesResponse PwdMgmtGetEntries(managementPortTypeClient c, PwdMgmtGetEntries p)
		{
			return c.PwdMgmtGetEntries( p );
		}
		public PwdMgmtGetEntriesByMgrResponse PwdMgmtGetEntriesByMgr(managementPortTypeClient c, PwdMgmtGetEntriesByMgr p)
		{
			return c.PwdMgmtGetEntriesByMgr( p );
		}
		/// <summary>
		/// The response is handed back as received. No field of it is read, logged or altered in
		/// this class.
		/// </summary>
		public PwdMgmtGetPasswordByIdentifierResponse PwdMgmtGetPasswordByIdentifier(managementPortTypeClient c, PwdMgmtGetPasswordByIdentifier p)
		{
			return c.PwdMgmtGetPasswordByIdentifier( p );
		}
		public PwdMgmtSendPasswordByIdentifierResponse PwdMgmtSendPasswordByIdentifier(managementPortTypeClient c, PwdMgmtSendPasswordByIdentifier p)
		{
			return c.PwdMgmtSendPasswordByIdentifier( p );
		}
		public PwdMgmtGetManagersResponse PwdMgmtGetManagers(managementPortTypeClient c, PwdMgmtGetManagers p)
		{
			return c.PwdMgmtGetManagers( p );
		}
		/// <summary>
		/// ReadItem and ReadItemMtom are distinct client operations with distinct response types.
		/// Which one a caller uses is decided at the call site.
		/// </summary>
		public ReadItemResponse ReadItem(managementPortTypeClient c, ReadItem p)
		{
			return c.ReadItem( p );
		}
		public ReadItemMtomResponse ReadItemMtom(managementPortTypeClient c, ReadItemMtom p)
		{
			return c.ReadItemMtom( p );
		}
		public RebuildUserQuarantineResponse RebuildUserQuarantine(managementPortTypeClient c, RebuildUserQuarantine p)
		{
			return c.RebuildUserQuarantine( p );
		}
		/// <summary>
		/// The Relay methods are separate client operations that share their names with the
		/// non-Relay forwards. They do not call those forwards, so a change to one set does not
		/// reach the other.
		/// </summary>
		public RelayBlockMultipleItemsResponse RelayBlockMultipleItems(managementPortTypeClient c, RelayBlockMultipleItems p)
		{
			return c.RelayBlockMultipleItems( p );
		}
		public RelayDeleteMultipleItemsResponse RelayDeleteMultipleItems(managementPortTypeClient c, RelayDeleteMultipleItems p)
		{
			return c.RelayDeleteMultipleItems( p );
		}
		public RelayGetAttachmentListExResponse RelayGetAttachmentListEx(managementPortTypeClient c, RelayGetAttachmentListEx p)
		{
			return c.RelayGetAttachmentListEx( p );
		}
		public RelayGetAttachmentDimeResponse RelayGetAttachmentDime(managementPortTypeClient c, RelayGetAttachmentDime p)
		{
			return c.RelayGetAttachmentDime( p );
		}
		public RelayGetAttachmentMtomResponse RelayGetAttachmentMtom(managementPortTypeClient c, RelayGetAttachmentMtom p)
		{
			return c.RelayGetAttachmentMtom( p );
		}
		public RelayResendMultipleItemsResponse RelayResendMultipleItems(managementPortTypeClient c, RelayResendMultipleItems p)
		{
			return c.RelayResendMultipleItems( p );
		}
		public RelayViewItemResponse RelayViewItem(managementPortTypeClient c, RelayViewItem p)
		{
			return c.RelayViewItem( p );
		}
		public RelayUBWGetListForUserResponse RelayUBWGetListForUser(managementPortTypeClient c, RelayUBWGetListForUser p)
		{
			return c.RelayUBWGetListForUser( p );
		}
		public RelayUBWAddToListOfUserResponse RelayUBWAddToListOfUser(managementPortTypeClient c, RelayUBWAddToListOfUser p)
		{
			return c.RelayUBWAddToListOfUser( p );
		}
		public RelayUBWRemoveFromListOfUserResponse RelayUBWRemoveFromListOfUser(managementPortTypeClient c, RelayUBWRemoveFromListOfUser p)
		{
			return c.RelayUBWRemoveFromListOfUser( p );
		}
		/// <summary>
		/// Forwards the release request exactly as built by the caller. No check of item or mailbox
		/// happens in this class.
		/// </summary>
		public ReleaseToMailboxResponse ReleaseToMailbox(managementPortTypeClient c, ReleaseToMailbox p)
		{
			return c.ReleaseToMailbox( p );
		}
		public ResendMultipleItemsResponse ResendMultipleItems(managementPortTypeClient c, ResendMultipleItems p)
		{
			return c.ResendMultipleItems( p );
		}
		public ResendItemSyncResponse ResendItemSync(managementPortTypeClient c, ResendItemSync p)
		{
			return c.ResendItemSync( p );
		}
		/// <summary>
		/// Still its own forward with its own request and response types. Moving to
		/// ResendMultipleItems means building a ResendMultipleItems request.
		/// </summary>
		[Obsolete("Use ResendMultipleItems instead (05/2008)")]
		public ResendMultipleMailsResponse ResendMultipleMails(managementPortTypeClient c, ResendMultipleMails p)
		{
			return c.ResendMultipleMails( p );
		}
		public ResetDebugLogLevelsResponse ResetDebugLogLevels(managementPortTypeClient c, ResetDebugLogLevels p)
		{
			return c.ResetDebugLogLevels( p );
		}
		/// <summary>
		/// The obsolete save call still forwards to its own operation. It is not redirected to
		/// ReadItem, so its response type stays SaveMailResponse.
		/// </summary>
		[Obsolete( "Use ReadItem instead (07/2017)" )]
		public SaveMailResponse SaveMail(managementPortTypeClient c, SaveMail p)
		{
			return c.SaveMail( p );
		}
		/// <summary>
		/// The send operations pass p through unchanged. Recipients and content must already be set
		/// on the request object before the call.
		/// </summary>
		public SendAdminNotificationResponse SendAdminNotification(managementPortTypeClient c, SendAdminNotification p)
		{
			return c.SendAdminNotification( p );
		}
		public SendLocationSummariesResponse SendLocationSummaries(managementPortTypeClient c, SendLocationSummaries p)
		{
			return c.SendLocationSummaries( p );
		}
		public SendNonDeliveryReportResponse SendNonDeliveryReport(managementPortTypeClient c, SendNonDeliveryReport p)
		{
			return c.SendNonDeliveryReport( p );
		}
		public SetDebugLogLevelResponse SetDebugLogLevel(managementPortTypeClient c, SetDebugLogLevel p)
		{
			return c.SetDebugLogLevel( p );
		}
		public SetDebugLogStateResponse SetDebugLogState(managementPortTypeClient c, SetDebugLogState p)
		{
			return c.SetDebugLogState( p );
		}
		public SetLabelsResponse SetLabels(managementPortTypeClient c, SetLabels p)
		{
			return c.SetLabels( p );
		}
		/// <summary>
		/// Starts the operation through the client and returns whatever response comes back. This
		/// class does not wait for or track anything it may start.
		/// </summary>
		public StartSupportCollectorResponse StartSupportCollector(managementPortTypeClient c, StartSupportCollector p)
		{
			return c.StartSupportCollector( p );
		}
		public TeachLocationResponse TeachLocation(managementPortTypeClient c, TeachLocation p)
		{
			return c.TeachLocation( p );
		}
		public TenantProvisionedUpdateResponse TenantProvisionedUpdate(managementPortTypeClient c, TenantProvisionedUpdate p)
		{
			return c.TenantProvisionedUpdate( p );
		}
		/// <summary>
		/// Each Test method is a plain forward of its own request. No test data is prepared or
		/// checked here.
		/// </summary>
		public TestArchiveResponse TestArchive(managementPortTypeClient c, TestArchive p)
		{
			return c.TestArchive( p );
		}
		public TestCurrentEnginesDataResponse TestCurrentEnginesData(managementPortTypeClient c, TestCurrentEnginesData p)
		{
			return c.TestCurrentEnginesData( p );
		}
		public TestCurrentScannersResponse TestCurrentScanners(managementPortTypeClient c, TestCurrentScanners p)
		{
			return c.TestCurrentScanners( p );
		}
		/// <summary>
		/// Still forwarded, so a call still reaches the service even though the attribute marks it
		/// as unsupported.
		/// </summary>
		[Obsolete("14.0;DCC is no longer supported")]
		public TestDCCResponse TestDCC(managementPortTypeClient c, TestDCC p)
		{
			return c.TestDCC( p );
		}
		public TestTnef2MimeResponse TestTnef2Mime(managementPortTypeClient c, TestTnef2Mime p)
		{
			return c.TestTnef2Mime( p );
		}
		/// <summary>
		/// The preview request goes through unchanged, and the client's response is returned with
		/// no formatting applied.
		/// </summary>
		public TrailerPreviewResponse TrailerPreview(managementPortTypeClient c, TrailerPreview p)
		{
			return c.TrailerPreview( p );
		}
		public TryReloadLicenseResponse TryReloadLicense(managementPortTypeClient c, TryReloadLicense p)
		{
			return c.TryReloadLicense( p );
		}
		public ViewItemResponse ViewItem(managementPortTypeClient c, ViewItem p)
		{
			return c.ViewItem( p );
		}
		/// <summary>
		/// The obsolete view call forwards to its own operation. It is not redirected to ViewItem,
		/// so its response type stays ViewMailResponse.
		/// </summary>
		[Obsolete("Use ViewItem instead (01/2009)")]
		public ViewMailResponse ViewMail(managementPortTypeClient c, ViewMail p)
		{
			return c.ViewMail( p );
		}	
		/// <summary>
		/// UpdateEngines and UpdateEnginesData are independent forwards with their own request and
		/// response types. Neither triggers the other.
		/// </summary>
		public UpdateEnginesResponse UpdateEngines(managementPortTypeClient c, UpdateEngines p)
		{
			return c.UpdateEngines( p );
		}
		public UpdateEnginesDataResponse UpdateEnginesData(managementPortTypeClient c, UpdateEnginesData p)
		{
			return c.UpdateEnginesData( p );
		}
		/// <summary>
		/// The UBW list calls go straight to the client. Additions and removals are not recorded
		/// here, so the next UBWGetListForUser or UBWGetListForUserEx shows only what the client
		/// returns.
		/// </summary>
		public UBWGetUsersInDatabaseResponse UBWGetUsersInDatabase(managementPortTypeClient c, UBWGetUsersInDatabase p)
		{
			return c.UBWGetUsersInDatabase( p );
		}
		public UBWGetListForUserResponse UBWGetListForUser(managementPortTypeClient c, UBWGetListForUser p)
		{
			return c.UBWGetListForUser( p );
		}
		/// <summary>
		/// The Ex list call returns its own response type. Callers of UBWGetListForUser see no
		/// change unless they switch to it.
		/// </summary>
		public UBWGetListForUserExResponse UBWGetListForUserEx(managementPortTypeClient c, UBWGetListForUserEx p)
		{
			return c.UBWGetListForUserEx( p );
		}
		public UBWAddToListOfUserResponse UBWAddToListOfUser(managementPortTypeClient c, UBWAddToListOfUser p)
		{
			return c.UBWAddToListOfUser( p );
		}
		/// <summary>
		/// The last forward in the region. Like the others, it adds no ordering or state, so
		/// removal and addition calls may reach the client in any order the caller issues them.
		/// </summary>
		public UBWRemoveFromListOfUserResponse UBWRemoveFromListOfUser(managementPortTypeClient c, UBWRemoveFromListOfUser p)
		{
			return c.UBWRemoveFromListOfUser( p );
		}
		#endregion
	}
}
