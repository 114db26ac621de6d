using System.Diagnostics;
using MelvoRa.Gemini;
namespace TC
{
	/// <summary>
	/// D] JobClerkAction
	/// gmRFL class.
	/// </summary>
	public class JobClerkAction : JobBase
	{
		/// <summary>
		/// Extension base class for schema class JobClerkAction (generated).
		/// Provides constant class and member id values and
		/// splits off schema initialization from object initialization.
		/// </summary>
		public class MemberSchema : JobBase.MemberSchema
		{
			/// <summary>
			/// Gets id for member AlwaysProcessOnResend.
			/// </summary>
			public static SellenorRFLSchemaElement AlwaysProcessOnResend{ get; internal set;}
			/// <summary>
			/// Gets id for member MaxDeputyCascading.
			/// </summary>
			public static SellenorRFLSchemaElement MaxDeputyCascading{ get; internal set;}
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
			// The schema object is created once and kept even before it is filled, so calls that
			// skip filling still share one instance.
			if (_schema == null) {
				// The factory delegate lets the schema create empty JobClerkAction instances;
				// "joclac" is the class key that is repeated in the tags below.
				_schema  = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
				     "joclac","JobClerkAction", "urn:schemas:group-ag:content-classes:jobclerkaction", "JobClerkAction", typeof(TC.JobClerkAction).Namespace);
			}
			// Schema initialization 
			if (ignoreInitialization || _schema.Complete) {
				// With ignoreInitialization the bare schema is returned unfilled, so other schemas
				// can refer to it without a nested fill. Once Complete is set, every call ends
				// here.
				return;
			} else {
				// JobBase is requested with false so the parent is complete before it is linked.
				SellenorRFLSchema tPSchema = JobBase.GetRFLClassSchema(false);
				
				// If we are the first init our schema. Derive from TPSchema.
				_schema.Parent = tPSchema;
				
				// Set keyword tags
				(_schema.Tags)["classkey"] = "joclac";
				
				
				// Fill schema do this depth first to test 
				// for late resolvable references.
				JobClerkAction.MemberSchema.AlwaysProcessOnResend = _schema.AddSchemaElement(typeof(bool), "AlwaysProcessOnResend", 00000000);
				// MaxDeputyCascading is registered as long to match the property type. Complete is
				// set only after this last element is added.
				JobClerkAction.MemberSchema.MaxDeputyCascading = _schema.AddSchemaElement(typeof(long), "MaxDeputyCascading", 00000000);
				
				// We are done completely and that is flagged here.
				_schema.Complete = true;
			}
		} // InitSchema        

		/// <summary>
		/// D] AlwaysProcessOnResend
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnAlwaysProcessOnResend;
		/// <summary>
		/// D] AlwaysProcessOnResend
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public bool AlwaysProcessOnResend
		{ get {
			return m_blnAlwaysProcessOnResend;
		}
		set {
			// SetChanged runs before the assignment so tracking gets the old and the new value.
			SetChanged(MemberSchema.AlwaysProcessOnResend, m_blnAlwaysProcessOnResend, value);
			m_blnAlwaysProcessOnResend = value;
		}
		}
		
		/// <summary>
		/// D] MaxDeputyCascading
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private long m_lngMaxDeputyCascading;
		/// <summary>
		/// D] MaxDeputyCascading
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public long MaxDeputyCascading
		{ get {
			return m_lngMaxDeputyCascading;
		}
		set {
			// The old value is passed before it is overwritten; the long takes any value, and
			// nothing here checks its range or sign.
			SetChanged(MemberSchema.MaxDeputyCascading, m_lngMaxDeputyCascading, value);
			m_lngMaxDeputyCascading = value;
		}
		}
		
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public JobClerkAction()
		{			
			
			// Setting default values
			m_blnAlwaysProcessOnResend = false;
			// 0 is the starting value for a new instance.
			m_lngMaxDeputyCascading = 0;
		}
		
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public JobClerkAction(JobClerkAction other) : base(other)
		{            
			// The base copy has already run; only the two members of this class are copied here.
			m_blnAlwaysProcessOnResend = other.m_blnAlwaysProcessOnResend;
			m_lngMaxDeputyCascading = other.m_lngMaxDeputyCascading;
		}
		
		/// <summary>
		/// Returns class schema (from base...).
		/// </summary>
		public new static SellenorRFLSchema ClassSchema {
			get {
				// false forces a complete schema for callers of ClassSchema.
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// <see cref="SellenorReflection.GetRFLClassSchema"/>.
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// The one-time fill happens here on first access from any public schema accessor.
			InitSchema(ignoreInitialization);
			return _schema;            
		}
		/// <summary>
		/// <see cref="SellenorReflection.Schema"/>.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get {
				// Returns the static field without starting initialization.
				return _schema;
			}
		}
		/// <summary>
		/// Clone object.
		/// </summary>
		public JobClerkAction Clone ()
		{
			// The cast always succeeds because CloneRFL always builds a JobClerkAction.
			return (JobClerkAction)CloneRFL();
		}
		
		/// <summary>
		/// <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL ()
		{
			// Clones through the copy constructor.
			return new JobClerkAction (this);
		}
	
	
		/// <summary>
		/// Data factory implementation.
		/// Create clear instance of referenced object.
		/// </summary>
		private static SellenorReflection CreateRFL ()
		{
			// Used through the factory given to SellenorRFLSchema.Create; it returns an instance with
			// default values.
			return new JobClerkAction();
		}
		
	}
	
}
