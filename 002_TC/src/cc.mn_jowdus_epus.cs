/*
 * Defines a stored link record that joins one JobWDUrlScan and one EPUrlScan by their object IDs
 * and carries an Int64 Priority. A static schema is built lazily in InitSchema; its relation
 * elements name the reverse collections "UsedScanners" and "Jobs" and are tagged "mn". Every
 * setter passes the element, the old value and the new value to SetChanged before storing, and the
 * object-typed properties resolve their stored IDs through this instance's DBContext on each read.
 * The MemberSchema elements stay null until GetRFLClassSchema(false) or ClassSchema has run, so
 * that call must come before any setter.
 */
using System;
using MelvoRa.Gemini;

namespace TC
{
    public class MN_JOWDUS_EPUS : SellenorDBEntityTCMN
    {
        #region member variables
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Int64 m_lngPriority;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Int64 m_refJob;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Int64 m_refScanner;
        #endregion

        #region Schema
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Works in two stages: with ignoreInitialization true it only creates the bare schema, so
        /// other classes can refer to it without filling it in; with false it also adds the
        /// elements, once.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (null == _schema)
                _schema = SellenorRFLSchema.CreateMN(CreateRFL, "jowdus-epus", "MN_JOWDUS_EPUS", "urn:schemas:group-ag:content-classes:mn_jowdus_epus", "MN_JOWDUS_EPUS", typeof(MN_JOWDUS_EPUS).Namespace);
            // The Complete flag stops a second call from adding the elements again.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "jowdus-epus"; // for cc-generator
                _schema.Tags["priobased"] = "Priority"; // for cc-generator
                _schema.Tags["gemini::generated"] = "true";
                MN_JOWDUS_EPUS.MemberSchema.Priority = _schema.AddSchemaElement(typeof(Int64), "Priority", 0L);
                // Priority is both a stored field and the element the schema sorts by.
                _schema.SortElement = MN_JOWDUS_EPUS.MemberSchema.Priority;
                // The related schema is requested with true, which in this pattern asks only for
                // the bare schema rather than its full population.
                MN_JOWDUS_EPUS.MemberSchema.Job = _schema.AddRelationSchemaElement(typeof(JobWDUrlScan), "Job_RefID", JobWDUrlScan.GetRFLClassSchema(true), "UsedScanners");
                MN_JOWDUS_EPUS.MemberSchema.Job.Tags["gemini::reversereftype"] = "multi";
                MN_JOWDUS_EPUS.MemberSchema.Job.Tags["gemini::reftype"] = "mn";
                MN_JOWDUS_EPUS.MemberSchema.Scanner = _schema.AddRelationSchemaElement(typeof(EPUrlScan), "Scanner_RefID", EPUrlScan.GetRFLClassSchema(true), "Jobs");
                MN_JOWDUS_EPUS.MemberSchema.Scanner.Tags["gemini::reversereftype"] = "multi";
                MN_JOWDUS_EPUS.MemberSchema.Scanner.Tags["gemini::reftype"] = "mn";
                _schema.Complete = true;
            }
        }
        #endregion

        #region Members
        public Int64 Priority
        {
            get
            {
                return m_lngPriority;
            }
            set
            {
                // The old value must reach SetChanged before the assignment below overwrites it.
                this.SetChanged(MN_JOWDUS_EPUS.MemberSchema.Priority, m_lngPriority, value);
                m_lngPriority = value;
            }
        }
        public JobWDUrlScan Job
        {
            get
            {
                // Nothing is cached: each read looks the job up again by the stored ID.
                return (JobWDUrlScan)Contexts.GetInstance<JobWDUrlScan>(this.DBContext, m_refJob);
            }
            set
            {
                // Job and Job_RefID share m_refJob and the Job element, so a change made through
                // either one is recorded the same way.
                System.Int64 value_id = Contexts.GetObjectID(value);
                this.SetChanged(MN_JOWDUS_EPUS.MemberSchema.Job, m_refJob, value_id);
                m_refJob = value_id;
            }
        }
        public Int64 Job_RefID
        {
            get
            {
                return m_refJob;
            }
            set
            {
                this.SetChanged(MN_JOWDUS_EPUS.MemberSchema.Job, m_refJob, value);
                m_refJob = value;
            }
        }
        public EPUrlScan Scanner
        {
            get
            {
                // Like Job, this resolves the ID stored in m_refScanner on every read.
                return (EPUrlScan)Contexts.GetInstance<EPUrlScan>(this.DBContext, m_refScanner);
            }
            set
            {
                System.Int64 value_id = Contexts.GetObjectID(value);
                this.SetChanged(MN_JOWDUS_EPUS.MemberSchema.Scanner, m_refScanner, value_id);
                m_refScanner = value_id;
            }
        }
        public Int64 Scanner_RefID
        {
            get
            {
                return m_refScanner;
            }
            set
            {
                this.SetChanged(MN_JOWDUS_EPUS.MemberSchema.Scanner, m_refScanner, value);
                m_refScanner = value;
            }
        }
        #endregion

        #region Construction
        public MN_JOWDUS_EPUS()
        {
            m_lngPriority = 0;
            m_refJob = 0;
            m_refScanner = 0;
        }

        public MN_JOWDUS_EPUS(MN_JOWDUS_EPUS other)
            : base(other)
        {
            m_lngPriority = other.m_lngPriority;
        }
        #endregion

        #region overrides of persistent class
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return MN_JOWDUS_EPUS.GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Hides the base static method, so callers that name this class get this class's schema.
        /// The base schema is still reachable as the parent.
        /// </summary>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            MN_JOWDUS_EPUS.InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the field without initializing it, so an instance created with new before any
        /// schema call sees null here.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }

        public MN_JOWDUS_EPUS Clone()
        {
            return (MN_JOWDUS_EPUS)CloneRFL();
        }

        /// <summary>
        /// Clone casts the result of this method, which builds the copy through the copy
        /// constructor.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new MN_JOWDUS_EPUS(this);
        }
        #endregion

        #region static create method for reflection

        /// <summary>
        /// Reflection factory method to get an instance of the type
        /// </summary>
        /// <returns>a new instance of the type MN_JOWDUS_EPUS</returns>
        private static SellenorReflection CreateRFL()
        {
	        // Passed to CreateMN as the factory the schema uses to create instances.
	        return new MN_JOWDUS_EPUS();
        }
        #endregion

        #region Static member schema
        /// <summary>
        /// Holds the static handles that InitSchema fills in and that the setters pass to
        /// SetChanged.
        /// </summary>
        public class MemberSchema : SellenorDBEntity.MemberSchema
        {
            public static SellenorRFLSchemaElement Priority { get; internal set; }
            public static SellenorRFLSchemaElement Job { get; internal set; }
            public static SellenorRFLSchemaElement Scanner { get; internal set; }
        }
        #endregion
    }
}
