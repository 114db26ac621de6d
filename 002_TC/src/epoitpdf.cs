using MelvoRa.Gemini;




namespace TC
{
	/// <summary>
	/// External Program EPOITPDF
	/// </summary>
	public class EPOITPDF : ExternalProgram
	{
		private static SellenorRFLSchema _schema;
		/// <summary>
		/// This class registers no members of its own. Completing its schema only links the parent
		/// and sets the class key, so every member comes from ExternalProgram.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "epoitpdf", "EPOITPDF", "urn:schemas:group-ag:content-classes:epoitpdf", "EPOITPDF", typeof(EPOITPDF).Namespace);
			if (!(ignoreInitialization || _schema.Complete))
			{
				// The parent is requested with false, so the ExternalProgram members are
				// registered before this schema is marked complete.
				_schema.Parent = ExternalProgram.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "epoitpdf";
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// Class member reflection
		/// </summary>
		public class MemberSchema : ExternalProgram.MemberSchema
		{
		}






	#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public EPOITPDF() : base()
		{
		}

			
		/// <summary>
		/// Copy constructor
		/// </summary>
		public EPOITPDF(EPOITPDF other) : base(other)
		{
		}

		#endregion







		#region Meta

		/// <summary>
		/// Class Schema. This is the root of this class' reflection. If IgnoreInitialization is set, this is not guaranteed to be initialized.
		/// </summary>
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Gets the RFLENTITYSCHEMA. If IgnoreInitialization is not set, the function guarantees that the reflection is fully initialized.
		/// </summary>
		/// <param name="ignoreInitialization"></param>
		/// <returns></returns>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Class member reflection accessor.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			// This returns the field without initializing it, so it is null before the first
			// GetRFLClassSchema call.
			get { return _schema; }
		}
		#endregion

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public new EPOITPDF Clone()
		{
			return (EPOITPDF) CloneRFL();
		}

		/// <summary>
		/// <see cref="No code analysis"/>
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new EPOITPDF(this);
		}

		/// <summary>
		/// This factory is used by the schema to create empty instances.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new EPOITPDF();
		}

		#region Methods




		#region MemberMap
		#endregion MemberMap

		#endregion Methods

	} // class EPOITPDF

} // namespace TC
