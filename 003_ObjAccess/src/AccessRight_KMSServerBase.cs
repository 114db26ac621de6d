using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess
{
	/// <summary>
	/// Derives from the delete level, not from manage, so it carries view, edit and delete plus the
	/// connector-configuration right, but no Manage member.
	/// </summary>
	public class AccessRight_KMSServerBase : AccessRightRemovable
	{

		#region RFLSchema
		static SellenorRFLSchema _schema;

		/// <summary>
		/// The first call only creates the schema. The connector right is added once, when full
		/// initialization is requested and the schema is not yet complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "arkmssrvbase", "AccessRight_KMSServerBase", "urn:schemas:group-ag:content-classes:accessright_kmsserverbase", "AccessRight_KMSServerBase", typeof(AccessRight_KMSServerBase).Namespace);
			}
			if (ignoreInitialization == false && _schema.Complete == false)
			{
				// The removable chain is resolved in full first, so view, edit and delete are
				// registered before the connector right.
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arkmssrvbase";
				// The connector right is stored in the same Rights column and uses the same Access
				// enum type as the other levels.
				MemberSchema.GLOBAL_CONFIGURE_CONNECTORS = _schema.AddSchemaElement(typeof(long), "GLOBAL_CONFIGURE_CONNECTORS", 0);
				MemberSchema.GLOBAL_CONFIGURE_CONNECTORS.Tags["sqlfield"] = "Rights";
				MemberSchema.GLOBAL_CONFIGURE_CONNECTORS.Tags["gemini::enumtypename"] = "Access";

				// Set last, so an interrupted run is repeated in full on the next call.
				_schema.Complete = true;
			}
		}

		public new class MemberSchema : AccessRightRemovable.MemberSchema
		{
			static public SellenorRFLSchemaElement GLOBAL_CONFIGURE_CONNECTORS
			{
				get;
				internal set;
			}
		}
		#endregion

		#region Constructors
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_enuGLOBAL_CONFIGURE_CONNECTORS;

		public AccessRight_KMSServerBase()
		{
			m_enuGLOBAL_CONFIGURE_CONNECTORS = 0;
		}
		/// <summary>
		/// The inherited levels are copied by the base constructors. Only the connector right is
		/// copied here.
		/// </summary>
		public AccessRight_KMSServerBase(AccessRight_KMSServerBase other) : base(other)
		{
			m_enuGLOBAL_CONFIGURE_CONNECTORS = other.m_enuGLOBAL_CONFIGURE_CONNECTORS;
		}
		#endregion

		#region MemberProperties
		public long GLOBAL_CONFIGURE_CONNECTORS
		{
			get { return (m_enuGLOBAL_CONFIGURE_CONNECTORS); }
			set { SetChanged(MemberSchema.GLOBAL_CONFIGURE_CONNECTORS, m_enuGLOBAL_CONFIGURE_CONNECTORS, value); m_enuGLOBAL_CONFIGURE_CONNECTORS = value; }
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
		new public AccessRight_KMSServerBase Clone()
		{
			return ((AccessRight_KMSServerBase)CloneRFL());
		}
		override public SellenorReflection CloneRFL()
		{
			return new AccessRight_KMSServerBase(this);
		}
		static private SellenorReflection CreateRFL()
		{
			return new AccessRight_KMSServerBase();
		}
		#endregion
	}
}
