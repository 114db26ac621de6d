namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_TextDataSource
	/// </summary>
	public class Perm_TextDataSource : PermissionConfiguration
	{

		#region Schema
		/// <summary>
		/// Created once on first use; Schema returns it directly, so it is null until ClassSchema
		/// or GetRFLClassSchema has run.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
		private static void InitSchema (bool ignoreInitialization)
		{
			// Only the first call creates the schema; completion is a separate step.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmtxtds", @"Perm_TextDataSource", @"urn:schemas:group-ag:content-classes:perm_textdatasource", @"Perm_TextDataSource", typeof (Perm_TextDataSource).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent schema is completed before being linked.
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmtxtds";
				// Set last, so later calls change nothing.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_TextDataSource object.
		/// </summary>
		public Perm_TextDataSource () : base () { }

		/// <summary>
		/// Create a new Perm_TextDataSource object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_TextDataSource (Perm_TextDataSource other) : base (other) { }
		#endregion

		#region Public Properties

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			// Always asks for the completed schema.
			get { return GetRFLClassSchema (false); }
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
		{
			// Passing true may return the schema before parent and class key are set.
			InitSchema (ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			// Returns the static field as it stands.
			get { return _schema; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public new Perm_TextDataSource Clone () { return (Perm_TextDataSource) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_TextDataSource (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Factory handed to SellenorRFLSchema.Create; it returns a default instance.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_TextDataSource ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// Adds nothing to the inherited members.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
			
		}
		#endregion
	}
}
