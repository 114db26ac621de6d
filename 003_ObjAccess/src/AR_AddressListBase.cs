/*
 * Defines an access right that extends AccessRightRemovable with one long member, EditSimple, and
 * describes it to the MelvoRa.Gemini layer through one schema shared by the whole class.
 * InitSchema creates that schema once. On the first call without ignoreInitialization it links the
 * parent schema, tags the schema, registers EditSimple in MemberSchema and marks the schema
 * Complete. The EditSimple setter reports each change through SetChanged before it stores the
 * value, and cloning runs through the copy constructor.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace ObjAccess {
/// <summary>
/// Das Recht auf Veröffentlichung von Kontaktlisten
/// </summary>

	public class AR_AddressListBase: AccessRightRemovable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		long m_enuEditSimple = 0;

		private static SellenorRFLSchema _schema;
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "aralba","AR_AddressListBase","urn:schemas:group-ag:content-classes:ar_addresslistbase","AR_AddressListBase", typeof(AR_AddressListBase).Namespace);
			}
			// With ignoreInitialization true the schema comes back bare, with no parent and no
			// members; the Complete flag keeps this block from running twice.
			if (!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "aralba";
				// The setter passes this element to SetChanged, so it stays null until the schema
				// has been initialized.
				MemberSchema.EditSimple = _schema.AddSchemaElement(typeof(long),"EditSimple", (long)0);
				MemberSchema.EditSimple.Tags["sqlfield"] = "Rights";
				MemberSchema.EditSimple.Tags["gemini::enumtypename"] = "Access";
				_schema.Complete = true;
			}
		}
///<summary>
	///Veröffentlichung erlaubt
///</summary>
		public long EditSimple
		{
			get
			{
				return m_enuEditSimple;
			}
			set
			{
				// SetChanged receives the old value, so it must run before the field is
				// overwritten.
				SetChanged(MemberSchema.EditSimple,m_enuEditSimple,value);
				m_enuEditSimple = value;
			}
		}


/// <summary>
/// Constructor for a new object
/// </summary>
		public AR_AddressListBase()
		{
			m_enuEditSimple = 0;
		}

/// <summary>
/// Constructor to copy from another object
/// </summary>
		public AR_AddressListBase(AR_AddressListBase other):base(other)
		{
			m_enuEditSimple =other.m_enuEditSimple;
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
				// Returns _schema as it stands, which is null until ClassSchema or
				// GetRFLClassSchema has run once.
				return _schema;
			} 
		}

		public new AR_AddressListBase Clone()
		{
			return (AR_AddressListBase)this.CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new AR_AddressListBase(this);
		}

		private static SellenorReflection CreateRFL()
		{
			return new AR_AddressListBase();
		}

		///<summary>
		/// The class containing the schema for the members
		///</summary>
		public new class MemberSchema: AccessRightRemovable.MemberSchema
		{
		/// <summary>
		///Veröffentlichung erlaubt
		/// </summary>
			public static SellenorRFLSchemaElement EditSimple { get; internal set; }
		}
	}
}
