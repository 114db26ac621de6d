namespace MelvoRa.Mail.Msx.Remoting.Internal {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class managementPortTypeClient : System.ServiceModel.ClientBase<managementPortType>, managementPortType {

        public managementPortTypeClient() {
        }

        public managementPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        public managementPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public managementPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public managementPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BlockMultipleItemsResponse1 managementPortType.BlockMultipleItems(BlockMultipleItemsRequest request) {
            return base.Channel.BlockMultipleItems(request);
        }

        public BlockMultipleItemsResponse BlockMultipleItems(BlockMultipleItems BlockMultipleItems1) {
            BlockMultipleItemsRequest inValue = new BlockMultipleItemsRequest();
            inValue.BlockMultipleItems = BlockMultipleItems1;
            return ((managementPortType)(this)).BlockMultipleItems(inValue).BlockMultipleItemsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        BlockItemSyncResponse1 managementPortType.BlockItemSync(BlockItemSyncRequest request) {
            return base.Channel.BlockItemSync(request);
        }

        public BlockItemSyncResponse BlockItemSync(BlockItemSync BlockItemSync1) {
            BlockItemSyncRequest inValue = new BlockItemSyncRequest();
            inValue.BlockItemSync = BlockItemSync1;
            return ((managementPortType)(this)).BlockItemSync(inValue).BlockItemSyncResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckConfigResponse1 managementPortType.CheckConfig(CheckConfigRequest request) {
            return base.Channel.CheckConfig(request);
        }

        public CheckConfigResponse CheckConfig(CheckConfig CheckConfig1) {
            CheckConfigRequest inValue = new CheckConfigRequest();
            inValue.CheckConfig = CheckConfig1;
            return ((managementPortType)(this)).CheckConfig(inValue).CheckConfigResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ClassifyMultipleItemsResponse1 managementPortType.ClassifyMultipleItems(ClassifyMultipleItemsRequest request) {
            return base.Channel.ClassifyMultipleItems(request);
        }

        public ClassifyMultipleItemsResponse ClassifyMultipleItems(ClassifyMultipleItems ClassifyMultipleItems1) {
            ClassifyMultipleItemsRequest inValue = new ClassifyMultipleItemsRequest();
            inValue.ClassifyMultipleItems = ClassifyMultipleItems1;
            return ((managementPortType)(this)).ClassifyMultipleItems(inValue).ClassifyMultipleItemsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigLockResponse1 managementPortType.ConfigLock(ConfigLockRequest request) {
            return base.Channel.ConfigLock(request);
        }

        public ConfigLockResponse ConfigLock(ConfigLock ConfigLock1) {
            ConfigLockRequest inValue = new ConfigLockRequest();
            inValue.ConfigLock = ConfigLock1;
            return ((managementPortType)(this)).ConfigLock(inValue).ConfigLockResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigLockedByResponse1 managementPortType.ConfigLockedBy(ConfigLockedByRequest request) {
            return base.Channel.ConfigLockedBy(request);
        }

        public ConfigLockedByResponse ConfigLockedBy(ConfigLockedBy ConfigLockedBy1) {
            ConfigLockedByRequest inValue = new ConfigLockedByRequest();
            inValue.ConfigLockedBy = ConfigLockedBy1;
            return ((managementPortType)(this)).ConfigLockedBy(inValue).ConfigLockedByResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigUnlockResponse1 managementPortType.ConfigUnlock(ConfigUnlockRequest request) {
            return base.Channel.ConfigUnlock(request);
        }

        public ConfigUnlockResponse ConfigUnlock(ConfigUnlock ConfigUnlock1) {
            ConfigUnlockRequest inValue = new ConfigUnlockRequest();
            inValue.ConfigUnlock = ConfigUnlock1;
            return ((managementPortType)(this)).ConfigUnlock(inValue).ConfigUnlockResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigEntitiesGetBySchemaResponse1 managementPortType.ConfigEntitiesGetBySchema(ConfigEntitiesGetBySchemaRequest request) {
            return base.Channel.ConfigEntitiesGetBySchema(request);
        }

        public ConfigEntitiesGetBySchemaResponse ConfigEntitiesGetBySchema(ConfigEntitiesGetBySchema ConfigEntitiesGetBySchema1) {
            ConfigEntitiesGetBySchemaRequest inValue = new ConfigEntitiesGetBySchemaRequest();
            inValue.ConfigEntitiesGetBySchema = ConfigEntitiesGetBySchema1;
            return ((managementPortType)(this)).ConfigEntitiesGetBySchema(inValue).ConfigEntitiesGetBySchemaResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigEntitiesGetBulkResponse1 managementPortType.ConfigEntitiesGetBulk(ConfigEntitiesGetBulkRequest request) {
            return base.Channel.ConfigEntitiesGetBulk(request);
        }

        public ConfigEntitiesGetBulkResponse ConfigEntitiesGetBulk(ConfigEntitiesGetBulk ConfigEntitiesGetBulk1) {
            ConfigEntitiesGetBulkRequest inValue = new ConfigEntitiesGetBulkRequest();
            inValue.ConfigEntitiesGetBulk = ConfigEntitiesGetBulk1;
            return ((managementPortType)(this)).ConfigEntitiesGetBulk(inValue).ConfigEntitiesGetBulkResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConfigEntitiesUpdateResponse1 managementPortType.ConfigEntitiesUpdate(ConfigEntitiesUpdateRequest request) {
            return base.Channel.ConfigEntitiesUpdate(request);
        }

        public ConfigEntitiesUpdateResponse ConfigEntitiesUpdate(ConfigEntitiesUpdate ConfigEntitiesUpdate1) {
            ConfigEntitiesUpdateRequest inValue = new ConfigEntitiesUpdateRequest();
            inValue.ConfigEntitiesUpdate = ConfigEntitiesUpdate1;
            return ((managementPortType)(this)).ConfigEntitiesUpdate(inValue).ConfigEntitiesUpdateResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CopyLocationItemsResponse1 managementPortType.CopyLocationItems(CopyLocationItemsRequest request) {
            return base.Channel.CopyLocationItems(request);
        }

        public CopyLocationItemsResponse CopyLocationItems(CopyLocationItems CopyLocationItems1) {
            CopyLocationItemsRequest inValue = new CopyLocationItemsRequest();
            inValue.CopyLocationItems = CopyLocationItems1;
            return ((managementPortType)(this)).CopyLocationItems(inValue).CopyLocationItemsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDebugLogLevelResponse1 managementPortType.GetDebugLogLevel(GetDebugLogLevelRequest request) {
            return base.Channel.GetDebugLogLevel(request);
        }

        public GetDebugLogLevelResponse GetDebugLogLevel(GetDebugLogLevel GetDebugLogLevel1) {
            GetDebugLogLevelRequest inValue = new GetDebugLogLevelRequest();
            inValue.GetDebugLogLevel = GetDebugLogLevel1;
            return ((managementPortType)(this)).GetDebugLogLevel(inValue).GetDebugLogLevelResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDebugLogStateResponse1 managementPortType.GetDebugLogState(GetDebugLogStateRequest request) {
            return base.Channel.GetDebugLogState(request);
        }

        public GetDebugLogStateResponse GetDebugLogState(GetDebugLogState GetDebugLogState1) {
            GetDebugLogStateRequest inValue = new GetDebugLogStateRequest();
            inValue.GetDebugLogState = GetDebugLogState1;
            return ((managementPortType)(this)).GetDebugLogState(inValue).GetDebugLogStateResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteMultipleItemsResponse1 managementPortType.DeleteMultipleItems(DeleteMultipleItemsRequest request) {
            return base.Channel.DeleteMultipleItems(request);
        }

        public DeleteMultipleItemsResponse DeleteMultipleItems(DeleteMultipleItems DeleteMultipleItems1) {
            DeleteMultipleItemsRequest inValue = new DeleteMultipleItemsRequest();
            inValue.DeleteMultipleItems = DeleteMultipleItems1;
            return ((managementPortType)(this)).DeleteMultipleItems(inValue).DeleteMultipleItemsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteItemSyncResponse1 managementPortType.DeleteItemSync(DeleteItemSyncRequest request) {
            return base.Channel.DeleteItemSync(request);
        }

        public DeleteItemSyncResponse DeleteItemSync(DeleteItemSync DeleteItemSync1) {
            DeleteItemSyncRequest inValue = new DeleteItemSyncRequest();
            inValue.DeleteItemSync = DeleteItemSync1;
            return ((managementPortType)(this)).DeleteItemSync(inValue).DeleteItemSyncResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteMultipleMailsResponse1 managementPortType.DeleteMultipleMails(DeleteMultipleMailsRequest request) {
            return base.Channel.DeleteMultipleMails(request);
        }

        public DeleteMultipleMailsResponse DeleteMultipleMails(DeleteMultipleMails DeleteMultipleMails1) {
            DeleteMultipleMailsRequest inValue = new DeleteMultipleMailsRequest();
            inValue.DeleteMultipleMails = DeleteMultipleMails1;
            return ((managementPortType)(this)).DeleteMultipleMails(inValue).DeleteMultipleMailsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DisableGrabberResponse1 managementPortType.DisableGrabber(DisableGrabberRequest request) {
            return base.Channel.DisableGrabber(request);
        }

        public DisableGrabberResponse DisableGrabber(DisableGrabber DisableGrabber1) {
            DisableGrabberRequest inValue = new DisableGrabberRequest();
            inValue.DisableGrabber = DisableGrabber1;
            return ((managementPortType)(this)).DisableGrabber(inValue).DisableGrabberResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EnableGrabberResponse1 managementPortType.EnableGrabber(EnableGrabberRequest request) {
            return base.Channel.EnableGrabber(request);
        }

        public EnableGrabberResponse EnableGrabber(EnableGrabber EnableGrabber1) {
            EnableGrabberRequest inValue = new EnableGrabberRequest();
            inValue.EnableGrabber = EnableGrabber1;
            return ((managementPortType)(this)).EnableGrabber(inValue).EnableGrabberResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EwsForceRescanResponse1 managementPortType.EwsForceRescan(EwsForceRescanRequest request) {
            return base.Channel.EwsForceRescan(request);
        }

        public EwsForceRescanResponse EwsForceRescan(EwsForceRescan EwsForceRescan1) {
            EwsForceRescanRequest inValue = new EwsForceRescanRequest();
            inValue.EwsForceRescan = EwsForceRescan1;
            return ((managementPortType)(this)).EwsForceRescan(inValue).EwsForceRescanResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EwsForceRescan2Response1 managementPortType.EwsForceRescan2(EwsForceRescan2Request request) {
            return base.Channel.EwsForceRescan2(request);
        }

        public EwsForceRescan2Response EwsForceRescan2(EwsForceRescan2 EwsForceRescan21) {
            EwsForceRescan2Request inValue = new EwsForceRescan2Request();
            inValue.EwsForceRescan2 = EwsForceRescan21;
            return ((managementPortType)(this)).EwsForceRescan2(inValue).EwsForceRescan2Response;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EwsForceRescan3Response1 managementPortType.EwsForceRescan3(EwsForceRescan3Request request) {
            return base.Channel.EwsForceRescan3(request);
        }

        public EwsForceRescan3Response EwsForceRescan3(EwsForceRescan3 EwsForceRescan31) {
            EwsForceRescan3Request inValue = new EwsForceRescan3Request();
            inValue.EwsForceRescan3 = EwsForceRescan31;
            return ((managementPortType)(this)).EwsForceRescan3(inValue).EwsForceRescan3Response;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EwsGetMailboxesResponse1 managementPortType.EwsGetMailboxes(EwsGetMailboxesRequest request) {
            return base.Channel.EwsGetMailboxes(request);
        }

        public EwsGetMailboxesResponse EwsGetMailboxes(EwsGetMailboxes EwsGetMailboxes1) {
            EwsGetMailboxesRequest inValue = new EwsGetMailboxesRequest();
            inValue.EwsGetMailboxes = EwsGetMailboxes1;
            return ((managementPortType)(this)).EwsGetMailboxes(inValue).EwsGetMailboxesResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EwsScanSupportedResponse1 managementPortType.EwsScanSupported(EwsScanSupportedRequest request) {
            return base.Channel.EwsScanSupported(request);
        }

        public EwsScanSupportedResponse EwsScanSupported(EwsScanSupported EwsScanSupported1) {
            EwsScanSupportedRequest inValue = new EwsScanSupportedRequest();
            inValue.EwsScanSupported = EwsScanSupported1;
            return ((managementPortType)(this)).EwsScanSupported(inValue).EwsScanSupportedResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ForwardUserRequestResponse1 managementPortType.ForwardUserRequest(ForwardUserRequestRequest request) {
            return base.Channel.ForwardUserRequest(request);
        }

        public ForwardUserRequestResponse ForwardUserRequest(ForwardUserRequest ForwardUserRequest1) {
            ForwardUserRequestRequest inValue = new ForwardUserRequestRequest();
            inValue.ForwardUserRequest = ForwardUserRequest1;
            return ((managementPortType)(this)).ForwardUserRequest(inValue).ForwardUserRequestResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAttachmentListResponse1 managementPortType.GetAttachmentList(GetAttachmentListRequest request) {
            return base.Channel.GetAttachmentList(request);
        }

        public GetAttachmentListResponse GetAttachmentList(GetAttachmentList GetAttachmentList1) {
            GetAttachmentListRequest inValue = new GetAttachmentListRequest();
            inValue.GetAttachmentList = GetAttachmentList1;
            return ((managementPortType)(this)).GetAttachmentList(inValue).GetAttachmentListResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAttachmentListExResponse1 managementPortType.GetAttachmentListEx(GetAttachmentListExRequest request) {
            return base.Channel.GetAttachmentListEx(request);
        }

        public GetAttachmentListExResponse GetAttachmentListEx(GetAttachmentListEx GetAttachmentListEx1) {
            GetAttachmentListExRequest inValue = new GetAttachmentListExRequest();
            inValue.GetAttachmentListEx = GetAttachmentListEx1;
            return ((managementPortType)(this)).GetAttachmentListEx(inValue).GetAttachmentListExResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAttachmentDimeResponse1 managementPortType.GetAttachmentDime(GetAttachmentDimeRequest request) {
            return base.Channel.GetAttachmentDime(request);
        }

        public GetAttachmentDimeResponse GetAttachmentDime(GetAttachmentDime GetAttachmentDime1) {
            GetAttachmentDimeRequest inValue = new GetAttachmentDimeRequest();
            inValue.GetAttachmentDime = GetAttachmentDime1;
            return ((managementPortType)(this)).GetAttachmentDime(inValue).GetAttachmentDimeResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAttachmentMtomResponse1 managementPortType.GetAttachmentMtom(GetAttachmentMtomRequest request) {
            return base.Channel.GetAttachmentMtom(request);
        }

        public GetAttachmentMtomResponse GetAttachmentMtom(GetAttachmentMtom GetAttachmentMtom1) {
            GetAttachmentMtomRequest inValue = new GetAttachmentMtomRequest();
            inValue.GetAttachmentMtom = GetAttachmentMtom1;
            return ((managementPortType)(this)).GetAttachmentMtom(inValue).GetAttachmentMtomResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetConfigStatusResponse1 managementPortType.GetConfigStatus(GetConfigStatusRequest request) {
            return base.Channel.GetConfigStatus(request);
        }

        public GetConfigStatusResponse GetConfigStatus(GetConfigStatus GetConfigStatus1) {
            GetConfigStatusRequest inValue = new GetConfigStatusRequest();
            inValue.GetConfigStatus = GetConfigStatus1;
            return ((managementPortType)(this)).GetConfigStatus(inValue).GetConfigStatusResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetConfigurationResponse1 managementPortType.GetConfiguration(GetConfigurationRequest request) {
            return base.Channel.GetConfiguration(request);
        }

        public GetConfigurationResponse GetConfiguration(GetConfiguration GetConfiguration1) {
            GetConfigurationRequest inValue = new GetConfigurationRequest();
            inValue.GetConfiguration = GetConfiguration1;
            return ((managementPortType)(this)).GetConfiguration(inValue).GetConfigurationResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLastEwsScanStatusResponse1 managementPortType.GetLastEwsScanStatus(GetLastEwsScanStatusRequest request) {
            return base.Channel.GetLastEwsScanStatus(request);
        }

        public GetLastEwsScanStatusResponse GetLastEwsScanStatus(GetLastEwsScanStatus GetLastEwsScanStatus1) {
            GetLastEwsScanStatusRequest inValue = new GetLastEwsScanStatusRequest();
            inValue.GetLastEwsScanStatus = GetLastEwsScanStatus1;
            return ((managementPortType)(this)).GetLastEwsScanStatus(inValue).GetLastEwsScanStatusResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLastEwsScanStatusDataResponse1 managementPortType.GetLastEwsScanStatusData(GetLastEwsScanStatusDataRequest request) {
            return base.Channel.GetLastEwsScanStatusData(request);
        }

        public GetLastEwsScanStatusDataResponse GetLastEwsScanStatusData(GetLastEwsScanStatusData GetLastEwsScanStatusData1) {
            GetLastEwsScanStatusDataRequest inValue = new GetLastEwsScanStatusDataRequest();
            inValue.GetLastEwsScanStatusData = GetLastEwsScanStatusData1;
            return ((managementPortType)(this)).GetLastEwsScanStatusData(inValue).GetLastEwsScanStatusDataResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicenseResponse1 managementPortType.GetLicense(GetLicenseRequest request) {
            return base.Channel.GetLicense(request);
        }

        public GetLicenseResponse GetLicense(GetLicense GetLicense1) {
            GetLicenseRequest inValue = new GetLicenseRequest();
            inValue.GetLicense = GetLicense1;
            return ((managementPortType)(this)).GetLicense(inValue).GetLicenseResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicenseStatusResponse1 managementPortType.GetLicenseStatus(GetLicenseStatusRequest request) {
            return base.Channel.GetLicenseStatus(request);
        }

        public GetLicenseStatusResponse GetLicenseStatus(GetLicenseStatus GetLicenseStatus1) {
            GetLicenseStatusRequest inValue = new GetLicenseStatusRequest();
            inValue.GetLicenseStatus = GetLicenseStatus1;
            return ((managementPortType)(this)).GetLicenseStatus(inValue).GetLicenseStatusResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLocationContentResponse1 managementPortType.GetLocationContent(GetLocationContentRequest request) {
            return base.Channel.GetLocationContent(request);
        }

        public GetLocationContentResponse GetLocationContent(GetLocationContent GetLocationContent1) {
            GetLocationContentRequest inValue = new GetLocationContentRequest();
            inValue.GetLocationContent = GetLocationContent1;
            return ((managementPortType)(this)).GetLocationContent(inValue).GetLocationContentResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLocationContentExResponse1 managementPortType.GetLocationContentEx(GetLocationContentExRequest request) {
            return base.Channel.GetLocationContentEx(request);
        }

        public GetLocationContentExResponse GetLocationContentEx(GetLocationContentEx GetLocationContentEx1) {
            GetLocationContentExRequest inValue = new GetLocationContentExRequest();
            inValue.GetLocationContentEx = GetLocationContentEx1;
            return ((managementPortType)(this)).GetLocationContentEx(inValue).GetLocationContentExResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLocationListResponse1 managementPortType.GetLocationList(GetLocationListRequest request) {
            return base.Channel.GetLocationList(request);
        }

        public GetLocationListResponse GetLocationList(GetLocationList GetLocationList1) {
            GetLocationListRequest inValue = new GetLocationListRequest();
            inValue.GetLocationList = GetLocationList1;
            return ((managementPortType)(this)).GetLocationList(inValue).GetLocationListResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLocationListForUserResponse1 managementPortType.GetLocationListForUser(GetLocationListForUserRequest request) {
            return base.Channel.GetLocationListForUser(request);
        }

        public GetLocationListForUserResponse GetLocationListForUser(GetLocationListForUser GetLocationListForUser1) {
            GetLocationListForUserRequest inValue = new GetLocationListForUserRequest();
            inValue.GetLocationListForUser = GetLocationListForUser1;
            return ((managementPortType)(this)).GetLocationListForUser(inValue).GetLocationListForUserResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLocationSumDataResponse1 managementPortType.GetLocationSumData(GetLocationSumDataRequest request) {
            return base.Channel.GetLocationSumData(request);
        }

        public GetLocationSumDataResponse GetLocationSumData(GetLocationSumData GetLocationSumData1) {
            GetLocationSumDataRequest inValue = new GetLocationSumDataRequest();
            inValue.GetLocationSumData = GetLocationSumData1;
            return ((managementPortType)(this)).GetLocationSumData(inValue).GetLocationSumDataResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLocationSumDataCommitResponse1 managementPortType.GetLocationSumDataCommit(GetLocationSumDataCommitRequest request) {
            return base.Channel.GetLocationSumDataCommit(request);
        }

        public GetLocationSumDataCommitResponse GetLocationSumDataCommit(GetLocationSumDataCommit GetLocationSumDataCommit1) {
            GetLocationSumDataCommitRequest inValue = new GetLocationSumDataCommitRequest();
            inValue.GetLocationSumDataCommit = GetLocationSumDataCommit1;
            return ((managementPortType)(this)).GetLocationSumDataCommit(inValue).GetLocationSumDataCommitResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProcessedLatestResponse1 managementPortType.GetProcessedLatest(GetProcessedLatestRequest request) {
            return base.Channel.GetProcessedLatest(request);
        }

        public GetProcessedLatestResponse GetProcessedLatest(GetProcessedLatest GetProcessedLatest1) {
            GetProcessedLatestRequest inValue = new GetProcessedLatestRequest();
            inValue.GetProcessedLatest = GetProcessedLatest1;
            return ((managementPortType)(this)).GetProcessedLatest(inValue).GetProcessedLatestResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProcessedBiggestResponse1 managementPortType.GetProcessedBiggest(GetProcessedBiggestRequest request) {
            return base.Channel.GetProcessedBiggest(request);
        }

        public GetProcessedBiggestResponse GetProcessedBiggest(GetProcessedBiggest GetProcessedBiggest1) {
            GetProcessedBiggestRequest inValue = new GetProcessedBiggestRequest();
            inValue.GetProcessedBiggest = GetProcessedBiggest1;
            return ((managementPortType)(this)).GetProcessedBiggest(inValue).GetProcessedBiggestResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProcessedSlowestResponse1 managementPortType.GetProcessedSlowest(GetProcessedSlowestRequest request) {
            return base.Channel.GetProcessedSlowest(request);
        }

        public GetProcessedSlowestResponse GetProcessedSlowest(GetProcessedSlowest GetProcessedSlowest1) {
            GetProcessedSlowestRequest inValue = new GetProcessedSlowestRequest();
            inValue.GetProcessedSlowest = GetProcessedSlowest1;
            return ((managementPortType)(this)).GetProcessedSlowest(inValue).GetProcessedSlowestResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProcessedDetailsResponse1 managementPortType.GetProcessedDetails(GetProcessedDetailsRequest request) {
            return base.Channel.GetProcessedDetails(request);
        }

        public GetProcessedDetailsResponse GetProcessedDetails(GetProcessedDetails GetProcessedDetails1) {
            GetProcessedDetailsRequest inValue = new GetProcessedDetailsRequest();
            inValue.GetProcessedDetails = GetProcessedDetails1;
            return ((managementPortType)(this)).GetProcessedDetails(inValue).GetProcessedDetailsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HoldProcessedEmailsResponse1 managementPortType.HoldProcessedEmails(HoldProcessedEmailsRequest request) {
            return base.Channel.HoldProcessedEmails(request);
        }

        public HoldProcessedEmailsResponse HoldProcessedEmails(HoldProcessedEmails HoldProcessedEmails1) {
            HoldProcessedEmailsRequest inValue = new HoldProcessedEmailsRequest();
            inValue.HoldProcessedEmails = HoldProcessedEmails1;
            return ((managementPortType)(this)).HoldProcessedEmails(inValue).HoldProcessedEmailsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsProcessedEmailsOnHoldResponse1 managementPortType.IsProcessedEmailsOnHold(IsProcessedEmailsOnHoldRequest request) {
            return base.Channel.IsProcessedEmailsOnHold(request);
        }

        public IsProcessedEmailsOnHoldResponse IsProcessedEmailsOnHold(IsProcessedEmailsOnHold IsProcessedEmailsOnHold1) {
            IsProcessedEmailsOnHoldRequest inValue = new IsProcessedEmailsOnHoldRequest();
            inValue.IsProcessedEmailsOnHold = IsProcessedEmailsOnHold1;
            return ((managementPortType)(this)).IsProcessedEmailsOnHold(inValue).IsProcessedEmailsOnHoldResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRecentDebugOutputResponse1 managementPortType.GetRecentDebugOutput(GetRecentDebugOutputRequest request) {
            return base.Channel.GetRecentDebugOutput(request);
        }

        public GetRecentDebugOutputResponse GetRecentDebugOutput(GetRecentDebugOutput GetRecentDebugOutput1) {
            GetRecentDebugOutputRequest inValue = new GetRecentDebugOutputRequest();
            inValue.GetRecentDebugOutput = GetRecentDebugOutput1;
            return ((managementPortType)(this)).GetRecentDebugOutput(inValue).GetRecentDebugOutputResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReportContentResponse1 managementPortType.GetReportContent(GetReportContentRequest request) {
            return base.Channel.GetReportContent(request);
        }

        public GetReportContentResponse GetReportContent(GetReportContent GetReportContent1) {
            GetReportContentRequest inValue = new GetReportContentRequest();
            inValue.GetReportContent = GetReportContent1;
            return ((managementPortType)(this)).GetReportContent(inValue).GetReportContentResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetServerStatusResponse1 managementPortType.GetServerStatus(GetServerStatusRequest request) {
            return base.Channel.GetServerStatus(request);
        }

        public GetServerStatusResponse GetServerStatus(GetServerStatus GetServerStatus1) {
            GetServerStatusRequest inValue = new GetServerStatusRequest();
            inValue.GetServerStatus = GetServerStatus1;
            return ((managementPortType)(this)).GetServerStatus(inValue).GetServerStatusResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetServerStatusDataResponse1 managementPortType.GetServerStatusData(GetServerStatusDataRequest request) {
            return base.Channel.GetServerStatusData(request);
        }

        public GetServerStatusDataResponse GetServerStatusData(GetServerStatusData GetServerStatusData1) {
            GetServerStatusDataRequest inValue = new GetServerStatusDataRequest();
            inValue.GetServerStatusData = GetServerStatusData1;
            return ((managementPortType)(this)).GetServerStatusData(inValue).GetServerStatusDataResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetServerTimezoneResponse1 managementPortType.GetServerTimezone(GetServerTimezoneRequest request) {
            return base.Channel.GetServerTimezone(request);
        }

        public GetServerTimezoneResponse GetServerTimezone(GetServerTimezone GetServerTimezone1) {
            GetServerTimezoneRequest inValue = new GetServerTimezoneRequest();
            inValue.GetServerTimezone = GetServerTimezone1;
            return ((managementPortType)(this)).GetServerTimezone(inValue).GetServerTimezoneResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuarantineContentResponse1 managementPortType.GetQuarantineContent(GetQuarantineContentRequest request) {
            return base.Channel.GetQuarantineContent(request);
        }

        public GetQuarantineContentResponse GetQuarantineContent(GetQuarantineContent GetQuarantineContent1) {
            GetQuarantineContentRequest inValue = new GetQuarantineContentRequest();
            inValue.GetQuarantineContent = GetQuarantineContent1;
            return ((managementPortType)(this)).GetQuarantineContent(inValue).GetQuarantineContentResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuarantineListResponse1 managementPortType.GetQuarantineList(GetQuarantineListRequest request) {
            return base.Channel.GetQuarantineList(request);
        }

        public GetQuarantineListResponse GetQuarantineList(GetQuarantineList GetQuarantineList1) {
            GetQuarantineListRequest inValue = new GetQuarantineListRequest();
            inValue.GetQuarantineList = GetQuarantineList1;
            return ((managementPortType)(this)).GetQuarantineList(inValue).GetQuarantineListResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserQuarantineDataResponse1 managementPortType.GetUserQuarantineData(GetUserQuarantineDataRequest request) {
            return base.Channel.GetUserQuarantineData(request);
        }

        public GetUserQuarantineDataResponse GetUserQuarantineData(GetUserQuarantineData GetUserQuarantineData1) {
            GetUserQuarantineDataRequest inValue = new GetUserQuarantineDataRequest();
            inValue.GetUserQuarantineData = GetUserQuarantineData1;
            return ((managementPortType)(this)).GetUserQuarantineData(inValue).GetUserQuarantineDataResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuarItemsDataResponse1 managementPortType.GetQuarItemsData(GetQuarItemsDataRequest request) {
            return base.Channel.GetQuarItemsData(request);
        }

        public GetQuarItemsDataResponse GetQuarItemsData(GetQuarItemsData GetQuarItemsData1) {
            GetQuarItemsDataRequest inValue = new GetQuarItemsDataRequest();
            inValue.GetQuarItemsData = GetQuarItemsData1;
            return ((managementPortType)(this)).GetQuarItemsData(inValue).GetQuarItemsDataResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetQuarItemsDataCommitResponse1 managementPortType.GetQuarItemsDataCommit(GetQuarItemsDataCommitRequest request) {
            return base.Channel.GetQuarItemsDataCommit(request);
        }

        public GetQuarItemsDataCommitResponse GetQuarItemsDataCommit(GetQuarItemsDataCommit GetQuarItemsDataCommit1) {
            GetQuarItemsDataCommitRequest inValue = new GetQuarItemsDataCommitRequest();
            inValue.GetQuarItemsDataCommit = GetQuarItemsDataCommit1;
            return ((managementPortType)(this)).GetQuarItemsDataCommit(inValue).GetQuarItemsDataCommitResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVersionResponse1 managementPortType.GetVersion(GetVersionRequest request) {
            return base.Channel.GetVersion(request);
        }

        public GetVersionResponse GetVersion(GetVersion GetVersion1) {
            GetVersionRequest inValue = new GetVersionRequest();
            inValue.GetVersion = GetVersion1;
            return ((managementPortType)(this)).GetVersion(inValue).GetVersionResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IncrementAvapiScannerVersionResponse1 managementPortType.IncrementAvapiScannerVersion(IncrementAvapiScannerVersionRequest request) {
            return base.Channel.IncrementAvapiScannerVersion(request);
        }

        public IncrementAvapiScannerVersionResponse IncrementAvapiScannerVersion(IncrementAvapiScannerVersion IncrementAvapiScannerVersion1) {
            IncrementAvapiScannerVersionRequest inValue = new IncrementAvapiScannerVersionRequest();
            inValue.IncrementAvapiScannerVersion = IncrementAvapiScannerVersion1;
            return ((managementPortType)(this)).IncrementAvapiScannerVersion(inValue).IncrementAvapiScannerVersionResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsFeatureLicensedResponse1 managementPortType.IsFeatureLicensed(IsFeatureLicensedRequest request) {
            return base.Channel.IsFeatureLicensed(request);
        }

        public IsFeatureLicensedResponse IsFeatureLicensed(IsFeatureLicensed IsFeatureLicensed1) {
            IsFeatureLicensedRequest inValue = new IsFeatureLicensedRequest();
            inValue.IsFeatureLicensed = IsFeatureLicensed1;
            return ((managementPortType)(this)).IsFeatureLicensed(inValue).IsFeatureLicensedResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IsGrabberEnabledResponse1 managementPortType.IsGrabberEnabled(IsGrabberEnabledRequest request) {
            return base.Channel.IsGrabberEnabled(request);
        }

        public IsGrabberEnabledResponse IsGrabberEnabled(IsGrabberEnabled IsGrabberEnabled1) {
            IsGrabberEnabledRequest inValue = new IsGrabberEnabledRequest();
            inValue.IsGrabberEnabled = IsGrabberEnabled1;
            return ((managementPortType)(this)).IsGrabberEnabled(inValue).IsGrabberEnabledResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NewConfigAvailableResponse1 managementPortType.NewConfigAvailable(NewConfigAvailableRequest request) {
            return base.Channel.NewConfigAvailable(request);
        }

        public NewConfigAvailableResponse NewConfigAvailable(NewConfigAvailable NewConfigAvailable1) {
            NewConfigAvailableRequest inValue = new NewConfigAvailableRequest();
            inValue.NewConfigAvailable = NewConfigAvailable1;
            return ((managementPortType)(this)).NewConfigAvailable(inValue).NewConfigAvailableResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PurgeLocationResponse1 managementPortType.PurgeLocation(PurgeLocationRequest request) {
            return base.Channel.PurgeLocation(request);
        }

        public PurgeLocationResponse PurgeLocation(PurgeLocation PurgeLocation1) {
            PurgeLocationRequest inValue = new PurgeLocationRequest();
            inValue.PurgeLocation = PurgeLocation1;
            return ((managementPortType)(this)).PurgeLocation(inValue).PurgeLocationResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PutConfigurationResponse1 managementPortType.PutConfiguration(PutConfigurationRequest request) {
            return base.Channel.PutConfiguration(request);
        }

        public PutConfigurationResponse PutConfiguration(PutConfiguration PutConfiguration1) {
            PutConfigurationRequest inValue = new PutConfigurationRequest();
            inValue.PutConfiguration = PutConfiguration1;
            return ((managementPortType)(this)).PutConfiguration(inValue).PutConfigurationResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PutLicenseResponse1 managementPortType.PutLicense(PutLicenseRequest request) {
            return base.Channel.PutLicense(request);
        }

        public PutLicenseResponse PutLicense(PutLicense PutLicense1) {
            PutLicenseRequest inValue = new PutLicenseRequest();
            inValue.PutLicense = PutLicense1;
            return ((managementPortType)(this)).PutLicense(inValue).PutLicenseResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PutLicense2Response1 managementPortType.PutLicense2(PutLicense2Request request) {
            return base.Channel.PutLicense2(request);
        }

        public PutLicense2Response PutLicense2(PutLicense2 PutLicense21) {
            PutLicense2Request inValue = new PutLicense2Request();
            inValue.PutLicense2 = PutLicense21;
            return ((managementPortType)(this)).PutLicense2(inValue).PutLicense2Response;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PutLicenseThrowsResponse1 managementPortType.PutLicenseThrows(PutLicenseThrowsRequest request) {
            return base.Channel.PutLicenseThrows(request);
        }

        public PutLicenseThrowsResponse PutLicenseThrows(PutLicenseThrows PutLicenseThrows1) {
            PutLicenseThrowsRequest inValue = new PutLicenseThrowsRequest();
            inValue.PutLicenseThrows = PutLicenseThrows1;
            return ((managementPortType)(this)).PutLicenseThrows(inValue).PutLicenseThrowsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PutLDIFResponse1 managementPortType.PutLDIF(PutLDIFRequest request) {
            return base.Channel.PutLDIF(request);
        }

        public PutLDIFResponse PutLDIF(PutLDIF PutLDIF1) {
            PutLDIFRequest inValue = new PutLDIFRequest();
            inValue.PutLDIF = PutLDIF1;
            return ((managementPortType)(this)).PutLDIF(inValue).PutLDIFResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtAddEntryByDomResponse1 managementPortType.PwdMgmtAddEntryByDom(PwdMgmtAddEntryByDomRequest request) {
            return base.Channel.PwdMgmtAddEntryByDom(request);
        }

        public PwdMgmtAddEntryByDomResponse PwdMgmtAddEntryByDom(PwdMgmtAddEntryByDom PwdMgmtAddEntryByDom1) {
            PwdMgmtAddEntryByDomRequest inValue = new PwdMgmtAddEntryByDomRequest();
            inValue.PwdMgmtAddEntryByDom = PwdMgmtAddEntryByDom1;
            return ((managementPortType)(this)).PwdMgmtAddEntryByDom(inValue).PwdMgmtAddEntryByDomResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtCreateEntryByDomResponse1 managementPortType.PwdMgmtCreateEntryByDom(PwdMgmtCreateEntryByDomRequest request) {
            return base.Channel.PwdMgmtCreateEntryByDom(request);
        }

        public PwdMgmtCreateEntryByDomResponse PwdMgmtCreateEntryByDom(PwdMgmtCreateEntryByDom PwdMgmtCreateEntryByDom1) {
            PwdMgmtCreateEntryByDomRequest inValue = new PwdMgmtCreateEntryByDomRequest();
            inValue.PwdMgmtCreateEntryByDom = PwdMgmtCreateEntryByDom1;
            return ((managementPortType)(this)).PwdMgmtCreateEntryByDom(inValue).PwdMgmtCreateEntryByDomResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtUpdateEntryByDomResponse1 managementPortType.PwdMgmtUpdateEntryByDom(PwdMgmtUpdateEntryByDomRequest request) {
            return base.Channel.PwdMgmtUpdateEntryByDom(request);
        }

        public PwdMgmtUpdateEntryByDomResponse PwdMgmtUpdateEntryByDom(PwdMgmtUpdateEntryByDom PwdMgmtUpdateEntryByDom1) {
            PwdMgmtUpdateEntryByDomRequest inValue = new PwdMgmtUpdateEntryByDomRequest();
            inValue.PwdMgmtUpdateEntryByDom = PwdMgmtUpdateEntryByDom1;
            return ((managementPortType)(this)).PwdMgmtUpdateEntryByDom(inValue).PwdMgmtUpdateEntryByDomResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtAddEntryByRecResponse1 managementPortType.PwdMgmtAddEntryByRec(PwdMgmtAddEntryByRecRequest request) {
            return base.Channel.PwdMgmtAddEntryByRec(request);
        }

        public PwdMgmtAddEntryByRecResponse PwdMgmtAddEntryByRec(PwdMgmtAddEntryByRec PwdMgmtAddEntryByRec1) {
            PwdMgmtAddEntryByRecRequest inValue = new PwdMgmtAddEntryByRecRequest();
            inValue.PwdMgmtAddEntryByRec = PwdMgmtAddEntryByRec1;
            return ((managementPortType)(this)).PwdMgmtAddEntryByRec(inValue).PwdMgmtAddEntryByRecResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtAddEntryByRecSMSResponse1 managementPortType.PwdMgmtAddEntryByRecSMS(PwdMgmtAddEntryByRecSMSRequest request) {
            return base.Channel.PwdMgmtAddEntryByRecSMS(request);
        }

        public PwdMgmtAddEntryByRecSMSResponse PwdMgmtAddEntryByRecSMS(PwdMgmtAddEntryByRecSMS PwdMgmtAddEntryByRecSMS1) {
            PwdMgmtAddEntryByRecSMSRequest inValue = new PwdMgmtAddEntryByRecSMSRequest();
            inValue.PwdMgmtAddEntryByRecSMS = PwdMgmtAddEntryByRecSMS1;
            return ((managementPortType)(this)).PwdMgmtAddEntryByRecSMS(inValue).PwdMgmtAddEntryByRecSMSResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtCreateEntryByRecSMSResponse1 managementPortType.PwdMgmtCreateEntryByRecSMS(PwdMgmtCreateEntryByRecSMSRequest request) {
            return base.Channel.PwdMgmtCreateEntryByRecSMS(request);
        }

        public PwdMgmtCreateEntryByRecSMSResponse PwdMgmtCreateEntryByRecSMS(PwdMgmtCreateEntryByRecSMS PwdMgmtCreateEntryByRecSMS1) {
            PwdMgmtCreateEntryByRecSMSRequest inValue = new PwdMgmtCreateEntryByRecSMSRequest();
            inValue.PwdMgmtCreateEntryByRecSMS = PwdMgmtCreateEntryByRecSMS1;
            return ((managementPortType)(this)).PwdMgmtCreateEntryByRecSMS(inValue).PwdMgmtCreateEntryByRecSMSResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtUpdateEntryByRecSMSResponse1 managementPortType.PwdMgmtUpdateEntryByRecSMS(PwdMgmtUpdateEntryByRecSMSRequest request) {
            return base.Channel.PwdMgmtUpdateEntryByRecSMS(request);
        }

        public PwdMgmtUpdateEntryByRecSMSResponse PwdMgmtUpdateEntryByRecSMS(PwdMgmtUpdateEntryByRecSMS PwdMgmtUpdateEntryByRecSMS1) {
            PwdMgmtUpdateEntryByRecSMSRequest inValue = new PwdMgmtUpdateEntryByRecSMSRequest();
            inValue.PwdMgmtUpdateEntryByRecSMS = PwdMgmtUpdateEntryByRecSMS1;
            return ((managementPortType)(this)).PwdMgmtUpdateEntryByRecSMS(inValue).PwdMgmtUpdateEntryByRecSMSResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtAddEntryBySndAndRecResponse1 managementPortType.PwdMgmtAddEntryBySndAndRec(PwdMgmtAddEntryBySndAndRecRequest request) {
            return base.Channel.PwdMgmtAddEntryBySndAndRec(request);
        }

        public PwdMgmtAddEntryBySndAndRecResponse PwdMgmtAddEntryBySndAndRec(PwdMgmtAddEntryBySndAndRec PwdMgmtAddEntryBySndAndRec1) {
            PwdMgmtAddEntryBySndAndRecRequest inValue = new PwdMgmtAddEntryBySndAndRecRequest();
            inValue.PwdMgmtAddEntryBySndAndRec = PwdMgmtAddEntryBySndAndRec1;
            return ((managementPortType)(this)).PwdMgmtAddEntryBySndAndRec(inValue).PwdMgmtAddEntryBySndAndRecResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtAddEntryBySndRecSMSResponse1 managementPortType.PwdMgmtAddEntryBySndRecSMS(PwdMgmtAddEntryBySndRecSMSRequest request) {
            return base.Channel.PwdMgmtAddEntryBySndRecSMS(request);
        }

        public PwdMgmtAddEntryBySndRecSMSResponse PwdMgmtAddEntryBySndRecSMS(PwdMgmtAddEntryBySndRecSMS PwdMgmtAddEntryBySndRecSMS1) {
            PwdMgmtAddEntryBySndRecSMSRequest inValue = new PwdMgmtAddEntryBySndRecSMSRequest();
            inValue.PwdMgmtAddEntryBySndRecSMS = PwdMgmtAddEntryBySndRecSMS1;
            return ((managementPortType)(this)).PwdMgmtAddEntryBySndRecSMS(inValue).PwdMgmtAddEntryBySndRecSMSResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtCreateEntryBySndRecSMSResponse1 managementPortType.PwdMgmtCreateEntryBySndRecSMS(PwdMgmtCreateEntryBySndRecSMSRequest request) {
            return base.Channel.PwdMgmtCreateEntryBySndRecSMS(request);
        }

        public PwdMgmtCreateEntryBySndRecSMSResponse PwdMgmtCreateEntryBySndRecSMS(PwdMgmtCreateEntryBySndRecSMS PwdMgmtCreateEntryBySndRecSMS1) {
            PwdMgmtCreateEntryBySndRecSMSRequest inValue = new PwdMgmtCreateEntryBySndRecSMSRequest();
            inValue.PwdMgmtCreateEntryBySndRecSMS = PwdMgmtCreateEntryBySndRecSMS1;
            return ((managementPortType)(this)).PwdMgmtCreateEntryBySndRecSMS(inValue).PwdMgmtCreateEntryBySndRecSMSResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtUpdateEntryBySndRecSMSResponse1 managementPortType.PwdMgmtUpdateEntryBySndRecSMS(PwdMgmtUpdateEntryBySndRecSMSRequest request) {
            return base.Channel.PwdMgmtUpdateEntryBySndRecSMS(request);
        }

        public PwdMgmtUpdateEntryBySndRecSMSResponse PwdMgmtUpdateEntryBySndRecSMS(PwdMgmtUpdateEntryBySndRecSMS PwdMgmtUpdateEntryBySndRecSMS1) {
            PwdMgmtUpdateEntryBySndRecSMSRequest inValue = new PwdMgmtUpdateEntryBySndRecSMSRequest();
            inValue.PwdMgmtUpdateEntryBySndRecSMS = PwdMgmtUpdateEntryBySndRecSMS1;
            return ((managementPortType)(this)).PwdMgmtUpdateEntryBySndRecSMS(inValue).PwdMgmtUpdateEntryBySndRecSMSResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtDeleteEntriesResponse1 managementPortType.PwdMgmtDeleteEntries(PwdMgmtDeleteEntriesRequest request) {
            return base.Channel.PwdMgmtDeleteEntries(request);
        }

        public PwdMgmtDeleteEntriesResponse PwdMgmtDeleteEntries(PwdMgmtDeleteEntries PwdMgmtDeleteEntries1) {
            PwdMgmtDeleteEntriesRequest inValue = new PwdMgmtDeleteEntriesRequest();
            inValue.PwdMgmtDeleteEntries = PwdMgmtDeleteEntries1;
            return ((managementPortType)(this)).PwdMgmtDeleteEntries(inValue).PwdMgmtDeleteEntriesResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtDeleteEntriesByIdsResponse1 managementPortType.PwdMgmtDeleteEntriesByIds(PwdMgmtDeleteEntriesByIdsRequest request) {
            return base.Channel.PwdMgmtDeleteEntriesByIds(request);
        }

        public PwdMgmtDeleteEntriesByIdsResponse PwdMgmtDeleteEntriesByIds(PwdMgmtDeleteEntriesByIds PwdMgmtDeleteEntriesByIds1) {
            PwdMgmtDeleteEntriesByIdsRequest inValue = new PwdMgmtDeleteEntriesByIdsRequest();
            inValue.PwdMgmtDeleteEntriesByIds = PwdMgmtDeleteEntriesByIds1;
            return ((managementPortType)(this)).PwdMgmtDeleteEntriesByIds(inValue).PwdMgmtDeleteEntriesByIdsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtGetEntriesResponse1 managementPortType.PwdMgmtGetEntries(PwdMgmtGetEntriesRequest request) {
            return base.Channel.PwdMgmtGetEntries(request);
        }

        public PwdMgmtGetEntriesResponse PwdMgmtGetEntries(PwdMgmtGetEntries PwdMgmtGetEntries1) {
            PwdMgmtGetEntriesRequest inValue = new PwdMgmtGetEntriesRequest();
            inValue.PwdMgmtGetEntries = PwdMgmtGetEntries1;
            return ((managementPortType)(this)).PwdMgmtGetEntries(inValue).PwdMgmtGetEntriesResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtGetEntriesByMgrResponse1 managementPortType.PwdMgmtGetEntriesByMgr(PwdMgmtGetEntriesByMgrRequest request) {
            return base.Channel.PwdMgmtGetEntriesByMgr(request);
        }

        public PwdMgmtGetEntriesByMgrResponse PwdMgmtGetEntriesByMgr(PwdMgmtGetEntriesByMgr PwdMgmtGetEntriesByMgr1) {
            PwdMgmtGetEntriesByMgrRequest inValue = new PwdMgmtGetEntriesByMgrRequest();
            inValue.PwdMgmtGetEntriesByMgr = PwdMgmtGetEntriesByMgr1;
            return ((managementPortType)(this)).PwdMgmtGetEntriesByMgr(inValue).PwdMgmtGetEntriesByMgrResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtGetPasswordByIdentifierResponse1 managementPortType.PwdMgmtGetPasswordByIdentifier(PwdMgmtGetPasswordByIdentifierRequest request) {
            return base.Channel.PwdMgmtGetPasswordByIdentifier(request);
        }

        public PwdMgmtGetPasswordByIdentifierResponse PwdMgmtGetPasswordByIdentifier(PwdMgmtGetPasswordByIdentifier PwdMgmtGetPasswordByIdentifier1) {
            PwdMgmtGetPasswordByIdentifierRequest inValue = new PwdMgmtGetPasswordByIdentifierRequest();
            inValue.PwdMgmtGetPasswordByIdentifier = PwdMgmtGetPasswordByIdentifier1;
            return ((managementPortType)(this)).PwdMgmtGetPasswordByIdentifier(inValue).PwdMgmtGetPasswordByIdentifierResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtSendPasswordByIdentifierResponse1 managementPortType.PwdMgmtSendPasswordByIdentifier(PwdMgmtSendPasswordByIdentifierRequest request) {
            return base.Channel.PwdMgmtSendPasswordByIdentifier(request);
        }

        public PwdMgmtSendPasswordByIdentifierResponse PwdMgmtSendPasswordByIdentifier(PwdMgmtSendPasswordByIdentifier PwdMgmtSendPasswordByIdentifier1) {
            PwdMgmtSendPasswordByIdentifierRequest inValue = new PwdMgmtSendPasswordByIdentifierRequest();
            inValue.PwdMgmtSendPasswordByIdentifier = PwdMgmtSendPasswordByIdentifier1;
            return ((managementPortType)(this)).PwdMgmtSendPasswordByIdentifier(inValue).PwdMgmtSendPasswordByIdentifierResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        PwdMgmtGetManagersResponse1 managementPortType.PwdMgmtGetManagers(PwdMgmtGetManagersRequest request) {
            return base.Channel.PwdMgmtGetManagers(request);
        }

        public PwdMgmtGetManagersResponse PwdMgmtGetManagers(PwdMgmtGetManagers PwdMgmtGetManagers1) {
            PwdMgmtGetManagersRequest inValue = new PwdMgmtGetManagersRequest();
            inValue.PwdMgmtGetManagers = PwdMgmtGetManagers1;
            return ((managementPortType)(this)).PwdMgmtGetManagers(inValue).PwdMgmtGetManagersResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadItemResponse1 managementPortType.ReadItem(ReadItemRequest request) {
            return base.Channel.ReadItem(request);
        }

        public ReadItemResponse ReadItem(ReadItem ReadItem1) {
            ReadItemRequest inValue = new ReadItemRequest();
            inValue.ReadItem = ReadItem1;
            return ((managementPortType)(this)).ReadItem(inValue).ReadItemResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReadItemMtomResponse1 managementPortType.ReadItemMtom(ReadItemMtomRequest request) {
            return base.Channel.ReadItemMtom(request);
        }

        public ReadItemMtomResponse ReadItemMtom(ReadItemMtom ReadItemMtom1) {
            ReadItemMtomRequest inValue = new ReadItemMtomRequest();
            inValue.ReadItemMtom = ReadItemMtom1;
            return ((managementPortType)(this)).ReadItemMtom(inValue).ReadItemMtomResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RebuildUserQuarantineResponse1 managementPortType.RebuildUserQuarantine(RebuildUserQuarantineRequest request) {
            return base.Channel.RebuildUserQuarantine(request);
        }

        public RebuildUserQuarantineResponse RebuildUserQuarantine(RebuildUserQuarantine RebuildUserQuarantine1) {
            RebuildUserQuarantineRequest inValue = new RebuildUserQuarantineRequest();
            inValue.RebuildUserQuarantine = RebuildUserQuarantine1;
            return ((managementPortType)(this)).RebuildUserQuarantine(inValue).RebuildUserQuarantineResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayBlockMultipleItemsResponse1 managementPortType.RelayBlockMultipleItems(RelayBlockMultipleItemsRequest request) {
            return base.Channel.RelayBlockMultipleItems(request);
        }

        public RelayBlockMultipleItemsResponse RelayBlockMultipleItems(RelayBlockMultipleItems RelayBlockMultipleItems1) {
            RelayBlockMultipleItemsRequest inValue = new RelayBlockMultipleItemsRequest();
            inValue.RelayBlockMultipleItems = RelayBlockMultipleItems1;
            return ((managementPortType)(this)).RelayBlockMultipleItems(inValue).RelayBlockMultipleItemsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayDeleteMultipleItemsResponse1 managementPortType.RelayDeleteMultipleItems(RelayDeleteMultipleItemsRequest request) {
            return base.Channel.RelayDeleteMultipleItems(request);
        }

        public RelayDeleteMultipleItemsResponse RelayDeleteMultipleItems(RelayDeleteMultipleItems RelayDeleteMultipleItems1) {
            RelayDeleteMultipleItemsRequest inValue = new RelayDeleteMultipleItemsRequest();
            inValue.RelayDeleteMultipleItems = RelayDeleteMultipleItems1;
            return ((managementPortType)(this)).RelayDeleteMultipleItems(inValue).RelayDeleteMultipleItemsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayGetAttachmentListExResponse1 managementPortType.RelayGetAttachmentListEx(RelayGetAttachmentListExRequest request) {
            return base.Channel.RelayGetAttachmentListEx(request);
        }

        public RelayGetAttachmentListExResponse RelayGetAttachmentListEx(RelayGetAttachmentListEx RelayGetAttachmentListEx1) {
            RelayGetAttachmentListExRequest inValue = new RelayGetAttachmentListExRequest();
            inValue.RelayGetAttachmentListEx = RelayGetAttachmentListEx1;
            return ((managementPortType)(this)).RelayGetAttachmentListEx(inValue).RelayGetAttachmentListExResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayGetAttachmentDimeResponse1 managementPortType.RelayGetAttachmentDime(RelayGetAttachmentDimeRequest request) {
            return base.Channel.RelayGetAttachmentDime(request);
        }

        public RelayGetAttachmentDimeResponse RelayGetAttachmentDime(RelayGetAttachmentDime RelayGetAttachmentDime1) {
            RelayGetAttachmentDimeRequest inValue = new RelayGetAttachmentDimeRequest();
            inValue.RelayGetAttachmentDime = RelayGetAttachmentDime1;
            return ((managementPortType)(this)).RelayGetAttachmentDime(inValue).RelayGetAttachmentDimeResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayGetAttachmentMtomResponse1 managementPortType.RelayGetAttachmentMtom(RelayGetAttachmentMtomRequest request) {
            return base.Channel.RelayGetAttachmentMtom(request);
        }

        public RelayGetAttachmentMtomResponse RelayGetAttachmentMtom(RelayGetAttachmentMtom RelayGetAttachmentMtom1) {
            RelayGetAttachmentMtomRequest inValue = new RelayGetAttachmentMtomRequest();
            inValue.RelayGetAttachmentMtom = RelayGetAttachmentMtom1;
            return ((managementPortType)(this)).RelayGetAttachmentMtom(inValue).RelayGetAttachmentMtomResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayResendMultipleItemsResponse1 managementPortType.RelayResendMultipleItems(RelayResendMultipleItemsRequest request) {
            return base.Channel.RelayResendMultipleItems(request);
        }

        public RelayResendMultipleItemsResponse RelayResendMultipleItems(RelayResendMultipleItems RelayResendMultipleItems1) {
            RelayResendMultipleItemsRequest inValue = new RelayResendMultipleItemsRequest();
            inValue.RelayResendMultipleItems = RelayResendMultipleItems1;
            return ((managementPortType)(this)).RelayResendMultipleItems(inValue).RelayResendMultipleItemsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayViewItemResponse1 managementPortType.RelayViewItem(RelayViewItemRequest request) {
            return base.Channel.RelayViewItem(request);
        }

        public RelayViewItemResponse RelayViewItem(RelayViewItem RelayViewItem1) {
            RelayViewItemRequest inValue = new RelayViewItemRequest();
            inValue.RelayViewItem = RelayViewItem1;
            return ((managementPortType)(this)).RelayViewItem(inValue).RelayViewItemResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayUBWGetListForUserResponse1 managementPortType.RelayUBWGetListForUser(RelayUBWGetListForUserRequest request) {
            return base.Channel.RelayUBWGetListForUser(request);
        }

        public RelayUBWGetListForUserResponse RelayUBWGetListForUser(RelayUBWGetListForUser RelayUBWGetListForUser1) {
            RelayUBWGetListForUserRequest inValue = new RelayUBWGetListForUserRequest();
            inValue.RelayUBWGetListForUser = RelayUBWGetListForUser1;
            return ((managementPortType)(this)).RelayUBWGetListForUser(inValue).RelayUBWGetListForUserResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayUBWAddToListOfUserResponse1 managementPortType.RelayUBWAddToListOfUser(RelayUBWAddToListOfUserRequest request) {
            return base.Channel.RelayUBWAddToListOfUser(request);
        }

        public RelayUBWAddToListOfUserResponse RelayUBWAddToListOfUser(RelayUBWAddToListOfUser RelayUBWAddToListOfUser1) {
            RelayUBWAddToListOfUserRequest inValue = new RelayUBWAddToListOfUserRequest();
            inValue.RelayUBWAddToListOfUser = RelayUBWAddToListOfUser1;
            return ((managementPortType)(this)).RelayUBWAddToListOfUser(inValue).RelayUBWAddToListOfUserResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RelayUBWRemoveFromListOfUserResponse1 managementPortType.RelayUBWRemoveFromListOfUser(RelayUBWRemoveFromListOfUserRequest request) {
            return base.Channel.RelayUBWRemoveFromListOfUser(request);
        }

        public RelayUBWRemoveFromListOfUserResponse RelayUBWRemoveFromListOfUser(RelayUBWRemoveFromListOfUser RelayUBWRemoveFromListOfUser1) {
            RelayUBWRemoveFromListOfUserRequest inValue = new RelayUBWRemoveFromListOfUserRequest();
            inValue.RelayUBWRemoveFromListOfUser = RelayUBWRemoveFromListOfUser1;
            return ((managementPortType)(this)).RelayUBWRemoveFromListOfUser(inValue).RelayUBWRemoveFromListOfUserResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ReleaseToMailboxResponse1 managementPortType.ReleaseToMailbox(ReleaseToMailboxRequest request) {
            return base.Channel.ReleaseToMailbox(request);
        }

        public ReleaseToMailboxResponse ReleaseToMailbox(ReleaseToMailbox ReleaseToMailbox1) {
            ReleaseToMailboxRequest inValue = new ReleaseToMailboxRequest();
            inValue.ReleaseToMailbox = ReleaseToMailbox1;
            return ((managementPortType)(this)).ReleaseToMailbox(inValue).ReleaseToMailboxResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResendMultipleItemsResponse1 managementPortType.ResendMultipleItems(ResendMultipleItemsRequest request) {
            return base.Channel.ResendMultipleItems(request);
        }

        public ResendMultipleItemsResponse ResendMultipleItems(ResendMultipleItems ResendMultipleItems1) {
            ResendMultipleItemsRequest inValue = new ResendMultipleItemsRequest();
            inValue.ResendMultipleItems = ResendMultipleItems1;
            return ((managementPortType)(this)).ResendMultipleItems(inValue).ResendMultipleItemsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResendItemSyncResponse1 managementPortType.ResendItemSync(ResendItemSyncRequest request) {
            return base.Channel.ResendItemSync(request);
        }

        public ResendItemSyncResponse ResendItemSync(ResendItemSync ResendItemSync1) {
            ResendItemSyncRequest inValue = new ResendItemSyncRequest();
            inValue.ResendItemSync = ResendItemSync1;
            return ((managementPortType)(this)).ResendItemSync(inValue).ResendItemSyncResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResendMultipleMailsResponse1 managementPortType.ResendMultipleMails(ResendMultipleMailsRequest request) {
            return base.Channel.ResendMultipleMails(request);
        }

        public ResendMultipleMailsResponse ResendMultipleMails(ResendMultipleMails ResendMultipleMails1) {
            ResendMultipleMailsRequest inValue = new ResendMultipleMailsRequest();
            inValue.ResendMultipleMails = ResendMultipleMails1;
            return ((managementPortType)(this)).ResendMultipleMails(inValue).ResendMultipleMailsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResetDebugLogLevelsResponse1 managementPortType.ResetDebugLogLevels(ResetDebugLogLevelsRequest request) {
            return base.Channel.ResetDebugLogLevels(request);
        }

        public ResetDebugLogLevelsResponse ResetDebugLogLevels(ResetDebugLogLevels ResetDebugLogLevels1) {
            ResetDebugLogLevelsRequest inValue = new ResetDebugLogLevelsRequest();
            inValue.ResetDebugLogLevels = ResetDebugLogLevels1;
            return ((managementPortType)(this)).ResetDebugLogLevels(inValue).ResetDebugLogLevelsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SaveMailResponse1 managementPortType.SaveMail(SaveMailRequest request) {
            return base.Channel.SaveMail(request);
        }

        public SaveMailResponse SaveMail(SaveMail SaveMail1) {
            SaveMailRequest inValue = new SaveMailRequest();
            inValue.SaveMail = SaveMail1;
            return ((managementPortType)(this)).SaveMail(inValue).SaveMailResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendAdminNotificationResponse1 managementPortType.SendAdminNotification(SendAdminNotificationRequest request) {
            return base.Channel.SendAdminNotification(request);
        }

        public SendAdminNotificationResponse SendAdminNotification(SendAdminNotification SendAdminNotification1) {
            SendAdminNotificationRequest inValue = new SendAdminNotificationRequest();
            inValue.SendAdminNotification = SendAdminNotification1;
            return ((managementPortType)(this)).SendAdminNotification(inValue).SendAdminNotificationResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendLocationSummariesResponse1 managementPortType.SendLocationSummaries(SendLocationSummariesRequest request) {
            return base.Channel.SendLocationSummaries(request);
        }

        public SendLocationSummariesResponse SendLocationSummaries(SendLocationSummaries SendLocationSummaries1) {
            SendLocationSummariesRequest inValue = new SendLocationSummariesRequest();
            inValue.SendLocationSummaries = SendLocationSummaries1;
            return ((managementPortType)(this)).SendLocationSummaries(inValue).SendLocationSummariesResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SendNonDeliveryReportResponse1 managementPortType.SendNonDeliveryReport(SendNonDeliveryReportRequest request) {
            return base.Channel.SendNonDeliveryReport(request);
        }

        public SendNonDeliveryReportResponse SendNonDeliveryReport(SendNonDeliveryReport SendNonDeliveryReport1) {
            SendNonDeliveryReportRequest inValue = new SendNonDeliveryReportRequest();
            inValue.SendNonDeliveryReport = SendNonDeliveryReport1;
            return ((managementPortType)(this)).SendNonDeliveryReport(inValue).SendNonDeliveryReportResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetDebugLogLevelResponse1 managementPortType.SetDebugLogLevel(SetDebugLogLevelRequest request) {
            return base.Channel.SetDebugLogLevel(request);
        }

        public SetDebugLogLevelResponse SetDebugLogLevel(SetDebugLogLevel SetDebugLogLevel1) {
            SetDebugLogLevelRequest inValue = new SetDebugLogLevelRequest();
            inValue.SetDebugLogLevel = SetDebugLogLevel1;
            return ((managementPortType)(this)).SetDebugLogLevel(inValue).SetDebugLogLevelResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetDebugLogStateResponse1 managementPortType.SetDebugLogState(SetDebugLogStateRequest request) {
            return base.Channel.SetDebugLogState(request);
        }

        public SetDebugLogStateResponse SetDebugLogState(SetDebugLogState SetDebugLogState1) {
            SetDebugLogStateRequest inValue = new SetDebugLogStateRequest();
            inValue.SetDebugLogState = SetDebugLogState1;
            return ((managementPortType)(this)).SetDebugLogState(inValue).SetDebugLogStateResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetLabelsResponse1 managementPortType.SetLabels(SetLabelsRequest request) {
            return base.Channel.SetLabels(request);
        }

        public SetLabelsResponse SetLabels(SetLabels SetLabels1) {
            SetLabelsRequest inValue = new SetLabelsRequest();
            inValue.SetLabels = SetLabels1;
            return ((managementPortType)(this)).SetLabels(inValue).SetLabelsResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        StartSupportCollectorResponse1 managementPortType.StartSupportCollector(StartSupportCollectorRequest request) {
            return base.Channel.StartSupportCollector(request);
        }

        public StartSupportCollectorResponse StartSupportCollector(StartSupportCollector StartSupportCollector1) {
            StartSupportCollectorRequest inValue = new StartSupportCollectorRequest();
            inValue.StartSupportCollector = StartSupportCollector1;
            return ((managementPortType)(this)).StartSupportCollector(inValue).StartSupportCollectorResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TeachLocationResponse1 managementPortType.TeachLocation(TeachLocationRequest request) {
            return base.Channel.TeachLocation(request);
        }

        public TeachLocationResponse TeachLocation(TeachLocation TeachLocation1) {
            TeachLocationRequest inValue = new TeachLocationRequest();
            inValue.TeachLocation = TeachLocation1;
            return ((managementPortType)(this)).TeachLocation(inValue).TeachLocationResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TenantProvisionedUpdateResponse1 managementPortType.TenantProvisionedUpdate(TenantProvisionedUpdateRequest request) {
            return base.Channel.TenantProvisionedUpdate(request);
        }

        public TenantProvisionedUpdateResponse TenantProvisionedUpdate(TenantProvisionedUpdate TenantProvisionedUpdate1) {
            TenantProvisionedUpdateRequest inValue = new TenantProvisionedUpdateRequest();
            inValue.TenantProvisionedUpdate = TenantProvisionedUpdate1;
            return ((managementPortType)(this)).TenantProvisionedUpdate(inValue).TenantProvisionedUpdateResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestArchiveResponse1 managementPortType.TestArchive(TestArchiveRequest request) {
            return base.Channel.TestArchive(request);
        }

        public TestArchiveResponse TestArchive(TestArchive TestArchive1) {
            TestArchiveRequest inValue = new TestArchiveRequest();
            inValue.TestArchive = TestArchive1;
            return ((managementPortType)(this)).TestArchive(inValue).TestArchiveResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestCurrentEnginesDataResponse1 managementPortType.TestCurrentEnginesData(TestCurrentEnginesDataRequest request) {
            return base.Channel.TestCurrentEnginesData(request);
        }

        public TestCurrentEnginesDataResponse TestCurrentEnginesData(TestCurrentEnginesData TestCurrentEnginesData1) {
            TestCurrentEnginesDataRequest inValue = new TestCurrentEnginesDataRequest();
            inValue.TestCurrentEnginesData = TestCurrentEnginesData1;
            return ((managementPortType)(this)).TestCurrentEnginesData(inValue).TestCurrentEnginesDataResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestCurrentScannersResponse1 managementPortType.TestCurrentScanners(TestCurrentScannersRequest request) {
            return base.Channel.TestCurrentScanners(request);
        }

        public TestCurrentScannersResponse TestCurrentScanners(TestCurrentScanners TestCurrentScanners1) {
            TestCurrentScannersRequest inValue = new TestCurrentScannersRequest();
            inValue.TestCurrentScanners = TestCurrentScanners1;
            return ((managementPortType)(this)).TestCurrentScanners(inValue).TestCurrentScannersResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestDCCResponse1 managementPortType.TestDCC(TestDCCRequest request) {
            return base.Channel.TestDCC(request);
        }

        public TestDCCResponse TestDCC(TestDCC TestDCC1) {
            TestDCCRequest inValue = new TestDCCRequest();
            inValue.TestDCC = TestDCC1;
            return ((managementPortType)(this)).TestDCC(inValue).TestDCCResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestTnef2MimeResponse1 managementPortType.TestTnef2Mime(TestTnef2MimeRequest request) {
            return base.Channel.TestTnef2Mime(request);
        }

        public TestTnef2MimeResponse TestTnef2Mime(TestTnef2Mime TestTnef2Mime1) {
            TestTnef2MimeRequest inValue = new TestTnef2MimeRequest();
            inValue.TestTnef2Mime = TestTnef2Mime1;
            return ((managementPortType)(this)).TestTnef2Mime(inValue).TestTnef2MimeResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TrailerPreviewResponse1 managementPortType.TrailerPreview(TrailerPreviewRequest request) {
            return base.Channel.TrailerPreview(request);
        }

        public TrailerPreviewResponse TrailerPreview(TrailerPreview TrailerPreview1) {
            TrailerPreviewRequest inValue = new TrailerPreviewRequest();
            inValue.TrailerPreview = TrailerPreview1;
            return ((managementPortType)(this)).TrailerPreview(inValue).TrailerPreviewResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TryReloadLicenseResponse1 managementPortType.TryReloadLicense(TryReloadLicenseRequest request) {
            return base.Channel.TryReloadLicense(request);
        }

        public TryReloadLicenseResponse TryReloadLicense(TryReloadLicense TryReloadLicense1) {
            TryReloadLicenseRequest inValue = new TryReloadLicenseRequest();
            inValue.TryReloadLicense = TryReloadLicense1;
            return ((managementPortType)(this)).TryReloadLicense(inValue).TryReloadLicenseResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ViewItemResponse1 managementPortType.ViewItem(ViewItemRequest request) {
            return base.Channel.ViewItem(request);
        }

        public ViewItemResponse ViewItem(ViewItem ViewItem1) {
            ViewItemRequest inValue = new ViewItemRequest();
            inValue.ViewItem = ViewItem1;
            return ((managementPortType)(this)).ViewItem(inValue).ViewItemResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ViewMailResponse1 managementPortType.ViewMail(ViewMailRequest request) {
            return base.Channel.ViewMail(request);
        }

        public ViewMailResponse ViewMail(ViewMail ViewMail1) {
            ViewMailRequest inValue = new ViewMailRequest();
            inValue.ViewMail = ViewMail1;
            return ((managementPortType)(this)).ViewMail(inValue).ViewMailResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateEnginesResponse1 managementPortType.UpdateEngines(UpdateEnginesRequest request) {
            return base.Channel.UpdateEngines(request);
        }

        public UpdateEnginesResponse UpdateEngines(UpdateEngines UpdateEngines1) {
            UpdateEnginesRequest inValue = new UpdateEnginesRequest();
            inValue.UpdateEngines = UpdateEngines1;
            return ((managementPortType)(this)).UpdateEngines(inValue).UpdateEnginesResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateEnginesDataResponse1 managementPortType.UpdateEnginesData(UpdateEnginesDataRequest request) {
            return base.Channel.UpdateEnginesData(request);
        }

        public UpdateEnginesDataResponse UpdateEnginesData(UpdateEnginesData UpdateEnginesData1) {
            UpdateEnginesDataRequest inValue = new UpdateEnginesDataRequest();
            inValue.UpdateEnginesData = UpdateEnginesData1;
            return ((managementPortType)(this)).UpdateEnginesData(inValue).UpdateEnginesDataResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UBWGetUsersInDatabaseResponse1 managementPortType.UBWGetUsersInDatabase(UBWGetUsersInDatabaseRequest request) {
            return base.Channel.UBWGetUsersInDatabase(request);
        }

        public UBWGetUsersInDatabaseResponse UBWGetUsersInDatabase(UBWGetUsersInDatabase UBWGetUsersInDatabase1) {
            UBWGetUsersInDatabaseRequest inValue = new UBWGetUsersInDatabaseRequest();
            inValue.UBWGetUsersInDatabase = UBWGetUsersInDatabase1;
            return ((managementPortType)(this)).UBWGetUsersInDatabase(inValue).UBWGetUsersInDatabaseResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UBWGetListForUserResponse1 managementPortType.UBWGetListForUser(UBWGetListForUserRequest request) {
            return base.Channel.UBWGetListForUser(request);
        }

        public UBWGetListForUserResponse UBWGetListForUser(UBWGetListForUser UBWGetListForUser1) {
            UBWGetListForUserRequest inValue = new UBWGetListForUserRequest();
            inValue.UBWGetListForUser = UBWGetListForUser1;
            return ((managementPortType)(this)).UBWGetListForUser(inValue).UBWGetListForUserResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UBWGetListForUserExResponse1 managementPortType.UBWGetListForUserEx(UBWGetListForUserExRequest request) {
            return base.Channel.UBWGetListForUserEx(request);
        }

        public UBWGetListForUserExResponse UBWGetListForUserEx(UBWGetListForUserEx UBWGetListForUserEx1) {
            UBWGetListForUserExRequest inValue = new UBWGetListForUserExRequest();
            inValue.UBWGetListForUserEx = UBWGetListForUserEx1;
            return ((managementPortType)(this)).UBWGetListForUserEx(inValue).UBWGetListForUserExResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UBWAddToListOfUserResponse1 managementPortType.UBWAddToListOfUser(UBWAddToListOfUserRequest request) {
            return base.Channel.UBWAddToListOfUser(request);
        }

        public UBWAddToListOfUserResponse UBWAddToListOfUser(UBWAddToListOfUser UBWAddToListOfUser1) {
            UBWAddToListOfUserRequest inValue = new UBWAddToListOfUserRequest();
            inValue.UBWAddToListOfUser = UBWAddToListOfUser1;
            return ((managementPortType)(this)).UBWAddToListOfUser(inValue).UBWAddToListOfUserResponse;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UBWRemoveFromListOfUserResponse1 managementPortType.UBWRemoveFromListOfUser(UBWRemoveFromListOfUserRequest request) {
            return base.Channel.UBWRemoveFromListOfUser(request);
        }

        public UBWRemoveFromListOfUserResponse UBWRemoveFromListOfUser(UBWRemoveFromListOfUser UBWRemoveFromListOfUser1) {
            UBWRemoveFromListOfUserRequest inValue = new UBWRemoveFromListOfUserRequest();
            inValue.UBWRemoveFromListOfUser = UBWRemoveFromListOfUser1;
            return ((managementPortType)(this)).UBWRemoveFromListOfUser(inValue).UBWRemoveFromListOfUserResponse;
        }
    }
}
