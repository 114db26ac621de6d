/*
 * Holds a persistent entity that links two AddressList objects, kept as object ids, and two
 * JobBase objects whose links are stored on the JobBase side. A static schema records these four
 * members with their relation names and tags, and the MemberSchema handles stay null until it is
 * filled. The EList and PList setters hand the old and new id to SetChanged before storing the new
 * one. Clone goes through CloneRFL and the copy constructor, and CreateRFL is the factory the
 * schema uses for empty instances.
 */
namespace TC
{
    public partial class SLAMA : SellenorDBEntityTC {
        /// <summary>
        /// Object id of the EList address list; the EList property resolves it through DBContext on
        /// each read, and both EList setters write it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refEList;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refPList;
        
        /// <summary>
        /// Shared by all instances; created empty on the first InitSchema call and filled once,
        /// after which Complete blocks a second fill.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        
        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created even when ignoreInitialization is true, so a caller
            // asking with true still gets a schema, possibly without members.
            if ((_schema == null))
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "slama", "SLAMA", "urn:schemas:group-ag:content-classes:slama", "SLAMA", typeof(SLAMA).Namespace);
            }
            // Members are added only on a call with false; Complete is set as the last step, after
            // every member has been added.
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false)))
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "slama";
                // Related schemas are requested with true, which in this pattern returns their
                // schema object without filling its members.
                MemberSchema.EList = _schema.AddRelationSchemaElement(typeof(AddressList), "EList_RefID", AddressList.GetRFLClassSchema(true), "SLAMAE");
                MemberSchema.EList.Tags["aggregate"] = "aggregate";
                MemberSchema.EList.Tags["gemini::reftype"] = "single";
                MemberSchema.EList.Tags["gemini::reversereftype"] = "single";
                // JobRec has no field here: the pure relation is stored as ECSLAMARec on the
                // JobBase side, and both ends are single, so one job per SLAMA in this role.
                MemberSchema.JobRec = _schema.AddPureRelationElement("JobRec", JobBase.GetRFLClassSchema(true), "ECSLAMARec", string.Empty);
                MemberSchema.JobRec.Tags["gemini::reftype"] = "single";
                MemberSchema.JobRec.Tags["gemini::reversereftype"] = "single";
                MemberSchema.JobSen = _schema.AddPureRelationElement("JobSen", JobBase.GetRFLClassSchema(true), "ECSLAMASen", string.Empty);
                MemberSchema.JobSen.Tags["gemini::reftype"] = "single";
                MemberSchema.JobSen.Tags["gemini::reversereftype"] = "single";
                MemberSchema.PList = _schema.AddRelationSchemaElement(typeof(AddressList), "PList_RefID", AddressList.GetRFLClassSchema(true), "SLAMAP");
                MemberSchema.PList.Tags["aggregate"] = "aggregate";
                MemberSchema.PList.Tags["gemini::reftype"] = "single";
                MemberSchema.PList.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }
        
        public AddressList EList
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<AddressList>(DBContext, m_refEList);
            }
            set
            {
                // The object is reduced to its id; SetChanged gets the old id before the field is
                // overwritten, so these two lines must stay in this order.
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.EList, m_refEList, id);
                m_refEList = id;
            }
        }
        
        public long EList_RefID
        {
            get
            {
                return m_refEList;
            }
            set
            {
                // Sets the id directly without loading an AddressList; SetChanged still sees the
                // old and new id.
                SetChanged(MemberSchema.EList, m_refEList, value);
                m_refEList = value;
            }
        }
        
        public JobBase JobRec
        {
            get
            {
                // Finds the JobBase whose ECSLAMARec member refers to this object's ObjectID.
                return MelvoRa.Gemini.Contexts.GetInstanceFrom<JobBase>(this.DBContext, JobBase.MemberSchema.ECSLAMARec, this.ObjectID);
            }
            set
            {
                // Example: job A is linked and job B is assigned, so A.ECSLAMARec becomes null,
                // then B.ECSLAMARec becomes this; assigning null only clears A, and assigning A
                // again skips the clear and sets it again.
                JobBase old = this.JobRec;
                if (((old != value) 
                            && (old != null)))
                {
                    old.ECSLAMARec = null;
                }
                if ((value != null))
                {
                    value.ECSLAMARec = this;
                }
            }
        }
        
        public JobBase JobSen
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstanceFrom<JobBase>(this.DBContext, JobBase.MemberSchema.ECSLAMASen, this.ObjectID);
            }
            set
            {
                // Same steps as JobRec, through the ECSLAMASen member.
                JobBase old = this.JobSen;
                if (((old != value) 
                            && (old != null)))
                {
                    old.ECSLAMASen = null;
                }
                if ((value != null))
                {
                    value.ECSLAMASen = this;
                }
            }
        }
        
        public AddressList PList
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<AddressList>(DBContext, m_refPList);
            }
            set
            {
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.PList, m_refPList, id);
                m_refPList = id;
            }
        }
        
        public long PList_RefID
        {
            get
            {
                return m_refPList;
            }
            set
            {
                SetChanged(MemberSchema.PList, m_refPList, value);
                m_refPList = value;
            }
        }
        
        public SLAMA() : 
                base()
        {
            m_refEList = 0;
            m_refPList = 0;
        }
        
        /// <summary>
        /// Adds no copying of its own, so the clone keeps the default 0 in m_refEList and
        /// m_refPList and does not refer to the original's address lists.
        /// </summary>
        public SLAMA(SLAMA other) : 
                base(other)
        {
        }
        
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        
        /// <summary>
        /// Hides the base class's static method; calling it with false also fills the schema, which
        /// ClassSchema relies on.
        /// </summary>
        public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        
        /// <summary>
        /// Returns the field as it stands and does not call InitSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Casts the result of the virtual CloneRFL, so an override there must still return a
        /// SLAMA.
        /// </summary>
        public SLAMA Clone()
        {
            return ((SLAMA)(this.CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new SLAMA(this);
        }
        
        /// <summary>
        /// This is the factory passed to SellenorRFLSchema.Create.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new SLAMA();
        }
        
        /// <summary>
        /// Static handles to this class's schema elements, set only by InitSchema; deriving from
        /// the base MemberSchema lets any elements the base declares be reached through this name
        /// too.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement EList
            {
                get;
                internal set;
            }
            
            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobRec
            {
                get;
                internal set;
            }
            
            public static MelvoRa.Gemini.SellenorRFLSchemaElement JobSen
            {
                get;
                internal set;
            }
            
            public static MelvoRa.Gemini.SellenorRFLSchemaElement PList
            {
                get;
                internal set;
            }
        }
    }
}
