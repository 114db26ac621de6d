// The service contract of the mail server's management port (managementPortType) with its request and
// response messages, as the client in managementPortTypeClient.cs and the wrappers call it.
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace MelvoRa.Mail.Msx.Remoting.Internal
{
/// <summary>
/// Each operation is request-reply with the default SOAP action built from the contract namespace,
/// the contract name and the operation name. ConfigurationName is the key an endpoint entry in
/// configuration uses to bind to this contract, and XmlSerializerFormat with SupportFaults sends
/// both messages and faults through XmlSerializer, so the public fields and Xml attributes below
/// define the wire shape.
/// </summary>
[ServiceContract(Namespace = "urn:group-technologies-management", ConfigurationName = "MelvoRa.Mail.Msx.Remoting.Internal.managementPortType")]
[XmlSerializerFormat(SupportFaults = true)]
public interface managementPortType
{
    /// <summary>
    /// Each operation takes the message named after it with Request and returns the one named after
    /// it with Response1; the request carries a body object with the operation's arguments and the
    /// reply a Response body whose single result element comes from one of the result classes
    /// below.
    /// </summary>
    [OperationContract] BlockMultipleItemsResponse1 BlockMultipleItems(BlockMultipleItemsRequest request);
    [OperationContract] BlockItemSyncResponse1 BlockItemSync(BlockItemSyncRequest request);
    /// <summary>
    /// CheckConfig has no arguments and returns its answer as a plain string in STR-RESULT.
    /// </summary>
    [OperationContract] CheckConfigResponse1 CheckConfig(CheckConfigRequest request);
    [OperationContract] ClassifyMultipleItemsResponse1 ClassifyMultipleItems(ClassifyMultipleItemsRequest request);
    /// <summary>
    /// ConfigLock and ConfigUnlock answer with a nullable bool and ConfigLockedBy with a string;
    /// nothing in this contract links the three calls, so pairing a lock with its unlock rests with
    /// the caller.
    /// </summary>
    [OperationContract] ConfigLockResponse1 ConfigLock(ConfigLockRequest request);
    [OperationContract] ConfigLockedByResponse1 ConfigLockedBy(ConfigLockedByRequest request);
    [OperationContract] ConfigUnlockResponse1 ConfigUnlock(ConfigUnlockRequest request);
    /// <summary>
    /// All three ConfigEntities operations return their data as a single DB-RESULT string, for the
    /// reads and for the update alike.
    /// </summary>
    [OperationContract] ConfigEntitiesGetBySchemaResponse1 ConfigEntitiesGetBySchema(ConfigEntitiesGetBySchemaRequest request);
    [OperationContract] ConfigEntitiesGetBulkResponse1 ConfigEntitiesGetBulk(ConfigEntitiesGetBulkRequest request);
    [OperationContract] ConfigEntitiesUpdateResponse1 ConfigEntitiesUpdate(ConfigEntitiesUpdateRequest request);
    /// <summary>
    /// CopyLocationItems replies with one nullable bool and no per-item outcome.
    /// </summary>
    [OperationContract] CopyLocationItemsResponse1 CopyLocationItems(CopyLocationItemsRequest request);
    /// <summary>
    /// The debug log getters answer with a long level and a bool state; their setters further down,
    /// SetDebugLogLevel and SetDebugLogState, both answer with a bool.
    /// </summary>
    [OperationContract] GetDebugLogLevelResponse1 GetDebugLogLevel(GetDebugLogLevelRequest request);
    [OperationContract] GetDebugLogStateResponse1 GetDebugLogState(GetDebugLogStateRequest request);
    /// <summary>
    /// The delete operations reply with one bool each, whether they take several keys in one
    /// string, a single key, or mail keys with W-suffixed configuration and location keys.
    /// </summary>
    [OperationContract] DeleteMultipleItemsResponse1 DeleteMultipleItems(DeleteMultipleItemsRequest request);
    [OperationContract] DeleteItemSyncResponse1 DeleteItemSync(DeleteItemSyncRequest request);
    [OperationContract] DeleteMultipleMailsResponse1 DeleteMultipleMails(DeleteMultipleMailsRequest request);
    /// <summary>
    /// DisableGrabber, EnableGrabber and IsGrabberEnabled take no arguments and reply with a bool.
    /// </summary>
    [OperationContract] DisableGrabberResponse1 DisableGrabber(DisableGrabberRequest request);
    [OperationContract] EnableGrabberResponse1 EnableGrabber(EnableGrabberRequest request);
    /// <summary>
    /// The three EwsForceRescan operations share their first seven arguments and add fields in each
    /// later form; all reply with a bool, so a caller picks the form whose arguments it needs to
    /// send.
    /// </summary>
    [OperationContract] EwsForceRescanResponse1 EwsForceRescan(EwsForceRescanRequest request);
    [OperationContract] EwsForceRescan2Response1 EwsForceRescan2(EwsForceRescan2Request request);
    [OperationContract] EwsForceRescan3Response1 EwsForceRescan3(EwsForceRescan3Request request);
    /// <summary>
    /// EwsGetMailboxes returns a DB-RESULT string while EwsScanSupported returns a bool; neither
    /// takes arguments.
    /// </summary>
    [OperationContract] EwsGetMailboxesResponse1 EwsGetMailboxes(EwsGetMailboxesRequest request);
    [OperationContract] EwsScanSupportedResponse1 EwsScanSupported(EwsScanSupportedRequest request);
    /// <summary>
    /// ForwardUserRequest returns a string; its request carries a numeric Version beside four
    /// strings.
    /// </summary>
    [OperationContract] ForwardUserRequestResponse1 ForwardUserRequest(ForwardUserRequestRequest request);
    /// <summary>
    /// The attachment operations split by reply type: the two list forms return strings, the Dime
    /// form raw bytes in XSD-RESULT and the Mtom form bytes wrapped in XOP-RESULT.
    /// </summary>
    [OperationContract] GetAttachmentListResponse1 GetAttachmentList(GetAttachmentListRequest request);
    [OperationContract] GetAttachmentListExResponse1 GetAttachmentListEx(GetAttachmentListExRequest request);
    [OperationContract] GetAttachmentDimeResponse1 GetAttachmentDime(GetAttachmentDimeRequest request);
    [OperationContract] GetAttachmentMtomResponse1 GetAttachmentMtom(GetAttachmentMtomRequest request);
    /// <summary>
    /// GetConfigStatus, GetConfiguration and the two license getters take no arguments and all
    /// return DB-RESULT strings.
    /// </summary>
    [OperationContract] GetConfigStatusResponse1 GetConfigStatus(GetConfigStatusRequest request);
    [OperationContract] GetConfigurationResponse1 GetConfiguration(GetConfigurationRequest request);
    /// <summary>
    /// GetLastEwsScanStatus returns a plain string and its Data form a DB-RESULT string.
    /// </summary>
    [OperationContract] GetLastEwsScanStatusResponse1 GetLastEwsScanStatus(GetLastEwsScanStatusRequest request);
    [OperationContract] GetLastEwsScanStatusDataResponse1 GetLastEwsScanStatusData(GetLastEwsScanStatusDataRequest request);
    [OperationContract] GetLicenseResponse1 GetLicense(GetLicenseRequest request);
    [OperationContract] GetLicenseStatusResponse1 GetLicenseStatus(GetLicenseStatusRequest request);
    /// <summary>
    /// The location reads return DB-RESULT strings, except GetLocationSumDataCommit, which returns
    /// a plain string.
    /// </summary>
    [OperationContract] GetLocationContentResponse1 GetLocationContent(GetLocationContentRequest request);
    [OperationContract] GetLocationContentExResponse1 GetLocationContentEx(GetLocationContentExRequest request);
    [OperationContract] GetLocationListResponse1 GetLocationList(GetLocationListRequest request);
    [OperationContract] GetLocationListForUserResponse1 GetLocationListForUser(GetLocationListForUserRequest request);
    [OperationContract] GetLocationSumDataResponse1 GetLocationSumData(GetLocationSumDataRequest request);
    [OperationContract] GetLocationSumDataCommitResponse1 GetLocationSumDataCommit(GetLocationSumDataCommitRequest request);
    /// <summary>
    /// The four GetProcessed reads return DB-RESULT strings; only GetProcessedDetails takes an
    /// argument, a referenceId.
    /// </summary>
    [OperationContract] GetProcessedLatestResponse1 GetProcessedLatest(GetProcessedLatestRequest request);
    [OperationContract] GetProcessedBiggestResponse1 GetProcessedBiggest(GetProcessedBiggestRequest request);
    [OperationContract] GetProcessedSlowestResponse1 GetProcessedSlowest(GetProcessedSlowestRequest request);
    [OperationContract] GetProcessedDetailsResponse1 GetProcessedDetails(GetProcessedDetailsRequest request);
    /// <summary>
    /// HoldProcessedEmails sends one bool and IsProcessedEmailsOnHold reads one back; both replies
    /// are nullable bools.
    /// </summary>
    [OperationContract] HoldProcessedEmailsResponse1 HoldProcessedEmails(HoldProcessedEmailsRequest request);
    [OperationContract] IsProcessedEmailsOnHoldResponse1 IsProcessedEmailsOnHold(IsProcessedEmailsOnHoldRequest request);
    /// <summary>
    /// GetRecentDebugOutput sends a MaxSize long and returns a plain string.
    /// </summary>
    [OperationContract] GetRecentDebugOutputResponse1 GetRecentDebugOutput(GetRecentDebugOutputRequest request);
    /// <summary>
    /// GetReportContent sends a report name with two DateTime values and returns a plain string.
    /// </summary>
    [OperationContract] GetReportContentResponse1 GetReportContent(GetReportContentRequest request);
    /// <summary>
    /// GetServerStatus returns a plain string, GetServerStatusData and GetServerTimezone DB-RESULT
    /// strings; none take arguments.
    /// </summary>
    [OperationContract] GetServerStatusResponse1 GetServerStatus(GetServerStatusRequest request);
    [OperationContract] GetServerStatusDataResponse1 GetServerStatusData(GetServerStatusDataRequest request);
    [OperationContract] GetServerTimezoneResponse1 GetServerTimezone(GetServerTimezoneRequest request);
    /// <summary>
    /// The quarantine reads return DB-RESULT strings; GetQuarItemsDataCommit, like the location
    /// commit, returns a plain string.
    /// </summary>
    [OperationContract] GetQuarantineContentResponse1 GetQuarantineContent(GetQuarantineContentRequest request);
    [OperationContract] GetQuarantineListResponse1 GetQuarantineList(GetQuarantineListRequest request);
    [OperationContract] GetUserQuarantineDataResponse1 GetUserQuarantineData(GetUserQuarantineDataRequest request);
    [OperationContract] GetQuarItemsDataResponse1 GetQuarItemsData(GetQuarItemsDataRequest request);
    [OperationContract] GetQuarItemsDataCommitResponse1 GetQuarItemsDataCommit(GetQuarItemsDataCommitRequest request);
    /// <summary>
    /// GetVersion returns a plain string; IncrementAvapiScannerVersion and IsFeatureLicensed each
    /// send one value and reply with a bool.
    /// </summary>
    [OperationContract] GetVersionResponse1 GetVersion(GetVersionRequest request);
    [OperationContract] IncrementAvapiScannerVersionResponse1 IncrementAvapiScannerVersion(IncrementAvapiScannerVersionRequest request);
    [OperationContract] IsFeatureLicensedResponse1 IsFeatureLicensed(IsFeatureLicensedRequest request);
    [OperationContract] IsGrabberEnabledResponse1 IsGrabberEnabled(IsGrabberEnabledRequest request);
    /// <summary>
    /// NewConfigAvailable and PurgeLocation send one string each and reply with a bool.
    /// </summary>
    [OperationContract] NewConfigAvailableResponse1 NewConfigAvailable(NewConfigAvailableRequest request);
    [OperationContract] PurgeLocationResponse1 PurgeLocation(PurgeLocationRequest request);
    /// <summary>
    /// The Put operations send configuration, license or LDIF content as strings with a
    /// ForceSynchronization flag and all reply with a bool.
    /// </summary>
    [OperationContract] PutConfigurationResponse1 PutConfiguration(PutConfigurationRequest request);
    [OperationContract] PutLicenseResponse1 PutLicense(PutLicenseRequest request);
    [OperationContract] PutLicense2Response1 PutLicense2(PutLicense2Request request);
    [OperationContract] PutLicenseThrowsResponse1 PutLicenseThrows(PutLicenseThrowsRequest request);
    [OperationContract] PutLDIFResponse1 PutLDIF(PutLDIFRequest request);
    /// <summary>
    /// The PwdMgmt writes come in Add, Create and Update forms keyed by domain, by recipient, or by
    /// sender and recipient, some with an SMS recipient; all of them reply with a bool.
    /// </summary>
    [OperationContract] PwdMgmtAddEntryByDomResponse1 PwdMgmtAddEntryByDom(PwdMgmtAddEntryByDomRequest request);
    [OperationContract] PwdMgmtCreateEntryByDomResponse1 PwdMgmtCreateEntryByDom(PwdMgmtCreateEntryByDomRequest request);
    [OperationContract] PwdMgmtUpdateEntryByDomResponse1 PwdMgmtUpdateEntryByDom(PwdMgmtUpdateEntryByDomRequest request);
    [OperationContract] PwdMgmtAddEntryByRecResponse1 PwdMgmtAddEntryByRec(PwdMgmtAddEntryByRecRequest request);
    [OperationContract] PwdMgmtAddEntryByRecSMSResponse1 PwdMgmtAddEntryByRecSMS(PwdMgmtAddEntryByRecSMSRequest request);
    [OperationContract] PwdMgmtCreateEntryByRecSMSResponse1 PwdMgmtCreateEntryByRecSMS(PwdMgmtCreateEntryByRecSMSRequest request);
    [OperationContract] PwdMgmtUpdateEntryByRecSMSResponse1 PwdMgmtUpdateEntryByRecSMS(PwdMgmtUpdateEntryByRecSMSRequest request);
    [OperationContract] PwdMgmtAddEntryBySndAndRecResponse1 PwdMgmtAddEntryBySndAndRec(PwdMgmtAddEntryBySndAndRecRequest request);
    [OperationContract] PwdMgmtAddEntryBySndRecSMSResponse1 PwdMgmtAddEntryBySndRecSMS(PwdMgmtAddEntryBySndRecSMSRequest request);
    [OperationContract] PwdMgmtCreateEntryBySndRecSMSResponse1 PwdMgmtCreateEntryBySndRecSMS(PwdMgmtCreateEntryBySndRecSMSRequest request);
    [OperationContract] PwdMgmtUpdateEntryBySndRecSMSResponse1 PwdMgmtUpdateEntryBySndRecSMS(PwdMgmtUpdateEntryBySndRecSMSRequest request);
    /// <summary>
    /// The PwdMgmt deletes and the send form reply with a bool, the entry and manager reads with
    /// DB-RESULT strings, and PwdMgmtGetPasswordByIdentifier with a WSTR-RESULT string.
    /// </summary>
    [OperationContract] PwdMgmtDeleteEntriesResponse1 PwdMgmtDeleteEntries(PwdMgmtDeleteEntriesRequest request);
    [OperationContract] PwdMgmtDeleteEntriesByIdsResponse1 PwdMgmtDeleteEntriesByIds(PwdMgmtDeleteEntriesByIdsRequest request);
    [OperationContract] PwdMgmtGetEntriesResponse1 PwdMgmtGetEntries(PwdMgmtGetEntriesRequest request);
    [OperationContract] PwdMgmtGetEntriesByMgrResponse1 PwdMgmtGetEntriesByMgr(PwdMgmtGetEntriesByMgrRequest request);
    [OperationContract] PwdMgmtGetPasswordByIdentifierResponse1 PwdMgmtGetPasswordByIdentifier(PwdMgmtGetPasswordByIdentifierRequest request);
    [OperationContract] PwdMgmtSendPasswordByIdentifierResponse1 PwdMgmtSendPasswordByIdentifier(PwdMgmtSendPasswordByIdentifierRequest request);
    [OperationContract] PwdMgmtGetManagersResponse1 PwdMgmtGetManagers(PwdMgmtGetManagersRequest request);
    /// <summary>
    /// ReadItem returns bytes in XSD-RESULT and ReadItemMtom bytes in XOP-RESULT; both take a
    /// location and an item key.
    /// </summary>
    [OperationContract] ReadItemResponse1 ReadItem(ReadItemRequest request);
    [OperationContract] ReadItemMtomResponse1 ReadItemMtom(ReadItemMtomRequest request);
    /// <summary>
    /// RebuildUserQuarantine takes no arguments and replies with a bool.
    /// </summary>
    [OperationContract] RebuildUserQuarantineResponse1 RebuildUserQuarantine(RebuildUserQuarantineRequest request);
    /// <summary>
    /// The Relay block, delete, attachment, resend and view operations reply with the same result
    /// types as their local counterparts.
    /// </summary>
    [OperationContract] RelayBlockMultipleItemsResponse1 RelayBlockMultipleItems(RelayBlockMultipleItemsRequest request);
    [OperationContract] RelayDeleteMultipleItemsResponse1 RelayDeleteMultipleItems(RelayDeleteMultipleItemsRequest request);
    [OperationContract] RelayGetAttachmentListExResponse1 RelayGetAttachmentListEx(RelayGetAttachmentListExRequest request);
    [OperationContract] RelayGetAttachmentDimeResponse1 RelayGetAttachmentDime(RelayGetAttachmentDimeRequest request);
    [OperationContract] RelayGetAttachmentMtomResponse1 RelayGetAttachmentMtom(RelayGetAttachmentMtomRequest request);
    [OperationContract] RelayResendMultipleItemsResponse1 RelayResendMultipleItems(RelayResendMultipleItemsRequest request);
    [OperationContract] RelayViewItemResponse1 RelayViewItem(RelayViewItemRequest request);
    [OperationContract] RelayUBWGetListForUserResponse1 RelayUBWGetListForUser(RelayUBWGetListForUserRequest request);
    [OperationContract] RelayUBWAddToListOfUserResponse1 RelayUBWAddToListOfUser(RelayUBWAddToListOfUserRequest request);
    [OperationContract] RelayUBWRemoveFromListOfUserResponse1 RelayUBWRemoveFromListOfUser(RelayUBWRemoveFromListOfUserRequest request);
    /// <summary>
    /// ReleaseToMailbox and the three resend operations each reply with a single bool.
    /// </summary>
    [OperationContract] ReleaseToMailboxResponse1 ReleaseToMailbox(ReleaseToMailboxRequest request);
    [OperationContract] ResendMultipleItemsResponse1 ResendMultipleItems(ResendMultipleItemsRequest request);
    [OperationContract] ResendItemSyncResponse1 ResendItemSync(ResendItemSyncRequest request);
    [OperationContract] ResendMultipleMailsResponse1 ResendMultipleMails(ResendMultipleMailsRequest request);
    /// <summary>
    /// ResetDebugLogLevels takes no arguments and replies with a bool.
    /// </summary>
    [OperationContract] ResetDebugLogLevelsResponse1 ResetDebugLogLevels(ResetDebugLogLevelsRequest request);
    /// <summary>
    /// SaveMail returns bytes in XSD-RESULT, addressed by configuration, location and mail key.
    /// </summary>
    [OperationContract] SaveMailResponse1 SaveMail(SaveMailRequest request);
    /// <summary>
    /// The admin notification and non-delivery report senders both take a NotificationId long, a
    /// recipient and a NameValuePairsCSV string and reply with a bool, as does
    /// SendLocationSummaries with its location key alone.
    /// </summary>
    [OperationContract] SendAdminNotificationResponse1 SendAdminNotification(SendAdminNotificationRequest request);
    [OperationContract] SendLocationSummariesResponse1 SendLocationSummaries(SendLocationSummariesRequest request);
    [OperationContract] SendNonDeliveryReportResponse1 SendNonDeliveryReport(SendNonDeliveryReportRequest request);
    [OperationContract] SetDebugLogLevelResponse1 SetDebugLogLevel(SetDebugLogLevelRequest request);
    [OperationContract] SetDebugLogStateResponse1 SetDebugLogState(SetDebugLogStateRequest request);
    /// <summary>
    /// SetLabels replies with a long in LNG-RESULT rather than a bool.
    /// </summary>
    [OperationContract] SetLabelsResponse1 SetLabels(SetLabelsRequest request);
    /// <summary>
    /// StartSupportCollector, TeachLocation and TenantProvisionedUpdate reply with a bool.
    /// </summary>
    [OperationContract] StartSupportCollectorResponse1 StartSupportCollector(StartSupportCollectorRequest request);
    [OperationContract] TeachLocationResponse1 TeachLocation(TeachLocationRequest request);
    [OperationContract] TenantProvisionedUpdateResponse1 TenantProvisionedUpdate(TenantProvisionedUpdateRequest request);
    /// <summary>
    /// The Test operations return plain strings except TestCurrentEnginesData, which takes an
    /// EngineID and returns a DB-RESULT string.
    /// </summary>
    [OperationContract] TestArchiveResponse1 TestArchive(TestArchiveRequest request);
    [OperationContract] TestCurrentEnginesDataResponse1 TestCurrentEnginesData(TestCurrentEnginesDataRequest request);
    [OperationContract] TestCurrentScannersResponse1 TestCurrentScanners(TestCurrentScannersRequest request);
    [OperationContract] TestDCCResponse1 TestDCC(TestDCCRequest request);
    [OperationContract] TestTnef2MimeResponse1 TestTnef2Mime(TestTnef2MimeRequest request);
    /// <summary>
    /// TrailerPreview and TryReloadLicense both return DB-RESULT strings.
    /// </summary>
    [OperationContract] TrailerPreviewResponse1 TrailerPreview(TrailerPreviewRequest request);
    [OperationContract] TryReloadLicenseResponse1 TryReloadLicense(TryReloadLicenseRequest request);
    /// <summary>
    /// ViewItem and ViewMail return DB-RESULT strings.
    /// </summary>
    [OperationContract] ViewItemResponse1 ViewItem(ViewItemRequest request);
    [OperationContract] ViewMailResponse1 ViewMail(ViewMailRequest request);
    /// <summary>
    /// UpdateEngines returns a plain string and UpdateEnginesData, keyed by EngineID, a DB-RESULT
    /// string.
    /// </summary>
    [OperationContract] UpdateEnginesResponse1 UpdateEngines(UpdateEnginesRequest request);
    [OperationContract] UpdateEnginesDataResponse1 UpdateEnginesData(UpdateEnginesDataRequest request);
    /// <summary>
    /// UBWGetUsersInDatabase takes no arguments and replies with a WSTR-RESULT string.
    /// </summary>
    [OperationContract] UBWGetUsersInDatabaseResponse1 UBWGetUsersInDatabase(UBWGetUsersInDatabaseRequest request);
    [OperationContract] UBWGetListForUserResponse1 UBWGetListForUser(UBWGetListForUserRequest request);
    [OperationContract] UBWGetListForUserExResponse1 UBWGetListForUserEx(UBWGetListForUserExRequest request);
    [OperationContract] UBWAddToListOfUserResponse1 UBWAddToListOfUser(UBWAddToListOfUserRequest request);
    [OperationContract] UBWRemoveFromListOfUserResponse1 UBWRemoveFromListOfUser(UBWRemoveFromListOfUserRequest request);
}

// Result element of each response; the bool and long results are absent (not Specified) when the server sends none.
public class BoolResult { [XmlElement("BOOL-RESULT", IsNullable = true)] public bool? BOOLRESULT; [XmlIgnore] public bool BOOLRESULTSpecified; }
/// <summary>
/// The long result follows the same pattern as BoolResult: XmlSerializer writes LNGRESULT only when
/// LNGRESULTSpecified is true and sets that flag on reading, while IsNullable lets a null value
/// travel as an explicit nil element. A caller that assigns LNGRESULT without setting the flag
/// sends no element at all.
/// </summary>
public class LngResult { [XmlElement("LNG-RESULT", IsNullable = true)] public long? LNGRESULT; [XmlIgnore] public bool LNGRESULTSpecified; }
/// <summary>
/// String results carry no Specified flag: a null STRRESULT is left out when written, and an absent
/// element reads back as null.
/// </summary>
public class StrResult { [XmlElement("STR-RESULT")] public string STRRESULT; }
/// <summary>
/// DB-RESULT is also carried as plain string text; nothing in these classes parses it, so callers
/// interpret its content themselves.
/// </summary>
public class DbResult { [XmlElement("DB-RESULT")] public string DBRESULT; }
/// <summary>
/// WSTR-RESULT has the same string shape as STR-RESULT and differs only in its element name.
/// </summary>
public class WstrResult { [XmlElement("WSTR-RESULT")] public string WSTRRESULT; }
/// <summary>
/// DataType base64Binary makes XmlSerializer write the byte array as base64 text inside XSD-RESULT
/// and decode it on reading; a null array leaves the element out.
/// </summary>
public class XsdResult { [XmlElement("XSD-RESULT", DataType = "base64Binary")] public byte[] XSDRESULT; }
/// <summary>
/// XOP-RESULT holds a base64Binary element rather than the bytes directly, so callers reach the
/// data through XOPRESULT.Value after checking XOPRESULT itself, which is null when the element is
/// absent.
/// </summary>
public class XopResult { [XmlElement("XOP-RESULT")] public base64Binary XOPRESULT; }
/// <summary>
/// XmlText puts the bytes straight into the element's text, which XmlSerializer writes as base64
/// for a byte array.
/// </summary>
public class base64Binary { [XmlText] public byte[] Value; }

/// <summary>
/// Each Request message has one body member holding the operation's argument object, and each
/// Response1 message one body member holding its Response object; body members take their element
/// names from these field names by default, so renaming a field changes the element sent on the
/// wire.
/// </summary>
[MessageContract] public class BlockMultipleItemsRequest { [MessageBodyMember] public BlockMultipleItems BlockMultipleItems; } [MessageContract] public class BlockMultipleItemsResponse1 { [MessageBodyMember] public BlockMultipleItemsResponse BlockMultipleItemsResponse; }
/// <summary>
/// No message declares a MessageHeader, so everything an operation sends travels in the SOAP body.
/// </summary>
[MessageContract] public class BlockItemSyncRequest { [MessageBodyMember] public BlockItemSync BlockItemSync; } [MessageContract] public class BlockItemSyncResponse1 { [MessageBodyMember] public BlockItemSyncResponse BlockItemSyncResponse; }
/// <summary>
/// CheckConfig's body class declares no fields, so its request carries only an empty CheckConfig
/// element when an instance is assigned.
/// </summary>
[MessageContract] public class CheckConfigRequest { [MessageBodyMember] public CheckConfig CheckConfig; } [MessageContract] public class CheckConfigResponse1 { [MessageBodyMember] public CheckConfigResponse CheckConfigResponse; }
[MessageContract] public class ClassifyMultipleItemsRequest { [MessageBodyMember] public ClassifyMultipleItems ClassifyMultipleItems; } [MessageContract] public class ClassifyMultipleItemsResponse1 { [MessageBodyMember] public ClassifyMultipleItemsResponse ClassifyMultipleItemsResponse; }
[MessageContract] public class ConfigLockRequest { [MessageBodyMember] public ConfigLock ConfigLock; } [MessageContract] public class ConfigLockResponse1 { [MessageBodyMember] public ConfigLockResponse ConfigLockResponse; }
[MessageContract] public class ConfigLockedByRequest { [MessageBodyMember] public ConfigLockedBy ConfigLockedBy; } [MessageContract] public class ConfigLockedByResponse1 { [MessageBodyMember] public ConfigLockedByResponse ConfigLockedByResponse; }
[MessageContract] public class ConfigUnlockRequest { [MessageBodyMember] public ConfigUnlock ConfigUnlock; } [MessageContract] public class ConfigUnlockResponse1 { [MessageBodyMember] public ConfigUnlockResponse ConfigUnlockResponse; }
[MessageContract] public class ConfigEntitiesGetBySchemaRequest { [MessageBodyMember] public ConfigEntitiesGetBySchema ConfigEntitiesGetBySchema; } [MessageContract] public class ConfigEntitiesGetBySchemaResponse1 { [MessageBodyMember] public ConfigEntitiesGetBySchemaResponse ConfigEntitiesGetBySchemaResponse; }
[MessageContract] public class ConfigEntitiesGetBulkRequest { [MessageBodyMember] public ConfigEntitiesGetBulk ConfigEntitiesGetBulk; } [MessageContract] public class ConfigEntitiesGetBulkResponse1 { [MessageBodyMember] public ConfigEntitiesGetBulkResponse ConfigEntitiesGetBulkResponse; }
[MessageContract] public class ConfigEntitiesUpdateRequest { [MessageBodyMember] public ConfigEntitiesUpdate ConfigEntitiesUpdate; } [MessageContract] public class ConfigEntitiesUpdateResponse1 { [MessageBodyMember] public ConfigEntitiesUpdateResponse ConfigEntitiesUpdateResponse; }
[MessageContract] public class CopyLocationItemsRequest { [MessageBodyMember] public CopyLocationItems CopyLocationItems; } [MessageContract] public class CopyLocationItemsResponse1 { [MessageBodyMember] public CopyLocationItemsResponse CopyLocationItemsResponse; }
[MessageContract] public class GetDebugLogLevelRequest { [MessageBodyMember] public GetDebugLogLevel GetDebugLogLevel; } [MessageContract] public class GetDebugLogLevelResponse1 { [MessageBodyMember] public GetDebugLogLevelResponse GetDebugLogLevelResponse; }
[MessageContract] public class GetDebugLogStateRequest { [MessageBodyMember] public GetDebugLogState GetDebugLogState; } [MessageContract] public class GetDebugLogStateResponse1 { [MessageBodyMember] public GetDebugLogStateResponse GetDebugLogStateResponse; }
[MessageContract] public class DeleteMultipleItemsRequest { [MessageBodyMember] public DeleteMultipleItems DeleteMultipleItems; } [MessageContract] public class DeleteMultipleItemsResponse1 { [MessageBodyMember] public DeleteMultipleItemsResponse DeleteMultipleItemsResponse; }
[MessageContract] public class DeleteItemSyncRequest { [MessageBodyMember] public DeleteItemSync DeleteItemSync; } [MessageContract] public class DeleteItemSyncResponse1 { [MessageBodyMember] public DeleteItemSyncResponse DeleteItemSyncResponse; }
[MessageContract] public class DeleteMultipleMailsRequest { [MessageBodyMember] public DeleteMultipleMails DeleteMultipleMails; } [MessageContract] public class DeleteMultipleMailsResponse1 { [MessageBodyMember] public DeleteMultipleMailsResponse DeleteMultipleMailsResponse; }
[MessageContract] public class DisableGrabberRequest { [MessageBodyMember] public DisableGrabber DisableGrabber; } [MessageContract] public class DisableGrabberResponse1 { [MessageBodyMember] public DisableGrabberResponse DisableGrabberResponse; }
[MessageContract] public class EnableGrabberRequest { [MessageBodyMember] public EnableGrabber EnableGrabber; } [MessageContract] public class EnableGrabberResponse1 { [MessageBodyMember] public EnableGrabberResponse EnableGrabberResponse; }
[MessageContract] public class EwsForceRescanRequest { [MessageBodyMember] public EwsForceRescan EwsForceRescan; } [MessageContract] public class EwsForceRescanResponse1 { [MessageBodyMember] public EwsForceRescanResponse EwsForceRescanResponse; }
/// <summary>
/// EwsForceRescan2 and EwsForceRescan3 have their own message classes, so each form has separate
/// element and operation names rather than optional fields on one message.
/// </summary>
[MessageContract] public class EwsForceRescan2Request { [MessageBodyMember] public EwsForceRescan2 EwsForceRescan2; } [MessageContract] public class EwsForceRescan2Response1 { [MessageBodyMember] public EwsForceRescan2Response EwsForceRescan2Response; }
[MessageContract] public class EwsForceRescan3Request { [MessageBodyMember] public EwsForceRescan3 EwsForceRescan3; } [MessageContract] public class EwsForceRescan3Response1 { [MessageBodyMember] public EwsForceRescan3Response EwsForceRescan3Response; }
[MessageContract] public class EwsGetMailboxesRequest { [MessageBodyMember] public EwsGetMailboxes EwsGetMailboxes; } [MessageContract] public class EwsGetMailboxesResponse1 { [MessageBodyMember] public EwsGetMailboxesResponse EwsGetMailboxesResponse; }
[MessageContract] public class EwsScanSupportedRequest { [MessageBodyMember] public EwsScanSupported EwsScanSupported; } [MessageContract] public class EwsScanSupportedResponse1 { [MessageBodyMember] public EwsScanSupportedResponse EwsScanSupportedResponse; }
[MessageContract] public class ForwardUserRequestRequest { [MessageBodyMember] public ForwardUserRequest ForwardUserRequest; } [MessageContract] public class ForwardUserRequestResponse1 { [MessageBodyMember] public ForwardUserRequestResponse ForwardUserRequestResponse; }
[MessageContract] public class GetAttachmentListRequest { [MessageBodyMember] public GetAttachmentList GetAttachmentList; } [MessageContract] public class GetAttachmentListResponse1 { [MessageBodyMember] public GetAttachmentListResponse GetAttachmentListResponse; }
[MessageContract] public class GetAttachmentListExRequest { [MessageBodyMember] public GetAttachmentListEx GetAttachmentListEx; } [MessageContract] public class GetAttachmentListExResponse1 { [MessageBodyMember] public GetAttachmentListExResponse GetAttachmentListExResponse; }
[MessageContract] public class GetAttachmentDimeRequest { [MessageBodyMember] public GetAttachmentDime GetAttachmentDime; } [MessageContract] public class GetAttachmentDimeResponse1 { [MessageBodyMember] public GetAttachmentDimeResponse GetAttachmentDimeResponse; }
/// <summary>
/// GetAttachmentMtom's messages have the same shape as the Dime form; only the body's result class
/// differs, XOP-RESULT instead of XSD-RESULT.
/// </summary>
[MessageContract] public class GetAttachmentMtomRequest { [MessageBodyMember] public GetAttachmentMtom GetAttachmentMtom; } [MessageContract] public class GetAttachmentMtomResponse1 { [MessageBodyMember] public GetAttachmentMtomResponse GetAttachmentMtomResponse; }
[MessageContract] public class GetConfigStatusRequest { [MessageBodyMember] public GetConfigStatus GetConfigStatus; } [MessageContract] public class GetConfigStatusResponse1 { [MessageBodyMember] public GetConfigStatusResponse GetConfigStatusResponse; }
[MessageContract] public class GetConfigurationRequest { [MessageBodyMember] public GetConfiguration GetConfiguration; } [MessageContract] public class GetConfigurationResponse1 { [MessageBodyMember] public GetConfigurationResponse GetConfigurationResponse; }
[MessageContract] public class GetLastEwsScanStatusRequest { [MessageBodyMember] public GetLastEwsScanStatus GetLastEwsScanStatus; } [MessageContract] public class GetLastEwsScanStatusResponse1 { [MessageBodyMember] public GetLastEwsScanStatusResponse GetLastEwsScanStatusResponse; }
[MessageContract] public class GetLastEwsScanStatusDataRequest { [MessageBodyMember] public GetLastEwsScanStatusData GetLastEwsScanStatusData; } [MessageContract] public class GetLastEwsScanStatusDataResponse1 { [MessageBodyMember] public GetLastEwsScanStatusDataResponse GetLastEwsScanStatusDataResponse; }
[MessageContract] public class GetLicenseRequest { [MessageBodyMember] public GetLicense GetLicense; } [MessageContract] public class GetLicenseResponse1 { [MessageBodyMember] public GetLicenseResponse GetLicenseResponse; }
[MessageContract] public class GetLicenseStatusRequest { [MessageBodyMember] public GetLicenseStatus GetLicenseStatus; } [MessageContract] public class GetLicenseStatusResponse1 { [MessageBodyMember] public GetLicenseStatusResponse GetLicenseStatusResponse; }
[MessageContract] public class GetLocationContentRequest { [MessageBodyMember] public GetLocationContent GetLocationContent; } [MessageContract] public class GetLocationContentResponse1 { [MessageBodyMember] public GetLocationContentResponse GetLocationContentResponse; }
[MessageContract] public class GetLocationContentExRequest { [MessageBodyMember] public GetLocationContentEx GetLocationContentEx; } [MessageContract] public class GetLocationContentExResponse1 { [MessageBodyMember] public GetLocationContentExResponse GetLocationContentExResponse; }
[MessageContract] public class GetLocationListRequest { [MessageBodyMember] public GetLocationList GetLocationList; } [MessageContract] public class GetLocationListResponse1 { [MessageBodyMember] public GetLocationListResponse GetLocationListResponse; }
[MessageContract] public class GetLocationListForUserRequest { [MessageBodyMember] public GetLocationListForUser GetLocationListForUser; } [MessageContract] public class GetLocationListForUserResponse1 { [MessageBodyMember] public GetLocationListForUserResponse GetLocationListForUserResponse; }
[MessageContract] public class GetLocationSumDataRequest { [MessageBodyMember] public GetLocationSumData GetLocationSumData; } [MessageContract] public class GetLocationSumDataResponse1 { [MessageBodyMember] public GetLocationSumDataResponse GetLocationSumDataResponse; }
[MessageContract] public class GetLocationSumDataCommitRequest { [MessageBodyMember] public GetLocationSumDataCommit GetLocationSumDataCommit; } [MessageContract] public class GetLocationSumDataCommitResponse1 { [MessageBodyMember] public GetLocationSumDataCommitResponse GetLocationSumDataCommitResponse; }
[MessageContract] public class GetProcessedLatestRequest { [MessageBodyMember] public GetProcessedLatest GetProcessedLatest; } [MessageContract] public class GetProcessedLatestResponse1 { [MessageBodyMember] public GetProcessedLatestResponse GetProcessedLatestResponse; }
[MessageContract] public class GetProcessedBiggestRequest { [MessageBodyMember] public GetProcessedBiggest GetProcessedBiggest; } [MessageContract] public class GetProcessedBiggestResponse1 { [MessageBodyMember] public GetProcessedBiggestResponse GetProcessedBiggestResponse; }
[MessageContract] public class GetProcessedSlowestRequest { [MessageBodyMember] public GetProcessedSlowest GetProcessedSlowest; } [MessageContract] public class GetProcessedSlowestResponse1 { [MessageBodyMember] public GetProcessedSlowestResponse GetProcessedSlowestResponse; }
[MessageContract] public class GetProcessedDetailsRequest { [MessageBodyMember] public GetProcessedDetails GetProcessedDetails; } [MessageContract] public class GetProcessedDetailsResponse1 { [MessageBodyMember] public GetProcessedDetailsResponse GetProcessedDetailsResponse; }
[MessageContract] public class HoldProcessedEmailsRequest { [MessageBodyMember] public HoldProcessedEmails HoldProcessedEmails; } [MessageContract] public class HoldProcessedEmailsResponse1 { [MessageBodyMember] public HoldProcessedEmailsResponse HoldProcessedEmailsResponse; }
[MessageContract] public class IsProcessedEmailsOnHoldRequest { [MessageBodyMember] public IsProcessedEmailsOnHold IsProcessedEmailsOnHold; } [MessageContract] public class IsProcessedEmailsOnHoldResponse1 { [MessageBodyMember] public IsProcessedEmailsOnHoldResponse IsProcessedEmailsOnHoldResponse; }
[MessageContract] public class GetRecentDebugOutputRequest { [MessageBodyMember] public GetRecentDebugOutput GetRecentDebugOutput; } [MessageContract] public class GetRecentDebugOutputResponse1 { [MessageBodyMember] public GetRecentDebugOutputResponse GetRecentDebugOutputResponse; }
[MessageContract] public class GetReportContentRequest { [MessageBodyMember] public GetReportContent GetReportContent; } [MessageContract] public class GetReportContentResponse1 { [MessageBodyMember] public GetReportContentResponse GetReportContentResponse; }
[MessageContract] public class GetServerStatusRequest { [MessageBodyMember] public GetServerStatus GetServerStatus; } [MessageContract] public class GetServerStatusResponse1 { [MessageBodyMember] public GetServerStatusResponse GetServerStatusResponse; }
[MessageContract] public class GetServerStatusDataRequest { [MessageBodyMember] public GetServerStatusData GetServerStatusData; } [MessageContract] public class GetServerStatusDataResponse1 { [MessageBodyMember] public GetServerStatusDataResponse GetServerStatusDataResponse; }
[MessageContract] public class GetServerTimezoneRequest { [MessageBodyMember] public GetServerTimezone GetServerTimezone; } [MessageContract] public class GetServerTimezoneResponse1 { [MessageBodyMember] public GetServerTimezoneResponse GetServerTimezoneResponse; }
[MessageContract] public class GetQuarantineContentRequest { [MessageBodyMember] public GetQuarantineContent GetQuarantineContent; } [MessageContract] public class GetQuarantineContentResponse1 { [MessageBodyMember] public GetQuarantineContentResponse GetQuarantineContentResponse; }
[MessageContract] public class GetQuarantineListRequest { [MessageBodyMember] public GetQuarantineList GetQuarantineList; } [MessageContract] public class GetQuarantineListResponse1 { [MessageBodyMember] public GetQuarantineListResponse GetQuarantineListResponse; }
[MessageContract] public class GetUserQuarantineDataRequest { [MessageBodyMember] public GetUserQuarantineData GetUserQuarantineData; } [MessageContract] public class GetUserQuarantineDataResponse1 { [MessageBodyMember] public GetUserQuarantineDataResponse GetUserQuarantineDataResponse; }
[MessageContract] public class GetQuarItemsDataRequest { [MessageBodyMember] public GetQuarItemsData GetQuarItemsData; } [MessageContract] public class GetQuarItemsDataResponse1 { [MessageBodyMember] public GetQuarItemsDataResponse GetQuarItemsDataResponse; }
[MessageContract] public class GetQuarItemsDataCommitRequest { [MessageBodyMember] public GetQuarItemsDataCommit GetQuarItemsDataCommit; } [MessageContract] public class GetQuarItemsDataCommitResponse1 { [MessageBodyMember] public GetQuarItemsDataCommitResponse GetQuarItemsDataCommitResponse; }
[MessageContract] public class GetVersionRequest { [MessageBodyMember] public GetVersion GetVersion; } [MessageContract] public class GetVersionResponse1 { [MessageBodyMember] public GetVersionResponse GetVersionResponse; }
[MessageContract] public class IncrementAvapiScannerVersionRequest { [MessageBodyMember] public IncrementAvapiScannerVersion IncrementAvapiScannerVersion; } [MessageContract] public class IncrementAvapiScannerVersionResponse1 { [MessageBodyMember] public IncrementAvapiScannerVersionResponse IncrementAvapiScannerVersionResponse; }
[MessageContract] public class IsFeatureLicensedRequest { [MessageBodyMember] public IsFeatureLicensed IsFeatureLicensed; } [MessageContract] public class IsFeatureLicensedResponse1 { [MessageBodyMember] public IsFeatureLicensedResponse IsFeatureLicensedResponse; }
[MessageContract] public class IsGrabberEnabledRequest { [MessageBodyMember] public IsGrabberEnabled IsGrabberEnabled; } [MessageContract] public class IsGrabberEnabledResponse1 { [MessageBodyMember] public IsGrabberEnabledResponse IsGrabberEnabledResponse; }
[MessageContract] public class NewConfigAvailableRequest { [MessageBodyMember] public NewConfigAvailable NewConfigAvailable; } [MessageContract] public class NewConfigAvailableResponse1 { [MessageBodyMember] public NewConfigAvailableResponse NewConfigAvailableResponse; }
[MessageContract] public class PurgeLocationRequest { [MessageBodyMember] public PurgeLocation PurgeLocation; } [MessageContract] public class PurgeLocationResponse1 { [MessageBodyMember] public PurgeLocationResponse PurgeLocationResponse; }
[MessageContract] public class PutConfigurationRequest { [MessageBodyMember] public PutConfiguration PutConfiguration; } [MessageContract] public class PutConfigurationResponse1 { [MessageBodyMember] public PutConfigurationResponse PutConfigurationResponse; }
[MessageContract] public class PutLicenseRequest { [MessageBodyMember] public PutLicense PutLicense; } [MessageContract] public class PutLicenseResponse1 { [MessageBodyMember] public PutLicenseResponse PutLicenseResponse; }
[MessageContract] public class PutLicense2Request { [MessageBodyMember] public PutLicense2 PutLicense2; } [MessageContract] public class PutLicense2Response1 { [MessageBodyMember] public PutLicense2Response PutLicense2Response; }
[MessageContract] public class PutLicenseThrowsRequest { [MessageBodyMember] public PutLicenseThrows PutLicenseThrows; } [MessageContract] public class PutLicenseThrowsResponse1 { [MessageBodyMember] public PutLicenseThrowsResponse PutLicenseThrowsResponse; }
[MessageContract] public class PutLDIFRequest { [MessageBodyMember] public PutLDIF PutLDIF; } [MessageContract] public class PutLDIFResponse1 { [MessageBodyMember] public PutLDIFResponse PutLDIFResponse; }
[MessageContract] public class PwdMgmtAddEntryByDomRequest { [MessageBodyMember] public PwdMgmtAddEntryByDom PwdMgmtAddEntryByDom; } [MessageContract] public class PwdMgmtAddEntryByDomResponse1 { [MessageBodyMember] public PwdMgmtAddEntryByDomResponse PwdMgmtAddEntryByDomResponse; }
[MessageContract] public class PwdMgmtCreateEntryByDomRequest { [MessageBodyMember] public PwdMgmtCreateEntryByDom PwdMgmtCreateEntryByDom; } [MessageContract] public class PwdMgmtCreateEntryByDomResponse1 { [MessageBodyMember] public PwdMgmtCreateEntryByDomResponse PwdMgmtCreateEntryByDomResponse; }
[MessageContract] public class PwdMgmtUpdateEntryByDomRequest { [MessageBodyMember] public PwdMgmtUpdateEntryByDom PwdMgmtUpdateEntryByDom; } [MessageContract] public class PwdMgmtUpdateEntryByDomResponse1 { [MessageBodyMember] public PwdMgmtUpdateEntryByDomResponse PwdMgmtUpdateEntryByDomResponse; }
[MessageContract] public class PwdMgmtAddEntryByRecRequest { [MessageBodyMember] public PwdMgmtAddEntryByRec PwdMgmtAddEntryByRec; } [MessageContract] public class PwdMgmtAddEntryByRecResponse1 { [MessageBodyMember] public PwdMgmtAddEntryByRecResponse PwdMgmtAddEntryByRecResponse; }
[MessageContract] public class PwdMgmtAddEntryByRecSMSRequest { [MessageBodyMember] public PwdMgmtAddEntryByRecSMS PwdMgmtAddEntryByRecSMS; } [MessageContract] public class PwdMgmtAddEntryByRecSMSResponse1 { [MessageBodyMember] public PwdMgmtAddEntryByRecSMSResponse PwdMgmtAddEntryByRecSMSResponse; }
[MessageContract] public class PwdMgmtCreateEntryByRecSMSRequest { [MessageBodyMember] public PwdMgmtCreateEntryByRecSMS PwdMgmtCreateEntryByRecSMS; } [MessageContract] public class PwdMgmtCreateEntryByRecSMSResponse1 { [MessageBodyMember] public PwdMgmtCreateEntryByRecSMSResponse PwdMgmtCreateEntryByRecSMSResponse; }
[MessageContract] public class PwdMgmtUpdateEntryByRecSMSRequest { [MessageBodyMember] public PwdMgmtUpdateEntryByRecSMS PwdMgmtUpdateEntryByRecSMS; } [MessageContract] public class PwdMgmtUpdateEntryByRecSMSResponse1 { [MessageBodyMember] public PwdMgmtUpdateEntryByRecSMSResponse PwdMgmtUpdateEntryByRecSMSResponse; }
[MessageContract] public class PwdMgmtAddEntryBySndAndRecRequest { [MessageBodyMember] public PwdMgmtAddEntryBySndAndRec PwdMgmtAddEntryBySndAndRec; } [MessageContract] public class PwdMgmtAddEntryBySndAndRecResponse1 { [MessageBodyMember] public PwdMgmtAddEntryBySndAndRecResponse PwdMgmtAddEntryBySndAndRecResponse; }
[MessageContract] public class PwdMgmtAddEntryBySndRecSMSRequest { [MessageBodyMember] public PwdMgmtAddEntryBySndRecSMS PwdMgmtAddEntryBySndRecSMS; } [MessageContract] public class PwdMgmtAddEntryBySndRecSMSResponse1 { [MessageBodyMember] public PwdMgmtAddEntryBySndRecSMSResponse PwdMgmtAddEntryBySndRecSMSResponse; }
[MessageContract] public class PwdMgmtCreateEntryBySndRecSMSRequest { [MessageBodyMember] public PwdMgmtCreateEntryBySndRecSMS PwdMgmtCreateEntryBySndRecSMS; } [MessageContract] public class PwdMgmtCreateEntryBySndRecSMSResponse1 { [MessageBodyMember] public PwdMgmtCreateEntryBySndRecSMSResponse PwdMgmtCreateEntryBySndRecSMSResponse; }
[MessageContract] public class PwdMgmtUpdateEntryBySndRecSMSRequest { [MessageBodyMember] public PwdMgmtUpdateEntryBySndRecSMS PwdMgmtUpdateEntryBySndRecSMS; } [MessageContract] public class PwdMgmtUpdateEntryBySndRecSMSResponse1 { [MessageBodyMember] public PwdMgmtUpdateEntryBySndRecSMSResponse PwdMgmtUpdateEntryBySndRecSMSResponse; }
[MessageContract] public class PwdMgmtDeleteEntriesRequest { [MessageBodyMember] public PwdMgmtDeleteEntries PwdMgmtDeleteEntries; } [MessageContract] public class PwdMgmtDeleteEntriesResponse1 { [MessageBodyMember] public PwdMgmtDeleteEntriesResponse PwdMgmtDeleteEntriesResponse; }
[MessageContract] public class PwdMgmtDeleteEntriesByIdsRequest { [MessageBodyMember] public PwdMgmtDeleteEntriesByIds PwdMgmtDeleteEntriesByIds; } [MessageContract] public class PwdMgmtDeleteEntriesByIdsResponse1 { [MessageBodyMember] public PwdMgmtDeleteEntriesByIdsResponse PwdMgmtDeleteEntriesByIdsResponse; }
[MessageContract] public class PwdMgmtGetEntriesRequest { [MessageBodyMember] public PwdMgmtGetEntries PwdMgmtGetEntries; } [MessageContract] public class PwdMgmtGetEntriesResponse1 { [MessageBodyMember] public PwdMgmtGetEntriesResponse PwdMgmtGetEntriesResponse; }
[MessageContract] public class PwdMgmtGetEntriesByMgrRequest { [MessageBodyMember] public PwdMgmtGetEntriesByMgr PwdMgmtGetEntriesByMgr; } [MessageContract] public class PwdMgmtGetEntriesByMgrResponse1 { [MessageBodyMember] public PwdMgmtGetEntriesByMgrResponse PwdMgmtGetEntriesByMgrResponse; }
[MessageContract] public class PwdMgmtGetPasswordByIdentifierRequest { [MessageBodyMember] public PwdMgmtGetPasswordByIdentifier PwdMgmtGetPasswordByIdentifier; } [MessageContract] public class PwdMgmtGetPasswordByIdentifierResponse1 { [MessageBodyMember] public PwdMgmtGetPasswordByIdentifierResponse PwdMgmtGetPasswordByIdentifierResponse; }
[MessageContract] public class PwdMgmtSendPasswordByIdentifierRequest { [MessageBodyMember] public PwdMgmtSendPasswordByIdentifier PwdMgmtSendPasswordByIdentifier; } [MessageContract] public class PwdMgmtSendPasswordByIdentifierResponse1 { [MessageBodyMember] public PwdMgmtSendPasswordByIdentifierResponse PwdMgmtSendPasswordByIdentifierResponse; }
[MessageContract] public class PwdMgmtGetManagersRequest { [MessageBodyMember] public PwdMgmtGetManagers PwdMgmtGetManagers; } [MessageContract] public class PwdMgmtGetManagersResponse1 { [MessageBodyMember] public PwdMgmtGetManagersResponse PwdMgmtGetManagersResponse; }
[MessageContract] public class ReadItemRequest { [MessageBodyMember] public ReadItem ReadItem; } [MessageContract] public class ReadItemResponse1 { [MessageBodyMember] public ReadItemResponse ReadItemResponse; }
[MessageContract] public class ReadItemMtomRequest { [MessageBodyMember] public ReadItemMtom ReadItemMtom; } [MessageContract] public class ReadItemMtomResponse1 { [MessageBodyMember] public ReadItemMtomResponse ReadItemMtomResponse; }
[MessageContract] public class RebuildUserQuarantineRequest { [MessageBodyMember] public RebuildUserQuarantine RebuildUserQuarantine; } [MessageContract] public class RebuildUserQuarantineResponse1 { [MessageBodyMember] public RebuildUserQuarantineResponse RebuildUserQuarantineResponse; }
/// <summary>
/// The Relay messages wrap their bodies exactly like the local ones; the extra ServerName lives
/// inside the body, not in a message header.
/// </summary>
[MessageContract] public class RelayBlockMultipleItemsRequest { [MessageBodyMember] public RelayBlockMultipleItems RelayBlockMultipleItems; } [MessageContract] public class RelayBlockMultipleItemsResponse1 { [MessageBodyMember] public RelayBlockMultipleItemsResponse RelayBlockMultipleItemsResponse; }
[MessageContract] public class RelayDeleteMultipleItemsRequest { [MessageBodyMember] public RelayDeleteMultipleItems RelayDeleteMultipleItems; } [MessageContract] public class RelayDeleteMultipleItemsResponse1 { [MessageBodyMember] public RelayDeleteMultipleItemsResponse RelayDeleteMultipleItemsResponse; }
[MessageContract] public class RelayGetAttachmentListExRequest { [MessageBodyMember] public RelayGetAttachmentListEx RelayGetAttachmentListEx; } [MessageContract] public class RelayGetAttachmentListExResponse1 { [MessageBodyMember] public RelayGetAttachmentListExResponse RelayGetAttachmentListExResponse; }
[MessageContract] public class RelayGetAttachmentDimeRequest { [MessageBodyMember] public RelayGetAttachmentDime RelayGetAttachmentDime; } [MessageContract] public class RelayGetAttachmentDimeResponse1 { [MessageBodyMember] public RelayGetAttachmentDimeResponse RelayGetAttachmentDimeResponse; }
[MessageContract] public class RelayGetAttachmentMtomRequest { [MessageBodyMember] public RelayGetAttachmentMtom RelayGetAttachmentMtom; } [MessageContract] public class RelayGetAttachmentMtomResponse1 { [MessageBodyMember] public RelayGetAttachmentMtomResponse RelayGetAttachmentMtomResponse; }
[MessageContract] public class RelayResendMultipleItemsRequest { [MessageBodyMember] public RelayResendMultipleItems RelayResendMultipleItems; } [MessageContract] public class RelayResendMultipleItemsResponse1 { [MessageBodyMember] public RelayResendMultipleItemsResponse RelayResendMultipleItemsResponse; }
[MessageContract] public class RelayViewItemRequest { [MessageBodyMember] public RelayViewItem RelayViewItem; } [MessageContract] public class RelayViewItemResponse1 { [MessageBodyMember] public RelayViewItemResponse RelayViewItemResponse; }
[MessageContract] public class RelayUBWGetListForUserRequest { [MessageBodyMember] public RelayUBWGetListForUser RelayUBWGetListForUser; } [MessageContract] public class RelayUBWGetListForUserResponse1 { [MessageBodyMember] public RelayUBWGetListForUserResponse RelayUBWGetListForUserResponse; }
[MessageContract] public class RelayUBWAddToListOfUserRequest { [MessageBodyMember] public RelayUBWAddToListOfUser RelayUBWAddToListOfUser; } [MessageContract] public class RelayUBWAddToListOfUserResponse1 { [MessageBodyMember] public RelayUBWAddToListOfUserResponse RelayUBWAddToListOfUserResponse; }
[MessageContract] public class RelayUBWRemoveFromListOfUserRequest { [MessageBodyMember] public RelayUBWRemoveFromListOfUser RelayUBWRemoveFromListOfUser; } [MessageContract] public class RelayUBWRemoveFromListOfUserResponse1 { [MessageBodyMember] public RelayUBWRemoveFromListOfUserResponse RelayUBWRemoveFromListOfUserResponse; }
[MessageContract] public class ReleaseToMailboxRequest { [MessageBodyMember] public ReleaseToMailbox ReleaseToMailbox; } [MessageContract] public class ReleaseToMailboxResponse1 { [MessageBodyMember] public ReleaseToMailboxResponse ReleaseToMailboxResponse; }
[MessageContract] public class ResendMultipleItemsRequest { [MessageBodyMember] public ResendMultipleItems ResendMultipleItems; } [MessageContract] public class ResendMultipleItemsResponse1 { [MessageBodyMember] public ResendMultipleItemsResponse ResendMultipleItemsResponse; }
[MessageContract] public class ResendItemSyncRequest { [MessageBodyMember] public ResendItemSync ResendItemSync; } [MessageContract] public class ResendItemSyncResponse1 { [MessageBodyMember] public ResendItemSyncResponse ResendItemSyncResponse; }
[MessageContract] public class ResendMultipleMailsRequest { [MessageBodyMember] public ResendMultipleMails ResendMultipleMails; } [MessageContract] public class ResendMultipleMailsResponse1 { [MessageBodyMember] public ResendMultipleMailsResponse ResendMultipleMailsResponse; }
[MessageContract] public class ResetDebugLogLevelsRequest { [MessageBodyMember] public ResetDebugLogLevels ResetDebugLogLevels; } [MessageContract] public class ResetDebugLogLevelsResponse1 { [MessageBodyMember] public ResetDebugLogLevelsResponse ResetDebugLogLevelsResponse; }
[MessageContract] public class SaveMailRequest { [MessageBodyMember] public SaveMail SaveMail; } [MessageContract] public class SaveMailResponse1 { [MessageBodyMember] public SaveMailResponse SaveMailResponse; }
[MessageContract] public class SendAdminNotificationRequest { [MessageBodyMember] public SendAdminNotification SendAdminNotification; } [MessageContract] public class SendAdminNotificationResponse1 { [MessageBodyMember] public SendAdminNotificationResponse SendAdminNotificationResponse; }
[MessageContract] public class SendLocationSummariesRequest { [MessageBodyMember] public SendLocationSummaries SendLocationSummaries; } [MessageContract] public class SendLocationSummariesResponse1 { [MessageBodyMember] public SendLocationSummariesResponse SendLocationSummariesResponse; }
[MessageContract] public class SendNonDeliveryReportRequest { [MessageBodyMember] public SendNonDeliveryReport SendNonDeliveryReport; } [MessageContract] public class SendNonDeliveryReportResponse1 { [MessageBodyMember] public SendNonDeliveryReportResponse SendNonDeliveryReportResponse; }
[MessageContract] public class SetDebugLogLevelRequest { [MessageBodyMember] public SetDebugLogLevel SetDebugLogLevel; } [MessageContract] public class SetDebugLogLevelResponse1 { [MessageBodyMember] public SetDebugLogLevelResponse SetDebugLogLevelResponse; }
[MessageContract] public class SetDebugLogStateRequest { [MessageBodyMember] public SetDebugLogState SetDebugLogState; } [MessageContract] public class SetDebugLogStateResponse1 { [MessageBodyMember] public SetDebugLogStateResponse SetDebugLogStateResponse; }
[MessageContract] public class SetLabelsRequest { [MessageBodyMember] public SetLabels SetLabels; } [MessageContract] public class SetLabelsResponse1 { [MessageBodyMember] public SetLabelsResponse SetLabelsResponse; }
[MessageContract] public class StartSupportCollectorRequest { [MessageBodyMember] public StartSupportCollector StartSupportCollector; } [MessageContract] public class StartSupportCollectorResponse1 { [MessageBodyMember] public StartSupportCollectorResponse StartSupportCollectorResponse; }
[MessageContract] public class TeachLocationRequest { [MessageBodyMember] public TeachLocation TeachLocation; } [MessageContract] public class TeachLocationResponse1 { [MessageBodyMember] public TeachLocationResponse TeachLocationResponse; }
[MessageContract] public class TenantProvisionedUpdateRequest { [MessageBodyMember] public TenantProvisionedUpdate TenantProvisionedUpdate; } [MessageContract] public class TenantProvisionedUpdateResponse1 { [MessageBodyMember] public TenantProvisionedUpdateResponse TenantProvisionedUpdateResponse; }
[MessageContract] public class TestArchiveRequest { [MessageBodyMember] public TestArchive TestArchive; } [MessageContract] public class TestArchiveResponse1 { [MessageBodyMember] public TestArchiveResponse TestArchiveResponse; }
[MessageContract] public class TestCurrentEnginesDataRequest { [MessageBodyMember] public TestCurrentEnginesData TestCurrentEnginesData; } [MessageContract] public class TestCurrentEnginesDataResponse1 { [MessageBodyMember] public TestCurrentEnginesDataResponse TestCurrentEnginesDataResponse; }
[MessageContract] public class TestCurrentScannersRequest { [MessageBodyMember] public TestCurrentScanners TestCurrentScanners; } [MessageContract] public class TestCurrentScannersResponse1 { [MessageBodyMember] public TestCurrentScannersResponse TestCurrentScannersResponse; }
[MessageContract] public class TestDCCRequest { [MessageBodyMember] public TestDCC TestDCC; } [MessageContract] public class TestDCCResponse1 { [MessageBodyMember] public TestDCCResponse TestDCCResponse; }
[MessageContract] public class TestTnef2MimeRequest { [MessageBodyMember] public TestTnef2Mime TestTnef2Mime; } [MessageContract] public class TestTnef2MimeResponse1 { [MessageBodyMember] public TestTnef2MimeResponse TestTnef2MimeResponse; }
[MessageContract] public class TrailerPreviewRequest { [MessageBodyMember] public TrailerPreview TrailerPreview; } [MessageContract] public class TrailerPreviewResponse1 { [MessageBodyMember] public TrailerPreviewResponse TrailerPreviewResponse; }
[MessageContract] public class TryReloadLicenseRequest { [MessageBodyMember] public TryReloadLicense TryReloadLicense; } [MessageContract] public class TryReloadLicenseResponse1 { [MessageBodyMember] public TryReloadLicenseResponse TryReloadLicenseResponse; }
[MessageContract] public class ViewItemRequest { [MessageBodyMember] public ViewItem ViewItem; } [MessageContract] public class ViewItemResponse1 { [MessageBodyMember] public ViewItemResponse ViewItemResponse; }
[MessageContract] public class ViewMailRequest { [MessageBodyMember] public ViewMail ViewMail; } [MessageContract] public class ViewMailResponse1 { [MessageBodyMember] public ViewMailResponse ViewMailResponse; }
[MessageContract] public class UpdateEnginesRequest { [MessageBodyMember] public UpdateEngines UpdateEngines; } [MessageContract] public class UpdateEnginesResponse1 { [MessageBodyMember] public UpdateEnginesResponse UpdateEnginesResponse; }
[MessageContract] public class UpdateEnginesDataRequest { [MessageBodyMember] public UpdateEnginesData UpdateEnginesData; } [MessageContract] public class UpdateEnginesDataResponse1 { [MessageBodyMember] public UpdateEnginesDataResponse UpdateEnginesDataResponse; }
[MessageContract] public class UBWGetUsersInDatabaseRequest { [MessageBodyMember] public UBWGetUsersInDatabase UBWGetUsersInDatabase; } [MessageContract] public class UBWGetUsersInDatabaseResponse1 { [MessageBodyMember] public UBWGetUsersInDatabaseResponse UBWGetUsersInDatabaseResponse; }
[MessageContract] public class UBWGetListForUserRequest { [MessageBodyMember] public UBWGetListForUser UBWGetListForUser; } [MessageContract] public class UBWGetListForUserResponse1 { [MessageBodyMember] public UBWGetListForUserResponse UBWGetListForUserResponse; }
[MessageContract] public class UBWGetListForUserExRequest { [MessageBodyMember] public UBWGetListForUserEx UBWGetListForUserEx; } [MessageContract] public class UBWGetListForUserExResponse1 { [MessageBodyMember] public UBWGetListForUserExResponse UBWGetListForUserExResponse; }
[MessageContract] public class UBWAddToListOfUserRequest { [MessageBodyMember] public UBWAddToListOfUser UBWAddToListOfUser; } [MessageContract] public class UBWAddToListOfUserResponse1 { [MessageBodyMember] public UBWAddToListOfUserResponse UBWAddToListOfUserResponse; }
[MessageContract] public class UBWRemoveFromListOfUserRequest { [MessageBodyMember] public UBWRemoveFromListOfUser UBWRemoveFromListOfUser; } [MessageContract] public class UBWRemoveFromListOfUserResponse1 { [MessageBodyMember] public UBWRemoveFromListOfUserResponse UBWRemoveFromListOfUserResponse; }

/// <summary>
/// ItemKeys is one string for several item keys, so any separator between keys is the caller's to
/// apply; a null Comment is left out of the request rather than sent empty.
/// </summary>
public class BlockMultipleItems { public string LocationKey; public string ItemKeys; public string Comment; }
/// <summary>
/// Read the reply through BOOLRESULTSpecified first: false means no BOOL-RESULT element came back,
/// while a present element sent as nil gives null with the flag true.
/// </summary>
public class BlockMultipleItemsResponse : BoolResult { }
/// <summary>
/// The single-item form names one ItemKey; otherwise it matches BlockMultipleItems field for field.
/// </summary>
public class BlockItemSync { public string LocationKey; public string ItemKey; public string Comment; }
public class BlockItemSyncResponse : BoolResult { }
/// <summary>
/// CheckConfig has no fields, so its request element is always empty.
/// </summary>
public class CheckConfig { }
/// <summary>
/// STRRESULT is null when no STR-RESULT element arrived and an empty string when an empty one did.
/// </summary>
public class CheckConfigResponse : StrResult { }
/// <summary>
/// ClassifyMultipleItems sends only the location and the item key string, with no comment field
/// unlike the block forms.
/// </summary>
public class ClassifyMultipleItems { public string LocationKey; public string ItemKeys; }
public class ClassifyMultipleItemsResponse : BoolResult { }
/// <summary>
/// steal is a plain bool, so it is always sent and goes out as false when left unset.
/// </summary>
public class ConfigLock { public bool steal; }
public class ConfigLockResponse : BoolResult { }
/// <summary>
/// ConfigLockedBy and ConfigUnlock carry no arguments, so no lock is named in their requests.
/// </summary>
public class ConfigLockedBy { }
public class ConfigLockedByResponse : StrResult { }
public class ConfigUnlock { }
public class ConfigUnlockResponse : BoolResult { }
/// <summary>
/// ReferenceDepth is a long and is always sent, as 0 when unset, while the three strings are left
/// out when null.
/// </summary>
public class ConfigEntitiesGetBySchema { public string schemaName; public string selector; public string ReferencedSchemataToAdd; public long ReferenceDepth; }
/// <summary>
/// DBRESULT arrives as one string; any structure inside it is left to the caller to parse.
/// </summary>
public class ConfigEntitiesGetBySchemaResponse : DbResult { }
public class ConfigEntitiesGetBulk { public string BulkLoader; }
public class ConfigEntitiesGetBulkResponse : DbResult { }
/// <summary>
/// ForceConfigWrite always travels with Data; a null Data string is omitted while the flag is still
/// sent.
/// </summary>
public class ConfigEntitiesUpdate { public string Data; public bool ForceConfigWrite; }
public class ConfigEntitiesUpdateResponse : DbResult { }
/// <summary>
/// Move and Categorize are always sent, false when unset, while the FromQuarantine, ToQuarantine,
/// LocItems and NewCategory strings are omitted when null.
/// </summary>
public class CopyLocationItems { public string FromQuarantine; public string ToQuarantine; public string LocItems; public bool Move; public bool Categorize; public string NewCategory; }
public class CopyLocationItemsResponse : BoolResult { }
/// <summary>
/// Domain is a long sent even when 0, so an unset request names domain 0.
/// </summary>
public class GetDebugLogLevel { public long Domain; }
/// <summary>
/// The level comes back as a nullable long, with LNGRESULTSpecified telling whether the element was
/// present.
/// </summary>
public class GetDebugLogLevelResponse : LngResult { }
public class GetDebugLogState { }
public class GetDebugLogStateResponse : BoolResult { }
/// <summary>
/// Same shape as ClassifyMultipleItems: a location key and one string of item keys.
/// </summary>
public class DeleteMultipleItems { public string LocationKey; public string ItemKeys; }
public class DeleteMultipleItemsResponse : BoolResult { }
public class DeleteItemSync { public string LocationKey; public string ItemKey; }
public class DeleteItemSyncResponse : BoolResult { }
/// <summary>
/// DeleteMultipleMails addresses mails through W-suffixed configuration and location keys and a
/// MailKeys string, unlike the item deletes keyed by LocationKey alone.
/// </summary>
public class DeleteMultipleMails { public string ConfigurationKeyW; public string LocationKeyW; public string MailKeys; }
public class DeleteMultipleMailsResponse : BoolResult { }
/// <summary>
/// DisableGrabber and EnableGrabber have no fields; which state is meant lies in the operation name
/// alone.
/// </summary>
public class DisableGrabber { }
public class DisableGrabberResponse : BoolResult { }
public class EnableGrabber { }
public class EnableGrabberResponse : BoolResult { }
/// <summary>
/// FromDate and ToDate are non-nullable DateTime fields, so both are always sent and an unset one
/// goes out as DateTime.MinValue; SincePast and MaxRuntime are strings, left out when null.
/// ScanMode and ScanType are likewise always sent, as 0 when unset.
/// </summary>
public class EwsForceRescan { public long ScanMode; public long ScanType; public DateTime FromDate; public DateTime ToDate; public string SincePast; public string MaxRuntime; public string UserMailboxes; }
public class EwsForceRescanResponse : BoolResult { }
/// <summary>
/// The second form adds three long exclude fields after UserMailboxes; as longs they are always
/// sent, so leaving them unset sends 0 for each.
/// </summary>
public class EwsForceRescan2 { public long ScanMode; public long ScanType; public DateTime FromDate; public DateTime ToDate; public string SincePast; public string MaxRuntime; public string UserMailboxes; public long MbxScanExcludes; public long MbxArchiveScanExcludes; public long ItemScanExcludes; }
public class EwsForceRescan2Response : BoolResult { }
/// <summary>
/// The third form adds ScanCfgId and the OverrideValues flag to the second form's fields; both are
/// always sent, ScanCfgId as 0 and OverrideValues as false when unset.
/// </summary>
public class EwsForceRescan3 { public long ScanMode; public long ScanType; public DateTime FromDate; public DateTime ToDate; public string SincePast; public string MaxRuntime; public string UserMailboxes; public long MbxScanExcludes; public long MbxArchiveScanExcludes; public long ItemScanExcludes; public long ScanCfgId; public bool OverrideValues; }
public class EwsForceRescan3Response : BoolResult { }
public class EwsGetMailboxes { }
public class EwsGetMailboxesResponse : DbResult { }
public class EwsScanSupported { }
public class EwsScanSupportedResponse : BoolResult { }
/// <summary>
/// Version is a long always sent, 0 when unset; the four strings beside it are left out when null.
/// </summary>
public class ForwardUserRequest { public long Version; public string RequestString; public string AdditionalString; public string Source; public string AlternativeUser; }
public class ForwardUserRequestResponse : StrResult { }
/// <summary>
/// GetAttachmentList and its Ex form carry identical fields, a location and an item key, and differ
/// only in operation name.
/// </summary>
public class GetAttachmentList { public string LocationKey; public string ItemKey; }
public class GetAttachmentListResponse : StrResult { }
public class GetAttachmentListEx { public string LocationKey; public string ItemKey; }
public class GetAttachmentListExResponse : StrResult { }
/// <summary>
/// AttachmentId names one attachment of the item given by LocationKey and ItemKey; the Mtom form
/// below has the same three fields.
/// </summary>
public class GetAttachmentDime { public string LocationKey; public string ItemKey; public string AttachmentId; }
/// <summary>
/// The Dime reply carries its bytes as base64 text through XsdResult.
/// </summary>
public class GetAttachmentDimeResponse : XsdResult { }
public class GetAttachmentMtom { public string LocationKey; public string ItemKey; public string AttachmentId; }
/// <summary>
/// The Mtom reply wraps its bytes in a base64Binary element instead of a bare byte array.
/// </summary>
public class GetAttachmentMtomResponse : XopResult { }
/// <summary>
/// GetConfigStatus, GetConfiguration, GetLastEwsScanStatus and its Data form, GetLicense and
/// GetLicenseStatus all have empty request bodies.
/// </summary>
public class GetConfigStatus { }
public class GetConfigStatusResponse : DbResult { }
public class GetConfiguration { }
public class GetConfigurationResponse : DbResult { }
public class GetLastEwsScanStatus { }
public class GetLastEwsScanStatusResponse : StrResult { }
public class GetLastEwsScanStatusData { }
public class GetLastEwsScanStatusDataResponse : DbResult { }
public class GetLicense { }
public class GetLicenseResponse : DbResult { }
public class GetLicenseStatus { }
public class GetLicenseStatusResponse : DbResult { }
/// <summary>
/// GetLocationContent takes only a location key; its Ex form adds a Selector string, which is
/// omitted when null, leaving only the location key in that request.
/// </summary>
public class GetLocationContent { public string LocationKey; }
public class GetLocationContentResponse : DbResult { }
public class GetLocationContentEx { public string LocationKey; public string Selector; }
public class GetLocationContentExResponse : DbResult { }
/// <summary>
/// GetLocationList has no fields, while GetLocationListForUser takes a single UserEmail string.
/// </summary>
public class GetLocationList { }
public class GetLocationListResponse : DbResult { }
public class GetLocationListForUser { public string UserEmail; }
public class GetLocationListForUserResponse : DbResult { }
/// <summary>
/// GetLocationSumData names a location, a summary and a recipient email, while its Commit form
/// below names only the location and summary.
/// </summary>
public class GetLocationSumData { public string LocationKey; public string SummaryKey; public string RecipientEmail; }
public class GetLocationSumDataResponse : DbResult { }
public class GetLocationSumDataCommit { public string LocationKey; public string SummaryKey; }
public class GetLocationSumDataCommitResponse : StrResult { }
/// <summary>
/// The three GetProcessed list reads have no fields, unlike GetProcessedDetails.
/// </summary>
public class GetProcessedLatest { }
public class GetProcessedLatestResponse : DbResult { }
public class GetProcessedBiggest { }
public class GetProcessedBiggestResponse : DbResult { }
public class GetProcessedSlowest { }
public class GetProcessedSlowestResponse : DbResult { }
/// <summary>
/// referenceId is a lower-case field name, so the element sent is lower-case too.
/// </summary>
public class GetProcessedDetails { public string referenceId; }
public class GetProcessedDetailsResponse : DbResult { }
/// <summary>
/// Hold is always sent, so a bare HoldProcessedEmails request goes out with Hold false.
/// </summary>
public class HoldProcessedEmails { public bool Hold; }
public class HoldProcessedEmailsResponse : BoolResult { }
public class IsProcessedEmailsOnHold { }
public class IsProcessedEmailsOnHoldResponse : BoolResult { }
/// <summary>
/// MaxSize is a long always sent, as 0 when unset.
/// </summary>
public class GetRecentDebugOutput { public long MaxSize; }
public class GetRecentDebugOutputResponse : StrResult { }
/// <summary>
/// Starting and Ending are DateTime fields always sent, DateTime.MinValue when unset; ReportName is
/// omitted when null.
/// </summary>
public class GetReportContent { public string ReportName; public DateTime Starting; public DateTime Ending; }
public class GetReportContentResponse : StrResult { }
/// <summary>
/// GetServerStatus, its Data form and GetServerTimezone have no fields.
/// </summary>
public class GetServerStatus { }
public class GetServerStatusResponse : StrResult { }
public class GetServerStatusData { }
public class GetServerStatusDataResponse : DbResult { }
public class GetServerTimezone { }
public class GetServerTimezoneResponse : DbResult { }
/// <summary>
/// GetQuarantineContent names a configuration key beside the location key, unlike
/// GetLocationContent, which takes the location key alone.
/// </summary>
public class GetQuarantineContent { public string ConfigurationKey; public string LocationKey; }
public class GetQuarantineContentResponse : DbResult { }
/// <summary>
/// GetQuarantineList has no fields and returns DB-RESULT, like GetLocationList.
/// </summary>
public class GetQuarantineList { }
public class GetQuarantineListResponse : DbResult { }
/// <summary>
/// Rebuild is always sent, so a default request goes out with Rebuild false.
/// </summary>
public class GetUserQuarantineData { public bool Rebuild; }
public class GetUserQuarantineDataResponse : DbResult { }
/// <summary>
/// Rebuild and MaxCount are value fields always sent, as false and 0 when unset; the two keys are
/// strings left out when null.
/// </summary>
public class GetQuarItemsData { public string LocationKey; public string SummaryKey; public bool Rebuild; public long MaxCount; }
public class GetQuarItemsDataResponse : DbResult { }
/// <summary>
/// The Commit form carries the same location and summary keys as the read, without Rebuild or
/// MaxCount.
/// </summary>
public class GetQuarItemsDataCommit { public string LocationKey; public string SummaryKey; }
public class GetQuarItemsDataCommitResponse : StrResult { }
/// <summary>
/// GetVersion has no fields; its reply is a plain string.
/// </summary>
public class GetVersion { }
public class GetVersionResponse : StrResult { }
/// <summary>
/// IncValue is a long always sent, 0 when unset.
/// </summary>
public class IncrementAvapiScannerVersion { public long IncValue; }
public class IncrementAvapiScannerVersionResponse : BoolResult { }
/// <summary>
/// FeatureName is the one argument; the reply is a nullable bool.
/// </summary>
public class IsFeatureLicensed { public string FeatureName; }
public class IsFeatureLicensedResponse : BoolResult { }
/// <summary>
/// IsGrabberEnabled has no fields and replies with a bool.
/// </summary>
public class IsGrabberEnabled { }
public class IsGrabberEnabledResponse : BoolResult { }
/// <summary>
/// ConfigStatus is sent as a string and left out when null.
/// </summary>
public class NewConfigAvailable { public string ConfigStatus; }
public class NewConfigAvailableResponse : BoolResult { }
public class PurgeLocation { public string LocationKey; }
public class PurgeLocationResponse : BoolResult { }
/// <summary>
/// ForceSynchronization is a bool and therefore always sent beside the configuration string.
/// </summary>
public class PutConfiguration { public string Configuration; public bool ForceSynchronization; }
public class PutConfigurationResponse : BoolResult { }
/// <summary>
/// The first license form carries License and SpecialLicense; the 2 and Throws forms below add
/// AdditionalLicense and have identical field lists to each other.
/// </summary>
public class PutLicense { public string License; public string SpecialLicense; public bool ForceSynchronization; }
public class PutLicenseResponse : BoolResult { }
public class PutLicense2 { public string License; public string SpecialLicense; public string AdditionalLicense; public bool ForceSynchronization; }
public class PutLicense2Response : BoolResult { }
/// <summary>
/// PutLicenseThrows has exactly PutLicense2's fields; only the operation name tells the two apart
/// on the wire.
/// </summary>
public class PutLicenseThrows { public string License; public string SpecialLicense; public string AdditionalLicense; public bool ForceSynchronization; }
public class PutLicenseThrowsResponse : BoolResult { }
/// <summary>
/// PutLDIF sends DirectoryInfo and LDIFContent as strings plus the always-sent ForceSynchronization
/// flag.
/// </summary>
public class PutLDIF { public string DirectoryInfo; public string LDIFContent; public bool ForceSynchronization; }
public class PutLDIFResponse : BoolResult { }
/// <summary>
/// The Add and Create forms by domain share the fields pwdMgrIdentifier, domain and password, in
/// that order, and differ only in operation name.
/// </summary>
public class PwdMgmtAddEntryByDom { public string pwdMgrIdentifier; public string domain; public string password; }
public class PwdMgmtAddEntryByDomResponse : BoolResult { }
public class PwdMgmtCreateEntryByDom { public string pwdMgrIdentifier; public string domain; public string password; }
public class PwdMgmtCreateEntryByDomResponse : BoolResult { }
/// <summary>
/// The Update form adds pwdIdentifier in front of the Create form's fields.
/// </summary>
public class PwdMgmtUpdateEntryByDom { public string pwdIdentifier; public string pwdMgrIdentifier; public string domain; public string password; }
public class PwdMgmtUpdateEntryByDomResponse : BoolResult { }
/// <summary>
/// By recipient, the domain field becomes recipient; the SMS forms after it add smsRecipient at the
/// end.
/// </summary>
public class PwdMgmtAddEntryByRec { public string pwdMgrIdentifier; public string recipient; public string password; }
public class PwdMgmtAddEntryByRecResponse : BoolResult { }
public class PwdMgmtAddEntryByRecSMS { public string pwdMgrIdentifier; public string recipient; public string password; public string smsRecipient; }
public class PwdMgmtAddEntryByRecSMSResponse : BoolResult { }
/// <summary>
/// PwdMgmtCreateEntryByRecSMS has the same fields as PwdMgmtAddEntryByRecSMS.
/// </summary>
public class PwdMgmtCreateEntryByRecSMS { public string pwdMgrIdentifier; public string recipient; public string password; public string smsRecipient; }
public class PwdMgmtCreateEntryByRecSMSResponse : BoolResult { }
/// <summary>
/// Update by recipient again puts pwdIdentifier in front of the Create form's fields.
/// </summary>
public class PwdMgmtUpdateEntryByRecSMS { public string pwdIdentifier; public string pwdMgrIdentifier; public string recipient; public string password; public string smsRecipient; }
public class PwdMgmtUpdateEntryByRecSMSResponse : BoolResult { }
/// <summary>
/// The sender-and-recipient forms put sender before recipient; PwdMgmtAddEntryBySndAndRec is the
/// one without smsRecipient.
/// </summary>
public class PwdMgmtAddEntryBySndAndRec { public string pwdMgrIdentifier; public string sender; public string recipient; public string password; }
public class PwdMgmtAddEntryBySndAndRecResponse : BoolResult { }
/// <summary>
/// Add and Create by sender and recipient with SMS carry identical fields.
/// </summary>
public class PwdMgmtAddEntryBySndRecSMS { public string pwdMgrIdentifier; public string sender; public string recipient; public string password; public string smsRecipient; }
public class PwdMgmtAddEntryBySndRecSMSResponse : BoolResult { }
public class PwdMgmtCreateEntryBySndRecSMS { public string pwdMgrIdentifier; public string sender; public string recipient; public string password; public string smsRecipient; }
public class PwdMgmtCreateEntryBySndRecSMSResponse : BoolResult { }
/// <summary>
/// The Update form has six string fields, pwdIdentifier first; any left null are omitted from the
/// request.
/// </summary>
public class PwdMgmtUpdateEntryBySndRecSMS { public string pwdIdentifier; public string pwdMgrIdentifier; public string sender; public string recipient; public string password; public string smsRecipient; }
public class PwdMgmtUpdateEntryBySndRecSMSResponse : BoolResult { }
/// <summary>
/// PwdMgmtDeleteEntries selects entries with a selector string and PwdMgmtDeleteEntriesByIds below
/// with an entryIds string; purge is a bool and always sent in both.
/// </summary>
public class PwdMgmtDeleteEntries { public string pwdMgrIdentifier; public string selector; public bool purge; }
public class PwdMgmtDeleteEntriesResponse : BoolResult { }
public class PwdMgmtDeleteEntriesByIds { public string pwdMgrIdentifier; public string entryIds; public bool purge; }
public class PwdMgmtDeleteEntriesByIdsResponse : BoolResult { }
/// <summary>
/// PwdMgmtGetEntries takes only a selector, while PwdMgmtGetEntriesByMgr puts pwdMgrIdentifier
/// before it.
/// </summary>
public class PwdMgmtGetEntries { public string selector; }
public class PwdMgmtGetEntriesResponse : DbResult { }
public class PwdMgmtGetEntriesByMgr { public string pwdMgrIdentifier; public string selector; }
public class PwdMgmtGetEntriesByMgrResponse : DbResult { }
/// <summary>
/// PwdMgmtGetPasswordByIdentifier sends a manager and an entry identifier, and its reply is a
/// WSTR-RESULT string.
/// </summary>
public class PwdMgmtGetPasswordByIdentifier { public string pwdMgrIdentifier; public string pwdIdentifier; }
/// <summary>
/// The password comes back as plain string text in WSTR-RESULT, with no byte encoding applied by
/// these classes.
/// </summary>
public class PwdMgmtGetPasswordByIdentifierResponse : WstrResult { }
/// <summary>
/// The send form carries the same two identifiers plus a recipient and replies with a bool.
/// </summary>
public class PwdMgmtSendPasswordByIdentifier { public string pwdMgrIdentifier; public string pwdIdentifier; public string recipient; }
public class PwdMgmtSendPasswordByIdentifierResponse : BoolResult { }
public class PwdMgmtGetManagers { }
public class PwdMgmtGetManagersResponse : DbResult { }
/// <summary>
/// ReadItem and ReadItemMtom take the same location and item key and differ in reply type,
/// XsdResult versus XopResult.
/// </summary>
public class ReadItem { public string LocationKey; public string ItemKey; }
/// <summary>
/// ReadItem's bytes arrive decoded from base64 in XSDRESULT, null when the element is absent.
/// </summary>
public class ReadItemResponse : XsdResult { }
public class ReadItemMtom { public string LocationKey; public string ItemKey; }
public class ReadItemMtomResponse : XopResult { }
/// <summary>
/// RebuildUserQuarantine has no fields, unlike GetUserQuarantineData and GetQuarItemsData, which
/// send a Rebuild flag.
/// </summary>
public class RebuildUserQuarantine { }
public class RebuildUserQuarantineResponse : BoolResult { }
/// <summary>
/// RelayBlockMultipleItems is BlockMultipleItems with ServerName in front.
/// </summary>
public class RelayBlockMultipleItems { public string ServerName; public string LocationKey; public string ItemKeys; public string Comment; }
public class RelayBlockMultipleItemsResponse : BoolResult { }
/// <summary>
/// RelayDeleteMultipleItems is DeleteMultipleItems with ServerName in front.
/// </summary>
public class RelayDeleteMultipleItems { public string ServerName; public string LocationKey; public string ItemKeys; }
public class RelayDeleteMultipleItemsResponse : BoolResult { }
/// <summary>
/// The Relay attachment reads take ServerName, LocationKey and ItemKey, and the Dime and Mtom forms
/// also an AttachmentId.
/// </summary>
public class RelayGetAttachmentListEx { public string ServerName; public string LocationKey; public string ItemKey; }
public class RelayGetAttachmentListExResponse : StrResult { }
public class RelayGetAttachmentDime { public string ServerName; public string LocationKey; public string ItemKey; public string AttachmentId; }
public class RelayGetAttachmentDimeResponse : XsdResult { }
public class RelayGetAttachmentMtom { public string ServerName; public string LocationKey; public string ItemKey; public string AttachmentId; }
public class RelayGetAttachmentMtomResponse : XopResult { }
/// <summary>
/// InjectTo is a long always sent, 0 when unset; Move and ExtendSubject are bools always sent,
/// false when unset, and Recipients is one string omitted when null.
/// </summary>
public class RelayResendMultipleItems { public string ServerName; public string LocationKey; public string ItemKeys; public long InjectTo; public string Recipients; public bool Move; public bool ExtendSubject; }
public class RelayResendMultipleItemsResponse : BoolResult { }
/// <summary>
/// RelayViewItem is ViewItem with ServerName in front and replies with DB-RESULT.
/// </summary>
public class RelayViewItem { public string ServerName; public string LocationKey; public string ItemKey; }
public class RelayViewItemResponse : DbResult { }
/// <summary>
/// ListType is a long, always sent; ServerName and UserID are strings, omitted when null.
/// </summary>
public class RelayUBWGetListForUser { public string ServerName; public long ListType; public string UserID; }
public class RelayUBWGetListForUserResponse : WstrResult { }
/// <summary>
/// The add and remove forms share their fields, adding an Addresses string after UserID.
/// </summary>
public class RelayUBWAddToListOfUser { public string ServerName; public long ListType; public string UserID; public string Addresses; }
public class RelayUBWAddToListOfUserResponse : BoolResult { }
/// <summary>
/// Remove takes the same four fields as add; ListType is still sent as 0 when unset.
/// </summary>
public class RelayUBWRemoveFromListOfUser { public string ServerName; public long ListType; public string UserID; public string Addresses; }
public class RelayUBWRemoveFromListOfUserResponse : BoolResult { }
/// <summary>
/// ForceInbox and Move are both always sent, so a minimal request goes out with both false.
/// </summary>
public class ReleaseToMailbox { public string LocationKey; public string ItemKeys; public bool ForceInbox; public bool Move; }
public class ReleaseToMailboxResponse : BoolResult { }
/// <summary>
/// ResendMultipleItems has the same fields as the Relay form without ServerName; ResendItemSync
/// below swaps ItemKeys for a single ItemKey.
/// </summary>
public class ResendMultipleItems { public string LocationKey; public string ItemKeys; public long InjectTo; public string Recipients; public bool Move; public bool ExtendSubject; }
public class ResendMultipleItemsResponse : BoolResult { }
/// <summary>
/// ResendItemSync keeps InjectTo, Move and ExtendSubject, all always sent.
/// </summary>
public class ResendItemSync { public string LocationKey; public string ItemKey; public long InjectTo; public string Recipients; public bool Move; public bool ExtendSubject; }
public class ResendItemSyncResponse : BoolResult { }
/// <summary>
/// ResendMultipleMails uses the W-suffixed keys and MailKeys like DeleteMultipleMails, and has no
/// ExtendSubject field.
/// </summary>
public class ResendMultipleMails { public string ConfigurationKeyW; public string LocationKeyW; public string MailKeys; public long InjectTo; public string Recipients; public bool Move; }
public class ResendMultipleMailsResponse : BoolResult { }
public class ResetDebugLogLevels { }
public class ResetDebugLogLevelsResponse : BoolResult { }
public class SaveMail { public string ConfigurationKey; public string LocationKey; public string MailKey; }
public class SaveMailResponse : XsdResult { }
/// <summary>
/// NotificationId is a long always sent, 0 when unset; NameValuePairsCSV is a single string, so the
/// pairs go as one text value.
/// </summary>
public class SendAdminNotification { public long NotificationId; public string NotificationRecipient; public string NameValuePairsCSV; }
public class SendAdminNotificationResponse : BoolResult { }
public class SendLocationSummaries { public string LocationKey; }
public class SendLocationSummariesResponse : BoolResult { }
/// <summary>
/// SendNonDeliveryReport extends SendAdminNotification's fields with OptionalSender and
/// OptinalMailData, both omitted when null.
/// </summary>
public class SendNonDeliveryReport { public long NotificationId; public string NotificationRecipient; public string NameValuePairsCSV; public string OptionalSender; public string OptinalMailData; }
public class SendNonDeliveryReportResponse : BoolResult { }
/// <summary>
/// Domain and Level are longs and both always sent, as 0 when unset.
/// </summary>
public class SetDebugLogLevel { public long Domain; public long Level; }
public class SetDebugLogLevelResponse : BoolResult { }
/// <summary>
/// State is always sent, so a default request carries false.
/// </summary>
public class SetDebugLogState { public bool State; }
public class SetDebugLogStateResponse : BoolResult { }
/// <summary>
/// SetLabels sends one NewLabel for the whole ItemKeys string and gets a long back instead of a
/// bool.
/// </summary>
public class SetLabels { public string LocationKey; public string ItemKeys; public string NewLabel; }
/// <summary>
/// The long result comes with LNGRESULTSpecified, false when no LNG-RESULT element came back.
/// </summary>
public class SetLabelsResponse : LngResult { }
public class StartSupportCollector { }
public class StartSupportCollectorResponse : BoolResult { }
/// <summary>
/// TeachLocation, like PurgeLocation and SendLocationSummaries, takes only a location key.
/// </summary>
public class TeachLocation { public string LocationKey; }
public class TeachLocationResponse : BoolResult { }
/// <summary>
/// UpdateType is a long always sent, 0 when unset, beside the Data string.
/// </summary>
public class TenantProvisionedUpdate { public string Data; public long UpdateType; }
public class TenantProvisionedUpdateResponse : BoolResult { }
/// <summary>
/// TestArchive, TestCurrentScanners, TestDCC and TestTnef2Mime have no fields and reply with
/// strings.
/// </summary>
public class TestArchive { }
public class TestArchiveResponse : StrResult { }
/// <summary>
/// EngineID is a long always sent; 0 goes out when unset.
/// </summary>
public class TestCurrentEnginesData { public long EngineID; }
public class TestCurrentEnginesDataResponse : DbResult { }
public class TestCurrentScanners { }
public class TestCurrentScannersResponse : StrResult { }
public class TestDCC { }
public class TestDCCResponse : StrResult { }
public class TestTnef2Mime { }
public class TestTnef2MimeResponse : StrResult { }
/// <summary>
/// TrailerPreview sends sender, recipients, subject, a text body and an HTML body as strings; any
/// left null are omitted.
/// </summary>
public class TrailerPreview { public string Sender; public string Recipients; public string Subject; public string TextBody; public string HtmlBody; }
public class TrailerPreviewResponse : DbResult { }
/// <summary>
/// TryReloadLicense has no fields but returns DB-RESULT, unlike the bool replies of the Put license
/// forms.
/// </summary>
public class TryReloadLicense { }
public class TryReloadLicenseResponse : DbResult { }
public class ViewItem { public string LocationKey; public string ItemKey; }
public class ViewItemResponse : DbResult { }
/// <summary>
/// ViewMail addresses by configuration, location and mail key, as SaveMail does, where ViewItem
/// uses location and item key.
/// </summary>
public class ViewMail { public string ConfigurationKey; public string LocationKey; public string MailKey; }
public class ViewMailResponse : DbResult { }
/// <summary>
/// UpdateEngines has no fields and returns a plain string.
/// </summary>
public class UpdateEngines { }
public class UpdateEnginesResponse : StrResult { }
/// <summary>
/// UpdateEnginesData, like TestCurrentEnginesData, takes one EngineID.
/// </summary>
public class UpdateEnginesData { public long EngineID; }
public class UpdateEnginesDataResponse : DbResult { }
public class UBWGetUsersInDatabase { }
public class UBWGetUsersInDatabaseResponse : WstrResult { }
}
