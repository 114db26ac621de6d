namespace DBSchema
{
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

/// <summary>
/// Reporting record with two numeric and two text values plus a key; its schema is tagged "dbbased"
/// = "reporting", which none of the other classes shown set.
/// </summary>
public class RPBETag : SellenorDBEntity
{
	#region property variables

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngDataLng1;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngDataLng2;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrDataStr1;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrDataStr2;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngKeyID;

	#endregion

	#region static-constructor

	private static SellenorRFLSchema _schema;

	/// <summary>
	/// Creates and registers the relational schema for the class.
	/// </summary>

	private static void InitSchema (bool ignoreInitialization)
	{
		// The schema object is created once per process and reused; a call with
		// ignoreInitialization true creates it but leaves it without parent, tags or elements.
		if (_schema == null)
			_schema = SellenorRFLSchema.Create (new SellenorRFLSchema.GeminiFactory (CreateRFL ), "rpbetg" , "RPBETag", "urn:schemas:group-ag:content-classes:rpbetag", "RPBETag", typeof(RPBETag).Namespace );
		// Complete guards the element registration, so later calls neither add elements twice nor
		// replace the MemberSchema aliases.
		if (!ignoreInitialization && !_schema.Complete) {
			// The parent schema is resolved fully first, so inherited elements exist before this
			// class adds its own.
			_schema.Parent = MelvoRa.Gemini.SellenorDBEntity.GetRFLClassSchema (false );
			_schema.Tags ["dbbased"] = "reporting";
			_schema.Tags ["classkey"] = "rpbetg";
			RPBETag.MemberSchema.DataLng1 = _schema.AddSchemaElement ( typeof( System.Int64), "DataLng1", 0);
			RPBETag.MemberSchema.DataLng2 = _schema.AddSchemaElement ( typeof( System.Int64), "DataLng2", 0);
			RPBETag.MemberSchema.DataStr1 = _schema.AddSchemaElement ( typeof( System.String), "DataStr1", 0);
			// Both text columns are tagged with a database size of 1024; values longer than that
			// may not fit the column.
			RPBETag.MemberSchema.DataStr1.Tags ["DBSize"] = "1024";
			RPBETag.MemberSchema.DataStr2 = _schema.AddSchemaElement ( typeof( System.String), "DataStr2", 0);
			RPBETag.MemberSchema.DataStr2.Tags ["DBSize"] = "1024";
			// KeyID is registered last; element order follows these calls, so reordering them
			// changes the schema's element order.
			RPBETag.MemberSchema.KeyID = _schema.AddSchemaElement ( typeof( System.Int64), "KeyID", 0);
			// Set only after every element is added; an exception above leaves Complete false and
			// the next call retries, adding the elements already registered again.
			_schema.Complete = true;
		}
	}

	#endregion

	#region property setters/getters

	/// <summary>
	/// Simple property for DataLng1.
	/// </summary>

	public long DataLng1
	{
		get { return this.m_lngDataLng1; }
		set
		{
			// SetChanged is given the old and new value before the field is overwritten, so change
			// tracking can compare them.
			base.SetChanged (RPBETag.MemberSchema.DataLng1 , this.m_lngDataLng1 , value); 
			this.m_lngDataLng1 = value;
		}
	}
	/// <summary>
	/// Simple property for DataLng2.
	/// </summary>

	public long DataLng2
	{
		get { return this.m_lngDataLng2; }
		set
		{
			base.SetChanged (RPBETag.MemberSchema.DataLng2 , this.m_lngDataLng2 , value); 
			this.m_lngDataLng2 = value;
		}
	}
	/// <summary>
	/// Simple property for DataStr1.
	/// </summary>

	public string DataStr1
	{
		get { return this.m_wstrDataStr1; }
		set
		{
			base.SetChanged (RPBETag.MemberSchema.DataStr1 , this.m_wstrDataStr1 , value); 
			this.m_wstrDataStr1 = value;
		}
	}
	/// <summary>
	/// Simple property for DataStr2.
	/// </summary>

	public string DataStr2
	{
		get { return this.m_wstrDataStr2; }
		set
		{
			base.SetChanged (RPBETag.MemberSchema.DataStr2 , this.m_wstrDataStr2 , value); 
			this.m_wstrDataStr2 = value;
		}
	}
	/// <summary>
	/// Simple property for KeyID.
	/// </summary>

	public long KeyID
	{
		get { return this.m_lngKeyID; }
		set
		{
			base.SetChanged (RPBETag.MemberSchema.KeyID , this.m_lngKeyID , value); 
			this.m_lngKeyID = value;
		}
	}
	#endregion

	#region constructor

	/// <summary>
	/// Default constructor. Class-attributes are initialized to default.
	/// </summary>

	public RPBETag ()
	{
		this.m_lngDataLng1 = 0;

		this.m_lngDataLng2 = 0;

		// Text fields start as empty strings, not null.
		this.m_wstrDataStr1 = "";

		this.m_wstrDataStr2 = "";

		this.m_lngKeyID = 0;

	}

	/// <summary>
	/// Copy-constructor.
	/// </summary>
	/// <param name="other">RPBETag to copy from.</param>

	public RPBETag (RPBETag other) : 
		base (other)
	{
		// Strings are immutable, so copying the references gives the clone independent values.
		this.m_lngDataLng1 = other.m_lngDataLng1;

		this.m_lngDataLng2 = other.m_lngDataLng2;

		this.m_wstrDataStr1 = other.m_wstrDataStr1;

		this.m_wstrDataStr2 = other.m_wstrDataStr2;

		this.m_lngKeyID = other.m_lngKeyID;

	}
	#endregion

	#region reflection

	/// <summary>
	/// Getting the class-schema as property is very convenient for constructs
	/// like RPBETag.ClassSchema["element_name"].
	/// </summary>
	
	public static SellenorRFLSchema ClassSchema
	{
		// Forces full initialisation, unlike Schema, which returns the field as it stands.
		get { return RPBETag.GetRFLClassSchema (false ); }
	}
	
	/// <summary>
	/// Provides the relational schema for the class.
	/// </summary>

	public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
	{
		RPBETag.InitSchema (ignoreInitialization );
		return RPBETag._schema;
	}

	/// <summary>
	/// Gets structure of described Entity (the Reflection-Schema).
	/// </summary>
	
	public override SellenorRFLSchema Schema
	{
		// Returns null until GetRFLClassSchema or ClassSchema has run at least once.
		get { return RPBETag._schema; }
	}

	/// <summary>
	/// Method Clone() provides a clone-operation for objects of type RPBETag.
	/// </summary>

	public new RPBETag Clone()
	{
		// The cast holds because CloneRFL builds an RPBETag through the copy constructor.
		return ((RPBETag) this.CloneRFL ());
	}

	/// <summary>
	/// Method CloneRFL() (from IReflection) is provided by every generated class.
	/// It provides a clone-operation for objects of type RPBETag.
	/// </summary>
	
	public override SellenorReflection CloneRFL ()
	{
		return new RPBETag (this);
	}
	#endregion

	#region factory

	/// <summary>
	/// Factory method for dynamic object creation
	/// </summary>
	/// <returns>IReflection</returns>

	private static SellenorReflection CreateRFL ()
	{
		return new RPBETag ();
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
		/// <summary>
		/// Element-alias for the element DataLng1.
		/// </summary>

		public static SellenorRFLSchemaElement DataLng1 { get; internal set; }

		/// <summary>
		/// Element-alias for the element DataLng2.
		/// </summary>

		public static SellenorRFLSchemaElement DataLng2 { get; internal set; }

		/// <summary>
		/// Element-alias for the element DataStr1.
		/// </summary>

		public static SellenorRFLSchemaElement DataStr1 { get; internal set; }

		/// <summary>
		/// Element-alias for the element DataStr2.
		/// </summary>

		public static SellenorRFLSchemaElement DataStr2 { get; internal set; }

		/// <summary>
		/// Element-alias for the element KeyID.
		/// </summary>

		public static SellenorRFLSchemaElement KeyID { get; internal set; }
	}
	#endregion
}
}
