namespace DBSchema
{
using MelvoRa.Gemini;

/// <summary>
/// Entity with no columns of its own; it exists only as a schema parent, for example for
/// RPQTop10Virus.
/// </summary>
public class RPQItem : SellenorDBEntity
{
	#region static-constructor

	private static SellenorRFLSchema _schema;

	/// <summary>
	/// Creates and registers the relational schema for the class.
	/// </summary>

	private static void InitSchema (bool ignoreInitialization)
	{
		if (_schema == null)
			_schema = SellenorRFLSchema.Create (new SellenorRFLSchema.GeminiFactory (CreateRFL ), "rpqit" , "RPQItem", "urn:schemas:group-ag:content-classes:rpqitem", "RPQItem", typeof(RPQItem).Namespace );
		// Only the parent and classkey are set; no elements are added at this level.
		if (!ignoreInitialization && !_schema.Complete) {
			// Links directly to SellenorDBEntity, not to RPQuery as the other report queries do.
			_schema.Parent = SellenorDBEntity.GetRFLClassSchema (false );
			_schema.Tags ["classkey"] = "rpqit";
			_schema.Complete = true;
		}
	}

	#endregion

	#region constructor

	/// <summary>
	/// Default constructor. Class-attributes are initialized to default.
	/// </summary>

	public RPQItem ()
	{
	}

	/// <summary>
	/// Copy-constructor.
	/// </summary>
	/// <param name="other">RPQItem to copy from.</param>

	public RPQItem (RPQItem other) : 
		base (other)
	{
	}
	#endregion

	#region reflection

	/// <summary>
	/// Getting the class-schema as property is very convenient for constructs
	/// like RPQItem.ClassSchema["element_name"].
	/// </summary>
	
	public static SellenorRFLSchema ClassSchema
	{
		// Triggers full initialisation, needed before a subclass can use this schema as its
		// parent.
		get { return RPQItem.GetRFLClassSchema (false ); }
	}
	
	/// <summary>
	/// Provides the relational schema for the class.
	/// </summary>

	public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
	{
		RPQItem.InitSchema (ignoreInitialization );
		return RPQItem._schema;
	}

	/// <summary>
	/// Gets structure of described Entity (the Reflection-Schema).
	/// </summary>
	
	public override SellenorRFLSchema Schema
	{
		// Null until the schema has been initialised once.
		get { return RPQItem._schema; }
	}

	/// <summary>
	/// Method Clone() provides a clone-operation for objects of type RPQItem.
	/// </summary>

	public new RPQItem Clone()
	{
		return ((RPQItem) this.CloneRFL ());
	}

	/// <summary>
	/// Method CloneRFL() (from IReflection) is provided by every generated class.
	/// It provides a clone-operation for objects of type RPQItem.
	/// </summary>
	
	public override SellenorReflection CloneRFL ()
	{
		return new RPQItem (this);
	}
	#endregion

	#region factory

	/// <summary>
	/// Factory method for dynamic object creation
	/// </summary>
	/// <returns>IReflection</returns>

	private static SellenorReflection CreateRFL ()
	{
		return new RPQItem ();
	}
	#endregion

	#region inner class MemberSchema

	/// <summary>
	/// This inner class provides element-aliases to facilitate access and maintenance. Whenever a property or member of this object is
	/// handled, the use of one of these element-alias is recommended (for safety). This object behaves like an enum which can be extended with
	/// additional aliases during runtime. The use of the element-alias-names consequently prevents typing errors, that are not detectable
	/// during the compile-phase.
	/// </summary>

	public new class MemberSchema : SellenorDBEntity.MemberSchema
	{
	}
	#endregion
}
}
