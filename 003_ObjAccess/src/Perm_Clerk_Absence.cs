using System;
using MelvoRa.Gemini;

namespace ObjAccess
{
	public partial class Perm_Clerk_Absence: PermissionConfiguration
	{
		#region Classschema Definition

		/// <summary>
		///Class specific schema object (has to be static)
		/// </summary>
		static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Two-stage initialisation: the schema object exists after the first call, but it is
		/// completed only on a call with ignoreInitialization false.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmclabs", "Perm_Clerk_Absence", "urn:schemas:group-ag:content-classes:perm_clerk_absence", "Perm_Clerk_Absence", typeof(Perm_Clerk_Absence).Namespace);
			}

			// The parent PermissionConfiguration schema is completed first through its own
			// GetRFLClassSchema(false).
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Specify schema hierarchy
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);

				// Specify class information tags
				_schema.Tags["classkey"] = "prmclabs";

				// Specify schema fields
				MemberSchema.CreatePeriodic = _schema.AddSchemaElement(typeof(Int64), "CreatePeriodic", (Int64)0);
				MemberSchema.CreatePeriodic.Tags["sqlfield"] = "Permissions";
				MemberSchema.CreatePeriodic.Tags["gemini::enumtypename"] = "Access";

				MemberSchema.SetRetroactive = _schema.AddSchemaElement(typeof(Int64), "SetRetroactive", (Int64)0);
				MemberSchema.SetRetroactive.Tags["sqlfield"] = "Permissions";
				MemberSchema.SetRetroactive.Tags["gemini::enumtypename"] = "Access";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Accessors

		/// <summary>
		///Get or set the value for the Create Periodic property
		/// </summary>
		public Int64 CreatePeriodic
		{
			get
			{
				return m_enuCreatePeriodic;
			}
			set
			{
				// SetChanged must see the previous value, so it is called before the assignment;
				// the same holds for SetRetroactive.
				SetChanged(MemberSchema.CreatePeriodic, m_enuCreatePeriodic, value);
				m_enuCreatePeriodic = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuCreatePeriodic = (Int64)0;

		/// <summary>
		///Get or set the value for the Set Retroactive property
		/// </summary>
		public Int64 SetRetroactive
		{
			get
			{
				return m_enuSetRetroactive;
			}
			set
			{
				SetChanged(MemberSchema.SetRetroactive, m_enuSetRetroactive, value);
				m_enuSetRetroactive = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuSetRetroactive = (Int64)0;

		#endregion

		#region Construction

		/// <summary>
		///Default constructor
		/// </summary>
		public Perm_Clerk_Absence() : base()
		{
			// Repeats the field initializers; 0 matches the schema default for both fields.
			m_enuCreatePeriodic = (Int64)(long) 0;
			m_enuSetRetroactive = (Int64)(long) 0;
		}

		/// <summary> Copy constructor
		/// </summary>
		public Perm_Clerk_Absence(Perm_Clerk_Absence other) : base(other)
		{
			// Both fields have to be listed here, or the clone would keep 0 for any field left
			// out.
			m_enuCreatePeriodic = other.m_enuCreatePeriodic;
			m_enuSetRetroactive = other.m_enuSetRetroactive;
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
				// This is the static schema, and it is null until InitSchema has run through
				// ClassSchema or GetRFLClassSchema.
				return _schema;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///Call copy constructor to create a deep copy of this instance
		/// </summary>
		public new Perm_Clerk_Absence Clone()
		{
			// The cast is valid because CloneRFL uses this class's copy constructor.
			return (Perm_Clerk_Absence)CloneRFL();
		}

		/// <summary>
		///Call copy constructor to create a deep copy of this instance (reflective basis access)
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_Clerk_Absence(this);
		}
		#endregion

		#region Factory

		/// <summary>
		///Method for Create base service
		/// </summary> 
		static SellenorReflection CreateRFL()
		{
			return new Perm_Clerk_Absence();
		}
		#endregion

		#region MemberSchema

		/// <summary> member fields.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
			/// <summary>
			/// Member field ENUCREATEPERIODIC
			/// </summary>
			public static SellenorRFLSchemaElement CreatePeriodic { get; internal set; }
			/// <summary>
			/// Member field ENUSETRETROACTIVE
			/// </summary>
			public static SellenorRFLSchemaElement SetRetroactive { get; internal set; }
		}
		#endregion

	} // class Perm_Clerk_Absence

}
