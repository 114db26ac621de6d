namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_PwdMgmt
	/// </summary>
	public class Perm_PwdMgmt : PermissionConfiguration
	{

		#region Schema
		/// <summary>
		/// Created lazily and shared by all instances; Schema reads it directly, so it is null
		/// until ClassSchema or GetRFLClassSchema has been called.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
		private static void InitSchema (bool ignoreInitialization)
		{
			// Creation and completion are separate steps, so a caller passing true skips the
			// parent lookup.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmpwdmgm", @"Perm_PwdMgmt", @"urn:schemas:group-ag:content-classes:perm_pwdmgmt", @"Perm_PwdMgmt", typeof (Perm_PwdMgmt).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent schema is completed before this one is linked to it.
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmpwdmgm";
				// Marked last, so repeated calls leave the schema unchanged.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_PwdMgmt object.
		/// </summary>
		public Perm_PwdMgmt () : base () { }

		/// <summary>
		/// Create a new Perm_PwdMgmt object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_PwdMgmt (Perm_PwdMgmt other) : base (other) { }
		#endregion

		#region Public Properties

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			// Always returns the completed schema.
			get { return GetRFLClassSchema (false); }
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
		{
			// With true the schema may be returned before parent and class key are set.
			InitSchema (ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			// Returns the static field without initialising it.
			get { return _schema; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public new Perm_PwdMgmt Clone () { return (Perm_PwdMgmt) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_PwdMgmt (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Factory given to SellenorRFLSchema.Create; it returns a default instance.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_PwdMgmt ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// Adds no elements; inherited members are reached through this name.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
			
		}
		#endregion
	}
}
