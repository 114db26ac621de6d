namespace TC
{
	/// <summary>
	/// Represents the corresponding objects for ModelClass SpamDCPassWords
	/// </summary>
	#region Attributes
	#endregion
	public class SpamDCPassWords : SpamDefCritBase
	{
		/// <summary>
		/// Provides member schema information about entity <see cref="SpamDCPassWords" />
		/// </summary>
		#region Attributes
		#endregion
		public new class MemberSchema : SpamDefCritBase.MemberSchema
		{
			#region Attributes
			#endregion
			/// <summary>
			/// Schema element for the threshold value, assigned once InitSchema runs with full
			/// initialization; it stays null until then.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement PassThreshold {get; internal set;}
			#region Attributes
			#endregion
			public static MelvoRa.Gemini.SellenorRFLSchemaElement SearchBody {get; internal set;}
			#region Attributes
			#endregion
			/// <summary>
			/// Relation element for the N:M link to word lists through MNWord_DCWords. It holds no
			/// field on this class.
			/// </summary>
			public static MelvoRa.Gemini.SellenorRFLSchemaElement PassWordLists {get; internal set;}
		} // MemberSchema
		/// <summary>
		/// Data member for <see cref="PassThreshold" />
		/// </summary>
		#region Attributes
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		#endregion
		private long m_lngPassThreshold;
		/// <summary>
		/// Data member for <see cref="SearchBody" />
		/// </summary>
		#region Attributes
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		#endregion
		private bool m_blnSearchBody;

		#region Attributes
		#endregion
		/// <summary>
		/// Shared by all instances. It is created on first access and completed later, so it can
		/// exist in a partly built state.
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// Create schema tree for this class and it's base classes.
		/// The class schema information is statically kept in TC.SpamDCPassWords._schema
		/// </summary>
		#region Attributes
		#endregion
		private static void InitSchema(bool ignoreInitialization)
		{
			// The first call only creates the bare schema. This lets other classes reference it
			// before its members are added.
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, 
					"spdcpw" /* table name */, 
					"SpamDCPassWords" /* base class name */, 
					"urn:schemas:group-ag:content-classes:spamdcpasswords" /* document namespace name */, 
					"SpamDCPassWords" /* restricted schema */, 
					typeof(SpamDCPassWords).Namespace /* model name*/);
			}
			// A call with ignoreInitialization true returns the bare schema and skips member
			// registration. Related classes use this form to avoid recursing into each other
			// during setup.
			if ((!ignoreInitialization) && (_schema.Complete == false))
			{
	// The parent is fully initialized first, so inherited members exist before this class adds its
	// own.
	_schema.Parent = SpamDefCritBase.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "spdcpw";        // class id (previously named class key) e.g. "obj"
				// The default value 0 matches the field value set in the constructor.
				MemberSchema.PassThreshold = _schema.AddSchemaElement(typeof(long), "PassThreshold", (long) 0);
				// The default is given as a long 0 even though the element type is bool.
				MemberSchema.SearchBody = _schema.AddSchemaElement(typeof(bool), "SearchBody", (long) 0);
				// Links this criterion to WordList through MNWord_DCWords. PassWordCrit names this
				// side of the link and PassWordList names the other side.
				MemberSchema.PassWordLists = _schema.AddPureRelationElement(nameof(MemberSchema.PassWordLists), MNWord_DCWords.GetRFLClassSchema(true), nameof(MNWord_DCWords.PassWordCrit), nameof(MNWord_DCWords.PassWordList));
				MemberSchema.PassWordLists.Tags["mnreferencename"] = nameof(MNWord_DCWords.PassWordCrit);
				// The link is multi-valued from this side and N:M in reverse, which matches the
				// many-to-many table.
				MemberSchema.PassWordLists.Tags["gemini::reftype"] = "multi";
				MemberSchema.PassWordLists.Tags["gemini::reversereftype"] = "mn";
				// This is set last, so a partly registered schema is never marked complete.
				_schema.Complete = true;
			}
		} // InitSchema
		/// <summary>
		/// Direct access to property member <see cref="PassThreshold" /> with no side effects.
		/// </summary>
		#region Attributes
		#endregion
		public long PassThreshold
		{
			get { return m_lngPassThreshold; }
			set
			{
				// The old and new values are reported before the assignment, so change tracking
				// can compare them.
				SetChanged(MemberSchema.PassThreshold, m_lngPassThreshold, value);
				m_lngPassThreshold = value;
			}
		} // PassThreshold
		/// <summary>
		/// Direct access to property member <see cref="SearchBody" /> with no side effects.
		/// </summary>
		#region Attributes
		#endregion
		public bool SearchBody
		{
			get { return m_blnSearchBody; }
			set
			{
				SetChanged(MemberSchema.SearchBody, m_blnSearchBody, value);
				m_blnSearchBody = value;
			}
		} // SearchBody
		/// <summary>
		/// Returns shallow copy of N:M relation collection PassWordLists in remote context
		/// </summary>
		#region Attributes
		#endregion
		public global::MelvoRa.Gemini.SellenorDBCollection<WordList> PassWordLists
		{
			get
			{
				// Each read queries the context again by ObjectID. The result is a fresh
				// collection, and edits to it are not written back.
				return MelvoRa.Gemini.Contexts.GetInstancesMN<WordList, MNWord_DCWords>
				(this.DBContext, MNWord_DCWords.GetRFLClassSchema(true), MNWord_DCWords.MemberSchema.PassWordCrit, this.ObjectID, MNWord_DCWords.MemberSchema.PassWordList);
			}
			set
			{
				// Assigning replaces the whole set of links with the given collection.
				MelvoRa.Gemini.Contexts.MaintainInstancesMN<WordList>(this.DBContext, 
					value, MNWord_DCWords.GetRFLClassSchema(true), MNWord_DCWords.MemberSchema.PassWordCrit, this.ObjectID, MNWord_DCWords.MemberSchema.PassWordList, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
			}
		}
		/// <summary>
		/// Adds links to the given lists and keeps the existing ones.
		/// </summary>
		public void PassWordListsAdd(global::MelvoRa.Gemini.SellenorDBCollection<WordList> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstancesMN<WordList>(this.DBContext, 
				others, MNWord_DCWords.GetRFLClassSchema(true), MNWord_DCWords.MemberSchema.PassWordCrit, this.ObjectID, MNWord_DCWords.MemberSchema.PassWordList, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
		}
		/// <summary>
		/// Removes links to the given lists only. Other links stay.
		/// </summary>
		public void PassWordListsRemove(global::MelvoRa.Gemini.SellenorDBCollection<WordList> others)
		{
			MelvoRa.Gemini.Contexts.MaintainInstancesMN<WordList>(this.DBContext, 
				others, MNWord_DCWords.GetRFLClassSchema(true), MNWord_DCWords.MemberSchema.PassWordCrit, this.ObjectID, MNWord_DCWords.MemberSchema.PassWordList, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
		}
		public SpamDCPassWords()
			: base()
		{
			// These values match the schema defaults registered in InitSchema.
			m_lngPassThreshold = (long) 0;
			m_blnSearchBody = false;
		}
		/// <summary>
		/// The copy constructor
		/// </summary>
		#region Attributes
		#endregion
		public
		SpamDCPassWords(SpamDCPassWords other)
				: base(other)
		{
			m_lngPassThreshold = other.m_lngPassThreshold;
			m_blnSearchBody = other.m_blnSearchBody;
		} // copy constructor
		/// <summary>
		/// Access schema of this class through this property.
		/// </summary>
		#region Attributes
		#endregion
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{ 
			// Forces full initialization, unlike GetRFLClassSchema(true).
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
			// Returns the field without initializing, so it is null until the schema has been
			// requested once.
			get { return _schema; }
		} // Schema
		public SpamDCPassWords Clone()
		{
			// The cast holds because CloneRFL always builds this type.
			return (SpamDCPassWords)CloneRFL();
		} // Clone
		/// <summary>
		/// Creates copy of this object
		/// return: A copy of this
		/// </summary>
		#region Attributes
		#endregion
		public override MelvoRa.Gemini.SellenorReflection CloneRFL()
		{
			return new SpamDCPassWords(this);
		} // CloneRFL

		/// <summary>
		/// Creates new instance (which has to be initialized somehow)
		/// return: A new runtime instance of this class
		/// </summary>
		#region Attributes
		#endregion
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			// Factory passed to SellenorRFLSchema.Create, so the framework can build empty instances.
			return new SpamDCPassWords();
		} // CreateRFL

	} // class SpamDCPassWords
} //namespace
