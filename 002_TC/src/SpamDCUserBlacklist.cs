namespace TC
{
	/// <summary>
	/// Represents the corresponding objects for ModelClass SpamDCUserBlacklist
	/// </summary>
	#region Attributes
	#endregion
	public class SpamDCUserBlacklist : SpamDefCritBase
	{
		/// <summary>
		/// Provides member schema information about entity <see cref="SpamDCUserBlacklist" />
		/// </summary>
		#region Attributes
		#endregion
		public new class MemberSchema : SpamDefCritBase.MemberSchema
		{
		} // MemberSchema

		#region Attributes
		#endregion
		/// <summary>
		/// Shared by all instances. It is created on first access and completed later.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// Create schema tree for this class and it's base classes.
		/// The class schema information is statically kept in TC.SpamDCUserBlacklist._schema
		/// </summary>
		#region Attributes
		#endregion
		private static void InitSchema(bool ignoreInitialization)
		{
			// The first call only creates the bare schema, so other classes can reference it
			// early.
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, 
					"spdcubl" /* table name */, 
					"SpamDCUserBlacklist" /* base class name */, 
					"urn:schemas:group-ag:content-classes:spamdcuserblacklist" /* document namespace name */, 
					"SpamDCUserBlacklist" /* restricted schema */, 
					typeof(SpamDCUserBlacklist).Namespace /* model name*/);
			}
			// The parent schema is completed before this one is marked complete.
			if ((!ignoreInitialization) && (_schema.Complete == false))
			{
	_schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
				// The class key repeats the table name given to Create.
				_schema.Tags["classkey"] = "spdcubl";        // class id (previously named class key) e.g. "obj"
				_schema.Complete = true;
			}
		} // InitSchema

		public SpamDCUserBlacklist()
			: base()
		{
		}
		/// <summary>
		/// The copy constructor
		/// </summary>
		#region Attributes
		#endregion
		public SpamDCUserBlacklist(SpamDCUserBlacklist other) : base(other)
		{
		} // copy constructor
		/// <summary>
		/// Access schema of this class through this property.
		/// </summary>
		#region Attributes
		#endregion
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{ 
			// Forces full initialization.
			get { return GetRFLClassSchema(false); }
		} // ClassSchema
		/// <summary>
		/// Returns (partly) initialized schema
		/// </summary>
		#region Attributes
		#endregion
		public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		} // GetRFLClassSchema
		/// <summary>
		/// In order to access the schema in a polymorphic way
		/// </summary>
		#region Attributes
		#endregion
		public override MelvoRa.Gemini.SellenorRFLSchema Schema
		{
			// This is null until the schema has been requested once, because the getter does not
			// initialize it.
			get { return _schema; }
		} // Schema
		public SpamDCUserBlacklist Clone()
		{
			// The cast holds because CloneRFL always returns this type.
			return (SpamDCUserBlacklist)CloneRFL();
		} // Clone
		/// <summary>
		/// Creates copy of this object
		/// return: A copy of this
		/// </summary>
		#region Attributes
		#endregion
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new SpamDCUserBlacklist(this);
		} // CloneRFL

		/// <summary>
		/// Creates new instance (which has to be initialized somehow)
		/// return: A new runtime instance of this class
		/// </summary>
		#region Attributes
		#endregion
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new SpamDCUserBlacklist();
		} // CreateRFL

	} // class SpamDCUserBlacklist
} //namespace
