using System.Diagnostics;
using MelvoRa.Gemini;
namespace TC
{
	/// <summary>
	/// D] JobCompression
	/// gmRFL class.
	/// </summary>
	public class JobCompression : JobConvertBase
	{
		/// <summary>
		/// Extension base class for schema class JobCompression (generated).
		/// Provides constant class and member id values and
		/// splits off schema initialization from object initialization.
		/// </summary>
		public class MemberSchema : JobConvertBase.MemberSchema
		{
			/// <summary>
			/// Gets id for member Options.
			/// </summary>
			public static SellenorRFLSchemaElement Options{ get; internal set;}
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
			// The schema object is created once and is shared whether or not it has been filled.
			if (_schema == null) {
				// The factory delegate creates empty JobCompression instances; "jobcompb" is the
				// class key.
				_schema  = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
				     "jobcompb","JobCompression", "urn:schemas:group-ag:content-classes:jobcompression", "JobCompression", typeof(TC.JobCompression).Namespace);
			}
			// Schema initialization 
			if (ignoreInitialization || _schema.Complete) {
				// The early return for ignoreInitialization allows a reference to this schema
				// while it is still unfilled.
				return;
			} else {
				// The parent here is JobConvertBase, not JobBase, and it is requested complete
				// before it is linked.
				SellenorRFLSchema tPSchema = JobConvertBase.GetRFLClassSchema(false);
				
				// If we are the first init our schema. Derive from TPSchema.
				_schema.Parent = tPSchema;
				
				// Set keyword tags
				(_schema.Tags)["classkey"] = "jobcompb";
				(_schema.Tags)["language"] = "lss";
				
				
				// Fill schema do this depth first to test 
				// for late resolvable references.
				JobCompression.MemberSchema.Options = _schema.AddRelationSchemaElement(typeof(TC.CompressionOptions), "Options_RefID", TC.CompressionOptions.GetRFLClassSchema(true), "JobComp");
				(JobCompression.MemberSchema.Options.Tags)["oppositereferencename"] = "JobComp";
				(JobCompression.MemberSchema.Options.Tags)["LNDEmbedded"] = "true";
				(JobCompression.MemberSchema.Options.Tags)["gemini::containment"] = "true";
				(JobCompression.MemberSchema.Options.Tags)["gemini::reftype"] = "single";
				(JobCompression.MemberSchema.Options.Tags)["gemini::reversereftype"] = "single";
				
				// We are done completely and that is flagged here.
				_schema.Complete = true;
			}
		} // InitSchema        

		/// <summary>
		/// D] Options
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_refOptions;

		/// <summary>
		/// D] Options
		/// gmRFL member.
		/// This is a relation member.
		/// </summary>
		public TC.CompressionOptions Options
		{
			get {
				// Only the id is stored; each read looks the object up in the current DBContext.
				return Contexts.GetInstance<TC.CompressionOptions>(DBContext,m_refOptions);
			}
			set {
				// The object is turned into its id before tracking and storing.
				long tobjID = Contexts.GetObjectID(value);
				// SetChanged gets the old id before it is overwritten.
				SetChanged(MemberSchema.Options, m_refOptions, tobjID);
				m_refOptions = tobjID;
			}

		}
		
		/// <summary>
		/// <see cref="TC.JobCompression.Options"/>.
		/// </summary>
		public long Options_RefID
		{
			// Raw access to the stored id, with no lookup.
			get { return m_refOptions; }
			set {
				// Uses the same tracking element as Options, so a change through either property
				// is recorded as one member.
				SetChanged(MemberSchema.Options, m_refOptions, value);
				m_refOptions = value;
			}

		}
		
		
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public JobCompression()
		{			
			
			// Setting default values
			m_refOptions = 0;
		}
		
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public JobCompression(JobCompression other) : base(other)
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
		public JobCompression Clone ()
		{
			// The cast always succeeds because CloneRFL always builds a JobCompression.
			return (JobCompression)CloneRFL();
		}
		
		/// <summary>
		/// <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL ()
		{
			// Clones through the copy constructor.
			return new JobCompression (this);
		}
	
	
		/// <summary>
		/// Data factory implementation.
		/// Create clear instance of referenced object.
		/// </summary>
		private static SellenorReflection CreateRFL ()
		{
			// Factory for the schema; it returns an instance whose Options id is 0.
			return new JobCompression();
		}
		
	}
	
}
