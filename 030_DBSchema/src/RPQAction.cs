namespace DBSchema
{
using System;
using System.Diagnostics;
using MelvoRa.Gemini;

/// <summary>
/// Action statistics on top of the job fields in RPQBase: how often an action was taken, its name,
/// size and type.
/// </summary>
public class RPQAction : RPQBase
{
	#region property variables

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngActionCount;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string m_wstrActionName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngActionSize;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long m_lngActionType;

	#endregion

	#region static-constructor

	private static SellenorRFLSchema _schema;

	/// <summary>
	/// Creates and registers the relational schema for the class.
	/// </summary>

	private static void InitSchema (bool ignoreInitialization)
	{
		// Created lazily and shared by all instances; the key "rpqac" is repeated as the classkey
		// tag below.
		if (_schema == null)
			_schema = SellenorRFLSchema.Create (new SellenorRFLSchema.GeminiFactory (CreateRFL ), "rpqac" , "RPQAction", "urn:schemas:group-ag:content-classes:rpqaction", "RPQAction", typeof(RPQAction).Namespace );
		// Runs only once per process, because Complete is set at the end of the block.
		if (!ignoreInitialization && !_schema.Complete) {
			// RPQBase is initialised first so that its job columns are in place before this class
			// adds its own.
			_schema.Parent = RPQBase.GetRFLClassSchema (false );
			_schema.Tags ["classkey"] = "rpqac";
			RPQAction.MemberSchema.ActionCount = _schema.AddSchemaElement ( typeof( System.Int64), "ActionCount", 0);
			RPQAction.MemberSchema.ActionName = _schema.AddSchemaElement ( typeof( System.String), "ActionName", 0);
			RPQAction.MemberSchema.ActionSize = _schema.AddSchemaElement ( typeof( System.Int64), "ActionSize", 0);
			RPQAction.MemberSchema.ActionType = _schema.AddSchemaElement ( typeof( System.Int64), "ActionType", 0);
			_schema.Complete = true;
		}
	}

	#endregion

	#region property setters/getters

	/// <summary>
	/// Simple property for ActionCount.
	/// </summary>

	public long ActionCount
	{
		get { return this.m_lngActionCount; }
		set
		{
			// The old value is reported before assignment; swapping these two lines would hide the
			// change from tracking.
			base.SetChanged (RPQAction.MemberSchema.ActionCount , this.m_lngActionCount , value); 
			this.m_lngActionCount = value;
		}
	}
	/// <summary>
	/// Simple property for ActionName.
	/// </summary>

	public string ActionName
	{
		get { return this.m_wstrActionName; }
		set
		{
			base.SetChanged (RPQAction.MemberSchema.ActionName , this.m_wstrActionName , value); 
			this.m_wstrActionName = value;
		}
	}
	/// <summary>
	/// Simple property for ActionSize.
	/// </summary>

	public long ActionSize
	{
		get { return this.m_lngActionSize; }
		set
		{
			base.SetChanged (RPQAction.MemberSchema.ActionSize , this.m_lngActionSize , value); 
			this.m_lngActionSize = value;
		}
	}
	/// <summary>
	/// Simple property for ActionType.
	/// </summary>

	public long ActionType
	{
		get { return this.m_lngActionType; }
		set
		{
			base.SetChanged (RPQAction.MemberSchema.ActionType , this.m_lngActionType , value); 
			this.m_lngActionType = value;
		}
	}
	#endregion

	#region constructor

	/// <summary>
	/// Default constructor. Class-attributes are initialized to default.
	/// </summary>

	public RPQAction ()
	{
		this.m_lngActionCount = 0;

		// ActionName defaults to an empty string, so readers need no null check on a new record.
		this.m_wstrActionName = "";

		this.m_lngActionSize = 0;

		this.m_lngActionType = 0;

	}

	/// <summary>
	/// Copy-constructor.
	/// </summary>
	/// <param name="other">RPQAction to copy from.</param>

	public RPQAction (RPQAction other) : 
		base (other)
	{
		// The base copy constructor copies the inherited job fields; only the fields declared here
		// are copied below.
		this.m_lngActionCount = other.m_lngActionCount;

		this.m_wstrActionName = other.m_wstrActionName;

		this.m_lngActionSize = other.m_lngActionSize;

		this.m_lngActionType = other.m_lngActionType;

	}
	#endregion

	#region reflection

	/// <summary>
	/// Getting the class-schema as property is very convenient for constructs
	/// like RPQAction.ClassSchema["element_name"].
	/// </summary>
	
	public static new SellenorRFLSchema ClassSchema
	{
		// Goes through InitSchema with ignoreInitialization false, so the MemberSchema aliases are
		// set after this call.
		get { return RPQAction.GetRFLClassSchema (false ); }
	}
	
	/// <summary>
	/// Provides the relational schema for the class.
	/// </summary>

	public static new SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
	{
		RPQAction.InitSchema (ignoreInitialization );
		return RPQAction._schema;
	}

	/// <summary>
	/// Gets structure of described Entity (the Reflection-Schema).
	/// </summary>
	
	public override SellenorRFLSchema Schema
	{
		// Can be null if nothing has initialised the schema yet; use ClassSchema for a guaranteed
		// result.
		get { return RPQAction._schema; }
	}

	/// <summary>
	/// Method Clone() provides a clone-operation for objects of type RPQAction.
	/// </summary>

	public new RPQAction Clone()
	{
		return ((RPQAction) this.CloneRFL ());
	}

	/// <summary>
	/// Method CloneRFL() (from IReflection) is provided by every generated class.
	/// It provides a clone-operation for objects of type RPQAction.
	/// </summary>
	
	public override SellenorReflection CloneRFL ()
	{
		return new RPQAction (this);
	}
	#endregion

	#region factory

	/// <summary>
	/// Factory method for dynamic object creation
	/// </summary>
	/// <returns>IReflection</returns>

	private static SellenorReflection CreateRFL ()
	{
		return new RPQAction ();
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
		/// Element-alias for the element ActionCount.
		/// </summary>

		public static SellenorRFLSchemaElement ActionCount { get; internal set; }

		/// <summary>
		/// Element-alias for the element ActionName.
		/// </summary>

		public static SellenorRFLSchemaElement ActionName { get; internal set; }

		/// <summary>
		/// Element-alias for the element ActionSize.
		/// </summary>

		public static SellenorRFLSchemaElement ActionSize { get; internal set; }

		/// <summary>
		/// Element-alias for the element ActionType.
		/// </summary>

		public static SellenorRFLSchemaElement ActionType { get; internal set; }
	}
	#endregion
}
}
