/*
 * Defines the access right for a single long member, ResetSenderNotTpl, on top of
 * AccessRightRemovable. The class follows the same schema pattern as AR_AddressListBase. A static
 * schema is created on the first call. On the first call without ignoreInitialization it is
 * completed with the parent link, the class key and the member element. Instances share that
 * schema, report changes through SetChanged and copy their value in the copy constructor.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess {
/// <summary>
/// Recht zum Rücksetzen des Absenderbenachrichtigungs-Status einer Abwesenheitskonfiguration
/// </summary>

	public class AR_Clerk_Absence: AccessRightRemovable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuResetSenderNotTpl = 0;

		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				// CreateRFL is handed over as the factory for new instances; the schema is created
				// only while _schema is still null.
				_schema = SellenorRFLSchema.Create(CreateRFL, "arclabs","AR_Clerk_Absence","urn:schemas:group-ag:content-classes:ar_clerk_absence","AR_Clerk_Absence", typeof(AR_Clerk_Absence).Namespace);
			}
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Calling the parent's GetRFLClassSchema(false) fully initializes the parent
				// schema before this one is linked to it.
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arclabs";
				MemberSchema.ResetSenderNotTpl = _schema.AddSchemaElement(typeof(long),"ResetSenderNotTpl", (long)0);
				// Gets the same sqlfield and enum-type tags that AR_AddressListBase gives
				// EditSimple.
				MemberSchema.ResetSenderNotTpl.Tags["sqlfield"] = "Rights";
				MemberSchema.ResetSenderNotTpl.Tags["gemini::enumtypename"] = "Access";
				_schema.Complete = true;
			}
		}
///<summary>
	///Rücksetzen des Absenderbenachrichtigungs-Status erlaubt
///</summary>
		public long ResetSenderNotTpl
		{
			get
			{
				return m_enuResetSenderNotTpl;
			}
			set
			{
				// The old value is passed before the assignment so that SetChanged can compare it
				// with the new one.
				SetChanged(MemberSchema.ResetSenderNotTpl,m_enuResetSenderNotTpl,value);
				m_enuResetSenderNotTpl = value;
			}
		}


/// <summary>
/// Constructor for a new object
/// </summary>
		public AR_Clerk_Absence()
		{
			m_enuResetSenderNotTpl = 0;
		}

/// <summary>
/// Constructor to copy from another object
/// </summary>
		public AR_Clerk_Absence(AR_Clerk_Absence other):base(other)
		{
			// The base copy constructor copies the inherited state, and this line then copies the
			// single member.
			m_enuResetSenderNotTpl =other.m_enuResetSenderNotTpl;
		}

		public static SellenorRFLSchema ClassSchema
		{ 
			get{
				return GetRFLClassSchema(false);
			} 
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{ 
			InitSchema(ignoreInitialization);
			return _schema;
		}

		public override SellenorRFLSchema Schema
		{ 
			get{
				// May be null if no class-level schema call has happened yet.
				return _schema;
			} 
		}

		public new AR_Clerk_Absence Clone()
		{
			return (AR_Clerk_Absence)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_Clerk_Absence(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_Clerk_Absence();
		}

		///<summary>
		/// The class containing the schema for the members
		///</summary>
		public new class MemberSchema: AccessRightRemovable.MemberSchema
		{
		/// <summary>
		///Rücksetzen des Absenderbenachrichtigungs-Status erlaubt
		/// </summary>
			public static SellenorRFLSchemaElement ResetSenderNotTpl { get; internal set; }
		}
	}
}
