/*
 * Converts a ToolDomain between the TC.ToolDomain database entity and a JSON-serialisable object,
 * in both directions. FillAutomatically copies scalar members from the entity, each gated by its
 * Gemini2Poco ignore flag. It also turns each reference member into either an embedded copy or a
 * reference object, as ImportReferenceHandling chooses. ExportToGeminiObject writes non-null
 * scalars back under the Poco2Gemini flags, and ExportReferencedObjects writes embedded objects or
 * references through Services as ExportReferenceHandling chooses. Three passwords move between
 * clear text and an Encrypted companion through an IDataProtector; a password reaches the entity
 * only in clear text, so unprotecting must come before export.
 */
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Cymerel;
using TC;
using TC.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    /// <summary>
    /// Every data member is marked to be left out of JSON when null, so an unset member produces no
    /// key at all rather than an explicit null. Reference members come in pairs: a full object
    /// field and a _Ref field holding a ReferenceObject. FillAutomatically sets at most one field
    /// of each pair, and which one depends on the import mode for that member.
    /// </summary>
    public class ToolDomain: SellenorDBEntityTC
    {
        #region Properties
        /// <summary>
        /// Copied from the entity like the other scalars. It is also the one ToolDomain member that
        /// ReferenceObject carries, so it travels with every reference to a domain.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        /// <summary>
        /// ExportToGeminiObject writes this back only when it is non-null. A null here therefore
        /// leaves the entity's comment as it was rather than clearing it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;

        /// <summary>
        /// Holds the clear-text value. ProtectCfgAccPwd sets it to null once the encrypted form is
        /// stored in CfgAccPwdEncrypted, and the null-ignore setting then drops the clear text from
        /// the JSON output.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CfgAccPwd;

        /// <summary>
        /// Nullable so that "not given" can be told apart from a value. ExportToGeminiObject
        /// assigns the entity only when HasValue is true, so a missing key in incoming JSON keeps
        /// the entity's current value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxDocSizeOnDisk;

        /// <summary>
        /// Example: JSON without this key leaves it null, and exporting then keeps whatever value
        /// the entity already held. JSON with 3 sets it to 3, and export writes 3.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxExtractionDepth;

        /// <summary>
        /// No range check is made in this class. Any long value, including zero or a negative
        /// number, is passed to the entity as given.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RemotingPort;

        /// <summary>
        /// Works as a three-state flag: true and false are both exported, while null means the
        /// entity keeps its current setting.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseEmbeddedArchiveDetection;

        /// <summary>
        /// Copied unconditionally in FillAutomatically and written back only when it has a value,
        /// like the other bool? members.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseSingleNotification;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SearchInPDF;

        /// <summary>
        /// Nothing in this class checks this flag against ProxyURL, ProxyPort, ProxyUser or
        /// ProxyPassword. Each of them is copied and exported on its own.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ProxyEnabled;

        /// <summary>
        /// Moved as a raw string in both directions, with no parsing or validation.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProxyURL;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ProxyPort;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProxyUser;

        /// <summary>
        /// Handled like CfgAccPwd. ProtectProxyPassword moves it into ProxyPasswordEncrypted and
        /// nulls this field, and UnprotectProxyPassword restores it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProxyPassword;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? BadmailDeniedElements;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxTopLevelSubElements;

        /// <summary>
        /// The third protected password. It follows the same Protect/Unprotect scheme as CfgAccPwd
        /// and ProxyPassword, and ProtectAutomatically and UnprotectAutomatically handle it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AllAccessPassword;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? DisableProcessedIdentifier;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseGlobalStatsDB;

        /// <summary>
        /// Kept as a string. It is converted with ConvertSellenorDuration on the way in and on the way
        /// out.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TenantConfigCheckInterval;

        /// <summary>
        /// Kept as a plain string. It is written to the entity only when non-null, so it cannot be
        /// cleared on the entity through this object.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string WebClientUrl;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseRelayQueue;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseSqliteStatistic;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseSqliteUserlist;

        /// <summary>
        /// Along with ProcHistMaxCount, this is a nullable long that is exported only when it holds
        /// a value. No relation between the two is enforced here.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ProcHistMaxHours;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ProcHistMaxCount;

        /// <summary>
        /// Embedded copy, set only when the import mode for MemberSchema.Notifier is non-null. When
        /// that mode is null, Notifier_Ref is filled instead and this field stays null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase Notifier;

        /// <summary>
        /// Reference form of Notifier, built with ReferenceObject.Fill. ExportReferencedObjects
        /// writes it through SetSingleReference when the export mode for Notifier is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject Notifier_Ref;

        /// <summary>
        /// The only list-valued reference member. Each element is filled one by one on import, and
        /// the list is exported with SetMultiObject or SetMultiReference instead of the
        /// single-object calls.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ToolServer> Server;

        /// <summary>
        /// One reference per entity server, in the same order as the entity's list.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ToolServer.ReferenceObject> Server_Ref;

        /// <summary>
        /// Internal, Reply, Administrators and Notifier all use AddressListBase for both forms. On
        /// export they all pass AddressList as the entity type.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase Internal;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject Internal_Ref;

        /// <summary>
        /// A NotificationTPL on this side, exported with TC.NotificationTPL as the entity type.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTPL CombinerTemplate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public NotificationTPL.ReferenceObject CombinerTemplate_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase Reply;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject Reply_Ref;

        /// <summary>
        /// WhitelistDB, StatisticsDB, ClerkConfiguration and Licensing are all DBConnection
        /// members. They share the same fill, protect and export pattern, with TC.DBConnection as
        /// the entity type.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection WhitelistDB;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection.ReferenceObject WhitelistDB_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase Administrators;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AddressListBase.ReferenceObject Administrators_Ref;

        /// <summary>
        /// UQCollector, AQCollector and RQCollector share the CollectorInfoBase type here. On
        /// export they differ only in the entity type passed to Services: CollectorInfoUQ,
        /// CollectorInfoAQ and CollectorInfoRQ.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CollectorInfoBase UQCollector;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CollectorInfoBase.ReferenceObject UQCollector_Ref;

        /// <summary>
        /// The field is named GlobalSummaryServer, but its types are GlobalSummary and
        /// GlobalSummary.ReferenceObject. The schema key used throughout is
        /// MemberSchema.GlobalSummaryServer.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public GlobalSummary GlobalSummaryServer;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public GlobalSummary.ReferenceObject GlobalSummaryServer_Ref;

        /// <summary>
        /// The field has the same name as its type, EwsConfiguration. The code below reaches both
        /// the field and the nested ReferenceObject type through that one name.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EwsConfiguration EwsConfiguration;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EwsConfiguration.ReferenceObject EwsConfiguration_Ref;

        /// <summary>
        /// Backs the entity member Access. Every lookup uses MemberSchema.Access and reads
        /// self.Access, even though this field and its _Ref partner carry an _AdmissionList suffix.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdmissionList Access_AdmissionList;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdmissionList.ReferenceObject Access_AdmissionList_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CollectorInfoBase AQCollector;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CollectorInfoBase.ReferenceObject AQCollector_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CollectorInfoBase RQCollector;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public CollectorInfoBase.ReferenceObject RQCollector_Ref;

        /// <summary>
        /// Like EwsConfiguration, the field shares its name with its type. It is exported with
        /// TC.SyncConfig as the entity type.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SyncConfig SyncConfig;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SyncConfig.ReferenceObject SyncConfig_Ref;

        /// <summary>
        /// A LocationBase here, exported with FileSystemLocation as the entity type, the same as
        /// RelayQueue.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationBase BadmailLocation;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationBase.ReferenceObject BadmailLocation_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection StatisticsDB;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection.ReferenceObject StatisticsDB_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection ClerkConfiguration;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection.ReferenceObject ClerkConfiguration_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection Licensing;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection.ReferenceObject Licensing_Ref;

        /// <summary>
        /// The last reference member handled in FillAutomatically, ProtectAutomatically,
        /// UnprotectAutomatically and ExportReferencedObjects. It uses the LocationBase and
        /// FileSystemLocation pairing.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationBase RelayQueue;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationBase.ReferenceObject RelayQueue_Ref;
        #endregion

        #region Private functions
        /// <summary>
        /// Loads this object from a TC.ToolDomain entity: base members first, then the scalars,
        /// then the reference members. noid is not used here and is passed unchanged to each
        /// FillEmbedded call. A reference member is copied only when ImportReferenceHandling has a
        /// key for it; a missing key leaves both the object field and its _Ref field null.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The as cast yields null for any entity that is not a TC.ToolDomain. The member reads
            // below then throw, so callers must pass the matching entity type.
            var self = e as TC.ToolDomain;
            // Base members are filled before this class's own members, and self is passed instead
            // of e, though both point to the same object.
            base.FillAutomatically(self, noid);
            // Each ignore flag defaults to false, so every scalar is copied unless a derived class
            // has set its _Gemini2Poco_Ignore flag, for example through DeactivateAllGemini2Poco.
            if(DisplayName_Gemini2Poco_Ignore == false) DisplayName = self.DisplayName;
            if(Comment_Gemini2Poco_Ignore == false) Comment = self.Comment;
            // Copies the clear-text password as the entity holds it. The encryption state flags
            // are not changed here, so IsCfgAccPwdEncrypted keeps whatever value it already had.
            if(CfgAccPwd_Gemini2Poco_Ignore == false) CfgAccPwd = self.CfgAccPwd;
            // Unlike ExportToGeminiObject, no HasValue or null test is made in this direction. The
            // entity value is always assigned, null or not, unless the flag blocks it.
            if(MaxDocSizeOnDisk_Gemini2Poco_Ignore == false) MaxDocSizeOnDisk = self.MaxDocSizeOnDisk;
            if(MaxExtractionDepth_Gemini2Poco_Ignore == false) MaxExtractionDepth = self.MaxExtractionDepth;
            if(RemotingPort_Gemini2Poco_Ignore == false) RemotingPort = self.RemotingPort;
            if(UseEmbeddedArchiveDetection_Gemini2Poco_Ignore == false) UseEmbeddedArchiveDetection = self.UseEmbeddedArchiveDetection;
            if(UseSingleNotification_Gemini2Poco_Ignore == false) UseSingleNotification = self.UseSingleNotification;
            if(SearchInPDF_Gemini2Poco_Ignore == false) SearchInPDF = self.SearchInPDF;
            if(ProxyEnabled_Gemini2Poco_Ignore == false) ProxyEnabled = self.ProxyEnabled;
            if(ProxyURL_Gemini2Poco_Ignore == false) ProxyURL = self.ProxyURL;
            if(ProxyPort_Gemini2Poco_Ignore == false) ProxyPort = self.ProxyPort;
            if(ProxyUser_Gemini2Poco_Ignore == false) ProxyUser = self.ProxyUser;
            if(ProxyPassword_Gemini2Poco_Ignore == false) ProxyPassword = self.ProxyPassword;
            if(BadmailDeniedElements_Gemini2Poco_Ignore == false) BadmailDeniedElements = self.BadmailDeniedElements;
            if(MaxTopLevelSubElements_Gemini2Poco_Ignore == false) MaxTopLevelSubElements = self.MaxTopLevelSubElements;
            // Like the other two passwords, it arrives in clear text. Encrypting it is a separate
            // step done by ProtectAutomatically.
            if(AllAccessPassword_Gemini2Poco_Ignore == false) AllAccessPassword = self.AllAccessPassword;
            if(DisableProcessedIdentifier_Gemini2Poco_Ignore == false) DisableProcessedIdentifier = self.DisableProcessedIdentifier;
            if(UseGlobalStatsDB_Gemini2Poco_Ignore == false) UseGlobalStatsDB = self.UseGlobalStatsDB;
            // The duration is passed through ConvertSellenorDuration instead of being copied directly,
            // so this member is a string here. ExportToGeminiObject converts it back.
            if(TenantConfigCheckInterval_Gemini2Poco_Ignore == false) TenantConfigCheckInterval = PocoEntity.ConvertSellenorDuration(self.TenantConfigCheckInterval);
            if(WebClientUrl_Gemini2Poco_Ignore == false) WebClientUrl = self.WebClientUrl;
            if(UseRelayQueue_Gemini2Poco_Ignore == false) UseRelayQueue = self.UseRelayQueue;
            if(UseSqliteStatistic_Gemini2Poco_Ignore == false) UseSqliteStatistic = self.UseSqliteStatistic;
            if(UseSqliteUserlist_Gemini2Poco_Ignore == false) UseSqliteUserlist = self.UseSqliteUserlist;
            if(ProcHistMaxHours_Gemini2Poco_Ignore == false) ProcHistMaxHours = self.ProcHistMaxHours;
            if(ProcHistMaxCount_Gemini2Poco_Ignore == false) ProcHistMaxCount = self.ProcHistMaxCount;
            // Every reference member below follows one pattern. If the key is present and the
            // entity value is non-null, a null mode builds a ReferenceObject through Fill, and a
            // non-null mode builds a full embedded copy through FillEmbedded, receiving noid and
            // the mode.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Notifier))
            {
                var obj = self.Notifier;
                // A null entity member leaves both Notifier and Notifier_Ref null, and JSON then
                // omits both.
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.Notifier];
                    // Example: if ImportReferenceHandling maps Notifier to null, only Notifier_Ref
                    // is set. If it maps Notifier to a mode object, only Notifier is set.
                    if (mode == null)
                    {
                        Notifier_Ref = new AddressListBase.ReferenceObject();
                        Notifier_Ref.Fill(obj);
                    }
                    else
                    {
                        Notifier = new AddressListBase();
                        Notifier.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Server))
            {
                // For the list member the test is on Count rather than on null, so self.Server is
                // read as a list that must exist. An empty list sets neither Server nor
                // Server_Ref.
                var objs = self.Server;
                if (objs.Count > 0)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.Server];
                    if (mode == null)
                    {
                        // A null mode gives one ReferenceObject per server, appended in the entity
                        // list's order.
                        Server_Ref = new List<ToolServer.ReferenceObject>();
                        foreach (var obj in objs)
                        {
                            var obj_ref = new ToolServer.ReferenceObject();
                            obj_ref.Fill(obj);
                            Server_Ref.Add(obj_ref);
                        }
                    }
                    else
                    {
                        // A non-null mode gives one embedded ToolServer per entity server. Each is
                        // filled with the same noid and mode.
                        Server = new List<ToolServer>();
                        foreach (var obj in objs)
                        {
                            var obj_new = new ToolServer();
                            obj_new.FillEmbedded(obj, noid, mode);
                            Server.Add(obj_new);
                        }
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Internal))
            {
                // Same pattern as Notifier, with the AddressListBase type for both the embedded
                // and the reference form.
                var obj = self.Internal;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.Internal];
                    if (mode == null)
                    {
                        Internal_Ref = new AddressListBase.ReferenceObject();
                        Internal_Ref.Fill(obj);
                    }
                    else
                    {
                        Internal = new AddressListBase();
                        Internal.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.CombinerTemplate))
            {
                // The embedded copy is a NotificationTPL created here and filled from the entity's
                // template.
                var obj = self.CombinerTemplate;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.CombinerTemplate];
                    if (mode == null)
                    {
                        CombinerTemplate_Ref = new NotificationTPL.ReferenceObject();
                        CombinerTemplate_Ref.Fill(obj);
                    }
                    else
                    {
                        CombinerTemplate = new NotificationTPL();
                        CombinerTemplate.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Reply))
            {
                var obj = self.Reply;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.Reply];
                    if (mode == null)
                    {
                        Reply_Ref = new AddressListBase.ReferenceObject();
                        Reply_Ref.Fill(obj);
                    }
                    else
                    {
                        Reply = new AddressListBase();
                        Reply.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.WhitelistDB))
            {
                var obj = self.WhitelistDB;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.WhitelistDB];
                    if (mode == null)
                    {
                        WhitelistDB_Ref = new DBConnection.ReferenceObject();
                        WhitelistDB_Ref.Fill(obj);
                    }
                    else
                    {
                        WhitelistDB = new DBConnection();
                        WhitelistDB.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Administrators))
            {
                var obj = self.Administrators;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.Administrators];
                    if (mode == null)
                    {
                        Administrators_Ref = new AddressListBase.ReferenceObject();
                        Administrators_Ref.Fill(obj);
                    }
                    else
                    {
                        Administrators = new AddressListBase();
                        Administrators.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.UQCollector))
            {
                var obj = self.UQCollector;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.UQCollector];
                    if (mode == null)
                    {
                        UQCollector_Ref = new CollectorInfoBase.ReferenceObject();
                        UQCollector_Ref.Fill(obj);
                    }
                    else
                    {
                        UQCollector = new CollectorInfoBase();
                        UQCollector.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            // The member name and the type differ here: objects are built as GlobalSummary or
            // GlobalSummary.ReferenceObject and stored in the GlobalSummaryServer pair.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.GlobalSummaryServer))
            {
                var obj = self.GlobalSummaryServer;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.GlobalSummaryServer];
                    if (mode == null)
                    {
                        GlobalSummaryServer_Ref = new GlobalSummary.ReferenceObject();
                        GlobalSummaryServer_Ref.Fill(obj);
                    }
                    else
                    {
                        GlobalSummaryServer = new GlobalSummary();
                        GlobalSummaryServer.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.EwsConfiguration))
            {
                var obj = self.EwsConfiguration;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.EwsConfiguration];
                    if (mode == null)
                    {
                        EwsConfiguration_Ref = new EwsConfiguration.ReferenceObject();
                        EwsConfiguration_Ref.Fill(obj);
                    }
                    else
                    {
                        EwsConfiguration = new EwsConfiguration();
                        EwsConfiguration.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            // The key is MemberSchema.Access and the source is self.Access, but the results go
            // into the Access_AdmissionList and Access_AdmissionList_Ref fields.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Access))
            {
                var obj = self.Access;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.Access];
                    if (mode == null)
                    {
                        Access_AdmissionList_Ref = new AdmissionList.ReferenceObject();
                        Access_AdmissionList_Ref.Fill(obj);
                    }
                    else
                    {
                        Access_AdmissionList = new AdmissionList();
                        Access_AdmissionList.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            // AQCollector and RQCollector are filled exactly like UQCollector, with a
            // CollectorInfoBase or CollectorInfoBase.ReferenceObject in each case.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.AQCollector))
            {
                var obj = self.AQCollector;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.AQCollector];
                    if (mode == null)
                    {
                        AQCollector_Ref = new CollectorInfoBase.ReferenceObject();
                        AQCollector_Ref.Fill(obj);
                    }
                    else
                    {
                        AQCollector = new CollectorInfoBase();
                        AQCollector.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RQCollector))
            {
                var obj = self.RQCollector;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.RQCollector];
                    if (mode == null)
                    {
                        RQCollector_Ref = new CollectorInfoBase.ReferenceObject();
                        RQCollector_Ref.Fill(obj);
                    }
                    else
                    {
                        RQCollector = new CollectorInfoBase();
                        RQCollector.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.SyncConfig))
            {
                var obj = self.SyncConfig;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.SyncConfig];
                    if (mode == null)
                    {
                        SyncConfig_Ref = new SyncConfig.ReferenceObject();
                        SyncConfig_Ref.Fill(obj);
                    }
                    else
                    {
                        SyncConfig = new SyncConfig();
                        SyncConfig.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            // BadmailLocation and RelayQueue both produce LocationBase objects on this side,
            // whatever concrete location the entity holds.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.BadmailLocation))
            {
                var obj = self.BadmailLocation;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.BadmailLocation];
                    if (mode == null)
                    {
                        BadmailLocation_Ref = new LocationBase.ReferenceObject();
                        BadmailLocation_Ref.Fill(obj);
                    }
                    else
                    {
                        BadmailLocation = new LocationBase();
                        BadmailLocation.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.StatisticsDB))
            {
                var obj = self.StatisticsDB;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.StatisticsDB];
                    if (mode == null)
                    {
                        StatisticsDB_Ref = new DBConnection.ReferenceObject();
                        StatisticsDB_Ref.Fill(obj);
                    }
                    else
                    {
                        StatisticsDB = new DBConnection();
                        StatisticsDB.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            // ClerkConfiguration is filled as a DBConnection, the same as WhitelistDB,
            // StatisticsDB and Licensing.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.ClerkConfiguration))
            {
                var obj = self.ClerkConfiguration;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.ClerkConfiguration];
                    if (mode == null)
                    {
                        ClerkConfiguration_Ref = new DBConnection.ReferenceObject();
                        ClerkConfiguration_Ref.Fill(obj);
                    }
                    else
                    {
                        ClerkConfiguration = new DBConnection();
                        ClerkConfiguration.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Licensing))
            {
                var obj = self.Licensing;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.Licensing];
                    if (mode == null)
                    {
                        Licensing_Ref = new DBConnection.ReferenceObject();
                        Licensing_Ref.Fill(obj);
                    }
                    else
                    {
                        Licensing = new DBConnection();
                        Licensing.FillEmbedded(obj, noid, mode);
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RelayQueue))
            {
                var obj = self.RelayQueue;
                if (obj != null)
                {
                    var mode = ImportReferenceHandling[TC.ToolDomain.MemberSchema.RelayQueue];
                    if (mode == null)
                    {
                        RelayQueue_Ref = new LocationBase.ReferenceObject();
                        RelayQueue_Ref.Fill(obj);
                    }
                    else
                    {
                        RelayQueue = new LocationBase();
                        RelayQueue.FillEmbedded(obj, noid, mode);
                    }
                }
            }
        }
        
        /// <summary>
        /// Encrypts this object's three password fields, then calls Protect on each embedded nested
        /// object. A nested object is protected when its import mode is non-null. Only when
        /// ImportReferenceHandling has no key for it is the export mode checked instead. Reference
        /// objects in _Ref fields are never touched.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Each call returns early if its password is null, already encrypted or marked to be
            // ignored, so running ProtectAutomatically twice does not encrypt anything twice.
            ProtectCfgAccPwd(dataProtector);
            ProtectProxyPassword(dataProtector);
            ProtectAllAccessPassword(dataProtector);
            // The two maps are checked as alternatives. If ImportReferenceHandling has the key,
            // its mode alone decides, even when that mode is null and the export map holds a
            // non-null mode.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Notifier))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Notifier] != null)
                {
                    // The null-conditional call skips a member that was never filled, for example
                    // when the entity value was null during FillAutomatically.
                    Notifier?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Notifier))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Notifier] != null)
                {
                    Notifier?.Protect(dataProtector);
                }
            }
            // Server is tested for null before either map is consulted, and each element is tested
            // again, so a list holding null entries is walked without error.
            if(Server != null)
            {
                if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Server))
                {
                    if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Server] != null)
                    {
                        foreach(var obj in Server)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Server))
                {
                    if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Server] != null)
                    {
                        foreach(var obj in Server)
                        {
                            obj?.Protect(dataProtector);
                        }
                    }
                }
            }
            // Same import-first, export-second check as Notifier, here guarding the embedded
            // Internal list.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Internal))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Internal] != null)
                {
                    Internal?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Internal))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Internal] != null)
                {
                    Internal?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.CombinerTemplate))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.CombinerTemplate] != null)
                {
                    CombinerTemplate?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.CombinerTemplate))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.CombinerTemplate] != null)
                {
                    CombinerTemplate?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Reply))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Reply] != null)
                {
                    Reply?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Reply))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Reply] != null)
                {
                    Reply?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.WhitelistDB))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.WhitelistDB] != null)
                {
                    WhitelistDB?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.WhitelistDB))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.WhitelistDB] != null)
                {
                    WhitelistDB?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Administrators))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Administrators] != null)
                {
                    Administrators?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Administrators))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Administrators] != null)
                {
                    Administrators?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.UQCollector))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.UQCollector] != null)
                {
                    UQCollector?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.UQCollector))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.UQCollector] != null)
                {
                    UQCollector?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.GlobalSummaryServer))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.GlobalSummaryServer] != null)
                {
                    GlobalSummaryServer?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.GlobalSummaryServer))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.GlobalSummaryServer] != null)
                {
                    GlobalSummaryServer?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.EwsConfiguration))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.EwsConfiguration] != null)
                {
                    EwsConfiguration?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.EwsConfiguration))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.EwsConfiguration] != null)
                {
                    EwsConfiguration?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Access))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Access] != null)
                {
                    // Acts on Access_AdmissionList, the embedded form of MemberSchema.Access.
                    Access_AdmissionList?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Access))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Access] != null)
                {
                    Access_AdmissionList?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.AQCollector))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.AQCollector] != null)
                {
                    AQCollector?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.AQCollector))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.AQCollector] != null)
                {
                    AQCollector?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RQCollector))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.RQCollector] != null)
                {
                    RQCollector?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RQCollector))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.RQCollector] != null)
                {
                    RQCollector?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.SyncConfig))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.SyncConfig] != null)
                {
                    SyncConfig?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.SyncConfig))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.SyncConfig] != null)
                {
                    SyncConfig?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.BadmailLocation))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.BadmailLocation] != null)
                {
                    BadmailLocation?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.BadmailLocation))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.BadmailLocation] != null)
                {
                    BadmailLocation?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.StatisticsDB))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.StatisticsDB] != null)
                {
                    StatisticsDB?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.StatisticsDB))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.StatisticsDB] != null)
                {
                    StatisticsDB?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.ClerkConfiguration))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.ClerkConfiguration] != null)
                {
                    ClerkConfiguration?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.ClerkConfiguration))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.ClerkConfiguration] != null)
                {
                    ClerkConfiguration?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Licensing))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Licensing] != null)
                {
                    Licensing?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Licensing))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Licensing] != null)
                {
                    Licensing?.Protect(dataProtector);
                }
            }
            // The last nested member. Like all the others, it is protected only in its embedded
            // form.
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RelayQueue))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.RelayQueue] != null)
                {
                    RelayQueue?.Protect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RelayQueue))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.RelayQueue] != null)
                {
                    RelayQueue?.Protect(dataProtector);
                }
            }
        }
        
        /// <summary>
        /// Mirrors ProtectAutomatically, with the same map checks in the same order, but decrypts
        /// instead of encrypting. ExportToGeminiObject writes a password only while its
        /// Is...Encrypted flag is false, so this must run before export for protected passwords to
        /// reach the entity.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Each call returns early when its flag is already false, its encrypted text is null
            // or protection is ignored. A null dataProtector therefore throws only when there is
            // something to decrypt.
            UnprotectCfgAccPwd(dataProtector);
            UnprotectProxyPassword(dataProtector);
            UnprotectAllAccessPassword(dataProtector);
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Notifier))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Notifier] != null)
                {
                    Notifier?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Notifier))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Notifier] != null)
                {
                    Notifier?.Unprotect(dataProtector);
                }
            }
            // The Server list is handled element by element here as well, with the same null
            // checks as in ProtectAutomatically.
            if(Server != null)
            {
                if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Server))
                {
                    if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Server] != null)
                    {
                        foreach(var obj in Server)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
                else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Server))
                {
                    if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Server] != null)
                    {
                        foreach(var obj in Server)
                        {
                            obj?.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Internal))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Internal] != null)
                {
                    Internal?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Internal))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Internal] != null)
                {
                    Internal?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.CombinerTemplate))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.CombinerTemplate] != null)
                {
                    CombinerTemplate?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.CombinerTemplate))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.CombinerTemplate] != null)
                {
                    CombinerTemplate?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Reply))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Reply] != null)
                {
                    Reply?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Reply))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Reply] != null)
                {
                    Reply?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.WhitelistDB))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.WhitelistDB] != null)
                {
                    WhitelistDB?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.WhitelistDB))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.WhitelistDB] != null)
                {
                    WhitelistDB?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Administrators))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Administrators] != null)
                {
                    Administrators?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Administrators))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Administrators] != null)
                {
                    Administrators?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.UQCollector))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.UQCollector] != null)
                {
                    UQCollector?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.UQCollector))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.UQCollector] != null)
                {
                    UQCollector?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.GlobalSummaryServer))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.GlobalSummaryServer] != null)
                {
                    GlobalSummaryServer?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.GlobalSummaryServer))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.GlobalSummaryServer] != null)
                {
                    GlobalSummaryServer?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.EwsConfiguration))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.EwsConfiguration] != null)
                {
                    EwsConfiguration?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.EwsConfiguration))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.EwsConfiguration] != null)
                {
                    EwsConfiguration?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Access))
            {
                // The import mode takes precedence here too, so an import key with a null mode
                // leaves Access_AdmissionList encrypted whatever the export map says.
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Access] != null)
                {
                    Access_AdmissionList?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Access))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Access] != null)
                {
                    Access_AdmissionList?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.AQCollector))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.AQCollector] != null)
                {
                    AQCollector?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.AQCollector))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.AQCollector] != null)
                {
                    AQCollector?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RQCollector))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.RQCollector] != null)
                {
                    RQCollector?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RQCollector))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.RQCollector] != null)
                {
                    RQCollector?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.SyncConfig))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.SyncConfig] != null)
                {
                    SyncConfig?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.SyncConfig))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.SyncConfig] != null)
                {
                    SyncConfig?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.BadmailLocation))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.BadmailLocation] != null)
                {
                    BadmailLocation?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.BadmailLocation))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.BadmailLocation] != null)
                {
                    BadmailLocation?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.StatisticsDB))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.StatisticsDB] != null)
                {
                    StatisticsDB?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.StatisticsDB))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.StatisticsDB] != null)
                {
                    StatisticsDB?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.ClerkConfiguration))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.ClerkConfiguration] != null)
                {
                    ClerkConfiguration?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.ClerkConfiguration))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.ClerkConfiguration] != null)
                {
                    ClerkConfiguration?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Licensing))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.Licensing] != null)
                {
                    Licensing?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Licensing))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.Licensing] != null)
                {
                    Licensing?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RelayQueue))
            {
                if(ImportReferenceHandling[TC.ToolDomain.MemberSchema.RelayQueue] != null)
                {
                    RelayQueue?.Unprotect(dataProtector);
                }
            }
            else if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RelayQueue))
            {
                if(ExportReferenceHandling[TC.ToolDomain.MemberSchema.RelayQueue] != null)
                {
                    RelayQueue?.Unprotect(dataProtector);
                }
            }
        }
        #endregion

        #region Public functions and properties
        /// <summary>
        /// Holds the protected form of CfgAccPwd. Among the shown code only ProtectCfgAccPwd
        /// assigns it, but Newtonsoft.Json can still fill the private setter on deserialisation
        /// because the property carries JsonProperty.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CfgAccPwdEncrypted { get; private set; }

        /// <summary>
        /// State of Protection/Encryption 
        /// true => encrypted, false => clear text
        /// </summary>
        public bool IsCfgAccPwdEncrypted {get; set; }

        /// <summary>
        /// When true, both ProtectCfgAccPwd and UnprotectCfgAccPwd return at once and leave the
        /// password in its current form. JsonIgnore keeps the flag out of JSON, so only code can
        /// set it.
        /// </summary>
        [JsonIgnore]
        protected bool IgnoreProtectionForCfgAccPwd { get; set; }

        /// <summary>
        /// Decrypts CfgAccPwdEncrypted into CfgAccPwd and clears the encrypted flag.
        /// CfgAccPwdEncrypted itself is left set, so after an unprotect both the clear and the
        /// encrypted values are present and both are serialised.
        /// </summary>
        protected void UnprotectCfgAccPwd(IDataProtector dataProtector)
        {
            // The null protector check comes after these early returns, so a missing protector is
            // tolerated when there is nothing to decrypt.
            if(IsCfgAccPwdEncrypted == false || CfgAccPwdEncrypted == null || IgnoreProtectionForCfgAccPwd == true) return;
            if(dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of CfgAccPwdEncrypted because protector is null.");
            // An exception from the protector is thrown before the flag or the clear text changes,
            // so the object stays in its encrypted state.
            var v = dataProtector.Unprotect(this.CfgAccPwdEncrypted);
            IsCfgAccPwdEncrypted = false;
            this.CfgAccPwd = v;
        }
        /// <summary>
        /// Example: CfgAccPwd is set, IsCfgAccPwdEncrypted is false and there is no ignore flag.
        /// The value is protected into CfgAccPwdEncrypted, the flag becomes true and CfgAccPwd
        /// becomes null, so JSON then shows only the encrypted form. A second call returns at once
        /// because the flag is true.
        /// </summary>
        protected void ProtectCfgAccPwd(IDataProtector dataProtector)
        {
            if(IsCfgAccPwdEncrypted == true || CfgAccPwd == null || IgnoreProtectionForCfgAccPwd == true) return;
            if(dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of CfgAccPwd because protector is null.");
            // The flag is set and the clear text dropped only after Protect returns, so a failing
            // protector leaves the clear text in place and the flag false.
            CfgAccPwdEncrypted = dataProtector.Protect(this.CfgAccPwd);
            IsCfgAccPwdEncrypted = true;
            this.CfgAccPwd = null;
        }
        /// <summary>
        /// Protected form of ProxyPassword. It follows the same rules as CfgAccPwdEncrypted, with a
        /// private setter that only ProtectProxyPassword assigns in the shown code.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ProxyPasswordEncrypted { get; private set; }

        /// <summary>
        /// State of Protection/Encryption 
        /// true => encrypted, false => clear text
        /// </summary>
        public bool IsProxyPasswordEncrypted {get; set; }

        /// <summary>
        /// Disables both directions of ProxyPassword protection when true, so the field stays in
        /// whatever form it has.
        /// </summary>
        [JsonIgnore]
        protected bool IgnoreProtectionForProxyPassword { get; set; }

        /// <summary>
        /// Same guard order and state change as UnprotectCfgAccPwd: the early exits come first,
        /// then the protector null check, then decryption, the flag change and the assignment.
        /// </summary>
        protected void UnprotectProxyPassword(IDataProtector dataProtector)
        {
            if(IsProxyPasswordEncrypted == false || ProxyPasswordEncrypted == null || IgnoreProtectionForProxyPassword == true) return;
            if(dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of ProxyPasswordEncrypted because protector is null.");
            var v = dataProtector.Unprotect(this.ProxyPasswordEncrypted);
            IsProxyPasswordEncrypted = false;
            this.ProxyPassword = v;
        }
        /// <summary>
        /// Replaces the clear ProxyPassword with its protected text and flips
        /// IsProxyPasswordEncrypted to true. It does nothing when the password is null or already
        /// encrypted.
        /// </summary>
        protected void ProtectProxyPassword(IDataProtector dataProtector)
        {
            if(IsProxyPasswordEncrypted == true || ProxyPassword == null || IgnoreProtectionForProxyPassword == true) return;
            if(dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of ProxyPassword because protector is null.");
            ProxyPasswordEncrypted = dataProtector.Protect(this.ProxyPassword);
            IsProxyPasswordEncrypted = true;
            this.ProxyPassword = null;
        }
        /// <summary>
        /// Protected form of AllAccessPassword, kept alongside the clear value once
        /// UnprotectAllAccessPassword has run.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AllAccessPasswordEncrypted { get; private set; }

        /// <summary>
        /// State of Protection/Encryption 
        /// true => encrypted, false => clear text
        /// </summary>
        public bool IsAllAccessPasswordEncrypted {get; set; }

        [JsonIgnore]
        protected bool IgnoreProtectionForAllAccessPassword { get; set; }

        /// <summary>
        /// Restores AllAccessPassword from its encrypted text. ExportToGeminiObject can write
        /// AllAccessPassword to the entity only after this has cleared the flag.
        /// </summary>
        protected void UnprotectAllAccessPassword(IDataProtector dataProtector)
        {
            if(IsAllAccessPasswordEncrypted == false || AllAccessPasswordEncrypted == null || IgnoreProtectionForAllAccessPassword == true) return;
            if(dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of AllAccessPasswordEncrypted because protector is null.");
            var v = dataProtector.Unprotect(this.AllAccessPasswordEncrypted);
            IsAllAccessPasswordEncrypted = false;
            this.AllAccessPassword = v;
        }
        /// <summary>
        /// Last of the three password protectors called at the start of ProtectAutomatically, with
        /// the same early exits and ArgumentNullException rule.
        /// </summary>
        protected void ProtectAllAccessPassword(IDataProtector dataProtector)
        {
            if(IsAllAccessPasswordEncrypted == true || AllAccessPassword == null || IgnoreProtectionForAllAccessPassword == true) return;
            if(dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of AllAccessPassword because protector is null.");
            AllAccessPasswordEncrypted = dataProtector.Protect(this.AllAccessPassword);
            IsAllAccessPasswordEncrypted = true;
            this.AllAccessPassword = null;
        }
        #region Gemini -> Poco flags
        /// <summary>
        /// The Gemini2Poco flags gate the entity-to-object copy in FillAutomatically. Each is false
        /// by default and protected, so only this class and derived classes can set them, and
        /// JsonIgnore keeps them out of serialised output.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool CfgAccPwd_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool MaxDocSizeOnDisk_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool MaxExtractionDepth_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool RemotingPort_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseEmbeddedArchiveDetection_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseSingleNotification_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool SearchInPDF_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyEnabled_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyURL_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyPort_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyUser_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyPassword_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool BadmailDeniedElements_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool MaxTopLevelSubElements_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool AllAccessPassword_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool DisableProcessedIdentifier_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseGlobalStatsDB_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool TenantConfigCheckInterval_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool WebClientUrl_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseRelayQueue_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseSqliteStatistic_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseSqliteUserlist_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProcHistMaxHours_Gemini2Poco_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProcHistMaxCount_Gemini2Poco_Ignore {get; set;}

        /// <summary>
        /// Sets every scalar Gemini2Poco flag, so a later FillAutomatically copies only base
        /// members and reference members. A derived class can then clear single flags to copy just
        /// those scalars. Reference members are not affected, since ImportReferenceHandling governs
        /// them.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DisplayName_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            CfgAccPwd_Gemini2Poco_Ignore = true;
            MaxDocSizeOnDisk_Gemini2Poco_Ignore = true;
            MaxExtractionDepth_Gemini2Poco_Ignore = true;
            RemotingPort_Gemini2Poco_Ignore = true;
            UseEmbeddedArchiveDetection_Gemini2Poco_Ignore = true;
            UseSingleNotification_Gemini2Poco_Ignore = true;
            SearchInPDF_Gemini2Poco_Ignore = true;
            ProxyEnabled_Gemini2Poco_Ignore = true;
            ProxyURL_Gemini2Poco_Ignore = true;
            ProxyPort_Gemini2Poco_Ignore = true;
            ProxyUser_Gemini2Poco_Ignore = true;
            ProxyPassword_Gemini2Poco_Ignore = true;
            BadmailDeniedElements_Gemini2Poco_Ignore = true;
            MaxTopLevelSubElements_Gemini2Poco_Ignore = true;
            AllAccessPassword_Gemini2Poco_Ignore = true;
            DisableProcessedIdentifier_Gemini2Poco_Ignore = true;
            UseGlobalStatsDB_Gemini2Poco_Ignore = true;
            TenantConfigCheckInterval_Gemini2Poco_Ignore = true;
            WebClientUrl_Gemini2Poco_Ignore = true;
            UseRelayQueue_Gemini2Poco_Ignore = true;
            UseSqliteStatistic_Gemini2Poco_Ignore = true;
            UseSqliteUserlist_Gemini2Poco_Ignore = true;
            ProcHistMaxHours_Gemini2Poco_Ignore = true;
            ProcHistMaxCount_Gemini2Poco_Ignore = true;
        }
        #endregion
        #region Poco -> Gemini flags
        /// <summary>
        /// The Poco2Gemini flags gate the object-to-entity copy in ExportToGeminiObject. Each is
        /// checked together with a null or HasValue test, and a true flag blocks the write even
        /// when a value is present.
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool CfgAccPwd_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool MaxDocSizeOnDisk_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool MaxExtractionDepth_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool RemotingPort_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseEmbeddedArchiveDetection_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseSingleNotification_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool SearchInPDF_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyEnabled_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyURL_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyPort_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyUser_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProxyPassword_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool BadmailDeniedElements_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool MaxTopLevelSubElements_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool AllAccessPassword_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool DisableProcessedIdentifier_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseGlobalStatsDB_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool TenantConfigCheckInterval_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool WebClientUrl_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseRelayQueue_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseSqliteStatistic_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool UseSqliteUserlist_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProcHistMaxHours_Poco2Gemini_Ignore {get; set;}

        [JsonIgnore]
        protected bool ProcHistMaxCount_Poco2Gemini_Ignore {get; set;}

        /// <summary>
        /// After this call ExportToGeminiObject writes only base members, including blocking
        /// clear-text passwords. ExportReferencedObjects does not read these flags, so reference
        /// members are still exported.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DisplayName_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            CfgAccPwd_Poco2Gemini_Ignore = true;
            MaxDocSizeOnDisk_Poco2Gemini_Ignore = true;
            MaxExtractionDepth_Poco2Gemini_Ignore = true;
            RemotingPort_Poco2Gemini_Ignore = true;
            UseEmbeddedArchiveDetection_Poco2Gemini_Ignore = true;
            UseSingleNotification_Poco2Gemini_Ignore = true;
            SearchInPDF_Poco2Gemini_Ignore = true;
            ProxyEnabled_Poco2Gemini_Ignore = true;
            ProxyURL_Poco2Gemini_Ignore = true;
            ProxyPort_Poco2Gemini_Ignore = true;
            ProxyUser_Poco2Gemini_Ignore = true;
            ProxyPassword_Poco2Gemini_Ignore = true;
            BadmailDeniedElements_Poco2Gemini_Ignore = true;
            MaxTopLevelSubElements_Poco2Gemini_Ignore = true;
            AllAccessPassword_Poco2Gemini_Ignore = true;
            DisableProcessedIdentifier_Poco2Gemini_Ignore = true;
            UseGlobalStatsDB_Poco2Gemini_Ignore = true;
            TenantConfigCheckInterval_Poco2Gemini_Ignore = true;
            WebClientUrl_Poco2Gemini_Ignore = true;
            UseRelayQueue_Poco2Gemini_Ignore = true;
            UseSqliteStatistic_Poco2Gemini_Ignore = true;
            UseSqliteUserlist_Poco2Gemini_Ignore = true;
            ProcHistMaxHours_Poco2Gemini_Ignore = true;
            ProcHistMaxCount_Poco2Gemini_Ignore = true;
        }
        #endregion
        
        /// <summary>
        /// The class provides a reference object of ToolDomain
        /// that references the object using its ID.</summary>
        /// 
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Adds DisplayName on top of what the base reference fill sets. The same as-cast
            /// precondition applies, and no other ToolDomain member is carried by a reference.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var self = e as TC.ToolDomain;
                base.FillAutomatically(self);
                DisplayName = self.DisplayName;
            }
        }
            

        /// <summary>
        /// Writes this object's scalar values into the given entity after the base export. A member
        /// is written only when its Poco2Gemini flag is false and it holds a value, so null members
        /// leave the entity unchanged and a partial JSON object updates only the members it
        /// contains. ExportReferencedObjects handles reference members, not this method.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The as cast gives null for an entity of any other type, and the assignments below
            // then throw, so the caller must pass a TC.ToolDomain.
            var self = entity as TC.ToolDomain;
            base.ExportToGeminiObject(self);
            // Example: with DisplayName null and Comment set, only the entity's Comment changes.
            if(DisplayName_Poco2Gemini_Ignore == false && DisplayName != null ) self.DisplayName = DisplayName;
            if(Comment_Poco2Gemini_Ignore == false && Comment != null ) self.Comment = Comment;
            // The password reaches the entity only in clear text. While IsCfgAccPwdEncrypted is
            // true, nothing is written, and the encrypted text is never passed to the entity.
            if(CfgAccPwd_Poco2Gemini_Ignore == false && IsCfgAccPwdEncrypted == false && CfgAccPwd != null) self.CfgAccPwd = CfgAccPwd;
            // .Value is read only after HasValue has been checked, so a null nullable never
            // reaches it.
            if(MaxDocSizeOnDisk_Poco2Gemini_Ignore == false && MaxDocSizeOnDisk.HasValue ) self.MaxDocSizeOnDisk = MaxDocSizeOnDisk.Value;
            if(MaxExtractionDepth_Poco2Gemini_Ignore == false && MaxExtractionDepth.HasValue ) self.MaxExtractionDepth = MaxExtractionDepth.Value;
            if(RemotingPort_Poco2Gemini_Ignore == false && RemotingPort.HasValue ) self.RemotingPort = RemotingPort.Value;
            if(UseEmbeddedArchiveDetection_Poco2Gemini_Ignore == false && UseEmbeddedArchiveDetection.HasValue ) self.UseEmbeddedArchiveDetection = UseEmbeddedArchiveDetection.Value;
            if(UseSingleNotification_Poco2Gemini_Ignore == false && UseSingleNotification.HasValue ) self.UseSingleNotification = UseSingleNotification.Value;
            if(SearchInPDF_Poco2Gemini_Ignore == false && SearchInPDF.HasValue ) self.SearchInPDF = SearchInPDF.Value;
            if(ProxyEnabled_Poco2Gemini_Ignore == false && ProxyEnabled.HasValue ) self.ProxyEnabled = ProxyEnabled.Value;
            if(ProxyURL_Poco2Gemini_Ignore == false && ProxyURL != null ) self.ProxyURL = ProxyURL;
            if(ProxyPort_Poco2Gemini_Ignore == false && ProxyPort.HasValue ) self.ProxyPort = ProxyPort.Value;
            if(ProxyUser_Poco2Gemini_Ignore == false && ProxyUser != null ) self.ProxyUser = ProxyUser;
            // The same clear-text-only rule as CfgAccPwd, governed by IsProxyPasswordEncrypted.
            if(ProxyPassword_Poco2Gemini_Ignore == false && IsProxyPasswordEncrypted == false && ProxyPassword != null) self.ProxyPassword = ProxyPassword;
            if(BadmailDeniedElements_Poco2Gemini_Ignore == false && BadmailDeniedElements.HasValue ) self.BadmailDeniedElements = BadmailDeniedElements.Value;
            if(MaxTopLevelSubElements_Poco2Gemini_Ignore == false && MaxTopLevelSubElements.HasValue ) self.MaxTopLevelSubElements = MaxTopLevelSubElements.Value;
            // Skipped while AllAccessPassword is protected. Call UnprotectAutomatically first to
            // have it written.
            if(AllAccessPassword_Poco2Gemini_Ignore == false && IsAllAccessPasswordEncrypted == false && AllAccessPassword != null) self.AllAccessPassword = AllAccessPassword;
            if(DisableProcessedIdentifier_Poco2Gemini_Ignore == false && DisableProcessedIdentifier.HasValue ) self.DisableProcessedIdentifier = DisableProcessedIdentifier.Value;
            if(UseGlobalStatsDB_Poco2Gemini_Ignore == false && UseGlobalStatsDB.HasValue ) self.UseGlobalStatsDB = UseGlobalStatsDB.Value;
            // The duration is converted through ConvertSellenorDuration, matching the conversion
            // applied in FillAutomatically, so the string form is what travels in JSON.
            if(TenantConfigCheckInterval_Poco2Gemini_Ignore == false && TenantConfigCheckInterval != null ) self.TenantConfigCheckInterval = ConvertSellenorDuration(TenantConfigCheckInterval);
            if(WebClientUrl_Poco2Gemini_Ignore == false && WebClientUrl != null ) self.WebClientUrl = WebClientUrl;
            if(UseRelayQueue_Poco2Gemini_Ignore == false && UseRelayQueue.HasValue ) self.UseRelayQueue = UseRelayQueue.Value;
            if(UseSqliteStatistic_Poco2Gemini_Ignore == false && UseSqliteStatistic.HasValue ) self.UseSqliteStatistic = UseSqliteStatistic.Value;
            if(UseSqliteUserlist_Poco2Gemini_Ignore == false && UseSqliteUserlist.HasValue ) self.UseSqliteUserlist = UseSqliteUserlist.Value;
            if(ProcHistMaxHours_Poco2Gemini_Ignore == false && ProcHistMaxHours.HasValue ) self.ProcHistMaxHours = ProcHistMaxHours.Value;
            if(ProcHistMaxCount_Poco2Gemini_Ignore == false && ProcHistMaxCount.HasValue ) self.ProcHistMaxCount = ProcHistMaxCount.Value;
        }

        /// <summary>
        /// Applies reference members to the entity through Services, driven by
        /// ExportReferenceHandling. For each member with a key, a non-null mode logs the embedded
        /// object and writes it with SetSingleObject, or SetMultiObject for Server, passing
        /// IsCreating(self) and the mode. A null mode logs and writes the _Ref reference instead.
        /// Members with no key, or whose chosen field is null, are left alone.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var self = entity as TC.ToolDomain;
            // The base references are exported before any of this class's members.
            base.ExportReferencedObjects(ctx,self);
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Notifier))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.Notifier];
                if(mode != null)
                {
                    // A non-null mode with a null Notifier does nothing. It does not fall back to
                    // Notifier_Ref.
                    if(Notifier != null)
                    {
                        // The change log call comes before the write to the entity and receives
                        // mode.LogAsReference from the export mode.
                        Services.SetChangeLogObject<ToolDomain, AddressListBase>(this, TC.ToolDomain.MemberSchema.Notifier, Notifier, mode.LogAsReference);
                        // The second type argument is the entity type to use, here AddressList for
                        // the AddressListBase object. IsCreating(self) is evaluated again for each
                        // member.
                        Services.SetSingleObject<AddressListBase, AddressList>(ctx, Notifier, self, TC.ToolDomain.MemberSchema.Notifier, IsCreating(self), mode);
                    }
                } 
                else if(Notifier_Ref != null)
                {
                    // With a null mode the reference form is used even if the embedded Notifier
                    // field is also set.
                    Services.SetChangeLogReference<ToolDomain, AddressListBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.Notifier, Notifier_Ref);
                    Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, Notifier_Ref, self, TC.ToolDomain.MemberSchema.Notifier);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Server))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.Server];
                if(mode != null)
                {
                    if(Server != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, ToolServer>(this, TC.ToolDomain.MemberSchema.Server, Server, mode.LogAsReference);
                        // The list is passed whole to SetMultiObject rather than element by
                        // element, unlike the per-element loops in the protect methods.
                        Services.SetMultiObject<ToolServer, TC.ToolServer>(ctx, Server, self, TC.ToolDomain.MemberSchema.Server, IsCreating(self), mode);
                    }
                } 
                else if(Server_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, ToolServer.ReferenceObject>(this, TC.ToolDomain.MemberSchema.Server, Server_Ref);
                    // The reference list goes through SetMultiReference with TC.ToolServer as the
                    // entity type.
                    Services.SetMultiReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, Server_Ref, self, TC.ToolDomain.MemberSchema.Server);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Internal))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.Internal];
                if(mode != null)
                {
                    if(Internal != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, AddressListBase>(this, TC.ToolDomain.MemberSchema.Internal, Internal, mode.LogAsReference);
                        Services.SetSingleObject<AddressListBase, AddressList>(ctx, Internal, self, TC.ToolDomain.MemberSchema.Internal, IsCreating(self), mode);
                    }
                } 
                else if(Internal_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, AddressListBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.Internal, Internal_Ref);
                    Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, Internal_Ref, self, TC.ToolDomain.MemberSchema.Internal);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.CombinerTemplate))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.CombinerTemplate];
                if(mode != null)
                {
                    if(CombinerTemplate != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, NotificationTPL>(this, TC.ToolDomain.MemberSchema.CombinerTemplate, CombinerTemplate, mode.LogAsReference);
                        // The template is exported with TC.NotificationTPL as the entity type in
                        // both the embedded and the reference branch.
                        Services.SetSingleObject<NotificationTPL, TC.NotificationTPL>(ctx, CombinerTemplate, self, TC.ToolDomain.MemberSchema.CombinerTemplate, IsCreating(self), mode);
                    }
                } 
                else if(CombinerTemplate_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, NotificationTPL.ReferenceObject>(this, TC.ToolDomain.MemberSchema.CombinerTemplate, CombinerTemplate_Ref);
                    Services.SetSingleReference<NotificationTPL.ReferenceObject, TC.NotificationTPL>(ctx, CombinerTemplate_Ref, self, TC.ToolDomain.MemberSchema.CombinerTemplate);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Reply))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.Reply];
                if(mode != null)
                {
                    if(Reply != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, AddressListBase>(this, TC.ToolDomain.MemberSchema.Reply, Reply, mode.LogAsReference);
                        Services.SetSingleObject<AddressListBase, AddressList>(ctx, Reply, self, TC.ToolDomain.MemberSchema.Reply, IsCreating(self), mode);
                    }
                } 
                else if(Reply_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, AddressListBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.Reply, Reply_Ref);
                    Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, Reply_Ref, self, TC.ToolDomain.MemberSchema.Reply);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.WhitelistDB))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.WhitelistDB];
                if(mode != null)
                {
                    if(WhitelistDB != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, DBConnection>(this, TC.ToolDomain.MemberSchema.WhitelistDB, WhitelistDB, mode.LogAsReference);
                        // WhitelistDB, StatisticsDB, ClerkConfiguration and Licensing all pass
                        // TC.DBConnection as the entity type.
                        Services.SetSingleObject<DBConnection, TC.DBConnection>(ctx, WhitelistDB, self, TC.ToolDomain.MemberSchema.WhitelistDB, IsCreating(self), mode);
                    }
                } 
                else if(WhitelistDB_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, DBConnection.ReferenceObject>(this, TC.ToolDomain.MemberSchema.WhitelistDB, WhitelistDB_Ref);
                    Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection>(ctx, WhitelistDB_Ref, self, TC.ToolDomain.MemberSchema.WhitelistDB);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Administrators))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.Administrators];
                if(mode != null)
                {
                    if(Administrators != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, AddressListBase>(this, TC.ToolDomain.MemberSchema.Administrators, Administrators, mode.LogAsReference);
                        Services.SetSingleObject<AddressListBase, AddressList>(ctx, Administrators, self, TC.ToolDomain.MemberSchema.Administrators, IsCreating(self), mode);
                    }
                } 
                else if(Administrators_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, AddressListBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.Administrators, Administrators_Ref);
                    Services.SetSingleReference<AddressListBase.ReferenceObject, AddressList>(ctx, Administrators_Ref, self, TC.ToolDomain.MemberSchema.Administrators);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.UQCollector))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.UQCollector];
                if(mode != null)
                {
                    if(UQCollector != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, CollectorInfoBase>(this, TC.ToolDomain.MemberSchema.UQCollector, UQCollector, mode.LogAsReference);
                        // UQCollector uses CollectorInfoUQ. AQCollector and RQCollector below use
                        // CollectorInfoAQ and CollectorInfoRQ with the same CollectorInfoBase type
                        // on this side.
                        Services.SetSingleObject<CollectorInfoBase, CollectorInfoUQ>(ctx, UQCollector, self, TC.ToolDomain.MemberSchema.UQCollector, IsCreating(self), mode);
                    }
                } 
                else if(UQCollector_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, CollectorInfoBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.UQCollector, UQCollector_Ref);
                    Services.SetSingleReference<CollectorInfoBase.ReferenceObject, CollectorInfoUQ>(ctx, UQCollector_Ref, self, TC.ToolDomain.MemberSchema.UQCollector);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.GlobalSummaryServer))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.GlobalSummaryServer];
                if(mode != null)
                {
                    if(GlobalSummaryServer != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, GlobalSummary>(this, TC.ToolDomain.MemberSchema.GlobalSummaryServer, GlobalSummaryServer, mode.LogAsReference);
                        // Written under MemberSchema.GlobalSummaryServer with TC.GlobalSummary as
                        // the entity type.
                        Services.SetSingleObject<GlobalSummary, TC.GlobalSummary>(ctx, GlobalSummaryServer, self, TC.ToolDomain.MemberSchema.GlobalSummaryServer, IsCreating(self), mode);
                    }
                } 
                else if(GlobalSummaryServer_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, GlobalSummary.ReferenceObject>(this, TC.ToolDomain.MemberSchema.GlobalSummaryServer, GlobalSummaryServer_Ref);
                    Services.SetSingleReference<GlobalSummary.ReferenceObject, TC.GlobalSummary>(ctx, GlobalSummaryServer_Ref, self, TC.ToolDomain.MemberSchema.GlobalSummaryServer);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.EwsConfiguration))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.EwsConfiguration];
                if(mode != null)
                {
                    if(EwsConfiguration != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, EwsConfiguration>(this, TC.ToolDomain.MemberSchema.EwsConfiguration, EwsConfiguration, mode.LogAsReference);
                        Services.SetSingleObject<EwsConfiguration, TC.EwsConfiguration>(ctx, EwsConfiguration, self, TC.ToolDomain.MemberSchema.EwsConfiguration, IsCreating(self), mode);
                    }
                } 
                else if(EwsConfiguration_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, EwsConfiguration.ReferenceObject>(this, TC.ToolDomain.MemberSchema.EwsConfiguration, EwsConfiguration_Ref);
                    Services.SetSingleReference<EwsConfiguration.ReferenceObject, TC.EwsConfiguration>(ctx, EwsConfiguration_Ref, self, TC.ToolDomain.MemberSchema.EwsConfiguration);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Access))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.Access];
                if(mode != null)
                {
                    if(Access_AdmissionList != null)
                    {
                        // The change log and the entity write both use MemberSchema.Access, while
                        // the value comes from Access_AdmissionList.
                        Services.SetChangeLogObject<ToolDomain, AdmissionList>(this, TC.ToolDomain.MemberSchema.Access, Access_AdmissionList, mode.LogAsReference);
                        Services.SetSingleObject<AdmissionList, TC.AdmissionList>(ctx, Access_AdmissionList, self, TC.ToolDomain.MemberSchema.Access, IsCreating(self), mode);
                    }
                } 
                else if(Access_AdmissionList_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, AdmissionList.ReferenceObject>(this, TC.ToolDomain.MemberSchema.Access, Access_AdmissionList_Ref);
                    Services.SetSingleReference<AdmissionList.ReferenceObject, TC.AdmissionList>(ctx, Access_AdmissionList_Ref, self, TC.ToolDomain.MemberSchema.Access);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.AQCollector))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.AQCollector];
                if(mode != null)
                {
                    if(AQCollector != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, CollectorInfoBase>(this, TC.ToolDomain.MemberSchema.AQCollector, AQCollector, mode.LogAsReference);
                        // Same structure as UQCollector, differing only in the CollectorInfoAQ
                        // entity type.
                        Services.SetSingleObject<CollectorInfoBase, CollectorInfoAQ>(ctx, AQCollector, self, TC.ToolDomain.MemberSchema.AQCollector, IsCreating(self), mode);
                    }
                } 
                else if(AQCollector_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, CollectorInfoBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.AQCollector, AQCollector_Ref);
                    Services.SetSingleReference<CollectorInfoBase.ReferenceObject, CollectorInfoAQ>(ctx, AQCollector_Ref, self, TC.ToolDomain.MemberSchema.AQCollector);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RQCollector))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.RQCollector];
                if(mode != null)
                {
                    if(RQCollector != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, CollectorInfoBase>(this, TC.ToolDomain.MemberSchema.RQCollector, RQCollector, mode.LogAsReference);
                        // Same structure as UQCollector, differing only in the CollectorInfoRQ
                        // entity type.
                        Services.SetSingleObject<CollectorInfoBase, CollectorInfoRQ>(ctx, RQCollector, self, TC.ToolDomain.MemberSchema.RQCollector, IsCreating(self), mode);
                    }
                } 
                else if(RQCollector_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, CollectorInfoBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.RQCollector, RQCollector_Ref);
                    Services.SetSingleReference<CollectorInfoBase.ReferenceObject, CollectorInfoRQ>(ctx, RQCollector_Ref, self, TC.ToolDomain.MemberSchema.RQCollector);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.SyncConfig))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.SyncConfig];
                if(mode != null)
                {
                    if(SyncConfig != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, SyncConfig>(this, TC.ToolDomain.MemberSchema.SyncConfig, SyncConfig, mode.LogAsReference);
                        Services.SetSingleObject<SyncConfig, TC.SyncConfig>(ctx, SyncConfig, self, TC.ToolDomain.MemberSchema.SyncConfig, IsCreating(self), mode);
                    }
                } 
                else if(SyncConfig_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, SyncConfig.ReferenceObject>(this, TC.ToolDomain.MemberSchema.SyncConfig, SyncConfig_Ref);
                    Services.SetSingleReference<SyncConfig.ReferenceObject, TC.SyncConfig>(ctx, SyncConfig_Ref, self, TC.ToolDomain.MemberSchema.SyncConfig);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.BadmailLocation))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.BadmailLocation];
                if(mode != null)
                {
                    if(BadmailLocation != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, LocationBase>(this, TC.ToolDomain.MemberSchema.BadmailLocation, BadmailLocation, mode.LogAsReference);
                        // BadmailLocation is written with FileSystemLocation as the entity type,
                        // whatever LocationBase form it holds here.
                        Services.SetSingleObject<LocationBase, FileSystemLocation>(ctx, BadmailLocation, self, TC.ToolDomain.MemberSchema.BadmailLocation, IsCreating(self), mode);
                    }
                } 
                else if(BadmailLocation_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, LocationBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.BadmailLocation, BadmailLocation_Ref);
                    Services.SetSingleReference<LocationBase.ReferenceObject, FileSystemLocation>(ctx, BadmailLocation_Ref, self, TC.ToolDomain.MemberSchema.BadmailLocation);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.StatisticsDB))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.StatisticsDB];
                if(mode != null)
                {
                    if(StatisticsDB != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, DBConnection>(this, TC.ToolDomain.MemberSchema.StatisticsDB, StatisticsDB, mode.LogAsReference);
                        Services.SetSingleObject<DBConnection, TC.DBConnection>(ctx, StatisticsDB, self, TC.ToolDomain.MemberSchema.StatisticsDB, IsCreating(self), mode);
                    }
                } 
                else if(StatisticsDB_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, DBConnection.ReferenceObject>(this, TC.ToolDomain.MemberSchema.StatisticsDB, StatisticsDB_Ref);
                    Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection>(ctx, StatisticsDB_Ref, self, TC.ToolDomain.MemberSchema.StatisticsDB);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.ClerkConfiguration))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.ClerkConfiguration];
                if(mode != null)
                {
                    if(ClerkConfiguration != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, DBConnection>(this, TC.ToolDomain.MemberSchema.ClerkConfiguration, ClerkConfiguration, mode.LogAsReference);
                        Services.SetSingleObject<DBConnection, TC.DBConnection>(ctx, ClerkConfiguration, self, TC.ToolDomain.MemberSchema.ClerkConfiguration, IsCreating(self), mode);
                    }
                } 
                else if(ClerkConfiguration_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, DBConnection.ReferenceObject>(this, TC.ToolDomain.MemberSchema.ClerkConfiguration, ClerkConfiguration_Ref);
                    Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection>(ctx, ClerkConfiguration_Ref, self, TC.ToolDomain.MemberSchema.ClerkConfiguration);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.Licensing))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.Licensing];
                if(mode != null)
                {
                    if(Licensing != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, DBConnection>(this, TC.ToolDomain.MemberSchema.Licensing, Licensing, mode.LogAsReference);
                        Services.SetSingleObject<DBConnection, TC.DBConnection>(ctx, Licensing, self, TC.ToolDomain.MemberSchema.Licensing, IsCreating(self), mode);
                    }
                } 
                else if(Licensing_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, DBConnection.ReferenceObject>(this, TC.ToolDomain.MemberSchema.Licensing, Licensing_Ref);
                    Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection>(ctx, Licensing_Ref, self, TC.ToolDomain.MemberSchema.Licensing);
                }
            }
            if(ExportReferenceHandling.ContainsKey(TC.ToolDomain.MemberSchema.RelayQueue))
            {
                var mode = ExportReferenceHandling[TC.ToolDomain.MemberSchema.RelayQueue];
                if(mode != null)
                {
                    if(RelayQueue != null)
                    {
                        Services.SetChangeLogObject<ToolDomain, LocationBase>(this, TC.ToolDomain.MemberSchema.RelayQueue, RelayQueue, mode.LogAsReference);
                        // RelayQueue is also written with FileSystemLocation as the entity type,
                        // the same pairing as BadmailLocation.
                        Services.SetSingleObject<LocationBase, FileSystemLocation>(ctx, RelayQueue, self, TC.ToolDomain.MemberSchema.RelayQueue, IsCreating(self), mode);
                        return;
                    }
                } 
                else if(RelayQueue_Ref != null)
                {
                    Services.SetChangeLogReference<ToolDomain, LocationBase.ReferenceObject>(this, TC.ToolDomain.MemberSchema.RelayQueue, RelayQueue_Ref);
                    // Reference branch for the last member. Like every null-mode branch, it runs
                    // only when RelayQueue_Ref is non-null.
                    Services.SetSingleReference<LocationBase.ReferenceObject, FileSystemLocation>(ctx, RelayQueue_Ref, self, TC.ToolDomain.MemberSchema.RelayQueue);
                }
            }
        }
        #endregion
    }                
}
