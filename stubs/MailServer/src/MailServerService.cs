// Stand-in for the mail server's management port (managementPortType of part 020). It keeps what it is sent in memory
// (config lock, entity updates, tenant updates, user black/white lists, debug and grabber switches) and answers from it.
// The configuration it owns is kept in memory, or, told a configuration database, in that database's single-tenant
// ConfigData row (008's ConfigData), the row the web client reads with UseConfigDataFromDatabase; the row is made from
// the configuration the mail server installs (tenantconfig.xml beside the program) when it is missing, its tool domain's
// databases and collectors pointed at the configuration database.
// Quarantine items and status documents come from a data folder, read when asked for: <folder>/<LocationKey>/<ItemKey> files
// are items, <folder>/<Operation>.xml files (GetServerStatusData.xml, GetProcessedLatest.xml, ...) are the documents those
// operations answer; without one they answer an empty configuration document. There is no licence here: GetLicense and
// GetLicenseStatus answer a licence document whose licences are empty, IsFeatureLicensed and the other licence operations
// false or empty. The trailer preview (Trailers.cs), the password manager (PasswordEntries.cs), the configuration and
// location lookups (Locations.cs) and the view of a quarantined item and its attachments (Items.cs) do their work in their
// own files. Other operations answer empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Mail.Msx.Remoting.Internal;

namespace MailServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public partial class MailServerService : managementPortType
    {
        string _configuration = "", _entities = "", _lockedBy;
        bool _debugLog, _grabber = true, _hold;
        readonly Dictionary<long, string> _tenantUpdates = new Dictionary<long, string>();
        readonly Dictionary<long, long> _logLevels = new Dictionary<long, long>();
        readonly Dictionary<string, List<string>> _userLists = new Dictionary<string, List<string>>();
        readonly Dictionary<string, Dictionary<string, byte[]>> _locations = new Dictionary<string, Dictionary<string, byte[]>>();
        string _dataFolder;
        MelvoRa.Msx.ConfigData.ConfigData _store;
        static readonly SellenorDuration Timeout = SellenorDuration.FromSeconds(30);

        /// <summary>Hosts a new stand-in on url: plain HTTP with MTOM, as the client's RemotingInitializer builds its binding.</summary>
        public static IDisposable Start(string url, string dataFolder = null, DatabaseConnection configDatabase = null)
        {
            var service = new MailServerService();
            service._dataFolder = dataFolder;
            if (configDatabase != null) service.Install(configDatabase);
            var host = new ServiceHost(service, new Uri(url));
            var binding = new CustomBinding(new MtomEncodingElement(), new HttpTransportBindingElement { MaxReceivedMessageSize = int.MaxValue });
            host.AddServiceEndpoint(typeof(managementPortType), binding, "");
            host.AddServiceEndpoint(typeof(managementPortType), binding, "DbHelper"); // the address the admin console's DB helper calls
            host.Open();
            return host;
        }

        // Keeps the configuration in the database's single-tenant row, made from the installed configuration when missing.
        void Install(DatabaseConnection database)
        {
            _store = MelvoRa.Msx.ConfigData.ConfigData.FromDatabase("ConfigData", database);
            if (!_store.Exists(false))
                Store(Installed(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tenantconfig.xml")), database));
        }

        // The installed configuration with the tool domain's databases and its collectors' on the configuration database,
        // as tenant provisioning points them at the tenant's (018 TenantService.UpdateTenantConfig).
        static string Installed(string configuration, DatabaseConnection database)
        {
            // with the runtime members (the jobs' JobType), which the mail server knows and the web client reads
            var ctx = MelvoRa.Msx.ConfigData.ConfigServices.LoadCtxFromString(configuration, new MelvoRa.Gemini.Serializer.xml.SellenorDBDatabaseXML.Options { IgnoreNonPersistant = false });
            var db = ctx.CreateInstance<TC.DBConnection>();
            db.DisplayName = "Default database";
            db.DBType = (long)database.Type;
            db.ADOString = database.ConnectionString;
            ctx.UpdateEntity(db);
            var domain = ctx.GetSingleInstance<TC.ToolDomain>();
            domain.StatisticsDB = domain.WhitelistDB = domain.ClerkConfiguration = domain.Licensing = db;
            domain.UQCollector.Database = domain.AQCollector.Database = domain.RQCollector.Database = db;
            ctx.UpdateChangedEntities(true);
            return MelvoRa.Msx.ConfigData.ConfigServices.GetConfigXML(ctx, new MelvoRa.Gemini.Serializer.xml.SellenorDBSerializerXML.Options { IgnoreNonPersistant = false });
        }

        void Store(string configuration)
        {
            if (_store == null) _configuration = configuration;
            else if (!_store.Save(configuration, false, Timeout, true, out string message)) throw new InvalidOperationException(message);
        }

        // The configuration held: the database row's, or the one kept in memory.
        string Configuration() => _store != null && _store.Load(out string data, false, Timeout, out _) ? data : _configuration;

        // The response message with its result member set to value (null leaves it unset).
        static T Reply<T>(object value = null) where T : new()
        {
            var message = new T();
            var body = typeof(T).GetFields()[0];
            var result = Activator.CreateInstance(body.FieldType);
            if (value != null)
                foreach (var m in body.FieldType.GetMembers().Where(m => m.Name.EndsWith("RESULT")))
                {
                    if (m.Name == "XOPRESULT" && value is byte[] bytes) value = new base64Binary { Value = bytes };
                    Set(result, m.Name, value);
                    Set(result, m.Name + "Specified", true);
                }
            body.SetValue(message, result);
            return message;
        }

        static void Set(object o, string name, object value)
        {
            var t = o.GetType();
            if (t.GetField(name) != null) t.GetField(name).SetValue(o, value);
            else t.GetProperty(name)?.SetValue(o, value);
        }

        // User name of the caller's Basic Authorization header.
        static string Caller()
        {
            var props = OperationContext.Current.IncomingMessageProperties;
            var auth = props.ContainsKey(HttpRequestMessageProperty.Name) ? ((HttpRequestMessageProperty)props[HttpRequestMessageProperty.Name]).Headers["Authorization"] : null;
            return auth == null ? "" : Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(':')[0];
        }

        static string[] Keys(string csv) => (csv ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

        // The data folder's document of that name, else an empty configuration document (or none).
        string Doc(string name, string none = null)
        {
            var file = _dataFolder == null ? null : Path.Combine(_dataFolder, name + ".xml");
            return file != null && File.Exists(file) ? File.ReadAllText(file) : none ?? string.Format(Xml, "");
        }

        // The items of a location, read from its data folder when first asked for.
        Dictionary<string, byte[]> Location(string key)
        {
            var folder = _dataFolder == null || string.IsNullOrEmpty(key) ? null : Path.Combine(_dataFolder, key);
            if (folder != null && !_locations.ContainsKey(key) && Directory.Exists(folder))
                _locations[key] = Directory.GetFiles(folder).ToDictionary(Path.GetFileName, File.ReadAllBytes);
            return _locations.TryGetValue(key ?? "", out var l) ? l : new Dictionary<string, byte[]>();
        }

        byte[] Item(string location, string key) => Location(location).TryGetValue(key ?? "", out var b) ? b : null;

        // The stored mail as an MTOM result, an empty one (no content) for an unknown item.
        object Mail(string location, string key) => (object)Item(location, key) ?? new base64Binary();

        bool Remove(string location, string csv, bool remove = true)
        {
            var items = Location(location);
            var keys = Keys(csv);
            if (!keys.All(items.ContainsKey)) return false;
            if (remove) foreach (var k in keys) items.Remove(k);
            return true;
        }

        List<string> UserList(long type, string user)
        {
            var key = type + "|" + user;
            if (!_userLists.ContainsKey(key)) _userLists[key] = new List<string>();
            return _userLists[key];
        }

        bool AddToList(long type, string user, string addresses)
        {
            var list = UserList(type, user);
            list.AddRange(Keys(addresses).Where(a => !list.Contains(a)));
            return true;
        }

        bool RemoveFromList(long type, string user, string addresses)
        {
            UserList(type, user).RemoveAll(Keys(addresses).Contains);
            return true;
        }

        const string Xml = "<Root xmlns:dt=\"urn:schemas-microsoft-com:datatypes\"><Tables xmlns:pbs=\"urn:schemas:group-ag:content-classes:pbs\">{0}</Tables></Root>";

        // A list as a document of Userlist rows, of class Whitelist (type 0) or Blacklist (type 1).
        string UserListDocument(long type, string user) => string.Format(Xml, "<Userlist xmlns:ulst=\"urn:schemas:group-ag:content-classes:userlist\">"
            + string.Concat(UserList(type, user).Select((a, i) => $"<Row><pbs:classkey dt:dt=\"string\">{(type == 1 ? "BLST" : "WLST")}</pbs:classkey><pbs:id dt:dt=\"i4\">{i + 1}</pbs:id>"
                + $"<ulst:owneraddress dt:dt=\"string\">{SecurityElement.Escape(user)}</ulst:owneraddress><ulst:restrictedaddress dt:dt=\"string\">{SecurityElement.Escape(a)}</ulst:restrictedaddress></Row>"))
            + "</Userlist>");

        // The licence document of a server without a licence: one LicenseData whose licences are empty.
        static readonly string NoLicense = string.Format(Xml, "<LicenseData xmlns:licd=\"urn:schemas:group-ag:content-classes:licensedata\"><Row><pbs:classkey dt:dt=\"string\">LICD</pbs:classkey><pbs:id dt:dt=\"i4\">1</pbs:id>"
            + "<licd:additionallicense dt:dt=\"bin.hex\"></licd:additionallicense><licd:mainlicense dt:dt=\"bin.hex\"></licd:mainlicense><licd:oemlicense dt:dt=\"bin.hex\"></licd:oemlicense></Row></LicenseData>");

        // config push
        public PutConfigurationResponse1 PutConfiguration(PutConfigurationRequest r) { Store(r.PutConfiguration.Configuration); return Reply<PutConfigurationResponse1>(true); }
        public GetConfigurationResponse1 GetConfiguration(GetConfigurationRequest r) => Reply<GetConfigurationResponse1>(Configuration());
        public ConfigEntitiesUpdateResponse1 ConfigEntitiesUpdate(ConfigEntitiesUpdateRequest r) { _entities = r.ConfigEntitiesUpdate.Data; return Reply<ConfigEntitiesUpdateResponse1>(_entities); }
        public TenantProvisionedUpdateResponse1 TenantProvisionedUpdate(TenantProvisionedUpdateRequest r) { _tenantUpdates[r.TenantProvisionedUpdate.UpdateType] = r.TenantProvisionedUpdate.Data; return Reply<TenantProvisionedUpdateResponse1>(true); }
        public ConfigLockResponse1 ConfigLock(ConfigLockRequest r)
        {
            var caller = Caller();
            var granted = _lockedBy == null || _lockedBy == caller || r.ConfigLock.steal;
            if (granted) _lockedBy = caller;
            return Reply<ConfigLockResponse1>(granted);
        }
        public ConfigLockedByResponse1 ConfigLockedBy(ConfigLockedByRequest r) => Reply<ConfigLockedByResponse1>(_lockedBy ?? "");
        public ConfigUnlockResponse1 ConfigUnlock(ConfigUnlockRequest r) { _lockedBy = null; return Reply<ConfigUnlockResponse1>(true); }

        // live data and server status, from the documents held
        public GetServerStatusResponse1 GetServerStatus(GetServerStatusRequest r) => Reply<GetServerStatusResponse1>(Doc("GetServerStatus"));
        public GetServerStatusDataResponse1 GetServerStatusData(GetServerStatusDataRequest r) => Reply<GetServerStatusDataResponse1>(Doc("GetServerStatusData"));
        public GetProcessedLatestResponse1 GetProcessedLatest(GetProcessedLatestRequest r) => Reply<GetProcessedLatestResponse1>(Doc("GetProcessedLatest"));
        public GetProcessedBiggestResponse1 GetProcessedBiggest(GetProcessedBiggestRequest r) => Reply<GetProcessedBiggestResponse1>(Doc("GetProcessedBiggest"));
        public GetProcessedSlowestResponse1 GetProcessedSlowest(GetProcessedSlowestRequest r) => Reply<GetProcessedSlowestResponse1>(Doc("GetProcessedSlowest"));
        public GetVersionResponse1 GetVersion(GetVersionRequest r) => Reply<GetVersionResponse1>(Doc("GetVersion", ""));
        public HoldProcessedEmailsResponse1 HoldProcessedEmails(HoldProcessedEmailsRequest r) { _hold = r.HoldProcessedEmails.Hold; return Reply<HoldProcessedEmailsResponse1>(true); }
        public IsProcessedEmailsOnHoldResponse1 IsProcessedEmailsOnHold(IsProcessedEmailsOnHoldRequest r) => Reply<IsProcessedEmailsOnHoldResponse1>(_hold);
        public EnableGrabberResponse1 EnableGrabber(EnableGrabberRequest r) { _grabber = true; return Reply<EnableGrabberResponse1>(true); }
        public DisableGrabberResponse1 DisableGrabber(DisableGrabberRequest r) { _grabber = false; return Reply<DisableGrabberResponse1>(true); }
        public IsGrabberEnabledResponse1 IsGrabberEnabled(IsGrabberEnabledRequest r) => Reply<IsGrabberEnabledResponse1>(_grabber);
        public SetDebugLogStateResponse1 SetDebugLogState(SetDebugLogStateRequest r) { _debugLog = r.SetDebugLogState.State; return Reply<SetDebugLogStateResponse1>(true); }
        public GetDebugLogStateResponse1 GetDebugLogState(GetDebugLogStateRequest r) => Reply<GetDebugLogStateResponse1>(_debugLog);
        public SetDebugLogLevelResponse1 SetDebugLogLevel(SetDebugLogLevelRequest r) { _logLevels[r.SetDebugLogLevel.Domain] = r.SetDebugLogLevel.Level; return Reply<SetDebugLogLevelResponse1>(true); }
        public GetDebugLogLevelResponse1 GetDebugLogLevel(GetDebugLogLevelRequest r) => Reply<GetDebugLogLevelResponse1>(_logLevels.TryGetValue(r.GetDebugLogLevel.Domain, out var l) ? l : 0L);
        public ResetDebugLogLevelsResponse1 ResetDebugLogLevels(ResetDebugLogLevelsRequest r) { _logLevels.Clear(); return Reply<ResetDebugLogLevelsResponse1>(true); }

        // quarantine items
        public ReadItemResponse1 ReadItem(ReadItemRequest r) => Reply<ReadItemResponse1>(Item(r.ReadItem.LocationKey, r.ReadItem.ItemKey));
        public ReadItemMtomResponse1 ReadItemMtom(ReadItemMtomRequest r) => Reply<ReadItemMtomResponse1>(Mail(r.ReadItemMtom.LocationKey, r.ReadItemMtom.ItemKey));
        public SaveMailResponse1 SaveMail(SaveMailRequest r) => Reply<SaveMailResponse1>(Item(r.SaveMail.LocationKey, r.SaveMail.MailKey));
        public DeleteMultipleItemsResponse1 DeleteMultipleItems(DeleteMultipleItemsRequest r) => Reply<DeleteMultipleItemsResponse1>(Remove(r.DeleteMultipleItems.LocationKey, r.DeleteMultipleItems.ItemKeys));
        public DeleteItemSyncResponse1 DeleteItemSync(DeleteItemSyncRequest r) => Reply<DeleteItemSyncResponse1>(Remove(r.DeleteItemSync.LocationKey, r.DeleteItemSync.ItemKey));
        public DeleteMultipleMailsResponse1 DeleteMultipleMails(DeleteMultipleMailsRequest r) => Reply<DeleteMultipleMailsResponse1>(Remove(r.DeleteMultipleMails.LocationKeyW, r.DeleteMultipleMails.MailKeys));
        public RelayDeleteMultipleItemsResponse1 RelayDeleteMultipleItems(RelayDeleteMultipleItemsRequest r) => Reply<RelayDeleteMultipleItemsResponse1>(Remove(r.RelayDeleteMultipleItems.LocationKey, r.RelayDeleteMultipleItems.ItemKeys));
        public BlockMultipleItemsResponse1 BlockMultipleItems(BlockMultipleItemsRequest r) => Reply<BlockMultipleItemsResponse1>(Remove(r.BlockMultipleItems.LocationKey, r.BlockMultipleItems.ItemKeys, false));
        public BlockItemSyncResponse1 BlockItemSync(BlockItemSyncRequest r) => Reply<BlockItemSyncResponse1>(Remove(r.BlockItemSync.LocationKey, r.BlockItemSync.ItemKey, false));
        public ReleaseToMailboxResponse1 ReleaseToMailbox(ReleaseToMailboxRequest r) => Reply<ReleaseToMailboxResponse1>(Remove(r.ReleaseToMailbox.LocationKey, r.ReleaseToMailbox.ItemKeys, r.ReleaseToMailbox.Move));
        public ResendMultipleItemsResponse1 ResendMultipleItems(ResendMultipleItemsRequest r) => Reply<ResendMultipleItemsResponse1>(Remove(r.ResendMultipleItems.LocationKey, r.ResendMultipleItems.ItemKeys, r.ResendMultipleItems.Move));
        public ResendItemSyncResponse1 ResendItemSync(ResendItemSyncRequest r) => Reply<ResendItemSyncResponse1>(Remove(r.ResendItemSync.LocationKey, r.ResendItemSync.ItemKey, r.ResendItemSync.Move));
        public PurgeLocationResponse1 PurgeLocation(PurgeLocationRequest r) { Location(r.PurgeLocation.LocationKey).Clear(); return Reply<PurgeLocationResponse1>(true); }
        public CopyLocationItemsResponse1 CopyLocationItems(CopyLocationItemsRequest r)
        {
            var p = r.CopyLocationItems;
            var from = Location(p.FromQuarantine);
            Location(p.ToQuarantine); // reads the target's folder
            if (!Keys(p.LocItems).All(from.ContainsKey) || !_locations.ContainsKey(p.ToQuarantine ?? "")) return Reply<CopyLocationItemsResponse1>(false);
            foreach (var k in Keys(p.LocItems)) _locations[p.ToQuarantine][k] = from[k];
            return Reply<CopyLocationItemsResponse1>(Remove(p.FromQuarantine, p.LocItems, p.Move));
        }

        // user black and white lists: addresses separated by ';', lists answered newline separated
        public UBWAddToListOfUserResponse1 UBWAddToListOfUser(UBWAddToListOfUserRequest r) => Reply<UBWAddToListOfUserResponse1>(AddToList(r.UBWAddToListOfUser.ListType, r.UBWAddToListOfUser.UserID, r.UBWAddToListOfUser.Addresses));
        public UBWRemoveFromListOfUserResponse1 UBWRemoveFromListOfUser(UBWRemoveFromListOfUserRequest r) => Reply<UBWRemoveFromListOfUserResponse1>(RemoveFromList(r.UBWRemoveFromListOfUser.ListType, r.UBWRemoveFromListOfUser.UserID, r.UBWRemoveFromListOfUser.Addresses));
        public UBWGetListForUserResponse1 UBWGetListForUser(UBWGetListForUserRequest r) => Reply<UBWGetListForUserResponse1>(string.Join("\n", UserList(r.UBWGetListForUser.ListType, r.UBWGetListForUser.UserID)));
        public RelayUBWAddToListOfUserResponse1 RelayUBWAddToListOfUser(RelayUBWAddToListOfUserRequest r) => Reply<RelayUBWAddToListOfUserResponse1>(AddToList(r.RelayUBWAddToListOfUser.ListType, r.RelayUBWAddToListOfUser.UserID, r.RelayUBWAddToListOfUser.Addresses));
        public RelayUBWRemoveFromListOfUserResponse1 RelayUBWRemoveFromListOfUser(RelayUBWRemoveFromListOfUserRequest r) => Reply<RelayUBWRemoveFromListOfUserResponse1>(RemoveFromList(r.RelayUBWRemoveFromListOfUser.ListType, r.RelayUBWRemoveFromListOfUser.UserID, r.RelayUBWRemoveFromListOfUser.Addresses));
        public RelayUBWGetListForUserResponse1 RelayUBWGetListForUser(RelayUBWGetListForUserRequest r) => Reply<RelayUBWGetListForUserResponse1>(string.Join("\n", UserList(r.RelayUBWGetListForUser.ListType, r.RelayUBWGetListForUser.UserID)));
        public UBWGetUsersInDatabaseResponse1 UBWGetUsersInDatabase(UBWGetUsersInDatabaseRequest r) => Reply<UBWGetUsersInDatabaseResponse1>(string.Join("\n", _userLists.Where(l => l.Value.Count > 0).Select(l => l.Key.Split('|')[1]).Distinct()));

        // answered empty, but for the licence document (no licence here) and UBWGetListForUserEx (the kept list)
        public CheckConfigResponse1 CheckConfig(CheckConfigRequest r) => Reply<CheckConfigResponse1>();
        public ClassifyMultipleItemsResponse1 ClassifyMultipleItems(ClassifyMultipleItemsRequest r) => Reply<ClassifyMultipleItemsResponse1>();
        public ConfigEntitiesGetBulkResponse1 ConfigEntitiesGetBulk(ConfigEntitiesGetBulkRequest r) => Reply<ConfigEntitiesGetBulkResponse1>();
        public EwsForceRescanResponse1 EwsForceRescan(EwsForceRescanRequest r) => Reply<EwsForceRescanResponse1>();
        public EwsForceRescan2Response1 EwsForceRescan2(EwsForceRescan2Request r) => Reply<EwsForceRescan2Response1>();
        public EwsForceRescan3Response1 EwsForceRescan3(EwsForceRescan3Request r) => Reply<EwsForceRescan3Response1>();
        public EwsGetMailboxesResponse1 EwsGetMailboxes(EwsGetMailboxesRequest r) => Reply<EwsGetMailboxesResponse1>();
        public EwsScanSupportedResponse1 EwsScanSupported(EwsScanSupportedRequest r) => Reply<EwsScanSupportedResponse1>();
        public ForwardUserRequestResponse1 ForwardUserRequest(ForwardUserRequestRequest r) => Reply<ForwardUserRequestResponse1>();
        public GetAttachmentDimeResponse1 GetAttachmentDime(GetAttachmentDimeRequest r) => Reply<GetAttachmentDimeResponse1>();
        public GetAttachmentListResponse1 GetAttachmentList(GetAttachmentListRequest r) => Reply<GetAttachmentListResponse1>();
        public GetConfigStatusResponse1 GetConfigStatus(GetConfigStatusRequest r) => Reply<GetConfigStatusResponse1>();
        public GetLastEwsScanStatusResponse1 GetLastEwsScanStatus(GetLastEwsScanStatusRequest r) => Reply<GetLastEwsScanStatusResponse1>();
        public GetLastEwsScanStatusDataResponse1 GetLastEwsScanStatusData(GetLastEwsScanStatusDataRequest r) => Reply<GetLastEwsScanStatusDataResponse1>();
        public GetLicenseResponse1 GetLicense(GetLicenseRequest r) => Reply<GetLicenseResponse1>(NoLicense);
        public GetLicenseStatusResponse1 GetLicenseStatus(GetLicenseStatusRequest r) => Reply<GetLicenseStatusResponse1>(NoLicense);
        public GetLocationContentExResponse1 GetLocationContentEx(GetLocationContentExRequest r) => Reply<GetLocationContentExResponse1>();
        public GetLocationSumDataResponse1 GetLocationSumData(GetLocationSumDataRequest r) => Reply<GetLocationSumDataResponse1>();
        public GetLocationSumDataCommitResponse1 GetLocationSumDataCommit(GetLocationSumDataCommitRequest r) => Reply<GetLocationSumDataCommitResponse1>();
        public GetProcessedDetailsResponse1 GetProcessedDetails(GetProcessedDetailsRequest r) => Reply<GetProcessedDetailsResponse1>();
        public GetQuarItemsDataResponse1 GetQuarItemsData(GetQuarItemsDataRequest r) => Reply<GetQuarItemsDataResponse1>();
        public GetQuarItemsDataCommitResponse1 GetQuarItemsDataCommit(GetQuarItemsDataCommitRequest r) => Reply<GetQuarItemsDataCommitResponse1>();
        public GetQuarantineContentResponse1 GetQuarantineContent(GetQuarantineContentRequest r) => Reply<GetQuarantineContentResponse1>();
        public GetQuarantineListResponse1 GetQuarantineList(GetQuarantineListRequest r) => Reply<GetQuarantineListResponse1>();
        public GetRecentDebugOutputResponse1 GetRecentDebugOutput(GetRecentDebugOutputRequest r) => Reply<GetRecentDebugOutputResponse1>();
        public GetReportContentResponse1 GetReportContent(GetReportContentRequest r) => Reply<GetReportContentResponse1>();
        public GetServerTimezoneResponse1 GetServerTimezone(GetServerTimezoneRequest r) => Reply<GetServerTimezoneResponse1>();
        public GetUserQuarantineDataResponse1 GetUserQuarantineData(GetUserQuarantineDataRequest r) => Reply<GetUserQuarantineDataResponse1>();
        public IncrementAvapiScannerVersionResponse1 IncrementAvapiScannerVersion(IncrementAvapiScannerVersionRequest r) => Reply<IncrementAvapiScannerVersionResponse1>();
        public IsFeatureLicensedResponse1 IsFeatureLicensed(IsFeatureLicensedRequest r) => Reply<IsFeatureLicensedResponse1>(false);
        public NewConfigAvailableResponse1 NewConfigAvailable(NewConfigAvailableRequest r) => Reply<NewConfigAvailableResponse1>();
        public PutLDIFResponse1 PutLDIF(PutLDIFRequest r) => Reply<PutLDIFResponse1>();
        public PutLicenseResponse1 PutLicense(PutLicenseRequest r) => Reply<PutLicenseResponse1>();
        public PutLicense2Response1 PutLicense2(PutLicense2Request r) => Reply<PutLicense2Response1>();
        public PutLicenseThrowsResponse1 PutLicenseThrows(PutLicenseThrowsRequest r) => Reply<PutLicenseThrowsResponse1>();
        public PwdMgmtAddEntryByRecResponse1 PwdMgmtAddEntryByRec(PwdMgmtAddEntryByRecRequest r) => Reply<PwdMgmtAddEntryByRecResponse1>();
        public PwdMgmtAddEntryBySndAndRecResponse1 PwdMgmtAddEntryBySndAndRec(PwdMgmtAddEntryBySndAndRecRequest r) => Reply<PwdMgmtAddEntryBySndAndRecResponse1>();
        public PwdMgmtDeleteEntriesByIdsResponse1 PwdMgmtDeleteEntriesByIds(PwdMgmtDeleteEntriesByIdsRequest r) => Reply<PwdMgmtDeleteEntriesByIdsResponse1>();
        public PwdMgmtGetManagersResponse1 PwdMgmtGetManagers(PwdMgmtGetManagersRequest r) => Reply<PwdMgmtGetManagersResponse1>();
        public PwdMgmtGetPasswordByIdentifierResponse1 PwdMgmtGetPasswordByIdentifier(PwdMgmtGetPasswordByIdentifierRequest r) => Reply<PwdMgmtGetPasswordByIdentifierResponse1>();
        public PwdMgmtSendPasswordByIdentifierResponse1 PwdMgmtSendPasswordByIdentifier(PwdMgmtSendPasswordByIdentifierRequest r) => Reply<PwdMgmtSendPasswordByIdentifierResponse1>();
        public RebuildUserQuarantineResponse1 RebuildUserQuarantine(RebuildUserQuarantineRequest r) => Reply<RebuildUserQuarantineResponse1>();
        public RelayBlockMultipleItemsResponse1 RelayBlockMultipleItems(RelayBlockMultipleItemsRequest r) => Reply<RelayBlockMultipleItemsResponse1>();
        public RelayGetAttachmentDimeResponse1 RelayGetAttachmentDime(RelayGetAttachmentDimeRequest r) => Reply<RelayGetAttachmentDimeResponse1>();
        public RelayGetAttachmentListExResponse1 RelayGetAttachmentListEx(RelayGetAttachmentListExRequest r) => Reply<RelayGetAttachmentListExResponse1>();
        public RelayGetAttachmentMtomResponse1 RelayGetAttachmentMtom(RelayGetAttachmentMtomRequest r) => Reply<RelayGetAttachmentMtomResponse1>();
        public RelayResendMultipleItemsResponse1 RelayResendMultipleItems(RelayResendMultipleItemsRequest r) => Reply<RelayResendMultipleItemsResponse1>();
        public RelayViewItemResponse1 RelayViewItem(RelayViewItemRequest r) => Reply<RelayViewItemResponse1>();
        public ResendMultipleMailsResponse1 ResendMultipleMails(ResendMultipleMailsRequest r) => Reply<ResendMultipleMailsResponse1>();
        public SendAdminNotificationResponse1 SendAdminNotification(SendAdminNotificationRequest r) => Reply<SendAdminNotificationResponse1>();
        public SendLocationSummariesResponse1 SendLocationSummaries(SendLocationSummariesRequest r) => Reply<SendLocationSummariesResponse1>();
        public SendNonDeliveryReportResponse1 SendNonDeliveryReport(SendNonDeliveryReportRequest r) => Reply<SendNonDeliveryReportResponse1>();
        public SetLabelsResponse1 SetLabels(SetLabelsRequest r) => Reply<SetLabelsResponse1>();
        public StartSupportCollectorResponse1 StartSupportCollector(StartSupportCollectorRequest r) => Reply<StartSupportCollectorResponse1>();
        public TeachLocationResponse1 TeachLocation(TeachLocationRequest r) => Reply<TeachLocationResponse1>();
        public TestArchiveResponse1 TestArchive(TestArchiveRequest r) => Reply<TestArchiveResponse1>();
        public TestCurrentEnginesDataResponse1 TestCurrentEnginesData(TestCurrentEnginesDataRequest r) => Reply<TestCurrentEnginesDataResponse1>();
        public TestCurrentScannersResponse1 TestCurrentScanners(TestCurrentScannersRequest r) => Reply<TestCurrentScannersResponse1>();
        public TestDCCResponse1 TestDCC(TestDCCRequest r) => Reply<TestDCCResponse1>();
        public TestTnef2MimeResponse1 TestTnef2Mime(TestTnef2MimeRequest r) => Reply<TestTnef2MimeResponse1>();
        public TryReloadLicenseResponse1 TryReloadLicense(TryReloadLicenseRequest r) => Reply<TryReloadLicenseResponse1>();
        public UBWGetListForUserExResponse1 UBWGetListForUserEx(UBWGetListForUserExRequest r) => Reply<UBWGetListForUserExResponse1>(UserListDocument(r.UBWGetListForUserEx.ListType, r.UBWGetListForUserEx.UserID));
        public UpdateEnginesResponse1 UpdateEngines(UpdateEnginesRequest r) => Reply<UpdateEnginesResponse1>();
        public UpdateEnginesDataResponse1 UpdateEnginesData(UpdateEnginesDataRequest r) => Reply<UpdateEnginesDataResponse1>();
        public ViewMailResponse1 ViewMail(ViewMailRequest r) => Reply<ViewMailResponse1>();
    }
}
