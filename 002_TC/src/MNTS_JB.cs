/*
 * Holds a many-to-many link between one JobBase and one ToolServer as a pair of long ids.
 * InitSchema lazily creates the shared schema and, on the first call with false, parents it under
 * the SellenorDBEntityTCMN schema and adds one relation element per link. The object-typed
 * properties resolve ids through Contexts in the instance's DBContext. The _RefID properties read
 * and write the raw ids, and every setter hands the schema element plus the old and new values to
 * SetChanged first.
 */
namespace TC
{
    // generated
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Serializer;
    using System.Diagnostics;
    
    public class MNTS_JB : SellenorDBEntityTCMN
    {
        /// <summary>
        /// One schema object is shared by the whole class and is filled in place rather than
        /// replaced.
        /// </summary>
        static SellenorRFLSchema _schema = null;
        /// <summary>
        /// Creation and completion are separate steps: a call with true only guarantees that the
        /// object exists, while a call with false also runs the completion block once.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) 
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.CreateMN(CreateRFL, "mnts_jb", "MNTS_JB", "urn:schemas:group-ag:content-classes:mnts_jb", "MNTS_JB", typeof(MNTS_JB).Namespace);
            }
            if(!ignoreInitialization && !_schema.Complete)
            {                 
                _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "mnts_jb";
                _schema.Tags["gemini::generated"] = "true";
                // Requesting the JobBase schema with true asks only for the object, not for
                // completion. The last string argument is passed through as given.
                MemberSchema.JobBase= _schema.AddRelationSchemaElement(typeof(JobBase), "JobBase_RefID", TC.JobBase.GetRFLClassSchema(true), "ExcludedServers");
                MemberSchema.JobBase.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.JobBase.Tags["gemini::reftype"] = "mn";
                // Built exactly like the JobBase element, with the same two tags marking both
                // directions of the link.
                MemberSchema.Server= _schema.AddRelationSchemaElement(typeof(ToolServer), "Server_RefID", ToolServer.GetRFLClassSchema(true), "ExcludedJobs");
                MemberSchema.Server.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.Server.Tags["gemini::reftype"] = "mn";
                // Marks the end of completion, so repeated ClassSchema reads do not add these
                // elements again.
                _schema.Complete = true;
            }
        }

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
        /// Returns the field as it stands, without calling InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Elements are set in InitSchema's completion block. Until then, the setters below pass
        /// null as the element to SetChanged.
        /// </summary>
        public new class MemberSchema: SellenorDBEntity.MemberSchema
        {
            public static SellenorRFLSchemaElement JobBase
            { 
                get;
                internal set; 
            }
            public static SellenorRFLSchemaElement Server
            { 
                get;
                internal set; 
            }
        }
        /// <summary>
        /// Raw id of the JobBase side, 0 until assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJobBase = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refServer = 0;
        #pragma warning disable 1591

        public JobBase JobBase
        {
            get 
            {
                return Contexts.GetInstance<JobBase>(this.DBContext, m_refJobBase);
            }
            set 
            {
                // Only the id obtained from Contexts is stored, not the object reference.
                long newID = Contexts.GetObjectID(value);

                // The order matters: SetChanged is called while the field still holds the old id.
                // Setting an id of 7 over 0, for example, passes 0 and 7.
                base.SetChanged(MemberSchema.JobBase, m_refJobBase, newID);
                m_refJobBase = newID;
            }
        }
        /// <summary>
        /// Lets callers move the link by id alone, bypassing Contexts entirely.
        /// </summary>
        public long JobBase_RefID
        {
            get 
            {
                return m_refJobBase;
            }
            set 
            {
                base.SetChanged(MemberSchema.JobBase, m_refJobBase, value);
                m_refJobBase = value;
            }
        }
        /// <summary>
        /// Resolved on each read from the stored id and this instance's DBContext.
        /// </summary>
        public ToolServer Server
        {
            get 
            {
                return Contexts.GetInstance<ToolServer>(this.DBContext, m_refServer);
            }
            set 
            {
                long newID = Contexts.GetObjectID(value);

                base.SetChanged(MemberSchema.Server, m_refServer, newID);
                m_refServer = newID;
            }
        }
        /// <summary>
        /// Direct id access to the server side, with the same SetChanged-then-store order as the
        /// object setter.
        /// </summary>
        public long Server_RefID
        {
            get 
            {
                return m_refServer;
            }
            set 
            {
                base.SetChanged(MemberSchema.Server, m_refServer, value);
                m_refServer = value;
            }
        }


        // constructor
        public MNTS_JB() : base()
        {
        }

        /// <summary>
        /// Delegates copying to the base constructor and sets no fields of its own.
        /// </summary>
        public MNTS_JB(MNTS_JB other) :
            base(other)
        {
        }

        /// <summary>
        /// The cast is done on the result of CloneRFL, which this class overrides to return a new
        /// MNTS_JB.
        /// </summary>
        public new MNTS_JB Clone()
        {
            return (MNTS_JB)CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new MNTS_JB(this);
        }
        /// <summary>
        /// Supplied to CreateMN as the schema's way of making an empty instance.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new MNTS_JB();
        }
    }
}
