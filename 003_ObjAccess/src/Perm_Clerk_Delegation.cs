using System;
using MelvoRa.Gemini;

namespace ObjAccess
{
	public partial class Perm_Clerk_Delegation: PermissionCreateable
	{
		#region Classschema Definition

		/// <summary>
		///Class specific schema object (has to be static)
		/// </summary>
		static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Creates the schema on first call and completes it only when ignoreInitialization is
		/// false; the parent is PermissionCreateable, not PermissionConfiguration.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmcldel", "Perm_Clerk_Delegation", "urn:schemas:group-ag:content-classes:perm_clerk_delegation", "Perm_Clerk_Delegation", typeof(Perm_Clerk_Delegation).Namespace);
			}

			// Complete is set last, so the SeeForOthers field is registered only once.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Specify schema hierarchy
				_schema.Parent = PermissionCreateable.GetRFLClassSchema(false);

				// Specify class information tags
				_schema.Tags["classkey"] = "prmcldel";

				// Specify schema fields
				MemberSchema.SeeForOthers = _schema.AddSchemaElement(typeof(Int64), "SeeForOthers", (Int64)0);
				MemberSchema.SeeForOthers.Tags["sqlfield"] = "Permissions";
				MemberSchema.SeeForOthers.Tags["gemini::enumtypename"] = "Access";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Accessors

		/// <summary>
		///Get or set the value for the See For Others property
		/// </summary>
		public Int64 SeeForOthers
		{
			get
			{
				return m_enuSeeForOthers;
			}
			set
			{
				// The old value goes to SetChanged before it is overwritten, so change tracking
				// sees both values.
				SetChanged(MemberSchema.SeeForOthers, m_enuSeeForOthers, value);
				m_enuSeeForOthers = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuSeeForOthers = (Int64)0;

		#endregion

		#region Construction

		/// <summary>
		///Default constructor
		/// </summary>
		public Perm_Clerk_Delegation() : base()
		{
			m_enuSeeForOthers = (Int64)(long) 0;
		}

		/// <summary> Copy constructor
		/// </summary>
		public Perm_Clerk_Delegation(Perm_Clerk_Delegation other) : base(other)
		{
			// Copies this class's only field after base(other) has copied the inherited
			// PermissionCreateable state.
			m_enuSeeForOthers = other.m_enuSeeForOthers;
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
				// Returns the static field directly, so it is null until the class schema has been
				// requested.
				return _schema;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///Call copy constructor to create a deep copy of this instance
		/// </summary>
		public new Perm_Clerk_Delegation Clone()
		{
			// The cast relies on CloneRFL returning a Perm_Clerk_Delegation.
			return (Perm_Clerk_Delegation)CloneRFL();
		}

		/// <summary>
		///Call copy constructor to create a deep copy of this instance (reflective basis access)
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_Clerk_Delegation(this);
		}
		#endregion

		#region Factory

		/// <summary>
		///Method for Create base service
		/// </summary> 
		static SellenorReflection CreateRFL()
		{
			return new Perm_Clerk_Delegation();
		}
		#endregion

		#region MemberSchema

		/// <summary> member fields.
		/// </summary>
		public new class MemberSchema : PermissionCreateable.MemberSchema
		{
			/// <summary>
			/// Member field ENUSEEFOROTHERS
			/// </summary>
			public static SellenorRFLSchemaElement SeeForOthers { get; internal set; }
		}
		#endregion

	} // class Perm_Clerk_Delegation

}
