/*
 * Models a provisioned tenant as a change-tracked SellenorDBEntityTC. It holds plain values such
 * as display name, identifier, creation date and relay flags, plus links to other entities. Single
 * links are stored as long object IDs. Each typed property resolves the ID through
 * Contexts.GetInstance in the entity's DBContext and turns an assigned object back into an ID with
 * Contexts.GetObjectID, while the matching _RefID property reads and writes the same field
 * directly. KeymanagerTenants has no field here; it is read and maintained on the KMSTenant side
 * through that class's RealTenant member. InitSchema builds the reflection schema lazily and
 * registers the value and relation elements that the setters report to SetChanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using TC;

namespace TC
{
    /// <summary>
    /// Reflection-enabled class for type "Tenant.Provisioned"
    /// </summary>

    public  class TenantProvisioned  : SellenorDBEntityTC

    {

        #region member variables

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool                    m_blnActivateUserLicencing;

        /// <summary>
        /// Starts as SellenorDateTime.InvalidDateTime rather than as a real date.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime                    m_datCreationDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                    m_wstrDisplayName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                    m_wstrIdentifier;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                    m_wstrUniqueLogName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool                    m_blnUseRelay;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool                    m_blnUseRelayQueue;

        /// <summary>
        /// This field and the four long fields after it hold object IDs of linked entities, not the
        /// objects themselves. Each starts at 0, and each is read and written by both the typed
        /// property and its _RefID twin.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long                    m_refAssignedDomains;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long                    m_refDatabase;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long                    m_refDirectory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long                    m_refRelay;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long                    m_refRelayQueue;


        #endregion member variables

        #region Reflection definitions

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// The schema object is created on any call. Parent, tags and elements are added only on a
        /// call with ignoreInitialization false while Complete is unset.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "tep", "TenantProvisioned", "urn:schemas:group-ag:content-classes:tenantprovisioned", "TenantProvisioned", typeof(TenantProvisioned).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is fetched with false, so the base schema is complete before these
                // elements are added on top of it.
                _schema.Parent = TC.SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "tep";
                // Init reflected class schema 'Tenant.Provisioned'
                MemberSchema.ActivateUserLicencing = _schema.AddSchemaElement(typeof(bool), "ActivateUserLicencing");
                MemberSchema.CreationDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "CreationDate");
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName");
                MemberSchema.Identifier = _schema.AddSchemaElement(typeof(string), "Identifier");
                MemberSchema.UniqueLogName = _schema.AddSchemaElement(typeof(string), "UniqueLogName");
                MemberSchema.UseRelay = _schema.AddSchemaElement(typeof(bool), "UseRelay");
                MemberSchema.UseRelayQueue = _schema.AddSchemaElement(typeof(bool), "UseRelayQueue");
                // The element is marked deprecated in the schema itself, mirroring the Obsolete
                // attribute on the UseRelayQueue property.
                MemberSchema.UseRelayQueue.Tags["deprecated"] = "Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead";
                    // Init reflected relation member 'AssignedDomains'
                    MemberSchema.AssignedDomains = _schema.AddRelationSchemaElement(typeof(AddressList), "AssignedDomains_RefID", AddressList.GetRFLClassSchema(true), "Tenant");
                    // The relation is registered under the name AssignedDomains_RefID, with Tenant
                    // as the opposite reference. The AddressList schema is fetched with
                    // ignoreInitialization true, the same flag that makes this class's own
                    // InitSchema skip member setup.
                    MemberSchema.AssignedDomains.Tags["oppositereferencename"] = "Tenant";
                    // Containment true, with single references in both directions, marks this link
                    // as a contained one-to-one relation. Database, Directory and Relay carry the
                    // same four tags.
                    MemberSchema.AssignedDomains.Tags["gemini::containment"] = "true";
                    MemberSchema.AssignedDomains.Tags["gemini::reftype"] = "single";
                    MemberSchema.AssignedDomains.Tags["gemini::reversereftype"] = "single";
                    // Init reflected relation member 'Database'
                    MemberSchema.Database = _schema.AddRelationSchemaElement(typeof(DBConnection), "Database_RefID", DBConnection.GetRFLClassSchema(true), "Tenant");
                    // The link is stored under Database_RefID and backs both Database and
                    // Database_RefID.
                    MemberSchema.Database.Tags["oppositereferencename"] = "Tenant";
                    MemberSchema.Database.Tags["gemini::containment"] = "true";
                    MemberSchema.Database.Tags["gemini::reftype"] = "single";
                    MemberSchema.Database.Tags["gemini::reversereftype"] = "single";
                    // Init reflected relation member 'Directory'
                    MemberSchema.Directory = _schema.AddRelationSchemaElement(typeof(DirectoryConnection), "Directory_RefID", DirectoryConnection.GetRFLClassSchema(true), "Tenant");
                    MemberSchema.Directory.Tags["oppositereferencename"] = "Tenant";
                    MemberSchema.Directory.Tags["gemini::containment"] = "true";
                    MemberSchema.Directory.Tags["gemini::reftype"] = "single";
                    MemberSchema.Directory.Tags["gemini::reversereftype"] = "single";
                    // Init reflected relation member 'KeymanagerTenants'
                    MemberSchema.KeymanagerTenants = _schema.AddPureRelationElement("KeymanagerTenants", KMSTenant.GetRFLClassSchema(true), "RealTenant", string.Empty);
                    // Unlike the other links, this one is added with AddPureRelationElement and an
                    // empty name instead of a _RefID name, with RealTenant on KMSTenant as the
                    // opposite side. It is tagged multi here and single in reverse, which matches
                    // the collection property below that gathers every KMSTenant whose RealTenant
                    // holds this ObjectID.
                    MemberSchema.KeymanagerTenants.Tags["gemini::reftype"] = "multi";
                    MemberSchema.KeymanagerTenants.Tags["gemini::reversereftype"] = "single";
                    // Init reflected relation member 'Relay'
                    MemberSchema.Relay = _schema.AddRelationSchemaElement(typeof(SMTPConnection), "Relay_RefID", SMTPConnection.GetRFLClassSchema(true), "Tenant");
                    MemberSchema.Relay.Tags["oppositereferencename"] = "Tenant";
                    MemberSchema.Relay.Tags["gemini::containment"] = "true";
                    MemberSchema.Relay.Tags["gemini::reftype"] = "single";
                    MemberSchema.Relay.Tags["gemini::reversereftype"] = "single";
                    // Init reflected relation member 'RelayQueue'
                    MemberSchema.RelayQueue = _schema.AddRelationSchemaElement(typeof(FileSystemLocation), "RelayQueue_RefID", FileSystemLocation.GetRFLClassSchema(true), "Tenant");
                    // RelayQueue differs from the other single links. It has no containment tag,
                    // its reverse side is tagged multi, and it carries the same deprecated tag as
                    // UseRelayQueue.
                    MemberSchema.RelayQueue.Tags["oppositereferencename"] = "Tenant";
                    MemberSchema.RelayQueue.Tags["deprecated"] = "Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead";
                    MemberSchema.RelayQueue.Tags["gemini::reftype"] = "single";
                    MemberSchema.RelayQueue.Tags["gemini::reversereftype"] = "multi";

                // Set only after the last relation element. If a call throws midway, the schema
                // stays incomplete and the next full call repeats the block.
                _schema.Complete = true;
            }
        }

        #endregion Reflection definitions

        #region public methods

        #region reflected member methods

        public bool                    ActivateUserLicencing
        {
            get { return m_blnActivateUserLicencing; }
            set
            {
                // SetChanged sees the previous value before the field changes. Every setter in
                // this class keeps that order.
                SetChanged(MemberSchema.ActivateUserLicencing, m_blnActivateUserLicencing, value);
                m_blnActivateUserLicencing = value;
            }
        }

        public SellenorDateTime                    CreationDate
        {
            get { return m_datCreationDate; }
            set
            {
                SetChanged(MemberSchema.CreationDate, m_datCreationDate, value);
                m_datCreationDate = value;
            }
        }

        public string                    DisplayName
        {
            get { return m_wstrDisplayName; }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }

        public string                    Identifier
        {
            get { return m_wstrIdentifier; }
            set
            {
                SetChanged(MemberSchema.Identifier, m_wstrIdentifier, value);
                m_wstrIdentifier = value;
            }
        }

        public string                    UniqueLogName
        {
            get { return m_wstrUniqueLogName; }
            set
            {
                SetChanged(MemberSchema.UniqueLogName, m_wstrUniqueLogName, value);
                m_wstrUniqueLogName = value;
            }
        }

        public bool                    UseRelay
        {
            get { return m_blnUseRelay; }
            set
            {
                SetChanged(MemberSchema.UseRelay, m_blnUseRelay, value);
                m_blnUseRelay = value;
            }
        }

        /// <summary>
        /// Passing false makes any use of this property a compiler warning rather than an error, so
        /// existing callers still build. The schema element carries a matching deprecated tag.
        /// </summary>
        [Obsolete("Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false)]
        public bool                    UseRelayQueue
        {
            get { return m_blnUseRelayQueue; }
            set
            {
                SetChanged(MemberSchema.UseRelayQueue, m_blnUseRelayQueue, value);
                m_blnUseRelayQueue = value;
            }
        }
        #endregion reflected member methods


        #region relation handling methods
        #region one-to-any

        
        /// <summary>
        /// Property unique member 'AssignedDomains'
        /// </summary>
        public AddressList AssignedDomains
        {
            get
            {
                // The stored ID is resolved against this entity's DBContext on every read, with no
                // cached object. A later change to the ID therefore shows up on the next read.
                return MelvoRa.Gemini.Contexts.GetInstance<AddressList>(DBContext, m_refAssignedDomains);
            }
            set
            {
                // The assigned object is reduced to its ID first, so change tracking and the field
                // hold the same long that AssignedDomains_RefID exposes. For example, assigning an
                // AddressList whose ID is 42 stores 42, and AssignedDomains_RefID then returns 42.
                long lngValue = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.AssignedDomains, m_refAssignedDomains, lngValue);

                m_refAssignedDomains = lngValue;
            }
        }

        /// <summary>
        /// Property unique member 'AssignedDomains'
        /// Specification: containment
        /// </summary>
        public long AssignedDomains_RefID
        {
            get
            {
                return m_refAssignedDomains;
            }
            set
            {
                // This writes the same field and reports the same schema element as
                // AssignedDomains. A change made through either property therefore reaches
                // SetChanged in the same form.
                SetChanged(MemberSchema.AssignedDomains, m_refAssignedDomains, value);
                m_refAssignedDomains = value;
            }
        }

        /// <summary>
        /// Property unique member 'Database'
        /// </summary>
        public DBConnection Database
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<DBConnection>(DBContext, m_refDatabase);
            }
            set
            {
                // Uses the same ID conversion as AssignedDomains. Database and Database_RefID
                // share m_refDatabase.
                long lngValue = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Database, m_refDatabase, lngValue);

                m_refDatabase = lngValue;
            }
        }

        /// <summary>
        /// Property unique member 'Database'
        /// Specification: containment
        /// </summary>
        public long Database_RefID
        {
            get
            {
                return m_refDatabase;
            }
            set
            {
                SetChanged(MemberSchema.Database, m_refDatabase, value);
                m_refDatabase = value;
            }
        }

        /// <summary>
        /// Property unique member 'Directory'
        /// </summary>
        public DirectoryConnection Directory
        {
            get
            {
                // The directory link is looked up in DBContext by its stored ID each time it is
                // read.
                return MelvoRa.Gemini.Contexts.GetInstance<DirectoryConnection>(DBContext, m_refDirectory);
            }
            set
            {
                long lngValue = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Directory, m_refDirectory, lngValue);

                m_refDirectory = lngValue;
            }
        }

        /// <summary>
        /// Property unique member 'Directory'
        /// Specification: containment
        /// </summary>
        public long Directory_RefID
        {
            get
            {
                return m_refDirectory;
            }
            set
            {
                // Writing an ID here is recorded under MemberSchema.Directory, the same element
                // the Directory setter uses.
                SetChanged(MemberSchema.Directory, m_refDirectory, value);
                m_refDirectory = value;
            }
        }

        #endregion one-to-any

        #region many-to-one

        /// <summary>
        /// Property unique member 'KeymanagerTenants'
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<KMSTenant> KeymanagerTenants
        {
            get
            {
                // No field backs this collection. Each read queries DBContext for KMSTenant
                // objects whose RealTenant member equals this entity's ObjectID, so it always
                // reflects the KMSTenant side.
                return MelvoRa.Gemini.Contexts.GetInstances<KMSTenant>(DBContext, KMSTenant.MemberSchema.RealTenant, ObjectID);
            }
            set
            {
                // The setter passes MaintenanceMode.Set, whereas KeymanagerTenantsAdd and
                // KeymanagerTenantsRemove pass Add and Remove. Every change goes through the
                // KMSTenant side; this entity's own fields are untouched.
                MelvoRa.Gemini.Contexts.MaintainInstances<KMSTenant>(DBContext, value, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.RealTenant, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Property unique member 'KeymanagerTenantsAdd'
        /// </summary>
        public void                    KeymanagerTenantsAdd(MelvoRa.Gemini.SellenorDBCollection<KMSTenant> others)
        {
            // Calls MaintainInstances in Add mode, with the same context, schema, member and
            // ObjectID as the setter. This entity records no change of its own.
            MelvoRa.Gemini.Contexts.MaintainInstances<KMSTenant>(DBContext, others, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.RealTenant, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Property unique member 'KeymanagerTenantsRemove'
        /// </summary>
        public void                    KeymanagerTenantsRemove(MelvoRa.Gemini.SellenorDBCollection<KMSTenant> others)
        {
            // Identical to KeymanagerTenantsAdd except that it uses Remove mode.
            MelvoRa.Gemini.Contexts.MaintainInstances<KMSTenant>(DBContext, others, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.RealTenant, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }
        #endregion many-to-one

        #region any-to-one

        /// <summary>
        /// Property unique member 'Relay'
        /// </summary>
        public SMTPConnection Relay
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<SMTPConnection>(DBContext, m_refRelay);
            }
            set
            {
                // The SMTPConnection is stored only as its ID. Relay_RefID reads and writes the
                // same m_refRelay field.
                long lngValue = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Relay, m_refRelay, lngValue);

                m_refRelay = lngValue;
            }
        }

        /// <summary>
        /// Property unique member 'Relay'
        /// Specification: containment
        /// </summary>
        public long Relay_RefID
        {
            get
            {
                return m_refRelay;
            }
            set
            {
                SetChanged(MemberSchema.Relay, m_refRelay, value);
                m_refRelay = value;
            }
        }

        /// <summary>
        /// Property unique member 'RelayQueue'
        /// </summary>
        [Obsolete("Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false)]
        public FileSystemLocation RelayQueue
        {
            // Like UseRelayQueue, this is obsolete with false, so callers get only a warning. The
            // getter still resolves m_refRelayQueue as a FileSystemLocation.
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<FileSystemLocation>(DBContext, m_refRelayQueue);
            }
            set
            {
                long lngValue = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.RelayQueue, m_refRelayQueue, lngValue);

                m_refRelayQueue = lngValue;
            }
        }

        /// <summary>
        /// Property unique member 'RelayQueue'
        /// </summary>
        [Obsolete("Version 21.0; Removed bc not working as intended, use Retry from SmtpService instead", false)]
        public long RelayQueue_RefID
        {
            get
            {
                return m_refRelayQueue;
            }
            set
            {
                // Writing an ID here is recorded under MemberSchema.RelayQueue, the same element
                // the RelayQueue setter uses.
                SetChanged(MemberSchema.RelayQueue, m_refRelayQueue, value);
                m_refRelayQueue = value;
            }
        }

        #endregion any-to-one
        #endregion relation handling methods

        #region constructors

        public TenantProvisioned ()
        {
            // Every link ID starts at 0, every string starts empty and the creation date starts
            // invalid, so a fresh tenant has no linked object IDs set.
            m_blnActivateUserLicencing = false;
            m_datCreationDate = SellenorDateTime.InvalidDateTime;
            m_wstrDisplayName = "";
            m_wstrIdentifier = "";
            m_wstrUniqueLogName = "";
            m_blnUseRelay = false;
            m_blnUseRelayQueue = false;
            m_refAssignedDomains = 0;
            m_refDatabase = 0;
            m_refDirectory = 0;
            m_refRelay = 0;
            m_refRelayQueue = 0;
        }

        public TenantProvisioned (TenantProvisioned other)
            : base (other)
        {
            m_blnActivateUserLicencing = other.m_blnActivateUserLicencing;
            m_datCreationDate = other.m_datCreationDate;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_wstrIdentifier = other.m_wstrIdentifier;
            m_wstrUniqueLogName = other.m_wstrUniqueLogName;
            m_blnUseRelay = other.m_blnUseRelay;
            m_blnUseRelayQueue = other.m_blnUseRelayQueue;
        }

        #endregion constructors


        #endregion public methods

        #region Synchronous Reflection Methods

        static public SellenorRFLSchema ClassSchema
        {
            // Reading this property triggers full schema initialisation on first use.
            get { return GetRFLClassSchema(false); }
        }

        static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            // Returns the static field as it stands, without running InitSchema.
            get { return _schema; }
        }

        public new TenantProvisioned Clone()
        {
            // The cast holds because CloneRFL always constructs a TenantProvisioned through the
            // copy constructor.
            return (TenantProvisioned)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new TenantProvisioned(this);
        }

        private static SellenorReflection CreateRFL()
        {
            // This factory is passed to SellenorRFLSchema.Create so the schema can build empty
            // tenants.
            return new TenantProvisioned();
        }

        #endregion Synchronous Reflection Methods

        #region Sub-classes

        /// <summary>
        /// Holds static handles for the value and relation members. Each is assigned only in
        /// InitSchema and is null before the first full initialisation. Setters pass these handles
        /// to SetChanged, and KeymanagerTenants is the only relation not backed by a field.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /*
             *  Members of schema element type
             */

            // ActivateUserLicencing is defined at this class level
            public static SellenorRFLSchemaElement ActivateUserLicencing { get; internal set; }
            // CreationDate is defined at this class level
            public static SellenorRFLSchemaElement CreationDate { get; internal set; }
            // DisplayName is defined at this class level
            public static SellenorRFLSchemaElement DisplayName { get; internal set; }
            // Identifier is defined at this class level
            public static SellenorRFLSchemaElement Identifier { get; internal set; }
            // UniqueLogName is defined at this class level
            public static SellenorRFLSchemaElement UniqueLogName { get; internal set; }
            // UseRelay is defined at this class level
            public static SellenorRFLSchemaElement UseRelay { get; internal set; }
            // UseRelayQueue is defined at this class level
            public static SellenorRFLSchemaElement UseRelayQueue { get; internal set; }

            /*
             *  Members of relation type
             */

            // AssignedDomains is defined at this class level
            public static SellenorRFLSchemaElement AssignedDomains { get; internal set; }
            // Database is defined at this class level
            public static SellenorRFLSchemaElement Database { get; internal set; }
            // Directory is defined at this class level
            public static SellenorRFLSchemaElement Directory { get; internal set; }
            // KeymanagerTenants is defined at this class level
            public static SellenorRFLSchemaElement KeymanagerTenants { get; internal set; }
            // Relay is defined at this class level
            public static SellenorRFLSchemaElement Relay { get; internal set; }
            // RelayQueue is defined at this class level
            public static SellenorRFLSchemaElement RelayQueue { get; internal set; }

        } // MemberSchema
        #endregion Sub-classes
    }
}
