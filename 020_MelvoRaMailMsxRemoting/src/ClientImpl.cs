using System;
using System.ServiceModel;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MelvoRa.Mail.Msx.Remoting
{
	/// <summary>
	/// This is the remote proxy to the swift sendmail server. Note that both
	/// svcutil and wsdl generate code that is not usable. Therefore it was
	/// completely written manually.
	/// </summary>
	public class ClientImpl : RemotingInitializerDelegate, Client
	{
		/// <summary>
		/// Default cstor.
		/// </summary>
		public ClientImpl()
			: this(new RemotingInitializer())
		{
		}

		/// <summary>
		/// Determines if the authentication should be perfomed by expicit service calls:
		/// Authenticate, Authenticated or Unauthenticate. This is helpful for SOAP compliant
		/// users. Default is true. Don't change unless you know exactly what you do.
		/// </summary>
		public bool PreAuthenticate { get; set; } = true;

		/// <summary>
		/// Internal cstor.
		/// </summary>
		/// <param name="init"></param>
		private ClientImpl(IRemotingInitializer init)
			: base(init)
		{
		}


		/// <summary>
		/// Instantiates the ManagementWrapperImpl and wraps it with the
		/// ManagementWrapper.
		/// </summary>
		private IManagementWrapper MyClient
		{
			// Every read of this property builds a new implementation object and a new wrapper, so
			// each public method below gets a fresh wrapper chain for its single call. Nothing is
			// cached between calls, and a later change to PreAuthenticate takes effect on the very
			// next call. Store the result in a field and that flag would freeze at its first
			// value.
			get
			{
				ManagementWrapperImpl impl = new ManagementWrapperImpl();
                // With PreAuthenticate off, the implementation goes straight into
                // ManagementWrapper without the pre-authentication layer. The wrapper order is
                // then Parent -> ManagementWrapper -> impl.
                if (!PreAuthenticate)
                {
                    return new ManagementWrapper(Parent, impl);
                }
                // With PreAuthenticate on, the default, the implementation is first wrapped in
                // ManagementWrapperPreAuth and only then handed to ManagementWrapper. The
                // pre-authentication layer therefore sits between ManagementWrapper and the
                // implementation. Swapping the two would change which layer sees each request
                // first.
                var preAuth = new ManagementWrapperPreAuth(impl);
				return new ManagementWrapper(Parent, preAuth);
			}
		}

		/// <summary>
		/// Duplicates all internal structures returning a new independent Client
		/// instance.
		/// </summary>
		/// <returns>New independent Client</returns>
		Client Client.Clone()
		{
			// The new instance is built from the cloned initializer through the private
			// constructor, so it does not share the initializer with this one. PreAuthenticate
			// must be copied explicitly. Without the copy, a clone of a client with
			// PreAuthenticate=false would silently fall back to the default true.
			return new ClientImpl(Clone())
			{
				PreAuthenticate = PreAuthenticate
			};
		}

        /// <summary>
        /// Clones as an IRemotingInitializer.
        /// </summary>
        /// <returns></returns>
        public override IRemotingInitializer Clone()
        {
            // Cloning is delegated entirely to Parent, so this override adds no state of its own.
            // PreAuthenticate is not part of the returned initializer; only the Client.Clone path
            // above carries it over.
            return Parent.Clone();
        }

        /// <summary>
        /// Remoting does not need user clean up.
        /// </summary>
        [Obsolete("Client no longer needs to be disposed")]
		public void Dispose()
		{
			// intentionally empty
		}

		/// <summary>
		/// Calls the remoting code to block multiple items
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		/// <param name="Comment">String to be stored as comment</param>
		public Boolean BlockMultipleItems(String LocationKey, String ItemKeys, String Comment)
		{
			// ItemKeys is passed through unchanged as one CSV string. Splitting, trimming and
			// duplicate handling are left to the server, and an empty or null string is forwarded
			// as is.
			BlockMultipleItems _myRequest = new BlockMultipleItems
			{
				LocationKey = LocationKey, ItemKeys = ItemKeys, Comment = Comment,
			};
			// One request object per call; the wrapper chain is built at this point through
			// MyClient, not at construction.
			BlockMultipleItemsResponse _myResponse = MyClient.BlockMultipleItems(_myRequest);
			// A response that leaves BOOLRESULT unspecified is reported as false. Callers
			// therefore cannot tell "server said false" from "server sent no value". The same rule
			// holds for every boolean method in this class.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to block an item
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKey string</param>
		/// <param name="Comment">String to be stored as comment</param>
		public Boolean BlockItemSync(String LocationKey, String ItemKey, String Comment)
		{
			// Single-item variant: ItemKey holds one key, not a CSV list.
			BlockItemSync _myRequest = new BlockItemSync
			{
				LocationKey = LocationKey, ItemKey = ItemKey, Comment = Comment,
			};
			BlockItemSyncResponse _myResponse = MyClient.BlockItemSync(_myRequest);
			// As above, a missing boolean result maps to false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to check the configuration
		/// </summary>
		public string CheckConfig()
		{
			// This request carries no fields; the initializer body is left empty on purpose.
			CheckConfig _myRequest = new CheckConfig
			{
				// intentionally empty
			};
			CheckConfigResponse _myResponse = MyClient.CheckConfig(_myRequest);
			// STRRESULT is returned as received. A null from the response reaches the caller as
			// null, and no parsing happens here.
			return _myResponse.STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to classify multiple items
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		public Boolean ClassifyMultipleItems(String LocationKey, String ItemKeys)
		{
			// LocationKey and ItemKeys are copied verbatim; the CSV list is not validated on the
			// client side.
			ClassifyMultipleItems _myRequest = new ClassifyMultipleItems
			{
				LocationKey = LocationKey, ItemKeys = ItemKeys,
			};
			ClassifyMultipleItemsResponse _myResponse = MyClient.ClassifyMultipleItems(_myRequest);
			// A missing result counts as a failed classification.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to lock the config
		/// </summary>
		/// <param name="steal">Flag to specify if the lock should be stolen if it exists</param>
		public Boolean ConfigLock(Boolean steal)
		{
			// The steal flag is forwarded unchanged, and any decision about overriding an existing
			// lock is made remotely.
			ConfigLock _myRequest = new ConfigLock
			{
				steal = steal,
			};
			ConfigLockResponse _myResponse = MyClient.ConfigLock(_myRequest);
			// false covers both "lock refused" and "no result sent". A caller that needs the
			// current holder has to query ConfigLockedBy separately.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to get info who locked the config
		/// </summary>
		public string ConfigLockedBy()
		{
			// Request without parameters; it returns whatever owner string the server reports.
			ConfigLockedBy _myRequest = new ConfigLockedBy
			{
				// intentionally empty
			};
			// The owner string is passed through, including null or empty values.
			ConfigLockedByResponse _myResponse = MyClient.ConfigLockedBy(_myRequest);
			return _myResponse.STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to unlock the config
		/// </summary>
		public Boolean ConfigUnlock()
		{
			// The unlock request names no lock holder, so this client does not track whether it
			// owns the lock it releases.
			ConfigUnlock _myRequest = new ConfigUnlock
			{
				// intentionally empty
			};
			ConfigUnlockResponse _myResponse = MyClient.ConfigUnlock(_myRequest);
			// A missing result is treated as an unsuccessful unlock.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to get all config entities that belong to the supplied schema
		/// and that match a certain selector and (possibly) all that are referenced.
		/// </summary>
		/// <param name="schemaName">name of the schema that the entities to get must belong to</param>
		/// <param name="selector">the string to select the entities; may be null of all are
		/// to be returned</param>
		/// <param name="ReferencedSchemataToAdd">schema names (CSV) of schemata to join; this is important
		/// to avoid referential problems (i.e. dead entries)</param>
		/// <param name="ReferenceDepth">depth of links to be followed</param>
		/// <returns>XML formatted string for all entities selected; see input parameter
		/// bulkLoader for details of the format</returns>
		[Obsolete("18.0;use ConfigEntities_GetBulk instead", false)]
		public string ConfigEntitiesGetBySchema(string schemaName, string selector,
			string ReferencedSchemataToAdd, long ReferenceDepth)
		{
			// selector may be null and is forwarded as null, not replaced by an empty string.
			// ReferenceDepth is passed as a 64-bit value with no range check.
			ConfigEntitiesGetBySchema _myRequest = new ConfigEntitiesGetBySchema
			{
				schemaName = schemaName,
				selector = selector,
				ReferencedSchemataToAdd = ReferencedSchemataToAdd,
				ReferenceDepth = ReferenceDepth,
			};
			ConfigEntitiesGetBySchemaResponse _myResponse = MyClient.ConfigEntitiesGetBySchema(_myRequest);
			// DBRESULT is handed back as a raw XML string; no XML parsing or validation is done in
			// this class.
			return _myResponse.DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get multiple entities from the configuration
		/// </summary>
		/// <param name="BulkLoader">An XML document containing schema, selector, and other
		/// information necessary to completely describe the data to be loaded</param>
		public string ConfigEntitiesGetBulk(string BulkLoader)
		{
			// The bulk loader XML is sent as one opaque string and is not checked for
			// well-formedness here.
			ConfigEntitiesGetBulk _myRequest = new ConfigEntitiesGetBulk
			{
				BulkLoader = BulkLoader,
			};
			// The XML string fixes which schema, selector and references the server returns.
			ConfigEntitiesGetBulkResponse _myResponse = MyClient.ConfigEntitiesGetBulk(_myRequest);
			return _myResponse.DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to update multiple entities in the configuration
		/// </summary>
		/// <param name="Data">An XML format string that entirely describes the returned data</param>
		/// <param name="ForceConfigWrite">Flag set to true to force writing of the configuration</param>
		public string ConfigEntitiesUpdate(string Data, Boolean ForceConfigWrite)
		{
			// ForceConfigWrite is forwarded as given; the client does not check the config lock
			// before updating.
			ConfigEntitiesUpdate _myRequest = new ConfigEntitiesUpdate
			{
				Data = Data,
				ForceConfigWrite = ForceConfigWrite,
			};
			ConfigEntitiesUpdateResponse _myResponse = MyClient.ConfigEntitiesUpdate(_myRequest);
			// The update reports its outcome as a DBRESULT string rather than a boolean, so
			// callers must read the text to learn success or failure.
			return _myResponse.DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to migrate loc items between quarantines
		/// </summary>
		/// <param name="FromQuarantine">Quarantine key of source</param>
		/// <param name="ToQuarantine">Quarantine key of destination</param>
		/// <param name="LocItems">CSV string of LocItems</param>
		/// <param name="Move">true when LocItems need to be deleted in source</param>
		/// <param name="Categorize">true when LocItems are to be categorized according
		///   to the instruction in field NewCategory</param>
		/// <param name="NewCategory">new category to be assigned for the LocItems in destination</param>
		public Boolean CopyLocationItems(String FromQuarantine, String ToQuarantine, String LocItems, Boolean Move, Boolean Categorize, String NewCategory)
		{
			// All six fields are copied one-to-one. NewCategory is sent even when Categorize is
			// false, and LocItems stays a single CSV string.
			CopyLocationItems _myRequest = new CopyLocationItems
			{
				FromQuarantine = FromQuarantine, ToQuarantine = ToQuarantine, LocItems = LocItems, Move = Move, Categorize = Categorize, NewCategory = NewCategory,
			};
			CopyLocationItemsResponse _myResponse = MyClient.CopyLocationItems(_myRequest);
			// Returns false when the server omits the boolean result.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to get debug log level
		/// </summary>
		public Int64 GetDebugLogLevel(Int64 Domain)
		{
			// Domain is sent as a 64-bit number; no mapping of domain values happens on this side.
			GetDebugLogLevel _myRequest = new GetDebugLogLevel
			{
				Domain = Domain,
			};
			GetDebugLogLevelResponse _myResponse = MyClient.GetDebugLogLevel(_myRequest);
			// A missing LNGRESULT becomes 0L, so a real level of 0 looks the same as "no value".
			return _myResponse.LNGRESULTSpecified ? _myResponse.LNGRESULT.Value : 0L;
		}

		/// <summary>
		/// Calls the remoting code to get debug log state
		/// </summary>
		public Boolean GetDebugLogState()
		{
			// Request without parameters.
			GetDebugLogState _myRequest = new GetDebugLogState
			{
				// intentionally empty
			};
			GetDebugLogStateResponse _myResponse = MyClient.GetDebugLogState(_myRequest);
			// false means either "debug log disabled" or "no value returned".
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to delete multiple items
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		public Boolean DeleteMultipleItems(String LocationKey, String ItemKeys)
		{
			// The multi-item delete takes the whole CSV key list in one request, so the server
			// handles all keys in a single call.
			DeleteMultipleItems _myRequest = new DeleteMultipleItems
			{
				LocationKey = LocationKey, ItemKeys = ItemKeys,
			};
			DeleteMultipleItemsResponse _myResponse = MyClient.DeleteMultipleItems(_myRequest);
			// One boolean for the whole list. A partial success cannot be seen from this result.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to delete an item
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKey string</param>
		public Boolean DeleteItemSync(String LocationKey, String ItemKey)
		{
			// Single-key variant of the delete above.
			DeleteItemSync _myRequest = new DeleteItemSync
			{
				LocationKey = LocationKey, ItemKey = ItemKey,
			};
			DeleteItemSyncResponse _myResponse = MyClient.DeleteItemSync(_myRequest);
			// A missing result is reported as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to delete multiple mails
		/// </summary>
		/// <param name="ConfigurationKeyW">String for the configuration (must be "$^$^$^")</param>
		/// <param name="LocationKeyW">Location key string</param>
		/// <param name="MailKeys">CSV Mailkey string</param>
		[Obsolete("Use DeleteMultipleItems instead (01/2009)", false)]
		public Boolean DeleteMultipleMails(String ConfigurationKeyW, String LocationKeyW, String MailKeys)
		{
			// The configuration key is forwarded verbatim; the value the parameter documentation
			// asks for is not enforced here.
			DeleteMultipleMails _myRequest = new DeleteMultipleMails
			{
				ConfigurationKeyW = ConfigurationKeyW, LocationKeyW = LocationKeyW, MailKeys = MailKeys,
			};
			DeleteMultipleMailsResponse _myResponse = MyClient.DeleteMultipleMails(_myRequest);
			// Same false-on-missing mapping as the other boolean calls.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to disable the grabber
		/// </summary>
		public Boolean DisableGrabber()
		{
			// Request without parameters.
			DisableGrabber _myRequest = new DisableGrabber
			{
				// intentionally empty
			};
			// The result reflects the server's answer only; no local grabber state is kept.
			DisableGrabberResponse _myResponse = MyClient.DisableGrabber(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to enable the grabber
		/// </summary>
		public Boolean EnableGrabber()
		{
			// Request without parameters.
			EnableGrabber _myRequest = new EnableGrabber
			{
				// intentionally empty
			};
			// As with DisableGrabber, the state lives only on the server.
			EnableGrabberResponse _myResponse = MyClient.EnableGrabber(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to force an EWS scan; all dates are UTC
		/// </summary>
		/// <param name="ScanMode">Perform scan in repair mode (0) or production mode (2)</param>
		/// <param name="ScanType">Type of scan (full scan (0), time range (1), since last scan (2), based on history (3)</param>
		/// <param name="FromDate">Starting date for the scan (i.e. scan only items that are not older than)</param>
		/// <param name="ToDate">End date for the scan (i.e. scan only items that are not newer than)</param>
		/// <param name="SincePast">String specifying a SincePast option</param>
		/// <param name="MaxRuntime">The maximum runtime for the scan, specified in "[hh:][mm:]ss")</param>
		/// <param name="UserMailboxes">Restrict the scan to the specified comma separated list of user mailboxes</param>
		[Obsolete("superseded by Ews_ForceRescan3", false)]
		public Boolean EwsForceRescan(Int64 ScanMode, Int64 ScanType,
			DateTime FromDate, DateTime ToDate, String SincePast, String MaxRuntime,
			String UserMailboxes)
		{

			// The dates go out as DateTime values unchanged. The Kind of each value is not
			// converted, so callers must already pass UTC as the summary requires. ScanMode and
			// ScanType are not checked against the documented codes.
			EwsForceRescan _myRequest = new EwsForceRescan
			{
				ScanMode = ScanMode,
				ScanType = ScanType,
				FromDate = FromDate,
				ToDate = ToDate,
				SincePast = SincePast,
				MaxRuntime = MaxRuntime,
				UserMailboxes = UserMailboxes,
			};
			// Version 1 of the rescan request; fields added in later versions cannot be set
			// through this method.
			EwsForceRescanResponse _myResponse = MyClient.EwsForceRescan(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Same request as the first version, plus three exclusion codes, each sent as a 64-bit
		/// value with no range check.
		/// </summary>
		[Obsolete("superseded by Ews_ForceRescan3", false)]
		public Boolean EwsForceRescan2(Int64 ScanMode, Int64 ScanType,
			DateTime FromDate, DateTime ToDate, String SincePast, String MaxRuntime,
			String UserMailboxes, Int64 MbxScanExcludes, Int64 MbxArchiveScanExcludes,
			Int64 ItemScanExcludes)
		{

			// FromDate and ToDate are copied without any ordering check, so a range with FromDate
			// after ToDate still reaches the server.
			EwsForceRescan2 _myRequest = new EwsForceRescan2
			{
				ScanMode = ScanMode,
				ScanType = ScanType,
				FromDate = FromDate,
				ToDate = ToDate,
				SincePast = SincePast,
				MaxRuntime = MaxRuntime,
				UserMailboxes = UserMailboxes,
				MbxScanExcludes = MbxScanExcludes,
				MbxArchiveScanExcludes = MbxArchiveScanExcludes,
				ItemScanExcludes = ItemScanExcludes,
			};
			// The response type is version-specific; mixing request and response versions would
			// not compile.
			EwsForceRescan2Response _myResponse = MyClient.EwsForceRescan2(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code (V3) to force an EWS scan; all dates are UTC
		/// </summary>
		/// <param name="ScanMode">Perform scan in repair mode (0) or production mode (2)</param>
		/// <param name="ScanType">Type of scan (full scan (0), time range (1), since last scan (2), based on history (3)</param>
		/// <param name="FromDate">Starting date for the scan (i.e. scan only items that are not older than)</param>
		/// <param name="ToDate">End date for the scan (i.e. scan only items that are not newer than)</param>
		/// <param name="SincePast">String specifying a SincePast option</param>
		/// <param name="MaxRuntime">The maximum runtime for the scan, specified in "[hh:][mm:]ss")</param>
		/// <param name="UserMailboxes">Restrict the scan to the specified comma separated list of user mailboxes</param>
		/// <param name="MbxScanExcludes">Specifies which user mailboxes to exclude from scanning</param>
		/// <param name="MbxArchiveScanExcludes">Specifies which archive mailboxes to exclude from scanning</param>
		/// <param name="ItemScanExcludes">Specifies which items to exclude from scanning</param>
		/// <param name="ScanCfgId">Specifies which ScanCfgId to use when launching the scanner (value 0 uses service default configuration)</param>
		/// <param name="OverrideValues">Specifies to ignore the input values (values from request will be used instead)</param>
		public Boolean EwsForceRescan3(Int64 ScanMode, Int64 ScanType,
			DateTime FromDate, DateTime ToDate, String SincePast, String MaxRuntime,
			String UserMailboxes, Int64 MbxScanExcludes, Int64 MbxArchiveScanExcludes,
			Int64 ItemScanExcludes, Int64 ScanCfgId, Boolean OverrideValues)
		{


			// Version 3 adds ScanCfgId and OverrideValues. A ScanCfgId of 0 is forwarded as 0, and
			// the parameter documentation ties it to the service default configuration.
			EwsForceRescan3 _myRequest = new EwsForceRescan3
			{
				ScanMode = ScanMode,
				ScanType = ScanType,
				FromDate = FromDate,
				ToDate = ToDate,
				SincePast = SincePast,
				MaxRuntime = MaxRuntime,
				UserMailboxes = UserMailboxes,
				MbxScanExcludes = MbxScanExcludes,
				MbxArchiveScanExcludes = MbxArchiveScanExcludes,
				ItemScanExcludes = ItemScanExcludes,
				ScanCfgId = ScanCfgId,
				OverrideValues = OverrideValues,
			};
			// A missing result is reported as false, the same as a refused scan.
			EwsForceRescan3Response _myResponse = MyClient.EwsForceRescan3(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to get mailbox info list
		/// </summary>
		public string EwsGetMailboxes()
		{
			// Request without parameters.
			EwsGetMailboxes _myRequest = new EwsGetMailboxes
			{
				// intentionally empty
			};
			EwsGetMailboxesResponse _myResponse = MyClient.EwsGetMailboxes(_myRequest);
			// The mailbox list arrives as a DBRESULT string and is returned unparsed.
			return _myResponse.DBRESULT;
		}


		/// <summary>
		/// Calls the remoting code to find out if EWS scan is supported.
		/// </summary>
		public Boolean EwsScanSupported()
		{
			// Request without parameters.
			EwsScanSupported _myRequest = new EwsScanSupported
			{
				// intentionally empty
			};
			EwsScanSupportedResponse _myResponse = MyClient.EwsScanSupported(_myRequest);
			// An unspecified result reads as "not supported".
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to forward user request (if license & configuration allow that)
		/// </summary>
		/// <param name="Version">Currently, only one version is supported (value 1)</param>
		/// <param name="RequestString">Request is provided as XML doc</param>
		/// <param name="AdditionalString">Additional/optional strings (unused)</param>
		/// <param name="Source">Source of the request (recorded for logging, alerting, or delayed sending)</param>
		/// <param name="AlternativeUser">Request may be on behalf of another/alternative user (must be explicitly
		/// provided in the RequestString or Addquestr)</param>
		/// <returns>XML document string</returns>
		public string ForwardUserRequest(Int64 Version, string RequestString, string AdditionalString, string Source, string AlternativeUser)
		{
			// All five strings are forwarded even though AdditionalString is documented as unused.
			// Version is sent as given; no check limits it to the single supported value.
			ForwardUserRequest _myRequest = new ForwardUserRequest
			{
				Version = Version, RequestString = RequestString, AdditionalString = AdditionalString, Source = Source, AlternativeUser = AlternativeUser,
			};
			// STRRESULT is read directly from the call result without an intermediate variable;
			// null passes through.
			return MyClient.ForwardUserRequest(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get a SOAP (document/literal) docs of the attachment list of a selected item
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKeys string</param>
		/// <returns>A newline separated string of attachment ids</returns>
		[Obsolete(@"Use GetAttachmentListEx instead (Bug#8093; 01/2012);
Beware of different response format!
Is still in use in VB frontend!", false)]
		public string GetAttachmentList(String LocationKey, String ItemKey)
		{
			// The older attachment-list call; its result format differs from GetAttachmentListEx.
			GetAttachmentList _myRequest = new GetAttachmentList
			{
				LocationKey = LocationKey, ItemKey = ItemKey,
			};
			// A newline-separated ID list is returned as one string, and splitting is up to the
			// caller.
			return MyClient.GetAttachmentList(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get attachment list of an item
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKeys string</param>
		/// <returns>(XML) doc string</returns>
		public string GetAttachmentListEx(String LocationKey, String ItemKey)
		{
			// The same inputs as GetAttachmentList, but the reply is an XML document.
			GetAttachmentListEx _myRequest = new GetAttachmentListEx
			{
				LocationKey = LocationKey, ItemKey = ItemKey,
			};
			// The XML string is returned unchanged.
			return MyClient.GetAttachmentListEx(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to fetch an attachment as DIME attachment
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKeys string</param>
		/// <param name="AttachmentId">An available ID of an attachment within the item</param>
		/// <returns>A byte array containing the attachment data</returns>
		public byte[] GetAttachmentDime(String LocationKey, String ItemKey, String AttachmentId)
		{
			// The attachment ID must come from one of the attachment-list calls for the same
			// location and item keys.
			GetAttachmentDime _myRequest = new GetAttachmentDime
			{
				LocationKey = LocationKey, ItemKey = ItemKey, AttachmentId = AttachmentId,
			};
			// XSDRESULT is returned as the byte array received; a null in the response gives the
			// caller null.
			return MyClient.GetAttachmentDime(_myRequest).XSDRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get attachment data  as MTOM attachment of an item
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKeys string</param>
		/// <param name="AttachmentId">ID of the attachment</param>
		/// <returns>A byte array containing the attachment data</returns>
		public byte[] GetAttachmentMtom(string LocationKey, string ItemKey, string AttachmentId)
		{
			// Same inputs as the DIME variant; only the transfer encoding differs.
			GetAttachmentMtom _myRequest = new GetAttachmentMtom
			{
				LocationKey = LocationKey, ItemKey = ItemKey, AttachmentId = AttachmentId,
			};
			// The bytes are read from XOPRESULT.Value, which adds one more level of indirection
			// than the DIME variant.
			return MyClient.GetAttachmentMtom(_myRequest).XOPRESULT.Value;
		}

		/// <summary>
		/// Calls the remoting code to get the alive status of the config replication and
		/// the scanning status of all instances in the cluster
		/// </summary>
		public string GetConfigStatus()
		{
			// Request without parameters; the cluster-wide status comes back in a single string.
			GetConfigStatus _myRequest = new GetConfigStatus
			{
				// intentionally empty
			};
			// DBRESULT is returned unparsed.
			return MyClient.GetConfigStatus(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the configuration
		/// </summary>
		public string GetConfiguration()
		{
			// Request without parameters.
			GetConfiguration _myRequest = new GetConfiguration
			{
				// intentionally empty
			};
			// The complete configuration is returned as a single string; no size limit is applied
			// here.
			return MyClient.GetConfiguration(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the last EWS scan status
		/// </summary>
		public string GetLastEwsScanStatus()
		{
			// Request without parameters.
			GetLastEwsScanStatus _myRequest = new GetLastEwsScanStatus
			{
			};
			// A text status string, as opposed to the data variant below.
			return MyClient.GetLastEwsScanStatus(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the last EWS scan status data
		/// </summary>
		public string GetLastEwsScanStatusData()
		{
			// Request without parameters.
			GetLastEwsScanStatusData _myRequest = new GetLastEwsScanStatusData
			{
			};
			// DBRESULT variant of the scan status, meant for machine reading.
			return MyClient.GetLastEwsScanStatusData(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the license
		/// </summary>
		public string GetLicense()
		{
			// Request without parameters.
			GetLicense _myRequest = new GetLicense
			{
				// intentionally empty
			};
			// The licence comes back as a DBRESULT string.
			return MyClient.GetLicense(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the licensing status
		/// </summary>
		public string GetLicenseStatus()
		{
			// Request without parameters.
			GetLicenseStatus _myRequest = new GetLicenseStatus
			{
				// intentionally empty
			};
			// The status string is returned as is.
			return MyClient.GetLicenseStatus(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the location content as rugged XML document
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <returns>(XML) doc string</returns>
		public string GetLocationContent(string LocationKey)
		{
			// Only the location key is sent, so the whole content of the location is requested.
			GetLocationContent _myRequest = new GetLocationContent
			{
				LocationKey = LocationKey,
			};
			// The result may be large, because no selector limits it.
			return MyClient.GetLocationContent(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the location's content (single location as rugged XML
		/// document) matching a certain selector. Note that passing an empty string selector details
		/// in all items being returned.
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="Selector">String identifying the selector</param>
		/// <returns>(XML) doc string</returns>
		public string GetLocationContentEx(string LocationKey, string Selector)
		{
			// The Selector is forwarded unchanged. The summary says an empty selector returns
			// every item, so an empty string is not a "no match" filter.
			GetLocationContentEx _myRequest = new GetLocationContentEx
			{
				LocationKey = LocationKey, Selector = Selector,
			};
			// The XML string is returned unchanged.
			return MyClient.GetLocationContentEx(_myRequest).DBRESULT;
		}

        /// <summary>
        /// Calls the remoting code to get the list of locations as rugged XML document
        /// </summary>
        /// <returns>(XML) doc string</returns>
        public string GetLocationList()
		{
			// Request without parameters.
			GetLocationList _myRequest = new GetLocationList
			{
				// intentionally empty
			};
			// The location list is returned as an XML string.
			return MyClient.GetLocationList(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the list of locations for a user as rugged XML document
		/// </summary>
		/// <param name="UserEmail">E-Mail address of the user</param>
		/// <returns>(XML) doc string</returns>
		public string GetLocationListForUser(string UserEmail)
		{
			// The e-mail address is sent as given, with no normalisation of case or whitespace.
			GetLocationListForUser _myRequest = new GetLocationListForUser
			{
				UserEmail = UserEmail,
			};
			// Only the locations the server assigns to that address are returned.
			return MyClient.GetLocationListForUser(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the location summary data based on a summary key and
		/// a user (recipient mail address) as rugged XML document
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="SummaryKey">String identifying the summary data</param>
		/// <param name="RecipientEmail">E-Mail address of the user</param>
		/// <returns>(XML) doc string</returns>
		public string GetLocationSumData(string LocationKey, string SummaryKey, string RecipientEmail)
		{
			// All three keys are forwarded verbatim. The recipient address selects which user's
			// summary is built.
			GetLocationSumData _myRequest = new GetLocationSumData
			{
				LocationKey = LocationKey, SummaryKey = SummaryKey, RecipientEmail = RecipientEmail,
			};
			// The XML string is returned unchanged.
			return MyClient.GetLocationSumData(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the committed location summary data (unformatted) based
		/// on a summary key
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="SummaryKey">String identifying the summary data</param>
		/// <returns>unformatted location summary</returns>
		[Obsolete("2022-04 still active in code;can be replaced by GetQuarItemsDataCommit", false)]
		public string GetLocationSumDataCommit(string LocationKey, string SummaryKey)
		{
			// The committed variant takes no recipient address, unlike GetLocationSumData.
			GetLocationSumDataCommit _myRequest = new GetLocationSumDataCommit
			{
				LocationKey = LocationKey, SummaryKey = SummaryKey,
			};
			// The result is STRRESULT, not DBRESULT, matching the "unformatted" return described
			// above.
			return MyClient.GetLocationSumDataCommit(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the latest processed email
		/// </summary>
		public string GetProcessedLatest()
		{
			// Request without parameters.
			GetProcessedLatest _myRequest = new GetProcessedLatest
			{
				// empty
			};
			// DBRESULT is returned as received.
			return MyClient.GetProcessedLatest(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the biggest processed email
		/// </summary>
		public string GetProcessedBiggest()
		{
			// Request without parameters.
			GetProcessedBiggest _myRequest = new GetProcessedBiggest
			{
				// empty
			};
			// DBRESULT is returned as received.
			return MyClient.GetProcessedBiggest(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the slowest processed email
		/// </summary>
		public string GetProcessedSlowest()
		{
			// Request without parameters.
			GetProcessedSlowest _myRequest = new GetProcessedSlowest
			{
				// empty
			};
			// DBRESULT is returned as received.
			return MyClient.GetProcessedSlowest(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get processed details
		/// </summary>
		[Obsolete("unused;GetProcessed* methods already collect details", false)]
		public string GetProcessedDetails(string referenceId)
		{
			// The reference ID is forwarded without a check against IDs from the GetProcessed
			// calls.
			GetProcessedDetails _myRequest = new GetProcessedDetails
			{
				referenceId = referenceId
			};
			// DBRESULT is returned as received.
			return MyClient.GetProcessedDetails(_myRequest).DBRESULT;
		}

        /// <summary>
        /// Calls the remoting code to set processed emails on hold
        /// </summary>
        public bool HoldProcessedEmails(bool Hold)
        {
            // Hold=true and Hold=false use the same request type, so one call both sets and clears
            // the hold.
            HoldProcessedEmails _myRequest = new HoldProcessedEmails
            {
                Hold = Hold
            };
            // A missing result is reported as false, whatever Hold was.
            HoldProcessedEmailsResponse _myResponse = MyClient.HoldProcessedEmails(_myRequest);
            return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
        }

        /// <summary>
        /// Calls the remoting code to find out if processed emails are on hold
        /// </summary>
        public bool IsProcessedEmailsOnHold()
        {
            // Request without parameters.
            IsProcessedEmailsOnHold _myRequest = new IsProcessedEmailsOnHold
            {
            };
            // The hold state is queried from the server each time and not cached.
            IsProcessedEmailsOnHoldResponse _myResponse = MyClient.IsProcessedEmailsOnHold(_myRequest);
            // false means "not on hold" or "no value", which callers cannot tell apart.
            return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
        }

        /// <summary>
        /// Calls the remoting code to get the most recent debug output
        /// </summary>
        /// <param name="MaxSize">Maximum size of returned recent debug output</param>
        public string GetRecentDebugOutput(Int64 MaxSize)
        {
            // MaxSize is sent unchecked. Zero and negative values reach the server unchanged.
            GetRecentDebugOutput _myRequest = new GetRecentDebugOutput
            {
                MaxSize = MaxSize,
            };
            // The output text is returned as is; the size limit is applied on the server.
            return MyClient.GetRecentDebugOutput(_myRequest).STRRESULT;
        }

		/// <summary>
		/// Calls the remoting code to get the content of a reporting sheet
		/// </summary>
		/// <param name="ReportName">Identifying string for the sheet (SUMMARY, DEPARTMENTS, USERS, DOMAINS, RECIPIENTSxxx)</param>
		/// <param name="Starting">UTC DateTime value</param>
		/// <param name="Ending">UTC DateTime value</param>
		public string GetReportContent(string ReportName, DateTime Starting, DateTime Ending)
		{
			// Starting and Ending are forwarded without conversion, so callers must pass UTC
			// values as documented. The report name is not checked against the listed sheet names.
			GetReportContent _myRequest = new GetReportContent
			{
				ReportName = ReportName, Starting = Starting, Ending = Ending,
			};
			// The sheet content comes back in one string.
			return MyClient.GetReportContent(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the server status
		/// </summary>
		public string GetServerStatus()
		{
			// Request without parameters.
			GetServerStatus _myRequest = new GetServerStatus
			{
				// intentionally empty
			};
			// Text status, as opposed to GetServerStatusData.
			return MyClient.GetServerStatus(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the server status data
		/// </summary>
		public string GetServerStatusData()
		{
			// Request without parameters.
			GetServerStatusData _myRequest = new GetServerStatusData
			{
				// intentionally empty
			};
			// DBRESULT variant of the server status.
			return MyClient.GetServerStatusData(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the server time zone
		/// </summary>
		public string GetServerTimezone()
		{
			// Request without parameters.
			GetServerTimezone _myRequest = new GetServerTimezone
			{
				// intentionally empty
			};
			// The time zone comes back as a string; no TimeZoneInfo conversion is done here.
			return MyClient.GetServerTimezone(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get a quarantine content
		/// </summary>
		/// <param name="ConfigurationKey">Configuration key string</param>
		/// <param name="LocationKey">Location key string</param>
		[Obsolete("Use GetLocationContentEx instead (01/2014)", false)]
		public string GetQuarantineContent(String ConfigurationKey, String LocationKey)
		{
			// The older call still sends a separate configuration key next to the location key.
			GetQuarantineContent _myRequest = new GetQuarantineContent
			{
				ConfigurationKey = ConfigurationKey, LocationKey = LocationKey,
			};
			// DBRESULT is returned as received.
			return MyClient.GetQuarantineContent(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the quarantine list
		/// </summary>
		[Obsolete("Use GetLocationList instead (01/2014)", false)]
		public string GetQuarantineList()
		{
			// Request without parameters.
			GetQuarantineList _myRequest = new GetQuarantineList
			{
				// intentionally empty
			};
			// DBRESULT is returned as received.
			return MyClient.GetQuarantineList(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the user quarantine data
		/// </summary>
		/// <param name="Rebuild">Trigger quarantine data rebuilding</param>
		/// <returns>(XML) doc string containing status info, a committal time stamp
		/// (to be used when calling GetUserQuarantineDataCommit), and the actual data
		/// formatted as userER (/userER) elements with the following child elements:
		/// folder (/folder)? (to group output per folder), from (/from)?, fromName (/fromName)?,
		/// subject (/subject)?, received (/received)?, size (/size)?
		/// Items that are blocked are shown with a &lt;yn&gt; element set to "1".</returns>
		[Obsolete("Collector uses GetQuarItemsData+GetQuarItemsDataCommit instead (01/2018)", false)]
		public string GetUserQuarantineData(Boolean Rebuild)
		{
			// Rebuild=true asks the server to rebuild before answering, so the call may take
			// longer.
			GetUserQuarantineData _myRequest = new GetUserQuarantineData
			{
				Rebuild = Rebuild,
			};
			// The returned XML carries the time stamp meant for a later commit call.
			return MyClient.GetUserQuarantineData(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the user quarantine data per location
		/// </summary>
		/// <param name="LocationKey">Location key</param>
		/// <param name="SummaryKey">Summary key (may be empty for quarantines without personalization)</param>
		/// <param name="Rebuild">true to trigger quarantine data rebuilding</param>
		/// <param name="MaxCount">Maximum number of items to return (0 for unlimited)</param>
		public string GetQuarItemsData(String LocationKey, String SummaryKey, Boolean Rebuild, Int64 MaxCount)
		{
			// MaxCount 0 means unlimited, according to the parameter documentation; it is
			// forwarded as is. SummaryKey may be empty for non-personalised quarantines.
			GetQuarItemsData _myRequest = new GetQuarItemsData
			{
				LocationKey = LocationKey, SummaryKey = SummaryKey, Rebuild = Rebuild, MaxCount = MaxCount,
			};
			// DBRESULT is returned as received.
			return MyClient.GetQuarItemsData(_myRequest).DBRESULT;
		}


		/// <summary>
		/// Calls the remoting code to get the committed user quarantine data per location
		/// </summary>
		/// <param name="LocationKey">Location key</param>
		/// <param name="SummaryKey">Summary key (may be empty for quarantines without personalization)</param>
		public string GetQuarItemsDataCommit(String LocationKey, String SummaryKey)
		{
			// Meant to be used with the same LocationKey and SummaryKey as the GetQuarItemsData
			// call it follows.
			GetQuarItemsDataCommit _myRequest = new GetQuarItemsDataCommit
			{
				LocationKey = LocationKey, SummaryKey = SummaryKey,
			};
			// The commit result is a STRRESULT string.
			return MyClient.GetQuarItemsDataCommit(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the version
		/// </summary>
		public string GetVersion()
		{
			// Request without parameters.
			GetVersion _myRequest = new GetVersion
			{
				// intentionally empty
			};
			// The version string is returned unparsed.
			return MyClient.GetVersion(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to increment version of ALL Avapi scanners in "all"
		/// Scanner Groups. This sets the ScannerUpdateFlag to true.
		/// </summary>
		/// <param name="IncValue">Integer if the version number should be incremented</param>
		public Boolean IncrementAvapiScannerVersion(Int64 IncValue)
		{
			// IncValue is sent as a 64-bit value without a sign or range check.
			IncrementAvapiScannerVersion _myRequest = new IncrementAvapiScannerVersion
			{
				IncValue = IncValue,
			};
			IncrementAvapiScannerVersionResponse _myResponse = MyClient.IncrementAvapiScannerVersion(_myRequest);
			// A missing result reads as a failed increment.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to find out if a certain feature is licensed
		/// </summary>
		/// <param name="FeatureName">Name of the feature</param>
		public Boolean IsFeatureLicensed(string FeatureName)
		{
			// The feature name is forwarded as given; case handling is up to the server.
			IsFeatureLicensed _myRequest = new IsFeatureLicensed
			{
				FeatureName = FeatureName,
			};
			// The licence check is a round trip on every call; nothing is cached here.
			IsFeatureLicensedResponse _myResponse = MyClient.IsFeatureLicensed(_myRequest);
			// A missing result reads as "not licensed", which is the restrictive answer.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to find out if grabber is enabled.
		/// </summary>
		public Boolean IsGrabberEnabled()
		{
			// Request without parameters.
			IsGrabberEnabled _myRequest = new IsGrabberEnabled
			{
				// intentionally empty
			};
			// The state is asked for on every call.
			IsGrabberEnabledResponse _myResponse = MyClient.IsGrabberEnabled(_myRequest);
			// false means "disabled" or "no value".
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to find out if a new config is available.
		/// </summary>
		/// <param name="ConfigStatus">Status of config</param>
		public Boolean NewConfigAvailable(string ConfigStatus)
		{
			// The caller's config status string is sent so the server can compare it with its own.
			NewConfigAvailable _myRequest = new NewConfigAvailable
			{
				ConfigStatus = ConfigStatus,
			};
			NewConfigAvailableResponse _myResponse = MyClient.NewConfigAvailable(_myRequest);
			// false covers "no new config" as well as "no value".
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to purge a location
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		public Boolean PurgeLocation(String LocationKey)
		{
			// Only the location key is sent; the whole location is purged in one request.
			PurgeLocation _myRequest = new PurgeLocation
			{
				LocationKey = LocationKey,
			};
			// The purge cannot be undone from this client.
			PurgeLocationResponse _myResponse = MyClient.PurgeLocation(_myRequest);
			// A missing result reads as a failed purge.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to put the configuration
		/// </summary>
		/// <param name="Configuration">Configuration</param>
		/// <param name="ForceSynchronization">Should the synchronization be forced and therefore
		///   blocking or can it asynchronous atw</param>
		public Boolean PutConfiguration(String Configuration, Boolean ForceSynchronization)
		{
			// The configuration text is sent in one request with no size or format check.
			PutConfiguration _myRequest = new PutConfiguration
			{
				Configuration = Configuration, ForceSynchronization = ForceSynchronization,
			};
			// ForceSynchronization only changes how the server applies the update; this call
			// blocks until a response arrives either way.
			PutConfigurationResponse _myResponse = MyClient.PutConfiguration(_myRequest);
			// A missing result reads as rejected.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to put the license
		/// </summary>
		/// <param name="License">License in binary format</param>
		/// <param name="SpecialLicense">Special license in binary format</param>
		/// <param name="ForceSynchronization">Should the synchronization be forced and therefore
		///   blocking or can it asynchronous atw</param>
		[Obsolete("unknown;use PutLicense2 or PutLicenseThrows", false)]
		public Boolean PutLicense(Byte[] License, Byte[] SpecialLicense, Boolean ForceSynchronization)
		{
			// A null array becomes an empty array before Base64 encoding, so null and empty
			// licences encode identically and Convert.ToBase64String is never handed null.
			PutLicense _myRequest = new PutLicense
			{
				License = Convert.ToBase64String(License ?? new Byte[]{}),
				SpecialLicense = Convert.ToBase64String(SpecialLicense ?? new Byte[]{}),
				ForceSynchronization = ForceSynchronization,
			};
			// Oldest licence upload, without the additional licence slot.
			PutLicenseResponse _myResponse = MyClient.PutLicense(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to put the license
		/// </summary>
		/// <param name="License">License in binary format</param>
		/// <param name="SpecialLicense">Special license in binary format</param>
		/// <param name="AdditionalLicense">Additional license in binary format</param>
		/// <param name="ForceSynchronization">Should the synchronization be forced and therefore
		///   blocking or can it asynchronous atw</param>
		public Boolean PutLicense2(Byte[] License, Byte[] SpecialLicense,
				Byte[] AdditionalLicense, Boolean ForceSynchronization)
		{
			// The same null-to-empty rule applies to all three licence arrays before encoding.
			PutLicense2 _myRequest = new PutLicense2
			{
				License = Convert.ToBase64String(License ?? new Byte[]{}),
				SpecialLicense = Convert.ToBase64String(SpecialLicense ?? new Byte[]{}),
				AdditionalLicense = Convert.ToBase64String(AdditionalLicense ?? new Byte[]{}),
				ForceSynchronization = ForceSynchronization,
			};
			// Adds AdditionalLicense compared with PutLicense.
			PutLicense2Response _myResponse = MyClient.PutLicense2(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

        /// <summary>
        /// Calls the remoting code to put the license
        /// </summary>
        /// <param name="License">License in binary format</param>
        /// <param name="SpecialLicense">Special license in binary format</param>
        /// <param name="AdditionalLicense">Additional license in binary format</param>
        /// <param name="ForceSynchronization">Should the synchronization be forced and therefore
        ///   blocking or can it asynchronous atw</param>
        public Boolean PutLicenseThrows(Byte[] License, Byte[] SpecialLicense,
                Byte[] AdditionalLicense, Boolean ForceSynchronization)
        {
            // The encoding is identical to PutLicense2; only the request type differs.
            PutLicenseThrows _myRequest = new PutLicenseThrows
            {
                License = Convert.ToBase64String(License ?? new Byte[] { }),
                SpecialLicense = Convert.ToBase64String(SpecialLicense ?? new Byte[] { }),
                AdditionalLicense = Convert.ToBase64String(AdditionalLicense ?? new Byte[] { }),
                ForceSynchronization = ForceSynchronization,
            };
            // The server-side behaviour is selected by the request type alone, because the fields
            // match PutLicense2.
            PutLicenseThrowsResponse _myResponse = MyClient.PutLicenseThrows(_myRequest);
            // When the call returns normally, a missing result still reads as false.
            return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
        }

        /// <summary>
        /// Calls the remoting code to put LDIF data
        /// </summary>
        /// <param name="DirectoryInfo">Unique directory identification</param>
        /// <param name="LDIFContent">LDIF data in binary format</param>
        /// <param name="ForceSynchronization">Should the synchronization be forced and therefore
        ///   blocking or can it asynchronous atw</param>
        public Boolean PutLDIF(string DirectoryInfo, byte[] LDIFContent,
			Boolean ForceSynchronization)
		{
			// A null LDIF array is sent as an empty Base64 string, the same rule as the licence
			// uploads. DirectoryInfo is sent unchanged.
			PutLDIF _myRequest = new PutLDIF
			{
				DirectoryInfo = DirectoryInfo,
				LDIFContent = Convert.ToBase64String(LDIFContent ?? new Byte[]{}),
				ForceSynchronization = ForceSynchronization,
			};
			// The LDIF import runs in this one request.
			PutLDIFResponse _myResponse = MyClient.PutLDIF(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to add a password entry using PDSI by sender (i.e. Domain))
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="domain">sender (esp. sender domain) find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		[Obsolete("18.0; Use PwdMgmt_CreateEntryByDom and PwdMgmt_UpdateEntryByDom  03/2019", false)]
		public Boolean PwdMgmtAddEntryByDom(String pwdMgrIdentifier, String domain, String password)
		{
			// The manager identifier is forwarded without checking it against PwdMgmtGetManagers.
			PwdMgmtAddEntryByDom _myRequest = new PwdMgmtAddEntryByDom
			{
				pwdMgrIdentifier = pwdMgrIdentifier, domain = domain, password = password,
			};
			// Older add call that combines create and update.
			PwdMgmtAddEntryByDomResponse _myResponse = MyClient.PwdMgmtAddEntryByDom(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to create a password entry using PDSI by sender (i.e. Domain))
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="domain">sender (esp. sender domain) find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		public Boolean PwdMgmtCreateEntryByDom(String pwdMgrIdentifier, String domain, String password)
		{
			// The password is sent as given. The parameter documentation says an empty one makes
			// the server generate one, so an empty string is meaningful here.
			PwdMgmtCreateEntryByDom _myRequest = new PwdMgmtCreateEntryByDom
			{
				pwdMgrIdentifier = pwdMgrIdentifier, domain = domain, password = password,
			};
			// Create only; existing entries must be changed through the Update call.
			PwdMgmtCreateEntryByDomResponse _myResponse = MyClient.PwdMgmtCreateEntryByDom(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to update a password entry using PDSI by sender (i.e. Domain))
		/// </summary>
		/// <param name="pwdIdentifier">Identifier of the entry to be modified/updated.</param>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="domain">sender (esp. sender domain) find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		public Boolean PwdMgmtUpdateEntryByDom(String pwdIdentifier, String pwdMgrIdentifier, String domain, String password)
		{
			// pwdIdentifier selects the entry to change and is sent first in the request.
			PwdMgmtUpdateEntryByDom _myRequest = new PwdMgmtUpdateEntryByDom
			{
				pwdIdentifier = pwdIdentifier, pwdMgrIdentifier = pwdMgrIdentifier, domain = domain, password = password,
			};
			// The update is a separate request type from create, so the server can tell them
			// apart.
			PwdMgmtUpdateEntryByDomResponse _myResponse = MyClient.PwdMgmtUpdateEntryByDom(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to add a password entry using PDSI by recipient)
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="recipient">recipient (recipient address or address portion); find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		[Obsolete("17.0; Use PwdMgmt_AddEntryByRecSMS instead (01/2018)", false)]
		public Boolean PwdMgmtAddEntryByRec(String pwdMgrIdentifier, String recipient, String password)
		{
			// Recipient-based add without an SMS recipient.
			PwdMgmtAddEntryByRec _myRequest = new PwdMgmtAddEntryByRec
			{
				pwdMgrIdentifier = pwdMgrIdentifier, recipient = recipient, password = password,
			};
			// A missing result reads as false.
			PwdMgmtAddEntryByRecResponse _myResponse = MyClient.PwdMgmtAddEntryByRec(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to add a password entry using PDSI by recipient)
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="recipient">recipient address (may be empty); find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		/// <param name="smsRecipient">smsRecipient (alias or phone no inside org or phone no outside org); find and concatenate strings with semicolon</param>
		[Obsolete("18.0; Use PwdMgmt_UpdateEntryByRecSMS and PwdMgmt_UpdateEntryByRecSMS instead (03/2019)", false)]
		public Boolean PwdMgmtAddEntryByRecSMS(String pwdMgrIdentifier, String recipient, String password, String smsRecipient)
		{
			// Adds smsRecipient to the recipient-based add; all four strings go out unchanged.
			PwdMgmtAddEntryByRecSMS _myRequest = new PwdMgmtAddEntryByRecSMS
			{
				pwdMgrIdentifier = pwdMgrIdentifier,
				recipient = recipient,
				password = password,
				smsRecipient = smsRecipient,
			};
			// A missing result reads as false.
			PwdMgmtAddEntryByRecSMSResponse _myResponse = MyClient.PwdMgmtAddEntryByRecSMS(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to create a password entry using PDSI by recipient)
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="recipient">recipient address (may be empty); find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		/// <param name="smsRecipient">smsRecipient (alias or phone no inside org or phone no outside org); find and concatenate strings with semicolon</param>
		public Boolean PwdMgmtCreateEntryByRecSMS(String pwdMgrIdentifier, String recipient, String password, String smsRecipient)
		{
			// Create variant of the recipient/SMS entry.
			PwdMgmtCreateEntryByRecSMS _myRequest = new PwdMgmtCreateEntryByRecSMS
			{
				pwdMgrIdentifier = pwdMgrIdentifier,
				recipient = recipient,
				password = password,
				smsRecipient = smsRecipient,
			};
			// A missing result reads as false.
			PwdMgmtCreateEntryByRecSMSResponse _myResponse = MyClient.PwdMgmtCreateEntryByRecSMS(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to update a password entry using PDSI by recipient)
		/// </summary>
		/// <param name="pwdIdentifier">Identifier of the entry to be modified/updated.</param>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="recipient">recipient address (may be empty); find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		/// <param name="smsRecipient">smsRecipient (alias or phone no inside org or phone no outside org); find and concatenate strings with semicolon</param>
		public Boolean PwdMgmtUpdateEntryByRecSMS(String pwdIdentifier, String pwdMgrIdentifier, String recipient, String password, String smsRecipient)
		{
			// pwdIdentifier selects the entry; the other fields replace its values.
			PwdMgmtUpdateEntryByRecSMS _myRequest = new PwdMgmtUpdateEntryByRecSMS
			{
				pwdIdentifier = pwdIdentifier,
				pwdMgrIdentifier = pwdMgrIdentifier,
				recipient = recipient,
				password = password,
				smsRecipient = smsRecipient,
			};
			// A missing result reads as false.
			PwdMgmtUpdateEntryByRecSMSResponse _myResponse = MyClient.PwdMgmtUpdateEntryByRecSMS(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to add a password entry using PDSI by recipient)
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="sender">sender (sender address or address portion; find and concatenate strings with semicolon</param>
		/// <param name="recipient">recipient (recipient address or address portion; find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		[Obsolete("17.0; Use PwdMgmt_AddEntryBySndRecSMS instead (01/2018)", false)]
		public Boolean PwdMgmtAddEntryBySndAndRec(String pwdMgrIdentifier, String sender, String recipient, String password)
		{
			// Sender-and-recipient add without an SMS recipient.
			PwdMgmtAddEntryBySndAndRec _myRequest = new PwdMgmtAddEntryBySndAndRec
			{
				pwdMgrIdentifier = pwdMgrIdentifier, sender = sender, recipient = recipient, password = password,
			};
			// A missing result reads as false.
			PwdMgmtAddEntryBySndAndRecResponse _myResponse = MyClient.PwdMgmtAddEntryBySndAndRec(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to add a password entry using PDSI by sender and recipient)
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="sender">sender (sender address or address portion, may be empty) find and concatenate strings with semicolon</param>
		/// <param name="recipient">recipient (recipient address or address portion, may be empty) find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		/// <param name="smsRecipient">SMS recipient mobile phone no - messages will be sent to this recipient with this password</param>
		[Obsolete("18.0; Use PwdMgmt_CreateEntryBySndRecSMS and PwdMgmt_UpdateEntryBySndRecSMS instead (03/2019)", false)]
		public Boolean PwdMgmtAddEntryBySndRecSMS(String pwdMgrIdentifier, String sender, String recipient, String password, String smsRecipient)
		{
			// Both sender and recipient may be empty, according to the parameter documentation;
			// both are sent unchanged.
			PwdMgmtAddEntryBySndRecSMS _myRequest = new PwdMgmtAddEntryBySndRecSMS
			{
				pwdMgrIdentifier = pwdMgrIdentifier,
				sender = sender,
				recipient = recipient,
				password = password,
				smsRecipient = smsRecipient,
			};
			// A missing result reads as false.
			PwdMgmtAddEntryBySndRecSMSResponse _myResponse = MyClient.PwdMgmtAddEntryBySndRecSMS(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to create a password entry using PDSI by sender and recipient)
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="sender">sender (sender address or address portion, may be empty) find and concatenate strings with semicolon</param>
		/// <param name="recipient">recipient (recipient address or address portion, may be empty) find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		/// <param name="smsRecipient">SMS recipient mobile phone no - messages will be sent to this recipient with this password</param>
		public Boolean PwdMgmtCreateEntryBySndRecSMS(String pwdMgrIdentifier, String sender, String recipient, String password, String smsRecipient)
		{
			// Create variant of the sender/recipient/SMS entry.
			PwdMgmtCreateEntryBySndRecSMS _myRequest = new PwdMgmtCreateEntryBySndRecSMS
			{
				pwdMgrIdentifier = pwdMgrIdentifier,
				sender = sender,
				recipient = recipient,
				password = password,
				smsRecipient = smsRecipient,
			};
			// A missing result reads as false.
			PwdMgmtCreateEntryBySndRecSMSResponse _myResponse = MyClient.PwdMgmtCreateEntryBySndRecSMS(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to update a password entry using PDSI by sender and recipient)
		/// </summary>
		/// <param name="pwdIdentifier">Identifier of the entry to be modified/updated.</param>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="sender">sender (sender address or address portion, may be empty) find and concatenate strings with semicolon</param>
		/// <param name="recipient">recipient (recipient address or address portion, may be empty) find and concatenate strings with semicolon</param>
		/// <param name="password">if empty a random string will be generated</param>
		/// <param name="smsRecipient">SMS recipient mobile phone no - messages will be sent to this recipient with this password</param>
		public Boolean PwdMgmtUpdateEntryBySndRecSMS(String pwdIdentifier, String pwdMgrIdentifier, String sender, String recipient, String password, String smsRecipient)
		{
			// Six fields; pwdIdentifier selects the entry to update.
			PwdMgmtUpdateEntryBySndRecSMS _myRequest = new PwdMgmtUpdateEntryBySndRecSMS
			{
				pwdIdentifier = pwdIdentifier,
				pwdMgrIdentifier = pwdMgrIdentifier,
				sender = sender,
				recipient = recipient,
				password = password,
				smsRecipient = smsRecipient,
			};
			// A missing result reads as false.
			PwdMgmtUpdateEntryBySndRecSMSResponse _myResponse = MyClient.PwdMgmtUpdateEntryBySndRecSMS(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to delete a selection from the password database
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="selector">String identifying the entries to delete); if empty all entries will be deleted</param>
		/// <param name="purge">Set pure to true to unconditionally delete an entry</param>
		public Boolean PwdMgmtDeleteEntries(String pwdMgrIdentifier, String selector, Boolean purge)
		{
			// The selector goes out verbatim. The parameter documentation says an empty selector
			// deletes all entries, so callers must not pass an empty string by accident.
			PwdMgmtDeleteEntries _myRequest = new PwdMgmtDeleteEntries
			{
				pwdMgrIdentifier = pwdMgrIdentifier, selector = selector, purge = purge,
			};
			// purge is forwarded together with the selector in the same request.
			PwdMgmtDeleteEntriesResponse _myResponse = MyClient.PwdMgmtDeleteEntries(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to delete entries by ID
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager</param>
		/// <param name="entryIds">Newline separated list of IDs</param>
		/// <param name="purge">Set pure to true to unconditionally delete an entry</param>
		public Boolean PwdMgmtDeleteEntriesByIds(String pwdMgrIdentifier, String entryIds, Boolean purge)
		{
			// entryIds is one newline-separated string; splitting and duplicate handling happen on
			// the server.
			PwdMgmtDeleteEntriesByIds _myRequest = new PwdMgmtDeleteEntriesByIds
			{
				pwdMgrIdentifier = pwdMgrIdentifier, entryIds = entryIds, purge = purge,
			};
			// A single boolean covers the whole ID list.
			PwdMgmtDeleteEntriesByIdsResponse _myResponse = MyClient.PwdMgmtDeleteEntriesByIds(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to get all entries (selected with a certain selector - if
		/// available) that are known by any password manager.
		/// </summary>
		/// <param name="selector">String identifying the selector</param>
		/// <returns>(XML) doc string: Entries (/Entries) with attribute primaryKey (first entry returned
		/// by the manager service that knows it - if local store is the only manager known
		/// then the attribute will be empty), and child elements Key (/Key),
		///  password (/password), domain (/domain), messageId (/messageId),
		///  timestamp (/timestamp), recipient (/recipient), smsRecipient (/smsRecipient)</returns>
		public String PwdMgmtGetEntries(String selector)
		{
			// Searches across all managers, so no manager identifier is sent.
			PwdMgmtGetEntries _myRequest = new PwdMgmtGetEntries
			{
				selector = selector,
			};
			// DBRESULT is returned unparsed.
			return MyClient.PwdMgmtGetEntries(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get all entries (selected with a certain selector) that are
		/// currently known by a certain manager.
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be 'edsisap' as there is only one manager)</param>
		/// <param name="selector">String identifying the selector; if empty all entries will be returned</param>
		/// <returns>(XML) doc string: Entries (/Entries) with attribute primaryKey. Child elements:
		/// Key (/Key), password (/password), domain (/domain), messageId (/messageId),
		/// timestamp (/timestamp), recipient (/recipient), smsRecipient (/smsRecipient)</returns>
		public String PwdMgmtGetEntriesByMgr(String pwdMgrIdentifier, String selector)
		{
			// Limited to one manager; an empty selector returns all of that manager's entries.
			PwdMgmtGetEntriesByMgr _myRequest = new PwdMgmtGetEntriesByMgr
			{
				pwdMgrIdentifier = pwdMgrIdentifier, selector = selector,
			};
			// DBRESULT is returned unparsed.
			return MyClient.PwdMgmtGetEntriesByMgr(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get a password for an identifier
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be edsisap)</param>
		/// <param name="pwdIdentifier">Identifies the password inside the manager</param>
		/// <returns>Password string</returns>
		public String PwdMgmtGetPasswordByIdentifier(String pwdMgrIdentifier, String pwdIdentifier)
		{
			// The password is fetched in the clear as a string; it is not held in any
			// secure-string type here.
			PwdMgmtGetPasswordByIdentifier _myRequest = new PwdMgmtGetPasswordByIdentifier
			{
				pwdMgrIdentifier = pwdMgrIdentifier, pwdIdentifier = pwdIdentifier,
			};
			// WSTRRESULT is used here, not STRRESULT.
			return MyClient.PwdMgmtGetPasswordByIdentifier(_myRequest).WSTRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to resend the password for a certain (new) recipient
		/// </summary>
		/// <param name="pwdMgrIdentifier">Identifies the manager (should be edsisap)</param>
		/// <param name="pwdIdentifier">Identifies the password inside the manager</param>
		/// <param name="recipient">Email address of the recipient</param>
		/// <returns>indicates success (true) or error (false) of sending</returns>
		public bool PwdMgmtSendPasswordByIdentifier(string pwdMgrIdentifier, string pwdIdentifier, string recipient)
		{
			// recipient may differ from the entry's stored recipient; it names where the password
			// is resent.
			PwdMgmtSendPasswordByIdentifier _myRequest = new PwdMgmtSendPasswordByIdentifier
			{
				pwdMgrIdentifier = pwdMgrIdentifier, pwdIdentifier = pwdIdentifier, recipient = recipient,
			};
			// The boolean reports sending, not whether the entry exists.
			PwdMgmtSendPasswordByIdentifierResponse _myResponse = MyClient.PwdMgmtSendPasswordByIdentifier(_myRequest);
			// A missing result reads as a failed send.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to get a list of all installed password manager/stores
		/// </summary>
		/// <returns>Xml data in the format
		///   "&lt;managers&gt;&lt;managerId&gt;myPrimaryManagerId&lt;/managerId  &gt;managerId
		///   &gt;myTwardstMgrId&lt;/managerId&gt;managerId&gt;myThirdMgrId"</returns>
		public string PwdMgmtGetManagers()
		{
			// Request without parameters.
			PwdMgmtGetManagers _myRequest = new PwdMgmtGetManagers
			{
			};
			// The manager list comes back as XML in DBRESULT.
			return MyClient.PwdMgmtGetManagers(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to read an item
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKeys string</param>
		/// <returns>A byte array containing the mail</returns>
		public byte[] ReadItem(string LocationKey, string ItemKey)
		{
			// Reads the whole item into memory in one response.
			ReadItem _myRequest = new ReadItem
			{
				LocationKey = LocationKey, ItemKey = ItemKey,
			};
			// XSDRESULT carries the raw mail bytes; a null response value gives the caller null.
			return MyClient.ReadItem(_myRequest).XSDRESULT;
		}

                /// <summary>
                /// Calls the remoting code to read an item as MTOM
                /// </summary>
                /// <param name="LocationKey">Location key string</param>
                /// <param name="ItemKey">ItemKeys string</param>
                /// <returns>A byte array containing the mail as binary stream</returns>
                public byte[] ReadItemMtom(string LocationKey, string ItemKey)
                {
                        // Same keys as ReadItem; only the transfer encoding differs.
                        ReadItemMtom _myRequest = new ReadItemMtom
                        {
                                        LocationKey = LocationKey, ItemKey = ItemKey,
                        };
                        // The bytes are taken from XOPRESULT.Value.
                        return MyClient.ReadItemMtom(_myRequest).XOPRESULT.Value;
                }

		/// <summary>
		/// Calls the remoting code to rebuild all user quarantines. This is usually doing nothing
		/// if the 'quarantine personalization' is not enabled.
		/// </summary>
		public Boolean RebuildUserQuarantine()
		{
			// Request without parameters.
			RebuildUserQuarantine _myRequest = new RebuildUserQuarantine
			{
				// intentionally empty
			};
			// The summary says this may do nothing when personalisation is disabled, so true does
			// not prove a rebuild happened.
			RebuildUserQuarantineResponse _myResponse = MyClient.RebuildUserQuarantine(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to execute a block operation (passively, i.e. using trusted
		/// relaying, at a remote host)
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		/// <param name="Comment">String to be stored as comment</param>
		public Boolean RelayBlockMultipleItems(String ServerName, String LocationKey, String ItemKeys, String Comment)
		{
			// ServerName picks the remote host; the other fields match BlockMultipleItems.
			RelayBlockMultipleItems _myRequest = new RelayBlockMultipleItems
			{
				ServerName = ServerName, LocationKey = LocationKey, ItemKeys = ItemKeys, Comment = Comment,
			};
			// The result reflects the relayed operation as reported back.
			RelayBlockMultipleItemsResponse _myResponse = MyClient.RelayBlockMultipleItems(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to execute a delete operation (passively, i.e. using trusted
		/// relaying, at a remote host)
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		public Boolean RelayDeleteMultipleItems(String ServerName, String LocationKey, String ItemKeys)
		{
			// Relayed counterpart of DeleteMultipleItems.
			RelayDeleteMultipleItems _myRequest = new RelayDeleteMultipleItems
			{
				ServerName = ServerName, LocationKey = LocationKey, ItemKeys = ItemKeys,
			};
			// One boolean for the whole CSV list.
			RelayDeleteMultipleItemsResponse _myResponse = MyClient.RelayDeleteMultipleItems(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to get attachment list of an item (passively, i.e. using trusted
		/// relaying, at a remote host)
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKey string</param>
		public String RelayGetAttachmentListEx(String ServerName, String LocationKey, String ItemKey)
		{
			// Relayed counterpart of GetAttachmentListEx.
			RelayGetAttachmentListEx _myRequest = new RelayGetAttachmentListEx
			{
				ServerName = ServerName, LocationKey = LocationKey, ItemKey = ItemKey,
			};
			// STRRESULT is returned unchanged.
			return MyClient.RelayGetAttachmentListEx(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to fetch an attachment as DIME attachment
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKey string</param>
		/// <param name="AttachmentId">An available ID of an attachment within the item</param>
		public Byte[] RelayGetAttachmentDime(String ServerName, String LocationKey, String ItemKey, String AttachmentId)
		{
			// Relayed DIME fetch; ServerName comes first in the request.
			RelayGetAttachmentDime _myRequest = new RelayGetAttachmentDime
			{
				ServerName = ServerName, LocationKey = LocationKey, ItemKey = ItemKey, AttachmentId = AttachmentId,
			};
			// XSDRESULT bytes are returned as received.
			return MyClient.RelayGetAttachmentDime(_myRequest).XSDRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get attachment data  as MTOM attachment of an item
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKey string</param>
		/// <param name="AttachmentId">ID of the attachment</param>
		public Byte[] RelayGetAttachmentMtom(String ServerName, String LocationKey, String ItemKey, String AttachmentId)
		{
			// Relayed MTOM fetch.
			RelayGetAttachmentMtom _myRequest = new RelayGetAttachmentMtom
			{
				ServerName = ServerName, LocationKey = LocationKey, ItemKey = ItemKey, AttachmentId = AttachmentId,
			};
			// The bytes come from XOPRESULT.Value, as in the local MTOM call.
			return MyClient.RelayGetAttachmentMtom(_myRequest).XOPRESULT.Value;
		}

		/// <summary>
		/// Calls the remoting code to execute a resend operation (passively, i.e. using trusted
		/// relaying, at a remote host)
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		/// <param name="InjectTo">Inject to-head (0), inject as copy (CC head: 1), inject as copy (BCC head: 2), unchanged (3)</param>
		/// <param name="Recipients">String of delivery addresses to be used instead or additional to the recipients in the inbox head</param>
		/// <param name="Move">If true the original item is deleted after resending</param>
		/// <param name="ExtendSubject">If true the subject prefix will be extended when resending (helps preventing loop detection)</param>
		public Boolean RelayResendMultipleItems(String ServerName, String LocationKey, String ItemKeys,
			Int64 InjectTo, String Recipients, Boolean Move, Boolean ExtendSubject)
		{
			// InjectTo goes out as a 64-bit code without checking it against the documented 0 to
			// 3.
			RelayResendMultipleItems _myRequest = new RelayResendMultipleItems
			{
				ServerName = ServerName, LocationKey = LocationKey, ItemKeys = ItemKeys, InjectTo = InjectTo, Recipients = Recipients, Move = Move, ExtendSubject = ExtendSubject,
			};
			// Move deletes the originals after resending, so this call may change the source
			// location.
			RelayResendMultipleItemsResponse _myResponse = MyClient.RelayResendMultipleItems(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to view an item (passively, i.e. using trusted relaying, at a
		/// remote host)
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKey string</param>
		/// <returns>(XML) doc string: item (/item) with child elements from (/from),
		///   fromName (/fromName), subject (/subject), reason (/reason) if needed (quarantine case),
		///   to (/to), date (/date), size (/size), overview (/overview)</returns>
		public String RelayViewItem(String ServerName, String LocationKey, String ItemKey)
		{
			// Relayed counterpart of ViewItem.
			RelayViewItem _myRequest = new RelayViewItem
			{
				ServerName = ServerName, LocationKey = LocationKey, ItemKey = ItemKey,
			};
			// DBRESULT is returned unparsed.
			return MyClient.RelayViewItem(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the user black or white list (at a remote host)
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="ListType">Specifies black list (-1) or white list (1)</param>
		/// <param name="UserID">Email address of the user</param>
		/// <returns>A newline separated string of email addresses</returns>
		public String RelayUBWGetListForUser(String ServerName, Int64 ListType, String UserID)
		{
			// ListType is forwarded as given; the documented values are -1 and 1, and 0 is not
			// listed for reads.
			RelayUBWGetListForUser _myRequest = new RelayUBWGetListForUser
			{
				ServerName = ServerName, ListType = ListType, UserID = UserID,
			};
			// WSTRRESULT, a newline-separated list, is returned unsplit.
			return MyClient.RelayUBWGetListForUser(_myRequest).WSTRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to add to the user black and/or white list (at a remote host)
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="ListType">Specifies black list (-1), white list (1), or both lists (0)</param>
		/// <param name="UserID">Email address of the user</param>
		/// <param name="Addresses">Email addresses to be added (semicolon separated)</param>
		public Boolean RelayUBWAddToListOfUser(String ServerName, Int64 ListType, String UserID, String Addresses)
		{
			// Addresses stays one semicolon-separated string; ListType 0 targets both lists.
			RelayUBWAddToListOfUser _myRequest = new RelayUBWAddToListOfUser
			{
				ServerName = ServerName, ListType = ListType, UserID = UserID, Addresses = Addresses,
			};
			// One boolean for all addresses.
			RelayUBWAddToListOfUserResponse _myResponse = MyClient.RelayUBWAddToListOfUser(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to remove from the user black and/or white list (at a remote host)
		/// </summary>
		/// <param name="ServerName">Host name (only the prefix is used)</param>
		/// <param name="ListType">Specifies black list (-1), white list (1), or both lists (0)</param>
		/// <param name="UserID">Email address of the user</param>
		/// <param name="Addresses">Email addresses to be added (semicolon separated)</param>
		public Boolean RelayUBWRemoveFromListOfUser(String ServerName, Int64 ListType, String UserID, String Addresses)
		{
			// Same field layout as the add call; only the request type decides between removing
			// and adding.
			RelayUBWRemoveFromListOfUser _myRequest = new RelayUBWRemoveFromListOfUser
			{
				ServerName = ServerName, ListType = ListType, UserID = UserID, Addresses = Addresses,
			};
			// One boolean for all addresses.
			RelayUBWRemoveFromListOfUserResponse _myResponse = MyClient.RelayUBWRemoveFromListOfUser(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to release items to their mailboxes. This triggers a full scan,
		/// i.e. applies the 'block this message' action, too, if the item is blocked.
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		/// <param name="ForceInbox">Flag to enforce delivery to the inbox (true) (and ignore
		/// the orginal destination as recorded); note that forcing to the inbox may make the
		/// items re-appear in the quarantine (depending on loop detection).</param>
		/// <param name="Move">If true the original items are deleted after successful releasing</param>
		public Boolean ReleaseToMailbox(String LocationKey, String ItemKeys, Boolean ForceInbox, Boolean Move)
		{
			// ForceInbox and Move are independent flags, both forwarded. The parameter
			// documentation warns that forcing to the inbox can bring items back into quarantine.
			ReleaseToMailbox _myRequest = new ReleaseToMailbox
			{
				LocationKey = LocationKey, ItemKeys = ItemKeys, ForceInbox = ForceInbox, Move = Move,
			};
			// Move deletes originals only after a successful release, according to the parameter
			// documentation.
			ReleaseToMailboxResponse _myResponse = MyClient.ReleaseToMailbox(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to execute a resend operation
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		/// <param name="InjectTo">Inject to-head (0), inject as copy (CC head: 1), inject as copy (BCC head: 2), unchanged (3)</param>
		/// <param name="Recipients">String of delivery addresses to be used instead or additional to the recipients in the inbox head</param>
		/// <param name="Move">If true the original item is deleted after resending</param>
		/// <param name="ExtendSubject">If true the subject prefix will be extended when resending (helps preventing loop detection)</param>
		public Boolean ResendMultipleItems(String LocationKey, String ItemKeys,
			Int64 InjectTo, String Recipients, Boolean Move, Boolean ExtendSubject)
		{
			// Local counterpart of RelayResendMultipleItems, without ServerName.
			ResendMultipleItems _myRequest = new ResendMultipleItems
			{
				LocationKey = LocationKey, ItemKeys = ItemKeys, InjectTo = InjectTo, Recipients = Recipients, Move = Move, ExtendSubject = ExtendSubject,
			};
			// One boolean for the whole CSV list.
			ResendMultipleItemsResponse _myResponse = MyClient.ResendMultipleItems(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to execute a resend operation
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKey string</param>
		/// <param name="InjectTo">Inject to-head (0), inject as copy (CC head: 1), inject as copy (BCC head: 2), unchanged (3)</param>
		/// <param name="Recipients">String of delivery addresses to be used instead or additional to the recipients in the inbox head</param>
		/// <param name="Move">If true the original item is deleted after resending</param>
		/// <param name="ExtendSubject">If true the subject prefix will be extended when resending (helps preventing loop detection)</param>
		public Boolean ResendItemSync(String LocationKey, String ItemKey,
			Int64 InjectTo, String Recipients, Boolean Move, Boolean ExtendSubject)
		{
			// Single-key variant of ResendMultipleItems.
			ResendItemSync _myRequest = new ResendItemSync
			{
				LocationKey = LocationKey, ItemKey = ItemKey, InjectTo = InjectTo, Recipients = Recipients, Move = Move, ExtendSubject = ExtendSubject,
			};
			// The item is resent in this one request.
			ResendItemSyncResponse _myResponse = MyClient.ResendItemSync(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to execute a resend operation
		/// </summary>
		/// <param name="ConfigurationKeyW">String for the configuration (must be "$^$^$^")</param>
		/// <param name="LocationKeyW">Location key string</param>
		/// <param name="MailKeys">CSV Mailkey string</param>
		/// <param name="InjectTo">Inject to-head (0), inject as copy (CC head: 1), inject as copy (BCC head: 2), unchanged (3)</param>
		/// <param name="Recipients">String of delivery addresses to be used instead or additional to the recipients in the mailobj head</param>
		/// <param name="Move">If true the original mail is deleted after resending</param>
		[System.Obsolete("Use ResendMultipleItems instead (05/2008)")]
		public Boolean ResendMultipleMails(String ConfigurationKeyW, String LocationKeyW, String MailKeys,
			Int64 InjectTo, String Recipients, Boolean Move)
		{
			// Older resend without ExtendSubject, so the subject prefix cannot be extended through
			// this method.
			ResendMultipleMails _myRequest = new ResendMultipleMails
			{
				ConfigurationKeyW = ConfigurationKeyW, LocationKeyW = LocationKeyW, MailKeys = MailKeys, InjectTo = InjectTo, Recipients = Recipients, Move = Move,
			};
			// A missing result reads as false.
			ResendMultipleMailsResponse _myResponse = MyClient.ResendMultipleMails(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to reset debug log levels
		/// </summary>
		public Boolean ResetDebugLogLevels()
		{
			// Request without parameters.
			ResetDebugLogLevels _myRequest = new ResetDebugLogLevels
			{
				// intentionally empty
			};
			// All levels are reset in one request, not per domain.
			ResetDebugLogLevelsResponse _myResponse = MyClient.ResetDebugLogLevels(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to save aka get an item
		/// </summary>
		/// <param name="ConfigurationKey">Configuration key string</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="MailKey">MailKey string</param>
		/// <returns>A byte array containing the mail</returns>
		[Obsolete("Use ReadItem instead (07/2017)", false)]
		public Byte[] SaveMail(String ConfigurationKey, String LocationKey, String MailKey)
		{
			// The older read still takes a configuration key next to the location and mail keys.
			SaveMail _myRequest = new SaveMail
			{
				ConfigurationKey = ConfigurationKey, LocationKey = LocationKey, MailKey = MailKey,
			};
			// XSDRESULT bytes are returned as received.
			return MyClient.SaveMail(_myRequest).XSDRESULT;
		}

		/// <summary>
		/// Calls the remoting code to send an admin notification
		/// </summary>
		/// <param name="NotificationId">The alert ID to be used to look up corresp.
		/// notification template and de-referencing the values</param>
		/// <param name="NotificationRecipient">The (SMTP) recipient (or a Semicolon
		/// separated list of recipients) of the notification. If empty the notification
		/// recipient according to the configuration is used.</param>
		/// <param name="NameValuePairsCSV">CSV formatted String of the form
		/// "Name=Value,Name=Value,...
		/// that will be subject to token replacement in the notification
		/// (where text tokens %Name% or numeric token (starting with one) $#$ refer to
		/// the name or the corresponding value, resp. Note that the primary token,
		/// $#$ must always be set (as well as the corresponding value).</param>
		public Boolean SendAdminNotification(Int64 NotificationId,
			String NotificationRecipient, String NameValuePairsCSV)
		{
			// NotificationId is sent unchecked. The CSV pairs are not parsed here, so a missing
			// primary token is only noticed on the server.
			SendAdminNotification _myRequest = new SendAdminNotification
			{
				NotificationId = NotificationId,
				NotificationRecipient = NotificationRecipient,
				NameValuePairsCSV = NameValuePairsCSV,
			};
			// A missing result reads as false.
			SendAdminNotificationResponse _myResponse = MyClient.SendAdminNotification(_myRequest);
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to send notification for a location
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		public Boolean SendLocationSummaries(String LocationKey)
		{
			// Only the location key is sent; the server decides which summaries go out.
			SendLocationSummaries _myRequest = new SendLocationSummaries
			{
				LocationKey = LocationKey,
			};
			// The boolean reports the request, not delivery to each recipient.
			SendLocationSummariesResponse _myResponse = MyClient.SendLocationSummaries(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to send a NDR notification
		/// </summary>
		/// <param name="NotificationId">The alert ID to be used to look up corresp.
		/// notification template and de-referencing the values</param>
		/// <param name="NotificationRecipient">The (SMTP) recipient (or a Semicolon
		/// separated list of recipients) of the notification. If empty the notification
		/// recipient according to the configuration is used.</param>
		/// <param name="NameValuePairsCSV">CSV formatted String of the form
		/// "Name=Value,Name=Value,...
		/// that will be subject to token replacement in the notification
		/// (where text tokens %Name% or numeric token (starting with one) $#$ refer to
		/// the name or the corresponding value, resp. Note that the primary token,
		/// $#$ must always be set (as well as the corresponding value).</param>
		/// <param name="OptionalSender">RFC822 address (multiple values with comma separator) of the
		/// mail sender to be disguised in the subject of the outgoing mail; if not
		/// set DirtyString will be used to find any supplied "sender" or similar value in the mail.</param>
		/// <param name="OptinalMailData">byte array containing the mail data; ddd this if you whish to
		/// add the entire offending mail as attachment to the notification (will only work
		/// if the original ID-2 notification template contains a replacement pattern for
		/// this mail in the header, such as "$#$asxrfc822" or name="....eml".</param>
		public Boolean SendNonDeliveryReport(Int64 NotificationId,
			String NotificationRecipient, String NameValuePairsCSV,
			String OptionalSender, Byte[] OptinalMailData)
		{
			// A null OptinalMailData becomes an empty Base64 string, so leaving out the mail
			// attachment and passing an empty array look the same to the server.
			SendNonDeliveryReport _myRequest = new SendNonDeliveryReport
			{
				NotificationId = NotificationId,
				NotificationRecipient = NotificationRecipient,
				NameValuePairsCSV = NameValuePairsCSV,
				OptionalSender = OptionalSender,
				OptinalMailData = Convert.ToBase64String(OptinalMailData ?? new Byte[]{}),
			};
			// The same NotificationId and CSV token rules apply as for SendAdminNotification.
			SendNonDeliveryReportResponse _myResponse = MyClient.SendNonDeliveryReport(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to set the debug log level
		/// </summary>
		/// <param name="Domain">Selection of the domain that the debug debug output
		///   is restricted to (zero for all domains)</param>
		/// <param name="Level">The new debug log level (number indicating the 'depth' of the
		///   debug output)</param>
		public Boolean SetDebugLogLevel(Int64 Domain, Int64 Level)
		{
			// Domain 0 targets all domains, according to the parameter documentation; Level is not
			// range-checked.
			SetDebugLogLevel _myRequest = new SetDebugLogLevel
			{
				Domain = Domain, Level = Level,
			};
			// Both values go out in one request.
			SetDebugLogLevelResponse _myResponse = MyClient.SetDebugLogLevel(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to set the debug log state
		/// </summary>
		/// <param name="State">True to enable debug log</param>
		public Boolean SetDebugLogState(Boolean State)
		{
			// True turns the debug log on, false turns it off; there is no third state.
			SetDebugLogState _myRequest = new SetDebugLogState
			{
				State = State,
			};
			// The state is changed on the server only.
			SetDebugLogStateResponse _myResponse = MyClient.SetDebugLogState(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to set the labels of items
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKeys">CSV ItemKey string</param>
		/// <param name="NewLabel">String to be stored as label</param>
		public Int64 SetLabels(String LocationKey, String ItemKeys, String NewLabel)
		{
			// NewLabel is applied to every key in the CSV list.
			SetLabels _myRequest = new SetLabels
			{
				LocationKey = LocationKey, ItemKeys = ItemKeys, NewLabel = NewLabel,
			};
			// Unlike most calls, this one returns a number rather than a boolean.
			SetLabelsResponse _myResponse = MyClient.SetLabels(_myRequest);
			// A missing LNGRESULT becomes 0L, the same value as a real zero.
			return _myResponse.LNGRESULTSpecified ? _myResponse.LNGRESULT.Value : 0L;
		}

		/// <summary>
		/// Calls the remoting code to start the support collector
		/// </summary>
		public Boolean StartSupportCollector()
		{
			// Request without parameters.
			StartSupportCollector _myRequest = new StartSupportCollector
			{
				// intentionally empty
			};
			// true reports that the start was accepted; it does not mean collection has finished.
			StartSupportCollectorResponse _myResponse = MyClient.StartSupportCollector(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to teach a location
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		public Boolean TeachLocation(String LocationKey)
		{
			// Only the location key is sent.
			TeachLocation _myRequest = new TeachLocation
			{
				LocationKey = LocationKey,
			};
			// The location is handled remotely in this single request.
			TeachLocationResponse _myResponse = MyClient.TeachLocation(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to update information from tenant provisioning
		/// </summary>
		/// <param name="Data">XML document with elements 'Domain' and 'Enabled' and optionally 'Deleted'</param>
		/// <param name="UpdateType">1 to only mark tenants as updatedAndChecked</param>
		public Boolean TenantProvisionedUpdate(string Data, Int64 UpdateType)
		{
			// Data is an XML string sent without validation; UpdateType 1 changes the meaning of
			// the update, according to the parameter documentation.
			TenantProvisionedUpdate _myRequest = new TenantProvisionedUpdate
			{
				Data = Data,
				UpdateType = UpdateType,
			};
			// The whole provisioning document goes in one request.
			TenantProvisionedUpdateResponse _myResponse = MyClient.TenantProvisionedUpdate(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to test archive
		/// </summary>
		public string TestArchive()
		{
			// Request without parameters.
			TestArchive _myRequest = new TestArchive
			{
				// empty
			};
			// The test report comes back as text.
			return MyClient.TestArchive(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to test engine data
		/// </summary>
		/// <param name="EngineID">ID of the engine to be tested (0 is ALL)</param>
		public string TestCurrentEnginesData(Int64 EngineID)
		{
			// EngineID 0 means all engines, according to the parameter documentation.
			TestCurrentEnginesData _myRequest = new TestCurrentEnginesData
			{
				EngineID = EngineID,
			};
			// The report comes back as a DBRESULT string.
			return MyClient.TestCurrentEnginesData(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to test current scanners
		/// </summary>
		public string TestCurrentScanners()
		{
			// Request without parameters.
			TestCurrentScanners _myRequest = new TestCurrentScanners
			{
				// empty
			};
			// Text report, returned unchanged.
			return MyClient.TestCurrentScanners(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to test DCC
		/// </summary>
		[Obsolete("14.0;DCC is no longer supported", false)]
		public string TestDCC()
		{
			// Request without parameters.
			TestDCC _myRequest = new TestDCC
			{
				// empty
			};
			// STRRESULT is returned unchanged.
			return MyClient.TestDCC(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to test TNEF-to-MIME conversion
		/// </summary>
		public string TestTnef2Mime()
		{
			// Request without parameters.
			TestTnef2Mime _myRequest = new TestTnef2Mime
			{
				// empty
			};
			// STRRESULT is returned unchanged.
			return MyClient.TestTnef2Mime(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to test trailer preview generation
		/// </summary>
		/// <param name="Sender">The mail sender</param>
		/// <param name="Recipients">The recipient addresses</param>
		/// <param name="Subject">The mail subject</param>
		/// <param name="TextBody">The mail body (text)</param>
		/// <param name="HtmlBody">The mail body (html)</param>
		/// <returns>An XML formatted string containing stuff like preprocessed mail</returns>
		public string TrailerPreview(String Sender, String Recipients, String Subject, String TextBody, String HtmlBody)
		{
			// All five mail parts are sent as given; either body may be null or empty.
			TrailerPreview _myRequest = new TrailerPreview
			{
				Sender = Sender, Recipients = Recipients, Subject = Subject, TextBody = TextBody, HtmlBody = HtmlBody,
			};
			// The preview XML is returned unparsed.
			return MyClient.TrailerPreview(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to try to reload the license, i.e. reload if exists on
		/// the file system and then safe the new license quite to the database table.
		/// Requires that the DB is accessible; otherwise the operation will fail.
		/// </summary>
		public string TryReloadLicense()
		{
			// Request without parameters. The summary says it fails when the database cannot be
			// reached.
			TryReloadLicense _myRequest = new TryReloadLicense
			{
				// intentionally empty
			};
			// The outcome is reported as a string, not a boolean.
			return MyClient.TryReloadLicense(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to view an item
		/// </summary>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="ItemKey">ItemKeys string</param>
		/// <returns>(XML) doc string: item (/item) with child elements from (/from),
		///   fromName (/fromName), subject (/subject), reason (/reason) if needed (quarantine case),
		///   to (/to), date (/date), size (/size), overview (/overview)</returns>
		public string ViewItem(String LocationKey, String ItemKey)
		{
			// Only location and item keys are sent; the item body is not transferred.
			ViewItem _myRequest = new ViewItem
			{
				LocationKey = LocationKey, ItemKey = ItemKey,
			};
			// Returns the item overview XML as received.
			return MyClient.ViewItem(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to view a mail
		/// </summary>
		/// <param name="ConfigurationKey">Configuration key string</param>
		/// <param name="LocationKey">Location key string</param>
		/// <param name="MailKey">Mail key string</param>
		/// <returns>(XML) doc string: email (/email) with child elements from (/from),
		///   subject (/subject), reason (/reason), to (/to), date (/date), size (/size), overview (/overview),
		///   and object (/object)</returns>
		[Obsolete("Use ViewItem instead (01/2009)", false)]
		public string ViewMail(String ConfigurationKey, String LocationKey, String MailKey)
		{
			// The older view call still sends a configuration key.
			ViewMail _myRequest = new ViewMail
			{
				ConfigurationKey = ConfigurationKey, LocationKey = LocationKey, MailKey = MailKey,
			};
			// DBRESULT is returned as received.
			return MyClient.ViewMail(_myRequest).DBRESULT;
		}


		/// <summary>
		/// Calls the remoting code to update ALL engines. Note that this is an expensive operation.
		/// Returns the status string of the update.
		/// </summary>
		public string UpdateEngines()
		{
			// The request has no fields, so it covers all engines. The summary calls this an
			// expensive operation.
			UpdateEngines _myRequest = new UpdateEngines();
			// The status text is returned unchanged.
			return MyClient.UpdateEngines(_myRequest).STRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to update engines
		/// </summary>
		/// <param name="EngineID">ID of the currently installed engine that needs an update</param>
		/// <returns>(XML) doc string containing element with attribute
		///   success="true" status="good"; updatedEngineID="etc" version="etc"</returns>
		public string UpdateEnginesData(Int64 EngineID)
		{
			// The EngineID selects one installed engine; no value is treated specially on this
			// side.
			UpdateEnginesData _myRequest = new UpdateEnginesData
			{
				EngineID = EngineID,
			};
			// The reply XML carries the success and version attributes described in the summary.
			return MyClient.UpdateEnginesData(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the list of black(-1), white(1), and black&white(0) entries
		/// in the ubwdata store
		/// </summary>
		/// <returns>A newline separated string of UserIDs (email addresses)</returns>
		public String UBWGetUsersInDatabase()
		{
			// The request object is built inline because it has no fields.
			return MyClient.UBWGetUsersInDatabase(new UBWGetUsersInDatabase()).WSTRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the user black or white list
		/// </summary>
		/// <param name="ListType">Specifies black list (-1) or white list (1)</param>
		/// <param name="UserID">Email address of the user</param>
		/// <returns>A newline separated string of email addresses</returns>
		public String UBWGetListForUser(Int64 ListType, String UserID)
		{
			// ListType is forwarded without a check; the documented values are -1 and 1.
			UBWGetListForUser _myRequest = new UBWGetListForUser
			{
				ListType = ListType, UserID = UserID,
			};
			// A newline-separated list comes back as WSTRRESULT.
			return MyClient.UBWGetListForUser(_myRequest).WSTRRESULT;
		}

		/// <summary>
		/// Calls the remoting code to get the user black or white list (Ex version)
		/// </summary>
		/// <param name="ListType">Specifies black list (-1) or white list (1)</param>
		/// <param name="UserID">Email address of the user</param>
		public String UBWGetListForUserEx(Int64 ListType, String UserID)
		{
			// Same inputs as UBWGetListForUser, but the result is the DBRESULT field.
			UBWGetListForUserEx _myRequest = new UBWGetListForUserEx
			{
				ListType = ListType, UserID = UserID,
			};
			// DBRESULT is returned unparsed.
			return MyClient.UBWGetListForUserEx(_myRequest).DBRESULT;
		}

		/// <summary>
		/// Calls the remoting code to add to the user black and/or white list
		/// </summary>
		/// <param name="ListType">Specifies black list (-1), white list (1), or both lists (0)</param>
		/// <param name="UserID">Email address of the user</param>
		/// <param name="Addresses">Email addresses to be added (semicolon separated)</param>
		public Boolean UBWAddToListOfUser(Int64 ListType, String UserID, String Addresses)
		{
			// Addresses stays one semicolon-separated string; ListType 0 targets both lists.
			UBWAddToListOfUser _myRequest = new UBWAddToListOfUser
			{
				ListType = ListType, UserID = UserID, Addresses = Addresses,
			};
			// One boolean for all addresses.
			UBWAddToListOfUserResponse _myResponse = MyClient.UBWAddToListOfUser(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}

		/// <summary>
		/// Calls the remoting code to remove from the user black and/or white list
		/// </summary>
		/// <param name="ListType">Specifies black list (-1), white list (1), or both lists (0)</param>
		/// <param name="UserID">Email address of the user</param>
		/// <param name="Addresses">Email addresses to be added (semicolon separated)</param>
		public Boolean UBWRemoveFromListOfUser(Int64 ListType, String UserID, String Addresses)
		{
			// Same layout as the add call; only the request type decides between removing and
			// adding.
			UBWRemoveFromListOfUser _myRequest = new UBWRemoveFromListOfUser
			{
				ListType = ListType, UserID = UserID, Addresses = Addresses,
			};
			// One boolean for all addresses.
			UBWRemoveFromListOfUserResponse _myResponse = MyClient.UBWRemoveFromListOfUser(_myRequest);
			// A missing result reads as false.
			return _myResponse.BOOLRESULTSpecified ? _myResponse.BOOLRESULT.Value : false;
		}
	}
}
