using MelvoRa.Gemini;

namespace ObjAccess
{
	public partial class Perm_Clerk_Image: PermissionConfiguration
	{
		#region Classschema Definition

		/// <summary>
		///Class specific schema object (has to be static)
		/// </summary>
		static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Creates the schema on first call; with ignoreInitialization false it sets the parent and
		/// tag and marks the schema Complete.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmclimg", "Perm_Clerk_Image", "urn:schemas:group-ag:content-classes:perm_clerk_image", "Perm_Clerk_Image", typeof(Perm_Clerk_Image).Namespace);
			}

			// This class registers no fields of its own, so completing the schema only links it to
			// the PermissionConfiguration parent and sets the classkey tag.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Specify schema hierarchy
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);

				// Specify class information tags
				_schema.Tags["classkey"] = "prmclimg";

				// Marked Complete even without fields, so later calls skip this block.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Accessors
		#endregion

		#region Construction

		/// <summary>
		///Default constructor
		/// </summary>
		public Perm_Clerk_Image() : base()
		{
		}

		/// <summary> Copy constructor
		/// </summary>
		public Perm_Clerk_Image(Perm_Clerk_Image other) : base(other)
		{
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
				// Returns the static field, which is null until InitSchema has run.
				return _schema;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///Call copy constructor to create a deep copy of this instance
		/// </summary>
		public new Perm_Clerk_Image Clone()
		{
			return (Perm_Clerk_Image)CloneRFL();
		}

		/// <summary>
		///Call copy constructor to create a deep copy of this instance (reflective basis access)
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			// The copy constructor has no fields of its own to copy, so all copied state comes
			// from base(other).
			return new Perm_Clerk_Image(this);
		}
		#endregion

		#region Factory

		/// <summary>
		///Method for Create base service
		/// </summary> 
		static SellenorReflection CreateRFL()
		{
			return new Perm_Clerk_Image();
		}
		#endregion

		#region MemberSchema

		/// <summary> member fields.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
		}
		#endregion

	} // class Perm_Clerk_Image

}
