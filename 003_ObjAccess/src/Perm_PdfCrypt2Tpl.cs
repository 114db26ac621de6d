namespace ObjAccess
{
	/// <summary>
	/// Content class: Perm_PdfCrypt2Tpl
	/// </summary>
	public class Perm_PdfCrypt2Tpl : PermissionConfiguration
	{

		#region Schema
		/// <summary>
		/// Created once on first use and then reused; Schema returns this field directly, so it
		/// stays null until ClassSchema or GetRFLClassSchema has run.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
		private static void InitSchema (bool ignoreInitialization)
		{
			// Only the first call creates the schema; the completion step below runs separately.
			if (_schema == null)
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create (CreateRFL, @"prmpdfcrypttemp", @"Perm_PdfCrypt2Tpl", @"urn:schemas:group-ag:content-classes:perm_pdfcrypt2tpl", @"Perm_PdfCrypt2Tpl", typeof (Perm_PdfCrypt2Tpl).Namespace);

			if (!ignoreInitialization && ! _schema.Complete) {
				// The parent's schema is completed first, so inherited members exist before this
				// class counts as complete.
				_schema.Parent = PermissionConfiguration.GetRFLClassSchema (false);
				_schema.Tags ["classkey"] = "prmpdfcrypttemp";
				// Set last, so a second call does not repeat the tagging.
				_schema.Complete = true;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new Perm_PdfCrypt2Tpl object.
		/// </summary>
		public Perm_PdfCrypt2Tpl () : base () { }

		/// <summary>
		/// Create a new Perm_PdfCrypt2Tpl object as clone of another object.
		/// </summary>
		/// <param name="other">object to clone</param>
		public Perm_PdfCrypt2Tpl (Perm_PdfCrypt2Tpl other) : base (other) { }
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
			// Passing true may return a schema without parent or class key.
			InitSchema (ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Retrieves the schema.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema {
			// No initialisation happens here; the static field is returned as it stands.
			get { return _schema; }
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public new Perm_PdfCrypt2Tpl Clone () { return (Perm_PdfCrypt2Tpl) CloneRFL (); }

		/// <summary>
		/// Create a deep clone of the object.
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL ()
		{
			// Call the constructor directy: Clone is also called by the Factory for RFL 
			// and now we already know the exact type of this object.
			return new Perm_PdfCrypt2Tpl (this);
		}
		#endregion


		#region Factory
		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create; it must build a fresh default instance.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL ()
		{
			return new Perm_PdfCrypt2Tpl ();
		}
		#endregion

		#region Class MemberSchema
		/// <summary>
		/// Empty: this class adds no schema elements to the inherited ones.
		/// </summary>
		public new class MemberSchema : PermissionConfiguration.MemberSchema
		{
			
		}
		#endregion
	}
}
