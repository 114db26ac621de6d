/*
 * Models a many-to-many link between one TrailerAtta and one JobTrailer that also carries a long
 * priority. A lazily built static schema registers the priority as a plain element and makes it
 * the schema's sort element, then adds one relation element for each linked side. Object
 * properties resolve ids through Contexts in the record's DBContext, while the _RefID properties
 * and Priority work on raw longs. Every setter reports the old and new value to SetChanged before
 * assigning. The copy constructor carries the priority over from its source.
 */
namespace TC
{
    // generated
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Serializer;
    using System.Diagnostics;
    
    public class MNTrJob_TrAtta : SellenorDBEntityTCMN
    {
        /// <summary>
        /// Holds the class-wide schema, which is created once and then completed in place.
        /// </summary>
        static SellenorRFLSchema _schema = null;
        /// <summary>
        /// Splits creation, which happens on any call, from completion, which happens only for a
        /// false flag while Complete is unset.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) 
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.CreateMN(CreateRFL, "jobattatr", "MNTrJob_TrAtta", "urn:schemas:group-ag:content-classes:mntrjob_tratta", "MNTrJob_TrAtta", typeof(MNTrJob_TrAtta).Namespace);
            }
            if(!ignoreInitialization && !_schema.Complete)
            {                 
                _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "jobattatr";
                // Tags the schema with the name of the priority element, matching the name given
                // to AddSchemaElement just below.
                _schema.Tags["priobased"] = "Priority";
                _schema.Tags["gemini::generated"] = "true";
                // A plain long element named Priority with a default of 0L, the same as the
                // field's initial value.
                MemberSchema.Priority= _schema.AddSchemaElement(typeof(long), "Priority", 0L);
                // Priority becomes the schema's sort element, so the element must be created
                // before this assignment.
                _schema.SortElement = MemberSchema.Priority;
                // The TrailerAtta schema is requested with true, leaving its completion to its own
                // calls.
                MemberSchema.TrAtta= _schema.AddRelationSchemaElement(typeof(TrailerAtta), "TrAtta_RefID", TrailerAtta.GetRFLClassSchema(true), "Jobs");
                MemberSchema.TrAtta.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.TrAtta.Tags["gemini::reftype"] = "mn";
                // The job side is tagged the same way as the attachment side.
                MemberSchema.TrJob= _schema.AddRelationSchemaElement(typeof(JobTrailer), "TrJob_RefID", JobTrailer.GetRFLClassSchema(true), "Attachments");
                MemberSchema.TrJob.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.TrJob.Tags["gemini::reftype"] = "mn";
                // Set last, so every tag and element, the sort element included, exists once
                // Complete reads true.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Completes the schema if needed and then returns it.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Reads the field directly, without InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Three elements, all set together in the completion block and null until then.
        /// </summary>
        public new class MemberSchema: SellenorDBEntity.MemberSchema
        {
            public static SellenorRFLSchemaElement Priority
            { 
                get;
                internal set; 
            }
            public static SellenorRFLSchemaElement TrAtta
            { 
                get;
                internal set; 
            }
            public static SellenorRFLSchemaElement TrJob
            { 
                get;
                internal set; 
            }
        }
        /// <summary>
        /// Link priority, starting at 0 like its schema default.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngPriority = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refTrAtta = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refTrJob = 0;
        #pragma warning disable 1591

        public long Priority
        {
            get 
            {
                return m_lngPriority;
            }
            set 
            {
                // SetChanged sees the old priority before the field changes. Setting 5 over 0, for
                // example, passes 0 and 5.
                base.SetChanged(MemberSchema.Priority, m_lngPriority, value);
                m_lngPriority = value;
            }
        }
        public TrailerAtta TrAtta
        {
            get 
            {
                return Contexts.GetInstance<TrailerAtta>(this.DBContext, m_refTrAtta);
            }
            set 
            {
                // The attachment object is reduced to its id through Contexts.
                long newID = Contexts.GetObjectID(value);

                base.SetChanged(MemberSchema.TrAtta, m_refTrAtta, newID);
                m_refTrAtta = newID;
            }
        }
        /// <summary>
        /// Raw id access to the attachment side, sharing the field with TrAtta.
        /// </summary>
        public long TrAtta_RefID
        {
            get 
            {
                return m_refTrAtta;
            }
            set 
            {
                base.SetChanged(MemberSchema.TrAtta, m_refTrAtta, value);
                m_refTrAtta = value;
            }
        }
        /// <summary>
        /// Fetched on every read from the stored id and this record's DBContext.
        /// </summary>
        public JobTrailer TrJob
        {
            get 
            {
                return Contexts.GetInstance<JobTrailer>(this.DBContext, m_refTrJob);
            }
            set 
            {
                // Only the job's id is kept.
                long newID = Contexts.GetObjectID(value);

                base.SetChanged(MemberSchema.TrJob, m_refTrJob, newID);
                m_refTrJob = newID;
            }
        }
        /// <summary>
        /// Sets the job id directly, with no lookup.
        /// </summary>
        public long TrJob_RefID
        {
            get 
            {
                return m_refTrJob;
            }
            set 
            {
                base.SetChanged(MemberSchema.TrJob, m_refTrJob, value);
                m_refTrJob = value;
            }
        }


        // constructor
        public MNTrJob_TrAtta() : base()
        {
        }

        /// <summary>
        /// The base constructor receives the source first, and then the priority is copied.
        /// </summary>
        public MNTrJob_TrAtta(MNTrJob_TrAtta other) :
            base(other)
        {
            m_lngPriority = other.m_lngPriority;
        }

        /// <summary>
        /// Returns the typed copy by casting the result of the virtual CloneRFL.
        /// </summary>
        public new MNTrJob_TrAtta Clone()
        {
            return (MNTrJob_TrAtta)CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new MNTrJob_TrAtta(this);
        }
        /// <summary>
        /// Factory given to CreateMN that yields a blank record with priority 0.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new MNTrJob_TrAtta();
        }
    }
}
