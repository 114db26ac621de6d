/*
 * Declares the serializable data fields of the partial ExternalProgram entity, which derives from
 * SellenorDBEntityTC. It holds fields only, with no methods, static state or required call order.
 * Every field is public and marked with Newtonsoft's JsonProperty using NullValueHandling.Ignore.
 * A null field is left out when the object is written to JSON, and a JSON null leaves the field as
 * it was when read. Boolean and integer settings are Nullable, so "not set" stays distinct from
 * false or zero. Related objects come in pairs: one field holds the related instance or list, and
 * the next holds that class's nested ReferenceObject type.
 */
using System;
using Gbs.Framework.Expressions;
using Gbs.Framework.Commands;
using Gbs.Framework.Modeller.Metadata;
using Gbs.Framework.Modeller;
using Gbs.Framework.Modeller.Validation;
using Gbs.Framework.Statistics;
using Gbs.Framework.Security;
using MelvoRa.Gemini.Poco.Framework;
using MelvoRa.Gemini.ModelClasses;
using MelvoRa.Gemini.ModelClasses.Validation;
using MelvoRa.Gemini.ModelClasses.AuxillaryClasses;
using MelvoRa.Gemini.ObjectAccessClasses;
using MelvoRa.Msx.Frontend.Poco.ObjectAccessClasses;
using Newtonsoft.Json;

namespace TC.Poco
{
    public partial class ExternalProgram : MelvoRa.Gemini.Poco.Framework.SellenorDBEntityTC
    {
        /// <summary>
        /// JsonProperty is given no name, so under the default contract resolver the JSON key is
        /// the field name itself. Renaming LibraryPath, or any field here, changes its key, and
        /// JSON written before the rename no longer fills the field on read. The attribute also
        /// opts the field in when a serializer runs with opt-in member serialization.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String LibraryPath;
        /// <summary>
        /// None of these fields has an initializer, so a fresh instance has every one of them null
        /// and serializing it emits none of their keys. A list set to an empty List is not null and
        /// is written as [], so null and empty are two different wire forms a reader may need to
        /// tell apart.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> JobsXBlock;
        /// <summary>
        /// JobsXBlock carries whole JobBase objects, while JobsXBlock_Ref carries
        /// JobBase.ReferenceObject values. The two fields are independent: nothing here keeps them
        /// the same length or in step. Either, both or neither may be present in a given JSON
        /// document.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> JobsXBlock_Ref;
        /// <summary>
        /// Domain and ApplicationName are plain strings. An empty string is not null, so it is
        /// still written under its key, while null drops the key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Domain;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ApplicationName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobConnectWorkflow;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobConnectWorkflow_Ref;
        /// <summary>
        /// IgnoreTenant shows the three states every Nullable&lt;Boolean&gt; here can take. Null
        /// omits the key entirely, false writes "IgnoreTenant": false, and true writes true. A
        /// reader that treats a missing key as false loses the difference between unset and
        /// explicitly off.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> IgnoreTenant;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> CountExistingCertificates;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseFileSystemForPrivateCerts;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String GenCertRoot;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String GenCertTemplate;
        /// <summary>
        /// GenCertRootPassword and the other password-named strings are ordinary string fields
        /// under the same attribute. When non-null they go to JSON exactly as held, because this
        /// class applies no encoding of its own.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String GenCertRootPassword;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String GenCertTemplatePassword;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> ImportJobs;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> ImportJobs_Ref;
        /// <summary>
        /// KeyManagers is the first field whose element type is ExternalProgram itself, so one
        /// instance can hold others of its own class. When the object form is serialized,
        /// Newtonsoft walks each nested instance in full. If an instance is reachable from itself,
        /// Newtonsoft's ReferenceLoopHandling setting decides whether the write throws, skips the
        /// loop or follows it again.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram> KeyManagers;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram.ReferenceObject> KeyManagers_Ref;
        /// <summary>
        /// The REVERSEREF lists here and at REVERSEREF_EPPdfCrypt2_KeyManager end in the names of
        /// this class's single-valued WinCertStore and KeyManager fields. They are still plain
        /// fields. Assigning WinCertStore on one instance adds nothing to another instance's
        /// REVERSEREF list, so code that relies on both sides must set both.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram> REVERSEREF_EPPdfCrypt2_WinCertStore;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram.ReferenceObject> REVERSEREF_EPPdfCrypt2_WinCertStore_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram> SMIMEEngines;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram.ReferenceObject> SMIMEEngines_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String HiddenScanParams;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String AdditionalScanParams;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String TestUrl;
        /// <summary>
        /// AVEngine is a single ExternalProgram rather than a list. On read, a JSON object under
        /// this key yields a new ExternalProgram, whose own fields are filled by the same rules as
        /// the outer one, recursively.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram AVEngine;
        /// <summary>
        /// AVEngine_Ref can be set while AVEngine stays null; the null object field then drops out
        /// of the JSON, and the output carries the ReferenceObject alone. The same holds for every
        /// object and _Ref pair below.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram.ReferenceObject AVEngine_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobWDUrlScan;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobWDUrlScan_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String AlternativeUrl;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SubFolder;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> IsPrivateFolder;
        /// <summary>
        /// Preferences is a Nullable&lt;Int64&gt; with no enum or range on it, so null or any
        /// 64-bit value is stored and written as given. For example, 0 is written as "Preferences":
        /// 0, while null omits the key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> Preferences;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> BadCorrelatorIsTnef;
        /// <summary>
        /// Server_ToolServer holds a ToolServer object and is separate from the string fields
        /// ServerUrl and Server_wstr. Setting one of these three does not touch the others.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ToolServer Server_ToolServer;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ToolServer.ReferenceObject Server_ToolServer_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseServer;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ServerUrl;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> Dpi;
        /// <summary>
        /// JobsCWContent, JobsCWCreditCard and JobsAdvAction are three separate JobBase lists, each
        /// with its own _Ref list. A job placed in one appears in no other unless it is added there
        /// too.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> JobsCWContent;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> JobsCWContent_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> JobsCWCreditCard;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> JobsCWCreditCard_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> JobsAdvAction;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> JobsAdvAction_Ref;
        /// <summary>
        /// SpamCCSpace, SpamCCSASID, SpamCCSASI, SpamCCKAS and SpamCCDCC are all lists of
        /// SpamCritBase, each with its own _Ref list. Each is a distinct JSON key, so an item in
        /// one is never seen through another.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase> SpamCCSpace;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase.ReferenceObject> SpamCCSpace_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String GatewayAddress;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> SendPlaintext;
        /// <summary>
        /// The LDAP settings that follow are stored as separate fields. LDAPServerPort is a
        /// Nullable&lt;Int64&gt;, so null leaves the port unset rather than 0, and a JSON number
        /// beyond the Int64 range cannot be held by it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String CompanyPassword;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String IssuerPassword;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String LDAPPassword;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String LDAPSearchbase;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String LDAPServer;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> LDAPServerPort;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String LDAPUser;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String CacheDir;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String IssuerCert;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String TemplateCert;
        /// <summary>
        /// UseKMS and UseWinCert are flags stored next to, but independent of, the KMSEngine and
        /// WinCertEngine object fields. This class does not require an engine field to be set when
        /// its flag is true.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseKMS;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseWinCert;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> NeedsExternalCertStore;
        /// <summary>
        /// EncryptionAlgorithm, SignatureAlgorithm, SignaturePadding and EncryptionPadding are raw
        /// Nullable&lt;Int64&gt; codes with no mapping to named values in these fields. JSON
        /// carries the number, and a missing key means unset.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> EncryptionAlgorithm;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> SignatureAlgorithm;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> SignaturePadding;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> EncryptionPadding;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> CryptCertificateIdentifierToUse;
        /// <summary>
        /// WinCertEngine and WinCertStore, further down, are two distinct ExternalProgram fields,
        /// each with its own _Ref. Both may point at the same instance. In that case serializing
        /// the object forms writes that instance twice, unless reference preservation is enabled in
        /// the serializer settings.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram WinCertEngine;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram.ReferenceObject WinCertEngine_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SharePointServer;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> SharePointPort;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseSecureConnection;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SPCertificateFilepath;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SharePointSite;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SharePointList;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SharePointDomain;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SharePointUser;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SharePointPassword;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> IsSPOnline;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobSharePoint;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobSharePoint_Ref;
        /// <summary>
        /// DaemonUrl, DaemonPort and StarterPort are stored independently. The two ports are
        /// separate Nullable&lt;Int64&gt; values, and the field types do not stop them from holding
        /// the same number.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String DaemonUrl;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> DaemonPort;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> StarterPort;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase> SpamCCSASID;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase.ReferenceObject> SpamCCSASID_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String TrustedRelays;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase> SpamCCSASI;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase.ReferenceObject> SpamCCSASI_Ref;
        /// <summary>
        /// JobRemoteProcess, like JobSimpleAction and JobConvert below, is a single JobBase rather
        /// than a list. A JSON array under this key does not match the field type and fails to
        /// deserialize.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.JobBase JobRemoteProcess;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.JobBase.ReferenceObject JobRemoteProcess_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> PixelSize;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> Margin;
        /// <summary>
        /// ExtractExtensions is the only list of plain strings here. NullValueHandling.Ignore on
        /// the member covers the list itself, not its items. A null entry inside a non-null list is
        /// still written as null, so [".zip", null] round-trips with the null kept.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<System.String> ExtractExtensions;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String HomeDir;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String KeyringPassphrase;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ProcessedExtension;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String PubRing;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SecRing;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SignatureKeyID;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseCustomOptions;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String CustomOptions;
        /// <summary>
        /// ExeOptions and KeyRing, further down, share the type PGPExeOptions but are separate
        /// fields. Each has its own JSON key and its own _Ref companion.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.PGPExeOptions ExeOptions;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.PGPExeOptions.ReferenceObject ExeOptions_Ref;
        /// <summary>
        /// PGPProcessedSlama and CertKeySlama both hold FPSlama values. As with every pair, the
        /// object field and its _Ref are written under different keys, for example
        /// "PGPProcessedSlama" and "PGPProcessedSlama_Ref".
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.FPSlama PGPProcessedSlama;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.FPSlama.ReferenceObject PGPProcessedSlama_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Options;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Executable;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> Synchronized;
        /// <summary>
        /// Version is an ordinary Nullable&lt;Int64&gt; data field of this entity. It means nothing
        /// to the serializer, which writes it like any other number.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> Version;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> AllowSigning;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> BlockExternalLinks;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram KeyManager;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram.ReferenceObject KeyManager_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram WinCertStore;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram.ReferenceObject WinCertStore_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobPdfCrypt2;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobPdfCrypt2_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> JobsSigEnc;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> JobsSigEnc_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> JobsVer;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> JobsVer_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> PDFCryptJobs;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> PDFCryptJobs_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> CleanJobs_JobWDPdfProtect;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> CleanJobs_JobWDPdfProtect_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> CleanJobs_JobWDCleanMacro;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> CleanJobs_JobWDCleanMacro_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.JobBase JobSimpleAction;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.JobBase.ReferenceObject JobSimpleAction_Ref;
        /// <summary>
        /// ACRunExternalProgram is the only ActionBase-typed member here. Its _Ref list follows the
        /// same independent pattern as the JobBase lists.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ActionBase> ACRunExternalProgram;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ActionBase.ReferenceObject> ACRunExternalProgram_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.JobBase JobConvert;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.JobBase.ReferenceObject JobConvert_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseDNSLookup;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseCloud;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> CloudProxySetting;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseAntiPhishingHeur;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> AutoReloadDB;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase> SpamCCKAS;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase.ReferenceObject> SpamCCKAS_Ref;
        /// <summary>
        /// CloudProxy holds a ProxyServer object and sits beside the Nullable&lt;Int64&gt;
        /// CloudProxySetting and the UseCloud flag. None of them constrains the others in this
        /// class.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ProxyServer CloudProxy;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ProxyServer.ReferenceObject CloudProxy_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> NoRetryOnPendingCertReq;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Tenant;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UsePgpCache;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String TenantDisplayID;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> RemoveCertsNotOnServer;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> AllowOverride;
        /// <summary>
        /// WebServicePrivate and WebService, at the end, are two WebServiceDefinition fields with
        /// separate _Ref companions. A document may fill one, both or neither.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.WebServiceDefinition WebServicePrivate;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.WebServiceDefinition.ReferenceObject WebServicePrivate_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram SMIMECache;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram.ReferenceObject SMIMECache_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.PGPExeOptions KeyRing;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.PGPExeOptions.ReferenceObject KeyRing_Ref;
        /// <summary>
        /// Override holds a single TenantOverride object and sits near the Tenant, TenantDisplayID
        /// and AllowOverride fields. Each of these is stored and serialized on its own.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.TenantOverride Override;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.TenantOverride.ReferenceObject Override_Ref;
        /// <summary>
        /// CryptEngines is another list of ExternalProgram. Its elements can be any
        /// ExternalProgram, including the instance that owns the list, so the loop behaviour
        /// described at KeyManagers applies here too.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram> CryptEngines;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram.ReferenceObject> CryptEngines_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram> REVERSEREF_EPPdfCrypt2_KeyManager;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ExternalProgram.ReferenceObject> REVERSEREF_EPPdfCrypt2_KeyManager_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ArchiveSystem;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ArchiveConfig;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ArchiveUser;
        /// <summary>
        /// ArchivePasswd here and ArchivePassword further down are two different string fields with
        /// different JSON keys. A value written under one is never read into the other.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ArchivePasswd;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> ArchiveJobs;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> ArchiveJobs_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String IDGardSecret;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobIDGard;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobIDGard_Ref;
        /// <summary>
        /// Server_wstr is a plain string, distinct from ServerUrl and Server_ToolServer. Its JSON
        /// key is "Server_wstr", suffix included.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Server_wstr;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> Port;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String UserID;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Password;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> ReadMailHeader;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> ReportSpam;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> AskServer;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> WriteMailHeader;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> DCCJobs;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> DCCJobs_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase> SpamCCDCC;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.SpamCritBase.ReferenceObject> SpamCCDCC_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobCrypt;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobCrypt_Ref;
        /// <summary>
        /// KeyValueMap is the name of both this list field and its element type. Inside this class
        /// the simple name binds to the field, so code here that needs the type must write it in
        /// full as TC.Poco.KeyValueMap, as these declarations do.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.KeyValueMap> KeyValueMap;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.KeyValueMap.ReferenceObject> KeyValueMap_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.FPSlama CertKeySlama;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.FPSlama.ReferenceObject CertKeySlama_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram KMSEngine;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram.ReferenceObject KMSEngine_Ref;
        /// <summary>
        /// Jobs_JobCWCreditCard is a separate list from the JobsCWCreditCard declared earlier. The
        /// two names differ only in their prefix, and each is read and written under its own key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobCWCreditCard;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobCWCreditCard_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String FolderName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobConnections;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobConnections_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> JobAzureBlob;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> JobAzureBlob_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> WriteTnefXml;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> WriteMail;
        /// <summary>
        /// WriteBodyExcerpt, WriteBody and WriteTnefMail are Nullable&lt;Int64&gt;, while the
        /// nearby WriteMail, WriteAttachments and WriteTnefXml are Nullable&lt;Boolean&gt;. The
        /// JSON for them therefore differs: a number for the first three, true or false for the
        /// others.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> WriteBodyExcerpt;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> WriteBody;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> WriteAttachments;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String DataPath;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ArchivePassword;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Configuration;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String UserLabels;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> WriteTnefMail;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseBinDir;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Job;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Job_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> RiskLevel;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String SophosCloudUrl;
        /// <summary>
        /// CloudCfg holds a SandboxCloudCfg object with its own _Ref. As with the other object
        /// fields, a null CloudCfg with CloudCfg_Ref set writes only the reference key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.SandboxCloudCfg CloudCfg;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.SandboxCloudCfg.ReferenceObject CloudCfg_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> BlackoutRetries;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> BlackoutTimeout;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> CacheSize;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> ApcMode;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> ProductCode;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String KeyFileName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseAntiPhishing;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> KSNTimeout;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> KSNCacheSize;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> DiskUsageLimit;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ParametersClean;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String PathFilenameClean;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> DifferentCleanParameters;
        /// <summary>
        /// MaxConcurrentCalls, like the other count fields, is a Nullable&lt;Int64&gt; that accepts
        /// zero or negative values as given. Null leaves it out of the JSON entirely.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> MaxConcurrentCalls;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String VendorUrl;
        /// <summary>
        /// DetectedTypeNum, like KeyValueMap, is a field named after its element type. Inside this
        /// class the simple name resolves to the list field rather than the class.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.DetectedTypeNum> DetectedTypeNum;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.DetectedTypeNum.ReferenceObject> DetectedTypeNum_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> Jobs_JobWDVirus;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> Jobs_JobWDVirus_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram UrlScanEngine;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.ExternalProgram.ReferenceObject UrlScanEngine_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase> JobDlpAi;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.JobBase.ReferenceObject> JobDlpAi_Ref;
        /// <summary>
        /// DefaultPrompt is a single KeyValueMap, separate from the KeyValueMap list field above
        /// it. An entry in that list becomes DefaultPrompt only if code assigns the same object to
        /// both.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.KeyValueMap DefaultPrompt;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.KeyValueMap.ReferenceObject DefaultPrompt_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ApiKey;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String PathFilename;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String DisplayName;
        /// <summary>
        /// Suppose PopulateObject runs on an instance where Enabled is true. A JSON "Enabled": null
        /// leaves it true because of NullValueHandling.Ignore, while "Enabled": false sets it to
        /// false. A populate therefore cannot clear this field back to null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> Enabled;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> Verbose;
        /// <summary>
        /// TimeOut and LoadTimeOut are Nullable&lt;Int64&gt;, and the type carries no unit. Zero
        /// and negative values are stored as given, and null omits the key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> TimeOut;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> LoadTimeOut;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Parameters;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Comment;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String DomainUser;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String DomainPassword;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> DenyMultipleInstances;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> SynchronizeCreateInstance;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> RequireInitialUpdate;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> IsTemplate;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> Is32Bit;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String EnvironmentVars;
        /// <summary>
        /// MaxInstanceCount, IdleLimit and CallLimit are numbers stored alongside the UseCallLimit
        /// flag. The flag does not clear or check CallLimit in this class, so CallLimit can appear
        /// in JSON while UseCallLimit is false or null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> MaxInstanceCount;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> IdleLimit;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Int64> CallLimit;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Nullable<System.Boolean> UseCallLimit;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.UpdateInfo Updater;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.UpdateInfo.ReferenceObject Updater_Ref;
        /// <summary>
        /// ReturnCodeMaps holds ReturnCodeMap objects, and its _Ref list holds
        /// ReturnCodeMap.ReferenceObject values. Element order survives a JSON round trip, because
        /// JSON arrays and List&lt;T&gt; are both ordered.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ReturnCodeMap> ReturnCodeMaps;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<TC.Poco.ReturnCodeMap.ReferenceObject> ReturnCodeMaps_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.WebServiceDefinition WebService;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.WebServiceDefinition.ReferenceObject WebService_Ref;
    }
}
