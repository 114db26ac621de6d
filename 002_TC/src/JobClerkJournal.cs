using System.Diagnostics;
using MelvoRa.Gemini;
namespace TC
{
	/// <summary>
	/// D] JobClerkJournal
	/// gmRFL class.
	/// </summary>
	public class JobClerkJournal : JobBase
	{
		/// <summary>
		/// Extension base class for schema class JobClerkJournal (generated).
		/// Provides constant class and member id values and
		/// splits off schema initialization from object initialization.
		/// </summary>
		public class MemberSchema : JobBase.MemberSchema
		{
			/// <summary>
			/// Gets id for member RetainDatabase.
			/// </summary>
			public static SellenorRFLSchemaElement RetainDatabase{ get; internal set;}
		}
		
		
		/// <summary>
		/// Container for the class schema.
		/// </summary>
		private static SellenorRFLSchema _schema = null;
		
		
		/// <summary>
		/// Method to initialize schema once - done or skipped as decided by parameter.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// The schema object is created once and shared by the calls that fill it and the calls
			// that skip filling.
			if (_schema == null) {
				// The factory delegate creates empty JobClerkJournal instances; "jocljo" is the
				// class key.
				_schema  = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
				     "jocljo","JobClerkJournal", "urn:schemas:group-ag:content-classes:jobclerkjournal", "JobClerkJournal", typeof(TC.JobClerkJournal).Namespace);
			}
			// Schema initialization 
			if (ignoreInitialization || _schema.Complete) {
				// The early return for ignoreInitialization lets LocationBase and other schemas
				// refer to this one while it is unfilled, without a nested fill.
				return;
			} else {
				// The parent schema JobBase is complete before it is linked.
				SellenorRFLSchema tPSchema = JobBase.GetRFLClassSchema(false);
				
				// If we are the first init our schema. Derive from TPSchema.
				_schema.Parent = tPSchema;
				
				// Set keyword tags
				(_schema.Tags)["classkey"] = "jocljo";
				
				
				// Fill schema do this depth first to test 
				// for late resolvable references.
				JobClerkJournal.MemberSchema.RetainDatabase = _schema.AddRelationSchemaElement(typeof(TC.LocationBase), "RetainDatabase_RefID", TC.LocationBase.GetRFLClassSchema(true), "ClerkJobs");
				(JobClerkJournal.MemberSchema.RetainDatabase.Tags)["oppositereferencename"] = "ClerkJobs";
				(JobClerkJournal.MemberSchema.RetainDatabase.Tags)["gemini::reftype"] = "single";
				(JobClerkJournal.MemberSchema.RetainDatabase.Tags)["gemini::reversereftype"] = "multi";
				
				// We are done completely and that is flagged here.
				_schema.Complete = true;
			}
		} // InitSchema        

		/// <summary>
		/// D] RetainDatabase
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refRetainDatabase;

		/// <summary>
		/// D] RetainDatabase
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		public TC.LocationBase RetainDatabase
		{
			get {
				// Only the id is stored; the object is looked up in the current DBContext on every
				// read, so the result depends on that context.
				return Contexts.GetInstance<TC.LocationBase>(DBContext,m_refRetainDatabase);
			}
			set {
				// The setter stores the id of the object, not the object itself.
				long tobjID = Contexts.GetObjectID(value);
				// Tracking compares ids, old and new.
				SetChanged(MemberSchema.RetainDatabase, m_refRetainDatabase, tobjID);
				m_refRetainDatabase = tobjID;
			}

		}
		
		/// <summary>
		/// <see cref="TC.JobClerkJournal.RetainDatabase"/>.
		/// </summary>
		public long RetainDatabase_RefID
		{
			// Raw access to the stored id, with no lookup.
			get { return m_refRetainDatabase; }
			set {
				// Shares its tracking element with RetainDatabase, so a change through either
				// property is recorded as the same member.
				SetChanged(MemberSchema.RetainDatabase, m_refRetainDatabase, value);
				m_refRetainDatabase = value;
			}

		}
		
		
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public JobClerkJournal()
		{			
			
			// Setting default values
			m_refRetainDatabase = 0;
		}
		
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public JobClerkJournal(JobClerkJournal other) : base(other)
		{            
		}
		
		/// <summary>
		/// Returns class schema (from base...).
		/// </summary>
		public new static SellenorRFLSchema ClassSchema {
			get {
				// false forces a complete schema.
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// <see cref="SellenorReflection.GetRFLClassSchema"/>.
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// The one-time fill happens on first access.
			InitSchema(ignoreInitialization);
			return _schema;            
		}
		/// <summary>
		/// <see cref="SellenorReflection.Schema"/>.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get {
				// Returns the field without starting initialization.
				return _schema;
			}
		}
		/// <summary>
		/// Clone object.
		/// </summary>
		public JobClerkJournal Clone ()
		{
			// The cast always succeeds because CloneRFL always builds a JobClerkJournal.
			return (JobClerkJournal)CloneRFL();
		}
		
		/// <summary>
		/// <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL ()
		{
			// Clones through the copy constructor.
			return new JobClerkJournal (this);
		}
	
	
		/// <summary>
		/// Data factory implementation.
		/// Create clear instance of referenced object.
		/// </summary>
		private static SellenorReflection CreateRFL ()
		{
			// Factory for the schema; it returns an instance whose reference id is 0.
			return new JobClerkJournal();
		}
		
	}
	
}
