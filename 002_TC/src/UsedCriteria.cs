/*
 * Models one link row between a DLPCritBase criterion and a JobDLPAnalyse job, with a Priority
 * that the schema uses as its sort element. InitSchema builds the shared schema once through
 * CreateMN, and the setters report changes through SetChanged under the MemberSchema elements it
 * assigns. Both links are held as ids and resolved through DBContext when read.
 */
using System;
namespace TC
{
	/// <summary>
	///	Represents the class UsedCriteria.
	/// </summary>
    public class UsedCriteria : SellenorDBEntityTCMN
    {
        /// <summary>
        /// Element handles assigned in InitSchema; they stay null until it runs with
        /// ignoreInitialization false.
        /// </summary>
        public class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
        {
            /// <summary>
            /// gets the schema element Priority
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Priority { get; internal set; }
            /// <summary>
            /// gets the schema element Criterion
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Criterion { get; internal set; }
            /// <summary>
            /// gets the schema element Job
            /// </summary>
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Job { get; internal set; }
        }

        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// Same two-phase pattern as in UpdateInfo: the schema object is created on the first call,
        /// and elements are registered only when the argument is false and Complete is unset.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // CreateMN is used here, matching the mn reftype tags set on both relations below.
                _schema = MelvoRa.Gemini.SellenorRFLSchema.CreateMN(CreateRFL, "udcrt" , "UsedCriteria", 
                    "urn:schemas:group-ag:content-classes:usedcriteria" , "UsedCriteria", typeof(UsedCriteria).Namespace
                );
            }
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent =  SellenorDBEntityTCMN.GetRFLClassSchema(false) ;
                 _schema.Tags["classkey"]= "udcrt";  
                 // The priobased tag names Priority, the same element that becomes SortElement
                 // once it is registered.
                 _schema.Tags["priobased"]= "Priority";  

                 _schema.Tags["gemini::generated"]= "true";  

                MemberSchema.Priority = _schema.AddSchemaElement( typeof(System.Int64), "Priority", 0 );
                // Must follow the AddSchemaElement call, because SortElement takes the element
                // object that call returns.
                _schema.SortElement = MemberSchema.Priority; 

                // Criterion is stored in Criterion_RefID and appears on the DLPCritBase side as
                // AnalyseJobs. Job, below, appears on JobDLPAnalyse as AnalyseCriteria, so each
                // row joins one criterion id to one job id.
                MemberSchema.Criterion = 
                    _schema.AddRelationSchemaElement( typeof(DLPCritBase), "Criterion_RefID"
                    , DLPCritBase.GetRFLClassSchema(true), "AnalyseJobs");
                 MemberSchema.Criterion.Tags["gemini::reversereftype"]= "multi";  
                 MemberSchema.Criterion.Tags["gemini::reftype"]= "mn";  

                MemberSchema.Job = 
                    _schema.AddRelationSchemaElement( typeof(JobDLPAnalyse), "Job_RefID"
                    , JobDLPAnalyse.GetRFLClassSchema(true), "AnalyseCriteria");
                 MemberSchema.Job.Tags["gemini::reversereftype"]= "multi";  
                 MemberSchema.Job.Tags["gemini::reftype"]= "mn";  
                _schema.Complete = true;
            }
        }

        // -------------------------------
        // --- Priority
        // -------------------------------
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngPriority;
        public long Priority 
        { 
            get  { return m_lngPriority; }
            // The old value reaches SetChanged before the field is overwritten, as in every setter
            // of this class.
            set  { SetChanged(MemberSchema.Priority, m_lngPriority, value); m_lngPriority = value; }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refCriterion;

        /// <summary>
        /// gets/sets the property Criterion
        /// </summary>
        public DLPCritBase Criterion
        {
            get { return MelvoRa.Gemini.Contexts.GetInstance< DLPCritBase>(DBContext, m_refCriterion); }
            set
            {
                // Criterion and Criterion_RefID both write m_refCriterion and report under
                // MemberSchema.Criterion, so either route records the same change.
                long newID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Criterion, m_refCriterion, newID);
                m_refCriterion = newID;
            }
        }
        /// <summary>
        /// gets/sets the reference id to Criterion
        /// </summary>
        public long Criterion_RefID
        {
            get { return m_refCriterion; }
            set
            {
                SetChanged(MemberSchema.Criterion, m_refCriterion, value);
                m_refCriterion = value;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refJob;

        /// <summary>
        /// gets/sets the property Job
        /// </summary>
        public JobDLPAnalyse Job
        {
            get { return MelvoRa.Gemini.Contexts.GetInstance< JobDLPAnalyse>(DBContext, m_refJob); }
            set
            {
                // Same as Criterion: the object is reduced to its id, and Job and Job_RefID share
                // m_refJob and MemberSchema.Job.
                long newID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Job, m_refJob, newID);
                m_refJob = newID;
            }
        }
        /// <summary>
        /// gets/sets the reference id to Job
        /// </summary>
        public long Job_RefID
        {
            get { return m_refJob; }
            set
            {
                SetChanged(MemberSchema.Job, m_refJob, value);
                m_refJob = value;
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="UsedCriteria"/>
        /// </summary>
        public UsedCriteria() : base()
        {
            // A new link starts with Priority 0 and both ids at 0.
            m_lngPriority = (long)0;
            m_refCriterion = 0;
            m_refJob = 0;
        }

        /// <summary>
        /// Creates a new instance of <see cref="UsedCriteria"/> by cloning an existing instance
        /// </summary>
        /// <param name="other">the source instance to be copied</param>
        public UsedCriteria(UsedCriteria other):base(other )
        {
            // Priority is assigned directly, bypassing its setter, so the copy records no
            // SetChanged call; base(other) has already run.
            m_lngPriority = other.m_lngPriority;
        }


        /// <summary>
        /// Always asks for full initialisation, so the returned schema has Priority set as its sort
        /// element.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the static field without running InitSchema, so it is null until ClassSchema or
        /// GetRFLClassSchema has been called.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }


        /// <summary>
        /// The cast holds because CloneRFL returns new UsedCriteria(this).
        /// </summary>
        public UsedCriteria Clone()
        {
            return (UsedCriteria)this.CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new UsedCriteria(this);
        }
        /// <summary>
        /// Factory passed to SellenorRFLSchema.CreateMN; it returns a blank link with Priority and
        /// both ids at 0.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection  CreateRFL()
        {
            return new UsedCriteria();
        }
    }
}
