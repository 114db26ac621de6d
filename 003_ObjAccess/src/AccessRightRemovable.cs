using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess
{
	/// <summary>
	/// The delete level, built on edit and view. Delete is stored in the shared Rights column.
	/// </summary>
	public class AccessRightRemovable : AccessRightEditable
	{

		#region RFLSchema
		static SellenorRFLSchema _schema;

		/// <summary>
		/// The first call only creates the schema. The Delete element is added once, when full
		/// initialization is requested and the schema is not yet complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "arrem", "AccessRightRemovable", "urn:schemas:group-ag:content-classes:accessrightremovable", "AccessRightRemovable", typeof(AccessRightRemovable).Namespace);
			}
			if (ignoreInitialization == false && _schema.Complete == false)
			{
				// The editable chain is resolved in full before Delete is added, so the parent's
				// members are registered first.
				_schema.Parent = AccessRightEditable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arrem";
				// Delete shares the Rights column and the Access enum type with the other levels.
				MemberSchema.Delete = _schema.AddSchemaElement(typeof(long), "Delete", 0);
				MemberSchema.Delete.Tags["sqlfield"] = "Rights";
				MemberSchema.Delete.Tags["gemini::enumtypename"] = "Access";

				// Set last, so an interrupted run is repeated in full on the next call.
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : AccessRightEditable.MemberSchema
		{
			static public SellenorRFLSchemaElement Delete
			{
				get;
				internal set;
			}
		}
		#endregion

		#region Constructors
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuDelete;

		public AccessRightRemovable()
		{
			m_enuDelete = 0;
		}
		/// <summary>
		/// Edit and View are copied by the base constructors. Only Delete is copied here.
		/// </summary>
		public AccessRightRemovable(AccessRightRemovable other) : base(other)
		{
			m_enuDelete = other.m_enuDelete;
		}
		#endregion

		#region MemberProperties
		public long Delete
		{
			get { return (m_enuDelete); }
			set { SetChanged(MemberSchema.Delete, m_enuDelete, value); m_enuDelete = value; }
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
		new public AccessRightRemovable Clone()
		{
			return ((AccessRightRemovable)CloneRFL());
		}
		override public SellenorReflection CloneRFL()
		{
			return new AccessRightRemovable(this);
		}
		static private SellenorReflection CreateRFL()
		{
			return new AccessRightRemovable();
		}
		#endregion
	}
}
