namespace DBSchema
{
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

/// <summary>
/// One entry of a most-frequent-virus list: a virus name and its count.
/// </summary>
public class RPQTop10Virus : RPQItem
{
	#region property variables

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngCount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrVirusName;

	#endregion

	#region static-constructor

	private static SellenorRFLSchema _schema;

	/// <summary>
	/// Creates and registers the relational schema for the class.
	/// </summary>

	private static void InitSchema (bool ignoreInitialization)
	{
		// The schema is created lazily once; key and classkey tag are both "rpqtt".
		if (_schema == null)
			_schema = SellenorRFLSchema.Create (new SellenorRFLSchema.GeminiFactory (CreateRFL ), "rpqtt" , "RPQTop10Virus", "urn:schemas:group-ag:content-classes:rpqtop10virus", "RPQTop10Virus", typeof(RPQTop10Virus).Namespace );
		if (!ignoreInitialization && !_schema.Complete) {
			// Initialising RPQItem first keeps the parent chain complete before elements are added
			// here.
			_schema.Parent = RPQItem.GetRFLClassSchema (false );
			_schema.Tags ["classkey"] = "rpqtt";
			RPQTop10Virus.MemberSchema.Count = _schema.AddSchemaElement ( typeof( System.Int64), "Count", 0);
			RPQTop10Virus.MemberSchema.VirusName = _schema.AddSchemaElement ( typeof( System.String), "VirusName", 0);
			// Complete guards against adding Count and VirusName a second time.
			_schema.Complete = true;
		}
	}

	#endregion

	#region property setters/getters

	/// <summary>
	/// Simple property for Count.
	/// </summary>

	public long Count
	{
		get { return this.m_lngCount; }
		set
		{
			// Count tracks changes like every other column: old value reported, then stored.
			base.SetChanged (RPQTop10Virus.MemberSchema.Count , this.m_lngCount , value); 
			this.m_lngCount = value;
		}
	}
	/// <summary>
	/// Simple property for VirusName.
	/// </summary>

	public string VirusName
	{
		get { return this.m_wstrVirusName; }
		set
		{
			base.SetChanged (RPQTop10Virus.MemberSchema.VirusName , this.m_wstrVirusName , value); 
			this.m_wstrVirusName = value;
		}
	}
	#endregion

	#region constructor

	/// <summary>
	/// Default constructor. Class-attributes are initialized to default.
	/// </summary>

	public RPQTop10Virus ()
	{
		this.m_lngCount = 0;

		// The name starts as an empty string rather than null.
		this.m_wstrVirusName = "";

	}

	/// <summary>
	/// Copy-constructor.
	/// </summary>
	/// <param name="other">RPQTop10Virus to copy from.</param>

	public RPQTop10Virus (RPQTop10Virus other) : 
		base (other)
	{
		this.m_lngCount = other.m_lngCount;

		this.m_wstrVirusName = other.m_wstrVirusName;

	}
	#endregion

	#region reflection

	/// <summary>
	/// Getting the class-schema as property is very convenient for constructs
	/// like RPQTop10Virus.ClassSchema["element_name"].
	/// </summary>
	
	public static new SellenorRFLSchema ClassSchema
	{
		// Callers should use this rather than Schema when the aliases must be set.
		get { return RPQTop10Virus.GetRFLClassSchema (false ); }
	}
	
	/// <summary>
	/// Provides the relational schema for the class.
	/// </summary>

	public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
	{
		RPQTop10Virus.InitSchema (ignoreInitialization );
		return RPQTop10Virus._schema;
	}

	/// <summary>
	/// Gets structure of described Entity (the Reflection-Schema).
	/// </summary>
	
	public override SellenorRFLSchema Schema
	{
		get { return RPQTop10Virus._schema; }
	}

	/// <summary>
	/// Method Clone() provides a clone-operation for objects of type RPQTop10Virus.
	/// </summary>

	public new RPQTop10Virus Clone()
	{
		// The cast holds because CloneRFL here builds an RPQTop10Virus.
		return ((RPQTop10Virus) this.CloneRFL ());
	}

	/// <summary>
	/// Method CloneRFL() (from IReflection) is provided by every generated class.
	/// It provides a clone-operation for objects of type RPQTop10Virus.
	/// </summary>
	
	public override SellenorReflection CloneRFL ()
	{
		return new RPQTop10Virus (this);
	}
	#endregion

	#region factory

	/// <summary>
	/// Factory method for dynamic object creation
	/// </summary>
	/// <returns>IReflection</returns>

	private static SellenorReflection CreateRFL ()
	{
		return new RPQTop10Virus ();
	}
	#endregion

	#region inner class MemberSchema

	/// <summary>
	/// This inner class provides element-aliases to facilitate access and maintenance. Whenever a property or member of this object is
	/// handled, the use of one of these element-alias is recommended (for safety). This object behaves like an enum which can be extended with
	/// additional aliases during runtime. The use of the element-alias-names consequently prevents typing errors, that are not detectable
	/// during the compile-phase.
	/// </summary>

	public new class MemberSchema : RPQItem.MemberSchema
	{
		/// <summary>
		/// Element-alias for the element Count.
		/// </summary>

		public static SellenorRFLSchemaElement Count { get; internal set; }

		/// <summary>
		/// Element-alias for the element VirusName.
		/// </summary>

		public static SellenorRFLSchemaElement VirusName { get; internal set; }
	}
	#endregion
}
}
