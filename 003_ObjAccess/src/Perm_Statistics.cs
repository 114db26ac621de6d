namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_Statistics
	/// </summary>
	public class Perm_Statistics : PermissionViewable
	{

		#region Schema
		/// <summary>
		/// Created lazily and shared; Schema returns it directly, so it is null until ClassSchema
		/// or GetRFLClassSchema has run.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
		private static void InitSchema (bool ignoreInitialization)
		{
			// Creation and completion are separate, so passing true skips the parent lookup.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmremstt", @"Perm_Statistics", @"urn:schemas:group-ag:content-classes:perm_statistics", @"Perm_Statistics", typeof (Perm_Statistics).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent schema is completed first and then linked.
				_schema.Parent = PermissionViewable.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmremstt";
				// Set last, so the tagging happens only once.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_Statistics object.
		/// </summary>
		public Perm_Statistics () : base () { }

		/// <summary>
		/// Create a new Perm_Statistics object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_Statistics (Perm_Statistics other) : base (other) { }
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
			// With true the schema may lack its parent and class key.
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
		public new Perm_Statistics Clone () { return (Perm_Statistics) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_Statistics (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_Statistics ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// Adds no elements; only the inherited ones apply.
		/// </summary>
		public new class MemberSchema : PermissionViewable.MemberSchema
		{
			
		}
		#endregion
	}
}
