using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess
{
	/// <summary>
	/// Adds the edit level on top of view. The Edit value is stored in the same Rights column as
	/// its ancestors.
	/// </summary>
	public class AccessRightEditable : AccessRightViewable
	{

		#region RFLSchema
		static SellenorRFLSchema _schema;

		/// <summary>
		/// Same two-phase pattern as AccessRight. The first call only creates the schema, and
		/// members are added once when full initialization is requested.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "aredt", "AccessRightEditable", "urn:schemas:group-ag:content-classes:accessrighteditable", "AccessRightEditable", typeof(AccessRightEditable).Namespace);
			}
			if (ignoreInitialization == false && _schema.Complete == false)
			{
				// The viewable schema is resolved in full first, so the inherited members exist
				// before Edit is added.
				_schema.Parent = AccessRightViewable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "aredt";
				// Edit shares the Rights column and the Access enum type with every other level.
				MemberSchema.Edit = _schema.AddSchemaElement(typeof(long), "Edit", 0);
				MemberSchema.Edit.Tags["sqlfield"] = "Rights";
				MemberSchema.Edit.Tags["gemini::enumtypename"] = "Access";

				// Marked complete only after Edit is registered. This prevents a second full run
				// from adding the element twice.
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : AccessRightViewable.MemberSchema
		{
			static public SellenorRFLSchemaElement Edit
			{
				get;
				internal set;
			}
		}
		#endregion

		#region Constructors
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuEdit;

		public AccessRightEditable()
		{
			m_enuEdit = 0;
		}
		/// <summary>
		/// The base copy constructor copies View and the AccessRight fields, and this constructor
		/// adds Edit.
		/// </summary>
		public AccessRightEditable(AccessRightEditable other) : base(other)
		{
			m_enuEdit = other.m_enuEdit;
		}
		#endregion

		#region MemberProperties
		public long Edit
		{
			get { return (m_enuEdit); }
			set { SetChanged(MemberSchema.Edit, m_enuEdit, value); m_enuEdit = value; }
		}

		#endregion
	
		#region RFLSchema
		/// <summary>
		/// Static accessor to the Richfield Schema for this class
		/// </summary>
		static public SellenorRFLSchema ClassSchema
		{
			get { return (GetRFLClassSchema(false)); }
		}
		/// <summary>
		/// call this to get Schema for this class if special handling is required
		/// </summary>
		/// <param name="ignoreInitialization">Avoids initialization to reach Schema creation (in GetRFLClassSchema). To "fully resolve" schema (initialize), call with false</param>
		static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return (_schema);
		}
		// virtual accessor for Richfield Schema using Class Schema data.
		public override SellenorRFLSchema Schema
		{
			get { return (_schema); }
		}

		#endregion

		#region CloneRFL
		/// <summary>
		/// Makes a copy of this object.
		/// </summary>
		/// <returns>Clone</returns>
		new public AccessRightEditable Clone()
		{
			return ((AccessRightEditable)CloneRFL());
		}
		override public SellenorReflection CloneRFL()
		{
			return new AccessRightEditable(this);
		}
		static private SellenorReflection CreateRFL()
		{
			return new AccessRightEditable();
		}
		#endregion
	}
}
