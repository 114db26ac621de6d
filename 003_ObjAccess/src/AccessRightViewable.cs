using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess
{
	/// <summary>
	/// The view level, the first rights level below AccessRight. View is stored in the Rights
	/// column.
	/// </summary>
	public class AccessRightViewable : AccessRight
	{

		#region RFLSchema
		static SellenorRFLSchema _schema;

		/// <summary>
		/// The first call only creates the schema. The View element is added once, when full
		/// initialization is requested and the schema is not yet complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "arvw", "AccessRightViewable", "urn:schemas:group-ag:content-classes:accessrightviewable", "AccessRightViewable", typeof(AccessRightViewable).Namespace);
			}
			if (ignoreInitialization == false && _schema.Complete == false)
			{
				// AccessRight is resolved in full first, so the accessor relations exist before
				// View is added.
				_schema.Parent = AccessRight.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arvw";
				// View shares the Rights column and the Access enum type with Delegate and the
				// higher levels.
				MemberSchema.View = _schema.AddSchemaElement(typeof(long), "View", 0);
				MemberSchema.View.Tags["sqlfield"] = "Rights";
				MemberSchema.View.Tags["gemini::enumtypename"] = "Access";

				_schema.Complete = true;
			}
		}

		public new class MemberSchema : AccessRight.MemberSchema
		{
			static public SellenorRFLSchemaElement View
			{
				get;
				internal set;
			}
		}
		#endregion

		#region Constructors
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuView;

		public AccessRightViewable()
		{
			m_enuView = 0;
		}
		/// <summary>
		/// Delegate and GeminiIdentifier are copied by the AccessRight constructor. Only View is
		/// copied here.
		/// </summary>
		public AccessRightViewable(AccessRightViewable other) : base(other)
		{
			m_enuView = other.m_enuView;
		}
		#endregion

		#region MemberProperties
		public long View
		{
			get { return (m_enuView); }
			set { SetChanged(MemberSchema.View, m_enuView, value); m_enuView = value; }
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
		new public AccessRightViewable Clone()
		{
			return ((AccessRightViewable)CloneRFL());
		}
		override public SellenorReflection CloneRFL()
		{
			return new AccessRightViewable(this);
		}
		static private SellenorReflection CreateRFL()
		{
			return new AccessRightViewable();
		}
		#endregion
	}
}
