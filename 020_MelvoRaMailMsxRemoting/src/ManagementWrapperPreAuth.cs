/*
 * Adds HTTP Basic authentication to each management call by wrapping another
 * IManagementWrapperInternal and passing every call on to it. For each operation, the wrapper
 * opens an OperationContextScope on the client's inner channel. SetAuthHeader then places an
 * Authorization header into that scope's outgoing message properties. After that, the same-named
 * method on the wrapped instance is called with the client and request unchanged. The header is
 * rebuilt from the client's current user name and password on every call and nothing is kept
 * between calls. Disposing the scope when the forwarded call returns or throws removes the context
 * that carries the header.
 */
using System;
using System.Net;
using System.ServiceModel.Channels;

namespace MelvoRa.Mail.Msx.Remoting
{
    /// <summary>
    /// Implements the same interface it wraps, so it can be layered in front of any other
    /// implementation of it. It holds no state beyond the wrapped instance. Each of its public
    /// methods adds only the scope and header step before forwarding.
    /// </summary>
    class ManagementWrapperPreAuth : IManagementWrapperInternal
    {
        /// <summary>
        /// Does the actual work of every operation. It is never checked for null, so a null value
        /// shows up as a NullReferenceException on the first forwarded call, after the header has
        /// already been placed.
        /// </summary>
        readonly IManagementWrapperInternal _parent;
        /// <summary>
        /// Stores the inner implementation as given. The field is readonly, so pointing the wrapper
        /// at a different target means constructing a new instance.
        /// </summary>
        public ManagementWrapperPreAuth(IManagementWrapperInternal parent) { _parent = parent; }

        // Perform basic HTTP authentication.
        // Obviously not very secure (Base64 unlocks password).
        private static void SetAuthHeader(Internal.managementPortTypeClient c) {
            // Must run while an OperationContextScope is active, because the last step writes to
            // OperationContext.Current, which is null without an active context and would throw.
            // The credentials are read from the client on every call, so changing them between
            // calls affects the next request.
            var un = c.ClientCredentials.UserName;
            // A null user name means no header: the outgoing properties are left untouched and the
            // caller still forwards to the wrapped instance without this Authorization value. An
            // empty but non-null user name does not stop here and still produces a header.
            if (un.UserName == null) return;
            // Builds the user:password pair that Basic authentication expects. A null password
            // concatenates as an empty string, so user "ab" with no password gives "ab:", and an
            // empty user name with password "cd" gives ":cd".
            var authHeader = un.UserName + ":" + un.Password;
            // UTF-8 decides how non-ASCII characters in either part reach the server. Example:
            // "ab:cd" becomes the bytes 61 62 3A 63 64, which Base64 turns into "YWI6Y2Q=", so the
            // header value reads "Basic YWI6Y2Q=".
            var bytes = System.Text.Encoding.UTF8.GetBytes(authHeader);
            // A new HttpRequestMessageProperty holding only the Authorization header is created
            // per call. The collection initializer sets the header through the WebHeaderCollection
            // indexer, which replaces any value under that name rather than appending one.
            var m = new HttpRequestMessageProperty {
                Headers = { [HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(bytes) }
            };
            // Registering the property under HttpRequestMessageProperty.Name lets the HTTP
            // transport copy these headers onto the outgoing request. The indexer overwrites any
            // property already stored under that key in the current context, so an
            // HttpRequestMessageProperty added earlier in the same scope, with its other headers,
            // would be replaced.
            System.ServiceModel.OperationContext.Current.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = m;
        }
        /// <summary>
        /// The scope makes a new OperationContext current for c.InnerChannel. SetAuthHeader has to
        /// come after the scope opens because it writes into that context, and the forwarded call
        /// has to run inside the using block so the header is still attached when the request goes
        /// out. Disposing the scope restores the previous context even when _parent throws, and
        /// exceptions pass through unchanged since nothing is caught. Every method below repeats
        /// this shape.
        /// </summary>
        public Internal.BlockMultipleItemsResponse BlockMultipleItems(Internal.managementPortTypeClient c, Internal.BlockMultipleItems p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.BlockMultipleItems(c, p); } }
        /// <summary>
        /// The Sync variant goes through exactly the same steps as the batch call above. The
        /// request p is passed on untouched, so any checking of its contents happens in the wrapped
        /// implementation, not here.
        /// </summary>
        public Internal.BlockItemSyncResponse BlockItemSync(Internal.managementPortTypeClient c, Internal.BlockItemSync p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.BlockItemSync(c, p); } }
        /// <summary>
        /// SetAuthHeader makes no distinction between operations, so every call gets the header.
        /// The response object from _parent is handed back as is, null included.
        /// </summary>
        public Internal.CheckConfigResponse CheckConfig(Internal.managementPortTypeClient c, Internal.CheckConfig p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.CheckConfig(c, p); } }
        public Internal.ClassifyMultipleItemsResponse ClassifyMultipleItems(Internal.managementPortTypeClient c, Internal.ClassifyMultipleItems p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ClassifyMultipleItems(c, p); } }
        /// <summary>
        /// Each of these three calls opens its own scope, so the header placed for one is gone
        /// before the next starts. A caller issuing them in sequence has the credentials read and
        /// encoded three separate times.
        /// </summary>
        public Internal.ConfigLockResponse ConfigLock(Internal.managementPortTypeClient c, Internal.ConfigLock p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ConfigLock(c, p); } }
        public Internal.ConfigLockedByResponse ConfigLockedBy(Internal.managementPortTypeClient c, Internal.ConfigLockedBy p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ConfigLockedBy(c, p); } }
        public Internal.ConfigUnlockResponse ConfigUnlock(Internal.managementPortTypeClient c, Internal.ConfigUnlock p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ConfigUnlock(c, p); } }
        /// <summary>
        /// ObsoleteAttribute only raises compiler warnings where code refers to this class's member
        /// directly. Calls made through an IManagementWrapperInternal reference bind to the
        /// interface member and are not flagged. Either way, the body still forwards like every
        /// other method.
        /// </summary>
        [Obsolete("18.0;use ConfigEntities_GetBulk instead")]
        public Internal.ConfigEntitiesGetBySchemaResponse ConfigEntitiesGetBySchema(Internal.managementPortTypeClient c, Internal.ConfigEntitiesGetBySchema p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ConfigEntitiesGetBySchema(c, p); } }
        /// <summary>
        /// The replacement named in the attribute above follows the identical forwarding path, so
        /// moving callers from the obsolete method to this one changes nothing about how they
        /// authenticate.
        /// </summary>
        public Internal.ConfigEntitiesGetBulkResponse ConfigEntitiesGetBulk(Internal.managementPortTypeClient c, Internal.ConfigEntitiesGetBulk p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ConfigEntitiesGetBulk(c, p); } }
        /// <summary>
        /// There is no retry or fallback here. If the wrapped call fails, the scope is disposed and
        /// the exception leaves this method as it was thrown, with no second attempt using other
        /// credentials.
        /// </summary>
        public Internal.ConfigEntitiesUpdateResponse ConfigEntitiesUpdate(Internal.managementPortTypeClient c, Internal.ConfigEntitiesUpdate p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ConfigEntitiesUpdate(c, p); } }
        /// <summary>
        /// The same client c is used both to open the scope and as the argument to _parent, so the
        /// wrapped implementation receives the very client whose channel the header context was
        /// created for.
        /// </summary>
        public Internal.CopyLocationItemsResponse CopyLocationItems(Internal.managementPortTypeClient c, Internal.CopyLocationItems p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.CopyLocationItems(c, p); } }
        /// <summary>
        /// Each operation has its own request and response types, so there is no generic forwarding
        /// path. An operation added to the interface needs its own method here with the same scope,
        /// header and forward steps.
        /// </summary>
        public Internal.GetDebugLogLevelResponse GetDebugLogLevel(Internal.managementPortTypeClient c, Internal.GetDebugLogLevel p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetDebugLogLevel(c, p); } }
        /// <summary>
        /// Paired with the getter above, it shares no context with it: each call builds and
        /// discards its own scope, so calling them back to back costs two separate header
        /// constructions.
        /// </summary>
        public Internal.GetDebugLogStateResponse GetDebugLogState(Internal.managementPortTypeClient c, Internal.GetDebugLogState p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetDebugLogState(c, p); } }
        /// <summary>
        /// Destructive-sounding operations get no extra gate in this class. The only condition
        /// applied is the null user name check in SetAuthHeader, and the call reaches _parent
        /// whether or not a header was added.
        /// </summary>
        public Internal.DeleteMultipleItemsResponse DeleteMultipleItems(Internal.managementPortTypeClient c, Internal.DeleteMultipleItems p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.DeleteMultipleItems(c, p); } }
        /// <summary>
        /// The single-item Sync form and the batch form above differ only in request and response
        /// types as far as this wrapper is concerned. Both get identical header handling.
        /// </summary>
        public Internal.DeleteItemSyncResponse DeleteItemSync(Internal.managementPortTypeClient c, Internal.DeleteItemSync p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.DeleteItemSync(c, p); } }
        /// <summary>
        /// The obsolete batch variant keeps the full forwarding body, so existing callers still
        /// work and authenticate exactly as callers of the replacement do, apart from the compiler
        /// warning.
        /// </summary>
        [Obsolete("Use DeleteMultipleItems instead (01/2009)")]
        public Internal.DeleteMultipleMailsResponse DeleteMultipleMails(Internal.managementPortTypeClient c, Internal.DeleteMultipleMails p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.DeleteMultipleMails(c, p); } }
        /// <summary>
        /// Enable and disable are independent calls. Nothing here remembers whether a previous call
        /// succeeded, so the order and pairing of these two is left to the caller.
        /// </summary>
        public Internal.DisableGrabberResponse DisableGrabber(Internal.managementPortTypeClient c, Internal.DisableGrabber p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.DisableGrabber(c, p); } }
        public Internal.EnableGrabberResponse EnableGrabber(Internal.managementPortTypeClient c, Internal.EnableGrabber p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.EnableGrabber(c, p); } }
        /// <summary>
        /// Both earlier rescan variants still forward normally. The variant the attribute text
        /// points to appears below with the same body, so switching between them does not affect
        /// authentication.
        /// </summary>
        [Obsolete("superseded by Ews_ForceRescan3")]
        public Internal.EwsForceRescanResponse EwsForceRescan(Internal.managementPortTypeClient c, Internal.EwsForceRescan p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.EwsForceRescan(c, p); } }
        [Obsolete("superseded by Ews_ForceRescan3")]
        public Internal.EwsForceRescan2Response EwsForceRescan2(Internal.managementPortTypeClient c, Internal.EwsForceRescan2 p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.EwsForceRescan2(c, p); } }
        /// <summary>
        /// The current rescan variant uses the same scope-per-call pattern. The header is derived
        /// from the client credentials at call time, not from anything inside p.
        /// </summary>
        public Internal.EwsForceRescan3Response EwsForceRescan3(Internal.managementPortTypeClient c, Internal.EwsForceRescan3 p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.EwsForceRescan3(c, p); } }
        /// <summary>
        /// The request is forwarded without inspection, and the returned response is not filtered
        /// or transformed by this layer.
        /// </summary>
        public Internal.EwsGetMailboxesResponse EwsGetMailboxes(Internal.managementPortTypeClient c, Internal.EwsGetMailboxes p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.EwsGetMailboxes(c, p); } }
        public Internal.EwsScanSupportedResponse EwsScanSupported(Internal.managementPortTypeClient c, Internal.EwsScanSupported p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.EwsScanSupported(c, p); } }
        /// <summary>
        /// The identity sent in the header comes only from c.ClientCredentials.UserName, never from
        /// fields inside the forwarded request, so a request describing another user still
        /// authenticates as the client's configured user.
        /// </summary>
        public Internal.ForwardUserRequestResponse ForwardUserRequest(Internal.managementPortTypeClient c, Internal.ForwardUserRequest p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ForwardUserRequest(c, p); } }
        /// <summary>
        /// The attribute warns that the replacement returns a different response format. This
        /// wrapper does not convert between the two; each method returns exactly the response type
        /// _parent produces for it.
        /// </summary>
        [Obsolete(@"Use GetAttachmentListEx instead (Bug#8093; 01/2012);
Beware of different response format!
Is still in use in VB frontend!")]
        public Internal.GetAttachmentListResponse GetAttachmentList(Internal.managementPortTypeClient c, Internal.GetAttachmentList p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetAttachmentList(c, p); } }
        public Internal.GetAttachmentListExResponse GetAttachmentListEx(Internal.managementPortTypeClient c, Internal.GetAttachmentListEx p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetAttachmentListEx(c, p); } }
        /// <summary>
        /// The Dime and Mtom variants share the same header step. The Basic header is an HTTP-level
        /// message property, so it applies however the message body is encoded.
        /// </summary>
        public Internal.GetAttachmentDimeResponse GetAttachmentDime(Internal.managementPortTypeClient c, Internal.GetAttachmentDime p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetAttachmentDime(c, p); } }
        public Internal.GetAttachmentMtomResponse GetAttachmentMtom(Internal.managementPortTypeClient c, Internal.GetAttachmentMtom p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetAttachmentMtom(c, p); } }
        /// <summary>
        /// A status query travels through the same scope as any change operation, so a missing user
        /// name affects reads and writes alike.
        /// </summary>
        public Internal.GetConfigStatusResponse GetConfigStatus(Internal.managementPortTypeClient c, Internal.GetConfigStatus p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetConfigStatus(c, p); } }
        /// <summary>
        /// The configuration is returned exactly as _parent produced it. This layer keeps no copy
        /// of it and does not cache it between calls.
        /// </summary>
        public Internal.GetConfigurationResponse GetConfiguration(Internal.managementPortTypeClient c, Internal.GetConfiguration p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetConfiguration(c, p); } }
        public Internal.GetLastEwsScanStatusResponse GetLastEwsScanStatus(Internal.managementPortTypeClient c, Internal.GetLastEwsScanStatus p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLastEwsScanStatus(c, p); } }
        public Internal.GetLastEwsScanStatusDataResponse GetLastEwsScanStatusData(Internal.managementPortTypeClient c, Internal.GetLastEwsScanStatusData p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLastEwsScanStatusData(c, p); } }
        /// <summary>
        /// Licence queries get no special treatment here. Both GetLicense and GetLicenseStatus
        /// rebuild the header from the client's credentials on every call.
        /// </summary>
        public Internal.GetLicenseResponse GetLicense(Internal.managementPortTypeClient c, Internal.GetLicense p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLicense(c, p); } }
        public Internal.GetLicenseStatusResponse GetLicenseStatus(Internal.managementPortTypeClient c, Internal.GetLicenseStatus p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLicenseStatus(c, p); } }
        /// <summary>
        /// The plain and Ex content variants are independent wrappers with separate request types.
        /// Whichever one a caller chooses, the header is added the same way.
        /// </summary>
        public Internal.GetLocationContentResponse GetLocationContent(Internal.managementPortTypeClient c, Internal.GetLocationContent p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLocationContent(c, p); } }
        public Internal.GetLocationContentExResponse GetLocationContentEx(Internal.managementPortTypeClient c, Internal.GetLocationContentEx p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLocationContentEx(c, p); } }
        /// <summary>
        /// GetLocationList and GetLocationListForUser both authenticate with the client's
        /// credentials. Any user named in p is passed through and plays no part in the
        /// Authorization value.
        /// </summary>
        public Internal.GetLocationListResponse GetLocationList(Internal.managementPortTypeClient c, Internal.GetLocationList p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLocationList(c, p); } }
        public Internal.GetLocationListForUserResponse GetLocationListForUser(Internal.managementPortTypeClient c, Internal.GetLocationListForUser p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLocationListForUser(c, p); } }
        /// <summary>
        /// Forwarded like the rest. Whatever paging or selection p describes is handled entirely by
        /// the wrapped implementation.
        /// </summary>
        public Internal.GetLocationSumDataResponse GetLocationSumData(Internal.managementPortTypeClient c, Internal.GetLocationSumData p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLocationSumData(c, p); } }
        /// <summary>
        /// The obsolete commit variant is still fully forwarded, so callers that have not yet moved
        /// to the replacement keep working unchanged.
        /// </summary>
        [Obsolete("2022-04 still active in code;can be replaced by GetQuarItemsDataCommit")]
        public Internal.GetLocationSumDataCommitResponse GetLocationSumDataCommit(Internal.managementPortTypeClient c, Internal.GetLocationSumDataCommit p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetLocationSumDataCommit(c, p); } }
        /// <summary>
        /// The Latest, Biggest and Slowest queries are three separate forwarded calls, each with
        /// its own scope and freshly encoded header. No result is shared or combined here.
        /// </summary>
        public Internal.GetProcessedLatestResponse GetProcessedLatest(Internal.managementPortTypeClient c, Internal.GetProcessedLatest p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetProcessedLatest(c, p); } }
        public Internal.GetProcessedBiggestResponse GetProcessedBiggest(Internal.managementPortTypeClient c, Internal.GetProcessedBiggest p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetProcessedBiggest(c, p); } }
        public Internal.GetProcessedSlowestResponse GetProcessedSlowest(Internal.managementPortTypeClient c, Internal.GetProcessedSlowest p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetProcessedSlowest(c, p); } }
        /// <summary>
        /// Though marked obsolete, this method still opens a scope and forwards, so any caller that
        /// reaches it through the interface gets the normal behaviour.
        /// </summary>
        [Obsolete("unused;GetProcessed* methods already collect details")]
        public Internal.GetProcessedDetailsResponse GetProcessedDetails(Internal.managementPortTypeClient c, Internal.GetProcessedDetails p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetProcessedDetails(c, p); } }
        /// <summary>
        /// Setting and reading the hold state are separate calls with separate scopes. This wrapper
        /// keeps no flag of its own, so the answer to IsProcessedEmailsOnHold comes only from
        /// _parent.
        /// </summary>
        public Internal.HoldProcessedEmailsResponse HoldProcessedEmails(Internal.managementPortTypeClient c, Internal.HoldProcessedEmails p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.HoldProcessedEmails(c, p); } }
        public Internal.IsProcessedEmailsOnHoldResponse IsProcessedEmailsOnHold(Internal.managementPortTypeClient c, Internal.IsProcessedEmailsOnHold p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.IsProcessedEmailsOnHold(c, p); } }
        /// <summary>
        /// Debug output requests pass through unchanged. The wrapper itself writes nothing to any
        /// log.
        /// </summary>
        public Internal.GetRecentDebugOutputResponse GetRecentDebugOutput(Internal.managementPortTypeClient c, Internal.GetRecentDebugOutput p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetRecentDebugOutput(c, p); } }
        public Internal.GetReportContentResponse GetReportContent(Internal.managementPortTypeClient c, Internal.GetReportContent p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetReportContent(c, p); } }
        /// <summary>
        /// GetServerStatus and GetServerStatusData differ only in their request and response types
        /// here. Both carry the same Authorization header.
        /// </summary>
        public Internal.GetServerStatusResponse GetServerStatus(Internal.managementPortTypeClient c, Internal.GetServerStatus p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetServerStatus(c, p); } }
        public Internal.GetServerStatusDataResponse GetServerStatusData(Internal.managementPortTypeClient c, Internal.GetServerStatusData p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetServerStatusData(c, p); } }
        /// <summary>
        /// The timezone response is handed back untouched. Any conversion of times found in other
        /// responses is up to the caller.
        /// </summary>
        public Internal.GetServerTimezoneResponse GetServerTimezone(Internal.managementPortTypeClient c, Internal.GetServerTimezone p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetServerTimezone(c, p); } }
        /// <summary>
        /// Obsolete quarantine wrappers keep the standard body, so they continue to authenticate
        /// and forward exactly like their replacements.
        /// </summary>
        [Obsolete("Use GetLocationContentEx instead (01/2014)")]
        public Internal.GetQuarantineContentResponse GetQuarantineContent(Internal.managementPortTypeClient c, Internal.GetQuarantineContent p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetQuarantineContent(c, p); } }
        [Obsolete("Use GetLocationList instead (01/2014)")]
        public Internal.GetQuarantineListResponse GetQuarantineList(Internal.managementPortTypeClient c, Internal.GetQuarantineList p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetQuarantineList(c, p); } }
        /// <summary>
        /// Also obsolete and still forwarding. The replacement pair named in the attribute is the
        /// next two methods, which follow the same pattern.
        /// </summary>
        [Obsolete("Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)")]
        public Internal.GetUserQuarantineDataResponse GetUserQuarantineData(Internal.managementPortTypeClient c, Internal.GetUserQuarantineData p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetUserQuarantineData(c, p); } }
        /// <summary>
        /// Data and Commit are separate forwarded calls with separate scopes. The wrapper carries
        /// nothing from the first into the second, so any pairing between them is up to the caller.
        /// </summary>
        public Internal.GetQuarItemsDataResponse GetQuarItemsData(Internal.managementPortTypeClient c, Internal.GetQuarItemsData p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetQuarItemsData(c, p); } }
        public Internal.GetQuarItemsDataCommitResponse GetQuarItemsDataCommit(Internal.managementPortTypeClient c, Internal.GetQuarItemsDataCommit p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetQuarItemsDataCommit(c, p); } }
        /// <summary>
        /// GetVersion is authenticated too. Without a user name it is still sent, just without this
        /// header.
        /// </summary>
        public Internal.GetVersionResponse GetVersion(Internal.managementPortTypeClient c, Internal.GetVersion p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.GetVersion(c, p); } }
        /// <summary>
        /// The request p is passed straight through, so any state change on the server comes from
        /// _parent's handling alone.
        /// </summary>
        public Internal.IncrementAvapiScannerVersionResponse IncrementAvapiScannerVersion(Internal.managementPortTypeClient c, Internal.IncrementAvapiScannerVersion p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.IncrementAvapiScannerVersion(c, p); } }
        public Internal.IsFeatureLicensedResponse IsFeatureLicensed(Internal.managementPortTypeClient c, Internal.IsFeatureLicensed p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.IsFeatureLicensed(c, p); } }
        public Internal.IsGrabberEnabledResponse IsGrabberEnabled(Internal.managementPortTypeClient c, Internal.IsGrabberEnabled p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.IsGrabberEnabled(c, p); } }
        /// <summary>
        /// No local state is updated when a new configuration is announced. This layer only
        /// forwards the notification request and returns the response.
        /// </summary>
        public Internal.NewConfigAvailableResponse NewConfigAvailable(Internal.managementPortTypeClient c, Internal.NewConfigAvailable p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.NewConfigAvailable(c, p); } }
        public Internal.PurgeLocationResponse PurgeLocation(Internal.managementPortTypeClient c, Internal.PurgeLocation p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PurgeLocation(c, p); } }
        /// <summary>
        /// Configuration writes travel with the same header as reads. Any locking through
        /// ConfigLock and ConfigUnlock is left to the caller to sequence around this call.
        /// </summary>
        public Internal.PutConfigurationResponse PutConfiguration(Internal.managementPortTypeClient c, Internal.PutConfiguration p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PutConfiguration(c, p); } }
        /// <summary>
        /// The obsolete licence upload still forwards. The two replacements follow, and all three
        /// use the same scope and header steps.
        /// </summary>
        [Obsolete("unknown;use PutLicense2 or PutLicenseThrows")]
        public Internal.PutLicenseResponse PutLicense(Internal.managementPortTypeClient c, Internal.PutLicense p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PutLicense(c, p); } }
        public Internal.PutLicense2Response PutLicense2(Internal.managementPortTypeClient c, Internal.PutLicense2 p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PutLicense2(c, p); } }
        public Internal.PutLicenseThrowsResponse PutLicenseThrows(Internal.managementPortTypeClient c, Internal.PutLicenseThrows p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PutLicenseThrows(c, p); } }
        /// <summary>
        /// Forwarded without examining p, so the size and contents of the request body are not
        /// limited by this layer.
        /// </summary>
        public Internal.PutLDIFResponse PutLDIF(Internal.managementPortTypeClient c, Internal.PutLDIF p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PutLDIF(c, p); } }
        /// <summary>
        /// The obsolete Add variants in this family all keep the standard body. Moving to the
        /// Create and Update methods changes which request type is built, not how the call
        /// authenticates.
        /// </summary>
        [Obsolete("18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019")]
        public Internal.PwdMgmtAddEntryByDomResponse PwdMgmtAddEntryByDom(Internal.managementPortTypeClient c, Internal.PwdMgmtAddEntryByDom p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtAddEntryByDom(c, p); } }
        /// <summary>
        /// Create and Update are separate forwarded calls. This wrapper does not check for existing
        /// entries before either one; that decision belongs to the wrapped implementation.
        /// </summary>
        public Internal.PwdMgmtCreateEntryByDomResponse PwdMgmtCreateEntryByDom(Internal.managementPortTypeClient c, Internal.PwdMgmtCreateEntryByDom p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtCreateEntryByDom(c, p); } }
        public Internal.PwdMgmtUpdateEntryByDomResponse PwdMgmtUpdateEntryByDom(Internal.managementPortTypeClient c, Internal.PwdMgmtUpdateEntryByDom p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtUpdateEntryByDom(c, p); } }
        [Obsolete("17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)")]
        public Internal.PwdMgmtAddEntryByRecResponse PwdMgmtAddEntryByRec(Internal.managementPortTypeClient c, Internal.PwdMgmtAddEntryByRec p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtAddEntryByRec(c, p); } }
        [Obsolete("18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)")]
        public Internal.PwdMgmtAddEntryByRecSMSResponse PwdMgmtAddEntryByRecSMS(Internal.managementPortTypeClient c, Internal.PwdMgmtAddEntryByRecSMS p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtAddEntryByRecSMS(c, p); } }
        public Internal.PwdMgmtCreateEntryByRecSMSResponse PwdMgmtCreateEntryByRecSMS(Internal.managementPortTypeClient c, Internal.PwdMgmtCreateEntryByRecSMS p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtCreateEntryByRecSMS(c, p); } }
        public Internal.PwdMgmtUpdateEntryByRecSMSResponse PwdMgmtUpdateEntryByRecSMS(Internal.managementPortTypeClient c, Internal.PwdMgmtUpdateEntryByRecSMS p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtUpdateEntryByRecSMS(c, p); } }
        [Obsolete("17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)")]
        public Internal.PwdMgmtAddEntryBySndAndRecResponse PwdMgmtAddEntryBySndAndRec(Internal.managementPortTypeClient c, Internal.PwdMgmtAddEntryBySndAndRec p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtAddEntryBySndAndRec(c, p); } }
        [Obsolete("18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)")]
        public Internal.PwdMgmtAddEntryBySndRecSMSResponse PwdMgmtAddEntryBySndRecSMS(Internal.managementPortTypeClient c, Internal.PwdMgmtAddEntryBySndRecSMS p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtAddEntryBySndRecSMS(c, p); } }
        public Internal.PwdMgmtCreateEntryBySndRecSMSResponse PwdMgmtCreateEntryBySndRecSMS(Internal.managementPortTypeClient c, Internal.PwdMgmtCreateEntryBySndRecSMS p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtCreateEntryBySndRecSMS(c, p); } }
        public Internal.PwdMgmtUpdateEntryBySndRecSMSResponse PwdMgmtUpdateEntryBySndRecSMS(Internal.managementPortTypeClient c, Internal.PwdMgmtUpdateEntryBySndRecSMS p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtUpdateEntryBySndRecSMS(c, p); } }
        /// <summary>
        /// The two delete variants take different request shapes (general and by ids) but pass
        /// through identically. Neither response is examined here.
        /// </summary>
        public Internal.PwdMgmtDeleteEntriesResponse PwdMgmtDeleteEntries(Internal.managementPortTypeClient c, Internal.PwdMgmtDeleteEntries p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtDeleteEntries(c, p); } }
        public Internal.PwdMgmtDeleteEntriesByIdsResponse PwdMgmtDeleteEntriesByIds(Internal.managementPortTypeClient c, Internal.PwdMgmtDeleteEntriesByIds p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtDeleteEntriesByIds(c, p); } }
        public Internal.PwdMgmtGetEntriesResponse PwdMgmtGetEntries(Internal.managementPortTypeClient c, Internal.PwdMgmtGetEntries p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtGetEntries(c, p); } }
        public Internal.PwdMgmtGetEntriesByMgrResponse PwdMgmtGetEntriesByMgr(Internal.managementPortTypeClient c, Internal.PwdMgmtGetEntriesByMgr p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtGetEntriesByMgr(c, p); } }
        /// <summary>
        /// The response from this call is returned as is. This class stores nothing from it and
        /// writes nothing from it to any log.
        /// </summary>
        public Internal.PwdMgmtGetPasswordByIdentifierResponse PwdMgmtGetPasswordByIdentifier(Internal.managementPortTypeClient c, Internal.PwdMgmtGetPasswordByIdentifier p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtGetPasswordByIdentifier(c, p); } }
        /// <summary>
        /// Sending a password and fetching one are separate operations with separate scopes. Each
        /// re-encodes the client's own credentials for the header.
        /// </summary>
        public Internal.PwdMgmtSendPasswordByIdentifierResponse PwdMgmtSendPasswordByIdentifier(Internal.managementPortTypeClient c, Internal.PwdMgmtSendPasswordByIdentifier p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtSendPasswordByIdentifier(c, p); } }
        public Internal.PwdMgmtGetManagersResponse PwdMgmtGetManagers(Internal.managementPortTypeClient c, Internal.PwdMgmtGetManagers p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.PwdMgmtGetManagers(c, p); } }
        /// <summary>
        /// ReadItem and ReadItemMtom differ only in response type at this level. The header and
        /// scope handling are the same.
        /// </summary>
        public Internal.ReadItemResponse ReadItem(Internal.managementPortTypeClient c, Internal.ReadItem p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ReadItem(c, p); } }
        public Internal.ReadItemMtomResponse ReadItemMtom(Internal.managementPortTypeClient c, Internal.ReadItemMtom p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ReadItemMtom(c, p); } }
        /// <summary>
        /// The forwarded call runs synchronously inside the using block, which keeps creating and
        /// disposing the scope on one thread, as OperationContextScope requires.
        /// </summary>
        public Internal.RebuildUserQuarantineResponse RebuildUserQuarantine(Internal.managementPortTypeClient c, Internal.RebuildUserQuarantine p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RebuildUserQuarantine(c, p); } }
        /// <summary>
        /// The Relay methods use the same client c and credentials as the direct calls. This layer
        /// adds no separate authentication for relayed operations.
        /// </summary>
        public Internal.RelayBlockMultipleItemsResponse RelayBlockMultipleItems(Internal.managementPortTypeClient c, Internal.RelayBlockMultipleItems p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayBlockMultipleItems(c, p); } }
        public Internal.RelayDeleteMultipleItemsResponse RelayDeleteMultipleItems(Internal.managementPortTypeClient c, Internal.RelayDeleteMultipleItems p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayDeleteMultipleItems(c, p); } }
        public Internal.RelayGetAttachmentListExResponse RelayGetAttachmentListEx(Internal.managementPortTypeClient c, Internal.RelayGetAttachmentListEx p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayGetAttachmentListEx(c, p); } }
        public Internal.RelayGetAttachmentDimeResponse RelayGetAttachmentDime(Internal.managementPortTypeClient c, Internal.RelayGetAttachmentDime p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayGetAttachmentDime(c, p); } }
        public Internal.RelayGetAttachmentMtomResponse RelayGetAttachmentMtom(Internal.managementPortTypeClient c, Internal.RelayGetAttachmentMtom p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayGetAttachmentMtom(c, p); } }
        /// <summary>
        /// Each relay method gets its own scope, so a sequence of relay calls never shares a header
        /// instance.
        /// </summary>
        public Internal.RelayResendMultipleItemsResponse RelayResendMultipleItems(Internal.managementPortTypeClient c, Internal.RelayResendMultipleItems p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayResendMultipleItems(c, p); } }
        public Internal.RelayViewItemResponse RelayViewItem(Internal.managementPortTypeClient c, Internal.RelayViewItem p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayViewItem(c, p); } }
        /// <summary>
        /// The per-user list operations identify the user only through fields of p. The
        /// Authorization header still carries the client's credentials, not that user's.
        /// </summary>
        public Internal.RelayUBWGetListForUserResponse RelayUBWGetListForUser(Internal.managementPortTypeClient c, Internal.RelayUBWGetListForUser p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayUBWGetListForUser(c, p); } }
        public Internal.RelayUBWAddToListOfUserResponse RelayUBWAddToListOfUser(Internal.managementPortTypeClient c, Internal.RelayUBWAddToListOfUser p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayUBWAddToListOfUser(c, p); } }
        public Internal.RelayUBWRemoveFromListOfUserResponse RelayUBWRemoveFromListOfUser(Internal.managementPortTypeClient c, Internal.RelayUBWRemoveFromListOfUser p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.RelayUBWRemoveFromListOfUser(c, p); } }
        /// <summary>
        /// Forwarded unchanged; what gets delivered where is decided entirely by _parent and the
        /// server.
        /// </summary>
        public Internal.ReleaseToMailboxResponse ReleaseToMailbox(Internal.managementPortTypeClient c, Internal.ReleaseToMailbox p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ReleaseToMailbox(c, p); } }
        public Internal.ResendMultipleItemsResponse ResendMultipleItems(Internal.managementPortTypeClient c, Internal.ResendMultipleItems p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ResendMultipleItems(c, p); } }
        public Internal.ResendItemSyncResponse ResendItemSync(Internal.managementPortTypeClient c, Internal.ResendItemSync p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ResendItemSync(c, p); } }
        /// <summary>
        /// The obsolete resend wrapper keeps working through the standard body, with the same
        /// authentication as ResendMultipleItems.
        /// </summary>
        [Obsolete("Use ResendMultipleItems instead (05/2008)")]
        public Internal.ResendMultipleMailsResponse ResendMultipleMails(Internal.managementPortTypeClient c, Internal.ResendMultipleMails p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ResendMultipleMails(c, p); } }
        public Internal.ResetDebugLogLevelsResponse ResetDebugLogLevels(Internal.managementPortTypeClient c, Internal.ResetDebugLogLevels p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ResetDebugLogLevels(c, p); } }
        /// <summary>
        /// Obsolete but still forwarding. Its replacement, ReadItem, above uses the identical
        /// wrapper body.
        /// </summary>
        [Obsolete("Use ReadItem instead (07/2017)")]
        public Internal.SaveMailResponse SaveMail(Internal.managementPortTypeClient c, Internal.SaveMail p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.SaveMail(c, p); } }
        /// <summary>
        /// Notification and report sends are forwarded once per call. Nothing here retries them or
        /// suppresses duplicates.
        /// </summary>
        public Internal.SendAdminNotificationResponse SendAdminNotification(Internal.managementPortTypeClient c, Internal.SendAdminNotification p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.SendAdminNotification(c, p); } }
        public Internal.SendLocationSummariesResponse SendLocationSummaries(Internal.managementPortTypeClient c, Internal.SendLocationSummaries p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.SendLocationSummaries(c, p); } }
        public Internal.SendNonDeliveryReportResponse SendNonDeliveryReport(Internal.managementPortTypeClient c, Internal.SendNonDeliveryReport p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.SendNonDeliveryReport(c, p); } }
        /// <summary>
        /// The debug setters mirror the getters near the top. The wrapper keeps no copy of the
        /// level or state, so reading back always goes to _parent.
        /// </summary>
        public Internal.SetDebugLogLevelResponse SetDebugLogLevel(Internal.managementPortTypeClient c, Internal.SetDebugLogLevel p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.SetDebugLogLevel(c, p); } }
        public Internal.SetDebugLogStateResponse SetDebugLogState(Internal.managementPortTypeClient c, Internal.SetDebugLogState p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.SetDebugLogState(c, p); } }
        public Internal.SetLabelsResponse SetLabels(Internal.managementPortTypeClient c, Internal.SetLabels p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.SetLabels(c, p); } }
        /// <summary>
        /// Long-running or not, the call stays inside the using block until _parent returns, so the
        /// scope and its header stay current for the whole call.
        /// </summary>
        public Internal.StartSupportCollectorResponse StartSupportCollector(Internal.managementPortTypeClient c, Internal.StartSupportCollector p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.StartSupportCollector(c, p); } }
        public Internal.TeachLocationResponse TeachLocation(Internal.managementPortTypeClient c, Internal.TeachLocation p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TeachLocation(c, p); } }
        public Internal.TenantProvisionedUpdateResponse TenantProvisionedUpdate(Internal.managementPortTypeClient c, Internal.TenantProvisionedUpdate p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TenantProvisionedUpdate(c, p); } }
        /// <summary>
        /// The Test methods are plain forwards. Their responses report whatever _parent returns,
        /// and the wrapper adds no checks of its own.
        /// </summary>
        public Internal.TestArchiveResponse TestArchive(Internal.managementPortTypeClient c, Internal.TestArchive p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TestArchive(c, p); } }
        public Internal.TestCurrentEnginesDataResponse TestCurrentEnginesData(Internal.managementPortTypeClient c, Internal.TestCurrentEnginesData p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TestCurrentEnginesData(c, p); } }
        public Internal.TestCurrentScannersResponse TestCurrentScanners(Internal.managementPortTypeClient c, Internal.TestCurrentScanners p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TestCurrentScanners(c, p); } }
        /// <summary>
        /// Marked obsolete yet still forwarding normally. Callers through the interface see no
        /// warning.
        /// </summary>
        [Obsolete("14.0;DCC is no longer supported")]
        public Internal.TestDCCResponse TestDCC(Internal.managementPortTypeClient c, Internal.TestDCC p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TestDCC(c, p); } }
        public Internal.TestTnef2MimeResponse TestTnef2Mime(Internal.managementPortTypeClient c, Internal.TestTnef2Mime p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TestTnef2Mime(c, p); } }
        /// <summary>
        /// Preview requests pass through with p unchanged, and the returned response is not
        /// altered.
        /// </summary>
        public Internal.TrailerPreviewResponse TrailerPreview(Internal.managementPortTypeClient c, Internal.TrailerPreview p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TrailerPreview(c, p); } }
        public Internal.TryReloadLicenseResponse TryReloadLicense(Internal.managementPortTypeClient c, Internal.TryReloadLicense p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.TryReloadLicense(c, p); } }
        /// <summary>
        /// The current view method and its obsolete predecessor below share the same body. Only the
        /// request and response types differ.
        /// </summary>
        public Internal.ViewItemResponse ViewItem(Internal.managementPortTypeClient c, Internal.ViewItem p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ViewItem(c, p); } }
        [Obsolete("Use ViewItem instead (01/2009)")]
        public Internal.ViewMailResponse ViewMail(Internal.managementPortTypeClient c, Internal.ViewMail p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.ViewMail(c, p); } }
        /// <summary>
        /// UpdateEngines and UpdateEnginesData are separate calls. This class does not order them
        /// or wait between them.
        /// </summary>
        public Internal.UpdateEnginesResponse UpdateEngines(Internal.managementPortTypeClient c, Internal.UpdateEngines p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.UpdateEngines(c, p); } }
        public Internal.UpdateEnginesDataResponse UpdateEnginesData(Internal.managementPortTypeClient c, Internal.UpdateEnginesData p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.UpdateEnginesData(c, p); } }
        /// <summary>
        /// The UBW group follows the same pattern. The header identifies the client's configured
        /// user, while the user whose list is read or changed travels inside p.
        /// </summary>
        public Internal.UBWGetUsersInDatabaseResponse UBWGetUsersInDatabase(Internal.managementPortTypeClient c, Internal.UBWGetUsersInDatabase p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.UBWGetUsersInDatabase(c, p); } }
        public Internal.UBWGetListForUserResponse UBWGetListForUser(Internal.managementPortTypeClient c, Internal.UBWGetListForUser p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.UBWGetListForUser(c, p); } }
        /// <summary>
        /// The plain and Ex list queries each return their own response type from _parent,
        /// untouched by this layer.
        /// </summary>
        public Internal.UBWGetListForUserExResponse UBWGetListForUserEx(Internal.managementPortTypeClient c, Internal.UBWGetListForUserEx p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.UBWGetListForUserEx(c, p); } }
        public Internal.UBWAddToListOfUserResponse UBWAddToListOfUser(Internal.managementPortTypeClient c, Internal.UBWAddToListOfUser p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.UBWAddToListOfUser(c, p); } }
        /// <summary>
        /// The last wrapper, like all the others, forwards c and p unchanged after placing the
        /// header.
        /// </summary>
        public Internal.UBWRemoveFromListOfUserResponse UBWRemoveFromListOfUser(Internal.managementPortTypeClient c, Internal.UBWRemoveFromListOfUser p) { using (new System.ServiceModel.OperationContextScope(c.InnerChannel)) { SetAuthHeader(c); return _parent.UBWRemoveFromListOfUser(c, p); } }
    }
}
