/*
 * Declares the RPSAction entity for the reporting database. It holds a count, a size, a type, a
 * description that is not in the schema, and single ID references to an RPBEAction and an RPSJob.
 * The static schema is built lazily in two phases. Related schemas are fetched with
 * ignoreInitialization true, so RPSAction and RPSJob can refer to each other without each one's
 * initialization re-entering the other. Each setter reports the old and new values to SetChanged
 * before it stores the value. A relation property and its _RefID twin share one backing ID field
 * and one schema element.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using MelvoRa.Gemini;

namespace DBSchema
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "MemberCanBeInternal")]
    public class RPSAction : MelvoRa.Gemini.SellenorDBEntity
    {
        #region Member data
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngCount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrRTDescription = "";
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_gfsSize = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngType = 0;
        /// <summary>
        /// Holds only the object ID of the BEAction target. The target object is looked up again
        /// each time the BEAction getter runs.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refBEAction = 0;
        /// <summary>
        /// Holds the ID of the owning RPSJob. RPSJob.Actions finds its actions by matching this
        /// value against the job's ObjectID.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJob = 0;
        #endregion

        #region Initialization

        /// <summary>
        /// Shared by every RPSAction; it stays null until InitSchema first runs.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
        /// <summary>
        /// With ignoreInitialization true, only the bare schema object is created. That lets RPSJob
        /// get this schema during its own initialization without filling it, and so without coming
        /// back into RPSJob.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "rpsmac", "RPSAction", "urn:schemas:group-ag:content-classes:rpsaction",
                                                              "RPSAction", typeof (RPSAction).Namespace);
            }

            // Complete is set only after every element has been added, so a later call with false
            // does nothing.
            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = MelvoRa.Gemini.SellenorDBEntity.GetRFLClassSchema(false);
                // The dbbased tag is set the same way in RPSAnalyse and RPSJob. The classkey
                // repeats the key given to Create.
                _schema.Tags["dbbased"] = "reporting";
                _schema.Tags["classkey"] = "rpsmac";
                #region Initialize RFL schema
                MemberSchema.Count = _schema.AddSchemaElement(typeof(long), "Count", 0L);
                MemberSchema.Size = _schema.AddSchemaElement(typeof(long), "Size", 0L);
                MemberSchema.Type = _schema.AddSchemaElement(typeof(long), "Type", 0L);
                // Gets the RPBEAction schema with true, so only the bare object is created there.
                // The last argument, "Actions", names the relation as seen from the RPBEAction
                // side.
                MemberSchema.BEAction = _schema.AddRelationSchemaElement(typeof(RPBEAction), "BEAction_RefID", RPBEAction.GetRFLClassSchema(true), "Actions");
                MemberSchema.BEAction.Tags["aggregate"] = "aggregate";
                // single on this side and multi on the reverse side: each action points to one
                // BEAction, and one BEAction can be pointed to by many actions.
                MemberSchema.BEAction.Tags["gemini::reftype"] = "single";
                MemberSchema.BEAction.Tags["gemini::reversereftype"] = "multi";
                // Pairs with RPSJob's pure relation "Actions", which is declared with reverse name
                // "Job". Both sides have to keep using these names.
                MemberSchema.Job = _schema.AddRelationSchemaElement(typeof(RPSJob), "Job_RefID", RPSJob.GetRFLClassSchema(true), "Actions");
                MemberSchema.Job.Tags["aggregate"] = "aggregate";
                MemberSchema.Job.Tags["gemini::reftype"] = "single";
                MemberSchema.Job.Tags["gemini::reversereftype"] = "multi";

                #endregion

                _schema.Complete = true;
            }
        }
		#endregion
		#region Schema strict member accessor

		public class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Count { get; internal set; }
			public static SellenorRFLSchemaElement Size { get; internal set; }
			public static SellenorRFLSchemaElement Type { get; internal set; }
			public static SellenorRFLSchemaElement BEAction { get; internal set; }
			public static SellenorRFLSchemaElement Job { get; internal set; }
		}

        #endregion

        #region Accessor methods

        public long Count
        {
            get { return m_lngCount; }
            set
            {
                // SetChanged receives the old value, so it must run before the assignment.
                SetChanged(MemberSchema.Count, m_lngCount, value);
                m_lngCount = value;
            }
        }
        public string RTDescription
        {
            get { return m_wstrRTDescription; }
            set
            {
                // Passes null as the element because InitSchema registers no schema element for
                // RTDescription.
                SetChanged(null, m_wstrRTDescription, value);
                m_wstrRTDescription = value;
            }
        }
        public long Size
        {
            get { return m_gfsSize; }
            set
            {
                SetChanged(MemberSchema.Size, m_gfsSize, value);
                m_gfsSize = value;
            }
        }
        public long Type
        {
            get { return m_lngType; }
            set
            {
                SetChanged(MemberSchema.Type, m_lngType, value);
                m_lngType = value;
            }
        }
        /// <summary>
        ///Object relationship BEAction
        /// </summary>
        public RPBEAction BEAction
        {
            get
            {
                // Resolves the stored ID through the entity's DBContext on each read; no object is
                // cached here.
                return Contexts.GetInstance<RPBEAction>(DBContext, m_refBEAction);
            }
            set
            {
                // Turns the assigned object into its ID, so only the ID is stored and tracked
                // under the same element as BEAction_RefID.
                long lngValue = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.BEAction, m_refBEAction, lngValue);
                m_refBEAction = lngValue;
            }
        }
        /// <summary>
        ///Raw access to object relationship BEAction
        /// </summary>
        public long BEAction_RefID
        {
            get { return m_refBEAction; }
            set
            {
                // Sets the same field and reports the same schema element as the BEAction setter,
                // so both paths appear as one change.
                SetChanged(MemberSchema.BEAction, m_refBEAction, value);
                m_refBEAction = value;
            }
        }
        /// <summary>
        ///Object relationship Job
        /// </summary>
        public RPSJob Job
        {
            get
            {
                return Contexts.GetInstance<RPSJob>(DBContext, m_refJob);
            }
            set
            {
                long lngValue = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Job, m_refJob, lngValue);
                m_refJob = lngValue;
            }
        }
        /// <summary>
        ///Raw access to object relationship Job
        /// </summary>
        public long Job_RefID
        {
            get { return m_refJob; }
            set
            {
                // Same field and element as the Job setter. Changing this ID moves the action to a
                // different job's Actions collection.
                SetChanged(MemberSchema.Job, m_refJob, value);
                m_refJob = value;
            }
        }
        #endregion

        #region Copy-Constructor and -Methods
        /// <summary>Standard constructor</summary>
        public RPSAction() :  base()
        {
        }
        /// <summary>Copy-Constructor</summary>
        public RPSAction (RPSAction other) : base(other)
        {
            // Copies the four scalar fields on top of what the base copy constructor copies.
            m_lngCount = other.m_lngCount;
            m_wstrRTDescription = other.m_wstrRTDescription;
            m_gfsSize = other.m_gfsSize;
            m_lngType = other.m_lngType;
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

        /// <summary>
        /// Returns the field without running InitSchema. It is non-null only after ClassSchema or
        /// GetRFLClassSchema has run.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get { return _schema; }
        }

        public new RPSAction Clone()
        {
            // Goes through the virtual CloneRFL, which builds the copy with the copy constructor.
            return (RPSAction)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new RPSAction(this);
        }

        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new RPSAction();
        }
        #endregion
        #endregion

    }
}
