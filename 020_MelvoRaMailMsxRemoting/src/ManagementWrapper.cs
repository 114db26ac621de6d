/*
 * Forwards every management operation to a remote service client, adding per-call connection setup
 * in between. Each public method reads MyClient once, which builds a new client from the binding,
 * endpoint and optional credentials supplied by the IRemotingInitializer. That client then gets
 * two endpoint behaviours attached, and the method hands it, together with the untouched request
 * object, to an IManagementWrapperInternal that performs the actual call. The only state kept
 * between calls is the two readonly references set in the constructors. As a result, no client,
 * lock or session survives from one call to the next.
 */
namespace MelvoRa.Mail.Msx.Remoting
{
    using System;

    /// <summary>
    /// MsxManagement proxy implementation
    /// </summary>
    internal class ManagementWrapper : IManagementWrapper
    {
        /// <summary>
        /// logic implementation (overridden in tests)
        /// </summary>
        private readonly IManagementWrapperInternal _impl;

        /// <summary>
        /// service container
        /// </summary>
        private readonly IRemotingInitializer _initializer;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="init">container</param>
        /// <param name="parent">proxy implementation</param>
        public ManagementWrapper(IRemotingInitializer init, IManagementWrapperInternal parent)
        {
            // Both arguments are stored without a null check. A null init or parent therefore does
            // not fail here. It fails with a NullReferenceException at the first forwarded call:
            // MyClient dereferences _initializer, and every method dereferences _impl.
            _initializer = init;
            // The supplied implementation replaces ManagementWrapperImpl for the lifetime of this
            // wrapper. Every forwarding method below calls through this reference and nothing
            // else, so it fully decides how each request is executed against the client.
            _impl = parent;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="init">container</param>
        public ManagementWrapper(IRemotingInitializer init)
        {
            // Same storage as the two-argument constructor; only the choice of implementation
            // differs.
            _initializer = init;
            // A fresh ManagementWrapperImpl is created per wrapper instance, so two wrappers built
            // with this constructor do not share an implementation object.
            _impl = new ManagementWrapperImpl();
        }

        /// <summary>
        /// instantiates svc ref
        /// </summary>
        /// <returns>service impl to call</returns>
        Internal.managementPortTypeClient MyClient
        {
            // The getter has no caching field behind it, so every read constructs a completely new
            // client. Because each forwarding method reads it exactly once, one public call equals
            // one new client, with no reuse across calls or threads.
            get
            {
                // CreateBinding and CreateEndpoint are invoked again on every access. Whatever the
                // initializer returns at call time is what the call uses. Any exception they throw
                // surfaces from the public method before _impl is reached.
                Internal.managementPortTypeClient ret = new Internal.managementPortTypeClient(
                        _initializer.CreateBinding(),
                        _initializer.CreateEndpoint());

                // When Credentials is null, no user name or password is set on the client. The
                // call then goes out with whatever the binding alone provides.
                if (_initializer.Credentials != null)
                {
                    // User name and password are copied together from the same Credentials object.
                    // If either one is null on that object, null is assigned, since no per-field
                    // check is made.
                    ret.ClientCredentials.UserName.UserName = _initializer.Credentials.UserName;
                    // After the credentials, the custom-header behaviour and then the call-timing
                    // behaviour are added to this client's endpoint in that order. Since the
                    // client is new each time, the list holds exactly those two entries and never
                    // accumulates duplicates across calls.
                    ret.ClientCredentials.UserName.Password = _initializer.Credentials.Password;
                }


                // support for custom header
                ret.Endpoint.EndpointBehaviors.Add(new AddCustomHeaderEndpointBehavior(_initializer));

                // time the calls
                ret.Endpoint.EndpointBehaviors.Add(new AddCallTimingEndpointBehavior());

                // The wrapper keeps no reference to the returned client. From here on, the only
                // holder is the _impl method that receives it.
                return ret;
            }
        }

        /// <inheritdoc />
        public Internal.BlockMultipleItemsResponse BlockMultipleItems(Internal.BlockMultipleItems p)
        {
            // Forwarding pattern shared by every method below: build one client via MyClient, pass
            // it with the request p unchanged to the same-named _impl member, and return that
            // member's response object as-is. No try/catch is present, so exceptions propagate
            // unchanged.
            return _impl.BlockMultipleItems(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.BlockItemSyncResponse BlockItemSync(Internal.BlockItemSync p)
        {
            // Runs on its own client, separate from any BlockMultipleItems call. Two consecutive
            // calls through this wrapper never share a connection object.
            return _impl.BlockItemSync(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.CheckConfigResponse CheckConfig(Internal.CheckConfig p)
        {
            // The request is not validated or altered here. A null p is passed straight through to
            // _impl, and whatever it does with null is what the caller sees.
            return _impl.CheckConfig(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ClassifyMultipleItemsResponse ClassifyMultipleItems(Internal.ClassifyMultipleItems p)
        {
            return _impl.ClassifyMultipleItems(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ConfigLockResponse ConfigLock(Internal.ConfigLock p)
        {
            // The wrapper records nothing about the lock. ConfigLockedBy and ConfigUnlock each run
            // on separately built clients, so anything linking lock, query and unlock has to
            // travel inside the request objects.
            return _impl.ConfigLock(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ConfigLockedByResponse ConfigLockedBy(Internal.ConfigLockedBy p)
        {
            return _impl.ConfigLockedBy(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ConfigUnlockResponse ConfigUnlock(Internal.ConfigUnlock p)
        {
            // Unlocking uses a brand-new client, not the one used by ConfigLock. Nothing in this
            // class would block an unlock that was never preceded by a lock.
            return _impl.ConfigUnlock(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("18.0;use ConfigEntities_GetBulk instead")]
        public Internal.ConfigEntitiesGetBySchemaResponse ConfigEntitiesGetBySchema(Internal.ConfigEntitiesGetBySchema p)
        {
            // Obsolete without the error flag, callers get a compiler warning only. The call still
            // compiles and takes exactly the same path as ConfigEntitiesGetBulk.
            return _impl.ConfigEntitiesGetBySchema(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ConfigEntitiesGetBulkResponse ConfigEntitiesGetBulk(Internal.ConfigEntitiesGetBulk p)
        {
            return _impl.ConfigEntitiesGetBulk(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ConfigEntitiesUpdateResponse ConfigEntitiesUpdate(Internal.ConfigEntitiesUpdate p)
        {
            // Updates pass through like reads. This class adds no retry, so a failed update is
            // reported once through the thrown exception or the response.
            return _impl.ConfigEntitiesUpdate(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.CopyLocationItemsResponse CopyLocationItems(Internal.CopyLocationItems p)
        {
            return _impl.CopyLocationItems(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetDebugLogLevelResponse GetDebugLogLevel(Internal.GetDebugLogLevel p)
        {
            // GetDebugLogLevel and GetDebugLogState are distinct operations with distinct request
            // and response types. Each is routed to its own _impl member.
            return _impl.GetDebugLogLevel(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetDebugLogStateResponse GetDebugLogState(Internal.GetDebugLogState p)
        {
            return _impl.GetDebugLogState(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.DeleteMultipleItemsResponse DeleteMultipleItems(Internal.DeleteMultipleItems p)
        {
            // DeleteMultipleItems and DeleteItemSync differ here only in their request and
            // response types and the _impl member they reach. The wrapper treats them identically.
            return _impl.DeleteMultipleItems(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.DeleteItemSyncResponse DeleteItemSync(Internal.DeleteItemSync p)
        {
            return _impl.DeleteItemSync(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("Use DeleteMultipleItems instead (01/2009)")]
        public Internal.DeleteMultipleMailsResponse DeleteMultipleMails(Internal.DeleteMultipleMails p)
        {
            // Obsolete marker only: behaviour is the same forwarding as DeleteMultipleItems, but
            // through a separate _impl member and separate types.
            return _impl.DeleteMultipleMails(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.DisableGrabberResponse DisableGrabber(Internal.DisableGrabber p)
        {
            // Enabling and disabling the grabber keep no flag in this class. IsGrabberEnabled asks
            // _impl afresh each time rather than reading anything set by these calls.
            return _impl.DisableGrabber(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.EnableGrabberResponse EnableGrabber(Internal.EnableGrabber p)
        {
            return _impl.EnableGrabber(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("superseded by Ews_ForceRescan3")]
        public Internal.EwsForceRescanResponse EwsForceRescan(Internal.EwsForceRescan p)
        {
            // Each of the three rescan variants has its own request and response types. Moving a
            // caller from one to another means changing types, not just the method name.
            return _impl.EwsForceRescan(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("superseded by Ews_ForceRescan3")]
        public Internal.EwsForceRescan2Response EwsForceRescan2(Internal.EwsForceRescan2 p)
        {
            return _impl.EwsForceRescan2(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.EwsForceRescan3Response EwsForceRescan3(Internal.EwsForceRescan3 p)
        {
            // The non-obsolete rescan variant, forwarded like the two above on a newly built
            // client.
            return _impl.EwsForceRescan3(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.EwsGetMailboxesResponse EwsGetMailboxes(Internal.EwsGetMailboxes p)
        {
            return _impl.EwsGetMailboxes(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.EwsScanSupportedResponse EwsScanSupported(Internal.EwsScanSupported p)
        {
            return _impl.EwsScanSupported(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ForwardUserRequestResponse ForwardUserRequest(Internal.ForwardUserRequest p)
        {
            // The request is passed through without inspecting whom it is for. Any routing
            // information must already be in p.
            return _impl.ForwardUserRequest(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("Use GetAttachmentListEx instead (Bug#8093; 01/2012);\r\nBeware of different response format!\r\nIs still in use in VB frontend!")]
        public Internal.GetAttachmentListResponse GetAttachmentList(Internal.GetAttachmentList p)
        {
            // The response type differs from GetAttachmentListExResponse. Replacing this call with
            // GetAttachmentListEx requires handling a different response shape, not merely a
            // rename.
            return _impl.GetAttachmentList(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetAttachmentListExResponse GetAttachmentListEx(Internal.GetAttachmentListEx p)
        {
            return _impl.GetAttachmentListEx(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetAttachmentDimeResponse GetAttachmentDime(Internal.GetAttachmentDime p)
        {
            // The Dime and Mtom variants below use the same CreateBinding result as every other
            // method. This wrapper does not select a different binding or encoding per operation;
            // they differ here only in their types.
            return _impl.GetAttachmentDime(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetAttachmentMtomResponse GetAttachmentMtom(Internal.GetAttachmentMtom p)
        {
            return _impl.GetAttachmentMtom(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetConfigStatusResponse GetConfigStatus(Internal.GetConfigStatus p)
        {
            return _impl.GetConfigStatus(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetConfigurationResponse GetConfiguration(Internal.GetConfiguration p)
        {
            // GetConfiguration and PutConfiguration run on separate clients. Nothing here holds
            // configuration read by one call for use by the next.
            return _impl.GetConfiguration(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLastEwsScanStatusResponse GetLastEwsScanStatus(Internal.GetLastEwsScanStatus p)
        {
            return _impl.GetLastEwsScanStatus(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLastEwsScanStatusDataResponse GetLastEwsScanStatusData(Internal.GetLastEwsScanStatusData p)
        {
            // GetLastEwsScanStatus and GetLastEwsScanStatusData each forward to their own _impl
            // member with their own types. Neither derives its result from the other in this
            // class.
            return _impl.GetLastEwsScanStatusData(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLicenseResponse GetLicense(Internal.GetLicense p)
        {
            return _impl.GetLicense(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLicenseStatusResponse GetLicenseStatus(Internal.GetLicenseStatus p)
        {
            // Licence queries are not cached, so two calls in a row each reach _impl and each
            // build a new client with both endpoint behaviours.
            return _impl.GetLicenseStatus(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLocationContentResponse GetLocationContent(Internal.GetLocationContent p)
        {
            return _impl.GetLocationContent(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLocationContentExResponse GetLocationContentEx(Internal.GetLocationContentEx p)
        {
            // GetLocationContentEx is a separate operation from GetLocationContent, with its own
            // request type. The wrapper path is identical for both.
            return _impl.GetLocationContentEx(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLocationListResponse GetLocationList(Internal.GetLocationList p)
        {
            return _impl.GetLocationList(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLocationListForUserResponse GetLocationListForUser(Internal.GetLocationListForUser p)
        {
            // Forwarded unchanged. The user the list is filtered for is whatever p carries.
            return _impl.GetLocationListForUser(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetLocationSumDataResponse GetLocationSumData(Internal.GetLocationSumData p)
        {
            return _impl.GetLocationSumData(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("2022-04 still active in code;can be replaced by GetQuarItemsDataCommit")]
        public Internal.GetLocationSumDataCommitResponse GetLocationSumDataCommit(Internal.GetLocationSumDataCommit p)
        {
            // Although marked obsolete, it still forwards normally. Its commit step is not tied to
            // any earlier GetLocationSumData call by this class, which keeps no state between
            // calls.
            return _impl.GetLocationSumDataCommit(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetProcessedLatestResponse GetProcessedLatest(Internal.GetProcessedLatest p)
        {
            return _impl.GetProcessedLatest(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetProcessedBiggestResponse GetProcessedBiggest(Internal.GetProcessedBiggest p)
        {
            return _impl.GetProcessedBiggest(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetProcessedSlowestResponse GetProcessedSlowest(Internal.GetProcessedSlowest p)
        {
            // Latest, Biggest and Slowest are three separate remote operations, each on its own
            // client. Consistency between their results is not coordinated here.
            return _impl.GetProcessedSlowest(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("unused;GetProcessed* methods already collect details")]
        public Internal.GetProcessedDetailsResponse GetProcessedDetails(Internal.GetProcessedDetails p)
        {
            // Obsolete marker only; the request still travels the full path through MyClient and
            // _impl.
            return _impl.GetProcessedDetails(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.HoldProcessedEmailsResponse HoldProcessedEmails(Internal.HoldProcessedEmails p)
        {
            return _impl.HoldProcessedEmails(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.IsProcessedEmailsOnHoldResponse IsProcessedEmailsOnHold(Internal.IsProcessedEmailsOnHold p)
        {
            // Reflects only what _impl returns now. HoldProcessedEmails stores nothing in this
            // wrapper that this query could read.
            return _impl.IsProcessedEmailsOnHold(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetRecentDebugOutputResponse GetRecentDebugOutput(Internal.GetRecentDebugOutput p)
        {
            return _impl.GetRecentDebugOutput(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetReportContentResponse GetReportContent(Internal.GetReportContent p)
        {
            return _impl.GetReportContent(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetServerStatusResponse GetServerStatus(Internal.GetServerStatus p)
        {
            return _impl.GetServerStatus(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetServerStatusDataResponse GetServerStatusData(Internal.GetServerStatusData p)
        {
            // GetServerStatus and GetServerStatusData are distinct operations; the second does not
            // wrap or reuse the first here.
            return _impl.GetServerStatusData(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetServerTimezoneResponse GetServerTimezone(Internal.GetServerTimezone p)
        {
            return _impl.GetServerTimezone(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("Use GetLocationContentEx instead (01/2014)")]
        public Internal.GetQuarantineContentResponse GetQuarantineContent(Internal.GetQuarantineContent p)
        {
            // Obsolete, still forwarded with its own request and response types, which differ from
            // those of GetLocationContentEx.
            return _impl.GetQuarantineContent(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("Use GetLocationList instead (01/2014)")]
        public Internal.GetQuarantineListResponse GetQuarantineList(Internal.GetQuarantineList p)
        {
            return _impl.GetQuarantineList(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)")]
        public Internal.GetUserQuarantineDataResponse GetUserQuarantineData(Internal.GetUserQuarantineData p)
        {
            return _impl.GetUserQuarantineData(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetQuarItemsDataResponse GetQuarItemsData(Internal.GetQuarItemsData p)
        {
            // GetQuarItemsData and GetQuarItemsDataCommit are two separate calls on two separate
            // clients. Any value linking the commit to the data read must be copied by the caller
            // from this response into the commit request.
            return _impl.GetQuarItemsData(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetQuarItemsDataCommitResponse GetQuarItemsDataCommit(Internal.GetQuarItemsDataCommit p)
        {
            // The commit step, forwarded like any other. Calling it without a preceding
            // GetQuarItemsData is not prevented by this class.
            return _impl.GetQuarItemsDataCommit(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.GetVersionResponse GetVersion(Internal.GetVersion p)
        {
            return _impl.GetVersion(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.IncrementAvapiScannerVersionResponse IncrementAvapiScannerVersion(Internal.IncrementAvapiScannerVersion p)
        {
            // Forwarded unchanged; this class applies no guard against repeated calls, so each
            // invocation reaches _impl.
            return _impl.IncrementAvapiScannerVersion(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.IsFeatureLicensedResponse IsFeatureLicensed(Internal.IsFeatureLicensed p)
        {
            return _impl.IsFeatureLicensed(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.IsGrabberEnabledResponse IsGrabberEnabled(Internal.IsGrabberEnabled p)
        {
            return _impl.IsGrabberEnabled(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.NewConfigAvailableResponse NewConfigAvailable(Internal.NewConfigAvailable p)
        {
            // NewConfigAvailable is independent of GetConfigStatus in this class. Each is a
            // separate remote call with no shared result.
            return _impl.NewConfigAvailable(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PurgeLocationResponse PurgeLocation(Internal.PurgeLocation p)
        {
            return _impl.PurgeLocation(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PutConfigurationResponse PutConfiguration(Internal.PutConfiguration p)
        {
            // The configuration payload in p is passed through untouched. Size or content limits,
            // if any, come from the binding or from _impl, not from this method.
            return _impl.PutConfiguration(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("unknown;use PutLicense2 or PutLicenseThrows")]
        public Internal.PutLicenseResponse PutLicense(Internal.PutLicense p)
        {
            // PutLicense, PutLicense2 and PutLicenseThrows each have different response types. The
            // wrapper adds no exception translation, so whatever PutLicenseThrows raises through
            // _impl reaches the caller unchanged.
            return _impl.PutLicense(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PutLicense2Response PutLicense2(Internal.PutLicense2 p)
        {
            return _impl.PutLicense2(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PutLicenseThrowsResponse PutLicenseThrows(Internal.PutLicenseThrows p)
        {
            return _impl.PutLicenseThrows(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PutLDIFResponse PutLDIF(Internal.PutLDIF p)
        {
            // Forwarded unchanged, like the licence and configuration uploads.
            return _impl.PutLDIF(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019")]
        public Internal.PwdMgmtAddEntryByDomResponse PwdMgmtAddEntryByDom(Internal.PwdMgmtAddEntryByDom p)
        {
            // Obsolete; still forwards, but creating and updating entries have separate
            // replacement operations with different request types.
            return _impl.PwdMgmtAddEntryByDom(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtCreateEntryByDomResponse PwdMgmtCreateEntryByDom(Internal.PwdMgmtCreateEntryByDom p)
        {
            return _impl.PwdMgmtCreateEntryByDom(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtUpdateEntryByDomResponse PwdMgmtUpdateEntryByDom(Internal.PwdMgmtUpdateEntryByDom p)
        {
            return _impl.PwdMgmtUpdateEntryByDom(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)")]
        public Internal.PwdMgmtAddEntryByRecResponse PwdMgmtAddEntryByRec(Internal.PwdMgmtAddEntryByRec p)
        {
            return _impl.PwdMgmtAddEntryByRec(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)")]
        public Internal.PwdMgmtAddEntryByRecSMSResponse PwdMgmtAddEntryByRecSMS(Internal.PwdMgmtAddEntryByRecSMS p)
        {
            return _impl.PwdMgmtAddEntryByRecSMS(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtCreateEntryByRecSMSResponse PwdMgmtCreateEntryByRecSMS(Internal.PwdMgmtCreateEntryByRecSMS p)
        {
            // Create and Update for the same entry kind are separate calls. This class neither
            // checks for an existing entry before creating nor keeps one from a previous call.
            return _impl.PwdMgmtCreateEntryByRecSMS(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtUpdateEntryByRecSMSResponse PwdMgmtUpdateEntryByRecSMS(Internal.PwdMgmtUpdateEntryByRecSMS p)
        {
            return _impl.PwdMgmtUpdateEntryByRecSMS(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)")]
        public Internal.PwdMgmtAddEntryBySndAndRecResponse PwdMgmtAddEntryBySndAndRec(Internal.PwdMgmtAddEntryBySndAndRec p)
        {
            return _impl.PwdMgmtAddEntryBySndAndRec(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)")]
        public Internal.PwdMgmtAddEntryBySndRecSMSResponse PwdMgmtAddEntryBySndRecSMS(Internal.PwdMgmtAddEntryBySndRecSMS p)
        {
            return _impl.PwdMgmtAddEntryBySndRecSMS(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtCreateEntryBySndRecSMSResponse PwdMgmtCreateEntryBySndRecSMS(Internal.PwdMgmtCreateEntryBySndRecSMS p)
        {
            return _impl.PwdMgmtCreateEntryBySndRecSMS(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtUpdateEntryBySndRecSMSResponse PwdMgmtUpdateEntryBySndRecSMS(Internal.PwdMgmtUpdateEntryBySndRecSMS p)
        {
            return _impl.PwdMgmtUpdateEntryBySndRecSMS(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtDeleteEntriesResponse PwdMgmtDeleteEntries(Internal.PwdMgmtDeleteEntries p)
        {
            // PwdMgmtDeleteEntries and PwdMgmtDeleteEntriesByIds take different request types.
            // Only the request decides which entries are affected; the wrapper adds no filtering.
            return _impl.PwdMgmtDeleteEntries(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtDeleteEntriesByIdsResponse PwdMgmtDeleteEntriesByIds(Internal.PwdMgmtDeleteEntriesByIds p)
        {
            return _impl.PwdMgmtDeleteEntriesByIds(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtGetEntriesResponse PwdMgmtGetEntries(Internal.PwdMgmtGetEntries p)
        {
            return _impl.PwdMgmtGetEntries(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtGetEntriesByMgrResponse PwdMgmtGetEntriesByMgr(Internal.PwdMgmtGetEntriesByMgr p)
        {
            return _impl.PwdMgmtGetEntriesByMgr(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtGetPasswordByIdentifierResponse PwdMgmtGetPasswordByIdentifier(Internal.PwdMgmtGetPasswordByIdentifier p)
        {
            // The value returned in the response is passed back as-is; this class neither logs nor
            // alters it.
            return _impl.PwdMgmtGetPasswordByIdentifier(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtSendPasswordByIdentifierResponse PwdMgmtSendPasswordByIdentifier(Internal.PwdMgmtSendPasswordByIdentifier p)
        {
            // Distinct from PwdMgmtGetPasswordByIdentifier: a different request type and _impl
            // member, forwarded on its own new client.
            return _impl.PwdMgmtSendPasswordByIdentifier(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.PwdMgmtGetManagersResponse PwdMgmtGetManagers(Internal.PwdMgmtGetManagers p)
        {
            return _impl.PwdMgmtGetManagers(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ReadItemResponse ReadItem(Internal.ReadItem p)
        {
            return _impl.ReadItem(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ReadItemMtomResponse ReadItemMtom(Internal.ReadItemMtom p)
        {
            // ReadItem and ReadItemMtom share the same binding here. The wrapper's only difference
            // between them is the request, response and _impl member involved.
            return _impl.ReadItemMtom(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RebuildUserQuarantineResponse RebuildUserQuarantine(Internal.RebuildUserQuarantine p)
        {
            return _impl.RebuildUserQuarantine(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayBlockMultipleItemsResponse RelayBlockMultipleItems(Internal.RelayBlockMultipleItems p)
        {
            // Each Relay operation mirrors a non-relay name but uses separate request and response
            // types and a separate _impl member. The forwarding path in this class is the same.
            return _impl.RelayBlockMultipleItems(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayDeleteMultipleItemsResponse RelayDeleteMultipleItems(Internal.RelayDeleteMultipleItems p)
        {
            return _impl.RelayDeleteMultipleItems(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayGetAttachmentListExResponse RelayGetAttachmentListEx(Internal.RelayGetAttachmentListEx p)
        {
            return _impl.RelayGetAttachmentListEx(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayGetAttachmentDimeResponse RelayGetAttachmentDime(Internal.RelayGetAttachmentDime p)
        {
            return _impl.RelayGetAttachmentDime(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayGetAttachmentMtomResponse RelayGetAttachmentMtom(Internal.RelayGetAttachmentMtom p)
        {
            return _impl.RelayGetAttachmentMtom(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayResendMultipleItemsResponse RelayResendMultipleItems(Internal.RelayResendMultipleItems p)
        {
            return _impl.RelayResendMultipleItems(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayViewItemResponse RelayViewItem(Internal.RelayViewItem p)
        {
            return _impl.RelayViewItem(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayUBWGetListForUserResponse RelayUBWGetListForUser(Internal.RelayUBWGetListForUser p)
        {
            // The relay UBW list calls mirror the UBW calls at the end of this class. Each variant
            // is still its own remote operation.
            return _impl.RelayUBWGetListForUser(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayUBWAddToListOfUserResponse RelayUBWAddToListOfUser(Internal.RelayUBWAddToListOfUser p)
        {
            return _impl.RelayUBWAddToListOfUser(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.RelayUBWRemoveFromListOfUserResponse RelayUBWRemoveFromListOfUser(Internal.RelayUBWRemoveFromListOfUser p)
        {
            return _impl.RelayUBWRemoveFromListOfUser(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ReleaseToMailboxResponse ReleaseToMailbox(Internal.ReleaseToMailbox p)
        {
            // Forwarded unchanged; the target mailbox is whatever p specifies.
            return _impl.ReleaseToMailbox(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ResendMultipleItemsResponse ResendMultipleItems(Internal.ResendMultipleItems p)
        {
            return _impl.ResendMultipleItems(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ResendItemSyncResponse ResendItemSync(Internal.ResendItemSync p)
        {
            return _impl.ResendItemSync(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("Use ResendMultipleItems instead (05/2008)")]
        public Internal.ResendMultipleMailsResponse ResendMultipleMails(Internal.ResendMultipleMails p)
        {
            // Obsolete, with types different from ResendMultipleItems. Callers moving over must
            // build a ResendMultipleItems request rather than reuse this one.
            return _impl.ResendMultipleMails(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ResetDebugLogLevelsResponse ResetDebugLogLevels(Internal.ResetDebugLogLevels p)
        {
            return _impl.ResetDebugLogLevels(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("Use ReadItem instead (07/2017)")]
        public Internal.SaveMailResponse SaveMail(Internal.SaveMail p)
        {
            // Obsolete; SaveMail and ReadItem do not share request or response types.
            return _impl.SaveMail(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.SendAdminNotificationResponse SendAdminNotification(Internal.SendAdminNotification p)
        {
            return _impl.SendAdminNotification(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.SendLocationSummariesResponse SendLocationSummaries(Internal.SendLocationSummaries p)
        {
            return _impl.SendLocationSummaries(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.SendNonDeliveryReportResponse SendNonDeliveryReport(Internal.SendNonDeliveryReport p)
        {
            return _impl.SendNonDeliveryReport(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.SetDebugLogLevelResponse SetDebugLogLevel(Internal.SetDebugLogLevel p)
        {
            // Setting a log level or state is not remembered here. A later GetDebugLogLevel or
            // GetDebugLogState call goes back through _impl.
            return _impl.SetDebugLogLevel(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.SetDebugLogStateResponse SetDebugLogState(Internal.SetDebugLogState p)
        {
            return _impl.SetDebugLogState(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.SetLabelsResponse SetLabels(Internal.SetLabels p)
        {
            return _impl.SetLabels(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.StartSupportCollectorResponse StartSupportCollector(Internal.StartSupportCollector p)
        {
            // Forwarded unchanged; this method waits only as long as the _impl call takes, with no
            // extra timeout logic beyond what the binding supplies.
            return _impl.StartSupportCollector(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.TeachLocationResponse TeachLocation(Internal.TeachLocation p)
        {
            return _impl.TeachLocation(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.TenantProvisionedUpdateResponse TenantProvisionedUpdate(Internal.TenantProvisionedUpdate p)
        {
            return _impl.TenantProvisionedUpdate(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.TestArchiveResponse TestArchive(Internal.TestArchive p)
        {
            return _impl.TestArchive(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.TestCurrentEnginesDataResponse TestCurrentEnginesData(Internal.TestCurrentEnginesData p)
        {
            return _impl.TestCurrentEnginesData(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.TestCurrentScannersResponse TestCurrentScanners(Internal.TestCurrentScanners p)
        {
            return _impl.TestCurrentScanners(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("14.0;DCC is no longer supported")]
        public Internal.TestDCCResponse TestDCC(Internal.TestDCC p)
        {
            // Obsolete marker only; the call still builds a client and reaches _impl like every
            // other method.
            return _impl.TestDCC(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.TestTnef2MimeResponse TestTnef2Mime(Internal.TestTnef2Mime p)
        {
            return _impl.TestTnef2Mime(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.TrailerPreviewResponse TrailerPreview(Internal.TrailerPreview p)
        {
            return _impl.TrailerPreview(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.TryReloadLicenseResponse TryReloadLicense(Internal.TryReloadLicense p)
        {
            // Forwarded unchanged. Whether a reload actually happened has to be read from the
            // returned response; the wrapper does not inspect it.
            return _impl.TryReloadLicense(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.ViewItemResponse ViewItem(Internal.ViewItem p)
        {
            return _impl.ViewItem(MyClient, p);
        }

        /// <inheritdoc />
        [Obsolete("Use ViewItem instead (01/2009)")]
        public Internal.ViewMailResponse ViewMail(Internal.ViewMail p)
        {
            // Obsolete, with its own types that differ from ViewItem's.
            return _impl.ViewMail(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.UpdateEnginesResponse UpdateEngines(Internal.UpdateEngines p)
        {
            return _impl.UpdateEngines(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.UpdateEnginesDataResponse UpdateEnginesData(Internal.UpdateEnginesData p)
        {
            // UpdateEngines and UpdateEnginesData are separate calls on separate clients. Any
            // ordering between them is left to the caller.
            return _impl.UpdateEnginesData(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.UBWGetUsersInDatabaseResponse UBWGetUsersInDatabase(Internal.UBWGetUsersInDatabase p)
        {
            return _impl.UBWGetUsersInDatabase(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.UBWGetListForUserResponse UBWGetListForUser(Internal.UBWGetListForUser p)
        {
            return _impl.UBWGetListForUser(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.UBWGetListForUserExResponse UBWGetListForUserEx(Internal.UBWGetListForUserEx p)
        {
            // UBWGetListForUserEx uses its own request and response types, distinct from
            // UBWGetListForUser.
            return _impl.UBWGetListForUserEx(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.UBWAddToListOfUserResponse UBWAddToListOfUser(Internal.UBWAddToListOfUser p)
        {
            return _impl.UBWAddToListOfUser(MyClient, p);
        }

        /// <inheritdoc />
        public Internal.UBWRemoveFromListOfUserResponse UBWRemoveFromListOfUser(Internal.UBWRemoveFromListOfUser p)
        {
            // The remove call is independent of any earlier add. This class keeps no copy of the
            // list, so each change goes straight through _impl on a new client.
            return _impl.UBWRemoveFromListOfUser(MyClient, p);
        }
    }
}
