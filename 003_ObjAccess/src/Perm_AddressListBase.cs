using System;
using MelvoRa.Gemini;

namespace ObjAccess
{
	public partial class Perm_AddressListBase: PermissionConfiguration
	{
		#region Classschema Definition

		/// <summary>
		///Class specific schema object (has to be static)
		/// </summary>
		static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Builds the schema in two stages: the object is created on first call whatever the flag,
		/// but parent, tags and fields are filled in only when ignoreInitialization is false and
		/// the schema is not yet Complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmalba", "Perm_AddressListBase", "urn:schemas:group-ag:content-classes:perm_addresslistbase", "Perm_AddressListBase", typeof(Perm_AddressListBase).Namespace);
			}

			// Passing true returns a bare schema with no parent or fields; a later call with false
			// completes it. Complete is set last, so fields added here are not added twice.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Specify schema hierarchy
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);

				// Specify class information tags
				_schema.Tags["classkey"] = "prmalba";

				// Specify schema fields
				MemberSchema.EditSimple = _schema.AddSchemaElement(typeof(Int64), "EditSimple", (Int64)0);
				// Every field in this class carries the same "Permissions" sqlfield and "Access"
				// enum type tags.
				MemberSchema.EditSimple.Tags["sqlfield"] = "Permissions";
				MemberSchema.EditSimple.Tags["gemini::enumtypename"] = "Access";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Accessors

		/// <summary>
		///Get or set the value for the Edit Simple property
		/// </summary>
		public Int64 EditSimple
		{
			get
			{
				return m_enuEditSimple;
			}
			set
			{
				// SetChanged receives the old value before the field is overwritten; reversing
				// these two lines would report the new value as the old one.
				SetChanged(MemberSchema.EditSimple, m_enuEditSimple, value);
				m_enuEditSimple = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuEditSimple = (Int64)0;

		#endregion

		#region Construction

		/// <summary>
		///Default constructor
		/// </summary>
		public Perm_AddressListBase() : base()
		{
			m_enuEditSimple = (Int64)(long) 0;
		}

		/// <summary> Copy constructor
		/// </summary>
		public Perm_AddressListBase(Perm_AddressListBase other) : base(other)
		{
			// The value is copied after base(other) has copied the inherited state.
			m_enuEditSimple = other.m_enuEditSimple;
		}

		/// <summary> 
		///Get the class schema
		/// </summary>
		public new static SellenorRFLSchema ClassSchema 
		{ 
			get 
			{
				return GetRFLClassSchema(false); 
			} 
		}

		/// <summary>
		///Get the class schema
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		///Get the schema object of the real instance
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field directly without calling InitSchema, so it is null
				// until ClassSchema or GetRFLClassSchema has run at least once.
				return _schema;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///Call copy constructor to create a deep copy of this instance
		/// </summary>
		public new Perm_AddressListBase Clone()
		{
			// The cast holds only while CloneRFL returns this exact type; a subclass overriding
			// CloneRFL must return a Perm_AddressListBase.
			return (Perm_AddressListBase)CloneRFL();
		}

		/// <summary>
		///Call copy constructor to create a deep copy of this instance (reflective basis access)
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_AddressListBase(this);
		}
		#endregion

		#region Factory

		/// <summary>
		///Method for Create base service
		/// </summary> 
		static SellenorReflection CreateRFL()
		{
			return new Perm_AddressListBase();
		}
		#endregion

		#region MemberSchema

		/// <summary> member fields.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
			/// <summary>
			/// Member field ENUEDITSIMPLE
			/// </summary>
			public static SellenorRFLSchemaElement EditSimple { get; internal set; }
		}
		#endregion

	} // class Perm_AddressListBase

}
