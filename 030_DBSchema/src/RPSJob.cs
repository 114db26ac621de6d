/*
 * Declares the RPSJob entity for the reporting database. It holds a count, a double duration, a
 * job type and a recipient count, plus single ID references to an RPBEJob and an RPSSummary. It
 * also has two one-to-many collections, Actions and Analyses, which are not stored on the job.
 * They are computed by finding the RPSAction or RPSAnalyse rows whose Job reference equals this
 * job's ObjectID, and they are changed through Contexts.MaintainInstances with Set, Add or Remove.
 * The static schema is created bare on demand and filled only when asked, which lets this class
 * and the two child classes fetch each other's schemas during initialization without recursion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using MelvoRa.Gemini;

namespace DBSchema
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "MemberCanBeInternal")]
    public class RPSJob : MelvoRa.Gemini.SellenorDBEntity
    {
        #region Member data
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngCount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double m_dblDuration = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngJobType = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngRecipients = 0;
        /// <summary>
        /// Only the ID of the BEJob target is kept; the BEJob getter resolves it each time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refBEJob = 0;
        /// <summary>
        /// The ID of the related RPSSummary. The summary side names this relation "RSJob".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refSummary = 0;
        #endregion

        #region Initialization
        /// <summary>
        /// Shared by every RPSJob; it is null until InitSchema first runs.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
        /// <summary>
        /// Creating and filling are separate steps. A call with true, as made from RPSAction and
        /// RPSAnalyse, only creates the object. A call with false fills it once, guarded by
        /// Complete.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "rpsmjb", "RPSJob", "urn:schemas:group-ag:content-classes:rpsjob",
                                                              "RPSJob", typeof (RPSJob).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                // Passing false makes sure the base entity schema is fully built before it becomes
                // the parent.
                _schema.Parent = MelvoRa.Gemini.SellenorDBEntity.GetRFLClassSchema(false);
                _schema.Tags["dbbased"] = "reporting";
                _schema.Tags["classkey"] = "rpsmjb";
                #region Initialize RFL schema
                MemberSchema.Count = _schema.AddSchemaElement(typeof(long), "Count", 0L);
                MemberSchema.Duration = _schema.AddSchemaElement(typeof(double), "Duration", 0L);
                MemberSchema.JobType = _schema.AddSchemaElement(typeof(long), "JobType", 0L);
                MemberSchema.Recipients = _schema.AddSchemaElement(typeof(long), "Recipients", 0L);
                // A pure relation adds no column or field on the job. It is declared against
                // RPSAction's schema, fetched bare with true, and names RPSAction's "Job" element
                // as its reverse. That element is declared there with reverse name "Actions".
                MemberSchema.Actions = _schema.AddPureRelationElement("Actions", RPSAction.GetRFLClassSchema(true), "Job", string.Empty);
                // multi here and single on the reverse: one job has many actions, and each action
                // points to one job.
                MemberSchema.Actions.Tags["gemini::reftype"] = "multi";
                MemberSchema.Actions.Tags["gemini::reversereftype"] = "single";
                // Same pattern as Actions. It is paired with the "Job" element in RPSAnalyse,
                // which gives "Analyses" as its reverse name.
                MemberSchema.Analyses = _schema.AddPureRelationElement("Analyses", RPSAnalyse.GetRFLClassSchema(true), "Job", string.Empty);
                MemberSchema.Analyses.Tags["gemini::reftype"] = "multi";
                MemberSchema.Analyses.Tags["gemini::reversereftype"] = "single";
                // A stored single reference, unlike Actions and Analyses. The RPBEJob side sees it
                // under the name "Job".
                MemberSchema.BEJob = _schema.AddRelationSchemaElement(typeof(RPBEJob), "BEJob_RefID", RPBEJob.GetRFLClassSchema(true), "Job");
                MemberSchema.BEJob.Tags["aggregate"] = "aggregate";
                MemberSchema.BEJob.Tags["gemini::reftype"] = "single";
                MemberSchema.BEJob.Tags["gemini::reversereftype"] = "multi";
                // Stored single reference to RPSSummary. The reverse side lists jobs under
                // "RSJob".
                MemberSchema.Summary = _schema.AddRelationSchemaElement(typeof(RPSSummary), "Summary_RefID", RPSSummary.GetRFLClassSchema(true), "RSJob");
                MemberSchema.Summary.Tags["aggregate"] = "aggregate";
                MemberSchema.Summary.Tags["gemini::reftype"] = "single";
                MemberSchema.Summary.Tags["gemini::reversereftype"] = "multi";

                #endregion

                // Set after every handle above has been assigned, which stops a second fill from
                // adding them again.
                _schema.Complete = true;
            }
        }
		#endregion
		#region Schema strict member accessor

		public class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Count { get; internal set; }
			public static SellenorRFLSchemaElement Duration { get; internal set; }
			public static SellenorRFLSchemaElement JobType { get; internal set; }
			public static SellenorRFLSchemaElement Recipients { get; internal set; }
			public static SellenorRFLSchemaElement Actions { get; internal set; }
			public static SellenorRFLSchemaElement Analyses { get; internal set; }
			public static SellenorRFLSchemaElement BEJob { get; internal set; }
			public static SellenorRFLSchemaElement Summary { get; internal set; }
		}

        #endregion

        #region Accessor methods

        /// <summary>
        /// Get or set specified setting.
        /// </summary>
        public long Count
        {
            get { return m_lngCount; }
            set
            {
                // SetChanged reads the old value, so the order of these two lines matters.
                SetChanged(MemberSchema.Count, m_lngCount, value);
                m_lngCount = value;
            }
        }
        /// <summary>
        /// Get or set specified setting.
        /// </summary>
        public double Duration
        {
            get { return m_dblDuration; }
            set
            {
                // Tracks the double value under the Duration element in the same way as the long
                // fields.
                SetChanged(MemberSchema.Duration, m_dblDuration, value);
                m_dblDuration = value;
            }
        }
        /// <summary>
        /// Get or set specified setting.
        /// </summary>
        public long JobType
        {
            get { return m_lngJobType; }
            set
            {
                SetChanged(MemberSchema.JobType, m_lngJobType, value);
                m_lngJobType = value;
            }
        }
        /// <summary>
        /// Get or set specified setting.
        /// </summary>
        public long Recipients
        {
            get { return m_lngRecipients; }
            set
            {
                SetChanged(MemberSchema.Recipients, m_lngRecipients, value);
                m_lngRecipients = value;
            }
        }
        /// <summary>
        /// Get or set specified pure relationship instances.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<DBSchema.RPSAction> Actions
        {
            // Runs a query on every read. RPSAction.MemberSchema.Job is assigned only once
            // RPSAction's schema has been filled with false, and the result depends on this job's
            // current ObjectID.
            get { return Contexts.GetInstances<RPSAction>(DBContext, RPSAction.MemberSchema.Job, this.ObjectID); }
            // Passes the whole collection with mode Set. The getter, the setter and the Add and
            // Remove methods all key on the same child element and this ObjectID.
            set { Contexts.MaintainInstances<RPSAction>(DBContext, value, RPSAction.GetRFLClassSchema(true), RPSAction.MemberSchema.Job, this.ObjectID, Contexts.MaintenanceMode.Set); }
        }
        public void ActionsAdd(MelvoRa.Gemini.SellenorDBCollection<RPSAction> others)
        {
            // Same call as the Actions setter, with mode Add.
            Contexts.MaintainInstances<RPSAction>(DBContext, others, RPSAction.GetRFLClassSchema(true), RPSAction.MemberSchema.Job, this.ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void ActionsRemove(MelvoRa.Gemini.SellenorDBCollection<RPSAction> others)
        {
            // Same call with mode Remove.
            Contexts.MaintainInstances<RPSAction>(DBContext, others, RPSAction.GetRFLClassSchema(true), RPSAction.MemberSchema.Job, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        /// Get or set specified pure relationship instances.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<DBSchema.RPSAnalyse> Analyses
        {
            // Queries the RPSAnalyse rows whose Job element equals this job's ObjectID. It relies
            // on RPSAnalyse.MemberSchema.Job having been assigned by a full schema fill.
            get { return Contexts.GetInstances<RPSAnalyse>(DBContext, RPSAnalyse.MemberSchema.Job, this.ObjectID); }
            // Mode Set with the same key element and ObjectID that AnalysesAdd and AnalysesRemove
            // use.
            set { Contexts.MaintainInstances<RPSAnalyse>(DBContext, value, RPSAnalyse.GetRFLClassSchema(true), RPSAnalyse.MemberSchema.Job, this.ObjectID, Contexts.MaintenanceMode.Set); }
        }
        public void AnalysesAdd(MelvoRa.Gemini.SellenorDBCollection<RPSAnalyse> others)
        {
            Contexts.MaintainInstances<RPSAnalyse>(DBContext, others, RPSAnalyse.GetRFLClassSchema(true), RPSAnalyse.MemberSchema.Job, this.ObjectID, Contexts.MaintenanceMode.Add);
        }
        public void AnalysesRemove(MelvoRa.Gemini.SellenorDBCollection<RPSAnalyse> others)
        {
            Contexts.MaintainInstances<RPSAnalyse>(DBContext, others, RPSAnalyse.GetRFLClassSchema(true), RPSAnalyse.MemberSchema.Job, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }
        /// <summary>
        ///Object relationship BEJob
        /// </summary>
        public RPBEJob BEJob
        {
            get
            {
                // Resolves the stored ID through DBContext each time it is read.
                return Contexts.GetInstance<RPBEJob>(DBContext, m_refBEJob);
            }
            set
            {
                // Converts the object into its ID. This is the same field and element that
                // BEJob_RefID uses, so either path records one change.
                long lngValue = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.BEJob, m_refBEJob, lngValue);
                m_refBEJob = lngValue;
            }
        }
        /// <summary>
        ///Raw access to object relationship BEJob
        /// </summary>
        public long BEJob_RefID
        {
            get { return m_refBEJob; }
            set
            {
                SetChanged(MemberSchema.BEJob, m_refBEJob, value);
                m_refBEJob = value;
            }
        }
        /// <summary>
        ///Object relationship Summary
        /// </summary>
        public RPSSummary Summary
        {
            get
            {
                return Contexts.GetInstance<RPSSummary>(DBContext, m_refSummary);
            }
            set
            {
                // Stores and tracks only the summary's ID, sharing field and element with
                // Summary_RefID.
                long lngValue = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Summary, m_refSummary, lngValue);
                m_refSummary = lngValue;
            }
        }
        /// <summary>
        ///Raw access to object relationship Summary
        /// </summary>
        public long Summary_RefID
        {
            get { return m_refSummary; }
            set
            {
                // Same field and element as the Summary setter.
                SetChanged(MemberSchema.Summary, m_refSummary, value);
                m_refSummary = value;
            }
        }
        #endregion

        #region Copy-Constructor and -Methods
        /// <summary>Standard constructor</summary>
        public RPSJob() :  base()
        {
        }
        /// <summary>Copy-Constructor</summary>
        public RPSJob (RPSJob other) : base(other)
        {
            // Copies the four scalar fields on top of the base copy constructor's work.
            m_lngCount = other.m_lngCount;
            m_dblDuration = other.m_dblDuration;
            m_lngJobType = other.m_lngJobType;
            m_lngRecipients = other.m_lngRecipients;
        }

        #region Reflection class schema access
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        #endregion
        #region Reflection overrides

        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            // Returns the field without running InitSchema, so it is null until ClassSchema or
            // GetRFLClassSchema has been used.
            get { return _schema; }
        }

        public new RPSJob Clone()
        {
            // Casts the result of CloneRFL, which builds the copy through the copy constructor.
            return (RPSJob)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new RPSJob(this);
        }

        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new RPSJob();
        }
        #endregion
        #endregion

    }
}
