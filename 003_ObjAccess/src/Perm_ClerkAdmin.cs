using System;
using MelvoRa.Gemini;

namespace ObjAccess
{
	public partial class Perm_ClerkAdmin: PermissionEditable
	{
		#region Classschema Definition

		/// <summary>
		///Class specific schema object (has to be static)
		/// </summary>
		static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Creates the schema on first call; parent, tag and field are added only when
		/// ignoreInitialization is false and the schema is not yet Complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmcladm", "Perm_ClerkAdmin", "urn:schemas:group-ag:content-classes:perm_clerkadmin", "Perm_ClerkAdmin", typeof(Perm_ClerkAdmin).Namespace);
			}

			// Complete is set only after the field has been added, so a repeat call with false
			// does not register CleanConfiguration again.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Specify schema hierarchy
				_schema.Parent = PermissionEditable.GetRFLClassSchema(false);

				// Specify class information tags
				_schema.Tags["classkey"] = "prmcladm";

				// Specify schema fields
				MemberSchema.CleanConfiguration = _schema.AddSchemaElement(typeof(Int64), "CleanConfiguration", (Int64)0);
				MemberSchema.CleanConfiguration.Tags["sqlfield"] = "Permissions";
				MemberSchema.CleanConfiguration.Tags["gemini::enumtypename"] = "Access";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Accessors

		/// <summary>
		///Get or set the value for the Clean Configuration property
		/// </summary>
		public Int64 CleanConfiguration
		{
			get
			{
				return m_enuCleanConfiguration;
			}
			set
			{
				// The old value has to be passed before the field is overwritten for change
				// tracking to see the difference.
				SetChanged(MemberSchema.CleanConfiguration, m_enuCleanConfiguration, value);
				m_enuCleanConfiguration = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuCleanConfiguration = (Int64)0;

		#endregion

		#region Construction

		/// <summary>
		///Default constructor
		/// </summary>
		public Perm_ClerkAdmin() : base()
		{
			m_enuCleanConfiguration = (Int64)(long) 0;
		}

		/// <summary> Copy constructor
		/// </summary>
		public Perm_ClerkAdmin(Perm_ClerkAdmin other) : base(other)
		{
			// The base part of the object is copied by base(other) before this field.
			m_enuCleanConfiguration = other.m_enuCleanConfiguration;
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
				// Returns the static field without calling InitSchema, so it is null before the
				// class schema has been requested.
				return _schema;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///Call copy constructor to create a deep copy of this instance
		/// </summary>
		public new Perm_ClerkAdmin Clone()
		{
			// The cast depends on CloneRFL returning a Perm_ClerkAdmin.
			return (Perm_ClerkAdmin)CloneRFL();
		}

		/// <summary>
		///Call copy constructor to create a deep copy of this instance (reflective basis access)
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_ClerkAdmin(this);
		}
		#endregion

		#region Factory

		/// <summary>
		///Method for Create base service
		/// </summary> 
		static SellenorReflection CreateRFL()
		{
			return new Perm_ClerkAdmin();
		}
		#endregion

		#region MemberSchema

		/// <summary> member fields.
		/// </summary>
		public new class MemberSchema : PermissionEditable.MemberSchema
		{
			/// <summary>
			/// Member field ENUCLEANCONFIGURATION
			/// </summary>
			public static SellenorRFLSchemaElement CleanConfiguration { get; internal set; }
		}
		#endregion

	} // class Perm_ClerkAdmin

}
