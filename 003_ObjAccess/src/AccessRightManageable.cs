using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess
{
	/// <summary>
	/// The manage level, built on delete, edit and view. Manage is stored in the shared Rights
	/// column.
	/// </summary>
	public class AccessRightManageable : AccessRightRemovable
	{

		#region RFLSchema
		static SellenorRFLSchema _schema;

		/// <summary>
		/// The first call only creates the schema. The Manage element is added once, when full
		/// initialization is requested and the schema is not yet complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "arman", "AccessRightManageable", "urn:schemas:group-ag:content-classes:accessrightmanageable", "AccessRightManageable", typeof(AccessRightManageable).Namespace);
			}
			if (ignoreInitialization == false && _schema.Complete == false)
			{
				// The removable chain is resolved in full before Manage is added, so the parent's
				// members are registered first.
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arman";
				// Manage shares the Rights column and the Access enum type with the lower levels.
				MemberSchema.Manage = _schema.AddSchemaElement(typeof(long), "Manage", 0);
				MemberSchema.Manage.Tags["sqlfield"] = "Rights";
				MemberSchema.Manage.Tags["gemini::enumtypename"] = "Access";

				// Set last, so an interrupted run is repeated in full on the next call.
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : AccessRightRemovable.MemberSchema
		{
			static public SellenorRFLSchemaElement Manage
			{
				get;
				internal set;
			}
		}
		#endregion

		#region Constructors
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuManage;

		public AccessRightManageable()
		{
			m_enuManage = 0;
		}
		/// <summary>
		/// The earlier levels are copied by the base constructors. Only Manage is copied here.
		/// </summary>
		public AccessRightManageable(AccessRightManageable other) : base(other)
		{
			m_enuManage = other.m_enuManage;
		}
		#endregion

		#region MemberProperties
		public long Manage
		{
			get { return (m_enuManage); }
			set { SetChanged(MemberSchema.Manage, m_enuManage, value); m_enuManage = value; }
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
		new public AccessRightManageable Clone()
		{
			return ((AccessRightManageable)CloneRFL());
		}
		override public SellenorReflection CloneRFL()
		{
			return new AccessRightManageable(this);
		}
		static private SellenorReflection CreateRFL()
		{
			return new AccessRightManageable();
		}
		#endregion
	}
}
