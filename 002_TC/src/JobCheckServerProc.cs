using System.Diagnostics;
using MelvoRa.Gemini;
namespace TC
{
	/// <summary>
	/// D] JobCheckServerProc
	/// gmRFL class.
	/// </summary>
	public class JobCheckServerProc : JobBase
	{
		/// <summary>
		/// Extension base class for schema class JobCheckServerProc (generated).
		/// Provides constant class and member id values and
		/// splits off schema initialization from object initialization.
		/// </summary>
		public class MemberSchema : JobBase.MemberSchema
		{
			/// <summary>
			/// Gets id for member InvalidNotifyAdmin.
			/// </summary>
			public static SellenorRFLSchemaElement InvalidNotifyAdmin{ get; internal set;}
			/// <summary>
			/// Gets id for member SelfNotifyAdmin.
			/// </summary>
			public static SellenorRFLSchemaElement SelfNotifyAdmin{ get; internal set;}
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
			// The schema object is created once and kept even before it is filled, so later calls,
			// including ones that skip filling, all get the same instance.
			if (_schema == null) {
				// The factory delegate lets the schema create empty JobCheckServerProc instances;
				// "jochsp" is the class key that is also written into the tags below.
				_schema  = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), 
				     "jochsp","JobCheckServerProc", "urn:schemas:group-ag:content-classes:jobcheckserverproc", "JobCheckServerProc", typeof(TC.JobCheckServerProc).Namespace);
			}
			// Schema initialization 
			if (ignoreInitialization || _schema.Complete) {
				// With ignoreInitialization the bare schema is returned unfilled. This lets other
				// classes take a reference to it without starting a nested fill. Once Complete is
				// set, every later call ends here.
				return;
			} else {
				// The base schema is requested fully initialized (false), so JobBase is complete
				// before this schema is linked to it as its parent.
				SellenorRFLSchema tPSchema = JobBase.GetRFLClassSchema(false);
				
				// If we are the first init our schema. Derive from TPSchema.
				_schema.Parent = tPSchema;
				
				// Set keyword tags
				(_schema.Tags)["classkey"] = "jochsp";
				
				
				// Fill schema do this depth first to test 
				// for late resolvable references.
				JobCheckServerProc.MemberSchema.InvalidNotifyAdmin = _schema.AddSchemaElement(typeof(bool), "InvalidNotifyAdmin", 00000000);
				// The elements are added in a fixed order, and Complete is only set after the last
				// one, so a schema marked complete always has both members.
				JobCheckServerProc.MemberSchema.SelfNotifyAdmin = _schema.AddSchemaElement(typeof(bool), "SelfNotifyAdmin", 00000000);
				
				// We are done completely and that is flagged here.
				_schema.Complete = true;
			}
		} // InitSchema        

		/// <summary>
		/// D] InvalidNotifyAdmin
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnInvalidNotifyAdmin;
		/// <summary>
		/// D] InvalidNotifyAdmin
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public bool InvalidNotifyAdmin
		{ get {
			return m_blnInvalidNotifyAdmin;
		}
		set {
			// SetChanged gets the old value before the field is overwritten, so change tracking
			// sees the old and the new value together.
			SetChanged(MemberSchema.InvalidNotifyAdmin, m_blnInvalidNotifyAdmin, value);
			m_blnInvalidNotifyAdmin = value;
		}
		}
		
		/// <summary>
		/// D] SelfNotifyAdmin
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]private bool m_blnSelfNotifyAdmin;
		/// <summary>
		/// D] SelfNotifyAdmin
		/// gmRFL member.
		/// This is an in-place member.
		/// </summary>
		public bool SelfNotifyAdmin
		{ get {
			return m_blnSelfNotifyAdmin;
		}
		set {
			// SetChanged is called before the assignment so it still gets the old value.
			SetChanged(MemberSchema.SelfNotifyAdmin, m_blnSelfNotifyAdmin, value);
			m_blnSelfNotifyAdmin = value;
		}
		}
		
		
		/// <summary>
		/// Default constructor
		/// </summary>
		public JobCheckServerProc()
		{			
			
			// Setting default values
			m_blnInvalidNotifyAdmin = false;
			// Both flags start false, so a new job notifies no admin until it is told to.
			m_blnSelfNotifyAdmin = false;
		}
		
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public JobCheckServerProc(JobCheckServerProc other) : base(other)
		{            
			// The base copy runs first and copies the inherited state; only the two flags of this
			// class are copied here.
			m_blnInvalidNotifyAdmin = other.m_blnInvalidNotifyAdmin;
			m_blnSelfNotifyAdmin = other.m_blnSelfNotifyAdmin;
		}
		
		/// <summary>
		/// Returns class schema (from base...).
		/// </summary>
		public new static SellenorRFLSchema ClassSchema {
			get {
				// Passes false, so reading ClassSchema always gives a fully filled schema.
				return GetRFLClassSchema(false);
			}
		}
		/// <summary>
		/// <see cref="SellenorReflection.GetRFLClassSchema"/>.
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// Every public schema access goes through InitSchema, so the one-time fill happens on
			// first use, whichever accessor comes first.
			InitSchema(ignoreInitialization);
			return _schema;            
		}
		/// <summary>
		/// <see cref="SellenorReflection.Schema"/>.
		/// </summary>
		public override SellenorRFLSchema Schema {
			get {
				// Returns the static field as is and does not start initialization.
				return _schema;
			}
		}
		/// <summary>
		/// Clone object.
		/// </summary>
		public JobCheckServerProc Clone ()
		{
			// The cast always succeeds because CloneRFL below always builds a JobCheckServerProc.
			return (JobCheckServerProc)CloneRFL();
		}
		
		/// <summary>
		/// <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL ()
		{
			// Clones through the copy constructor, so the clone gets the base state and both
			// flags.
			return new JobCheckServerProc (this);
		}
	
	
		/// <summary>
		/// Data factory implementation.
		/// Create clear instance of referenced object.
		/// </summary>
		private static SellenorReflection CreateRFL ()
		{
			// Used only through the factory given to SellenorRFLSchema.Create; it returns an instance
			// with default values.
			return new JobCheckServerProc();
		}
		
	}
	
}
