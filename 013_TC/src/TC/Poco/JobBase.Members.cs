/*
 * Carries a job of any schema in one flat set of public fields. Scalar settings are nullable
 * values. Linked objects appear both as embedded transfer objects and as _Ref reference objects,
 * with a type suffix where one member name has different types across schemas. The constructor
 * sets how each linked member is read and written, and the protected switches and the two
 * DeactivateAll methods turn parts of that off. ExportToGeminiObject copies scalars onto the
 * entity through runtime type tests, skipping nulls, and ExportReferencedObjects does the same for
 * linked objects. ConnectionString and PrivateKey can be swapped for a protected form and back.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    using OBDALIA.Poco;

    /// <summary>
    /// Members of the job transfer object that FillAutomatically, ProtectAutomatically and
    /// UnprotectAutomatically (JobBase.cs, JobBase.Protect.cs, JobBase.Unprotect.cs) read and write.
    /// Null members are left out of the JSON, as for every other transfer object.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public partial class JobBase
    {
        /// <summary>
        /// There is one field per member name and transfer type across all job schemas, and a
        /// suffix names the type where a name is reused. JobWebCryptSMTP's SMTPServer is an
        /// SMTPConnection and lands here, while JobAVAPI's SMTPServer is a plain string carried in
        /// SMTPServer_wstr. Every object field has a twin ending in _Ref, and
        /// ExportReferencedObjects hands both to ExportSingle or ExportMulti under the same member
        /// key.
        /// </summary>
        public SMTPConnection SMTPServer_SMTPConnection;
        /// <summary>
        /// UrlRegEx is in the constructor's first loop, so the URL patterns are embedded in the job
        /// rather than linked. ExportReferencedObjects writes them back as TC.RegEx objects.
        /// </summary>
        public List<RegEx> UrlRegEx;
        /// <summary>
        /// Linked by reference (second constructor loop) and exported as TC.EPUrlScan. JobWDVirus
        /// also has a member named UsedScanners, but its TC class is EPAntivirus, so it has its own
        /// field, UsedScanners_EPAntivirus, and its own _Ref twin.
        /// </summary>
        public List<ExternalProgram> UsedScanners_EPUrlScan;
        /// <summary>
        /// Engine is a member of six job schemas with four TC classes. EPPdfAnalyzer is used here,
        /// EPOfficeAnalyzer for JobWDCleanMacro, EPPdfCrypt2 for JobPdfCryptVer, JobPdfCryptSigEnc
        /// and JobPdfCrypt2, and EPBridgeAzureBlob for JobBridgeAzureBlob. Every Engine member sits
        /// in the constructor's second loop, so each engine is linked rather than embedded.
        /// </summary>
        public ExternalProgram Engine_EPPdfAnalyzer;
        /// <summary>
        /// Fields of type ActionBase hold action sequences. ExportReferencedObjects writes every
        /// one of them with TC.ActionSequence as the TC class, and every ActionBase member it
        /// exports is listed in the constructor's first loop, so they travel embedded in the job.
        /// </summary>
        public ActionBase ASPDFLoadError;
        /// <summary>
        /// AttachmentFilter and AttachmentCondition are member names shared by many schemas, each
        /// with its own TC class. The part after the underscore names that class, here
        /// TC.FPSlamaAttaWDPDFP, so each schema's filter gets its own field and _Ref twin and none
        /// of them is overwritten by another schema's value.
        /// </summary>
        public FPSlama AttachmentFilter_FPSlamaAttaWDPDFP;
        /// <summary>
        /// JobWDPdfProtect's ArchiveSlama has the TC class FPSlamaWDPDFPArch and gets this field.
        /// The ArchiveSlama members of JobWDFP and JobCWContent both use plain TC.FPSlama and
        /// therefore share ArchiveSlama_FPSlama.
        /// </summary>
        public FPSlama ArchiveSlama_FPSlamaWDPDFPArch;
        /// <summary>
        /// Shared by JobWDMailSize and JobWDFPSize, whose members of this name both export as
        /// TC.ActionSequence. Whichever of the two classes the entity belongs to takes its
        /// ASSizeRestriction from this one field and its _Ref twin.
        /// </summary>
        public ActionBase ASSizeRestriction;
        public FPSlama FPSlamasSize;
        /// <summary>
        /// Shared by JobWDFP and JobCWContent, both of which export it as TC.FPSlama.
        /// ArchiveSlama_FPSlama is shared by the same two schemas in the same way.
        /// </summary>
        public FPSlama FPSlama;
        public ActionBase ASFPRestriction;
        public FPSlama ArchiveSlama_FPSlama;
        public ExternalProgram Engine_EPOfficeAnalyzer;
        public FPSlama AttachmentFilter_FPSlamaAttaWDMacro;
        public ActionBase ASCheckRestricted;
        public ActionBase ASUserRequest;
        /// <summary>
        /// These are the trailer documents. The constructor gives Footers a null import entry and a
        /// plain new ExportInfo, not the CreateContainment entry that the embedded members receive.
        /// </summary>
        public List<TrailerDocument> Footers;
        public ActionBase ASTrailerSuccess;
        /// <summary>
        /// Attachments is in the constructor's second loop, so trailer attachments are linked by
        /// reference. They are written back as TC.TrailerAtta.
        /// </summary>
        public List<TrailerAtta> Attachments;
        /// <summary>
        /// Exported as TC.RegExHeaderTrailer. Other RegEx lists go out as TC.RegEx, TC.RegExHeader,
        /// TC.RegExBody, TC.RegExAttachmentContent, TC.RegExAttachmentName or TC.ExtractedVariable,
        /// depending on the member, so the one transfer type RegEx stands for all of these classes.
        /// </summary>
        public List<RegEx> Selectors;
        public ActionBase ASTest;
        /// <summary>
        /// Both spam criteria lists share the transfer type SpamCritBase. Combined criteria are
        /// exported as TC.SpamComCritBase and definitive ones as TC.SpamDefCritBase, and both lists
        /// are embedded.
        /// </summary>
        public List<SpamCritBase> CombinedCriteria;
        public List<SpamCritBase> DefinitiveCriteria;
        public ActionBase ASSpamMedium;
        public ActionBase ASSpamHigh;
        public ActionBase ASSpamLow;
        /// <summary>
        /// RegExSender, RegExRecipients, RegExHeaders and RegExBodies are shared by JobSimpleAction
        /// and JobCWAddress, which export each with the same TC class. One field per name therefore
        /// serves both schemas.
        /// </summary>
        public List<RegEx> RegExSender;
        public List<RegEx> RegExRecipients;
        public List<RegEx> RegExHeaders;
        public List<RegEx> RegExBodies;
        /// <summary>
        /// Shared by JobSimpleAction and JobPDFCrypt. Both export blocks pass this field for their
        /// own ASDone member.
        /// </summary>
        public ActionBase ASDone;
        /// <summary>
        /// Callback and RunApplication are the only ExternalProgram members in the constructor's
        /// first loop, so these programs are embedded rather than linked. Callback is written as
        /// TC.EPMatchCallback.
        /// </summary>
        public ExternalProgram Callback;
        public FPSlama AttaSelector;
        public List<RegEx> RegExAttaContent;
        public List<RegEx> RegExAttaName;
        /// <summary>
        /// Linked by reference and shared by JobSimpleAction, JobCWCreditCard and JobCWContent,
        /// each of which exports it as TC.EPStellentExcerpter.
        /// </summary>
        public ExternalProgram StellentExcerpter;
        public ExternalProgram EP_EPSharePoint;
        public ActionBase ASSPSuccess;
        public ActionBase ASSPFailure;
        /// <summary>
        /// KeyValueMap is one transfer type behind three TC classes. This SharePoint list goes out
        /// as TC.KeyValueSP, CustomFieldMappings as TC.KeyValueWF, and the single UsedPrompt as
        /// TC.NamedPrompt. The two lists are embedded, while UsedPrompt is linked.
        /// </summary>
        public List<KeyValueMap> KeyValueMap;
        public FPSlama AttachmentFilter_FPSlamaAttaSP;
        public FPSlama AttachmentCondition_FPSlamaAttaSafe;
        /// <summary>
        /// SafeDatabase and RetainDatabase share the transfer type LocationBase and both export as
        /// TC.LocationBase, but they are handled differently. SafeDatabase is in the first
        /// constructor loop and is embedded; RetainDatabase is in the second and is linked.
        /// </summary>
        public LocationBase SafeDatabase;
        public ActionBase ASRichTextToMimeSuccess;
        public ActionBase ASRichTextToMimeError;
        public ActionBase ASRPostSuccess;
        public ExternalProgram Connection;
        public ActionBase ActionSuccess;
        public ActionBase ActionRestricted;
        public ActionBase ActionError;
        /// <summary>
        /// One field serves the Engine member of JobPdfCryptVer, JobPdfCryptSigEnc and
        /// JobPdfCrypt2. All three export it as TC.EPPdfCrypt2, and all three link it.
        /// </summary>
        public ExternalProgram Engine_EPPdfCrypt2;
        /// <summary>
        /// Shared by JobPdfCryptSigEnc and JobPdfCrypt2, embedded in both and exported as
        /// TC.PdfRestrictions.
        /// </summary>
        public PdfRestrictions Restrictions;
        /// <summary>
        /// ResultMailBody and Header share the transfer type PdfCrypt2Tpl. They go out as
        /// TC.PdfCrypt2TplResultMail and TC.PdfCrypt2TplHeader, and both are linked by reference.
        /// </summary>
        public PdfCrypt2Tpl ResultMailBody;
        public PdfCrypt2Tpl Header;
        public FPSlama AttachmentCondition_FPSlamaAttaPdfC2;
        public ExternalProgram MyEPPDFCrypt;
        /// <summary>
        /// Shared by JobPDFCrypt, JobCrypt and JobArchive. Each of those export blocks passes this
        /// field for its own ASError member.
        /// </summary>
        public ActionBase ASError;
        /// <summary>
        /// Embedded and exported as TC.AddressList, although the transfer field is typed
        /// AddressListBase.
        /// </summary>
        public AddressListBase RecipientList;
        public ExternalProgram EP_EPIDGard;
        public ActionBase ASIDGSuccess;
        public ActionBase ASIDGFailure;
        public FPSlama AttachmentFilter_FPSlamaAttaIDG;
        public List<RegEx> Variables;
        public FPSlama AttachmentCondition_FPSlamaAttaDLPRev;
        public FPSlama AttachmentCondition_FPSlamaAttaDLPCol;
        /// <summary>
        /// Shared by JobDLPCollect and JobDLPAnalyse. Both list their CollectConfig member in the
        /// constructor's second loop, so the collect configuration is linked from either job.
        /// </summary>
        public DLPCollectConfig CollectConfig;
        public FPSlama AttachmentCondition_FPSlamaAttaDLPAna;
        /// <summary>
        /// Linked by reference and exported as TC.DLPCritBase. The AttachmentCondition and action
        /// sequences of the same DLPAnalyse job are embedded instead.
        /// </summary>
        public List<DLPCritBase> AnalyseCriteria;
        public ActionBase ASDLPAUnrestricted;
        public ActionBase ASDLPAWarning;
        public ActionBase ASProbable;
        /// <summary>
        /// Classifier and Guardrail share the transfer type ExternalProgram and are both linked.
        /// They are exported as TC.EPAiClassifier and TC.EPAiGuardrail.
        /// </summary>
        public ExternalProgram Classifier;
        public ExternalProgram Guardrail;
        public KeyValueMap UsedPrompt;
        /// <summary>
        /// Exported as TC.FPSlamaAttaDecomp and embedded, while Options_DecompressionOptions from
        /// the same job is linked.
        /// </summary>
        public FPSlama FileSelector;
        /// <summary>
        /// Options is a member of four schemas with four TC classes, hence the suffixes.
        /// DecompressionOptions is linked, while CreditCardOptions, ConvPDFOptions and
        /// CompressionOptions are embedded.
        /// </summary>
        public DecompressionOptions Options_DecompressionOptions;
        public ActionBase ASDCCRestriction;
        public ExternalProgram DCCProg;
        public ActionBase ASImageRestriction;
        public ExternalProgram ProgramXBlock;
        public ActionBase ASRecipientRestriction;
        public ExternalProgram EP_EPCreditCard;
        /// <summary>
        /// Both JobCWCreditCard selectors, AttachmentSelection and ArchiveExclusion, go out as
        /// plain TC.FPSlama and are embedded.
        /// </summary>
        public FPSlama AttachmentSelection;
        public FPSlama ArchiveExclusion;
        public CreditCardOptions Options_CreditCardOptions;
        public ActionBase ASFound;
        public ActionBase ASContentRestriction;
        /// <summary>
        /// The forbidden and allowed word lists of JobCWContent are linked by reference and
        /// exported as TC.WordList.
        /// </summary>
        public List<WordList> ForbiddenWordLists;
        public List<WordList> AllowedWordLists;
        public ActionBase ASAddressRestriction;
        /// <summary>
        /// JobCWAddress's SMTPProbe is embedded and exported as TC.SMTPConnection, the same TC
        /// class as SMTPServer_SMTPConnection.
        /// </summary>
        public SMTPConnection SMTPProbe;
        public ActionBase ASCryptProImportFailed;
        public ExternalProgram WinCertEngine;
        public ExternalProgram KMSEngine;
        /// <summary>
        /// Embedded for JobCryptProImport, while that job's two engines, WinCertEngine and
        /// KMSEngine, are linked.
        /// </summary>
        public CryptProImportConf Config;
        /// <summary>
        /// Exported inside the JobCrypt block, and only for JobCryptOutgoing entities. It is
        /// embedded as TC.CryptChannelMap.
        /// </summary>
        public List<CryptChannelMap> ChannelMap;
        /// <summary>
        /// Shared by JobCryptImport and JobArchive.
        /// </summary>
        public ActionBase ASSuccess;
        public ActionBase ASCryptSuccess;
        /// <summary>
        /// Linked and exported as TC.EPCrypt for every JobCrypt entity.
        /// </summary>
        public ExternalProgram Program;
        public ActionBase ASCoReRestriction;
        public ClassificatorBase Classificator;
        public ExternalProgram EP_EPWorkflow;
        public ActionBase ASConWFSuccess;
        public ActionBase ASConWFFailure;
        public FPSlama AttachmentFilter_FPSlamaAttaWF;
        public List<KeyValueMap> CustomFieldMappings;
        public ExternalProgram EP_EPConnections;
        public ActionBase ASCONSuccess;
        public ActionBase ASCONFailure;
        public FPSlama AttachmentFilter_FPSlamaAttaCon;
        public ExternalProgram RunApplication;
        public ConvPDFOptions Options_ConvPDFOptions;
        public CompressionOptions Options_CompressionOptions;
        public ActionBase ASConvertSuccess;
        public ActionBase ASConvertError;
        public FPSlama FileType;
        public LocationBase RetainDatabase;
        public ActionBase ASBridgeSuccess;
        public ActionBase ASBridgeRestriction;
        /// <summary>
        /// ReplaceURLText and ReplaceAttachmentText share the transfer type InformationBase, both
        /// go out as TC.BridgeReplaceText, and both are embedded.
        /// </summary>
        public InformationBase ReplaceURLText;
        public InformationBase ReplaceAttachmentText;
        public CustomProperty CustomPropertyData;
        public ExternalProgram BridgeEngine;
        /// <summary>
        /// Shared by JobBridgeGenericEP and JobArchive. Both export it as TC.MailExport and embed
        /// it.
        /// </summary>
        public MailExport MailExportData;
        public ExternalProgram Engine_EPBridgeAzureBlob;
        public FPSlama SandboxAttachmentFilter;
        public FPSlama AttachmentFilter_FPSlamaAttaWDVirus;
        public ActionBase ASAvapiError;
        /// <summary>
        /// JobAVAPI's Server is linked. The job-wide ExcludedServers list, of the same transfer
        /// type ToolServer, is linked as well.
        /// </summary>
        public ToolServer Server;
        /// <summary>
        /// An embedded list for JobAVAPI, handled like EWSScanConfiguration.
        /// </summary>
        public List<AVAPIConfiguration> StoreConfigurations;
        public EWSScanConfiguration EWSScanConfiguration;
        /// <summary>
        /// The antivirus scanners of JobWDVirus are linked and exported as TC.EPAntivirus. The
        /// other member named UsedScanners is held in UsedScanners_EPUrlScan.
        /// </summary>
        public List<ExternalProgram> UsedScanners_EPAntivirus;
        public ActionBase ASClean;
        public ActionBase ASVirus;
        public ActionBase ASDenied;
        public ActionBase ASCustom;
        /// <summary>
        /// JobArchive's index table is embedded, while its ArchiveEngine is linked and exported as
        /// TC.EPKAIArchive.
        /// </summary>
        public IndexTable ArchiveIndexTable;
        public ExternalProgram ArchiveEngine;
        /// <summary>
        /// Condition and CndJobExecuted share the transfer type ConditionBase. Condition is
        /// exported as TC.CndLogical and CndJobExecuted as TC.CndJobExecuted.
        /// </summary>
        public ConditionBase Condition;
        /// <summary>
        /// The sender and recipient SLAMA members are exported for every job class and are
        /// embedded.
        /// </summary>
        public SLAMA ECSLAMASen;
        public SLAMA ECSLAMARec;
        /// <summary>
        /// The constructor gives Chain a null import entry and no export entry of its own.
        /// </summary>
        public ChainBase Chain;
        public List<ToolServer> ExcludedServers;
        public ActionBase ASJobSuccessful;
        public ActionBase ASJobError;
        public ActionBase ASJobRestricted;
        /// <summary>
        /// Embedded for every job and exported as TC.PwdMgmtJob.
        /// </summary>
        public PwdMgmtJob PasswordManagement;
        public ConditionBase CndJobExecuted;
        /// <summary>
        /// From here on, scalar settings are interleaved with the _Ref twins of the object fields
        /// above. Every scalar is nullable, and ExportToGeminiObject writes one only when it is not
        /// null, so null always means "leave the stored value as it is".
        /// </summary>
        public string Marker;
        public bool? UseSMTP;
        /// <summary>
        /// This is the reference form of SMTPServer_SMTPConnection. Each _Ref field carries its
        /// object field's name with _Ref appended and the matching nested ReferenceObject type.
        /// </summary>
        public SMTPConnection.ReferenceObject SMTPServer_SMTPConnection_Ref;
        public List<RegEx.ReferenceObject> UrlRegEx_Ref;
        public List<ExternalProgram.ReferenceObject> UsedScanners_EPUrlScan_Ref;
        public bool? ProtectAllForSuccess;
        public bool? IgnoreEncryptedPdf;
        public bool? IgnoreSignedPdf;
        public bool? RemoveAllAnnotations;
        public long? AnnotationFilter;
        public string URIWhiteList;
        public bool? SearchInArchives;
        public ExternalProgram.ReferenceObject Engine_EPPdfAnalyzer_Ref;
        public ActionBase.ReferenceObject ASPDFLoadError_Ref;
        public FPSlama.ReferenceObject AttachmentFilter_FPSlamaAttaWDPDFP_Ref;
        public FPSlama.ReferenceObject ArchiveSlama_FPSlamaWDPDFPArch_Ref;
        /// <summary>
        /// Written only inside the JobWDMailSize block.
        /// </summary>
        public long? MaxSize;
        public bool? ConsiderRecipients;
        public ActionBase.ReferenceObject ASSizeRestriction_Ref;
        /// <summary>
        /// Shared by JobWDFPSize, JobWDFP and JobSimpleAction. One value goes to whichever of those
        /// classes the entity belongs to.
        /// </summary>
        public bool? IgnoreLinkedAttachments;
        public FPSlama.ReferenceObject FPSlamasSize_Ref;
        public FPSlama.ReferenceObject FPSlama_Ref;
        public ActionBase.ReferenceObject ASFPRestriction_Ref;
        public FPSlama.ReferenceObject ArchiveSlama_FPSlama_Ref;
        public bool? DetectOnly;
        public ExternalProgram.ReferenceObject Engine_EPOfficeAnalyzer_Ref;
        public FPSlama.ReferenceObject AttachmentFilter_FPSlamaAttaWDMacro_Ref;
        public ActionBase.ReferenceObject ASCheckRestricted_Ref;
        public ActionBase.ReferenceObject ASUserRequest_Ref;
        public bool? IgnoreSignedMails;
        public long? TextPosition;
        public bool? AppendTrailersOnError;
        public bool? ForceConversion;
        /// <summary>
        /// Converted with ConvertSellenorWStringArray before it reaches JobTrailer. The same
        /// conversion serves RPostSubjectMarkers, RPostDomains, HeaderFields and HeaderPatterns.
        /// </summary>
        public List<string> InlineVariable;
        public bool? FindPlaceholder;
        public bool? FindPatterns;
        public long? PlaceholderDelimiter;
        public long? PlaceholderReplace;
        public bool? IgnoreMissingHtmlbody;
        public bool? UseAlternativeSelector;
        public List<TrailerDocument.ReferenceObject> Footers_Ref;
        public ActionBase.ReferenceObject ASTrailerSuccess_Ref;
        public List<TrailerAtta.ReferenceObject> Attachments_Ref;
        public List<RegEx.ReferenceObject> Selectors_Ref;
        public string IniString;
        public bool? CompletelyExpandDocument;
        public bool? ExpandWithPersisting;
        public bool? LogDocumentStructure;
        public ActionBase.ReferenceObject ASTest_Ref;
        /// <summary>
        /// AlternativeDns and Validation feed both JobSpfValidate and JobDkimValidate.
        /// </summary>
        public string AlternativeDns;
        public long? Validation;
        public string DebugSpfRecord;
        public long? DnsMaxRequests;
        public long? SpfRequestDepth;
        public string AdditionalReceivedHeader;
        public long? ThresholdAction1;
        public long? ThresholdAction2;
        public long? ThresholdAction3;
        public bool? WriteHeaderStars;
        public bool? WriteExchangeSCL;
        public long? SCLMapping;
        public long? SCLMediumVal;
        public long? SCLHighVal;
        public List<SpamCritBase.ReferenceObject> CombinedCriteria_Ref;
        public List<SpamCritBase.ReferenceObject> DefinitiveCriteria_Ref;
        public ActionBase.ReferenceObject ASSpamMedium_Ref;
        public ActionBase.ReferenceObject ASSpamHigh_Ref;
        public ActionBase.ReferenceObject ASSpamLow_Ref;
        public bool? AddSMTPRegExRecips;
        public bool? MatchesAsFiles;
        public bool? ExcerptBody;
        public bool? ExcerptAttachments;
        public List<RegEx.ReferenceObject> RegExSender_Ref;
        public List<RegEx.ReferenceObject> RegExRecipients_Ref;
        public List<RegEx.ReferenceObject> RegExHeaders_Ref;
        public List<RegEx.ReferenceObject> RegExBodies_Ref;
        public ActionBase.ReferenceObject ASDone_Ref;
        public ExternalProgram.ReferenceObject Callback_Ref;
        public FPSlama.ReferenceObject AttaSelector_Ref;
        public List<RegEx.ReferenceObject> RegExAttaContent_Ref;
        public List<RegEx.ReferenceObject> RegExAttaName_Ref;
        public ExternalProgram.ReferenceObject StellentExcerpter_Ref;
        public string ListNameOnServer;
        public string FolderPathOnServer;
        public bool? CreateNewFolders;
        public long? OnFileExists;
        public long? CheckinType;
        public string CheckinComment;
        /// <summary>
        /// AddUrlToBody, RemoveAttachments and JobSuccessCriterion are read by both JobSharePoint
        /// and JobConnections. RemoveAttachments is also read by JobIDGard.
        /// </summary>
        public long? AddUrlToBody;
        public bool? RemoveAttachments;
        public long? JobSuccessCriterion;
        public ExternalProgram.ReferenceObject EP_EPSharePoint_Ref;
        public ActionBase.ReferenceObject ASSPSuccess_Ref;
        public ActionBase.ReferenceObject ASSPFailure_Ref;
        public List<KeyValueMap.ReferenceObject> KeyValueMap_Ref;
        public FPSlama.ReferenceObject AttachmentFilter_FPSlamaAttaSP_Ref;
        public bool? PreventProcessNoAtta;
        public bool? UseQueueErrorThr;
        public long? QueueErrorThr;
        public bool? UseQueueWarningThr;
        public long? QueueWarningThr;
        public FPSlama.ReferenceObject AttachmentCondition_FPSlamaAttaSafe_Ref;
        public LocationBase.ReferenceObject SafeDatabase_Ref;
        public long? TargetEmailContent;
        public long? Preferences;
        public bool? BadCorrelatorIsTnef;
        public ActionBase.ReferenceObject ASRichTextToMimeSuccess_Ref;
        public ActionBase.ReferenceObject ASRichTextToMimeError_Ref;
        public List<string> RPostSubjectMarkers;
        public List<string> RPostDomains;
        public ActionBase.ReferenceObject ASRPostSuccess_Ref;
        public ExternalProgram.ReferenceObject Connection_Ref;
        public ActionBase.ReferenceObject ActionSuccess_Ref;
        public ActionBase.ReferenceObject ActionRestricted_Ref;
        public ActionBase.ReferenceObject ActionError_Ref;
        /// <summary>
        /// DetachSignature, AllowUnknownCertsForVer, AllowInvalidCertsForVer and NoImportOnVer are
        /// shared by JobPdfCryptVer and JobCryptIncoming.
        /// </summary>
        public bool? DetachSignature;
        public bool? AllowUnknownCertsForVer;
        public bool? AllowInvalidCertsForVer;
        public bool? NoImportOnVer;
        public bool? DoNotCheckCertificates;
        public ExternalProgram.ReferenceObject Engine_EPPdfCrypt2_Ref;
        /// <summary>
        /// Mode, IgnoreCertificatePurpose, AllowInvalidCertsForSig, EncryptionAlgorithm,
        /// SignatureAlgorithm and SendUserParameters go to both JobPdfCryptSigEnc and JobPdfCrypt2.
        /// ActOnEncrypted goes to JobPdfCryptSigEnc and JobCryptOutgoing. IgnoreCertificatePurpose,
        /// AllowInvalidCertsForSig and SendUserParameters also reach JobCryptOutgoing.
        /// </summary>
        public long? Mode;
        public bool? IgnoreCertificatePurpose;
        public long? ActOnEncrypted;
        public bool? AllowInvalidCertsForSig;
        public long? EncryptionAlgorithm;
        public long? SignatureAlgorithm;
        public bool? SendUserParameters;
        public PdfRestrictions.ReferenceObject Restrictions_Ref;
        public string HeaderIconPath;
        public string HeaderPageIconPath;
        public long? ResultMailBodyType;
        public string OutputAttachmentName;
        public bool? PreventEncryptNoAtta;
        public bool? AddCompleteEMail;
        public string AttachedEMailName;
        public bool? ExcludeAttas;
        public bool? AppendFiles;
        public bool? AppendOnly;
        public PdfCrypt2Tpl.ReferenceObject ResultMailBody_Ref;
        public PdfCrypt2Tpl.ReferenceObject Header_Ref;
        public FPSlama.ReferenceObject AttachmentCondition_FPSlamaAttaPdfC2_Ref;
        public bool? SignedMailIsError;
        public bool? Encrypt;
        public bool? DenySaving;
        public bool? DenyPrinting;
        public bool? UseEncryptionId;
        public string EncryptionId;
        public bool? DenyCopy;
        public bool? DenyAnnotation;
        public ExternalProgram.ReferenceObject MyEPPDFCrypt_Ref;
        public ActionBase.ReferenceObject ASError_Ref;
        public long? JournalingType;
        public string EnvelopeRecXHeaderName;
        public bool? UseXHeaderRec;
        public AddressListBase.ReferenceObject RecipientList_Ref;
        public string SubjectID;
        public bool? SetSenderAsBoxOwner;
        public long? AddContentToBody;
        public ExternalProgram.ReferenceObject EP_EPIDGard_Ref;
        public ActionBase.ReferenceObject ASIDGSuccess_Ref;
        public ActionBase.ReferenceObject ASIDGFailure_Ref;
        public FPSlama.ReferenceObject AttachmentFilter_FPSlamaAttaIDG_Ref;
        public List<RegEx.ReferenceObject> Variables_Ref;
        public bool? PreventReviewNoAtta;
        public FPSlama.ReferenceObject AttachmentCondition_FPSlamaAttaDLPRev_Ref;
        public bool? PreventCollectNoAtta;
        public FPSlama.ReferenceObject AttachmentCondition_FPSlamaAttaDLPCol_Ref;
        public DLPCollectConfig.ReferenceObject CollectConfig_Ref;
        public bool? PreventAnalyseNoAtta;
        public long? ActionOnMissingData;
        public bool? EnableLiveDataCollect;
        public FPSlama.ReferenceObject AttachmentCondition_FPSlamaAttaDLPAna_Ref;
        public List<DLPCritBase.ReferenceObject> AnalyseCriteria_Ref;
        public ActionBase.ReferenceObject ASDLPAUnrestricted_Ref;
        public ActionBase.ReferenceObject ASDLPAWarning_Ref;
        public long? Confidence;
        public long? Probable;
        /// <summary>
        /// Method is written to JobDlpAi and, inside the JobCrypt block, to every JobCrypt entity.
        /// </summary>
        public long? Method;
        public ActionBase.ReferenceObject ASProbable_Ref;
        public ExternalProgram.ReferenceObject Classifier_Ref;
        public ExternalProgram.ReferenceObject Guardrail_Ref;
        public KeyValueMap.ReferenceObject UsedPrompt_Ref;
        public bool? MustContainDkimHeader;
        public bool? MustHaveSingleDkimHeader;
        public string DebugPublicKey;
        public bool? RemoveHeadersOnSuccess;
        /// <summary>
        /// This is the plain form for JobDkimCreate. ProtectPrivateKey moves it into
        /// PrivateKeyEncrypted and sets this field to null, so while the key is protected,
        /// ExportToGeminiObject leaves the stored key unchanged.
        /// </summary>
        public string PrivateKey;
        public string Domain;
        public string Selector;
        public List<string> HeaderFields;
        public long? HashAlgorithm;
        public long? CanonTypeHeader;
        public long? CanonTypeBody;
        public long? BodyMaxLength;
        public bool? RemoveOtherDkimHeaders;
        /// <summary>
        /// CallTimeout and UseCallTimeout go to both JobDecompression and JobConvertBase.
        /// </summary>
        public long? CallTimeout;
        public bool? UseCallTimeout;
        public FPSlama.ReferenceObject FileSelector_Ref;
        public DecompressionOptions.ReferenceObject Options_DecompressionOptions_Ref;
        public long? ResultThreshold;
        public ActionBase.ReferenceObject ASDCCRestriction_Ref;
        public ExternalProgram.ReferenceObject DCCProg_Ref;
        /// <summary>
        /// Threshold feeds JobCWXBlock and JobCWContent. It is a separate field from
        /// ResultThreshold, which is used by JobDCC, and from the string Thresholds, which is used
        /// by JobCoRE.
        /// </summary>
        public long? Threshold;
        public bool? CheckInArchives;
        public ActionBase.ReferenceObject ASImageRestriction_Ref;
        public ExternalProgram.ReferenceObject ProgramXBlock_Ref;
        public long? RecipientsLimit;
        public ActionBase.ReferenceObject ASRecipientRestriction_Ref;
        /// <summary>
        /// SearchInAttachments, SearchInBody, SearchInSubject and ExcerptText are shared by
        /// JobCWCreditCard and JobCWContent. SearchInBody is also read by JobWDVirus.
        /// </summary>
        public bool? SearchInAttachments;
        public bool? SearchInBody;
        public bool? SearchInSubject;
        public bool? ExcerptText;
        public ExternalProgram.ReferenceObject EP_EPCreditCard_Ref;
        public FPSlama.ReferenceObject AttachmentSelection_Ref;
        public FPSlama.ReferenceObject ArchiveExclusion_Ref;
        public CreditCardOptions.ReferenceObject Options_CreditCardOptions_Ref;
        public ActionBase.ReferenceObject ASFound_Ref;
        public bool? SearchInHeader;
        public long? Extraction;
        public long? Filter;
        public string FilterCharacters;
        public ActionBase.ReferenceObject ASContentRestriction_Ref;
        public List<WordList.ReferenceObject> ForbiddenWordLists_Ref;
        public List<WordList.ReferenceObject> AllowedWordLists_Ref;
        /// <summary>
        /// BodyHandling goes to both JobCWClean and JobCryptIncoming.
        /// </summary>
        public long? BodyHandling;
        public List<string> HeaderPatterns;
        public bool? VrfyRecipientsDir;
        public bool? VrfyRecipientsADAM;
        public ActionBase.ReferenceObject ASAddressRestriction_Ref;
        public SMTPConnection.ReferenceObject SMTPProbe_Ref;
        public bool? UseKeyManager;
        public bool? UseWinCert;
        public bool? ImportSMIME;
        public bool? ImportPGP;
        public bool? ConvertMailToMIME;
        public bool? IgnoreFormatErrors;
        public ActionBase.ReferenceObject ASCryptProImportFailed_Ref;
        public ExternalProgram.ReferenceObject WinCertEngine_Ref;
        public ExternalProgram.ReferenceObject KMSEngine_Ref;
        public CryptProImportConf.ReferenceObject Config_Ref;
        public bool? KeepTextbodyOnly;
        public bool? SplitByEncryptors;
        /// <summary>
        /// MailHandling, ActOnTnef and ClientHandling go to both JobCryptOutgoing and
        /// JobCryptIncoming.
        /// </summary>
        public long? MailHandling;
        public bool? RequireKey;
        public bool? UseMap;
        public bool? UseGlobalMap;
        public bool? MapBeforeSelf;
        public long? ActOnSLAMA;
        public long? ActOnSigned;
        public long? ActOnTnef;
        public long? HeaderHandling;
        public long? ClientHandling;
        public bool? RemoveHtmlBodies;
        public bool? AllowInvalidCertsForEnc;
        public bool? PreferUtf8Bodies;
        public bool? AllowUnknownCertsForEnc;
        public bool? SignEvenIfNotEnc;
        public List<CryptChannelMap.ReferenceObject> ChannelMap_Ref;
        public bool? EnforceSecurity;
        public bool? DenyInvalidCertsForDec;
        public bool? SenderMustMatchSigner;
        public ActionBase.ReferenceObject ASSuccess_Ref;
        public string Tenant;
        public ActionBase.ReferenceObject ASCryptSuccess_Ref;
        public ExternalProgram.ReferenceObject Program_Ref;
        public string Thresholds;
        public bool? RunActionAlways;
        public ActionBase.ReferenceObject ASCoReRestriction_Ref;
        public ClassificatorBase.ReferenceObject Classificator_Ref;
        public bool? UpdateUnchanged;
        public bool? UseCustomFolder;
        public string CustomFolderName;
        public long? SubjectExtensionType;
        public string SubjectExtension;
        public bool? CreateOneCopyOnly;
        public long? CustomFolderType;
        public long? ReplaceMethod;
        public long? TargetMailbox;
        public long? ActionType;
        public string WorkflowName;
        public string TaskName;
        public string FormName;
        public bool? UploadBody;
        public bool? UploadAttachments;
        public string BodyWorkflowField;
        public string AttachmentsWorkflowField;
        public ExternalProgram.ReferenceObject EP_EPWorkflow_Ref;
        public ActionBase.ReferenceObject ASConWFSuccess_Ref;
        public ActionBase.ReferenceObject ASConWFFailure_Ref;
        public FPSlama.ReferenceObject AttachmentFilter_FPSlamaAttaWF_Ref;
        public List<KeyValueMap.ReferenceObject> CustomFieldMappings_Ref;
        public bool? CancelUploadOnError;
        public bool? PublishFiles;
        public bool? RetrieveDDL;
        public ExternalProgram.ReferenceObject EP_EPConnections_Ref;
        public ActionBase.ReferenceObject ASCONSuccess_Ref;
        public ActionBase.ReferenceObject ASCONFailure_Ref;
        public FPSlama.ReferenceObject AttachmentFilter_FPSlamaAttaCon_Ref;
        public string FileExtension;
        public ExternalProgram.ReferenceObject RunApplication_Ref;
        public ConvPDFOptions.ReferenceObject Options_ConvPDFOptions_Ref;
        public CompressionOptions.ReferenceObject Options_CompressionOptions_Ref;
        public long? AttachmentSizeMax;
        public long? AttachmentSizeMin;
        public bool? UseAttachmentMaxSize;
        public bool? UseAttachmentMinSize;
        public bool? UseFileType;
        public bool? KeepOriginal;
        public bool? IncludeLinkedAttas;
        public long? MaxSizeRatio;
        public bool? UseMaxSizeRatio;
        public bool? RemoveOriginalExt;
        public bool? SingleOutputFile;
        public string SingleOutputFileName;
        public bool? SingleConversionFailProducesError;
        public ActionBase.ReferenceObject ASConvertSuccess_Ref;
        public ActionBase.ReferenceObject ASConvertError_Ref;
        public FPSlama.ReferenceObject FileType_Ref;
        public LocationBase.ReferenceObject RetainDatabase_Ref;
        public long? MaxDeputyCascading;
        public bool? AlwaysProcessOnResend;
        public bool? InvalidNotifyAdmin;
        public bool? SelfNotifyAdmin;
        public bool? ModifyMail;
        public long? ReplaceAttachment;
        public string AttachmentSuffix;
        public bool? PrependUrl;
        public ActionBase.ReferenceObject ASBridgeSuccess_Ref;
        public ActionBase.ReferenceObject ASBridgeRestriction_Ref;
        public InformationBase.ReferenceObject ReplaceURLText_Ref;
        public InformationBase.ReferenceObject ReplaceAttachmentText_Ref;
        public CustomProperty.ReferenceObject CustomPropertyData_Ref;
        public ExternalProgram.ReferenceObject BridgeEngine_Ref;
        public MailExport.ReferenceObject MailExportData_Ref;
        /// <summary>
        /// This is the plain form for JobBridgeAzureBlob. ProtectConnectionString moves it into
        /// ConnectionStringEncrypted and sets this field to null, so an export while the value is
        /// protected keeps the stored connection string.
        /// </summary>
        public string ConnectionString;
        public string BlobContainerName;
        public string BlobRelativePath;
        public string BlobNameTemplate;
        public bool? OverwriteExisting;
        public bool? ExportAttachments;
        public ExternalProgram.ReferenceObject Engine_EPBridgeAzureBlob_Ref;
        public FPSlama.ReferenceObject SandboxAttachmentFilter_Ref;
        public FPSlama.ReferenceObject AttachmentFilter_FPSlamaAttaWDVirus_Ref;
        /// <summary>
        /// Held as a string and converted with ConvertSellenorTimer when it is written to a
        /// JobAVAPI entity.
        /// </summary>
        public string RescanStartTimes;
        public bool? SMTPInjectEnabled;
        /// <summary>
        /// JobAVAPI's SMTPServer as a plain string. The suffix separates it from
        /// SMTPServer_SMTPConnection, the object-typed SMTPServer of JobWebCryptSMTP.
        /// </summary>
        public string SMTPServer_wstr;
        public long? SMTPPort;
        public bool? UseScheduledMode;
        public ActionBase.ReferenceObject ASAvapiError_Ref;
        public ToolServer.ReferenceObject Server_Ref;
        public List<AVAPIConfiguration.ReferenceObject> StoreConfigurations_Ref;
        public EWSScanConfiguration.ReferenceObject EWSScanConfiguration_Ref;
        public bool? CleanVirus;
        public bool? UseMD5Hash;
        public bool? UseSHA256;
        public bool? UseSHA512;
        public long? ScanMode;
        public List<ExternalProgram.ReferenceObject> UsedScanners_EPAntivirus_Ref;
        public ActionBase.ReferenceObject ASClean_Ref;
        public ActionBase.ReferenceObject ASVirus_Ref;
        public ActionBase.ReferenceObject ASDenied_Ref;
        public ActionBase.ReferenceObject ASCustom_Ref;
        public IndexTable.ReferenceObject ArchiveIndexTable_Ref;
        public ExternalProgram.ReferenceObject ArchiveEngine_Ref;
        /// <summary>
        /// The members every job has start here. ExportToGeminiObject writes them before any type
        /// test, apart from Active and Priority, which have their own export switches.
        /// </summary>
        public string DisplayName;
        /// <summary>
        /// Active is still written when Members_Poco2Gemini_Ignore is set, unless
        /// Active_Poco2Gemini_Ignore is set too. The nested ReferenceObject also carries this
        /// value.
        /// </summary>
        public bool? Active;
        public string Comment;
        public bool? IsTemplate;
        public string SubjExtChecked;
        public long? SubjExtCheckedType;
        public bool? ECSplit;
        public bool? IgnoreQuarantineDocs;
        /// <summary>
        /// Priority is gated like Active, by Priority_Poco2Gemini_Ignore, and is written ahead of
        /// the other members.
        /// </summary>
        public long? Priority;
        public string EntryCondition;
        public bool? MissionCriticalEx;
        public long? JobType;
        /// <summary>
        /// The only date-typed member of the class.
        /// </summary>
        public System.DateTime? DeactivationTime;
        public long? ErrorCount;
        public bool? Audit;
        public bool? DontAuditUnprocessed;
        public bool? Verbose;
        public bool? IgnoreDomServerProc;
        public bool? ProcessNotifications;
        public bool? RunsLongterm;
        public bool? IgnoreInStatistics;
        public bool? IgnoreSignedEncryptedMails;
        public ConditionBase.ReferenceObject Condition_Ref;
        public SLAMA.ReferenceObject ECSLAMASen_Ref;
        public SLAMA.ReferenceObject ECSLAMARec_Ref;
        public ChainBase.ReferenceObject Chain_Ref;
        public List<ToolServer.ReferenceObject> ExcludedServers_Ref;
        public ActionBase.ReferenceObject ASJobSuccessful_Ref;
        public ActionBase.ReferenceObject ASJobError_Ref;
        public ActionBase.ReferenceObject ASJobRestricted_Ref;
        public PwdMgmtJob.ReferenceObject PasswordManagement_Ref;
        public ConditionBase.ReferenceObject CndJobExecuted_Ref;

        /// <summary>
        /// These are import switches, one per scalar field and named after it. Object fields and
        /// _Ref fields have no switch; ImportReferenceHandling entries steer how they are read
        /// instead. The switches are protected, so Json.NET's default opt-out member selection
        /// leaves them out of the JSON, and they start as false.
        /// </summary>
        protected bool Marker_Gemini2Poco_Ignore;
        protected bool UseSMTP_Gemini2Poco_Ignore;
        protected bool ProtectAllForSuccess_Gemini2Poco_Ignore;
        protected bool IgnoreEncryptedPdf_Gemini2Poco_Ignore;
        protected bool IgnoreSignedPdf_Gemini2Poco_Ignore;
        protected bool RemoveAllAnnotations_Gemini2Poco_Ignore;
        protected bool AnnotationFilter_Gemini2Poco_Ignore;
        protected bool URIWhiteList_Gemini2Poco_Ignore;
        /// <summary>
        /// A single switch covers SearchInArchives, although seven job schemas read that field.
        /// </summary>
        protected bool SearchInArchives_Gemini2Poco_Ignore;
        protected bool MaxSize_Gemini2Poco_Ignore;
        protected bool ConsiderRecipients_Gemini2Poco_Ignore;
        protected bool IgnoreLinkedAttachments_Gemini2Poco_Ignore;
        protected bool DetectOnly_Gemini2Poco_Ignore;
        protected bool IgnoreSignedMails_Gemini2Poco_Ignore;
        protected bool TextPosition_Gemini2Poco_Ignore;
        protected bool AppendTrailersOnError_Gemini2Poco_Ignore;
        protected bool ForceConversion_Gemini2Poco_Ignore;
        protected bool InlineVariable_Gemini2Poco_Ignore;
        protected bool FindPlaceholder_Gemini2Poco_Ignore;
        protected bool FindPatterns_Gemini2Poco_Ignore;
        protected bool PlaceholderDelimiter_Gemini2Poco_Ignore;
        protected bool PlaceholderReplace_Gemini2Poco_Ignore;
        protected bool IgnoreMissingHtmlbody_Gemini2Poco_Ignore;
        protected bool UseAlternativeSelector_Gemini2Poco_Ignore;
        protected bool IniString_Gemini2Poco_Ignore;
        protected bool CompletelyExpandDocument_Gemini2Poco_Ignore;
        protected bool ExpandWithPersisting_Gemini2Poco_Ignore;
        protected bool LogDocumentStructure_Gemini2Poco_Ignore;
        protected bool AlternativeDns_Gemini2Poco_Ignore;
        protected bool Validation_Gemini2Poco_Ignore;
        protected bool DebugSpfRecord_Gemini2Poco_Ignore;
        protected bool DnsMaxRequests_Gemini2Poco_Ignore;
        protected bool SpfRequestDepth_Gemini2Poco_Ignore;
        protected bool AdditionalReceivedHeader_Gemini2Poco_Ignore;
        protected bool ThresholdAction1_Gemini2Poco_Ignore;
        protected bool ThresholdAction2_Gemini2Poco_Ignore;
        protected bool ThresholdAction3_Gemini2Poco_Ignore;
        protected bool WriteHeaderStars_Gemini2Poco_Ignore;
        protected bool WriteExchangeSCL_Gemini2Poco_Ignore;
        protected bool SCLMapping_Gemini2Poco_Ignore;
        protected bool SCLMediumVal_Gemini2Poco_Ignore;
        protected bool SCLHighVal_Gemini2Poco_Ignore;
        protected bool AddSMTPRegExRecips_Gemini2Poco_Ignore;
        protected bool MatchesAsFiles_Gemini2Poco_Ignore;
        protected bool ExcerptBody_Gemini2Poco_Ignore;
        protected bool ExcerptAttachments_Gemini2Poco_Ignore;
        protected bool ListNameOnServer_Gemini2Poco_Ignore;
        protected bool FolderPathOnServer_Gemini2Poco_Ignore;
        protected bool CreateNewFolders_Gemini2Poco_Ignore;
        protected bool OnFileExists_Gemini2Poco_Ignore;
        protected bool CheckinType_Gemini2Poco_Ignore;
        protected bool CheckinComment_Gemini2Poco_Ignore;
        protected bool AddUrlToBody_Gemini2Poco_Ignore;
        protected bool RemoveAttachments_Gemini2Poco_Ignore;
        protected bool JobSuccessCriterion_Gemini2Poco_Ignore;
        protected bool PreventProcessNoAtta_Gemini2Poco_Ignore;
        protected bool UseQueueErrorThr_Gemini2Poco_Ignore;
        protected bool QueueErrorThr_Gemini2Poco_Ignore;
        protected bool UseQueueWarningThr_Gemini2Poco_Ignore;
        protected bool QueueWarningThr_Gemini2Poco_Ignore;
        protected bool TargetEmailContent_Gemini2Poco_Ignore;
        protected bool Preferences_Gemini2Poco_Ignore;
        protected bool BadCorrelatorIsTnef_Gemini2Poco_Ignore;
        protected bool RPostSubjectMarkers_Gemini2Poco_Ignore;
        protected bool RPostDomains_Gemini2Poco_Ignore;
        protected bool DetachSignature_Gemini2Poco_Ignore;
        protected bool AllowUnknownCertsForVer_Gemini2Poco_Ignore;
        protected bool AllowInvalidCertsForVer_Gemini2Poco_Ignore;
        protected bool NoImportOnVer_Gemini2Poco_Ignore;
        protected bool DoNotCheckCertificates_Gemini2Poco_Ignore;
        protected bool Mode_Gemini2Poco_Ignore;
        protected bool IgnoreCertificatePurpose_Gemini2Poco_Ignore;
        protected bool ActOnEncrypted_Gemini2Poco_Ignore;
        protected bool AllowInvalidCertsForSig_Gemini2Poco_Ignore;
        protected bool EncryptionAlgorithm_Gemini2Poco_Ignore;
        protected bool SignatureAlgorithm_Gemini2Poco_Ignore;
        protected bool SendUserParameters_Gemini2Poco_Ignore;
        protected bool HeaderIconPath_Gemini2Poco_Ignore;
        protected bool HeaderPageIconPath_Gemini2Poco_Ignore;
        protected bool ResultMailBodyType_Gemini2Poco_Ignore;
        protected bool OutputAttachmentName_Gemini2Poco_Ignore;
        protected bool PreventEncryptNoAtta_Gemini2Poco_Ignore;
        protected bool AddCompleteEMail_Gemini2Poco_Ignore;
        protected bool AttachedEMailName_Gemini2Poco_Ignore;
        protected bool ExcludeAttas_Gemini2Poco_Ignore;
        protected bool AppendFiles_Gemini2Poco_Ignore;
        protected bool AppendOnly_Gemini2Poco_Ignore;
        protected bool SignedMailIsError_Gemini2Poco_Ignore;
        protected bool Encrypt_Gemini2Poco_Ignore;
        protected bool DenySaving_Gemini2Poco_Ignore;
        protected bool DenyPrinting_Gemini2Poco_Ignore;
        protected bool UseEncryptionId_Gemini2Poco_Ignore;
        protected bool EncryptionId_Gemini2Poco_Ignore;
        protected bool DenyCopy_Gemini2Poco_Ignore;
        protected bool DenyAnnotation_Gemini2Poco_Ignore;
        protected bool JournalingType_Gemini2Poco_Ignore;
        protected bool EnvelopeRecXHeaderName_Gemini2Poco_Ignore;
        protected bool UseXHeaderRec_Gemini2Poco_Ignore;
        protected bool SubjectID_Gemini2Poco_Ignore;
        protected bool SetSenderAsBoxOwner_Gemini2Poco_Ignore;
        protected bool AddContentToBody_Gemini2Poco_Ignore;
        protected bool PreventReviewNoAtta_Gemini2Poco_Ignore;
        protected bool PreventCollectNoAtta_Gemini2Poco_Ignore;
        protected bool PreventAnalyseNoAtta_Gemini2Poco_Ignore;
        protected bool ActionOnMissingData_Gemini2Poco_Ignore;
        protected bool EnableLiveDataCollect_Gemini2Poco_Ignore;
        protected bool Confidence_Gemini2Poco_Ignore;
        protected bool Probable_Gemini2Poco_Ignore;
        protected bool Method_Gemini2Poco_Ignore;
        protected bool MustContainDkimHeader_Gemini2Poco_Ignore;
        protected bool MustHaveSingleDkimHeader_Gemini2Poco_Ignore;
        protected bool DebugPublicKey_Gemini2Poco_Ignore;
        protected bool RemoveHeadersOnSuccess_Gemini2Poco_Ignore;
        /// <summary>
        /// PrivateKey_Gemini2Poco_Ignore is separate from IgnoreProtectionForPrivateKey, which only
        /// stops the key from being protected and unprotected.
        /// </summary>
        protected bool PrivateKey_Gemini2Poco_Ignore;
        protected bool Domain_Gemini2Poco_Ignore;
        protected bool Selector_Gemini2Poco_Ignore;
        protected bool HeaderFields_Gemini2Poco_Ignore;
        protected bool HashAlgorithm_Gemini2Poco_Ignore;
        protected bool CanonTypeHeader_Gemini2Poco_Ignore;
        protected bool CanonTypeBody_Gemini2Poco_Ignore;
        protected bool BodyMaxLength_Gemini2Poco_Ignore;
        protected bool RemoveOtherDkimHeaders_Gemini2Poco_Ignore;
        protected bool CallTimeout_Gemini2Poco_Ignore;
        protected bool UseCallTimeout_Gemini2Poco_Ignore;
        protected bool ResultThreshold_Gemini2Poco_Ignore;
        protected bool Threshold_Gemini2Poco_Ignore;
        protected bool CheckInArchives_Gemini2Poco_Ignore;
        protected bool RecipientsLimit_Gemini2Poco_Ignore;
        protected bool SearchInAttachments_Gemini2Poco_Ignore;
        protected bool SearchInBody_Gemini2Poco_Ignore;
        protected bool SearchInSubject_Gemini2Poco_Ignore;
        protected bool ExcerptText_Gemini2Poco_Ignore;
        protected bool SearchInHeader_Gemini2Poco_Ignore;
        protected bool Extraction_Gemini2Poco_Ignore;
        protected bool Filter_Gemini2Poco_Ignore;
        protected bool FilterCharacters_Gemini2Poco_Ignore;
        protected bool BodyHandling_Gemini2Poco_Ignore;
        protected bool HeaderPatterns_Gemini2Poco_Ignore;
        protected bool VrfyRecipientsDir_Gemini2Poco_Ignore;
        protected bool VrfyRecipientsADAM_Gemini2Poco_Ignore;
        protected bool UseKeyManager_Gemini2Poco_Ignore;
        protected bool UseWinCert_Gemini2Poco_Ignore;
        protected bool ImportSMIME_Gemini2Poco_Ignore;
        protected bool ImportPGP_Gemini2Poco_Ignore;
        protected bool ConvertMailToMIME_Gemini2Poco_Ignore;
        protected bool IgnoreFormatErrors_Gemini2Poco_Ignore;
        protected bool KeepTextbodyOnly_Gemini2Poco_Ignore;
        protected bool SplitByEncryptors_Gemini2Poco_Ignore;
        protected bool MailHandling_Gemini2Poco_Ignore;
        protected bool RequireKey_Gemini2Poco_Ignore;
        protected bool UseMap_Gemini2Poco_Ignore;
        protected bool UseGlobalMap_Gemini2Poco_Ignore;
        protected bool MapBeforeSelf_Gemini2Poco_Ignore;
        protected bool ActOnSLAMA_Gemini2Poco_Ignore;
        protected bool ActOnSigned_Gemini2Poco_Ignore;
        protected bool ActOnTnef_Gemini2Poco_Ignore;
        protected bool HeaderHandling_Gemini2Poco_Ignore;
        protected bool ClientHandling_Gemini2Poco_Ignore;
        protected bool RemoveHtmlBodies_Gemini2Poco_Ignore;
        protected bool AllowInvalidCertsForEnc_Gemini2Poco_Ignore;
        protected bool PreferUtf8Bodies_Gemini2Poco_Ignore;
        protected bool AllowUnknownCertsForEnc_Gemini2Poco_Ignore;
        protected bool SignEvenIfNotEnc_Gemini2Poco_Ignore;
        protected bool EnforceSecurity_Gemini2Poco_Ignore;
        protected bool DenyInvalidCertsForDec_Gemini2Poco_Ignore;
        protected bool SenderMustMatchSigner_Gemini2Poco_Ignore;
        protected bool Tenant_Gemini2Poco_Ignore;
        protected bool Thresholds_Gemini2Poco_Ignore;
        protected bool RunActionAlways_Gemini2Poco_Ignore;
        protected bool UpdateUnchanged_Gemini2Poco_Ignore;
        protected bool UseCustomFolder_Gemini2Poco_Ignore;
        protected bool CustomFolderName_Gemini2Poco_Ignore;
        protected bool SubjectExtensionType_Gemini2Poco_Ignore;
        protected bool SubjectExtension_Gemini2Poco_Ignore;
        protected bool CreateOneCopyOnly_Gemini2Poco_Ignore;
        protected bool CustomFolderType_Gemini2Poco_Ignore;
        protected bool ReplaceMethod_Gemini2Poco_Ignore;
        protected bool TargetMailbox_Gemini2Poco_Ignore;
        protected bool ActionType_Gemini2Poco_Ignore;
        protected bool WorkflowName_Gemini2Poco_Ignore;
        protected bool TaskName_Gemini2Poco_Ignore;
        protected bool FormName_Gemini2Poco_Ignore;
        protected bool UploadBody_Gemini2Poco_Ignore;
        protected bool UploadAttachments_Gemini2Poco_Ignore;
        protected bool BodyWorkflowField_Gemini2Poco_Ignore;
        protected bool AttachmentsWorkflowField_Gemini2Poco_Ignore;
        protected bool CancelUploadOnError_Gemini2Poco_Ignore;
        protected bool PublishFiles_Gemini2Poco_Ignore;
        protected bool RetrieveDDL_Gemini2Poco_Ignore;
        protected bool FileExtension_Gemini2Poco_Ignore;
        protected bool AttachmentSizeMax_Gemini2Poco_Ignore;
        protected bool AttachmentSizeMin_Gemini2Poco_Ignore;
        protected bool UseAttachmentMaxSize_Gemini2Poco_Ignore;
        protected bool UseAttachmentMinSize_Gemini2Poco_Ignore;
        protected bool UseFileType_Gemini2Poco_Ignore;
        protected bool KeepOriginal_Gemini2Poco_Ignore;
        protected bool IncludeLinkedAttas_Gemini2Poco_Ignore;
        protected bool MaxSizeRatio_Gemini2Poco_Ignore;
        protected bool UseMaxSizeRatio_Gemini2Poco_Ignore;
        protected bool RemoveOriginalExt_Gemini2Poco_Ignore;
        protected bool SingleOutputFile_Gemini2Poco_Ignore;
        protected bool SingleOutputFileName_Gemini2Poco_Ignore;
        protected bool SingleConversionFailProducesError_Gemini2Poco_Ignore;
        protected bool MaxDeputyCascading_Gemini2Poco_Ignore;
        protected bool AlwaysProcessOnResend_Gemini2Poco_Ignore;
        protected bool InvalidNotifyAdmin_Gemini2Poco_Ignore;
        protected bool SelfNotifyAdmin_Gemini2Poco_Ignore;
        protected bool ModifyMail_Gemini2Poco_Ignore;
        protected bool ReplaceAttachment_Gemini2Poco_Ignore;
        protected bool AttachmentSuffix_Gemini2Poco_Ignore;
        protected bool PrependUrl_Gemini2Poco_Ignore;
        /// <summary>
        /// ConnectionString_Gemini2Poco_Ignore is separate from
        /// IgnoreProtectionForConnectionString, which only stops the value from being protected and
        /// unprotected.
        /// </summary>
        protected bool ConnectionString_Gemini2Poco_Ignore;
        protected bool BlobContainerName_Gemini2Poco_Ignore;
        protected bool BlobRelativePath_Gemini2Poco_Ignore;
        protected bool BlobNameTemplate_Gemini2Poco_Ignore;
        protected bool OverwriteExisting_Gemini2Poco_Ignore;
        protected bool ExportAttachments_Gemini2Poco_Ignore;
        protected bool RescanStartTimes_Gemini2Poco_Ignore;
        protected bool SMTPInjectEnabled_Gemini2Poco_Ignore;
        /// <summary>
        /// Named after the suffixed field. SMTPServer_SMTPConnection, being an object field, has no
        /// switch.
        /// </summary>
        protected bool SMTPServer_wstr_Gemini2Poco_Ignore;
        protected bool SMTPPort_Gemini2Poco_Ignore;
        protected bool UseScheduledMode_Gemini2Poco_Ignore;
        protected bool CleanVirus_Gemini2Poco_Ignore;
        protected bool UseMD5Hash_Gemini2Poco_Ignore;
        protected bool UseSHA256_Gemini2Poco_Ignore;
        protected bool UseSHA512_Gemini2Poco_Ignore;
        protected bool ScanMode_Gemini2Poco_Ignore;
        protected bool DisplayName_Gemini2Poco_Ignore;
        protected bool Active_Gemini2Poco_Ignore;
        protected bool Comment_Gemini2Poco_Ignore;
        protected bool IsTemplate_Gemini2Poco_Ignore;
        protected bool SubjExtChecked_Gemini2Poco_Ignore;
        protected bool SubjExtCheckedType_Gemini2Poco_Ignore;
        protected bool ECSplit_Gemini2Poco_Ignore;
        protected bool IgnoreQuarantineDocs_Gemini2Poco_Ignore;
        protected bool Priority_Gemini2Poco_Ignore;
        protected bool EntryCondition_Gemini2Poco_Ignore;
        protected bool MissionCriticalEx_Gemini2Poco_Ignore;
        protected bool JobType_Gemini2Poco_Ignore;
        /// <summary>
        /// DeactivationTime has an import switch even though ExportToGeminiObject has no line that
        /// writes it.
        /// </summary>
        protected bool DeactivationTime_Gemini2Poco_Ignore;
        protected bool ErrorCount_Gemini2Poco_Ignore;
        protected bool Audit_Gemini2Poco_Ignore;
        protected bool DontAuditUnprocessed_Gemini2Poco_Ignore;
        protected bool Verbose_Gemini2Poco_Ignore;
        protected bool IgnoreDomServerProc_Gemini2Poco_Ignore;
        protected bool ProcessNotifications_Gemini2Poco_Ignore;
        protected bool RunsLongterm_Gemini2Poco_Ignore;
        protected bool IgnoreInStatistics_Gemini2Poco_Ignore;
        protected bool IgnoreSignedEncryptedMails_Gemini2Poco_Ignore;
        /// <summary>
        /// These are the export switches. Only Active, Priority, and all the remaining scalar
        /// members as one block can be turned off; the individual scalar members have no export
        /// switch of their own.
        /// </summary>
        protected bool Active_Poco2Gemini_Ignore;
        protected bool Priority_Poco2Gemini_Ignore;
        /// <summary>
        /// When this is set, ExportToGeminiObject returns right after the Active and Priority
        /// lines, so none of the job-wide or class-specific scalars is written.
        /// </summary>
        protected bool Members_Poco2Gemini_Ignore;

        /// <summary>
        /// Turns off import of every scalar field and drops every import entry for linked members.
        /// The method leaves nothing enabled, so a caller that wants some members imported must
        /// switch them back on after calling it.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Clearing removes every import entry the constructor set up, the empty ImportInfo
            // ones and the null ones alike. Entries added after this call are the only ones left.
            ImportReferenceHandling.Clear();
            // There is one line per switch, in declaration order. A new scalar field needs its
            // switch declared above and set here as well; otherwise this method leaves it
            // importable.
            Marker_Gemini2Poco_Ignore = true;
            UseSMTP_Gemini2Poco_Ignore = true;
            ProtectAllForSuccess_Gemini2Poco_Ignore = true;
            IgnoreEncryptedPdf_Gemini2Poco_Ignore = true;
            IgnoreSignedPdf_Gemini2Poco_Ignore = true;
            RemoveAllAnnotations_Gemini2Poco_Ignore = true;
            AnnotationFilter_Gemini2Poco_Ignore = true;
            URIWhiteList_Gemini2Poco_Ignore = true;
            SearchInArchives_Gemini2Poco_Ignore = true;
            MaxSize_Gemini2Poco_Ignore = true;
            ConsiderRecipients_Gemini2Poco_Ignore = true;
            IgnoreLinkedAttachments_Gemini2Poco_Ignore = true;
            DetectOnly_Gemini2Poco_Ignore = true;
            IgnoreSignedMails_Gemini2Poco_Ignore = true;
            TextPosition_Gemini2Poco_Ignore = true;
            AppendTrailersOnError_Gemini2Poco_Ignore = true;
            ForceConversion_Gemini2Poco_Ignore = true;
            InlineVariable_Gemini2Poco_Ignore = true;
            FindPlaceholder_Gemini2Poco_Ignore = true;
            FindPatterns_Gemini2Poco_Ignore = true;
            PlaceholderDelimiter_Gemini2Poco_Ignore = true;
            PlaceholderReplace_Gemini2Poco_Ignore = true;
            IgnoreMissingHtmlbody_Gemini2Poco_Ignore = true;
            UseAlternativeSelector_Gemini2Poco_Ignore = true;
            IniString_Gemini2Poco_Ignore = true;
            CompletelyExpandDocument_Gemini2Poco_Ignore = true;
            ExpandWithPersisting_Gemini2Poco_Ignore = true;
            LogDocumentStructure_Gemini2Poco_Ignore = true;
            AlternativeDns_Gemini2Poco_Ignore = true;
            Validation_Gemini2Poco_Ignore = true;
            DebugSpfRecord_Gemini2Poco_Ignore = true;
            DnsMaxRequests_Gemini2Poco_Ignore = true;
            SpfRequestDepth_Gemini2Poco_Ignore = true;
            AdditionalReceivedHeader_Gemini2Poco_Ignore = true;
            ThresholdAction1_Gemini2Poco_Ignore = true;
            ThresholdAction2_Gemini2Poco_Ignore = true;
            ThresholdAction3_Gemini2Poco_Ignore = true;
            WriteHeaderStars_Gemini2Poco_Ignore = true;
            WriteExchangeSCL_Gemini2Poco_Ignore = true;
            SCLMapping_Gemini2Poco_Ignore = true;
            SCLMediumVal_Gemini2Poco_Ignore = true;
            SCLHighVal_Gemini2Poco_Ignore = true;
            AddSMTPRegExRecips_Gemini2Poco_Ignore = true;
            MatchesAsFiles_Gemini2Poco_Ignore = true;
            ExcerptBody_Gemini2Poco_Ignore = true;
            ExcerptAttachments_Gemini2Poco_Ignore = true;
            ListNameOnServer_Gemini2Poco_Ignore = true;
            FolderPathOnServer_Gemini2Poco_Ignore = true;
            CreateNewFolders_Gemini2Poco_Ignore = true;
            OnFileExists_Gemini2Poco_Ignore = true;
            CheckinType_Gemini2Poco_Ignore = true;
            CheckinComment_Gemini2Poco_Ignore = true;
            AddUrlToBody_Gemini2Poco_Ignore = true;
            RemoveAttachments_Gemini2Poco_Ignore = true;
            JobSuccessCriterion_Gemini2Poco_Ignore = true;
            PreventProcessNoAtta_Gemini2Poco_Ignore = true;
            UseQueueErrorThr_Gemini2Poco_Ignore = true;
            QueueErrorThr_Gemini2Poco_Ignore = true;
            UseQueueWarningThr_Gemini2Poco_Ignore = true;
            QueueWarningThr_Gemini2Poco_Ignore = true;
            TargetEmailContent_Gemini2Poco_Ignore = true;
            Preferences_Gemini2Poco_Ignore = true;
            BadCorrelatorIsTnef_Gemini2Poco_Ignore = true;
            RPostSubjectMarkers_Gemini2Poco_Ignore = true;
            RPostDomains_Gemini2Poco_Ignore = true;
            DetachSignature_Gemini2Poco_Ignore = true;
            AllowUnknownCertsForVer_Gemini2Poco_Ignore = true;
            AllowInvalidCertsForVer_Gemini2Poco_Ignore = true;
            NoImportOnVer_Gemini2Poco_Ignore = true;
            DoNotCheckCertificates_Gemini2Poco_Ignore = true;
            Mode_Gemini2Poco_Ignore = true;
            IgnoreCertificatePurpose_Gemini2Poco_Ignore = true;
            ActOnEncrypted_Gemini2Poco_Ignore = true;
            AllowInvalidCertsForSig_Gemini2Poco_Ignore = true;
            EncryptionAlgorithm_Gemini2Poco_Ignore = true;
            SignatureAlgorithm_Gemini2Poco_Ignore = true;
            SendUserParameters_Gemini2Poco_Ignore = true;
            HeaderIconPath_Gemini2Poco_Ignore = true;
            HeaderPageIconPath_Gemini2Poco_Ignore = true;
            ResultMailBodyType_Gemini2Poco_Ignore = true;
            OutputAttachmentName_Gemini2Poco_Ignore = true;
            PreventEncryptNoAtta_Gemini2Poco_Ignore = true;
            AddCompleteEMail_Gemini2Poco_Ignore = true;
            AttachedEMailName_Gemini2Poco_Ignore = true;
            ExcludeAttas_Gemini2Poco_Ignore = true;
            AppendFiles_Gemini2Poco_Ignore = true;
            AppendOnly_Gemini2Poco_Ignore = true;
            SignedMailIsError_Gemini2Poco_Ignore = true;
            Encrypt_Gemini2Poco_Ignore = true;
            DenySaving_Gemini2Poco_Ignore = true;
            DenyPrinting_Gemini2Poco_Ignore = true;
            UseEncryptionId_Gemini2Poco_Ignore = true;
            EncryptionId_Gemini2Poco_Ignore = true;
            DenyCopy_Gemini2Poco_Ignore = true;
            DenyAnnotation_Gemini2Poco_Ignore = true;
            JournalingType_Gemini2Poco_Ignore = true;
            EnvelopeRecXHeaderName_Gemini2Poco_Ignore = true;
            UseXHeaderRec_Gemini2Poco_Ignore = true;
            SubjectID_Gemini2Poco_Ignore = true;
            SetSenderAsBoxOwner_Gemini2Poco_Ignore = true;
            AddContentToBody_Gemini2Poco_Ignore = true;
            PreventReviewNoAtta_Gemini2Poco_Ignore = true;
            PreventCollectNoAtta_Gemini2Poco_Ignore = true;
            PreventAnalyseNoAtta_Gemini2Poco_Ignore = true;
            ActionOnMissingData_Gemini2Poco_Ignore = true;
            EnableLiveDataCollect_Gemini2Poco_Ignore = true;
            Confidence_Gemini2Poco_Ignore = true;
            Probable_Gemini2Poco_Ignore = true;
            Method_Gemini2Poco_Ignore = true;
            MustContainDkimHeader_Gemini2Poco_Ignore = true;
            MustHaveSingleDkimHeader_Gemini2Poco_Ignore = true;
            DebugPublicKey_Gemini2Poco_Ignore = true;
            RemoveHeadersOnSuccess_Gemini2Poco_Ignore = true;
            PrivateKey_Gemini2Poco_Ignore = true;
            Domain_Gemini2Poco_Ignore = true;
            Selector_Gemini2Poco_Ignore = true;
            HeaderFields_Gemini2Poco_Ignore = true;
            HashAlgorithm_Gemini2Poco_Ignore = true;
            CanonTypeHeader_Gemini2Poco_Ignore = true;
            CanonTypeBody_Gemini2Poco_Ignore = true;
            BodyMaxLength_Gemini2Poco_Ignore = true;
            RemoveOtherDkimHeaders_Gemini2Poco_Ignore = true;
            CallTimeout_Gemini2Poco_Ignore = true;
            UseCallTimeout_Gemini2Poco_Ignore = true;
            ResultThreshold_Gemini2Poco_Ignore = true;
            Threshold_Gemini2Poco_Ignore = true;
            CheckInArchives_Gemini2Poco_Ignore = true;
            RecipientsLimit_Gemini2Poco_Ignore = true;
            SearchInAttachments_Gemini2Poco_Ignore = true;
            SearchInBody_Gemini2Poco_Ignore = true;
            SearchInSubject_Gemini2Poco_Ignore = true;
            ExcerptText_Gemini2Poco_Ignore = true;
            SearchInHeader_Gemini2Poco_Ignore = true;
            Extraction_Gemini2Poco_Ignore = true;
            Filter_Gemini2Poco_Ignore = true;
            FilterCharacters_Gemini2Poco_Ignore = true;
            BodyHandling_Gemini2Poco_Ignore = true;
            HeaderPatterns_Gemini2Poco_Ignore = true;
            VrfyRecipientsDir_Gemini2Poco_Ignore = true;
            VrfyRecipientsADAM_Gemini2Poco_Ignore = true;
            UseKeyManager_Gemini2Poco_Ignore = true;
            UseWinCert_Gemini2Poco_Ignore = true;
            ImportSMIME_Gemini2Poco_Ignore = true;
            ImportPGP_Gemini2Poco_Ignore = true;
            ConvertMailToMIME_Gemini2Poco_Ignore = true;
            IgnoreFormatErrors_Gemini2Poco_Ignore = true;
            KeepTextbodyOnly_Gemini2Poco_Ignore = true;
            SplitByEncryptors_Gemini2Poco_Ignore = true;
            MailHandling_Gemini2Poco_Ignore = true;
            RequireKey_Gemini2Poco_Ignore = true;
            UseMap_Gemini2Poco_Ignore = true;
            UseGlobalMap_Gemini2Poco_Ignore = true;
            MapBeforeSelf_Gemini2Poco_Ignore = true;
            ActOnSLAMA_Gemini2Poco_Ignore = true;
            ActOnSigned_Gemini2Poco_Ignore = true;
            ActOnTnef_Gemini2Poco_Ignore = true;
            HeaderHandling_Gemini2Poco_Ignore = true;
            ClientHandling_Gemini2Poco_Ignore = true;
            RemoveHtmlBodies_Gemini2Poco_Ignore = true;
            AllowInvalidCertsForEnc_Gemini2Poco_Ignore = true;
            PreferUtf8Bodies_Gemini2Poco_Ignore = true;
            AllowUnknownCertsForEnc_Gemini2Poco_Ignore = true;
            SignEvenIfNotEnc_Gemini2Poco_Ignore = true;
            EnforceSecurity_Gemini2Poco_Ignore = true;
            DenyInvalidCertsForDec_Gemini2Poco_Ignore = true;
            SenderMustMatchSigner_Gemini2Poco_Ignore = true;
            Tenant_Gemini2Poco_Ignore = true;
            Thresholds_Gemini2Poco_Ignore = true;
            RunActionAlways_Gemini2Poco_Ignore = true;
            UpdateUnchanged_Gemini2Poco_Ignore = true;
            UseCustomFolder_Gemini2Poco_Ignore = true;
            CustomFolderName_Gemini2Poco_Ignore = true;
            SubjectExtensionType_Gemini2Poco_Ignore = true;
            SubjectExtension_Gemini2Poco_Ignore = true;
            CreateOneCopyOnly_Gemini2Poco_Ignore = true;
            CustomFolderType_Gemini2Poco_Ignore = true;
            ReplaceMethod_Gemini2Poco_Ignore = true;
            TargetMailbox_Gemini2Poco_Ignore = true;
            ActionType_Gemini2Poco_Ignore = true;
            WorkflowName_Gemini2Poco_Ignore = true;
            TaskName_Gemini2Poco_Ignore = true;
            FormName_Gemini2Poco_Ignore = true;
            UploadBody_Gemini2Poco_Ignore = true;
            UploadAttachments_Gemini2Poco_Ignore = true;
            BodyWorkflowField_Gemini2Poco_Ignore = true;
            AttachmentsWorkflowField_Gemini2Poco_Ignore = true;
            CancelUploadOnError_Gemini2Poco_Ignore = true;
            PublishFiles_Gemini2Poco_Ignore = true;
            RetrieveDDL_Gemini2Poco_Ignore = true;
            FileExtension_Gemini2Poco_Ignore = true;
            AttachmentSizeMax_Gemini2Poco_Ignore = true;
            AttachmentSizeMin_Gemini2Poco_Ignore = true;
            UseAttachmentMaxSize_Gemini2Poco_Ignore = true;
            UseAttachmentMinSize_Gemini2Poco_Ignore = true;
            UseFileType_Gemini2Poco_Ignore = true;
            KeepOriginal_Gemini2Poco_Ignore = true;
            IncludeLinkedAttas_Gemini2Poco_Ignore = true;
            MaxSizeRatio_Gemini2Poco_Ignore = true;
            UseMaxSizeRatio_Gemini2Poco_Ignore = true;
            RemoveOriginalExt_Gemini2Poco_Ignore = true;
            SingleOutputFile_Gemini2Poco_Ignore = true;
            SingleOutputFileName_Gemini2Poco_Ignore = true;
            SingleConversionFailProducesError_Gemini2Poco_Ignore = true;
            MaxDeputyCascading_Gemini2Poco_Ignore = true;
            AlwaysProcessOnResend_Gemini2Poco_Ignore = true;
            InvalidNotifyAdmin_Gemini2Poco_Ignore = true;
            SelfNotifyAdmin_Gemini2Poco_Ignore = true;
            ModifyMail_Gemini2Poco_Ignore = true;
            ReplaceAttachment_Gemini2Poco_Ignore = true;
            AttachmentSuffix_Gemini2Poco_Ignore = true;
            PrependUrl_Gemini2Poco_Ignore = true;
            ConnectionString_Gemini2Poco_Ignore = true;
            BlobContainerName_Gemini2Poco_Ignore = true;
            BlobRelativePath_Gemini2Poco_Ignore = true;
            BlobNameTemplate_Gemini2Poco_Ignore = true;
            OverwriteExisting_Gemini2Poco_Ignore = true;
            ExportAttachments_Gemini2Poco_Ignore = true;
            RescanStartTimes_Gemini2Poco_Ignore = true;
            SMTPInjectEnabled_Gemini2Poco_Ignore = true;
            SMTPServer_wstr_Gemini2Poco_Ignore = true;
            SMTPPort_Gemini2Poco_Ignore = true;
            UseScheduledMode_Gemini2Poco_Ignore = true;
            CleanVirus_Gemini2Poco_Ignore = true;
            UseMD5Hash_Gemini2Poco_Ignore = true;
            UseSHA256_Gemini2Poco_Ignore = true;
            UseSHA512_Gemini2Poco_Ignore = true;
            ScanMode_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            // Active and Priority are switched off here like any other member; they are treated
            // separately only on export.
            Active_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            IsTemplate_Gemini2Poco_Ignore = true;
            SubjExtChecked_Gemini2Poco_Ignore = true;
            SubjExtCheckedType_Gemini2Poco_Ignore = true;
            ECSplit_Gemini2Poco_Ignore = true;
            IgnoreQuarantineDocs_Gemini2Poco_Ignore = true;
            Priority_Gemini2Poco_Ignore = true;
            EntryCondition_Gemini2Poco_Ignore = true;
            MissionCriticalEx_Gemini2Poco_Ignore = true;
            JobType_Gemini2Poco_Ignore = true;
            DeactivationTime_Gemini2Poco_Ignore = true;
            ErrorCount_Gemini2Poco_Ignore = true;
            Audit_Gemini2Poco_Ignore = true;
            DontAuditUnprocessed_Gemini2Poco_Ignore = true;
            Verbose_Gemini2Poco_Ignore = true;
            IgnoreDomServerProc_Gemini2Poco_Ignore = true;
            ProcessNotifications_Gemini2Poco_Ignore = true;
            RunsLongterm_Gemini2Poco_Ignore = true;
            IgnoreInStatistics_Gemini2Poco_Ignore = true;
            IgnoreSignedEncryptedMails_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Turns off export of Active, Priority and all other scalar members, and drops every
        /// export entry for linked members.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // After this, ExportReferencedObjects finds no export entry for any member, including
            // the constructor's containment, null and plain ExportInfo entries.
            ExportReferenceHandling.Clear();
            Active_Poco2Gemini_Ignore = true;
            Priority_Poco2Gemini_Ignore = true;
            // With all three switches set, ExportToGeminiObject writes nothing beyond what the
            // base export writes.
            Members_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Each member FillAutomatically reads is read and written as the configuration's dependencies hold it (007's
        /// DependencyManager): what a job contains (its sender and recipient lists, action sequences, file selectors, options
        /// and other own objects) is embedded, what it shares (engines, scanners, word lists, the DLP collect configuration,
        /// the clerk journal's location) is read and linked by reference. The chain is read by reference only, the trailer
        /// documents are read by reference and linked by their ID.
        /// </summary>
        public JobBase()
        {
            // These are the embedded members. Each gets a fresh ImportInfo and a containment
            // export entry. Member keys come from the schema of the job class that declares the
            // member, so a name such as AttachmentFilter appears once for each schema that has it.
            foreach (var member in new[] {
                TC.JobWebCryptSMTP.MemberSchema.SMTPServer, TC.JobWDUrlScan.MemberSchema.UrlRegEx,
                TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError, TC.JobWDPdfProtect.MemberSchema.AttachmentFilter,
                TC.JobWDPdfProtect.MemberSchema.ArchiveSlama, TC.JobWDMailSize.MemberSchema.ASSizeRestriction,
                TC.JobWDFPSize.MemberSchema.FPSlamasSize, TC.JobWDFPSize.MemberSchema.ASSizeRestriction, TC.JobWDFP.MemberSchema.FPSlama,
                TC.JobWDFP.MemberSchema.ASFPRestriction, TC.JobWDFP.MemberSchema.ArchiveSlama,
                TC.JobWDCleanMacro.MemberSchema.AttachmentFilter, TC.JobWDChecker.MemberSchema.ASCheckRestricted,
                TC.JobUserRequest.MemberSchema.ASUserRequest, TC.JobTrailer.MemberSchema.ASTrailerSuccess,
                TC.JobTrailer.MemberSchema.Selectors, TC.JobTestBase.MemberSchema.ASTest, TC.JobSpam.MemberSchema.CombinedCriteria,
                TC.JobSpam.MemberSchema.DefinitiveCriteria, TC.JobSpam.MemberSchema.ASSpamMedium, TC.JobSpam.MemberSchema.ASSpamHigh,
                TC.JobSpam.MemberSchema.ASSpamLow, TC.JobSimpleAction.MemberSchema.RegExSender,
                TC.JobSimpleAction.MemberSchema.RegExRecipients, TC.JobSimpleAction.MemberSchema.RegExHeaders,
                TC.JobSimpleAction.MemberSchema.RegExBodies, TC.JobSimpleAction.MemberSchema.ASDone,
                TC.JobSimpleAction.MemberSchema.Callback, TC.JobSimpleAction.MemberSchema.AttaSelector,
                TC.JobSimpleAction.MemberSchema.RegExAttaContent, TC.JobSimpleAction.MemberSchema.RegExAttaName,
                TC.JobSharePoint.MemberSchema.ASSPSuccess, TC.JobSharePoint.MemberSchema.ASSPFailure,
                TC.JobSharePoint.MemberSchema.KeyValueMap, TC.JobSharePoint.MemberSchema.AttachmentFilter,
                TC.JobSafe.MemberSchema.AttachmentCondition, TC.JobSafe.MemberSchema.SafeDatabase,
                TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess, TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError,
                TC.JobRPost.MemberSchema.ASRPostSuccess, TC.JobRemoteProcess.MemberSchema.ActionSuccess,
                TC.JobRemoteProcess.MemberSchema.ActionRestricted, TC.JobRemoteProcess.MemberSchema.ActionError,
                TC.JobPdfCryptSigEnc.MemberSchema.Restrictions, TC.JobPdfCrypt2.MemberSchema.AttachmentCondition,
                TC.JobPdfCrypt2.MemberSchema.Restrictions, TC.JobPDFCrypt.MemberSchema.ASDone, TC.JobPDFCrypt.MemberSchema.ASError,
                TC.JobJournaling.MemberSchema.RecipientList, TC.JobIDGard.MemberSchema.ASIDGSuccess,
                TC.JobIDGard.MemberSchema.ASIDGFailure, TC.JobIDGard.MemberSchema.AttachmentFilter,
                TC.JobExtractVariable.MemberSchema.Variables, TC.JobDLPReview.MemberSchema.AttachmentCondition,
                TC.JobDLPCollect.MemberSchema.AttachmentCondition, TC.JobDLPAnalyse.MemberSchema.AttachmentCondition,
                TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted, TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning,
                TC.JobDlpAi.MemberSchema.ASProbable, TC.JobDecompression.MemberSchema.FileSelector,
                TC.JobDCC.MemberSchema.ASDCCRestriction, TC.JobCWXBlock.MemberSchema.ASImageRestriction,
                TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction, TC.JobCWCreditCard.MemberSchema.AttachmentSelection,
                TC.JobCWCreditCard.MemberSchema.ArchiveExclusion, TC.JobCWCreditCard.MemberSchema.Options,
                TC.JobCWCreditCard.MemberSchema.ASFound, TC.JobCWContent.MemberSchema.ASContentRestriction,
                TC.JobCWContent.MemberSchema.ArchiveSlama, TC.JobCWContent.MemberSchema.FPSlama,
                TC.JobCWAddress.MemberSchema.ASAddressRestriction, TC.JobCWAddress.MemberSchema.SMTPProbe,
                TC.JobCWAddress.MemberSchema.RegExSender, TC.JobCWAddress.MemberSchema.RegExRecipients,
                TC.JobCWAddress.MemberSchema.RegExHeaders, TC.JobCWAddress.MemberSchema.RegExBodies,
                TC.JobCryptProImport.MemberSchema.ASCryptProImportFailed, TC.JobCryptProImport.MemberSchema.Config,
                TC.JobCryptOutgoing.MemberSchema.ChannelMap, TC.JobCryptImport.MemberSchema.ASSuccess,
                TC.JobCrypt.MemberSchema.ASCryptSuccess, TC.JobCrypt.MemberSchema.ASError, TC.JobCoRE.MemberSchema.ASCoReRestriction,
                TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess, TC.JobConnectWorkflow.MemberSchema.ASConWFFailure,
                TC.JobConnectWorkflow.MemberSchema.AttachmentFilter, TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings,
                TC.JobConnections.MemberSchema.ASCONSuccess, TC.JobConnections.MemberSchema.ASCONFailure,
                TC.JobConnections.MemberSchema.AttachmentFilter, TC.JobConvertCmdline.MemberSchema.RunApplication,
                TC.JobConvertToPDF.MemberSchema.Options, TC.JobCompression.MemberSchema.Options,
                TC.JobConvertBase.MemberSchema.ASConvertSuccess, TC.JobConvertBase.MemberSchema.ASConvertError,
                TC.JobConvertBase.MemberSchema.FileType, TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess,
                TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction, TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText,
                TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText, TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData,
                TC.JobBridgeGenericEP.MemberSchema.MailExportData, TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter,
                TC.JobWDVirusFP.MemberSchema.AttachmentFilter, TC.JobAVAPI.MemberSchema.ASAvapiError,
                TC.JobAVAPI.MemberSchema.StoreConfigurations, TC.JobAVAPI.MemberSchema.EWSScanConfiguration,
                TC.JobWDVirus.MemberSchema.ASClean, TC.JobWDVirus.MemberSchema.ASVirus, TC.JobWDVirus.MemberSchema.ASDenied,
                TC.JobWDVirus.MemberSchema.ASCustom, TC.JobArchive.MemberSchema.ASSuccess, TC.JobArchive.MemberSchema.ASError,
                TC.JobArchive.MemberSchema.MailExportData, TC.JobArchive.MemberSchema.ArchiveIndexTable, TC.JobBase.MemberSchema.Condition,
                TC.JobBase.MemberSchema.ECSLAMASen, TC.JobBase.MemberSchema.ECSLAMARec, TC.JobBase.MemberSchema.ASJobSuccessful,
                TC.JobBase.MemberSchema.ASJobError, TC.JobBase.MemberSchema.ASJobRestricted, TC.JobBase.MemberSchema.PasswordManagement })
            {
                // A new instance is created for each member, so no two members share one
                // ImportInfo.
                ImportReferenceHandling[member] = new ImportInfo();
                ExportReferenceHandling[member] = ExportInfo.CreateContainment();
            }
            // These are the linked members: engines, scanners, word lists, templates and other
            // shared objects. They get an entry holding null in both maps, which differs from
            // having no entry, as Chain has for export.
            foreach (var member in new[] {
                TC.JobWDUrlScan.MemberSchema.UsedScanners, TC.JobWDPdfProtect.MemberSchema.Engine, TC.JobWDCleanMacro.MemberSchema.Engine,
                TC.JobTrailer.MemberSchema.Attachments, TC.JobSimpleAction.MemberSchema.StellentExcerpter,
                TC.JobSharePoint.MemberSchema.EP, TC.JobRemoteProcess.MemberSchema.Connection, TC.JobPdfCryptVer.MemberSchema.Engine,
                TC.JobPdfCryptSigEnc.MemberSchema.Engine, TC.JobPdfCrypt2.MemberSchema.Engine, TC.JobPdfCrypt2.MemberSchema.ResultMailBody,
                TC.JobPdfCrypt2.MemberSchema.Header, TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt, TC.JobIDGard.MemberSchema.EP,
                TC.JobDLPCollect.MemberSchema.CollectConfig, TC.JobDLPAnalyse.MemberSchema.CollectConfig,
                TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria, TC.JobDlpAi.MemberSchema.Classifier, TC.JobDlpAi.MemberSchema.Guardrail,
                TC.JobDlpAi.MemberSchema.UsedPrompt, TC.JobDecompression.MemberSchema.Options, TC.JobDCC.MemberSchema.DCCProg,
                TC.JobCWXBlock.MemberSchema.ProgramXBlock, TC.JobCWCreditCard.MemberSchema.EP,
                TC.JobCWCreditCard.MemberSchema.StellentExcerpter, TC.JobCWContent.MemberSchema.StellentExcerpter,
                TC.JobCWContent.MemberSchema.ForbiddenWordLists, TC.JobCWContent.MemberSchema.AllowedWordLists,
                TC.JobCryptProImport.MemberSchema.WinCertEngine, TC.JobCryptProImport.MemberSchema.KMSEngine,
                TC.JobCrypt.MemberSchema.Program, TC.JobCoRE.MemberSchema.Classificator, TC.JobConnectWorkflow.MemberSchema.EP,
                TC.JobConnections.MemberSchema.EP, TC.JobBridgeGenericEP.MemberSchema.BridgeEngine,
                TC.JobBridgeAzureBlob.MemberSchema.Engine, TC.JobAVAPI.MemberSchema.Server, TC.JobWDVirus.MemberSchema.UsedScanners,
                TC.JobArchive.MemberSchema.ArchiveEngine, TC.JobClerkJournal.MemberSchema.RetainDatabase, TC.JobBase.MemberSchema.ExcludedServers })
            {
                ImportReferenceHandling[member] = null;
                ExportReferenceHandling[member] = null;
            }
            // Assigned after the loops. Chain gets only an import entry here; the constructor sets
            // no export entry for it.
            ImportReferenceHandling[TC.JobBase.MemberSchema.Chain] = null;
            // Footers is read like the linked members, but its export entry is a plain ExportInfo
            // rather than a containment one.
            ImportReferenceHandling[TC.JobTrailer.MemberSchema.Footers] = null;
            ExportReferenceHandling[TC.JobTrailer.MemberSchema.Footers] = new ExportInfo();
        }

        /// <summary>
        /// Writes the members back as FillAutomatically reads them, block by block for each job
        /// schema; a null value leaves the stored one unchanged.
        /// IsTemplate, ErrorCount and DeactivationTime stay as the back end sets them.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // The cast throws InvalidCastException when the entity is not a TC.JobBase. TC.JobBase
            // is the entity class; JobBase without the prefix is this transfer class.
            var job = (TC.JobBase)entity;
            // The base export runs first, so the lines below can overwrite anything it writes.
            base.ExportToGeminiObject(job);
            // Each line writes only when the value is not null. A null means the caller sent
            // nothing, and the stored value stays. To switch a flag off, the caller must send
            // false, not null.
            if (!Active_Poco2Gemini_Ignore && Active != null) job.Active = Active.Value;
            if (!Priority_Poco2Gemini_Ignore && Priority != null) job.Priority = Priority.Value;
            // The return point for Members_Poco2Gemini_Ignore sits after Active and Priority, so
            // those two can still be written while every other member is held back.
            if (Members_Poco2Gemini_Ignore) return;
            // Job-wide members are written for every job class before any type test.
            if (DisplayName != null) job.DisplayName = DisplayName;
            if (Comment != null) job.Comment = Comment;
            if (SubjExtChecked != null) job.SubjExtChecked = SubjExtChecked;
            if (SubjExtCheckedType != null) job.SubjExtCheckedType = SubjExtCheckedType.Value;
            if (ECSplit != null) job.ECSplit = ECSplit.Value;
            if (IgnoreQuarantineDocs != null) job.IgnoreQuarantineDocs = IgnoreQuarantineDocs.Value;
            if (EntryCondition != null) job.EntryCondition = EntryCondition;
            if (MissionCriticalEx != null) job.MissionCriticalEx = MissionCriticalEx.Value;
            if (JobType != null) job.JobType = JobType.Value;
            if (Audit != null) job.Audit = Audit.Value;
            if (DontAuditUnprocessed != null) job.DontAuditUnprocessed = DontAuditUnprocessed.Value;
            if (Verbose != null) job.Verbose = Verbose.Value;
            if (IgnoreDomServerProc != null) job.IgnoreDomServerProc = IgnoreDomServerProc.Value;
            if (ProcessNotifications != null) job.ProcessNotifications = ProcessNotifications.Value;
            if (RunsLongterm != null) job.RunsLongterm = RunsLongterm.Value;
            if (IgnoreInStatistics != null) job.IgnoreInStatistics = IgnoreInStatistics.Value;
            if (IgnoreSignedEncryptedMails != null) job.IgnoreSignedEncryptedMails = IgnoreSignedEncryptedMails.Value;
            // From here, each block tests the entity's runtime class. The tests are independent
            // ifs, not else-ifs, so an entity that matches several classes gets every matching
            // block. For example, a JobAVAPI runs the JobWDVirus block (SearchInArchives,
            // CleanVirus, ScanMode and the hash flags) and then its own nested block.
            if (job is TC.JobWebCryptSMTP jobWebCryptSMTP)
            {
                if (Marker != null) jobWebCryptSMTP.Marker = Marker;
                if (UseSMTP != null) jobWebCryptSMTP.UseSMTP = UseSMTP.Value;
            }
            // JobWDPdfProtect is the first of seven classes that take SearchInArchives from the
            // one shared field.
            if (job is TC.JobWDPdfProtect jobWDPdfProtect)
            {
                if (ProtectAllForSuccess != null) jobWDPdfProtect.ProtectAllForSuccess = ProtectAllForSuccess.Value;
                if (IgnoreEncryptedPdf != null) jobWDPdfProtect.IgnoreEncryptedPdf = IgnoreEncryptedPdf.Value;
                if (IgnoreSignedPdf != null) jobWDPdfProtect.IgnoreSignedPdf = IgnoreSignedPdf.Value;
                if (RemoveAllAnnotations != null) jobWDPdfProtect.RemoveAllAnnotations = RemoveAllAnnotations.Value;
                if (AnnotationFilter != null) jobWDPdfProtect.AnnotationFilter = AnnotationFilter.Value;
                if (URIWhiteList != null) jobWDPdfProtect.URIWhiteList = URIWhiteList;
                if (SearchInArchives != null) jobWDPdfProtect.SearchInArchives = SearchInArchives.Value;
            }
            if (job is TC.JobWDMailSize jobWDMailSize)
            {
                if (MaxSize != null) jobWDMailSize.MaxSize = MaxSize.Value;
                if (ConsiderRecipients != null) jobWDMailSize.ConsiderRecipients = ConsiderRecipients.Value;
            }
            if (job is TC.JobWDFPSize jobWDFPSize)
            {
                if (IgnoreLinkedAttachments != null) jobWDFPSize.IgnoreLinkedAttachments = IgnoreLinkedAttachments.Value;
            }
            if (job is TC.JobWDFP jobWDFP)
            {
                // The same SearchInArchives and IgnoreLinkedAttachments values are written here as
                // in the earlier blocks. Each block writes only to its own job class.
                if (SearchInArchives != null) jobWDFP.SearchInArchives = SearchInArchives.Value;
                if (IgnoreLinkedAttachments != null) jobWDFP.IgnoreLinkedAttachments = IgnoreLinkedAttachments.Value;
            }
            if (job is TC.JobWDCleanMacro jobWDCleanMacro)
            {
                if (DetectOnly != null) jobWDCleanMacro.DetectOnly = DetectOnly.Value;
            }
            if (job is TC.JobTrailer jobTrailer)
            {
                if (IgnoreSignedMails != null) jobTrailer.IgnoreSignedMails = IgnoreSignedMails.Value;
                if (TextPosition != null) jobTrailer.TextPosition = TextPosition.Value;
                if (AppendTrailersOnError != null) jobTrailer.AppendTrailersOnError = AppendTrailersOnError.Value;
                if (ForceConversion != null) jobTrailer.ForceConversion = ForceConversion.Value;
                // List members pass through ConvertSellenorWStringArray. A null list keeps the
                // stored value, but an empty list is not null, so it is converted and written in
                // place of the stored one.
                if (InlineVariable != null) jobTrailer.InlineVariable = ConvertSellenorWStringArray(InlineVariable);
                if (FindPlaceholder != null) jobTrailer.FindPlaceholder = FindPlaceholder.Value;
                if (FindPatterns != null) jobTrailer.FindPatterns = FindPatterns.Value;
                if (PlaceholderDelimiter != null) jobTrailer.PlaceholderDelimiter = PlaceholderDelimiter.Value;
                if (PlaceholderReplace != null) jobTrailer.PlaceholderReplace = PlaceholderReplace.Value;
                if (IgnoreMissingHtmlbody != null) jobTrailer.IgnoreMissingHtmlbody = IgnoreMissingHtmlbody.Value;
                if (UseAlternativeSelector != null) jobTrailer.UseAlternativeSelector = UseAlternativeSelector.Value;
            }
            // The outer test covers the test job classes. JobTestIniString and JobTestFunction are
            // checked only inside it, so their members are written only for entities that are also
            // JobTestBase.
            if (job is TC.JobTestBase jobTestBase)
            {
                if (job is TC.JobTestIniString jobTestIniString)
                {
                    if (IniString != null) jobTestIniString.IniString = IniString;
                }
                if (job is TC.JobTestFunction jobTestFunction)
                {
                    if (CompletelyExpandDocument != null) jobTestFunction.CompletelyExpandDocument = CompletelyExpandDocument.Value;
                    if (ExpandWithPersisting != null) jobTestFunction.ExpandWithPersisting = ExpandWithPersisting.Value;
                    if (LogDocumentStructure != null) jobTestFunction.LogDocumentStructure = LogDocumentStructure.Value;
                }
            }
            // JobSpfValidate takes AlternativeDns and Validation from the same fields that
            // JobDkimValidate reads further down.
            if (job is TC.JobSpfValidate jobSpfValidate)
            {
                if (AlternativeDns != null) jobSpfValidate.AlternativeDns = AlternativeDns;
                if (Validation != null) jobSpfValidate.Validation = Validation.Value;
                if (DebugSpfRecord != null) jobSpfValidate.DebugSpfRecord = DebugSpfRecord;
                if (DnsMaxRequests != null) jobSpfValidate.DnsMaxRequests = DnsMaxRequests.Value;
                if (SpfRequestDepth != null) jobSpfValidate.SpfRequestDepth = SpfRequestDepth.Value;
                if (AdditionalReceivedHeader != null) jobSpfValidate.AdditionalReceivedHeader = AdditionalReceivedHeader;
            }
            // The SCL values are written independently of WriteExchangeSCL. Sending SCLHighVal
            // with WriteExchangeSCL null changes the value and keeps the stored switch.
            if (job is TC.JobSpam jobSpam)
            {
                if (ThresholdAction1 != null) jobSpam.ThresholdAction1 = ThresholdAction1.Value;
                if (ThresholdAction2 != null) jobSpam.ThresholdAction2 = ThresholdAction2.Value;
                if (ThresholdAction3 != null) jobSpam.ThresholdAction3 = ThresholdAction3.Value;
                if (WriteHeaderStars != null) jobSpam.WriteHeaderStars = WriteHeaderStars.Value;
                if (WriteExchangeSCL != null) jobSpam.WriteExchangeSCL = WriteExchangeSCL.Value;
                if (SCLMapping != null) jobSpam.SCLMapping = SCLMapping.Value;
                if (SCLMediumVal != null) jobSpam.SCLMediumVal = SCLMediumVal.Value;
                if (SCLHighVal != null) jobSpam.SCLHighVal = SCLHighVal.Value;
            }
            if (job is TC.JobSimpleAction jobSimpleAction)
            {
                if (AddSMTPRegExRecips != null) jobSimpleAction.AddSMTPRegExRecips = AddSMTPRegExRecips.Value;
                if (MatchesAsFiles != null) jobSimpleAction.MatchesAsFiles = MatchesAsFiles.Value;
                if (IgnoreLinkedAttachments != null) jobSimpleAction.IgnoreLinkedAttachments = IgnoreLinkedAttachments.Value;
                if (ExcerptBody != null) jobSimpleAction.ExcerptBody = ExcerptBody.Value;
                if (ExcerptAttachments != null) jobSimpleAction.ExcerptAttachments = ExcerptAttachments.Value;
            }
            // AddUrlToBody, RemoveAttachments and JobSuccessCriterion are written again for
            // JobConnections below, from the same fields.
            if (job is TC.JobSharePoint jobSharePoint)
            {
                if (ListNameOnServer != null) jobSharePoint.ListNameOnServer = ListNameOnServer;
                if (FolderPathOnServer != null) jobSharePoint.FolderPathOnServer = FolderPathOnServer;
                if (CreateNewFolders != null) jobSharePoint.CreateNewFolders = CreateNewFolders.Value;
                if (OnFileExists != null) jobSharePoint.OnFileExists = OnFileExists.Value;
                if (CheckinType != null) jobSharePoint.CheckinType = CheckinType.Value;
                if (CheckinComment != null) jobSharePoint.CheckinComment = CheckinComment;
                if (AddUrlToBody != null) jobSharePoint.AddUrlToBody = AddUrlToBody.Value;
                if (RemoveAttachments != null) jobSharePoint.RemoveAttachments = RemoveAttachments.Value;
                if (JobSuccessCriterion != null) jobSharePoint.JobSuccessCriterion = JobSuccessCriterion.Value;
            }
            // Each queue threshold and its Use switch are separate fields written independently.
            // Sending QueueErrorThr = 100 with UseQueueErrorThr null changes the number and keeps
            // the stored switch.
            if (job is TC.JobSafe jobSafe)
            {
                if (PreventProcessNoAtta != null) jobSafe.PreventProcessNoAtta = PreventProcessNoAtta.Value;
                if (UseQueueErrorThr != null) jobSafe.UseQueueErrorThr = UseQueueErrorThr.Value;
                if (QueueErrorThr != null) jobSafe.QueueErrorThr = QueueErrorThr.Value;
                if (UseQueueWarningThr != null) jobSafe.UseQueueWarningThr = UseQueueWarningThr.Value;
                if (QueueWarningThr != null) jobSafe.QueueWarningThr = QueueWarningThr.Value;
            }
            if (job is TC.JobRichtextToMime jobRichtextToMime)
            {
                if (TargetEmailContent != null) jobRichtextToMime.TargetEmailContent = TargetEmailContent.Value;
                if (Preferences != null) jobRichtextToMime.Preferences = Preferences.Value;
                if (BadCorrelatorIsTnef != null) jobRichtextToMime.BadCorrelatorIsTnef = BadCorrelatorIsTnef.Value;
            }
            if (job is TC.JobRPost jobRPost)
            {
                if (RPostSubjectMarkers != null) jobRPost.RPostSubjectMarkers = ConvertSellenorWStringArray(RPostSubjectMarkers);
                if (RPostDomains != null) jobRPost.RPostDomains = ConvertSellenorWStringArray(RPostDomains);
            }
            if (job is TC.JobPdfCryptVer jobPdfCryptVer)
            {
                if (DetachSignature != null) jobPdfCryptVer.DetachSignature = DetachSignature.Value;
                if (AllowUnknownCertsForVer != null) jobPdfCryptVer.AllowUnknownCertsForVer = AllowUnknownCertsForVer.Value;
                if (AllowInvalidCertsForVer != null) jobPdfCryptVer.AllowInvalidCertsForVer = AllowInvalidCertsForVer.Value;
                if (NoImportOnVer != null) jobPdfCryptVer.NoImportOnVer = NoImportOnVer.Value;
                if (DoNotCheckCertificates != null) jobPdfCryptVer.DoNotCheckCertificates = DoNotCheckCertificates.Value;
            }
            // JobPdfCryptSigEnc and JobPdfCrypt2 share most of their signing and encryption
            // fields. Among the PDF job classes, ActOnEncrypted is written only in this block.
            if (job is TC.JobPdfCryptSigEnc jobPdfCryptSigEnc)
            {
                if (Mode != null) jobPdfCryptSigEnc.Mode = Mode.Value;
                if (IgnoreCertificatePurpose != null) jobPdfCryptSigEnc.IgnoreCertificatePurpose = IgnoreCertificatePurpose.Value;
                if (ActOnEncrypted != null) jobPdfCryptSigEnc.ActOnEncrypted = ActOnEncrypted.Value;
                if (AllowInvalidCertsForSig != null) jobPdfCryptSigEnc.AllowInvalidCertsForSig = AllowInvalidCertsForSig.Value;
                if (EncryptionAlgorithm != null) jobPdfCryptSigEnc.EncryptionAlgorithm = EncryptionAlgorithm.Value;
                if (SignatureAlgorithm != null) jobPdfCryptSigEnc.SignatureAlgorithm = SignatureAlgorithm.Value;
                if (SendUserParameters != null) jobPdfCryptSigEnc.SendUserParameters = SendUserParameters.Value;
            }
            // The PdfCrypt2 block reuses Mode, EncryptionAlgorithm, SignatureAlgorithm,
            // IgnoreCertificatePurpose, AllowInvalidCertsForSig and SendUserParameters from the
            // JobPdfCryptSigEnc block above.
            if (job is TC.JobPdfCrypt2 jobPdfCrypt2)
            {
                if (HeaderIconPath != null) jobPdfCrypt2.HeaderIconPath = HeaderIconPath;
                if (HeaderPageIconPath != null) jobPdfCrypt2.HeaderPageIconPath = HeaderPageIconPath;
                if (ResultMailBodyType != null) jobPdfCrypt2.ResultMailBodyType = ResultMailBodyType.Value;
                if (OutputAttachmentName != null) jobPdfCrypt2.OutputAttachmentName = OutputAttachmentName;
                if (PreventEncryptNoAtta != null) jobPdfCrypt2.PreventEncryptNoAtta = PreventEncryptNoAtta.Value;
                if (AddCompleteEMail != null) jobPdfCrypt2.AddCompleteEMail = AddCompleteEMail.Value;
                if (AttachedEMailName != null) jobPdfCrypt2.AttachedEMailName = AttachedEMailName;
                if (ExcludeAttas != null) jobPdfCrypt2.ExcludeAttas = ExcludeAttas.Value;
                if (EncryptionAlgorithm != null) jobPdfCrypt2.EncryptionAlgorithm = EncryptionAlgorithm.Value;
                if (AppendFiles != null) jobPdfCrypt2.AppendFiles = AppendFiles.Value;
                if (AppendOnly != null) jobPdfCrypt2.AppendOnly = AppendOnly.Value;
                if (Mode != null) jobPdfCrypt2.Mode = Mode.Value;
                if (IgnoreCertificatePurpose != null) jobPdfCrypt2.IgnoreCertificatePurpose = IgnoreCertificatePurpose.Value;
                if (AllowInvalidCertsForSig != null) jobPdfCrypt2.AllowInvalidCertsForSig = AllowInvalidCertsForSig.Value;
                if (SignatureAlgorithm != null) jobPdfCrypt2.SignatureAlgorithm = SignatureAlgorithm.Value;
                if (SendUserParameters != null) jobPdfCrypt2.SendUserParameters = SendUserParameters.Value;
            }
            // JobPDFCrypt keeps its Deny flags as separate scalars. JobPdfCryptSigEnc and
            // JobPdfCrypt2 carry restrictions in the embedded Restrictions member instead.
            if (job is TC.JobPDFCrypt jobPDFCrypt)
            {
                if (SignedMailIsError != null) jobPDFCrypt.SignedMailIsError = SignedMailIsError.Value;
                if (Encrypt != null) jobPDFCrypt.Encrypt = Encrypt.Value;
                if (DenySaving != null) jobPDFCrypt.DenySaving = DenySaving.Value;
                if (DenyPrinting != null) jobPDFCrypt.DenyPrinting = DenyPrinting.Value;
                if (UseEncryptionId != null) jobPDFCrypt.UseEncryptionId = UseEncryptionId.Value;
                if (EncryptionId != null) jobPDFCrypt.EncryptionId = EncryptionId;
                if (DenyCopy != null) jobPDFCrypt.DenyCopy = DenyCopy.Value;
                if (DenyAnnotation != null) jobPDFCrypt.DenyAnnotation = DenyAnnotation.Value;
            }
            if (job is TC.JobJournaling jobJournaling)
            {
                if (JournalingType != null) jobJournaling.JournalingType = JournalingType.Value;
                if (EnvelopeRecXHeaderName != null) jobJournaling.EnvelopeRecXHeaderName = EnvelopeRecXHeaderName;
                if (UseXHeaderRec != null) jobJournaling.UseXHeaderRec = UseXHeaderRec.Value;
            }
            // RemoveAttachments here is the same field that JobSharePoint and JobConnections read.
            if (job is TC.JobIDGard jobIDGard)
            {
                if (SubjectID != null) jobIDGard.SubjectID = SubjectID;
                if (SetSenderAsBoxOwner != null) jobIDGard.SetSenderAsBoxOwner = SetSenderAsBoxOwner.Value;
                if (AddContentToBody != null) jobIDGard.AddContentToBody = AddContentToBody.Value;
                if (RemoveAttachments != null) jobIDGard.RemoveAttachments = RemoveAttachments.Value;
            }
            if (job is TC.JobDLPReview jobDLPReview)
            {
                if (PreventReviewNoAtta != null) jobDLPReview.PreventReviewNoAtta = PreventReviewNoAtta.Value;
            }
            if (job is TC.JobDLPCollect jobDLPCollect)
            {
                if (PreventCollectNoAtta != null) jobDLPCollect.PreventCollectNoAtta = PreventCollectNoAtta.Value;
            }
            if (job is TC.JobDLPAnalyse jobDLPAnalyse)
            {
                if (PreventAnalyseNoAtta != null) jobDLPAnalyse.PreventAnalyseNoAtta = PreventAnalyseNoAtta.Value;
                if (ActionOnMissingData != null) jobDLPAnalyse.ActionOnMissingData = ActionOnMissingData.Value;
                if (EnableLiveDataCollect != null) jobDLPAnalyse.EnableLiveDataCollect = EnableLiveDataCollect.Value;
            }
            // Method is also written in the JobCrypt block. A transfer object passes the same
            // value to whichever of the two classes the entity belongs to.
            if (job is TC.JobDlpAi jobDlpAi)
            {
                if (Confidence != null) jobDlpAi.Confidence = Confidence.Value;
                if (Probable != null) jobDlpAi.Probable = Probable.Value;
                if (Method != null) jobDlpAi.Method = Method.Value;
            }
            if (job is TC.JobDkimValidate jobDkimValidate)
            {
                if (AlternativeDns != null) jobDkimValidate.AlternativeDns = AlternativeDns;
                if (MustContainDkimHeader != null) jobDkimValidate.MustContainDkimHeader = MustContainDkimHeader.Value;
                if (MustHaveSingleDkimHeader != null) jobDkimValidate.MustHaveSingleDkimHeader = MustHaveSingleDkimHeader.Value;
                if (Validation != null) jobDkimValidate.Validation = Validation.Value;
                if (DebugPublicKey != null) jobDkimValidate.DebugPublicKey = DebugPublicKey;
                if (RemoveHeadersOnSuccess != null) jobDkimValidate.RemoveHeadersOnSuccess = RemoveHeadersOnSuccess.Value;
            }
            // While the key is in protected form, PrivateKey is null and the entity keeps its
            // stored key. Only the plain form is written here.
            if (job is TC.JobDkimCreate jobDkimCreate)
            {
                if (PrivateKey != null) jobDkimCreate.PrivateKey = PrivateKey;
                if (Domain != null) jobDkimCreate.Domain = Domain;
                if (Selector != null) jobDkimCreate.Selector = Selector;
                if (HeaderFields != null) jobDkimCreate.HeaderFields = ConvertSellenorWStringArray(HeaderFields);
                if (HashAlgorithm != null) jobDkimCreate.HashAlgorithm = HashAlgorithm.Value;
                if (CanonTypeHeader != null) jobDkimCreate.CanonTypeHeader = CanonTypeHeader.Value;
                if (CanonTypeBody != null) jobDkimCreate.CanonTypeBody = CanonTypeBody.Value;
                if (BodyMaxLength != null) jobDkimCreate.BodyMaxLength = BodyMaxLength.Value;
                if (RemoveOtherDkimHeaders != null) jobDkimCreate.RemoveOtherDkimHeaders = RemoveOtherDkimHeaders.Value;
            }
            // CallTimeout and UseCallTimeout are written again for JobConvertBase below, from the
            // same fields.
            if (job is TC.JobDecompression jobDecompression)
            {
                if (CallTimeout != null) jobDecompression.CallTimeout = CallTimeout.Value;
                if (UseCallTimeout != null) jobDecompression.UseCallTimeout = UseCallTimeout.Value;
            }
            if (job is TC.JobDCC jobDCC)
            {
                if (ResultThreshold != null) jobDCC.ResultThreshold = ResultThreshold.Value;
            }
            // Threshold is shared with JobCWContent.
            if (job is TC.JobCWXBlock jobCWXBlock)
            {
                if (Threshold != null) jobCWXBlock.Threshold = Threshold.Value;
                if (CheckInArchives != null) jobCWXBlock.CheckInArchives = CheckInArchives.Value;
            }
            if (job is TC.JobCWRecipientCount jobCWRecipientCount)
            {
                if (RecipientsLimit != null) jobCWRecipientCount.RecipientsLimit = RecipientsLimit.Value;
            }
            // The four search and excerpt flags are written again in the JobCWContent block below,
            // from the same fields.
            if (job is TC.JobCWCreditCard jobCWCreditCard)
            {
                if (SearchInAttachments != null) jobCWCreditCard.SearchInAttachments = SearchInAttachments.Value;
                if (SearchInArchives != null) jobCWCreditCard.SearchInArchives = SearchInArchives.Value;
                if (SearchInBody != null) jobCWCreditCard.SearchInBody = SearchInBody.Value;
                if (SearchInSubject != null) jobCWCreditCard.SearchInSubject = SearchInSubject.Value;
                if (ExcerptText != null) jobCWCreditCard.ExcerptText = ExcerptText.Value;
            }
            if (job is TC.JobCWContent jobCWContent)
            {
                if (SearchInAttachments != null) jobCWContent.SearchInAttachments = SearchInAttachments.Value;
                if (SearchInBody != null) jobCWContent.SearchInBody = SearchInBody.Value;
                if (SearchInSubject != null) jobCWContent.SearchInSubject = SearchInSubject.Value;
                if (SearchInHeader != null) jobCWContent.SearchInHeader = SearchInHeader.Value;
                if (ExcerptText != null) jobCWContent.ExcerptText = ExcerptText.Value;
                if (Extraction != null) jobCWContent.Extraction = Extraction.Value;
                if (Threshold != null) jobCWContent.Threshold = Threshold.Value;
                if (Filter != null) jobCWContent.Filter = Filter.Value;
                if (FilterCharacters != null) jobCWContent.FilterCharacters = FilterCharacters;
                if (SearchInArchives != null) jobCWContent.SearchInArchives = SearchInArchives.Value;
            }
            if (job is TC.JobCWClean jobCWClean)
            {
                if (BodyHandling != null) jobCWClean.BodyHandling = BodyHandling.Value;
                if (HeaderPatterns != null) jobCWClean.HeaderPatterns = ConvertSellenorWStringArray(HeaderPatterns);
            }
            // AddSMTPRegExRecips is the same field that the JobSimpleAction block reads above.
            if (job is TC.JobCWAddress jobCWAddress)
            {
                if (VrfyRecipientsDir != null) jobCWAddress.VrfyRecipientsDir = VrfyRecipientsDir.Value;
                if (VrfyRecipientsADAM != null) jobCWAddress.VrfyRecipientsADAM = VrfyRecipientsADAM.Value;
                if (AddSMTPRegExRecips != null) jobCWAddress.AddSMTPRegExRecips = AddSMTPRegExRecips.Value;
            }
            if (job is TC.JobCryptProImport jobCryptProImport)
            {
                if (SearchInArchives != null) jobCryptProImport.SearchInArchives = SearchInArchives.Value;
                if (UseKeyManager != null) jobCryptProImport.UseKeyManager = UseKeyManager.Value;
                if (UseWinCert != null) jobCryptProImport.UseWinCert = UseWinCert.Value;
                if (ImportSMIME != null) jobCryptProImport.ImportSMIME = ImportSMIME.Value;
                if (ImportPGP != null) jobCryptProImport.ImportPGP = ImportPGP.Value;
                if (ConvertMailToMIME != null) jobCryptProImport.ConvertMailToMIME = ConvertMailToMIME.Value;
                if (IgnoreFormatErrors != null) jobCryptProImport.IgnoreFormatErrors = IgnoreFormatErrors.Value;
            }
            // Method and Tenant go to every JobCrypt entity. The nested tests then add the members
            // of the outgoing, incoming and import variants.
            if (job is TC.JobCrypt jobCrypt)
            {
                if (Method != null) jobCrypt.Method = Method.Value;
                if (Tenant != null) jobCrypt.Tenant = Tenant;
                // ActOnEncrypted, SendUserParameters, IgnoreCertificatePurpose and
                // AllowInvalidCertsForSig come from the same fields that the PDF job blocks read.
                if (job is TC.JobCryptOutgoing jobCryptOutgoing)
                {
                    if (KeepTextbodyOnly != null) jobCryptOutgoing.KeepTextbodyOnly = KeepTextbodyOnly.Value;
                    if (SplitByEncryptors != null) jobCryptOutgoing.SplitByEncryptors = SplitByEncryptors.Value;
                    if (MailHandling != null) jobCryptOutgoing.MailHandling = MailHandling.Value;
                    if (ActOnEncrypted != null) jobCryptOutgoing.ActOnEncrypted = ActOnEncrypted.Value;
                    if (RequireKey != null) jobCryptOutgoing.RequireKey = RequireKey.Value;
                    if (UseMap != null) jobCryptOutgoing.UseMap = UseMap.Value;
                    if (UseGlobalMap != null) jobCryptOutgoing.UseGlobalMap = UseGlobalMap.Value;
                    if (MapBeforeSelf != null) jobCryptOutgoing.MapBeforeSelf = MapBeforeSelf.Value;
                    if (ActOnSLAMA != null) jobCryptOutgoing.ActOnSLAMA = ActOnSLAMA.Value;
                    if (ActOnSigned != null) jobCryptOutgoing.ActOnSigned = ActOnSigned.Value;
                    if (ActOnTnef != null) jobCryptOutgoing.ActOnTnef = ActOnTnef.Value;
                    if (HeaderHandling != null) jobCryptOutgoing.HeaderHandling = HeaderHandling.Value;
                    if (ClientHandling != null) jobCryptOutgoing.ClientHandling = ClientHandling.Value;
                    if (RemoveHtmlBodies != null) jobCryptOutgoing.RemoveHtmlBodies = RemoveHtmlBodies.Value;
                    if (SendUserParameters != null) jobCryptOutgoing.SendUserParameters = SendUserParameters.Value;
                    if (IgnoreCertificatePurpose != null) jobCryptOutgoing.IgnoreCertificatePurpose = IgnoreCertificatePurpose.Value;
                    if (AllowInvalidCertsForEnc != null) jobCryptOutgoing.AllowInvalidCertsForEnc = AllowInvalidCertsForEnc.Value;
                    if (AllowInvalidCertsForSig != null) jobCryptOutgoing.AllowInvalidCertsForSig = AllowInvalidCertsForSig.Value;
                    if (PreferUtf8Bodies != null) jobCryptOutgoing.PreferUtf8Bodies = PreferUtf8Bodies.Value;
                    if (AllowUnknownCertsForEnc != null) jobCryptOutgoing.AllowUnknownCertsForEnc = AllowUnknownCertsForEnc.Value;
                    if (SignEvenIfNotEnc != null) jobCryptOutgoing.SignEvenIfNotEnc = SignEvenIfNotEnc.Value;
                }
                // DetachSignature, AllowUnknownCertsForVer, AllowInvalidCertsForVer and
                // NoImportOnVer are shared with JobPdfCryptVer, and BodyHandling with JobCWClean.
                // MailHandling, ActOnTnef and ClientHandling are also written for
                // JobCryptOutgoing.
                if (job is TC.JobCryptIncoming jobCryptIncoming)
                {
                    if (DetachSignature != null) jobCryptIncoming.DetachSignature = DetachSignature.Value;
                    if (MailHandling != null) jobCryptIncoming.MailHandling = MailHandling.Value;
                    if (EnforceSecurity != null) jobCryptIncoming.EnforceSecurity = EnforceSecurity.Value;
                    if (ActOnTnef != null) jobCryptIncoming.ActOnTnef = ActOnTnef.Value;
                    if (ClientHandling != null) jobCryptIncoming.ClientHandling = ClientHandling.Value;
                    if (AllowUnknownCertsForVer != null) jobCryptIncoming.AllowUnknownCertsForVer = AllowUnknownCertsForVer.Value;
                    if (AllowInvalidCertsForVer != null) jobCryptIncoming.AllowInvalidCertsForVer = AllowInvalidCertsForVer.Value;
                    if (DenyInvalidCertsForDec != null) jobCryptIncoming.DenyInvalidCertsForDec = DenyInvalidCertsForDec.Value;
                    if (NoImportOnVer != null) jobCryptIncoming.NoImportOnVer = NoImportOnVer.Value;
                    if (BodyHandling != null) jobCryptIncoming.BodyHandling = BodyHandling.Value;
                    if (SenderMustMatchSigner != null) jobCryptIncoming.SenderMustMatchSigner = SenderMustMatchSigner.Value;
                }
                if (job is TC.JobCryptImport jobCryptImport)
                {
                    if (SearchInArchives != null) jobCryptImport.SearchInArchives = SearchInArchives.Value;
                }
            }
            // Thresholds is a string here and is unrelated to the numeric Threshold.
            if (job is TC.JobCoRE jobCoRE)
            {
                if (Thresholds != null) jobCoRE.Thresholds = Thresholds;
                if (RunActionAlways != null) jobCoRE.RunActionAlways = RunActionAlways.Value;
            }
            if (job is TC.JobCopyToMailbox jobCopyToMailbox)
            {
                if (UpdateUnchanged != null) jobCopyToMailbox.UpdateUnchanged = UpdateUnchanged.Value;
                if (UseCustomFolder != null) jobCopyToMailbox.UseCustomFolder = UseCustomFolder.Value;
                if (CustomFolderName != null) jobCopyToMailbox.CustomFolderName = CustomFolderName;
                if (SubjectExtensionType != null) jobCopyToMailbox.SubjectExtensionType = SubjectExtensionType.Value;
                if (SubjectExtension != null) jobCopyToMailbox.SubjectExtension = SubjectExtension;
                if (CreateOneCopyOnly != null) jobCopyToMailbox.CreateOneCopyOnly = CreateOneCopyOnly.Value;
                if (CustomFolderType != null) jobCopyToMailbox.CustomFolderType = CustomFolderType.Value;
                if (ReplaceMethod != null) jobCopyToMailbox.ReplaceMethod = ReplaceMethod.Value;
                if (TargetMailbox != null) jobCopyToMailbox.TargetMailbox = TargetMailbox.Value;
            }
            if (job is TC.JobConnectWorkflow jobConnectWorkflow)
            {
                if (ActionType != null) jobConnectWorkflow.ActionType = ActionType.Value;
                if (WorkflowName != null) jobConnectWorkflow.WorkflowName = WorkflowName;
                if (TaskName != null) jobConnectWorkflow.TaskName = TaskName;
                if (FormName != null) jobConnectWorkflow.FormName = FormName;
                if (UploadBody != null) jobConnectWorkflow.UploadBody = UploadBody.Value;
                if (UploadAttachments != null) jobConnectWorkflow.UploadAttachments = UploadAttachments.Value;
                if (BodyWorkflowField != null) jobConnectWorkflow.BodyWorkflowField = BodyWorkflowField;
                if (AttachmentsWorkflowField != null) jobConnectWorkflow.AttachmentsWorkflowField = AttachmentsWorkflowField;
            }
            if (job is TC.JobConnections jobConnections)
            {
                if (CancelUploadOnError != null) jobConnections.CancelUploadOnError = CancelUploadOnError.Value;
                if (PublishFiles != null) jobConnections.PublishFiles = PublishFiles.Value;
                if (RetrieveDDL != null) jobConnections.RetrieveDDL = RetrieveDDL.Value;
                if (AddUrlToBody != null) jobConnections.AddUrlToBody = AddUrlToBody.Value;
                if (RemoveAttachments != null) jobConnections.RemoveAttachments = RemoveAttachments.Value;
                if (JobSuccessCriterion != null) jobConnections.JobSuccessCriterion = JobSuccessCriterion.Value;
            }
            // CallTimeout and UseCallTimeout are shared with JobDecompression. The size limits and
            // their Use switches are written independently, so a limit can be sent without
            // touching its switch.
            if (job is TC.JobConvertBase jobConvertBase)
            {
                if (AttachmentSizeMax != null) jobConvertBase.AttachmentSizeMax = AttachmentSizeMax.Value;
                if (AttachmentSizeMin != null) jobConvertBase.AttachmentSizeMin = AttachmentSizeMin.Value;
                if (UseAttachmentMaxSize != null) jobConvertBase.UseAttachmentMaxSize = UseAttachmentMaxSize.Value;
                if (UseAttachmentMinSize != null) jobConvertBase.UseAttachmentMinSize = UseAttachmentMinSize.Value;
                if (UseFileType != null) jobConvertBase.UseFileType = UseFileType.Value;
                if (KeepOriginal != null) jobConvertBase.KeepOriginal = KeepOriginal.Value;
                if (IncludeLinkedAttas != null) jobConvertBase.IncludeLinkedAttas = IncludeLinkedAttas.Value;
                if (CallTimeout != null) jobConvertBase.CallTimeout = CallTimeout.Value;
                if (MaxSizeRatio != null) jobConvertBase.MaxSizeRatio = MaxSizeRatio.Value;
                if (UseMaxSizeRatio != null) jobConvertBase.UseMaxSizeRatio = UseMaxSizeRatio.Value;
                if (UseCallTimeout != null) jobConvertBase.UseCallTimeout = UseCallTimeout.Value;
                if (RemoveOriginalExt != null) jobConvertBase.RemoveOriginalExt = RemoveOriginalExt.Value;
                if (SingleOutputFile != null) jobConvertBase.SingleOutputFile = SingleOutputFile.Value;
                if (SingleOutputFileName != null) jobConvertBase.SingleOutputFileName = SingleOutputFileName;
                if (SingleConversionFailProducesError != null) jobConvertBase.SingleConversionFailProducesError = SingleConversionFailProducesError.Value;
                // FileExtension reaches only JobConvertCmdline entities, after the JobConvertBase
                // members above.
                if (job is TC.JobConvertCmdline jobConvertCmdline)
                {
                    if (FileExtension != null) jobConvertCmdline.FileExtension = FileExtension;
                }
            }
            if (job is TC.JobClerkAction jobClerkAction)
            {
                if (MaxDeputyCascading != null) jobClerkAction.MaxDeputyCascading = MaxDeputyCascading.Value;
                if (AlwaysProcessOnResend != null) jobClerkAction.AlwaysProcessOnResend = AlwaysProcessOnResend.Value;
            }
            if (job is TC.JobCheckServerProc jobCheckServerProc)
            {
                if (InvalidNotifyAdmin != null) jobCheckServerProc.InvalidNotifyAdmin = InvalidNotifyAdmin.Value;
                if (SelfNotifyAdmin != null) jobCheckServerProc.SelfNotifyAdmin = SelfNotifyAdmin.Value;
            }
            if (job is TC.JobBridgeGenericEP jobBridgeGenericEP)
            {
                if (ModifyMail != null) jobBridgeGenericEP.ModifyMail = ModifyMail.Value;
                if (ReplaceAttachment != null) jobBridgeGenericEP.ReplaceAttachment = ReplaceAttachment.Value;
                if (AttachmentSuffix != null) jobBridgeGenericEP.AttachmentSuffix = AttachmentSuffix;
                if (PrependUrl != null) jobBridgeGenericEP.PrependUrl = PrependUrl.Value;
            }
            // ConnectionString is null while protected, in which case the stored connection string
            // stays. Only the plain form is written.
            if (job is TC.JobBridgeAzureBlob jobBridgeAzureBlob)
            {
                if (ConnectionString != null) jobBridgeAzureBlob.ConnectionString = ConnectionString;
                if (BlobContainerName != null) jobBridgeAzureBlob.BlobContainerName = BlobContainerName;
                if (BlobRelativePath != null) jobBridgeAzureBlob.BlobRelativePath = BlobRelativePath;
                if (BlobNameTemplate != null) jobBridgeAzureBlob.BlobNameTemplate = BlobNameTemplate;
                if (OverwriteExisting != null) jobBridgeAzureBlob.OverwriteExisting = OverwriteExisting.Value;
                if (ExportAttachments != null) jobBridgeAzureBlob.ExportAttachments = ExportAttachments.Value;
            }
            // JobWDVirus members go to every virus job class, JobAVAPI included, before the nested
            // JobAVAPI block.
            if (job is TC.JobWDVirus jobWDVirus)
            {
                if (SearchInArchives != null) jobWDVirus.SearchInArchives = SearchInArchives.Value;
                if (SearchInBody != null) jobWDVirus.SearchInBody = SearchInBody.Value;
                if (CleanVirus != null) jobWDVirus.CleanVirus = CleanVirus.Value;
                if (UseMD5Hash != null) jobWDVirus.UseMD5Hash = UseMD5Hash.Value;
                if (UseSHA256 != null) jobWDVirus.UseSHA256 = UseSHA256.Value;
                if (UseSHA512 != null) jobWDVirus.UseSHA512 = UseSHA512.Value;
                if (ScanMode != null) jobWDVirus.ScanMode = ScanMode.Value;
                if (job is TC.JobAVAPI jobAVAPI)
                {
                    // RescanStartTimes is held as a string and converted with ConvertSellenorTimer
                    // on the way into the entity.
                    if (RescanStartTimes != null) jobAVAPI.RescanStartTimes = ConvertSellenorTimer(RescanStartTimes);
                    if (SMTPInjectEnabled != null) jobAVAPI.SMTPInjectEnabled = SMTPInjectEnabled.Value;
                    // For JobAVAPI, the entity's SMTPServer is a string and takes its value from
                    // the suffixed field SMTPServer_wstr.
                    if (SMTPServer_wstr != null) jobAVAPI.SMTPServer = SMTPServer_wstr;
                    if (SMTPPort != null) jobAVAPI.SMTPPort = SMTPPort.Value;
                    if (UseScheduledMode != null) jobAVAPI.UseScheduledMode = UseScheduledMode.Value;
                }
            }
        }

        /// <summary>
        /// Writes the linked objects back as FillAutomatically reads them: a member with an export
        /// entry is embedded (created when missing, of the schema the object names) from its object,
        /// one with a null entry linked to the referenced object; without an entry, or with nothing
        /// sent, the stored link stays.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // Same cast as in ExportToGeminiObject; an entity that is not a job throws
            // InvalidCastException.
            var job = (TC.JobBase)entity;
            // The base links are written first. The job-wide links follow for every job class,
            // then the per-class blocks, using the same independent type tests as
            // ExportToGeminiObject.
            base.ExportReferencedObjects(ctx, job);
            // Each call passes the member key, the embedded object, its _Ref twin, and, as the
            // third type argument, the TC class for that member. Condition goes out as
            // TC.CndLogical although its transfer type is ConditionBase.
            ExportSingle<ConditionBase, ConditionBase.ReferenceObject, TC.CndLogical>(ctx, job, TC.JobBase.MemberSchema.Condition, Condition, Condition_Ref);
            ExportSingle<SLAMA, SLAMA.ReferenceObject, TC.SLAMA>(ctx, job, TC.JobBase.MemberSchema.ECSLAMASen, ECSLAMASen, ECSLAMASen_Ref);
            ExportSingle<SLAMA, SLAMA.ReferenceObject, TC.SLAMA>(ctx, job, TC.JobBase.MemberSchema.ECSLAMARec, ECSLAMARec, ECSLAMARec_Ref);
            // Chain has no export entry from the constructor, only an import one.
            ExportSingle<ChainBase, ChainBase.ReferenceObject, TC.ChainBase>(ctx, job, TC.JobBase.MemberSchema.Chain, Chain, Chain_Ref);
            // ExportMulti is the list counterpart of ExportSingle: it takes a list of objects and
            // a list of references for one member.
            ExportMulti<ToolServer, ToolServer.ReferenceObject, TC.ToolServer>(ctx, job, TC.JobBase.MemberSchema.ExcludedServers, ExcludedServers, ExcludedServers_Ref);
            ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobBase.MemberSchema.ASJobSuccessful, ASJobSuccessful, ASJobSuccessful_Ref);
            ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobBase.MemberSchema.ASJobError, ASJobError, ASJobError_Ref);
            ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobBase.MemberSchema.ASJobRestricted, ASJobRestricted, ASJobRestricted_Ref);
            ExportSingle<PwdMgmtJob, PwdMgmtJob.ReferenceObject, TC.PwdMgmtJob>(ctx, job, TC.JobBase.MemberSchema.PasswordManagement, PasswordManagement, PasswordManagement_Ref);
            // CndJobExecuted shares the transfer type ConditionBase with Condition but goes out as
            // TC.CndJobExecuted. The constructor lists it in neither loop.
            ExportSingle<ConditionBase, ConditionBase.ReferenceObject, TC.CndJobExecuted>(ctx, job, TC.JobBase.MemberSchema.CndJobExecuted, CndJobExecuted, CndJobExecuted_Ref);
            if (job is TC.JobWebCryptSMTP)
            {
                ExportSingle<SMTPConnection, SMTPConnection.ReferenceObject, TC.SMTPConnection>(ctx, job, TC.JobWebCryptSMTP.MemberSchema.SMTPServer, SMTPServer_SMTPConnection, SMTPServer_SMTPConnection_Ref);
            }
            if (job is TC.JobWDUrlScan)
            {
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegEx>(ctx, job, TC.JobWDUrlScan.MemberSchema.UrlRegEx, UrlRegEx, UrlRegEx_Ref);
                ExportMulti<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPUrlScan>(ctx, job, TC.JobWDUrlScan.MemberSchema.UsedScanners, UsedScanners_EPUrlScan, UsedScanners_EPUrlScan_Ref);
            }
            if (job is TC.JobWDPdfProtect)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPPdfAnalyzer>(ctx, job, TC.JobWDPdfProtect.MemberSchema.Engine, Engine_EPPdfAnalyzer, Engine_EPPdfAnalyzer_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDPdfProtect.MemberSchema.ASPDFLoadError, ASPDFLoadError, ASPDFLoadError_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaWDPDFP>(ctx, job, TC.JobWDPdfProtect.MemberSchema.AttachmentFilter, AttachmentFilter_FPSlamaAttaWDPDFP, AttachmentFilter_FPSlamaAttaWDPDFP_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaWDPDFPArch>(ctx, job, TC.JobWDPdfProtect.MemberSchema.ArchiveSlama, ArchiveSlama_FPSlamaWDPDFPArch, ArchiveSlama_FPSlamaWDPDFPArch_Ref);
            }
            if (job is TC.JobWDMailSize)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDMailSize.MemberSchema.ASSizeRestriction, ASSizeRestriction, ASSizeRestriction_Ref);
            }
            if (job is TC.JobWDFPSize)
            {
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaSize>(ctx, job, TC.JobWDFPSize.MemberSchema.FPSlamasSize, FPSlamasSize, FPSlamasSize_Ref);
                // Uses the same ASSizeRestriction fields as the JobWDMailSize block above.
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDFPSize.MemberSchema.ASSizeRestriction, ASSizeRestriction, ASSizeRestriction_Ref);
            }
            if (job is TC.JobWDFP)
            {
                // JobCWContent reuses FPSlama and ArchiveSlama_FPSlama below, with the same TC
                // class.
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlama>(ctx, job, TC.JobWDFP.MemberSchema.FPSlama, FPSlama, FPSlama_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDFP.MemberSchema.ASFPRestriction, ASFPRestriction, ASFPRestriction_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlama>(ctx, job, TC.JobWDFP.MemberSchema.ArchiveSlama, ArchiveSlama_FPSlama, ArchiveSlama_FPSlama_Ref);
            }
            if (job is TC.JobWDCleanMacro)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPOfficeAnalyzer>(ctx, job, TC.JobWDCleanMacro.MemberSchema.Engine, Engine_EPOfficeAnalyzer, Engine_EPOfficeAnalyzer_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaWDMacro>(ctx, job, TC.JobWDCleanMacro.MemberSchema.AttachmentFilter, AttachmentFilter_FPSlamaAttaWDMacro, AttachmentFilter_FPSlamaAttaWDMacro_Ref);
            }
            if (job is TC.JobWDChecker)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDChecker.MemberSchema.ASCheckRestricted, ASCheckRestricted, ASCheckRestricted_Ref);
            }
            if (job is TC.JobUserRequest)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobUserRequest.MemberSchema.ASUserRequest, ASUserRequest, ASUserRequest_Ref);
            }
            if (job is TC.JobTrailer)
            {
                // Footers is the one member exported through the plain ExportInfo that the
                // constructor set.
                ExportMulti<TrailerDocument, TrailerDocument.ReferenceObject, TC.TrailerDocument>(ctx, job, TC.JobTrailer.MemberSchema.Footers, Footers, Footers_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobTrailer.MemberSchema.ASTrailerSuccess, ASTrailerSuccess, ASTrailerSuccess_Ref);
                ExportMulti<TrailerAtta, TrailerAtta.ReferenceObject, TC.TrailerAtta>(ctx, job, TC.JobTrailer.MemberSchema.Attachments, Attachments, Attachments_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegExHeaderTrailer>(ctx, job, TC.JobTrailer.MemberSchema.Selectors, Selectors, Selectors_Ref);
            }
            if (job is TC.JobTestBase)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobTestBase.MemberSchema.ASTest, ASTest, ASTest_Ref);
            }
            if (job is TC.JobSpam)
            {
                ExportMulti<SpamCritBase, SpamCritBase.ReferenceObject, TC.SpamComCritBase>(ctx, job, TC.JobSpam.MemberSchema.CombinedCriteria, CombinedCriteria, CombinedCriteria_Ref);
                ExportMulti<SpamCritBase, SpamCritBase.ReferenceObject, TC.SpamDefCritBase>(ctx, job, TC.JobSpam.MemberSchema.DefinitiveCriteria, DefinitiveCriteria, DefinitiveCriteria_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobSpam.MemberSchema.ASSpamMedium, ASSpamMedium, ASSpamMedium_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobSpam.MemberSchema.ASSpamHigh, ASSpamHigh, ASSpamHigh_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobSpam.MemberSchema.ASSpamLow, ASSpamLow, ASSpamLow_Ref);
            }
            if (job is TC.JobSimpleAction)
            {
                // The four RegEx lists are exported with the same TC classes here and in the
                // JobCWAddress block.
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegEx>(ctx, job, TC.JobSimpleAction.MemberSchema.RegExSender, RegExSender, RegExSender_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegEx>(ctx, job, TC.JobSimpleAction.MemberSchema.RegExRecipients, RegExRecipients, RegExRecipients_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegExHeader>(ctx, job, TC.JobSimpleAction.MemberSchema.RegExHeaders, RegExHeaders, RegExHeaders_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegExBody>(ctx, job, TC.JobSimpleAction.MemberSchema.RegExBodies, RegExBodies, RegExBodies_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobSimpleAction.MemberSchema.ASDone, ASDone, ASDone_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPMatchCallback>(ctx, job, TC.JobSimpleAction.MemberSchema.Callback, Callback, Callback_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlama>(ctx, job, TC.JobSimpleAction.MemberSchema.AttaSelector, AttaSelector, AttaSelector_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegExAttachmentContent>(ctx, job, TC.JobSimpleAction.MemberSchema.RegExAttaContent, RegExAttaContent, RegExAttaContent_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegExAttachmentName>(ctx, job, TC.JobSimpleAction.MemberSchema.RegExAttaName, RegExAttaName, RegExAttaName_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPStellentExcerpter>(ctx, job, TC.JobSimpleAction.MemberSchema.StellentExcerpter, StellentExcerpter, StellentExcerpter_Ref);
            }
            if (job is TC.JobSharePoint)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPSharePoint>(ctx, job, TC.JobSharePoint.MemberSchema.EP, EP_EPSharePoint, EP_EPSharePoint_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobSharePoint.MemberSchema.ASSPSuccess, ASSPSuccess, ASSPSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobSharePoint.MemberSchema.ASSPFailure, ASSPFailure, ASSPFailure_Ref);
                ExportMulti<KeyValueMap, KeyValueMap.ReferenceObject, TC.KeyValueSP>(ctx, job, TC.JobSharePoint.MemberSchema.KeyValueMap, KeyValueMap, KeyValueMap_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaSP>(ctx, job, TC.JobSharePoint.MemberSchema.AttachmentFilter, AttachmentFilter_FPSlamaAttaSP, AttachmentFilter_FPSlamaAttaSP_Ref);
            }
            if (job is TC.JobSafe)
            {
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaSafe>(ctx, job, TC.JobSafe.MemberSchema.AttachmentCondition, AttachmentCondition_FPSlamaAttaSafe, AttachmentCondition_FPSlamaAttaSafe_Ref);
                // SafeDatabase goes out as TC.LocationBase, as RetainDatabase does for
                // JobClerkJournal.
                ExportSingle<LocationBase, LocationBase.ReferenceObject, TC.LocationBase>(ctx, job, TC.JobSafe.MemberSchema.SafeDatabase, SafeDatabase, SafeDatabase_Ref);
            }
            if (job is TC.JobRichtextToMime)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess, ASRichTextToMimeSuccess, ASRichTextToMimeSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobRichtextToMime.MemberSchema.ASRichTextToMimeError, ASRichTextToMimeError, ASRichTextToMimeError_Ref);
            }
            if (job is TC.JobRPost)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobRPost.MemberSchema.ASRPostSuccess, ASRPostSuccess, ASRPostSuccess_Ref);
            }
            if (job is TC.JobRemoteProcess)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPRemoteProcess>(ctx, job, TC.JobRemoteProcess.MemberSchema.Connection, Connection, Connection_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobRemoteProcess.MemberSchema.ActionSuccess, ActionSuccess, ActionSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobRemoteProcess.MemberSchema.ActionRestricted, ActionRestricted, ActionRestricted_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobRemoteProcess.MemberSchema.ActionError, ActionError, ActionError_Ref);
            }
            if (job is TC.JobPdfCryptVer)
            {
                // The same Engine_EPPdfCrypt2 fields serve JobPdfCryptVer, JobPdfCryptSigEnc and
                // JobPdfCrypt2.
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPPdfCrypt2>(ctx, job, TC.JobPdfCryptVer.MemberSchema.Engine, Engine_EPPdfCrypt2, Engine_EPPdfCrypt2_Ref);
            }
            if (job is TC.JobPdfCryptSigEnc)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPPdfCrypt2>(ctx, job, TC.JobPdfCryptSigEnc.MemberSchema.Engine, Engine_EPPdfCrypt2, Engine_EPPdfCrypt2_Ref);
                ExportSingle<PdfRestrictions, PdfRestrictions.ReferenceObject, TC.PdfRestrictions>(ctx, job, TC.JobPdfCryptSigEnc.MemberSchema.Restrictions, Restrictions, Restrictions_Ref);
            }
            if (job is TC.JobPdfCrypt2)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPPdfCrypt2>(ctx, job, TC.JobPdfCrypt2.MemberSchema.Engine, Engine_EPPdfCrypt2, Engine_EPPdfCrypt2_Ref);
                // Restrictions, written at the end of this block, is the same field that the
                // JobPdfCryptSigEnc block passes.
                ExportSingle<PdfCrypt2Tpl, PdfCrypt2Tpl.ReferenceObject, TC.PdfCrypt2TplResultMail>(ctx, job, TC.JobPdfCrypt2.MemberSchema.ResultMailBody, ResultMailBody, ResultMailBody_Ref);
                ExportSingle<PdfCrypt2Tpl, PdfCrypt2Tpl.ReferenceObject, TC.PdfCrypt2TplHeader>(ctx, job, TC.JobPdfCrypt2.MemberSchema.Header, Header, Header_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaPdfC2>(ctx, job, TC.JobPdfCrypt2.MemberSchema.AttachmentCondition, AttachmentCondition_FPSlamaAttaPdfC2, AttachmentCondition_FPSlamaAttaPdfC2_Ref);
                ExportSingle<PdfRestrictions, PdfRestrictions.ReferenceObject, TC.PdfRestrictions>(ctx, job, TC.JobPdfCrypt2.MemberSchema.Restrictions, Restrictions, Restrictions_Ref);
            }
            if (job is TC.JobPDFCrypt)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPPDFCrypt>(ctx, job, TC.JobPDFCrypt.MemberSchema.MyEPPDFCrypt, MyEPPDFCrypt, MyEPPDFCrypt_Ref);
                // JobPDFCrypt reuses ASDone, shared with JobSimpleAction, and ASError, shared with
                // JobCrypt and JobArchive.
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobPDFCrypt.MemberSchema.ASDone, ASDone, ASDone_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobPDFCrypt.MemberSchema.ASError, ASError, ASError_Ref);
            }
            if (job is TC.JobJournaling)
            {
                ExportSingle<AddressListBase, AddressListBase.ReferenceObject, TC.AddressList>(ctx, job, TC.JobJournaling.MemberSchema.RecipientList, RecipientList, RecipientList_Ref);
            }
            if (job is TC.JobIDGard)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPIDGard>(ctx, job, TC.JobIDGard.MemberSchema.EP, EP_EPIDGard, EP_EPIDGard_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobIDGard.MemberSchema.ASIDGSuccess, ASIDGSuccess, ASIDGSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobIDGard.MemberSchema.ASIDGFailure, ASIDGFailure, ASIDGFailure_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaIDG>(ctx, job, TC.JobIDGard.MemberSchema.AttachmentFilter, AttachmentFilter_FPSlamaAttaIDG, AttachmentFilter_FPSlamaAttaIDG_Ref);
            }
            if (job is TC.JobExtractVariable)
            {
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.ExtractedVariable>(ctx, job, TC.JobExtractVariable.MemberSchema.Variables, Variables, Variables_Ref);
            }
            if (job is TC.JobDLPReview)
            {
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaDLPRev>(ctx, job, TC.JobDLPReview.MemberSchema.AttachmentCondition, AttachmentCondition_FPSlamaAttaDLPRev, AttachmentCondition_FPSlamaAttaDLPRev_Ref);
            }
            if (job is TC.JobDLPCollect)
            {
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaDLPCol>(ctx, job, TC.JobDLPCollect.MemberSchema.AttachmentCondition, AttachmentCondition_FPSlamaAttaDLPCol, AttachmentCondition_FPSlamaAttaDLPCol_Ref);
                ExportSingle<DLPCollectConfig, DLPCollectConfig.ReferenceObject, TC.DLPCollectConfig>(ctx, job, TC.JobDLPCollect.MemberSchema.CollectConfig, CollectConfig, CollectConfig_Ref);
            }
            if (job is TC.JobDLPAnalyse)
            {
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaDLPAna>(ctx, job, TC.JobDLPAnalyse.MemberSchema.AttachmentCondition, AttachmentCondition_FPSlamaAttaDLPAna, AttachmentCondition_FPSlamaAttaDLPAna_Ref);
                // CollectConfig is the field that JobDLPCollect also passes above. Both blocks
                // link it.
                ExportSingle<DLPCollectConfig, DLPCollectConfig.ReferenceObject, TC.DLPCollectConfig>(ctx, job, TC.JobDLPAnalyse.MemberSchema.CollectConfig, CollectConfig, CollectConfig_Ref);
                ExportMulti<DLPCritBase, DLPCritBase.ReferenceObject, TC.DLPCritBase>(ctx, job, TC.JobDLPAnalyse.MemberSchema.AnalyseCriteria, AnalyseCriteria, AnalyseCriteria_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted, ASDLPAUnrestricted, ASDLPAUnrestricted_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobDLPAnalyse.MemberSchema.ASDLPAWarning, ASDLPAWarning, ASDLPAWarning_Ref);
            }
            if (job is TC.JobDlpAi)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobDlpAi.MemberSchema.ASProbable, ASProbable, ASProbable_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPAiClassifier>(ctx, job, TC.JobDlpAi.MemberSchema.Classifier, Classifier, Classifier_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPAiGuardrail>(ctx, job, TC.JobDlpAi.MemberSchema.Guardrail, Guardrail, Guardrail_Ref);
                ExportSingle<KeyValueMap, KeyValueMap.ReferenceObject, TC.NamedPrompt>(ctx, job, TC.JobDlpAi.MemberSchema.UsedPrompt, UsedPrompt, UsedPrompt_Ref);
            }
            if (job is TC.JobDecompression)
            {
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaDecomp>(ctx, job, TC.JobDecompression.MemberSchema.FileSelector, FileSelector, FileSelector_Ref);
                ExportSingle<DecompressionOptions, DecompressionOptions.ReferenceObject, TC.DecompressionOptions>(ctx, job, TC.JobDecompression.MemberSchema.Options, Options_DecompressionOptions, Options_DecompressionOptions_Ref);
            }
            if (job is TC.JobDCC)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobDCC.MemberSchema.ASDCCRestriction, ASDCCRestriction, ASDCCRestriction_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPDCC>(ctx, job, TC.JobDCC.MemberSchema.DCCProg, DCCProg, DCCProg_Ref);
            }
            if (job is TC.JobCWXBlock)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCWXBlock.MemberSchema.ASImageRestriction, ASImageRestriction, ASImageRestriction_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPXBlock>(ctx, job, TC.JobCWXBlock.MemberSchema.ProgramXBlock, ProgramXBlock, ProgramXBlock_Ref);
            }
            if (job is TC.JobCWRecipientCount)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCWRecipientCount.MemberSchema.ASRecipientRestriction, ASRecipientRestriction, ASRecipientRestriction_Ref);
            }
            if (job is TC.JobCWCreditCard)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPCreditCard>(ctx, job, TC.JobCWCreditCard.MemberSchema.EP, EP_EPCreditCard, EP_EPCreditCard_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlama>(ctx, job, TC.JobCWCreditCard.MemberSchema.AttachmentSelection, AttachmentSelection, AttachmentSelection_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlama>(ctx, job, TC.JobCWCreditCard.MemberSchema.ArchiveExclusion, ArchiveExclusion, ArchiveExclusion_Ref);
                ExportSingle<CreditCardOptions, CreditCardOptions.ReferenceObject, TC.CreditCardOptions>(ctx, job, TC.JobCWCreditCard.MemberSchema.Options, Options_CreditCardOptions, Options_CreditCardOptions_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCWCreditCard.MemberSchema.ASFound, ASFound, ASFound_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPStellentExcerpter>(ctx, job, TC.JobCWCreditCard.MemberSchema.StellentExcerpter, StellentExcerpter, StellentExcerpter_Ref);
            }
            if (job is TC.JobCWContent)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCWContent.MemberSchema.ASContentRestriction, ASContentRestriction, ASContentRestriction_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlama>(ctx, job, TC.JobCWContent.MemberSchema.ArchiveSlama, ArchiveSlama_FPSlama, ArchiveSlama_FPSlama_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlama>(ctx, job, TC.JobCWContent.MemberSchema.FPSlama, FPSlama, FPSlama_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPStellentExcerpter>(ctx, job, TC.JobCWContent.MemberSchema.StellentExcerpter, StellentExcerpter, StellentExcerpter_Ref);
                ExportMulti<WordList, WordList.ReferenceObject, TC.WordList>(ctx, job, TC.JobCWContent.MemberSchema.ForbiddenWordLists, ForbiddenWordLists, ForbiddenWordLists_Ref);
                ExportMulti<WordList, WordList.ReferenceObject, TC.WordList>(ctx, job, TC.JobCWContent.MemberSchema.AllowedWordLists, AllowedWordLists, AllowedWordLists_Ref);
            }
            if (job is TC.JobCWAddress)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCWAddress.MemberSchema.ASAddressRestriction, ASAddressRestriction, ASAddressRestriction_Ref);
                ExportSingle<SMTPConnection, SMTPConnection.ReferenceObject, TC.SMTPConnection>(ctx, job, TC.JobCWAddress.MemberSchema.SMTPProbe, SMTPProbe, SMTPProbe_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegEx>(ctx, job, TC.JobCWAddress.MemberSchema.RegExSender, RegExSender, RegExSender_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegEx>(ctx, job, TC.JobCWAddress.MemberSchema.RegExRecipients, RegExRecipients, RegExRecipients_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegExHeader>(ctx, job, TC.JobCWAddress.MemberSchema.RegExHeaders, RegExHeaders, RegExHeaders_Ref);
                ExportMulti<RegEx, RegEx.ReferenceObject, TC.RegExBody>(ctx, job, TC.JobCWAddress.MemberSchema.RegExBodies, RegExBodies, RegExBodies_Ref);
            }
            if (job is TC.JobCryptProImport)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCryptProImport.MemberSchema.ASCryptProImportFailed, ASCryptProImportFailed, ASCryptProImportFailed_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPWinCert>(ctx, job, TC.JobCryptProImport.MemberSchema.WinCertEngine, WinCertEngine, WinCertEngine_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPKMS>(ctx, job, TC.JobCryptProImport.MemberSchema.KMSEngine, KMSEngine, KMSEngine_Ref);
                ExportSingle<CryptProImportConf, CryptProImportConf.ReferenceObject, TC.CryptProImportConf>(ctx, job, TC.JobCryptProImport.MemberSchema.Config, Config, Config_Ref);
            }
            if (job is TC.JobCrypt)
            {
                // ASError here is the same field that JobPDFCrypt and JobArchive use.
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCrypt.MemberSchema.ASCryptSuccess, ASCryptSuccess, ASCryptSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCrypt.MemberSchema.ASError, ASError, ASError_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPCrypt>(ctx, job, TC.JobCrypt.MemberSchema.Program, Program, Program_Ref);
                // The channel map is written only for JobCryptOutgoing entities, and the ASSuccess
                // link only for JobCryptImport, both after the three links every JobCrypt gets.
                if (job is TC.JobCryptOutgoing)
                {
                    ExportMulti<CryptChannelMap, CryptChannelMap.ReferenceObject, TC.CryptChannelMap>(ctx, job, TC.JobCryptOutgoing.MemberSchema.ChannelMap, ChannelMap, ChannelMap_Ref);
                }
                if (job is TC.JobCryptImport)
                {
                    ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCryptImport.MemberSchema.ASSuccess, ASSuccess, ASSuccess_Ref);
                }
            }
            if (job is TC.JobCoRE)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobCoRE.MemberSchema.ASCoReRestriction, ASCoReRestriction, ASCoReRestriction_Ref);
                ExportSingle<ClassificatorBase, ClassificatorBase.ReferenceObject, TC.ClassificatorBase>(ctx, job, TC.JobCoRE.MemberSchema.Classificator, Classificator, Classificator_Ref);
            }
            if (job is TC.JobConnectWorkflow)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPWorkflow>(ctx, job, TC.JobConnectWorkflow.MemberSchema.EP, EP_EPWorkflow, EP_EPWorkflow_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobConnectWorkflow.MemberSchema.ASConWFSuccess, ASConWFSuccess, ASConWFSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobConnectWorkflow.MemberSchema.ASConWFFailure, ASConWFFailure, ASConWFFailure_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaWF>(ctx, job, TC.JobConnectWorkflow.MemberSchema.AttachmentFilter, AttachmentFilter_FPSlamaAttaWF, AttachmentFilter_FPSlamaAttaWF_Ref);
                ExportMulti<KeyValueMap, KeyValueMap.ReferenceObject, TC.KeyValueWF>(ctx, job, TC.JobConnectWorkflow.MemberSchema.CustomFieldMappings, CustomFieldMappings, CustomFieldMappings_Ref);
            }
            if (job is TC.JobConnections)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPConnections>(ctx, job, TC.JobConnections.MemberSchema.EP, EP_EPConnections, EP_EPConnections_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobConnections.MemberSchema.ASCONSuccess, ASCONSuccess, ASCONSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobConnections.MemberSchema.ASCONFailure, ASCONFailure, ASCONFailure_Ref);
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaCon>(ctx, job, TC.JobConnections.MemberSchema.AttachmentFilter, AttachmentFilter_FPSlamaAttaCon, AttachmentFilter_FPSlamaAttaCon_Ref);
            }
            if (job is TC.JobConvertBase)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobConvertBase.MemberSchema.ASConvertSuccess, ASConvertSuccess, ASConvertSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobConvertBase.MemberSchema.ASConvertError, ASConvertError, ASConvertError_Ref);
                // FileType goes out as plain TC.FPSlama. The nested tests then add each conversion
                // variant's member: RunApplication, or one of the two Options fields.
                ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlama>(ctx, job, TC.JobConvertBase.MemberSchema.FileType, FileType, FileType_Ref);
                if (job is TC.JobConvertCmdline)
                {
                    ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPRun>(ctx, job, TC.JobConvertCmdline.MemberSchema.RunApplication, RunApplication, RunApplication_Ref);
                }
                if (job is TC.JobConvertToPDF)
                {
                    ExportSingle<ConvPDFOptions, ConvPDFOptions.ReferenceObject, TC.ConvPDFOptions>(ctx, job, TC.JobConvertToPDF.MemberSchema.Options, Options_ConvPDFOptions, Options_ConvPDFOptions_Ref);
                }
                if (job is TC.JobCompression)
                {
                    ExportSingle<CompressionOptions, CompressionOptions.ReferenceObject, TC.CompressionOptions>(ctx, job, TC.JobCompression.MemberSchema.Options, Options_CompressionOptions, Options_CompressionOptions_Ref);
                }
            }
            if (job is TC.JobClerkJournal)
            {
                ExportSingle<LocationBase, LocationBase.ReferenceObject, TC.LocationBase>(ctx, job, TC.JobClerkJournal.MemberSchema.RetainDatabase, RetainDatabase, RetainDatabase_Ref);
            }
            if (job is TC.JobBridgeGenericEP)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobBridgeGenericEP.MemberSchema.ASBridgeSuccess, ASBridgeSuccess, ASBridgeSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobBridgeGenericEP.MemberSchema.ASBridgeRestriction, ASBridgeRestriction, ASBridgeRestriction_Ref);
                ExportSingle<InformationBase, InformationBase.ReferenceObject, TC.BridgeReplaceText>(ctx, job, TC.JobBridgeGenericEP.MemberSchema.ReplaceURLText, ReplaceURLText, ReplaceURLText_Ref);
                ExportSingle<InformationBase, InformationBase.ReferenceObject, TC.BridgeReplaceText>(ctx, job, TC.JobBridgeGenericEP.MemberSchema.ReplaceAttachmentText, ReplaceAttachmentText, ReplaceAttachmentText_Ref);
                ExportSingle<CustomProperty, CustomProperty.ReferenceObject, TC.CustomProperty>(ctx, job, TC.JobBridgeGenericEP.MemberSchema.CustomPropertyData, CustomPropertyData, CustomPropertyData_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPBridge>(ctx, job, TC.JobBridgeGenericEP.MemberSchema.BridgeEngine, BridgeEngine, BridgeEngine_Ref);
                // MailExportData is shared with the JobArchive block below.
                ExportSingle<MailExport, MailExport.ReferenceObject, TC.MailExport>(ctx, job, TC.JobBridgeGenericEP.MemberSchema.MailExportData, MailExportData, MailExportData_Ref);
            }
            if (job is TC.JobBridgeAzureBlob)
            {
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPBridgeAzureBlob>(ctx, job, TC.JobBridgeAzureBlob.MemberSchema.Engine, Engine_EPBridgeAzureBlob, Engine_EPBridgeAzureBlob_Ref);
            }
            if (job is TC.JobWDVirus)
            {
                ExportMulti<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPAntivirus>(ctx, job, TC.JobWDVirus.MemberSchema.UsedScanners, UsedScanners_EPAntivirus, UsedScanners_EPAntivirus_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDVirus.MemberSchema.ASClean, ASClean, ASClean_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDVirus.MemberSchema.ASVirus, ASVirus, ASVirus_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDVirus.MemberSchema.ASDenied, ASDenied, ASDenied_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobWDVirus.MemberSchema.ASCustom, ASCustom, ASCustom_Ref);
                // The sandbox and FP variants each add one attachment filter, and JobAVAPI adds
                // four links. All of them come after the scanners and four action links that every
                // JobWDVirus entity gets.
                if (job is TC.JobWDVirusSandbox)
                {
                    ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaWDSandbox>(ctx, job, TC.JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter, SandboxAttachmentFilter, SandboxAttachmentFilter_Ref);
                }
                if (job is TC.JobWDVirusFP)
                {
                    ExportSingle<FPSlama, FPSlama.ReferenceObject, TC.FPSlamaAttaWDVirus>(ctx, job, TC.JobWDVirusFP.MemberSchema.AttachmentFilter, AttachmentFilter_FPSlamaAttaWDVirus, AttachmentFilter_FPSlamaAttaWDVirus_Ref);
                }
                if (job is TC.JobAVAPI)
                {
                    ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobAVAPI.MemberSchema.ASAvapiError, ASAvapiError, ASAvapiError_Ref);
                    ExportSingle<ToolServer, ToolServer.ReferenceObject, TC.ToolServer>(ctx, job, TC.JobAVAPI.MemberSchema.Server, Server, Server_Ref);
                    ExportMulti<AVAPIConfiguration, AVAPIConfiguration.ReferenceObject, TC.AVAPIConfiguration>(ctx, job, TC.JobAVAPI.MemberSchema.StoreConfigurations, StoreConfigurations, StoreConfigurations_Ref);
                    ExportSingle<EWSScanConfiguration, EWSScanConfiguration.ReferenceObject, TC.EWSScanConfiguration>(ctx, job, TC.JobAVAPI.MemberSchema.EWSScanConfiguration, EWSScanConfiguration, EWSScanConfiguration_Ref);
                }
            }
            // ASSuccess, ASError and MailExportData here are the same fields that other blocks
            // use.
            if (job is TC.JobArchive)
            {
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobArchive.MemberSchema.ASSuccess, ASSuccess, ASSuccess_Ref);
                ExportSingle<ActionBase, ActionBase.ReferenceObject, TC.ActionSequence>(ctx, job, TC.JobArchive.MemberSchema.ASError, ASError, ASError_Ref);
                ExportSingle<MailExport, MailExport.ReferenceObject, TC.MailExport>(ctx, job, TC.JobArchive.MemberSchema.MailExportData, MailExportData, MailExportData_Ref);
                ExportSingle<IndexTable, IndexTable.ReferenceObject, TC.IndexTable>(ctx, job, TC.JobArchive.MemberSchema.ArchiveIndexTable, ArchiveIndexTable, ArchiveIndexTable_Ref);
                ExportSingle<ExternalProgram, ExternalProgram.ReferenceObject, TC.EPKAIArchive>(ctx, job, TC.JobArchive.MemberSchema.ArchiveEngine, ArchiveEngine, ArchiveEngine_Ref);
            }
        }

        /// <summary>
        /// The protected form of ConnectionString. ProtectConnectionString sets it through the
        /// private setter, and the JsonProperty attribute lets Json.NET fill that private setter
        /// when the JSON is read back.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ConnectionStringEncrypted { get; private set; }
        /// <summary>
        /// Marks which form is current. It is public and non-nullable, so the class's null skipping
        /// never drops it from the JSON, and a read-back object still knows whether to unprotect.
        /// </summary>
        public bool IsConnectionStringEncrypted { get; set; }
        /// <summary>
        /// Protected, so it is not serialized. When it is set, both ProtectConnectionString and
        /// UnprotectConnectionString return without doing anything.
        /// </summary>
        protected bool IgnoreProtectionForConnectionString { get; set; }
        protected void ProtectConnectionString(IDataProtector dataProtector)
        {
            // Returns early when the value is already protected, when there is nothing to protect,
            // or when protection is switched off. Because this check comes first, a null protector
            // is accepted in those cases, and a second call does nothing.
            if (IsConnectionStringEncrypted || ConnectionString == null || IgnoreProtectionForConnectionString) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of ConnectionString because protector is null.");
            // Protect runs before any field changes, so if it throws, the object keeps its plain
            // value and stays unprotected.
            ConnectionStringEncrypted = dataProtector.Protect(ConnectionString);
            IsConnectionStringEncrypted = true;
            // Setting the plain value to null stops ExportToGeminiObject from writing it while the
            // object is in protected form.
            ConnectionString = null;
        }
        /// <summary>
        /// Reverses ProtectConnectionString. For example, after Protect on the value x, the object
        /// holds the protected form and a null ConnectionString; Unprotect restores x and clears
        /// the flag.
        /// </summary>
        protected void UnprotectConnectionString(IDataProtector dataProtector)
        {
            // Also returns when the protected form is missing, as with a JSON that sets the flag
            // without ConnectionStringEncrypted; the flag then stays true.
            if (!IsConnectionStringEncrypted || ConnectionStringEncrypted == null || IgnoreProtectionForConnectionString) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of ConnectionStringEncrypted because protector is null.");
            // The result goes into a local first, so a throwing protector leaves both the flag and
            // the protected form as they were.
            var decrypted = dataProtector.Unprotect(ConnectionStringEncrypted);
            IsConnectionStringEncrypted = false;
            // ConnectionStringEncrypted is not cleared, so it still holds the old protected form
            // afterwards. IsConnectionStringEncrypted, not that property, says which form is
            // current.
            ConnectionString = decrypted;
        }

        /// <summary>
        /// The protected form of PrivateKey. ProtectPrivateKey sets it, and the JsonProperty
        /// attribute lets Json.NET restore it through the private setter.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PrivateKeyEncrypted { get; private set; }
        /// <summary>
        /// Non-nullable and public, so it stays in the JSON and tells a read-back object which form
        /// of the key it holds.
        /// </summary>
        public bool IsPrivateKeyEncrypted { get; set; }
        /// <summary>
        /// Protected, so it is not serialized. When it is set, the key is neither protected nor
        /// unprotected, and PrivateKey keeps whatever it holds.
        /// </summary>
        protected bool IgnoreProtectionForPrivateKey { get; set; }
        protected void ProtectPrivateKey(IDataProtector dataProtector)
        {
            // Returns early when the key is already protected, is null, or protection is off. Only
            // then is a null protector an error, so repeated calls do nothing after the first.
            if (IsPrivateKeyEncrypted || PrivateKey == null || IgnoreProtectionForPrivateKey) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of PrivateKey because protector is null.");
            // The protector runs before the flag and the plain key change, so a failure leaves the
            // plain key in place.
            PrivateKeyEncrypted = dataProtector.Protect(PrivateKey);
            IsPrivateKeyEncrypted = true;
            // Setting the key to null stops ExportToGeminiObject from writing it while the key is
            // in protected form.
            PrivateKey = null;
        }
        protected void UnprotectPrivateKey(IDataProtector dataProtector)
        {
            // Returns early unless the flag is set and a protected form exists, or when protection
            // is off.
            if (!IsPrivateKeyEncrypted || PrivateKeyEncrypted == null || IgnoreProtectionForPrivateKey) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of PrivateKeyEncrypted because protector is null.");
            // The result is held in a local until it succeeds, so a throwing protector leaves the
            // flag and the protected form unchanged.
            var decrypted = dataProtector.Unprotect(PrivateKeyEncrypted);
            IsPrivateKeyEncrypted = false;
            // PrivateKeyEncrypted keeps the old protected form after this. The flag alone marks
            // the plain key as current.
            PrivateKey = decrypted;
        }

        /// <summary>
        /// Hides the base class's ReferenceObject with new and adds whether the referenced job is
        /// active to what the base reference carries.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Nullable and skipped when null, so a reference that FillAutomatically has not filled
            /// carries no Active value.
            /// </summary>
            [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
            public bool? Active { get; set; }

            /// <summary>
            /// Fills the base reference fields first, then reads Active from the entity. The cast
            /// throws InvalidCastException for an entity that is not a TC.JobBase.
            /// </summary>
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity entity)
            {
                base.FillAutomatically(entity);
                Active = ((TC.JobBase)entity).Active;
            }
        }
    }
}
