using System;
using MelvoRa.Gemini;

namespace ObjAccess
{
	public partial class Perm_Clerk_DeputyNotificationTpl: PermissionConfiguration
	{
		#region Classschema Definition

		/// <summary>
		///Class specific schema object (has to be static)
		/// </summary>
		static SellenorRFLSchema _schema = null;

		/// <summary>
		/// First call creates the schema object; the parent, tag and SetTemplate field are added
		/// only when the flag is false and the schema is not yet Complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmcldnt", "Perm_Clerk_DeputyNotificationTpl", "urn:schemas:group-ag:content-classes:perm_clerk_deputynotificationtpl", "Perm_Clerk_DeputyNotificationTpl", typeof(Perm_Clerk_DeputyNotificationTpl).Namespace);
			}

			// Skipped with true, which leaves a bare schema; a later call with false completes it
			// exactly once.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Specify schema hierarchy
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);

				// Specify class information tags
				_schema.Tags["classkey"] = "prmcldnt";

				// Specify schema fields
				MemberSchema.SetTemplate = _schema.AddSchemaElement(typeof(Int64), "SetTemplate", (Int64)0);
				// Tagged like every other permission field: "Permissions" as the sqlfield and
				// "Access" as the enum type.
				MemberSchema.SetTemplate.Tags["sqlfield"] = "Permissions";
				MemberSchema.SetTemplate.Tags["gemini::enumtypename"] = "Access";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Accessors

		/// <summary>
		///Get or set the value for the Set Template property
		/// </summary>
		public Int64 SetTemplate
		{
			get
			{
				return m_enuSetTemplate;
			}
			set
			{
				// SetChanged has to run before the assignment so that it still sees the previous
				// value.
				SetChanged(MemberSchema.SetTemplate, m_enuSetTemplate, value);
				m_enuSetTemplate = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuSetTemplate = (Int64)0;

		#endregion

		#region Construction

		/// <summary>
		///Default constructor
		/// </summary>
		public Perm_Clerk_DeputyNotificationTpl() : base()
		{
			m_enuSetTemplate = (Int64)(long) 0;
		}

		/// <summary> Copy constructor
		/// </summary>
		public Perm_Clerk_DeputyNotificationTpl(Perm_Clerk_DeputyNotificationTpl other) : base(other)
		{
			// The clone gets the source value; the base part is copied by base(other).
			m_enuSetTemplate = other.m_enuSetTemplate;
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
				// Returns the static field without initialising it, so it is null before
				// ClassSchema or GetRFLClassSchema has run.
				return _schema;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///Call copy constructor to create a deep copy of this instance
		/// </summary>
		public new Perm_Clerk_DeputyNotificationTpl Clone()
		{
			// Clone and CloneRFL share the copy constructor, so both return equivalent copies.
			return (Perm_Clerk_DeputyNotificationTpl)CloneRFL();
		}

		/// <summary>
		///Call copy constructor to create a deep copy of this instance (reflective basis access)
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new Perm_Clerk_DeputyNotificationTpl(this);
		}
		#endregion

		#region Factory

		/// <summary>
		///Method for Create base service
		/// </summary> 
		static SellenorReflection CreateRFL()
		{
			return new Perm_Clerk_DeputyNotificationTpl();
		}
		#endregion

		#region MemberSchema

		/// <summary> member fields.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
			/// <summary>
			/// Member field ENUSETTEMPLATE
			/// </summary>
			public static SellenorRFLSchemaElement SetTemplate { get; internal set; }
		}
		#endregion

	} // class Perm_Clerk_DeputyNotificationTpl

}
