/*
 * Maps a location entity of the TC model into a JSON-serializable object and writes it back again.
 * FillAutomatically and FillManually copy entity values in. ExportToGeminiObject writes scalar
 * values back and ExportReferencedObjects writes related objects back. Per-member ignore flags and
 * the ImportReferenceHandling and ExportReferenceHandling dictionaries, keyed by member schema,
 * decide what moves in each direction: a null entry carries a relation as a ReferenceObject in the
 * matching _Ref field, and a non-null entry carries the full object embedded. ProtectAutomatically
 * and UnprotectAutomatically pass an IDataProtector to embedded objects and encrypt or decrypt
 * DevEncryptionKey, so unprotecting must come before exporting that key.
 */
#pragma warning disable IDE0051 // Remove unused private members
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    /// <summary>
    /// Holds the members common to every location, plus members that only a TC.FileSystemLocation
    /// entity has. The file-system members are read and written only when the entity matched is
    /// that type, and their dictionary keys come from TC.FileSystemLocation.MemberSchema. Every
    /// data field is nullable and is left out of JSON when null. A null therefore means "not sent",
    /// and on export it also means "leave the entity value unchanged".
    /// </summary>
    public class LocationBase : SellenorDBEntityTC
    {
        /// <summary>
        /// File-system-only path. The constructor sets Path_Poco2Gemini_Ignore, so this value is
        /// read from a TC.FileSystemLocation but is not written back unless a derived class clears
        /// that flag.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Path;

        /// <summary>
        /// The constructor sets both ignore flags for this member. As built, it is neither filled
        /// from the entity nor exported to it, and it stays null unless it is assigned directly or
        /// by deserialization.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? HasSummaries;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? MissionCritical;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? BodyExcerptSize;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SkipReportDetails;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? AddProcessingHistory;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseSqlite;

        /// <summary>
        /// Each relation comes as a pair: the full object and its _Ref counterpart. Import fills
        /// only one of the two, chosen by the member's handling entry: a null entry fills the _Ref
        /// field, and an ImportInfo fills the embedded object. With the constructor's entries,
        /// BridgeConfiguration is embedded in both directions.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BridgeConfiguration BridgeConfiguration;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public BridgeConfiguration.ReferenceObject BridgeConfiguration_Ref;

        /// <summary>
        /// Stays null rather than empty when the entity has no summaries, because the import step
        /// skips a list whose Count is zero.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LocationSummary> LocationSummaries;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<LocationSummary.ReferenceObject> LocationSummaries_Ref;

        /// <summary>
        /// The constructor gives ExternalDB and MailDataDB a null import entry, so a filled object
        /// carries ExternalDB_Ref and MailDataDB_Ref rather than these embedded connections.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection ExternalDB;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection.ReferenceObject ExternalDB_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ClassificatorBase Classificator;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ClassificatorBase.ReferenceObject Classificator_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer Server;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolServer.ReferenceObject Server_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain Domain;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain.ReferenceObject Domain_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection MailDataDB;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection.ReferenceObject MailDataDB_Ref;

        /// <summary>
        /// As with the other lists, a filled object gets either Tenant or Tenant_Ref, never both,
        /// and neither when the entity's list is empty. The constructor adds no Tenant import
        /// entry, so neither is filled unless the dictionary holds one.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TenantProvisioned> Tenant;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TenantProvisioned.ReferenceObject> Tenant_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain RelayDomain;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain.ReferenceObject RelayDomain_Ref;

        /// <summary>
        /// Numeric location type, compared in FillManually with Root.LocationType.Quarantine. The
        /// constructor blocks its export, so on this object it only flows from the entity, never to
        /// it. ReferenceObject also carries it.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? LocType;

        /// <summary>
        /// Required for creation: CanCreate rejects a null, empty or whitespace value. For
        /// quarantine locations, FillManually replaces it with BADMAIL.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? CyclicDelete;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxAge;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? DevDBonly;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DevCompressionRatio;

        /// <summary>
        /// Plaintext key. ProtectDevEncryptionKey moves it into DevEncryptionKeyEncrypted and sets
        /// this field to null, so after protection the JSON holds only the encrypted form.
        /// ExportToGeminiObject writes this field back only while the key is unencrypted.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DevEncryptionKey;

        /// <summary>
        /// Like HasSummaries, both copy directions for this member are switched off in the
        /// constructor.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Paused;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? HideSubject;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? HideSender;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? HideRecipients;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? HideAttachmentNames;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowInUserQuarantine;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ShowInOutboundQuarantine;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsGlobal;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? EncryptData;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SkipPurge;

        /// <summary>
        /// Copy-to-location actions. FillManually reads the entity's list of these to build Jobs.
        /// The import entry is null, so on import these arrive in ACCopyToLocation_Ref. On export,
        /// an embedded list is written as TC.ActionCopyToLocation entities.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ActionBase> ACCopyToLocation;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ActionBase.ReferenceObject> ACCopyToLocation_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ActionBase ASResend;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ActionBase.ReferenceObject ASResend_Ref;

        /// <summary>
        /// The dictionary key for this pair is MemberSchema.Access, not a name matching the field.
        /// On import the entity member read is location.Access, and the result goes to
        /// Access_AdmissionList or Access_AdmissionList_Ref.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdmissionList Access_AdmissionList;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdmissionList.ReferenceObject Access_AdmissionList_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ParkOptions ParkOptions;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ParkOptions.ReferenceObject ParkOptions_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReviewOptions ReviewOptions;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ReviewOptions.ReferenceObject ReviewOptions_Ref;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SafeOptions SafeOptions;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public SafeOptions.ReferenceObject SafeOptions_Ref;

        /// <summary>
        /// Imported as a reference because of the constructor's null entry. When an export entry
        /// exists, it is written as a TC.JobSafe entity.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase SafeJob;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject SafeJob_Ref;

        /// <summary>
        /// When exported, the entity type written is TC.CndQuarantineMail. No import or export
        /// entry for it is set in the constructor.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ConditionBase CndQuarantineMail;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ConditionBase.ReferenceObject CndQuarantineMail_Ref;

        /// <summary>
        /// Besides its own import and export, the entity's ClerkJobs list also feeds Jobs in
        /// FillManually, appended after the jobs from the copy actions. It is exported as
        /// TC.JobClerkJournal entities.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase> ClerkJobs;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<JobBase.ReferenceObject> ClerkJobs_Ref;

        /// <summary>
        /// Sets the default mapping rules for every instance. A derived constructor runs after this
        /// one, so it can change any entry or flag set here.
        /// </summary>
        public LocationBase () : base()
        {
            // Turns off entity-to-object copying of HasSummaries and Paused, so FillAutomatically
            // leaves both fields null.
            this.HasSummaries_Gemini2Poco_Ignore  = true;
            this.Paused_Gemini2Poco_Ignore        = true;

            // A null value means "import as a reference", and FillAutomatically then fills the
            // matching _Ref field. The key must still be present, because every import block first
            // checks ContainsKey and skips the member entirely when the key is absent.
            this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ACCopyToLocation]  = null;
            this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ASResend]          = null;
            this.ImportReferenceHandling[TC.LocationBase.MemberSchema.SafeJob]           = null;
            // A non-null ImportInfo means "import embedded": the full object is built and
            // FillEmbedded receives this ImportInfo as its handling.
            this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ParkOptions]       = new ImportInfo();
            this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ReviewOptions]     = new ImportInfo();
            this.ImportReferenceHandling[TC.LocationBase.MemberSchema.SafeOptions]       = new ImportInfo();
            // Keys for file-system-only members come from TC.FileSystemLocation.MemberSchema.
            // FillAutomatically looks them up only when the entity is a FileSystemLocation.
            this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.ExternalDB]  = null;
            this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.MailDataDB]  = null;
            this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.BridgeConfiguration]  = new ImportInfo();
            this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.LocationSummaries]    = new ImportInfo();
            this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Classificator]        = new ImportInfo();

            // Stops ExportToGeminiObject from writing these four members. Path, LocType,
            // HasSummaries and Paused set on this object therefore do not reach the entity.
            this.HasSummaries_Poco2Gemini_Ignore  = true;
            this.Paused_Poco2Gemini_Ignore        = true;
            this.LocType_Poco2Gemini_Ignore       = true;
            this.Path_Poco2Gemini_Ignore          = true;

            // These six members get containment entries, so ExportReferencedObjects writes them as
            // embedded objects through SetSingleObject or SetMultiObject. A member with no export
            // entry is not exported at all. The same entries also let ProtectAutomatically reach
            // these objects when their import key is absent.
            this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ParkOptions]       = ExportInfo.CreateContainment();
            this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ReviewOptions]     = ExportInfo.CreateContainment();
            this.ExportReferenceHandling[TC.LocationBase.MemberSchema.SafeOptions]       = ExportInfo.CreateContainment();
            this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.BridgeConfiguration]  = ExportInfo.CreateContainment();
            this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.LocationSummaries]    = ExportInfo.CreateContainment();
            this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Classificator]        = ExportInfo.CreateContainment();
        }

        /// <summary>
        /// Job references derived in FillManually rather than copied from one entity member.
        /// DefaultValueHandling.Ignore leaves the property out of JSON while it is null. When built
        /// from the copy actions it is a deferred LINQ query, so GetJobForAction runs each time
        /// Jobs is enumerated, for example during serialization.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public IEnumerable<JobBase.ReferenceObject> Jobs { get; set; }

        /// <summary>
        /// The only check is a non-blank DisplayName. Example: a DisplayName of three spaces
        /// returns false with a message naming _SchemaName, while "Inbox" returns true with msg set
        /// to null.
        /// </summary>
        public override bool CanCreate (out string msg)
        {
            if (string.IsNullOrWhiteSpace (DisplayName))
            {
                msg = $"Cannot create object of schema {this._SchemaName}. Missing DisplayName.";
                return false;
            }

            msg = null;
            return true;
        }

        /// <summary>
        /// Projection used by FillManually for both job sources. A null job yields null instead of
        /// an empty reference. A non-null job gets a new JobBase.ReferenceObject filled from it.
        /// </summary>
        private JobBase.ReferenceObject createReferenceObject (TC.JobBase job)
        {
            if (job == null)
            {
                return null;
            }

            var jobRef = new JobBase.ReferenceObject ();
            jobRef.Fill (job);

            return jobRef;
        }

        /// <summary>
        /// Adds values that are not plain member copies. The base runs first, so the BADMAIL name
        /// and the Jobs value set here are applied after anything the base call sets.
        /// </summary>
        protected override void FillManually (SellenorDBEntity e, bool noid)
        {
            // The entity must be a TC.LocationBase; any other type throws InvalidCastException at
            // this cast.
            var location = (TC.LocationBase) e;

            base.FillManually (e, noid);

            // A quarantine location is always shown as BADMAIL, whatever its stored name.
            // FillAutomatically also assigns DisplayName while its flag is clear, so whichever of
            // the two methods runs later decides the final value.
            if (location.LocType == (long) Root.LocationType.Quarantine)
            {
                DisplayName = "BADMAIL";
            }

            // Expects a non-null ACCopyToLocation list on the entity. Each action is mapped to its
            // job, actions without a job are dropped, and the remaining jobs become references.
            // Example: three actions, one of which has no job, give two references.
            if (location.ACCopyToLocation.Any ())
            {
                Jobs = location.ACCopyToLocation
                               .Select (a => a.GetJobForAction ())
                               .Where (a => a != null)
                               .Select (createReferenceObject);
            }

            // Clerk jobs are appended after the copy-action jobs. createReferenceObject maps a
            // null clerk job to a null entry, and this branch keeps such entries. Example: two
            // copy-action jobs and three clerk jobs give five references, with the copy-action
            // jobs first.
            if (location.ClerkJobs.Any ())
            {
                // Concat needs a non-null source, so an empty list stands in when the copy-action
                // branch did not run.
                Jobs = Jobs ?? new List<JobBase.ReferenceObject>();
                Jobs = Jobs.Concat (location.ClerkJobs.Select (createReferenceObject));
            }
        }

        /// <summary>
        /// Copies entity values into this object member by member. A scalar is copied only while
        /// its Gemini2Poco ignore flag is false, and the copy overwrites whatever the field held
        /// before. A relation is copied only when ImportReferenceHandling has its key; a single
        /// related object must also be non-null, and a list must be non-empty.
        /// </summary>
        protected override void FillAutomatically (SellenorDBEntity e, bool noid)
        {
            var location = (TC.LocationBase) e;

            // The base copy runs first, using the same entity that was cast above.
            base.FillAutomatically (location, noid);

            // File-system members are read only when the entity is a TC.FileSystemLocation. For
            // any other location type this whole block is skipped, and those fields keep their
            // current values.
            var fileLocation = location as FileSystemLocation;

            if (fileLocation != null)
            {
                // Nothing in this class sets Path_Gemini2Poco_Ignore except
                // DeactivateAllGemini2Poco, so by default Path is copied.
                if (!this.Path_Gemini2Poco_Ignore)
                {
                    this.Path = fileLocation.Path;
                }

                // The constructor sets this flag, so the copy happens only if a derived class
                // clears it again.
                if (!HasSummaries_Gemini2Poco_Ignore)
                {
                    HasSummaries = fileLocation.HasSummaries;
                }

                if (!MissionCritical_Gemini2Poco_Ignore)
                {
                    MissionCritical = fileLocation.MissionCritical;
                }

                if (!BodyExcerptSize_Gemini2Poco_Ignore)
                {
                    BodyExcerptSize = fileLocation.BodyExcerptSize;
                }

                if (!SkipReportDetails_Gemini2Poco_Ignore)
                {
                    SkipReportDetails = fileLocation.SkipReportDetails;
                }

                if (!AddProcessingHistory_Gemini2Poco_Ignore)
                {
                    AddProcessingHistory = fileLocation.AddProcessingHistory;
                }

                if (!UseSqlite_Gemini2Poco_Ignore)
                {
                    UseSqlite = fileLocation.UseSqlite;
                }

                // Import pattern for a single related object. The block is skipped when the key is
                // absent or the entity has no object. A null entry fills BridgeConfiguration_Ref.
                // Any other entry builds a new embedded BridgeConfiguration, and FillEmbedded
                // receives noid and the entry. With the constructor's defaults, this branch
                // embeds.
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.BridgeConfiguration))
                {
                    var bridgeConfigObject = fileLocation.BridgeConfiguration;

                    if (bridgeConfigObject != null)
                    {
                        var handling = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.BridgeConfiguration];

                        if (handling == null)
                        {
                            this.BridgeConfiguration_Ref                = new BridgeConfiguration.ReferenceObject();
                            this.BridgeConfiguration_Ref.Fill (bridgeConfigObject);
                        }
                        else
                        {
                            this.BridgeConfiguration  = new BridgeConfiguration ();
                            this.BridgeConfiguration.FillEmbedded (bridgeConfigObject, noid, handling);
                        }
                    }
                }

                // Lists read Count directly, so the entity list must be non-null. An empty list is
                // skipped, which leaves both fields null. Otherwise every element is converted in
                // order; for example, three summaries give three entries in the chosen field.
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.LocationSummaries) && fileLocation.LocationSummaries.Count != 0)
                {
                    var locationSummaries = fileLocation.LocationSummaries;
                    var handling = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.LocationSummaries];

                    if (handling == null) {
                        this.LocationSummaries_Ref = new List<LocationSummary.ReferenceObject>();

                        foreach (var obj in locationSummaries) {
                            var refObj = new LocationSummary.ReferenceObject ();

                            refObj.Fill (obj);
                            this.LocationSummaries_Ref.Add (refObj);
                        }
                    } else {
                        this.LocationSummaries  = new List<LocationSummary> ();

                        foreach (var obj in locationSummaries) {
                            var containedObj    = new LocationSummary ();

                            containedObj.FillEmbedded (obj, noid, handling);
                            this.LocationSummaries.Add (containedObj);
                        }
                    }
                }

                // The constructor's default entry is null, so the reference branch runs and
                // ExternalDB_Ref is filled.
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.ExternalDB))
                {
                    var externalDBObject = fileLocation.ExternalDB;

                    if (externalDBObject != null)
                    {
                        var handling = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.ExternalDB];

                        if (handling == null)
                        {
                            this.ExternalDB_Ref                = new DBConnection.ReferenceObject();
                            this.ExternalDB_Ref.Fill (externalDBObject);
                        }
                        else
                        {
                            this.ExternalDB  = new DBConnection ();
                            this.ExternalDB.FillEmbedded (externalDBObject, noid, handling);
                        }
                    }
                }

                // Embedded by default. The embedded object is always created as a
                // ClassificatorBase, whatever the entity's concrete classifier type, and is then
                // filled by FillEmbedded.
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Classificator))
                {
                    var classificatorObject = fileLocation.Classificator;

                    if (classificatorObject != null)
                    {
                        var handling = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Classificator];

                        if (handling == null)
                        {
                            this.Classificator_Ref                = new ClassificatorBase.ReferenceObject();
                            this.Classificator_Ref.Fill (classificatorObject);
                        }
                        else
                        {
                            this.Classificator  = new ClassificatorBase ();
                            this.Classificator.FillEmbedded (classificatorObject, noid, handling);
                        }
                    }
                }

                // The constructor adds no entry for Server, Domain, Tenant or RelayDomain, so
                // these blocks act only when the dictionary holds such a key.
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Server))
                {
                    var serverObject = fileLocation.Server;

                    if (serverObject != null)
                    {
                        var handling = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Server];

                        if (handling == null)
                        {
                            this.Server_Ref                = new ToolServer.ReferenceObject();
                            this.Server_Ref.Fill (serverObject);
                        }
                        else
                        {
                            this.Server  = new ToolServer ();
                            this.Server.FillEmbedded (serverObject, noid, handling);
                        }
                    }
                }

                // Domain and RelayDomain are both ToolDomain values but use separate keys, fields
                // and entity members, so each can be carried by reference or embedded
                // independently.
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Domain))
                {
                    var domainObject = fileLocation.Domain;

                    if (domainObject != null)
                    {
                        var handling = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Domain];

                        if (handling == null)
                        {
                            this.Domain_Ref = new ToolDomain.ReferenceObject();
                            this.Domain_Ref.Fill (domainObject);
                        }
                        else
                        {
                            this.Domain  = new ToolDomain ();
                            this.Domain.FillEmbedded (domainObject, noid, handling);
                        }
                    }
                }

                // Carried as a reference by default, like ExternalDB, even though both are the
                // same DBConnection type.
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.MailDataDB))
                {
                    var mailDataDBObject = fileLocation.MailDataDB;

                    if (mailDataDBObject != null)
                    {
                        var handling = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.MailDataDB];

                        if (handling == null)
                        {
                            this.MailDataDB_Ref  = new DBConnection.ReferenceObject();
                            this.MailDataDB_Ref.Fill (mailDataDBObject);
                        }
                        else
                        {
                            this.MailDataDB  = new DBConnection ();
                            this.MailDataDB.FillEmbedded (mailDataDBObject, noid, handling);
                        }
                    }
                }

                // Same list rules as LocationSummaries: a null entry gives one
                // TenantProvisioned.ReferenceObject per tenant, in entity order.
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Tenant) && fileLocation.Tenant.Count != 0)
                {
                    var tenantObjects   = fileLocation.Tenant;
                    var handling        = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Tenant];

                    if (handling == null) {
                        this.Tenant_Ref = new List<TenantProvisioned.ReferenceObject>();

                        foreach (var obj in tenantObjects) {
                            var refObj = new TenantProvisioned.ReferenceObject ();

                            refObj.Fill (obj);
                            this.Tenant_Ref.Add (refObj);
                        }
                    } else {
                        this.Tenant  = new List<TenantProvisioned> ();

                        foreach (var obj in tenantObjects) {
                            var containedObj    = new TenantProvisioned ();

                            containedObj.FillEmbedded (obj, noid, handling);
                            this.Tenant.Add (containedObj);
                        }
                    }
                }

                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.RelayDomain))
                {
                    var relayDomainObject = fileLocation.RelayDomain;

                    if (relayDomainObject != null)
                    {
                        var handling = this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.RelayDomain];

                        if (handling == null)
                        {
                            this.RelayDomain_Ref = new ToolDomain.ReferenceObject();
                            this.RelayDomain_Ref.Fill (relayDomainObject);
                        }
                        else
                        {
                            this.RelayDomain = new ToolDomain();
                            this.RelayDomain.FillEmbedded (relayDomainObject, noid, handling);
                        }
                    }
                }
            }

            // Members shared by every location type. They are copied for any concrete entity type,
            // after the file-system block.
            if (!LocType_Gemini2Poco_Ignore)
            {
                this.LocType = location.LocType;
            }

            if (!DisplayName_Gemini2Poco_Ignore)
            {
                this.DisplayName = location.DisplayName;
            }

            if (!Comment_Gemini2Poco_Ignore)
            {
                this.Comment = location.Comment;
            }

            if (!CyclicDelete_Gemini2Poco_Ignore)
            {
                this.CyclicDelete = location.CyclicDelete;
            }

            if (!MaxAge_Gemini2Poco_Ignore)
            {
                this.MaxAge = location.MaxAge;
            }

            if (!DevDBonly_Gemini2Poco_Ignore)
            {
                this.DevDBonly = location.DevDBonly;
            }

            if (!DevCompressionRatio_Gemini2Poco_Ignore)
            {
                this.DevCompressionRatio = location.DevCompressionRatio;
            }

            // Copies the entity's key without changing IsDevEncryptionKeyEncrypted.
            // ProtectDevEncryptionKey encrypts it later only while that flag is false.
            if (!DevEncryptionKey_Gemini2Poco_Ignore)
            {
                this.DevEncryptionKey = location.DevEncryptionKey;
            }

            // The constructor sets this flag, so Paused is not copied by default.
            if (!Paused_Gemini2Poco_Ignore)
            {
                this.Paused = location.Paused;
            }

            if (!HideSubject_Gemini2Poco_Ignore)
            {
                this.HideSubject = location.HideSubject;
            }

            if (!HideSender_Gemini2Poco_Ignore)
            {
                this.HideSender = location.HideSender;
            }

            if (!HideRecipients_Gemini2Poco_Ignore)
            {
                this.HideRecipients = location.HideRecipients;
            }

            if (!HideAttachmentNames_Gemini2Poco_Ignore)
            {
                this.HideAttachmentNames = location.HideAttachmentNames;
            }

            if (!ShowInUserQuarantine_Gemini2Poco_Ignore)
            {
                this.ShowInUserQuarantine = location.ShowInUserQuarantine;
            }

            if (!ShowInOutboundQuarantine_Gemini2Poco_Ignore)
            {
                this.ShowInOutboundQuarantine = location.ShowInOutboundQuarantine;
            }

            if (!IsGlobal_Gemini2Poco_Ignore)
            {
                this.IsGlobal = location.IsGlobal;
            }

            if (!EncryptData_Gemini2Poco_Ignore)
            {
                this.EncryptData = location.EncryptData;
            }

            if (!SkipPurge_Gemini2Poco_Ignore)
            {
                this.SkipPurge = location.SkipPurge;
            }

            // Carried as a reference by default. The entity list must be non-null and must contain
            // at least one action for either field to be set.
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ACCopyToLocation) && location.ACCopyToLocation.Count != 0)
            {
                var actionCopyToLocationObjects = location.ACCopyToLocation;
                var handling = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ACCopyToLocation];

                if (handling == null) {
                    this.ACCopyToLocation_Ref = new List<ActionBase.ReferenceObject>();

                    foreach (var obj in actionCopyToLocationObjects) {
                        var refObj = new ActionBase.ReferenceObject ();

                        refObj.Fill (obj);
                        this.ACCopyToLocation_Ref.Add (refObj);
                    }
                } else {
                    this.ACCopyToLocation  = new List<ActionBase> ();

                    foreach (var obj in actionCopyToLocationObjects) {
                        var containedObj    = new ActionBase ();

                        containedObj.FillEmbedded (obj, noid, handling);
                        this.ACCopyToLocation.Add (containedObj);
                    }
                }
            }

            // Carried as a reference by default, through the constructor's null entry.
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ASResend))
            {
                var aSResendObject = location.ASResend;

                if (aSResendObject != null)
                {
                    var handling = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ASResend];

                    if (handling == null)
                    {
                        this.ASResend_Ref = new ActionBase.ReferenceObject();
                        this.ASResend_Ref.Fill (aSResendObject);
                    }
                    else
                    {
                        this.ASResend  = new ActionBase ();
                        this.ASResend.FillEmbedded (aSResendObject, noid, handling);
                    }
                }
            }

            // The constructor sets no Access entry, so this block acts only when the dictionary
            // holds one.
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.Access))
            {
                var accessObject = location.Access;

                if (accessObject != null)
                {
                    var handling = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.Access];

                    if (handling == null)
                    {
                        this.Access_AdmissionList_Ref                = new AdmissionList.ReferenceObject();
                        this.Access_AdmissionList_Ref.Fill (accessObject);
                    }
                    else
                    {
                        this.Access_AdmissionList  = new AdmissionList ();
                        this.Access_AdmissionList.FillEmbedded (accessObject, noid, handling);
                    }
                }
            }

            // ParkOptions, ReviewOptions and SafeOptions are embedded by default, through the
            // constructor's ImportInfo entries.
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ParkOptions))
            {
                var parkOptionsObject = location.ParkOptions;

                if (parkOptionsObject != null)
                {
                    var handling = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ParkOptions];

                    if (handling == null)
                    {
                        this.ParkOptions_Ref = new ParkOptions.ReferenceObject();
                        this.ParkOptions_Ref.Fill (parkOptionsObject);
                    }
                    else
                    {
                        this.ParkOptions  = new ParkOptions ();
                        this.ParkOptions.FillEmbedded (parkOptionsObject, noid, handling);
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ReviewOptions))
            {
                var reviewOptionsObject = location.ReviewOptions;

                if (reviewOptionsObject != null)
                {
                    var handling = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ReviewOptions];

                    if (handling == null)
                    {
                        this.ReviewOptions_Ref = new ReviewOptions.ReferenceObject();
                        this.ReviewOptions_Ref.Fill (reviewOptionsObject);
                    }
                    else
                    {
                        this.ReviewOptions  = new ReviewOptions ();
                        this.ReviewOptions.FillEmbedded (reviewOptionsObject, noid, handling);
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeOptions))
            {
                var safeOptionsObject = location.SafeOptions;

                if (safeOptionsObject != null)
                {
                    var handling = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.SafeOptions];

                    if (handling == null)
                    {
                        this.SafeOptions_Ref = new SafeOptions.ReferenceObject();
                        this.SafeOptions_Ref.Fill (safeOptionsObject);
                    }
                    else
                    {
                        this.SafeOptions  = new SafeOptions ();
                        this.SafeOptions.FillEmbedded (safeOptionsObject, noid, handling);
                    }
                }
            }

            // Carried as a reference by default, through the constructor's null entry.
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeJob))
            {
                var sAFEJobObject = location.SafeJob;

                if (sAFEJobObject != null)
                {
                    var handling = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.SafeJob];

                    if (handling == null)
                    {
                        this.SafeJob_Ref                = new JobBase.ReferenceObject();
                        this.SafeJob_Ref.Fill (sAFEJobObject);
                    }
                    else
                    {
                        this.SafeJob  = new JobBase ();
                        this.SafeJob.FillEmbedded (sAFEJobObject, noid, handling);
                    }
                }
            }

            // The constructor sets no entry for this member, so it is copied only when one is
            // present.
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.CndQuarantineMail))
            {
                var cNDQuarantineMailObject = location.CndQuarantineMail;

                if (cNDQuarantineMailObject != null)
                {
                    var handling = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.CndQuarantineMail];

                    if (handling == null)
                    {
                        this.CndQuarantineMail_Ref                = new ConditionBase.ReferenceObject();
                        this.CndQuarantineMail_Ref.Fill (cNDQuarantineMailObject);
                    }
                    else
                    {
                        this.CndQuarantineMail  = new ConditionBase ();
                        this.CndQuarantineMail.FillEmbedded (cNDQuarantineMailObject, noid, handling);
                    }
                }
            }

            // The same non-null, non-empty rule as the other lists. The constructor sets no
            // ClerkJobs entry.
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ClerkJobs) && location.ClerkJobs.Count != 0)
            {
                var clerkJobsObjects        = location.ClerkJobs;
                var handling                = this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ClerkJobs];

                if (handling == null) {
                    this.ClerkJobs_Ref = new List<JobBase.ReferenceObject>();

                    foreach (var obj in clerkJobsObjects) {
                        var refObj = new JobBase.ReferenceObject ();

                        refObj.Fill (obj);
                        this.ClerkJobs_Ref.Add (refObj);
                    }
                } else {
                    this.ClerkJobs  = new List<JobBase> ();

                    foreach (var obj in clerkJobsObjects) {
                        var containedObj    = new JobBase ();

                        containedObj.FillEmbedded (obj, noid, handling);
                        this.ClerkJobs.Add (containedObj);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the protector to embedded related objects and encrypts DevEncryptionKey. For each
        /// member the import entry takes precedence: if ImportReferenceHandling has the key, only
        /// its value is consulted and the export entry is ignored, even when the import value is
        /// null. A null entry means the relation is held only as a reference, so there is nothing
        /// to protect. The ?. operator skips null objects and null list elements.
        /// </summary>
        protected override void ProtectAutomatically (IDataProtector dataProtector)
        {
            // Example with the constructor's defaults: BridgeConfiguration has a non-null import
            // entry, so it is protected. ExternalDB has a null import entry, so it is skipped
            // without the export dictionary being checked.
            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.BridgeConfiguration))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.BridgeConfiguration] != null)
                {
                    this.BridgeConfiguration?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.BridgeConfiguration))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.BridgeConfiguration] != null)
                {
                    this.BridgeConfiguration?.Protect (dataProtector);
                }
            }

            // For a list member, the list itself is checked for null before either dictionary is
            // consulted, and then each non-null element is protected.
            if (this.LocationSummaries != null)
            {
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.LocationSummaries))
                {
                    if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.LocationSummaries] != null)
                    {
                        foreach (var val in this.LocationSummaries)
                        {
                            val?.Protect (dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.LocationSummaries))
                {
                    if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.LocationSummaries] != null)
                    {
                        foreach (var val in this.LocationSummaries)
                        {
                            val?.Protect (dataProtector);
                        }
                    }
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.ExternalDB))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.ExternalDB] != null)
                {
                    this.ExternalDB?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.ExternalDB))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.ExternalDB] != null)
                {
                    this.ExternalDB?.Protect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Classificator))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Classificator] != null)
                {
                    this.Classificator?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Classificator))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Classificator] != null)
                {
                    this.Classificator?.Protect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Server))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Server] != null)
                {
                    this.Server?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Server))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Server] != null)
                {
                    this.Server?.Protect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Domain))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Domain] != null)
                {
                    this.Domain?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Domain))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Domain] != null)
                {
                    this.Domain?.Protect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.MailDataDB))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.MailDataDB] != null)
                {
                    this.MailDataDB?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.MailDataDB))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.MailDataDB] != null)
                {
                    this.MailDataDB?.Protect (dataProtector);
                }
            }

            if (this.Tenant != null)
            {
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Tenant))
                {
                    if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Tenant] != null)
                    {
                        foreach (var val in this.Tenant)
                        {
                            val?.Protect (dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Tenant))
                {
                    if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Tenant] != null)
                    {
                        foreach (var val in this.Tenant)
                        {
                            val?.Protect (dataProtector);
                        }
                    }
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.RelayDomain))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.RelayDomain] != null)
                {
                    this.RelayDomain?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.RelayDomain))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.RelayDomain] != null)
                {
                    this.RelayDomain?.Protect (dataProtector);
                }
            }

            // ProtectDevEncryptionKey does nothing when the key is already encrypted or absent, so
            // running this method twice does not encrypt the key twice. It throws when there is
            // plaintext to encrypt and the protector is null, and the members that follow are then
            // not reached.
            this.ProtectDevEncryptionKey (dataProtector);

            if (this.ACCopyToLocation != null)
            {
                if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ACCopyToLocation))
                {
                    if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ACCopyToLocation] != null)
                    {
                        foreach (var val in this.ACCopyToLocation)
                        {
                            val?.Protect (dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ACCopyToLocation))
                {
                    if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ACCopyToLocation] != null)
                    {
                        foreach (var val in this.ACCopyToLocation)
                        {
                            val?.Protect (dataProtector);
                        }
                    }
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ASResend))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ASResend] != null)
                {
                    this.ASResend?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ASResend))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ASResend] != null)
                {
                    this.ASResend?.Protect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.Access))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.Access] != null)
                {
                    this.Access_AdmissionList?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.Access))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.Access] != null)
                {
                    this.Access_AdmissionList?.Protect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ParkOptions))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ParkOptions] != null)
                {
                    this.ParkOptions?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ParkOptions))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ParkOptions] != null)
                {
                    this.ParkOptions?.Protect (dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ReviewOptions))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ReviewOptions] != null)
                {
                    this.ReviewOptions?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ReviewOptions))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ReviewOptions] != null)
                {
                    this.ReviewOptions?.Protect (dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeOptions))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.SafeOptions] != null)
                {
                    this.SafeOptions?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeOptions))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.SafeOptions] != null)
                {
                    this.SafeOptions?.Protect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeJob))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.SafeJob] != null)
                {
                    this.SafeJob?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeJob))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.SafeJob] != null)
                {
                    this.SafeJob?.Protect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.CndQuarantineMail))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.CndQuarantineMail] != null)
                {
                    this.CndQuarantineMail?.Protect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.CndQuarantineMail))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.CndQuarantineMail] != null)
                {
                    this.CndQuarantineMail?.Protect (dataProtector);
                }
            }

            if (this.ClerkJobs != null)
            {
                if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ClerkJobs))
                {
                    if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ClerkJobs] != null)
                    {
                        foreach (var val in this.ClerkJobs)
                        {
                            val?.Protect (dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ClerkJobs))
                {
                    if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ClerkJobs] != null)
                    {
                        foreach (var val in this.ClerkJobs)
                        {
                            val?.Protect (dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of ProtectAutomatically using Unprotect, with the same member order and the same
        /// rule that the import entry takes precedence over the export entry. An exception in any
        /// step leaves the members after it still protected.
        /// </summary>
        protected override void UnprotectAutomatically (IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.BridgeConfiguration))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.BridgeConfiguration] != null)
                {
                    this.BridgeConfiguration?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.BridgeConfiguration))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.BridgeConfiguration] != null)
                {
                    this.BridgeConfiguration?.Unprotect (dataProtector);
                }
            }

            if (this.LocationSummaries != null)
            {
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.LocationSummaries))
                {
                    if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.LocationSummaries] != null)
                    {
                        foreach (var val in this.LocationSummaries)
                        {
                            val?.Unprotect (dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.LocationSummaries))
                {
                    if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.LocationSummaries] != null)
                    {
                        foreach (var val in this.LocationSummaries)
                        {
                            val?.Unprotect (dataProtector);
                        }
                    }
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.ExternalDB))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.ExternalDB] != null)
                {
                    this.ExternalDB?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.ExternalDB))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.ExternalDB] != null)
                {
                    this.ExternalDB?.Unprotect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Classificator))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Classificator] != null)
                {
                    this.Classificator?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Classificator))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Classificator] != null)
                {
                    this.Classificator?.Unprotect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Server))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Server] != null)
                {
                    this.Server?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Server))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Server] != null)
                {
                    this.Server?.Unprotect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Domain))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Domain] != null)
                {
                    this.Domain?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Domain))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Domain] != null)
                {
                    this.Domain?.Unprotect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.MailDataDB))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.MailDataDB] != null)
                {
                    this.MailDataDB?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.MailDataDB))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.MailDataDB] != null)
                {
                    this.MailDataDB?.Unprotect (dataProtector);
                }
            }

            if (this.Tenant != null)
            {
                if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Tenant))
                {
                    if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.Tenant] != null)
                    {
                        foreach (var val in this.Tenant)
                        {
                            val?.Unprotect (dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Tenant))
                {
                    if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Tenant] != null)
                    {
                        foreach (var val in this.Tenant)
                        {
                            val?.Unprotect (dataProtector);
                        }
                    }
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.RelayDomain))
            {
                if (this.ImportReferenceHandling[TC.FileSystemLocation.MemberSchema.RelayDomain] != null)
                {
                    this.RelayDomain?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.RelayDomain))
            {
                if (this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.RelayDomain] != null)
                {
                    this.RelayDomain?.Unprotect (dataProtector);
                }
            }

            // Restores the plaintext key before the common relations are unprotected. It throws
            // when there is ciphertext to decrypt and the protector is null.
            this.UnprotectDevEncryptionKey (dataProtector);

            if (this.ACCopyToLocation != null)
            {
                if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ACCopyToLocation))
                {
                    if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ACCopyToLocation] != null)
                    {
                        foreach (var val in this.ACCopyToLocation)
                        {
                            val?.Unprotect (dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ACCopyToLocation))
                {
                    if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ACCopyToLocation] != null)
                    {
                        foreach (var val in this.ACCopyToLocation)
                        {
                            val?.Unprotect (dataProtector);
                        }
                    }
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ASResend))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ASResend] != null)
                {
                    this.ASResend?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ASResend))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ASResend] != null)
                {
                    this.ASResend?.Unprotect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.Access))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.Access] != null)
                {
                    this.Access_AdmissionList?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.Access))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.Access] != null)
                {
                    this.Access_AdmissionList?.Unprotect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ParkOptions))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ParkOptions] != null)
                {
                    this.ParkOptions?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ParkOptions))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ParkOptions] != null)
                {
                    this.ParkOptions?.Unprotect (dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ReviewOptions))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ReviewOptions] != null)
                {
                    this.ReviewOptions?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ReviewOptions))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ReviewOptions] != null)
                {
                    this.ReviewOptions?.Unprotect (dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeOptions))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.SafeOptions] != null)
                {
                    this.SafeOptions?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeOptions))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.SafeOptions] != null)
                {
                    this.SafeOptions?.Unprotect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeJob))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.SafeJob] != null)
                {
                    this.SafeJob?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeJob))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.SafeJob] != null)
                {
                    this.SafeJob?.Unprotect (dataProtector);
                }
            }

            if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.CndQuarantineMail))
            {
                if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.CndQuarantineMail] != null)
                {
                    this.CndQuarantineMail?.Unprotect (dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.CndQuarantineMail))
            {
                if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.CndQuarantineMail] != null)
                {
                    this.CndQuarantineMail?.Unprotect (dataProtector);
                }
            }

            if (this.ClerkJobs != null)
            {
                if (this.ImportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ClerkJobs))
                {
                    if (this.ImportReferenceHandling[TC.LocationBase.MemberSchema.ClerkJobs] != null)
                    {
                        foreach (var val in this.ClerkJobs)
                        {
                            val?.Unprotect (dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ClerkJobs))
                {
                    if (this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ClerkJobs] != null)
                    {
                        foreach (var val in this.ClerkJobs)
                        {
                            val?.Unprotect (dataProtector);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ciphertext produced by ProtectDevEncryptionKey, which is the only method in this class
        /// that assigns it. UnprotectDevEncryptionKey reads it but does not clear it, so after
        /// decryption both the plaintext and the old ciphertext are present until the next
        /// protection overwrites the ciphertext.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DevEncryptionKeyEncrypted { get; private set; }

        /// <summary>
        /// Records which of the two key fields is current. Being a public property without
        /// JsonIgnore, it is serialized along with the ciphertext, so a deserialized object still
        /// knows it must be decrypted. Both key methods test it first, which makes repeated calls
        /// harmless.
        /// </summary>
        public bool IsDevEncryptionKeyEncrypted { get; set; }

        /// <summary>
        /// When true, both key methods return at once and leave the key in whatever form it has. It
        /// is not serialized, so the setting does not survive serialization.
        /// </summary>
        [JsonIgnore]
        protected bool IgnoreProtectionForDevEncryptionKey { get; set; }

        /// <summary>
        /// Decrypts only when the flag says encrypted, ciphertext exists and protection is not
        /// switched off. Example: after protection the flag is true and ciphertext is set, so a
        /// call with a protector restores DevEncryptionKey and clears the flag; a second call then
        /// returns at once.
        /// </summary>
        protected void UnprotectDevEncryptionKey (IDataProtector dataProtector)
        {
            if (!IsDevEncryptionKeyEncrypted || DevEncryptionKeyEncrypted == null || IgnoreProtectionForDevEncryptionKey)
            {
                return;
            }

            // Checked after the early return, so a null protector is accepted when there is
            // nothing to decrypt.
            if (dataProtector == null)
            {
                throw new ArgumentNullException("dataProtector", "Can not get decrypted data of DevEncryptionKeyEncrypted because protector is null.");
            }

            // The result is computed before any state changes, so if Unprotect throws, the object
            // stays marked as encrypted with its ciphertext intact.
            var unprotected                 = dataProtector.Unprotect (this.DevEncryptionKeyEncrypted);
            this.IsDevEncryptionKeyEncrypted  = false;
            DevEncryptionKey                  = unprotected;
        }

        /// <summary>
        /// Encrypts only an unencrypted, non-null key. Example: with the key set and the flag
        /// false, the call stores ciphertext, sets the flag to true and nulls the key, so
        /// NullValueHandling.Ignore then drops DevEncryptionKey from the JSON output.
        /// </summary>
        protected void ProtectDevEncryptionKey (IDataProtector dataProtector)
        {
            if (IsDevEncryptionKeyEncrypted || this.DevEncryptionKey == null || IgnoreProtectionForDevEncryptionKey)
            {
                return;
            }

            // Checked after the early return, so a null protector is accepted when there is no
            // plaintext to encrypt.
            if (dataProtector == null)
            {
                throw new ArgumentNullException("dataProtector", "Can not get encrypted data of DevEncryptionKey because protector is null.");
            }

            // Encryption runs before any state changes; if Protect throws, the plaintext and the
            // flag are left as they were.
            this.DevEncryptionKeyEncrypted    = dataProtector.Protect (this.DevEncryptionKey);

            this.IsDevEncryptionKeyEncrypted  = true;

            // Nulling the plaintext keeps it out of serialized output. While the flag is true,
            // ExportToGeminiObject does not write the key either.
            this.DevEncryptionKey             = null;
        }

        /// <summary>
        /// One switch per scalar member for the entity-to-object direction; when true,
        /// FillAutomatically leaves that field untouched. Relations have no such flag and are
        /// governed by ImportReferenceHandling instead. The flags are JsonIgnore, so they are
        /// per-instance settings that are not serialized.
        /// </summary>
        [JsonIgnore]
        protected bool Path_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool HasSummaries_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MissionCritical_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodyExcerptSize_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SkipReportDetails_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool AddProcessingHistory_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool UseSqlite_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool LocType_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool CyclicDelete_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool MaxAge_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DevDBonly_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DevCompressionRatio_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DevEncryptionKey_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Paused_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideSubject_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideSender_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideRecipients_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideAttachmentNames_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ShowInUserQuarantine_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool ShowInOutboundQuarantine_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool IsGlobal_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool EncryptData_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool SkipPurge_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets every scalar Gemini2Poco flag, so afterwards FillAutomatically copies only
        /// relations that have import entries. A derived class can then clear single flags to copy
        /// just those members. ImportReferenceHandling is not touched.
        /// </summary>
        protected void DeactivateAllGemini2Poco ()
        {
            Path_Gemini2Poco_Ignore = true;

            HasSummaries_Gemini2Poco_Ignore = true;

            MissionCritical_Gemini2Poco_Ignore = true;

            BodyExcerptSize_Gemini2Poco_Ignore = true;

            SkipReportDetails_Gemini2Poco_Ignore = true;

            AddProcessingHistory_Gemini2Poco_Ignore = true;

            UseSqlite_Gemini2Poco_Ignore = true;

            LocType_Gemini2Poco_Ignore = true;

            DisplayName_Gemini2Poco_Ignore = true;

            Comment_Gemini2Poco_Ignore = true;

            CyclicDelete_Gemini2Poco_Ignore = true;

            MaxAge_Gemini2Poco_Ignore = true;

            DevDBonly_Gemini2Poco_Ignore = true;

            DevCompressionRatio_Gemini2Poco_Ignore = true;

            DevEncryptionKey_Gemini2Poco_Ignore = true;

            Paused_Gemini2Poco_Ignore = true;

            HideSubject_Gemini2Poco_Ignore = true;

            HideSender_Gemini2Poco_Ignore = true;

            HideRecipients_Gemini2Poco_Ignore = true;

            HideAttachmentNames_Gemini2Poco_Ignore = true;

            ShowInUserQuarantine_Gemini2Poco_Ignore = true;

            ShowInOutboundQuarantine_Gemini2Poco_Ignore = true;

            IsGlobal_Gemini2Poco_Ignore = true;

            EncryptData_Gemini2Poco_Ignore = true;

            SkipPurge_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// The matching switches for the object-to-entity direction, read by ExportToGeminiObject.
        /// A true flag keeps the entity's value even when this object holds one.
        /// </summary>
        [JsonIgnore]
        protected bool Path_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool HasSummaries_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MissionCritical_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool BodyExcerptSize_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SkipReportDetails_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool AddProcessingHistory_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool UseSqlite_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool LocType_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool CyclicDelete_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool MaxAge_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DevDBonly_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DevCompressionRatio_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DevEncryptionKey_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Paused_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideSubject_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideSender_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideRecipients_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool HideAttachmentNames_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ShowInUserQuarantine_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool ShowInOutboundQuarantine_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool IsGlobal_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool EncryptData_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SkipPurge_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// After this call, ExportToGeminiObject writes no scalar member declared in this class.
        /// The base export and ExportReferencedObjects do not read these flags.
        /// </summary>
        protected void DeactivateAllPoco2Gemini ()
        {
            Path_Poco2Gemini_Ignore = true;

            HasSummaries_Poco2Gemini_Ignore = true;

            MissionCritical_Poco2Gemini_Ignore = true;

            BodyExcerptSize_Poco2Gemini_Ignore = true;

            SkipReportDetails_Poco2Gemini_Ignore = true;

            AddProcessingHistory_Poco2Gemini_Ignore = true;

            UseSqlite_Poco2Gemini_Ignore = true;

            LocType_Poco2Gemini_Ignore = true;

            DisplayName_Poco2Gemini_Ignore = true;

            Comment_Poco2Gemini_Ignore = true;

            CyclicDelete_Poco2Gemini_Ignore = true;

            MaxAge_Poco2Gemini_Ignore = true;

            DevDBonly_Poco2Gemini_Ignore = true;

            DevCompressionRatio_Poco2Gemini_Ignore = true;

            DevEncryptionKey_Poco2Gemini_Ignore = true;

            Paused_Poco2Gemini_Ignore = true;

            HideSubject_Poco2Gemini_Ignore = true;

            HideSender_Poco2Gemini_Ignore = true;

            HideRecipients_Poco2Gemini_Ignore = true;

            HideAttachmentNames_Poco2Gemini_Ignore = true;

            ShowInUserQuarantine_Poco2Gemini_Ignore = true;

            ShowInOutboundQuarantine_Poco2Gemini_Ignore = true;

            IsGlobal_Poco2Gemini_Ignore = true;

            EncryptData_Poco2Gemini_Ignore = true;

            SkipPurge_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes scalar values onto an existing entity. A member is written only when its flag is
        /// false and its value is non-null. A null therefore leaves the entity value unchanged and
        /// cannot be used to clear it. Example: an object with only Comment set changes only the
        /// entity's Comment.
        /// </summary>
        public override void ExportToGeminiObject (SellenorDBEntity entity)
        {
            var locationObject = (TC.LocationBase) entity;
            // The base members are written before the ones declared here.
            base.ExportToGeminiObject (locationObject);

            // Type pattern: file-system members are written only when the target entity is a
            // TC.FileSystemLocation; for any other type they are not written.
            switch (locationObject)
            {
                case TC.FileSystemLocation fileSystemLocation:
                    // The constructor sets Path_Poco2Gemini_Ignore, so this branch is skipped
                    // unless a derived class clears that flag.
                    if (!this.Path_Poco2Gemini_Ignore && this.Path != null)
                    {
                        fileSystemLocation.Path = this.Path;
                    }

                    if (!HasSummaries_Poco2Gemini_Ignore && HasSummaries != null)
                    {
                        // .Value unwraps the nullable; the null test before it rules out an
                        // InvalidOperationException.
                        fileSystemLocation.HasSummaries = HasSummaries.Value;
                    }

                    if (!MissionCritical_Poco2Gemini_Ignore && MissionCritical != null)
                    {
                        fileSystemLocation.MissionCritical = MissionCritical.Value;
                    }

                    if (!BodyExcerptSize_Poco2Gemini_Ignore && BodyExcerptSize != null)
                    {
                        fileSystemLocation.BodyExcerptSize = BodyExcerptSize.Value;
                    }

                    if (!SkipReportDetails_Poco2Gemini_Ignore && SkipReportDetails != null)
                    {
                        fileSystemLocation.SkipReportDetails = SkipReportDetails.Value;
                    }

                    if (!AddProcessingHistory_Poco2Gemini_Ignore && AddProcessingHistory != null)
                    {
                        fileSystemLocation.AddProcessingHistory = AddProcessingHistory.Value;
                    }

                    if (!UseSqlite_Poco2Gemini_Ignore && UseSqlite != null)
                    {
                        fileSystemLocation.UseSqlite = UseSqlite.Value;
                    }
                break;
                default: break;
            }

            // The constructor sets LocType_Poco2Gemini_Ignore, so the entity's type is not changed
            // from here by default.
            if (!LocType_Poco2Gemini_Ignore && LocType != null)
            {
                locationObject.LocType = LocType.Value;
            }

            // Only null is filtered out, so an empty or whitespace name would be written here;
            // such a name is rejected only by CanCreate.
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
            {
                locationObject.DisplayName = DisplayName;
            }

            if (!Comment_Poco2Gemini_Ignore && Comment != null)
            {
                locationObject.Comment = Comment;
            }

            if (!CyclicDelete_Poco2Gemini_Ignore && CyclicDelete != null)
            {
                locationObject.CyclicDelete = CyclicDelete.Value;
            }

            if (!MaxAge_Poco2Gemini_Ignore && MaxAge != null)
            {
                locationObject.MaxAge = MaxAge.Value;
            }

            if (!DevDBonly_Poco2Gemini_Ignore && DevDBonly != null)
            {
                locationObject.DevDBonly = DevDBonly.Value;
            }

            if (!DevCompressionRatio_Poco2Gemini_Ignore && DevCompressionRatio != null)
            {
                locationObject.DevCompressionRatio = DevCompressionRatio.Value;
            }

            // The key is written only in plaintext form. After protection the key is null and the
            // flag is true, so nothing is written and the entity keeps its current key.
            // UnprotectDevEncryptionKey must run first for a changed key to reach the entity.
            if (!DevEncryptionKey_Poco2Gemini_Ignore && !IsDevEncryptionKeyEncrypted && this.DevEncryptionKey != null)
            {
                locationObject.DevEncryptionKey = this.DevEncryptionKey;
            }

            if (!Paused_Poco2Gemini_Ignore && Paused != null)
            {
                locationObject.Paused = Paused.Value;
            }

            if (!HideSubject_Poco2Gemini_Ignore && HideSubject != null)
            {
                locationObject.HideSubject = HideSubject.Value;
            }

            if (!HideSender_Poco2Gemini_Ignore && HideSender != null)
            {
                locationObject.HideSender = HideSender.Value;
            }

            if (!HideRecipients_Poco2Gemini_Ignore && HideRecipients != null)
            {
                locationObject.HideRecipients = HideRecipients.Value;
            }

            if (!HideAttachmentNames_Poco2Gemini_Ignore && HideAttachmentNames != null)
            {
                locationObject.HideAttachmentNames = HideAttachmentNames.Value;
            }

            if (!ShowInUserQuarantine_Poco2Gemini_Ignore && ShowInUserQuarantine != null)
            {
                locationObject.ShowInUserQuarantine = ShowInUserQuarantine.Value;
            }

            if (!ShowInOutboundQuarantine_Poco2Gemini_Ignore && ShowInOutboundQuarantine != null)
            {
                locationObject.ShowInOutboundQuarantine = ShowInOutboundQuarantine.Value;
            }

            if (!IsGlobal_Poco2Gemini_Ignore && IsGlobal != null)
            {
                locationObject.IsGlobal = IsGlobal.Value;
            }

            if (!EncryptData_Poco2Gemini_Ignore && EncryptData != null)
            {
                locationObject.EncryptData = EncryptData.Value;
            }

            if (!SkipPurge_Poco2Gemini_Ignore && SkipPurge != null)
            {
                locationObject.SkipPurge = SkipPurge.Value;
            }
        }

        /// <summary>
        /// Writes related objects onto the entity through the Services helpers, guided only by
        /// ExportReferenceHandling. A non-null entry writes the embedded object with
        /// SetSingleObject or SetMultiObject, a null entry writes the _Ref with SetSingleReference
        /// or SetMultiReference, and an absent key skips the member. Each write follows the
        /// matching change-log call.
        /// </summary>
        public override void ExportReferencedObjects (SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var locationObject = (TC.LocationBase) entity;
            // The base relations are exported first, against the same entity.
            base.ExportReferencedObjects (ctx, locationObject);

            switch (locationObject)
            {
                case TC.FileSystemLocation fileSystemLocation:
                    // The second generic argument is the entity type to write, here
                    // TC.BridgeConfiguration. The calls also receive IsCreating for this entity
                    // and the entry itself, and the change-log call receives
                    // handling.LogAsReference.
                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.BridgeConfiguration))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.BridgeConfiguration];

                        if (handling != null)
                        {
                            if (this.BridgeConfiguration != null)
                            {
                                Services.SetChangeLogObject<LocationBase, BridgeConfiguration>(this, TC.FileSystemLocation.MemberSchema.BridgeConfiguration, this.BridgeConfiguration, handling.LogAsReference);
                                Services.SetSingleObject<BridgeConfiguration, TC.BridgeConfiguration>(ctx, this.BridgeConfiguration, fileSystemLocation, TC.FileSystemLocation.MemberSchema.BridgeConfiguration, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            // With a null entry only the _Ref field is read, and an embedded
                            // BridgeConfiguration on this object is ignored; with a non-null entry
                            // it is the other way round.
                            if (this.BridgeConfiguration_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, BridgeConfiguration.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.BridgeConfiguration, this.BridgeConfiguration_Ref);
                                Services.SetSingleReference<BridgeConfiguration.ReferenceObject, TC.BridgeConfiguration> (ctx, this.BridgeConfiguration_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.BridgeConfiguration);
                            }
                        }
                    }

                    // A list goes to SetMultiObject or SetMultiReference as a whole. A null list
                    // skips the member, but an empty list is still passed on.
                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.LocationSummaries))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.LocationSummaries];

                        if (handling != null)
                        {
                            if (this.LocationSummaries != null)
                            {
                                Services.SetChangeLogObject<LocationBase, LocationSummary>(this, TC.FileSystemLocation.MemberSchema.LocationSummaries, this.LocationSummaries, handling.LogAsReference);
                                Services.SetMultiObject<LocationSummary, TC.LocationSummary>(ctx, this.LocationSummaries, fileSystemLocation, TC.FileSystemLocation.MemberSchema.LocationSummaries, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            if (this.LocationSummaries_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, LocationSummary.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.LocationSummaries, this.LocationSummaries_Ref);
                                Services.SetMultiReference<LocationSummary.ReferenceObject, TC.LocationSummary> (ctx, this.LocationSummaries_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.LocationSummaries);
                            }
                        }
                    }

                    // The constructor sets no export entry for ExternalDB, Server, Domain,
                    // MailDataDB, Tenant or RelayDomain, so their blocks act only when the
                    // dictionary holds one.
                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.ExternalDB))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.ExternalDB];

                        if (handling != null)
                        {
                            if (this.ExternalDB != null)
                            {
                                Services.SetChangeLogObject<LocationBase, DBConnection>(this, TC.FileSystemLocation.MemberSchema.ExternalDB, this.ExternalDB, handling.LogAsReference);
                                Services.SetSingleObject<DBConnection, TC.DBConnection>(ctx, this.ExternalDB, fileSystemLocation, TC.FileSystemLocation.MemberSchema.ExternalDB, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            if (this.ExternalDB_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, DBConnection.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.ExternalDB, this.ExternalDB_Ref);
                                Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection> (ctx, this.ExternalDB_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.ExternalDB);
                            }
                        }
                    }

                    // The entity type written here is TC.ClassificatorLocation, although the field
                    // is typed ClassificatorBase.
                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Classificator))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Classificator];

                        if (handling != null)
                        {
                            if (this.Classificator != null)
                            {
                                Services.SetChangeLogObject<LocationBase, ClassificatorBase>(this, TC.FileSystemLocation.MemberSchema.Classificator, this.Classificator, handling.LogAsReference);
                                Services.SetSingleObject<ClassificatorBase, TC.ClassificatorLocation>(ctx, this.Classificator, fileSystemLocation, TC.FileSystemLocation.MemberSchema.Classificator, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            if (this.Classificator_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, ClassificatorBase.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.Classificator, this.Classificator_Ref);
                                Services.SetSingleReference<ClassificatorBase.ReferenceObject, TC.ClassificatorLocation> (ctx, this.Classificator_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.Classificator);
                            }
                        }
                    }

                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Server))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Server];

                        if (handling != null)
                        {
                            if (this.Server != null)
                            {
                                Services.SetChangeLogObject<LocationBase, ToolServer>(this, TC.FileSystemLocation.MemberSchema.Server, this.Server, handling.LogAsReference);
                                Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, this.Server, fileSystemLocation, TC.FileSystemLocation.MemberSchema.Server, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            if (this.Server_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, ToolServer.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.Server, this.Server_Ref);
                                Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer> (ctx, this.Server_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.Server);
                            }
                        }
                    }

                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Domain))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Domain];

                        if (handling != null)
                        {
                            if (this.Domain != null)
                            {
                                Services.SetChangeLogObject<LocationBase, ToolDomain>(this, TC.FileSystemLocation.MemberSchema.Domain, this.Domain, handling.LogAsReference);
                                Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, this.Domain, fileSystemLocation, TC.FileSystemLocation.MemberSchema.Domain, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            if (this.Domain_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, ToolDomain.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.Domain, this.Domain_Ref);
                                Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain> (ctx, this.Domain_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.Domain);
                            }
                        }
                    }

                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.MailDataDB))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.MailDataDB];

                        if (handling != null)
                        {
                            if (this.MailDataDB != null)
                            {
                                Services.SetChangeLogObject<LocationBase, DBConnection>(this, TC.FileSystemLocation.MemberSchema.MailDataDB, this.MailDataDB, handling.LogAsReference);
                                Services.SetSingleObject<DBConnection, TC.DBConnection>(ctx, this.MailDataDB, fileSystemLocation, TC.FileSystemLocation.MemberSchema.MailDataDB, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            if (this.MailDataDB_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, DBConnection.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.MailDataDB, this.MailDataDB_Ref);
                                Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection> (ctx, this.MailDataDB_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.MailDataDB);
                            }
                        }
                    }

                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.Tenant))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.Tenant];

                        if (handling != null)
                        {
                            if (this.Tenant != null)
                            {
                                Services.SetChangeLogObject<LocationBase, TenantProvisioned>(this, TC.FileSystemLocation.MemberSchema.Tenant, this.Tenant, handling.LogAsReference);
                                Services.SetMultiObject<TenantProvisioned, TC.TenantProvisioned>(ctx, this.Tenant, fileSystemLocation, TC.FileSystemLocation.MemberSchema.Tenant, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            if (this.Tenant_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, TenantProvisioned.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.Tenant, this.Tenant_Ref);
                                Services.SetMultiReference<TenantProvisioned.ReferenceObject, TC.TenantProvisioned> (ctx, this.Tenant_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.Tenant);
                            }
                        }
                    }

                    if (this.ExportReferenceHandling.ContainsKey (TC.FileSystemLocation.MemberSchema.RelayDomain))
                    {
                        var handling = this.ExportReferenceHandling[TC.FileSystemLocation.MemberSchema.RelayDomain];

                        if (handling != null)
                        {
                            if (this.RelayDomain != null)
                            {
                                Services.SetChangeLogObject<LocationBase, ToolDomain>(this, TC.FileSystemLocation.MemberSchema.RelayDomain, this.RelayDomain, handling.LogAsReference);
                                Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, this.RelayDomain, fileSystemLocation, TC.FileSystemLocation.MemberSchema.RelayDomain, this.IsCreating(fileSystemLocation), handling);
                            }
                        }
                        else
                        {
                            if (this.RelayDomain_Ref != null)
                            {
                                Services.SetChangeLogReference<LocationBase, ToolDomain.ReferenceObject> (this, TC.FileSystemLocation.MemberSchema.RelayDomain, this.RelayDomain_Ref);
                                Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain> (ctx, this.RelayDomain_Ref, fileSystemLocation, TC.FileSystemLocation.MemberSchema.RelayDomain);
                            }
                        }
                    }
                break;

                default: break;
            }

            // Common relations are exported for every location type, against locationObject rather
            // than the file-system cast. List entries here are written as TC.ActionCopyToLocation.
            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ACCopyToLocation))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ACCopyToLocation];

                if (handling != null)
                {
                    if (this.ACCopyToLocation != null)
                    {
                        Services.SetChangeLogObject<LocationBase, ActionBase>(this, TC.LocationBase.MemberSchema.ACCopyToLocation, this.ACCopyToLocation, handling.LogAsReference);
                        Services.SetMultiObject<ActionBase, TC.ActionCopyToLocation>(ctx, this.ACCopyToLocation, locationObject, TC.LocationBase.MemberSchema.ACCopyToLocation, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.ACCopyToLocation_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, ActionBase.ReferenceObject> (this, TC.LocationBase.MemberSchema.ACCopyToLocation, this.ACCopyToLocation_Ref);
                        Services.SetMultiReference<ActionBase.ReferenceObject, TC.ActionCopyToLocation> (ctx, this.ACCopyToLocation_Ref, locationObject, TC.LocationBase.MemberSchema.ACCopyToLocation);
                    }
                }
            }

            // A single related object written as TC.ActionSequence.
            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ASResend))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ASResend];

                if (handling != null)
                {
                    if (this.ASResend != null)
                    {
                        Services.SetChangeLogObject<LocationBase, ActionBase>(this, TC.LocationBase.MemberSchema.ASResend, this.ASResend, handling.LogAsReference);
                        Services.SetSingleObject<ActionBase, TC.ActionSequence>(ctx, this.ASResend, locationObject, TC.LocationBase.MemberSchema.ASResend, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.ASResend_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, ActionBase.ReferenceObject> (this, TC.LocationBase.MemberSchema.ASResend, this.ASResend_Ref);
                        Services.SetSingleReference<ActionBase.ReferenceObject, TC.ActionSequence> (ctx, this.ASResend_Ref, locationObject, TC.LocationBase.MemberSchema.ASResend);
                    }
                }
            }

            // Uses the MemberSchema.Access key with the Access_AdmissionList fields, and writes a
            // TC.AdmissionList.
            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.Access))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.Access];

                if (handling != null)
                {
                    if (this.Access_AdmissionList != null)
                    {
                        Services.SetChangeLogObject<LocationBase, AdmissionList>(this, TC.LocationBase.MemberSchema.Access, this.Access_AdmissionList, handling.LogAsReference);
                        Services.SetSingleObject<AdmissionList, TC.AdmissionList>(ctx, this.Access_AdmissionList, locationObject, TC.LocationBase.MemberSchema.Access, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.Access_AdmissionList_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, AdmissionList.ReferenceObject> (this, TC.LocationBase.MemberSchema.Access, this.Access_AdmissionList_Ref);
                        Services.SetSingleReference<AdmissionList.ReferenceObject, TC.AdmissionList> (ctx, this.Access_AdmissionList_Ref, locationObject, TC.LocationBase.MemberSchema.Access);
                    }
                }
            }

            // ParkOptions, ReviewOptions and SafeOptions have containment entries from the
            // constructor, so by default their embedded objects are written.
            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ParkOptions))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ParkOptions];

                if (handling != null)
                {
                    if (this.ParkOptions != null)
                    {
                        Services.SetChangeLogObject<LocationBase, ParkOptions>(this, TC.LocationBase.MemberSchema.ParkOptions, this.ParkOptions, handling.LogAsReference);
                        Services.SetSingleObject<ParkOptions, TC.ParkOptions>(ctx, this.ParkOptions, locationObject, TC.LocationBase.MemberSchema.ParkOptions, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.ParkOptions_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, ParkOptions.ReferenceObject> (this, TC.LocationBase.MemberSchema.ParkOptions, this.ParkOptions_Ref);
                        Services.SetSingleReference<ParkOptions.ReferenceObject, TC.ParkOptions> (ctx, this.ParkOptions_Ref, locationObject, TC.LocationBase.MemberSchema.ParkOptions);
                    }
                }
            }

            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ReviewOptions))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ReviewOptions];

                if (handling != null)
                {
                    if (this.ReviewOptions != null)
                    {
                        Services.SetChangeLogObject<LocationBase, ReviewOptions>(this, TC.LocationBase.MemberSchema.ReviewOptions, this.ReviewOptions, handling.LogAsReference);
                        Services.SetSingleObject<ReviewOptions, TC.ReviewOptions>(ctx, this.ReviewOptions, locationObject, TC.LocationBase.MemberSchema.ReviewOptions, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.ReviewOptions_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, ReviewOptions.ReferenceObject> (this, TC.LocationBase.MemberSchema.ReviewOptions, this.ReviewOptions_Ref);
                        Services.SetSingleReference<ReviewOptions.ReferenceObject, TC.ReviewOptions> (ctx, this.ReviewOptions_Ref, locationObject, TC.LocationBase.MemberSchema.ReviewOptions);
                    }
                }
            }

            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeOptions))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.SafeOptions];

                if (handling != null)
                {
                    if (this.SafeOptions != null)
                    {
                        Services.SetChangeLogObject<LocationBase, SafeOptions>(this, TC.LocationBase.MemberSchema.SafeOptions, this.SafeOptions, handling.LogAsReference);
                        Services.SetSingleObject<SafeOptions, TC.SafeOptions>(ctx, this.SafeOptions, locationObject, TC.LocationBase.MemberSchema.SafeOptions, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.SafeOptions_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, SafeOptions.ReferenceObject> (this, TC.LocationBase.MemberSchema.SafeOptions, this.SafeOptions_Ref);
                        Services.SetSingleReference<SafeOptions.ReferenceObject, TC.SafeOptions> (ctx, this.SafeOptions_Ref, locationObject, TC.LocationBase.MemberSchema.SafeOptions);
                    }
                }
            }

            // Written as a TC.JobSafe entity.
            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.SafeJob))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.SafeJob];

                if (handling != null)
                {
                    if (this.SafeJob != null)
                    {
                        Services.SetChangeLogObject<LocationBase, JobBase>(this, TC.LocationBase.MemberSchema.SafeJob, this.SafeJob, handling.LogAsReference);
                        Services.SetSingleObject<JobBase, TC.JobSafe>(ctx, this.SafeJob, locationObject, TC.LocationBase.MemberSchema.SafeJob, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.SafeJob_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, JobBase.ReferenceObject> (this, TC.LocationBase.MemberSchema.SafeJob, this.SafeJob_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject, TC.JobSafe> (ctx, this.SafeJob_Ref, locationObject, TC.LocationBase.MemberSchema.SafeJob);
                    }
                }
            }

            // Written as a TC.CndQuarantineMail entity.
            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.CndQuarantineMail))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.CndQuarantineMail];

                if (handling != null)
                {
                    if (this.CndQuarantineMail != null)
                    {
                        Services.SetChangeLogObject<LocationBase, ConditionBase>(this, TC.LocationBase.MemberSchema.CndQuarantineMail, this.CndQuarantineMail, handling.LogAsReference);
                        Services.SetSingleObject<ConditionBase, TC.CndQuarantineMail>(ctx, this.CndQuarantineMail, locationObject, TC.LocationBase.MemberSchema.CndQuarantineMail, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.CndQuarantineMail_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, ConditionBase.ReferenceObject> (this, TC.LocationBase.MemberSchema.CndQuarantineMail, this.CndQuarantineMail_Ref);
                        Services.SetSingleReference<ConditionBase.ReferenceObject, TC.CndQuarantineMail> (ctx, this.CndQuarantineMail_Ref, locationObject, TC.LocationBase.MemberSchema.CndQuarantineMail);
                    }
                }
            }

            // List entries are written as TC.JobClerkJournal entities.
            if (this.ExportReferenceHandling.ContainsKey (TC.LocationBase.MemberSchema.ClerkJobs))
            {
                var handling = this.ExportReferenceHandling[TC.LocationBase.MemberSchema.ClerkJobs];

                if (handling != null)
                {
                    if (this.ClerkJobs != null)
                    {
                        Services.SetChangeLogObject<LocationBase, JobBase>(this, TC.LocationBase.MemberSchema.ClerkJobs, this.ClerkJobs, handling.LogAsReference);
                        Services.SetMultiObject<JobBase, TC.JobClerkJournal>(ctx, this.ClerkJobs, locationObject, TC.LocationBase.MemberSchema.ClerkJobs, this.IsCreating(locationObject), handling);
                    }
                }
                else
                {
                    if (this.ClerkJobs_Ref != null)
                    {
                        Services.SetChangeLogReference<LocationBase, JobBase.ReferenceObject> (this, TC.LocationBase.MemberSchema.ClerkJobs, this.ClerkJobs_Ref);
                        Services.SetMultiReference<JobBase.ReferenceObject, TC.JobClerkJournal> (ctx, this.ClerkJobs_Ref, locationObject, TC.LocationBase.MemberSchema.ClerkJobs);
                    }
                }
            }
        }
        /// <summary>
        /// Reference form of a location, used where a relation to a location is carried by
        /// reference. It adds LocType to the base reference fields.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Nullable so that a reference built without a location leaves it unset.
            /// </summary>
            public long? LocType;

            /// <summary>
            /// Empty instance, for callers that fill the reference afterwards.
            /// </summary>
            public ReferenceObject()
            {
            }

            /// <summary>
            /// Builds a reference from this object type rather than from an entity, copying its ID,
            /// DisplayName and LocType. A null argument throws NullReferenceException at the first
            /// member access.
            /// </summary>
            public ReferenceObject(LocationBase o) : base()
            {
                ObjectID    = o.ID;
                DisplayName = o.DisplayName;
                LocType     = o.LocType;
            }

            /// <summary>
            /// Adds LocType after the base fill. The entity must be a TC.LocationBase, or the cast
            /// throws.
            /// </summary>
            protected override void FillManually (SellenorDBEntity entity)
            {
                base.FillManually(entity);
                var location    = (TC.LocationBase)entity;
                this.LocType    = location.LocType;
            }

            /// <summary>
            /// Takes DisplayName from the entity after the base fill, overwriting any value the
            /// base call set.
            /// </summary>
            protected override void FillAutomatically (SellenorDBEntity e)
            {
                var location        = (TC.LocationBase)e;

                base.FillAutomatically (location);

                this.DisplayName    = location.DisplayName;
            }
        }

    }
}
#pragma warning restore IDE0051 // Remove unused private members
