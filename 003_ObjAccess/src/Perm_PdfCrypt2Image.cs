namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_PdfCrypt2Image
	/// </summary>
	public class Perm_PdfCrypt2Image : PermissionConfiguration
	{

		#region Schema
		/// <summary>
		/// Created once per process on first use and then reused; Schema returns this field as it
		/// stands, so it is null until ClassSchema or GetRFLClassSchema has run.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
		private static void InitSchema (bool ignoreInitialization)
		{
			// Creating the schema is kept apart from completing it, so a caller passing true gets
			// the bare schema without the parent lookup.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmpdfcryptimg", @"Perm_PdfCrypt2Image", @"urn:schemas:group-ag:content-classes:perm_pdfcrypt2image", @"Perm_PdfCrypt2Image", typeof (Perm_PdfCrypt2Image).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent's schema is completed first, so inherited members are registered
				// before this class is marked complete.
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmpdfcryptimg";
				// Set last, so later calls skip this block and the tags are written only once.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_PdfCrypt2Image object.
		/// </summary>
		public Perm_PdfCrypt2Image () : base () { }

		/// <summary>
		/// Create a new Perm_PdfCrypt2Image object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_PdfCrypt2Image (Perm_PdfCrypt2Image other) : base (other) { }
		#endregion

		#region Public Properties

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
			// Always completes the schema, unlike GetRFLClassSchema(true).
			get { return GetRFLClassSchema (false); }
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema (bool ignoreInitialization)
		{
			// With true the returned schema may still lack its parent and class key.
			InitSchema (ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			// Does not initialise anything; it returns whatever the static field holds.
			get { return _schema; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public new Perm_PdfCrypt2Image Clone () { return (Perm_PdfCrypt2Image) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_PdfCrypt2Image (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Handed to SellenorRFLSchema.Create as the factory, so it must return a new instance with the
		/// parameterless constructor.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_PdfCrypt2Image ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// Holds no elements of its own; it redeclares the nested type so members are reached
		/// through this class name.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
			
		}
		#endregion
	}
}
