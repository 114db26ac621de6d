namespace DBSchema
{
using System.Diagnostics;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;

/// <summary>
/// Throughput record keyed by one point in time, built on RPQuery directly rather than on RPQBase.
/// </summary>
public class RPQThroughput : RPQuery
{
	#region property variables

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private SellenorDateTime m_datMoment;

	#endregion

	#region static-constructor

	private static SellenorRFLSchema _schema;

	/// <summary>
	/// Creates and registers the relational schema for the class.
	/// </summary>

	private static void InitSchema (bool ignoreInitialization)
	{
		// Created once; repeated calls reuse the same schema object.
		if (_schema == null)
			_schema = SellenorRFLSchema.Create (new SellenorRFLSchema.GeminiFactory (CreateRFL ), "rpqtp" , "RPQThroughput", "urn:schemas:group-ag:content-classes:rpqthroughput", "RPQThroughput", typeof(RPQThroughput).Namespace );
		// With ignoreInitialization true, the Moment alias remains null.
		if (!ignoreInitialization && !_schema.Complete) {
			_schema.Parent = RPQuery.GetRFLClassSchema (false );
			_schema.Tags ["classkey"] = "rpqtp";
			// Moment is the only element this class adds; the others come from the RPQuery parent.
			RPQThroughput.MemberSchema.Moment = _schema.AddSchemaElement ( typeof( MelvoRa.Cymerel.SellenorDateTime), "Moment", 0);
			_schema.Complete = true;
		}
	}

	#endregion

	#region property setters/getters

	/// <summary>
	/// Simple property for Moment.
	/// </summary>

	public SellenorDateTime Moment
	{
		get { return this.m_datMoment; }
		set
		{
			// The previous timestamp is reported before assignment so change tracking sees the
			// difference.
			base.SetChanged (RPQThroughput.MemberSchema.Moment , this.m_datMoment , value); 
			this.m_datMoment = value;
		}
	}
	#endregion

	#region constructor

	/// <summary>
	/// Default constructor. Class-attributes are initialized to default.
	/// </summary>

	public RPQThroughput ()
	{
		// Starts as InvalidDateTime until a moment is assigned.
		this.m_datMoment = SellenorDateTime.InvalidDateTime ;

	}

	/// <summary>
	/// Copy-constructor.
	/// </summary>
	/// <param name="other">RPQThroughput to copy from.</param>

	public RPQThroughput (RPQThroughput other) : 
		base (other)
	{
		this.m_datMoment = other.m_datMoment;

	}
	#endregion

	#region reflection

	/// <summary>
	/// Getting the class-schema as property is very convenient for constructs
	/// like RPQThroughput.ClassSchema["element_name"].
	/// </summary>
	
	public static new SellenorRFLSchema ClassSchema
	{
		// Goes through InitSchema, unlike Schema, which can return null.
		get { return RPQThroughput.GetRFLClassSchema (false ); }
	}
	
	/// <summary>
	/// Provides the relational schema for the class.
	/// </summary>

	public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
	{
		RPQThroughput.InitSchema (ignoreInitialization );
		return RPQThroughput._schema;
	}

	/// <summary>
	/// Gets structure of described Entity (the Reflection-Schema).
	/// </summary>
	
	public override SellenorRFLSchema Schema
	{
		get { return RPQThroughput._schema; }
	}

	/// <summary>
	/// Method Clone() provides a clone-operation for objects of type RPQThroughput.
	/// </summary>

	public new RPQThroughput Clone()
	{
		return ((RPQThroughput) this.CloneRFL ());
	}

	/// <summary>
	/// Method CloneRFL() (from IReflection) is provided by every generated class.
	/// It provides a clone-operation for objects of type RPQThroughput.
	/// </summary>
	
	public override SellenorReflection CloneRFL ()
	{
		return new RPQThroughput (this);
	}
	#endregion

	#region factory

	/// <summary>
	/// Factory method for dynamic object creation
	/// </summary>
	/// <returns>IReflection</returns>

	private static SellenorReflection CreateRFL ()
	{
		return new RPQThroughput ();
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
		/// Element-alias for the element Moment.
		/// </summary>

		public static SellenorRFLSchemaElement Moment { get; internal set; }
	}
	#endregion
}
}
