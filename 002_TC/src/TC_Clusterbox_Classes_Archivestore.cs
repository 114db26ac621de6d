/*
 * Three persisted configuration classes derived from ExternalProgram, each describing an external
 * engine through scalar properties and relations to job or rule objects. Each class keeps one
 * static schema that InitSchema builds in two phases: the schema object is created on first use,
 * and its member elements are filled in once. Every scalar setter reports the old and new value to
 * SetChanged through the member's schema element before it stores the value. Collection relations
 * are not held in fields; each access goes through Contexts, using this.ObjectID as the key.
 * MemberSchema elements stay null until GetRFLClassSchema(false) or ClassSchema has run.
 */
namespace TC
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using MelvoRa.Gemini;

    /// <summary>
    /// The attribute's message is repeated as the schema's "deprecated" tag in InitSchema, so both
    /// carry the same text.
    /// </summary>
    [Obsolete("Version 14.0; feature IDGARD removed")]
    public class EPIDGard : ExternalProgram
    {
        /// <summary>
        /// Hiding the backing field from debugger variable windows leaves only the IDGardSecret
        /// property visible there, so one value does not show up twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrIDGardSecret;
        /// <summary>
        /// One schema is shared by all EPIDGard instances. InitSchema creates and fills it, and the
        /// Schema property returns it.
        /// </summary>
        private static SellenorRFLSchema _schema;
        /// <summary>
        /// Runs in two phases. The first phase creates the schema object if it is missing. The
        /// second phase, skipped when ignoreInitialization is true, adds the elements once. Passing
        /// true lets another class obtain this schema object without filling it.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // The factory delegate points at CreateRFL, so the schema layer can build empty
                // EPIDGard instances without knowing the constructor.
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(EPIDGard.CreateRFL),
                    "epidg", "EPIDGard", "urn:schemas:group-ag:content-classes:epidgard", "EPIDGard", typeof(EPIDGard).Namespace);
            }
            // Complete guards the filling phase. Because Complete is set only after the last
            // element is added, later calls with false do nothing once filling has finished.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Requesting the parent with false makes sure ExternalProgram's schema is filled
                // before this one is linked beneath it.
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epidg";
                _schema.Tags["deprecated"] = "Version 14.0; feature IDGARD removed";
                _schema.Tags["ignore_language"] = "vb";
                // The element is stored in the static MemberSchema.IDGardSecret, which the
                // property setter later passes to SetChanged.
                EPIDGard.MemberSchema.IDGardSecret = _schema.AddSchemaElement(
                    typeof(string), "IDGardSecret", 0L);
                // The "DBEncrypt" tag is recorded on this element only, so the persistence layer
                // receives the flag per member.
                EPIDGard.MemberSchema.IDGardSecret.Tags["DBEncrypt"] = "true";
                EPIDGard.MemberSchema.IDGardSecret.Tags["extended_metadata::name"] = "XXX_IODisplay2";
                // JobIDGard's schema is fetched with true, which returns its schema object without
                // filling it. The relation is keyed on JobIDGard's "EP" member, which points back
                // to this object.
                EPIDGard.MemberSchema.Jobs = _schema.AddPureRelationElement(
                    "Jobs", TC.JobIDGard.GetRFLClassSchema(true), "EP", string.Empty);
                // The two tags describe the relation's cardinality: "multi" on this side, meaning
                // many jobs, and "single" on the JobIDGard side, meaning one program per job.
                EPIDGard.MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";
                EPIDGard.MemberSchema.Jobs.Tags["gemini::reversereftype"] = "single";
                // Setting Complete last means that a partially filled schema is never reported as
                // complete.
                _schema.Complete = true;
            }
        }
        /// <summary>
        /// Starts as an empty string (see the constructors), so a new instance returns "" rather
        /// than null.
        /// </summary>
        public string IDGardSecret
        {
            get
            {
                return m_wstrIDGardSecret;
            }
            set
            {
                // SetChanged runs before the assignment so that it receives the still-unchanged
                // field as the old value. Swapping the two lines would pass the new value as both
                // old and new.
                this.SetChanged(EPIDGard.MemberSchema.IDGardSecret, m_wstrIDGardSecret, value);
                m_wstrIDGardSecret = value;
            }
        }
        /// <summary>
        /// No field backs this property. The getter returns whatever Contexts.GetInstances yields
        /// for JobIDGard objects whose EP member equals this.ObjectID, and the setter hands the
        /// whole collection to Contexts in Set mode.
        /// </summary>
        public SellenorDBCollection<TC.JobIDGard> Jobs
        {
            get
            {
                // Relies on this.ObjectID and MemberSchema.EP of JobIDGard, so it depends on that
                // class's schema having been filled.
                return Contexts.GetInstances<TC.JobIDGard>(
                    this.DBContext, TC.JobIDGard.MemberSchema.EP, this.ObjectID);
            }
            set
            {
                // Unlike the scalar setters, this setter calls no SetChanged. The relation is
                // maintained directly through Contexts, keyed on this object's ID.
                Contexts.MaintainInstances<TC.JobIDGard>(this.DBContext, value,
                    TC.JobIDGard.GetRFLClassSchema(true), TC.JobIDGard.MemberSchema.EP,
                    this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        /// <summary>
        /// Same call as the Jobs setter, but in Add mode, so the given jobs are passed for adding
        /// rather than as the full set.
        /// </summary>
        public void JobsAdd(SellenorDBCollection<TC.JobIDGard> others)
        {
            Contexts.MaintainInstances<TC.JobIDGard>(this.DBContext, others,
                    TC.JobIDGard.GetRFLClassSchema(true), TC.JobIDGard.MemberSchema.EP,
                    this.ObjectID, Contexts.MaintenanceMode.Add);
        }
        /// <summary>
        /// Same call as JobsAdd, with MaintenanceMode.Remove.
        /// </summary>
        public void JobsRemove(SellenorDBCollection<TC.JobIDGard> others)
        {
            Contexts.MaintainInstances<TC.JobIDGard>(this.DBContext, others,
                    TC.JobIDGard.GetRFLClassSchema(true), TC.JobIDGard.MemberSchema.EP,
                    this.ObjectID, Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// Standard constructor
        /// </summary>
        public EPIDGard() : base()
        {
            // Setting the field to "" keeps the getter from returning null on a freshly
            // constructed instance.
            m_wstrIDGardSecret = "";
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public EPIDGard(EPIDGard other) : base(other)
        {
            // The base copy constructor runs first, and then the secret string reference is copied
            // from other.
            m_wstrIDGardSecret = other.m_wstrIDGardSecret;
        }
        /// <summary>
        /// The schema class
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // Passes false, so reading ClassSchema always leaves the schema filled.
                return EPIDGard.GetRFLClassSchema(false);
            }
        }
        /// <summary>
        /// Returns the schema class
        /// </summary>
        /// <returns>instance of SellenorRFLSchema</returns>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // With ignoreInitialization true, the returned schema may have no elements yet.
            // Callers that read MemberSchema elements need a prior call with false.
            EPIDGard.InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// The schema class
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the static field as it stands, without calling InitSchema.
                return _schema;
            }
        }
        /// <summary>
        /// Clone this EPIDGard instance
        /// </summary>
        /// <returns>Instance of EPIDGard</returns>
        public EPIDGard Clone()
        {
            // Dispatches through the virtual CloneRFL and casts the result back to EPIDGard.
            return (EPIDGard)this.CloneRFL();
        }
        /// <summary>
        /// Implementation of generic Clone method
        /// </summary>
        /// <returns>Instance of EPIDGard</returns>
        public override SellenorReflection CloneRFL()
        {
            // Copy-constructs, so the clone receives the fields copied by this class's and the
            // base class's copy constructors.
            return new EPIDGard(this);
        }
        private static SellenorReflection CreateRFL()
        {
            return new EPIDGard();
        }
        /// <summary>
        /// Derives from ExternalProgram.MemberSchema, so inherited elements are reachable through
        /// this nested type as well.
        /// </summary>
        public class MemberSchema : ExternalProgram.MemberSchema
        {
            /// <summary>
            /// The internal setter confines assignment to this assembly. InitSchema sets the value,
            /// and it stays null until that happens.
            /// </summary>
            public static SellenorRFLSchemaElement IDGardSecret { get; internal set; }
            public static SellenorRFLSchemaElement Jobs { get; internal set; }
        }
    }

    /// <summary>
    /// Same structure as EPIDGard, with four string settings, one of them tagged for database
    /// encryption, and a one-to-many relation to JobArchive.
    /// </summary>
    public class EPKAIArchive : ExternalProgram
    {
        /// <summary>
        /// All four backing fields are hidden from the debugger, leaving their properties as the
        /// visible values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrArchiveConfig;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrArchivePasswd;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrArchiveSystem;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrArchiveUser;
        private static SellenorRFLSchema _schema;
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // The factory delegate lets the schema layer build empty instances through
                // CreateRFL.
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(EPKAIArchive.CreateRFL),
                    "epka", "EPKAIArchive", "urn:schemas:group-ag:content-classes:epkaiarchive", "EPKAIArchive", typeof(EPKAIArchive).Namespace);
            }
            // Fills the schema only once, and only when called with false. Complete set at the end
            // marks that filling has finished.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epka";
                // Each AddSchemaElement result is kept in MemberSchema so that the matching setter
                // can name the element in SetChanged.
                EPKAIArchive.MemberSchema.ArchiveConfig = _schema.AddSchemaElement(
                    typeof(string), "ArchiveConfig", 0L);
                EPKAIArchive.MemberSchema.ArchivePasswd = _schema.AddSchemaElement(
                    typeof(string), "ArchivePasswd", 0L);
                // Of the four strings, only ArchivePasswd is tagged "DBEncrypt".
                EPKAIArchive.MemberSchema.ArchivePasswd.Tags["DBEncrypt"] = "true";
                EPKAIArchive.MemberSchema.ArchiveSystem = _schema.AddSchemaElement(
                    typeof(string), "ArchiveSystem", 0L);
                EPKAIArchive.MemberSchema.ArchiveUser = _schema.AddSchemaElement(
                    typeof(string), "ArchiveUser", 0L);
                // The relation is keyed on JobArchive's "ArchiveEngine" member. JobArchive's
                // schema is fetched unfilled (true), as in EPIDGard.
                EPKAIArchive.MemberSchema.ArchiveJobs = _schema.AddPureRelationElement(
                    "ArchiveJobs", TC.JobArchive.GetRFLClassSchema(true), "ArchiveEngine", string.Empty);
                EPKAIArchive.MemberSchema.ArchiveJobs.Tags["gemini::reftype"] = "multi";
                EPKAIArchive.MemberSchema.ArchiveJobs.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }
        /// <summary>
        /// Every string property here follows one rule: report to SetChanged first, then store.
        /// Each starts as "" from the default constructor.
        /// </summary>
        public string ArchiveConfig
        {
            get
            {
                return m_wstrArchiveConfig;
            }
            set
            {
                // The old value must be read before the assignment for SetChanged to record the
                // change correctly.
                this.SetChanged(EPKAIArchive.MemberSchema.ArchiveConfig, m_wstrArchiveConfig, value);
                m_wstrArchiveConfig = value;
            }
        }
        public string ArchivePasswd
        {
            get
            {
                return m_wstrArchivePasswd;
            }
            set
            {
                this.SetChanged(EPKAIArchive.MemberSchema.ArchivePasswd, m_wstrArchivePasswd, value);
                m_wstrArchivePasswd = value;
            }
        }
        public string ArchiveSystem
        {
            get
            {
                return m_wstrArchiveSystem;
            }
            set
            {
                this.SetChanged(EPKAIArchive.MemberSchema.ArchiveSystem, m_wstrArchiveSystem, value);
                m_wstrArchiveSystem = value;
            }
        }
        public string ArchiveUser
        {
            get
            {
                return m_wstrArchiveUser;
            }
            set
            {
                this.SetChanged(EPKAIArchive.MemberSchema.ArchiveUser, m_wstrArchiveUser, value);
                m_wstrArchiveUser = value;
            }
        }
        /// <summary>
        /// Reads and writes JobArchive objects whose ArchiveEngine equals this.ObjectID, through
        /// Contexts in Set mode. Nothing about the relation is cached on this instance.
        /// </summary>
        public SellenorDBCollection<TC.JobArchive> ArchiveJobs
        {
            get
            {
                return Contexts.GetInstances<TC.JobArchive>(
                    this.DBContext, TC.JobArchive.MemberSchema.ArchiveEngine, this.ObjectID);
            }
            set
            {
                Contexts.MaintainInstances<TC.JobArchive>(this.DBContext, value,
                    TC.JobArchive.GetRFLClassSchema(true), TC.JobArchive.MemberSchema.ArchiveEngine,
                    this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        /// <summary>
        /// Add mode passes only the given jobs. ArchiveJobsRemove mirrors this call with Remove
        /// mode.
        /// </summary>
        public void ArchiveJobsAdd(SellenorDBCollection<TC.JobArchive> others)
        {
            Contexts.MaintainInstances<TC.JobArchive>(this.DBContext, others,
                    TC.JobArchive.GetRFLClassSchema(true), TC.JobArchive.MemberSchema.ArchiveEngine,
                    this.ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void ArchiveJobsRemove(SellenorDBCollection<TC.JobArchive> others)
        {
            Contexts.MaintainInstances<TC.JobArchive>(this.DBContext, others,
                    TC.JobArchive.GetRFLClassSchema(true), TC.JobArchive.MemberSchema.ArchiveEngine,
                    this.ObjectID, Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// Standard constructor
        /// </summary>
        public EPKAIArchive() : base()
        {
            // All four strings start empty, so the getters never return null on a new instance.
            m_wstrArchiveConfig = "";
            m_wstrArchivePasswd = "";
            m_wstrArchiveSystem = "";
            m_wstrArchiveUser = "";
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public EPKAIArchive(EPKAIArchive other) : base(other)
        {
            // The four string references are copied after the base copy constructor has run.
            m_wstrArchiveConfig = other.m_wstrArchiveConfig;
            m_wstrArchivePasswd = other.m_wstrArchivePasswd;
            m_wstrArchiveSystem = other.m_wstrArchiveSystem;
            m_wstrArchiveUser = other.m_wstrArchiveUser;
        }
        /// <summary>
        /// The schema class
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return EPKAIArchive.GetRFLClassSchema(false);
            }
        }
        /// <summary>
        /// Returns the schema class
        /// </summary>
        /// <returns>instance of SellenorRFLSchema</returns>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            EPKAIArchive.InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// The schema class
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        /// <summary>
        /// Clone this EPKAIArchive instance
        /// </summary>
        /// <returns>Instance of EPKAIArchive</returns>
        public EPKAIArchive Clone()
        {
            // Dispatches through CloneRFL, which copy-constructs a new EPKAIArchive.
            return (EPKAIArchive)this.CloneRFL();
        }
        /// <summary>
        /// Implementation of generic Clone method
        /// </summary>
        /// <returns>Instance of EPKAIArchive</returns>
        public override SellenorReflection CloneRFL()
        {
            return new EPKAIArchive(this);
        }
        private static SellenorReflection CreateRFL()
        {
            return new EPKAIArchive();
        }
        /// <summary>
        /// Holds the five element handles that InitSchema assigns. Each is null until the schema
        /// has been filled.
        /// </summary>
        public class MemberSchema : ExternalProgram.MemberSchema
        {
            public static SellenorRFLSchemaElement ArchiveConfig { get; internal set; }
            public static SellenorRFLSchemaElement ArchivePasswd { get; internal set; }
            public static SellenorRFLSchemaElement ArchiveSystem { get; internal set; }
            public static SellenorRFLSchemaElement ArchiveUser { get; internal set; }
            public static SellenorRFLSchemaElement ArchiveJobs { get; internal set; }
        }
    }

    /// <summary>
    /// Marked obsolete with the same text that InitSchema writes into the schema's "deprecated"
    /// tag.
    /// </summary>
    [Obsolete("Version 24.0; Support discontinued")]
    public class EPKAS : ExternalProgram
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnAutoReloadDB;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCloudProxySetting;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseAntiPhishingHeur;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseCloud;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseDNSLookup;
        /// <summary>
        /// Holds the referenced ProxyServer's object ID rather than the object, and is 0 when
        /// nothing is set. CloudProxy and CloudProxy_RefID both read and write it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refCloudProxy;
        private static SellenorRFLSchema _schema;
        /// <summary>
        /// Two-phase like the other classes. ProxyServer and SpamCCKAS schemas are fetched with
        /// true, so building this schema leaves theirs unfilled.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(EPKAS.CreateRFL),
                    "epkas", "EPKAS", "urn:schemas:group-ag:content-classes:epkas", "EPKAS", typeof(EPKAS).Namespace);
            }
            // Filling is skipped when ignoreInitialization is true or the schema is already
            // complete.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "epkas";
                _schema.Tags["deprecated"] = "Version 24.0; Support discontinued";
                EPKAS.MemberSchema.AutoReloadDB = _schema.AddSchemaElement(typeof(bool),
                    "AutoReloadDB", 0L);
                EPKAS.MemberSchema.CloudProxySetting = _schema.AddSchemaElement(typeof(long),
                    "CloudProxySetting", 0L);
                // The tag carries the enum type name for this long-valued element. The property
                // itself accepts any long.
                EPKAS.MemberSchema.CloudProxySetting.Tags["gemini::enumtypename"] = "ProxySettings";
                EPKAS.MemberSchema.UseAntiPhishingHeur = _schema.AddSchemaElement(typeof(bool),
                    "UseAntiPhishingHeur", 0L);
                EPKAS.MemberSchema.UseCloud = _schema.AddSchemaElement(typeof(bool),
                    "UseCloud", 0L);
                EPKAS.MemberSchema.UseDNSLookup = _schema.AddSchemaElement(typeof(bool),
                    "UseDNSLookup", 0L);
                // A reference element named "CloudProxy_RefID", pointing to ProxyServer. Its
                // opposite is named "KASEngines" on the ProxyServer side.
                EPKAS.MemberSchema.CloudProxy = _schema.AddRelationSchemaElement(typeof(ProxyServer),
                    "CloudProxy_RefID", TC.ProxyServer.GetRFLClassSchema(true), "KASEngines");
                // The tags mark this side as single, meaning one proxy per EPKAS, and the opposite
                // side as multi.
                EPKAS.MemberSchema.CloudProxy.Tags["oppositereferencename"] = "KASEngines";
                EPKAS.MemberSchema.CloudProxy.Tags["gemini::reftype"] = "single";
                EPKAS.MemberSchema.CloudProxy.Tags["gemini::reversereftype"] = "multi";
                EPKAS.MemberSchema.SpamCCKAS = _schema.AddPureRelationElement(
                    "SpamCCKAS", TC.SpamCCKAS.GetRFLClassSchema(true), "KASProg", string.Empty);
                EPKAS.MemberSchema.SpamCCKAS.Tags["gemini::reftype"] = "multi";
                EPKAS.MemberSchema.SpamCCKAS.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }
        public bool AutoReloadDB
        {
            get
            {
                return m_blnAutoReloadDB;
            }
            set
            {
                this.SetChanged(EPKAS.MemberSchema.AutoReloadDB, m_blnAutoReloadDB, value);
                m_blnAutoReloadDB = value;
            }
        }
        public long CloudProxySetting
        {
            get
            {
                return m_enuCloudProxySetting;
            }
            set
            {
                this.SetChanged(EPKAS.MemberSchema.CloudProxySetting, m_enuCloudProxySetting, value);
                m_enuCloudProxySetting = value;
            }
        }
        public bool UseAntiPhishingHeur
        {
            get
            {
                return m_blnUseAntiPhishingHeur;
            }
            set
            {
                this.SetChanged(EPKAS.MemberSchema.UseAntiPhishingHeur, m_blnUseAntiPhishingHeur, value);
                m_blnUseAntiPhishingHeur = value;
            }
        }
        public bool UseCloud
        {
            get
            {
                return m_blnUseCloud;
            }
            set
            {
                this.SetChanged(EPKAS.MemberSchema.UseCloud, m_blnUseCloud, value);
                m_blnUseCloud = value;
            }
        }
        public bool UseDNSLookup
        {
            get
            {
                return m_blnUseDNSLookup;
            }
            set
            {
                this.SetChanged(EPKAS.MemberSchema.UseDNSLookup, m_blnUseDNSLookup, value);
                m_blnUseDNSLookup = value;
            }
        }
        /// <summary>
        /// Exposes the stored ID as an object. The getter resolves it through Contexts, and the
        /// setter converts the object back to an ID.
        /// </summary>
        public TC.ProxyServer CloudProxy
        {
            get
            {
                // Resolution is done by Contexts.GetInstance from the stored ID, for example 0
                // when no proxy was set.
                return Contexts.GetInstance<TC.ProxyServer>(
                    this.DBContext, m_refCloudProxy);
            }
            set
            {
                // For example, assigning a proxy whose ID Contexts.GetObjectID returns as 42
                // reports a change from the stored ID (say 0) to 42, then stores 42.
                long value_ObjectID = Contexts.GetObjectID(value);
                this.SetChanged(EPKAS.MemberSchema.CloudProxy, m_refCloudProxy, value_ObjectID);
                m_refCloudProxy = value_ObjectID;
            }
        }
        /// <summary>
        /// The referenced instance's database object ID
        /// </summary>
        public long CloudProxy_RefID
        {
            get
            {
                return m_refCloudProxy;
            }
            set
            {
                // Shares the CloudProxy schema element with the object setter, so setting by ID or
                // by object records a change on the same member.
                this.SetChanged(EPKAS.MemberSchema.CloudProxy, m_refCloudProxy, value);
                m_refCloudProxy = value;
            }
        }
        /// <summary>
        /// SpamCCKAS objects are found through their KASProg member equal to this.ObjectID. The
        /// setter, SpamCCKASAdd and SpamCCKASRemove pass collections to Contexts in Set, Add and
        /// Remove modes.
        /// </summary>
        public SellenorDBCollection<TC.SpamCCKAS> SpamCCKAS
        {
            get
            {
                return Contexts.GetInstances<TC.SpamCCKAS>(
                    this.DBContext, TC.SpamCCKAS.MemberSchema.KASProg, this.ObjectID);
            }
            set
            {
                Contexts.MaintainInstances<TC.SpamCCKAS>(this.DBContext, value,
                    TC.SpamCCKAS.GetRFLClassSchema(true), TC.SpamCCKAS.MemberSchema.KASProg,
                    this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
        public void SpamCCKASAdd(SellenorDBCollection<TC.SpamCCKAS> others)
        {
            Contexts.MaintainInstances<TC.SpamCCKAS>(this.DBContext, others,
                    TC.SpamCCKAS.GetRFLClassSchema(true), TC.SpamCCKAS.MemberSchema.KASProg,
                    this.ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void SpamCCKASRemove(SellenorDBCollection<TC.SpamCCKAS> others)
        {
            Contexts.MaintainInstances<TC.SpamCCKAS>(this.DBContext, others,
                    TC.SpamCCKAS.GetRFLClassSchema(true), TC.SpamCCKAS.MemberSchema.KASProg,
                    this.ObjectID, Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// Standard constructor
        /// </summary>
        public EPKAS() : base()
        {
            // All flags start false and both longs start at 0, so a new instance references no
            // proxy.
            m_blnAutoReloadDB = false;
            m_enuCloudProxySetting = 0;
            m_blnUseAntiPhishingHeur = false;
            m_blnUseCloud = false;
            m_blnUseDNSLookup = false;
            m_refCloudProxy = 0;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public EPKAS(EPKAS other) : base(other)
        {
            m_blnAutoReloadDB = other.m_blnAutoReloadDB;
            m_enuCloudProxySetting = other.m_enuCloudProxySetting;
            m_blnUseAntiPhishingHeur = other.m_blnUseAntiPhishingHeur;
            m_blnUseCloud = other.m_blnUseCloud;
            m_blnUseDNSLookup = other.m_blnUseDNSLookup;
        }
        /// <summary>
        /// The schema class
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return EPKAS.GetRFLClassSchema(false);
            }
        }
        /// <summary>
        /// Returns the schema class
        /// </summary>
        /// <returns>instance of SellenorRFLSchema</returns>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Callers needing MemberSchema elements must pass false at least once before using the
            // setters.
            EPKAS.InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// The schema class
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the shared static schema without triggering InitSchema.
                return _schema;
            }
        }
        /// <summary>
        /// Clone this EPKAS instance
        /// </summary>
        /// <returns>Instance of EPKAS</returns>
        public EPKAS Clone()
        {
            return (EPKAS)this.CloneRFL();
        }
        /// <summary>
        /// Implementation of generic Clone method
        /// </summary>
        /// <returns>Instance of EPKAS</returns>
        public override SellenorReflection CloneRFL()
        {
            return new EPKAS(this);
        }
        private static SellenorReflection CreateRFL()
        {
            return new EPKAS();
        }
        /// <summary>
        /// Holds seven element handles, all assigned in InitSchema's filling phase and null before
        /// it.
        /// </summary>
        public class MemberSchema : ExternalProgram.MemberSchema
        {
            public static SellenorRFLSchemaElement AutoReloadDB { get; internal set; }
            public static SellenorRFLSchemaElement CloudProxySetting { get; internal set; }
            public static SellenorRFLSchemaElement UseAntiPhishingHeur { get; internal set; }
            public static SellenorRFLSchemaElement UseCloud { get; internal set; }
            public static SellenorRFLSchemaElement UseDNSLookup { get; internal set; }
            public static SellenorRFLSchemaElement CloudProxy { get; internal set; }
            public static SellenorRFLSchemaElement SpamCCKAS { get; internal set; }
        }
    }
}
