namespace TC
{
	/// <summary>
	/// Represents the corresponding objects for ModelClass SpamDCWhiteList
	/// </summary>
	#region Attributes
	#endregion
	public class SpamDCWhiteList : SpamDefCritBase
	{
		/// <summary>
		/// Provides member schema information about entity <see cref="SpamDCWhiteList" />
		/// </summary>
		#region Attributes
		#endregion
		public new class MemberSchema : SpamDefCritBase.MemberSchema
		{
			#region Attributes
			#endregion
			/// <summary>
			/// Relation element for the single AddressList reference, which is stored as an ID in
			/// m_refWhiteList.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement WhiteList {get; internal set;}
		} // MemberSchema
		#region Attributes
		#endregion
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refWhiteList;

		#region Attributes
		#endregion
		/// <summary>
		/// Shared by all instances. It is created on first access and completed later.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// Create schema tree for this class and it's base classes.
		/// The class schema information is statically kept in TC.SpamDCWhiteList._schema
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
					"spdcwl" /* table name */, 
					"SpamDCWhiteList" /* base class name */, 
					"urn:schemas:group-ag:content-classes:spamdcwhitelist" /* document namespace name */, 
					"SpamDCWhiteList" /* restricted schema */, 
					typeof(SpamDCWhiteList).Namespace /* model name*/);
			}
			// The parent schema is completed before the relation is added.
			if ((!ignoreInitialization) && (_schema.Complete == false))
			{
	_schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "spdcwl";        // class id (previously named class key) e.g. "obj"
				// AddressList is fetched uninitialized to avoid mutual recursion. "SpamWhiteList"
				// is the name of the reverse relation on AddressList.
				MemberSchema.WhiteList = _schema.AddRelationSchemaElement(typeof(AddressList), "WhiteList_RefID", AddressList.GetRFLClassSchema(true), /* partner relation name: */ 
					"SpamWhiteList");
				MemberSchema.WhiteList.Tags["aggregate"] = "aggregate";		/* RFL composition: aggregation */
				MemberSchema.WhiteList.Tags["gemini::reftype"] = "single";		/* RFL composition: in this direction */
				// This is a one-to-one link: a single reference each way.
				MemberSchema.WhiteList.Tags["gemini::reversereftype"] = "single";		/* RFL composition: in the reverse direction */
				_schema.Complete = true;
			}
		} // InitSchema
		/// <summary>
		/// Direct HIDDEN access to relation member <see cref="WhiteList" /> with no side effects.
		/// </summary>
		#region Attributes
		#endregion
		public AddressList WhiteList
		{
			// Resolved through the context on every read. The stored value is only the ID, and 0
			// means no list is set.
			get { return MelvoRa.Gemini.Contexts.GetInstance<AddressList>(this.DBContext, m_refWhiteList); }
			set
			{
				// The object is reduced to its ID, so only the reference is tracked, not the
				// object itself.
				long newID = MelvoRa.Gemini.Contexts.GetObjectID(value);
				SetChanged(MemberSchema.WhiteList, m_refWhiteList, newID);
				m_refWhiteList = newID;
			}
		} // WhiteList
		/// <summary>
		/// Direct access to relation member <see cref="WhiteList" /> with side effects.
		/// </summary>
		#region Attributes
		#endregion
		public long WhiteList_RefID
		{
			get { return m_refWhiteList; }
			set
			{
				// Setting the ID directly is tracked under the same schema element as WhiteList.
				SetChanged(MemberSchema.WhiteList, m_refWhiteList, value);
				m_refWhiteList = value;
			}
		} // WhiteList_RefID
		public SpamDCWhiteList()
			: base()
		{
			// An ID of 0 means no address list is linked.
			m_refWhiteList = (long) 0;
		}
		/// <summary>
		/// The copy constructor
		/// </summary>
		#region Attributes
		#endregion
		public SpamDCWhiteList(SpamDCWhiteList other) : base(other)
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
		public SpamDCWhiteList Clone()
		{
			return (SpamDCWhiteList)CloneRFL();
		} // Clone
		/// <summary>
		/// Creates copy of this object
		/// return: A copy of this
		/// </summary>
		#region Attributes
		#endregion
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new SpamDCWhiteList(this);
		} // CloneRFL

		/// <summary>
		/// Creates new instance (which has to be initialized somehow)
		/// return: A new runtime instance of this class
		/// </summary>
		#region Attributes
		#endregion
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			return new SpamDCWhiteList();
		} // CreateRFL

	} // class SpamDCWhiteList
} //namespace
