/*
 * Defines EPCrypt, an ExternalProgram content class that holds two single references, CertKeySlama
 * and KMSEngine, as object IDs. It also exposes two related collections, Jobs and KeyValueMap,
 * which are looked up through the related classes instead of being stored here. The static schema
 * is built lazily by InitSchema on the first GetRFLClassSchema(false) or ClassSchema call, chained
 * to the ExternalProgram schema, and shared by all instances through Schema. Every setter reports
 * its change to SetChanged using the MemberSchema elements that InitSchema fills.
 */
namespace TC
{
    using System.Diagnostics;
    using MelvoRa.Gemini;

    public class EPCrypt : ExternalProgram
    {
        /// <summary>
        /// Static handles to this class's schema elements, filled in the second stage of InitSchema
        /// and null before that; inheriting ExternalProgram.MemberSchema keeps the parent's
        /// elements reachable through this name.
        /// </summary>
        public class MemberSchema : ExternalProgram.MemberSchema
        {
            public static SellenorRFLSchemaElement CertKeySlama
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement Jobs
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement KMSEngine
            {
                get;
                internal set;
            }

            public static SellenorRFLSchemaElement KeyValueMap
            {
                get;
                internal set;
            }
        }

        /// <summary>
        /// Each read resolves the stored ID to an FPSlama through the database context, so no
        /// object is cached here; the setter keeps only the ID that Contexts.GetObjectID returns.
        /// </summary>
        public FPSlama CertKeySlama
        {
            get
            {
                return Contexts.GetInstance<FPSlama>(base.DBContext, this.m_refCertKeySlama);
            }
            set
            {
                long objectID = Contexts.GetObjectID(value);
                // The old ID is passed before the field is overwritten; swapping these two lines
                // would report the new ID as both old and new.
                base.SetChanged(MemberSchema.CertKeySlama, this.m_refCertKeySlama, objectID);
                this.m_refCertKeySlama = objectID;
            }
        }

        /// <summary>
        /// Raw ID view of the same reference: it shares the field and the CertKeySlama element with
        /// the object property, so either setter marks the same member as changed.
        /// </summary>
        public long CertKeySlama_RefID
        {
            get
            {
                return this.m_refCertKeySlama;
            }
            set
            {
                base.SetChanged(MemberSchema.CertKeySlama, this.m_refCertKeySlama, value);
                this.m_refCertKeySlama = value;
            }
        }

        /// <summary>
        /// One container per class, shared by all instances and kept apart from the ExternalProgram
        /// container.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// No field backs this collection. The getter queries JobCrypt instances whose Program
        /// member holds this ObjectID, and the setter hands the whole collection to
        /// MaintainInstances in Set mode for that member.
        /// </summary>
        public SellenorDBCollection<JobCrypt> Jobs
        {
            get
            {
                return Contexts.GetInstances<JobCrypt>(base.DBContext, JobCrypt.MemberSchema.Program, base.ObjectID);
            }
            set
            {
                // JobCrypt's schema is requested with true, which in this pattern returns its
                // container without running its member setup.
                Contexts.MaintainInstances(base.DBContext, value, JobCrypt.GetRFLClassSchema(true), JobCrypt.MemberSchema.Program, base.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        /// <summary>
        /// Same call as the Jobs setter, but in Add mode and for the given JobCrypt objects only;
        /// JobsRemove differs only by Remove mode.
        /// </summary>
        public void JobsAdd(SellenorDBCollection<JobCrypt> others)
        {
            Contexts.MaintainInstances(base.DBContext, others, JobCrypt.GetRFLClassSchema(true), JobCrypt.MemberSchema.Program, base.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void JobsRemove(SellenorDBCollection<JobCrypt> others)
        {
            Contexts.MaintainInstances(base.DBContext, others, JobCrypt.GetRFLClassSchema(true), JobCrypt.MemberSchema.Program, base.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Stored like CertKeySlama as an object ID and resolved to an EPKMS on each read.
        /// </summary>
        public EPKMS KMSEngine
        {
            get
            {
                return Contexts.GetInstance<EPKMS>(base.DBContext, this.m_refKMSEngine);
            }
            set
            {
                long objectID = Contexts.GetObjectID(value);
                base.SetChanged(MemberSchema.KMSEngine, this.m_refKMSEngine, objectID);
                this.m_refKMSEngine = objectID;
            }
        }

        public long KMSEngine_RefID
        {
            get
            {
                return this.m_refKMSEngine;
            }
            set
            {
                base.SetChanged(MemberSchema.KMSEngine, this.m_refKMSEngine, value);
                this.m_refKMSEngine = value;
            }
        }

        /// <summary>
        /// The type is qualified with TC. because inside this class the bare name KeyValueMap
        /// refers to this property; entries are matched through their EP member against this
        /// ObjectID.
        /// </summary>
        public SellenorDBCollection<KeyValueMap> KeyValueMap
        {
            get
            {
                return Contexts.GetInstances<KeyValueMap>(base.DBContext, TC.KeyValueMap.MemberSchema.EP, base.ObjectID);
            }
            set
            {
                Contexts.MaintainInstances(base.DBContext, value, TC.KeyValueMap.GetRFLClassSchema(true), TC.KeyValueMap.MemberSchema.EP, base.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        public void KeyValueMapAdd(SellenorDBCollection<KeyValueMap> others)
        {
            Contexts.MaintainInstances(base.DBContext, others, TC.KeyValueMap.GetRFLClassSchema(true), TC.KeyValueMap.MemberSchema.EP, base.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void KeyValueMapRemove(SellenorDBCollection<KeyValueMap> others)
        {
            Contexts.MaintainInstances(base.DBContext, others, TC.KeyValueMap.GetRFLClassSchema(true), TC.KeyValueMap.MemberSchema.EP, base.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Backing ID for CertKeySlama; DebuggerBrowsable hides the field so debugger views show
        /// the property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refCertKeySlama;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refKMSEngine;

        /// <summary>
        /// Builds the schema in two stages. The null check creates the container once, with
        /// CreateRFL as factory and the class key, name, URN and namespace. The second stage chains
        /// the parent, adds tags and members, and sets Complete. It runs only when
        /// ignoreInitialization is false and Complete is still false, so later calls do nothing
        /// more. A call with true can return a container with no members yet.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // Skip, if content class is already initialized
            // --
            if ((_schema == null)==true)
            {
                // Create a new schema container
                // --
                _schema = SellenorRFLSchema.Create(
                    CreateRFL, 
                    "cpcy",
                    "EPCrypt",
                    "urn:schemas:group-ag:content-classes:epcrypt",
                    "EPCrypt",
                    typeof(EPCrypt).Namespace);
            }

            // Create the schema if forced by parameter, or initialize if not yet done
            // --
            if ((ignoreInitialization == false) && (_schema.Complete == false))
            {
                // Chain to parent schema container
                // --
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);

                // Add classkey tag
                // --
                _schema.Tags["classkey"] = "cpcy";

                // ----
                // Add member schema
                // ----
                MemberSchema.CertKeySlama = _schema.AddRelationSchemaElement(
                    typeof(FPSlama), 
                    "CertKeySlama_RefID", 
                    FPSlama.GetRFLClassSchema(true), 
                    "EPCrypt");
                // The reference is registered under CertKeySlama_RefID, the long ID property, is
                // tagged aggregate, and is single on both sides.
                MemberSchema.CertKeySlama.Tags["aggregate"] = "aggregate";
                MemberSchema.CertKeySlama.Tags["gemini::reftype"] = "single";
                MemberSchema.CertKeySlama.Tags["gemini::reversereftype"] = "single";
                // Pure relation with no value on this class: the link lives in JobCrypt's Program
                // member, which the Jobs getter filters on, with many jobs here and one program on
                // their side.
                MemberSchema.Jobs = _schema.AddPureRelationElement(
                    "Jobs", 
                    JobCrypt.GetRFLClassSchema(true), 
                    "Program", 
                    string.Empty);
                MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";
                MemberSchema.Jobs.Tags["gemini::reversereftype"] = "single";
                // Single on this side and multi on the EPKMS side; the opposite member name
                // CryptEngines appears both in the element and in its tag.
                MemberSchema.KMSEngine = _schema.AddRelationSchemaElement(
                    typeof(EPKMS), 
                    "KMSEngine_RefID", 
                    EPKMS.GetRFLClassSchema(true), 
                    "CryptEngines");
                MemberSchema.KMSEngine.Tags["oppositereferencename"] = "CryptEngines";
                MemberSchema.KMSEngine.Tags["gemini::reftype"] = "single";
                MemberSchema.KMSEngine.Tags["gemini::reversereftype"] = "multi";
                // Entries point back through their EP member and are tagged as contained by this
                // object.
                MemberSchema.KeyValueMap = _schema.AddPureRelationElement(
                    "KeyValueMap", 
                    TC.KeyValueMap.GetRFLClassSchema(true), 
                    "EP", 
                    string.Empty);
                MemberSchema.KeyValueMap.Tags["oppositereferencename"] = "EP";
                MemberSchema.KeyValueMap.Tags["gemini::containment"] = "true";
                MemberSchema.KeyValueMap.Tags["gemini::reftype"] = "multi";
                MemberSchema.KeyValueMap.Tags["gemini::reversereftype"] = "single";

                // Mark as completely initialized
                // --
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Both reference IDs start at 0.
        /// </summary>
        public EPCrypt()
        {
            this.m_refCertKeySlama = 0;
            this.m_refKMSEngine = 0;
            return;
        }

        /// <summary>
        /// Always asks for the complete schema, which runs the second stage of InitSchema if it has
        /// not run yet.
        /// </summary>
        new public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Hides the parent's method; the flag goes to InitSchema unchanged, and the static field
        /// is returned afterwards.
        /// </summary>
        public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Called by CloneRFL; delegates to the ExternalProgram copy constructor.
        /// </summary>
        public EPCrypt(EPCrypt other) : 
            base(other)
        {
        }

        /// <summary>
        /// Typed wrapper over the virtual CloneRFL; the cast holds because CloneRFL here builds an
        /// EPCrypt.
        /// </summary>
        new public EPCrypt Clone()
        {
            return ((EPCrypt)this.CloneRFL());
        }

        public override SellenorReflection CloneRFL()
        {
            return new EPCrypt(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create so the schema can construct empty instances.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new EPCrypt();
        }

        /// <summary>
        /// Returns the static container as it stands; unlike ClassSchema, it does not call
        /// InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }
    }
}
