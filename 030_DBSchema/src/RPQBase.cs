namespace DBSchema
{
using System;
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

/// <summary>
/// Shared base for job-related reports: job count, name and type, the server name and a timestamp.
/// </summary>
public partial class RPQBase : RPQuery
{
	#region property variables

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngJobCount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrJobName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngJobType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrNameServer;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private SellenorDateTime m_datTime;

	#endregion

	#region static-constructor

	private static SellenorRFLSchema _schema;

	/// <summary>
	/// Creates and registers the relational schema for the class.
	/// </summary>

	private static void InitSchema (bool ignoreInitialization)
	{
		// Lazily created and shared by RPQBase instances; subclasses keep their own separate
		// schema fields.
		if (_schema == null)
			_schema = SellenorRFLSchema.Create (new SellenorRFLSchema.GeminiFactory (CreateRFL ), "rpqba" , "RPQBase", "urn:schemas:group-ag:content-classes:rpqbase", "RPQBase", typeof(RPQBase).Namespace );
		// Subclass initialisation calls this with false, so the base schema is complete before a
		// subclass schema is.
		if (!ignoreInitialization && !_schema.Complete) {
			_schema.Parent = RPQuery.GetRFLClassSchema (false );
			_schema.Tags ["classkey"] = "rpqba";
			RPQBase.MemberSchema.JobCount = _schema.AddSchemaElement ( typeof( System.Int64), "JobCount", 0);
			RPQBase.MemberSchema.JobName = _schema.AddSchemaElement ( typeof( System.String), "JobName", 0);
			RPQBase.MemberSchema.JobType = _schema.AddSchemaElement ( typeof( System.Int64), "JobType", 0);
			RPQBase.MemberSchema.NameServer = _schema.AddSchemaElement ( typeof( System.String), "NameServer", 0);
			// Time uses the SellenorDateTime type, not System.DateTime.
			RPQBase.MemberSchema.Time = _schema.AddSchemaElement ( typeof( MelvoRa.Cymerel.SellenorDateTime), "Time", 0);
			// Set last; if registration throws before this, the next call runs the block again.
			_schema.Complete = true;
		}
	}

	#endregion

	#region property setters/getters

	/// <summary>
	/// Simple property for JobCount.
	/// </summary>

	public long JobCount
	{
		get { return this.m_lngJobCount; }
		set
		{
			base.SetChanged (RPQBase.MemberSchema.JobCount , this.m_lngJobCount , value); 
			this.m_lngJobCount = value;
		}
	}
	/// <summary>
	/// Simple property for JobName.
	/// </summary>

	public string JobName
	{
		get { return this.m_wstrJobName; }
		set
		{
			base.SetChanged (RPQBase.MemberSchema.JobName , this.m_wstrJobName , value); 
			this.m_wstrJobName = value;
		}
	}
	/// <summary>
	/// Simple property for JobType.
	/// </summary>

	public long JobType
	{
		get { return this.m_lngJobType; }
		set
		{
			base.SetChanged (RPQBase.MemberSchema.JobType , this.m_lngJobType , value); 
			this.m_lngJobType = value;
		}
	}
	/// <summary>
	/// Simple property for NameServer.
	/// </summary>

	public string NameServer
	{
		get { return this.m_wstrNameServer; }
		set
		{
			base.SetChanged (RPQBase.MemberSchema.NameServer , this.m_wstrNameServer , value); 
			this.m_wstrNameServer = value;
		}
	}
	/// <summary>
	/// Simple property for Time.
	/// </summary>

	public SellenorDateTime Time
	{
		get { return this.m_datTime; }
		set
		{
			// Old value first: tracking must see the previous timestamp before the field changes.
			base.SetChanged (RPQBase.MemberSchema.Time , this.m_datTime , value); 
			this.m_datTime = value;
		}
	}
	#endregion

	#region constructor

	/// <summary>
	/// Default constructor. Class-attributes are initialized to default.
	/// </summary>

	public RPQBase ()
	{
		this.m_lngJobCount = 0;

		this.m_wstrJobName = "";

		this.m_lngJobType = 0;

		this.m_wstrNameServer = "";

		// The timestamp starts as SellenorDateTime.InvalidDateTime rather than a real date, so an unset
		// time can be told apart.
		this.m_datTime = SellenorDateTime.InvalidDateTime ;

	}

	/// <summary>
	/// Copy-constructor.
	/// </summary>
	/// <param name="other">RPQBase to copy from.</param>

	public RPQBase (RPQBase other) : 
		base (other)
	{
		this.m_lngJobCount = other.m_lngJobCount;

		this.m_wstrJobName = other.m_wstrJobName;

		this.m_lngJobType = other.m_lngJobType;

		this.m_wstrNameServer = other.m_wstrNameServer;

		// The SellenorDateTime value is copied from the source as it stands.
		this.m_datTime = other.m_datTime;

	}
	#endregion

	#region reflection

	/// <summary>
	/// Getting the class-schema as property is very convenient for constructs
	/// like RPQBase.ClassSchema["element_name"].
	/// </summary>
	
	public static new SellenorRFLSchema ClassSchema
	{
		// Using the property guarantees the MemberSchema aliases are filled.
		get { return RPQBase.GetRFLClassSchema (false ); }
	}
	
	/// <summary>
	/// Provides the relational schema for the class.
	/// </summary>

	public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
	{
		RPQBase.InitSchema (ignoreInitialization );
		return RPQBase._schema;
	}

	/// <summary>
	/// Gets structure of described Entity (the Reflection-Schema).
	/// </summary>
	
	public override SellenorRFLSchema Schema
	{
		// Can be null before any full schema initialisation.
		get { return RPQBase._schema; }
	}

	/// <summary>
	/// Method Clone() provides a clone-operation for objects of type RPQBase.
	/// </summary>

	public new RPQBase Clone()
	{
		return ((RPQBase) this.CloneRFL ());
	}

	/// <summary>
	/// Method CloneRFL() (from IReflection) is provided by every generated class.
	/// It provides a clone-operation for objects of type RPQBase.
	/// </summary>
	
	public override SellenorReflection CloneRFL ()
	{
		return new RPQBase (this);
	}
	#endregion

	#region factory

	/// <summary>
	/// Factory method for dynamic object creation
	/// </summary>
	/// <returns>IReflection</returns>

	private static SellenorReflection CreateRFL ()
	{
		return new RPQBase ();
	}
	#endregion

	#region inner class MemberSchema

	/// <summary>
	/// This inner class provides element-aliases to facilitate access and maintenance. Whenever a property or member of this object is
	/// handled, the use of one of these element-alias is recommended (for safety). This object behaves like an enum which can be extended with
	/// additional aliases during runtime. The use of the element-alias-names consequently prevents typing errors, that are not detectable
	/// during the compile-phase.
	/// </summary>

	public new class MemberSchema : RPQuery.MemberSchema
	{
		/// <summary>
		/// Element-alias for the element JobCount.
		/// </summary>

		public static SellenorRFLSchemaElement JobCount { get; internal set; }

		/// <summary>
		/// Element-alias for the element JobName.
		/// </summary>

		public static SellenorRFLSchemaElement JobName { get; internal set; }

		/// <summary>
		/// Element-alias for the element JobType.
		/// </summary>

		public static SellenorRFLSchemaElement JobType { get; internal set; }

		/// <summary>
		/// Element-alias for the element NameServer.
		/// </summary>

		public static SellenorRFLSchemaElement NameServer { get; internal set; }

		/// <summary>
		/// Element-alias for the element Time.
		/// </summary>

		public static SellenorRFLSchemaElement Time { get; internal set; }
	}
	#endregion
}
}
