namespace DBSchema
{
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

/// <summary>
/// Analysis statistics per job: cost, count, name, type and a floating-point duration.
/// </summary>
public partial class RPQAnalyse : RPQBase
{
	#region property variables

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngAnalyseCost;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngAnalyseCount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrAnalyseName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngAnalyseType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double m_dblJobDuration;

	#endregion

	#region static-constructor

	private static SellenorRFLSchema _schema;

	/// <summary>
	/// Creates and registers the relational schema for the class.
	/// </summary>

	private static void InitSchema (bool ignoreInitialization)
	{
		// The schema instance is created once and kept in the static field; later calls reuse it.
		if (_schema == null)
			_schema = SellenorRFLSchema.Create (new SellenorRFLSchema.GeminiFactory (CreateRFL ), "rpqan" , "RPQAnalyse", "urn:schemas:group-ag:content-classes:rpqanalyse", "RPQAnalyse", typeof(RPQAnalyse).Namespace );
		// With ignoreInitialization true only the bare schema object exists, and the MemberSchema
		// aliases below stay null.
		if (!ignoreInitialization && !_schema.Complete) {
			// The parent chain is RPQBase, then RPQuery, each initialised on demand by this call.
			_schema.Parent = RPQBase.GetRFLClassSchema (false );
			_schema.Tags ["classkey"] = "rpqan";
			RPQAnalyse.MemberSchema.AnalyseCost = _schema.AddSchemaElement ( typeof( System.Int64), "AnalyseCost", 0);
			RPQAnalyse.MemberSchema.AnalyseCount = _schema.AddSchemaElement ( typeof( System.Int64), "AnalyseCount", 0);
			RPQAnalyse.MemberSchema.AnalyseName = _schema.AddSchemaElement ( typeof( System.String), "AnalyseName", 0);
			RPQAnalyse.MemberSchema.AnalyseType = _schema.AddSchemaElement ( typeof( System.Int64), "AnalyseType", 0);
			// JobDuration is the only Double column here; the others are Int64 or String.
			RPQAnalyse.MemberSchema.JobDuration = _schema.AddSchemaElement ( typeof( System.Double), "JobDuration", 0);
			// Marking the schema complete last stops a repeated call from registering the five
			// elements again.
			_schema.Complete = true;
		}
	}

	#endregion

	#region property setters/getters

	/// <summary>
	/// Simple property for AnalyseCost.
	/// </summary>

	public long AnalyseCost
	{
		get { return this.m_lngAnalyseCost; }
		set
		{
			base.SetChanged (RPQAnalyse.MemberSchema.AnalyseCost , this.m_lngAnalyseCost , value); 
			this.m_lngAnalyseCost = value;
		}
	}
	/// <summary>
	/// Simple property for AnalyseCount.
	/// </summary>

	public long AnalyseCount
	{
		get { return this.m_lngAnalyseCount; }
		set
		{
			base.SetChanged (RPQAnalyse.MemberSchema.AnalyseCount , this.m_lngAnalyseCount , value); 
			this.m_lngAnalyseCount = value;
		}
	}
	/// <summary>
	/// Simple property for AnalyseName.
	/// </summary>

	public string AnalyseName
	{
		get { return this.m_wstrAnalyseName; }
		set
		{
			base.SetChanged (RPQAnalyse.MemberSchema.AnalyseName , this.m_wstrAnalyseName , value); 
			this.m_wstrAnalyseName = value;
		}
	}
	/// <summary>
	/// Simple property for AnalyseType.
	/// </summary>

	public long AnalyseType
	{
		get { return this.m_lngAnalyseType; }
		set
		{
			base.SetChanged (RPQAnalyse.MemberSchema.AnalyseType , this.m_lngAnalyseType , value); 
			this.m_lngAnalyseType = value;
		}
	}
	/// <summary>
	/// Simple property for JobDuration.
	/// </summary>

	public double JobDuration
	{
		get { return this.m_dblJobDuration; }
		set
		{
			// SetChanged receives the previous double before it is replaced; the shown code does
			// not say how doubles are compared.
			base.SetChanged (RPQAnalyse.MemberSchema.JobDuration , this.m_dblJobDuration , value); 
			this.m_dblJobDuration = value;
		}
	}
	#endregion

	#region constructor

	/// <summary>
	/// Default constructor. Class-attributes are initialized to default.
	/// </summary>

	public RPQAnalyse ()
	{
		this.m_lngAnalyseCost = 0;

		this.m_lngAnalyseCount = 0;

		this.m_wstrAnalyseName = "";

		this.m_lngAnalyseType = 0;

		// Duration starts at zero, like the numeric counters above it.
		this.m_dblJobDuration = 0;

	}

	/// <summary>
	/// Copy-constructor.
	/// </summary>
	/// <param name="other">RPQAnalyse to copy from.</param>

	public RPQAnalyse (RPQAnalyse other) : 
		base (other)
	{
		// Field-by-field copy; the base constructor handles the inherited RPQBase fields first.
		this.m_lngAnalyseCost = other.m_lngAnalyseCost;

		this.m_lngAnalyseCount = other.m_lngAnalyseCount;

		this.m_wstrAnalyseName = other.m_wstrAnalyseName;

		this.m_lngAnalyseType = other.m_lngAnalyseType;

		this.m_dblJobDuration = other.m_dblJobDuration;

	}
	#endregion

	#region reflection

	/// <summary>
	/// Getting the class-schema as property is very convenient for constructs
	/// like RPQAnalyse.ClassSchema["element_name"].
	/// </summary>
	
	public static new SellenorRFLSchema ClassSchema
	{
		// Safe to use before any instance exists, because it initialises the schema on demand.
		get { return RPQAnalyse.GetRFLClassSchema (false ); }
	}
	
	/// <summary>
	/// Provides the relational schema for the class.
	/// </summary>

	public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
	{
		RPQAnalyse.InitSchema (ignoreInitialization );
		return RPQAnalyse._schema;
	}

	/// <summary>
	/// Gets structure of described Entity (the Reflection-Schema).
	/// </summary>
	
	public override SellenorRFLSchema Schema
	{
		// Returns the static field directly; it is null until the schema has been requested once.
		get { return RPQAnalyse._schema; }
	}

	/// <summary>
	/// Method Clone() provides a clone-operation for objects of type RPQAnalyse.
	/// </summary>

	public new RPQAnalyse Clone()
	{
		// CloneRFL is overridden to call the RPQAnalyse copy constructor, so this cast holds for
		// this class.
		return ((RPQAnalyse) this.CloneRFL ());
	}

	/// <summary>
	/// Method CloneRFL() (from IReflection) is provided by every generated class.
	/// It provides a clone-operation for objects of type RPQAnalyse.
	/// </summary>
	
	public override SellenorReflection CloneRFL ()
	{
		return new RPQAnalyse (this);
	}
	#endregion

	#region factory

	/// <summary>
	/// Factory method for dynamic object creation
	/// </summary>
	/// <returns>IReflection</returns>

	private static SellenorReflection CreateRFL ()
	{
		return new RPQAnalyse ();
	}
	#endregion

	#region inner class MemberSchema

	/// <summary>
	/// This inner class provides element-aliases to facilitate access and maintenance. Whenever a property or member of this object is
	/// handled, the use of one of these element-alias is recommended (for safety). This object behaves like an enum which can be extended with
	/// additional aliases during runtime. The use of the element-alias-names consequently prevents typing errors, that are not detectable
	/// during the compile-phase.
	/// </summary>

	public new class MemberSchema : RPQBase.MemberSchema
	{
		/// <summary>
		/// Element-alias for the element AnalyseCost.
		/// </summary>

		public static SellenorRFLSchemaElement AnalyseCost { get; internal set; }

		/// <summary>
		/// Element-alias for the element AnalyseCount.
		/// </summary>

		public static SellenorRFLSchemaElement AnalyseCount { get; internal set; }

		/// <summary>
		/// Element-alias for the element AnalyseName.
		/// </summary>

		public static SellenorRFLSchemaElement AnalyseName { get; internal set; }

		/// <summary>
		/// Element-alias for the element AnalyseType.
		/// </summary>

		public static SellenorRFLSchemaElement AnalyseType { get; internal set; }

		/// <summary>
		/// Element-alias for the element JobDuration.
		/// </summary>

		public static SellenorRFLSchemaElement JobDuration { get; internal set; }
	}
	#endregion
}
}
