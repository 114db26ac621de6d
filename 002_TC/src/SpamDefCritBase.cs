namespace TC
{
	/// <summary>
	/// Represents the corresponding objects for ModelClass SpamDefCritBase
	/// </summary>
	#region Attributes
	#endregion
	public class SpamDefCritBase : SpamCritBase
	{
		/// <summary>
		/// Provides member schema information about entity <see cref="SpamDefCritBase" />
		/// </summary>
		#region Attributes
		#endregion
		public new class MemberSchema : SpamCritBase.MemberSchema
		{
			#region Attributes
			#endregion
			/// <summary>
			/// The value is stored as a long and tagged with the enum type name SpamCritRes.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Action {get; internal set;}
			#region Attributes
			#endregion
			/// <summary>
			/// Relation element for the owning JobSpam, stored as an ID in m_refJob.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Job {get; internal set;}
		} // MemberSchema
		#region Attributes
		#endregion
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuAction;
		#region Attributes
		#endregion
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refJob;

		#region Attributes
		#endregion
		/// <summary>
		/// Shared by all instances. Every subclass completes this schema as its parent before
		/// marking itself complete.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// Create schema tree for this class and it's base classes.
		/// The class schema information is statically kept in TC.SpamDefCritBase._schema
		/// </summary>
		#region Attributes
		#endregion
		private static void InitSchema(bool ignoreInitialization)
		{
			// The first call only creates the bare schema, so subclasses and JobSpam can reference
			// it early.
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, 
					"spdc" /* table name */, 
					"SpamDefCritBase" /* base class name */, 
					"urn:schemas:group-ag:content-classes:spamdefcritbase" /* document namespace name */, 
					"SpamDefCritBase" /* restricted schema */, 
					typeof(SpamDefCritBase).Namespace /* model name*/);
			}
			if ((!ignoreInitialization) && (_schema.Complete == false))
			{
	// SpamCritBase is completed first, so the member chain is built from the root down.
	_schema.Parent = SpamCritBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "spdc";        // class id (previously named class key) e.g. "obj"
				MemberSchema.Action = _schema.AddSchemaElement(typeof(long), "Action", (long) 0);
				// The tag lets consumers read the long as the SpamCritRes enum.
				MemberSchema.Action.Tags["gemini::enumtypename"] = "SpamCritRes";
				// JobSpam is fetched uninitialized to avoid recursion. "DefinitiveCriteria" is the
				// name of its reverse relation.
				MemberSchema.Job = _schema.AddRelationSchemaElement(typeof(JobSpam), "Job_RefID", JobSpam.GetRFLClassSchema(true), /* partner relation name: */ 
					"DefinitiveCriteria");
				MemberSchema.Job.Tags["aggregate"] = "aggregate";		/* RFL composition: aggregation */
				MemberSchema.Job.Tags["gemini::reftype"] = "single";		/* RFL composition: in this direction */
				// Each criterion has one job, and a job holds many criteria.
				MemberSchema.Job.Tags["gemini::reversereftype"] = "multi";		/* RFL composition: in the reverse direction */
				_schema.Complete = true;
			}
		} // InitSchema
		/// <summary>
		/// Direct access to property member <see cref="Action" /> with no side effects.
		/// </summary>
		#region Attributes
		#endregion
		public long Action
		{
			get { return m_enuAction; }
			set
			{
				// The old and new values are reported before the assignment, so change tracking
				// can compare them.
				SetChanged(MemberSchema.Action, m_enuAction, value);
				m_enuAction = value;
			}
		} // Action
		/// <summary>
		/// Direct HIDDEN access to relation member <see cref="Job" /> with no side effects.
		/// </summary>
		#region Attributes
		#endregion
		public JobSpam Job
		{
			// Resolved by ID through the context on every read. An ID of 0 means no job is set.
			get { return MelvoRa.Gemini.Contexts.GetInstance<JobSpam>(this.DBContext, m_refJob); }
			set
			{
				// Only the object's ID is stored and tracked.
				long newID = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(MemberSchema.Job, m_refJob, newID);
				m_refJob = newID;
			}
		} // Job
		/// <summary>
		/// Direct access to relation member <see cref="Job" /> with side effects.
		/// </summary>
		#region Attributes
		#endregion
		public long Job_RefID
		{
			get { return m_refJob; }
			set
			{
				SetChanged(MemberSchema.Job, m_refJob, value);
				m_refJob = value;
			}
		} // Job_RefID
		public SpamDefCritBase()
			: base()
		{
			// These values match the registered default and mean no action and no job.
			m_enuAction = (long) 0;
			m_refJob = (long) 0;
		}
		/// <summary>
		/// The copy constructor
		/// </summary>
		#region Attributes
		#endregion
		public
		SpamDefCritBase(SpamDefCritBase other)
				: base(other)
		{
			m_enuAction = other.m_enuAction;
		} // copy constructor
		/// <summary>
		/// Access schema of this class through this property.
		/// </summary>
		#region Attributes
		#endregion
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{ 
			// Forces full initialization, which also completes SpamCritBase.
			get { return GetRFLClassSchema(false); }
		} // ClassSchema
		/// <summary>
		/// Returns (partly) initialized schema
		/// </summary>
		#region Attributes
		#endregion
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		} // GetRFLClassSchema
		/// <summary>
		/// In order to access the schema in a polymorphic way
		/// </summary>
		#region Attributes
		#endregion
		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			// This is null until the schema has been requested once, because the getter does not
			// initialize it.
			get { return _schema; }
		} // Schema
		public SpamDefCritBase Clone()
		{
			return (SpamDefCritBase)CloneRFL();
		} // Clone
		/// <summary>
		/// Creates copy of this object
		/// return: A copy of this
		/// </summary>
		#region Attributes
		#endregion
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new SpamDefCritBase(this);
		} // CloneRFL

		/// <summary>
		/// Creates new instance (which has to be initialized somehow)
		/// return: A new runtime instance of this class
		/// </summary>
		#region Attributes
		#endregion
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new SpamDefCritBase();
		} // CreateRFL

	} // class SpamDefCritBase
} //namespace
