/*
 * Declares the RPSAnalyse entity for the reporting database. It holds a cost, a count, a type, a
 * description that is not in the schema, and single ID references to an RPBEAnalyse and an owning
 * RPSJob. Its static schema is built in two phases. Referenced schemas are fetched with
 * ignoreInitialization true, so RPSJob and RPSAnalyse can name each other without re-entrant
 * initialization. Scalar setters report the old and new values to SetChanged and then store. The
 * BEAnalyse and Job relations each have an object property and a raw _RefID property over one
 * shared ID field.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using MelvoRa.Gemini;

namespace DBSchema
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "MemberCanBeInternal")]
    public class RPSAnalyse : MelvoRa.Gemini.SellenorDBEntity
    {
        #region Member data
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngCost = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngCount = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrRTDescription = "";
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngType = 0;
        /// <summary>
        /// Holds only the ID of the BEAnalyse target. The object is resolved from it on each read.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refBEAnalyse = 0;
        /// <summary>
        /// The owning job's ID. RPSJob.Analyses collects analyses whose Job element equals the
        /// job's ObjectID.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refJob = 0;
        #endregion

        #region Initialization

        /// <summary>
        /// Shared by every RPSAnalyse; it is null until InitSchema first runs.
        /// </summary>
        private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
        /// <summary>
        /// The first block only creates the schema object. The second block fills it, and only when
        /// the caller asks for initialization and it is not yet Complete. Because of this, RPSJob
        /// can call GetRFLClassSchema(true) here without starting the fill.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "rpsman", "RPSAnalyse", "urn:schemas:group-ag:content-classes:rpsanalyse",
                                                              "RPSAnalyse", typeof (RPSAnalyse).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                // Calls the base schema with false, so the parent is fully built before this
                // schema links to it.
                _schema.Parent = MelvoRa.Gemini.SellenorDBEntity.GetRFLClassSchema(false);
                _schema.Tags["dbbased"] = "reporting";
                _schema.Tags["classkey"] = "rpsman";
                #region Initialize RFL schema
                MemberSchema.Cost = _schema.AddSchemaElement(typeof(long), "Cost", 0L);
                MemberSchema.Count = _schema.AddSchemaElement(typeof(long), "Count", 0L);
                MemberSchema.Type = _schema.AddSchemaElement(typeof(long), "Type", 0L);
                // The RPBEAnalyse schema is fetched with true, creating it bare if needed. The
                // reverse name given is "Analyse", in the singular.
                MemberSchema.BEAnalyse = _schema.AddRelationSchemaElement(typeof(RPBEAnalyse), "BEAnalyse_RefID", RPBEAnalyse.GetRFLClassSchema(true), "Analyse");
                MemberSchema.BEAnalyse.Tags["aggregate"] = "aggregate";
                // Marks this side as holding one reference and the RPBEAnalyse side as seeing many
                // analyses.
                MemberSchema.BEAnalyse.Tags["gemini::reftype"] = "single";
                MemberSchema.BEAnalyse.Tags["gemini::reversereftype"] = "multi";
                // The reverse name "Analyses" matches the pure relation that RPSJob declares with
                // reverse name "Job". Renaming either side breaks the pairing.
                MemberSchema.Job = _schema.AddRelationSchemaElement(typeof(RPSJob), "Job_RefID", RPSJob.GetRFLClassSchema(true), "Analyses");
                MemberSchema.Job.Tags["aggregate"] = "aggregate";
                MemberSchema.Job.Tags["gemini::reftype"] = "single";
                MemberSchema.Job.Tags["gemini::reversereftype"] = "multi";

                #endregion

                // Set last, so the element handles above are all assigned once Complete reads
                // true.
                _schema.Complete = true;
            }
        }
		#endregion
		#region Schema strict member accessor

		public class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
		{
			public static SellenorRFLSchemaElement Cost { get; internal set; }
			public static SellenorRFLSchemaElement Count { get; internal set; }
			public static SellenorRFLSchemaElement Type { get; internal set; }
			public static SellenorRFLSchemaElement BEAnalyse { get; internal set; }
			public static SellenorRFLSchemaElement Job { get; internal set; }
		}

        #endregion

        #region Accessor methods

        public long Cost
        {
            get { return m_lngCost; }
            set
            {
                // The old value is read by SetChanged, so this call must come before the field
                // changes.
                SetChanged(MemberSchema.Cost, m_lngCost, value);
                m_lngCost = value;
            }
        }
        public long Count
        {
            get { return m_lngCount; }
            set
            {
                SetChanged(MemberSchema.Count, m_lngCount, value);
                m_lngCount = value;
            }
        }
        public string RTDescription
        {
            get { return m_wstrRTDescription; }
            set
            {
                // A null element is used because RTDescription has no entry in the schema.
                SetChanged(null, m_wstrRTDescription, value);
                m_wstrRTDescription = value;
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
        ///Object relationship BEAnalyse
        /// </summary>
        public RPBEAnalyse BEAnalyse
        {
            get
            {
                // Looks the ID up in the entity's DBContext each time the getter is called.
                return Contexts.GetInstance<RPBEAnalyse>(DBContext, m_refBEAnalyse);
            }
            set
            {
                // Stores only the ID of the given object, under the same element as
                // BEAnalyse_RefID.
                long lngValue = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.BEAnalyse, m_refBEAnalyse, lngValue);
                m_refBEAnalyse = lngValue;
            }
        }
        /// <summary>
        ///Raw access to object relationship BEAnalyse
        /// </summary>
        public long BEAnalyse_RefID
        {
            get { return m_refBEAnalyse; }
            set
            {
                // Shares the field and schema element with the BEAnalyse setter, so either path
                // records the same member.
                SetChanged(MemberSchema.BEAnalyse, m_refBEAnalyse, value);
                m_refBEAnalyse = value;
            }
        }
        /// <summary>
        ///Object relationship Job
        /// </summary>
        public RPSJob Job
        {
            get
            {
                // Resolves the owning job from the stored ID through DBContext.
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
                // Changing this ID moves the analysis into another job's Analyses result.
                SetChanged(MemberSchema.Job, m_refJob, value);
                m_refJob = value;
            }
        }
        #endregion

        #region Copy-Constructor and -Methods
        /// <summary>Standard constructor</summary>
        public RPSAnalyse() :  base()
        {
        }
        /// <summary>Copy-Constructor</summary>
        public RPSAnalyse (RPSAnalyse other) : base(other)
        {
            // Copies the four scalar fields on top of the base copy constructor's work.
            m_lngCost = other.m_lngCost;
            m_lngCount = other.m_lngCount;
            m_wstrRTDescription = other.m_wstrRTDescription;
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

        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            // Returns the field without initializing it; call ClassSchema or GetRFLClassSchema
            // first so it is set.
            get { return _schema; }
        }

        public new RPSAnalyse Clone()
        {
            // The cast works because CloneRFL below builds a new RPSAnalyse from this one.
            return (RPSAnalyse)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new RPSAnalyse(this);
        }

        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new RPSAnalyse();
        }
        #endregion
        #endregion

    }
}
