using System.Diagnostics;

namespace DBSchema
{
	/// <summary>
	/// Description of the DLPBaselineAtta class.
	/// </summary>
	public class DLPBaselineAtta : MelvoRa.Gemini.SellenorDBEntity
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrCategoryID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCountMax;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCountMean;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCountMin;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_lngCountPerDay;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_gfsSizeMax;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_gfsSizeMean;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_gfsSizeMin;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_gfsSizePerDay;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private long m_refParentEntry;
		/// <summary>
		/// Schema singleton for this class
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// Init or extend schema
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// _schema is static, so creation happens once per class; later calls reuse the same
			// instance and only the member registration below may still be pending.
			if (_schema == null)
			{
				// The schema object is created even when ignoreInitialization is true, so other
				// classes can get a reference to it before its members are registered. CreateRFL
				// is handed over as the factory the framework uses to build empty instances.
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(
					new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL)
					,"dlpbaselatta","DLPBaselineAtta","urn:schemas:group-ag:content-classes:dlpbaselineatta","DLPBaselineAtta", typeof(DLPBaselineAtta).Namespace);
			}
			// no additional intialization once the schema is complete!
			if (!ignoreInitialization && !_schema.Complete )
			{
				// initialize a schema with respect to possible base class!
				_schema.Parent = MelvoRa.Gemini.SellenorDBEntity.GetRFLClassSchema(false);
				// Tags are set only during the single initialization pass; once Complete is true
				// this block never runs again.
				_schema.Tags["dbbased"] = "dlp";
				_schema.Tags["classkey"] = "dlpbaselatta";
				// CategoryID -- member schema --
				MemberSchema.CategoryID = _schema.AddSchemaElement(typeof(string), "CategoryID", 0);
				// The width limit applies to CategoryID only; the other members here are longs and
				// carry no size tag.
				MemberSchema.CategoryID.Tags["DBSize"] = "150";
				// CountMax -- member schema --
				MemberSchema.CountMax = _schema.AddSchemaElement(typeof(long), "CountMax", 0);
				// CountMean -- member schema --
				MemberSchema.CountMean = _schema.AddSchemaElement(typeof(long), "CountMean", 0);
				// CountMin -- member schema --
				MemberSchema.CountMin = _schema.AddSchemaElement(typeof(long), "CountMin", 0);
				// CountPerDay -- member schema --
				MemberSchema.CountPerDay = _schema.AddSchemaElement(typeof(long), "CountPerDay", 0);
				// SizeMax -- member schema --
				MemberSchema.SizeMax = _schema.AddSchemaElement(typeof(long), "SizeMax", 0);
				// SizeMean -- member schema --
				MemberSchema.SizeMean = _schema.AddSchemaElement(typeof(long), "SizeMean", 0);
				// SizeMin -- member schema --
				MemberSchema.SizeMin = _schema.AddSchemaElement(typeof(long), "SizeMin", 0);
				// SizePerDay -- member schema --
				MemberSchema.SizePerDay = _schema.AddSchemaElement(typeof(long), "SizePerDay", 0);
				// ParentEntry_RefID -- member schema --
				MemberSchema.ParentEntry = _schema.AddRelationSchemaElement(typeof(DLPBaseline), "ParentEntry_RefID", DLPBaseline.GetRFLClassSchema(true), "Attachments");
				// The relation is registered against DLPBaseline's schema fetched with
				// ignoreInitialization true, so only its creation is requested here, not its
				// population.
				MemberSchema.ParentEntry.Tags["gemini::generated"] = "true";
				// Each attachment record points to exactly one parent, while the parent sees a
				// collection named "Attachments"; the reverse tag below must stay "multi" to
				// match.
				MemberSchema.ParentEntry.Tags["gemini::reftype"] = "single";
				MemberSchema.ParentEntry.Tags["gemini::reversereftype"] = "multi"; 
				// no further schema modification allowed after this point
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// Access SellenorRFLSchema
		/// </summary>
		public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			// Reading ClassSchema always requests full initialization, unlike
			// GetRFLClassSchema(true).
			get { return GetRFLClassSchema(false); }
		}
		/// <summary>
		/// Get (and initialize once) the SellenorRFLSchema for this class.
		/// </summary>
		public static new  MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{ 
			// With true, the schema exists afterwards but may still have no members and Complete
			// false.
			InitSchema(ignoreInitialization);
			return _schema;
		}
		#region --- Member access (Schema, Data)
		/// <summary>
		/// These elements stay null until InitSchema has run with ignoreInitialization false;
		/// setters are internal so only the schema pass assigns them.
		/// </summary>
		public class MemberSchema : MelvoRa.Gemini.SellenorDBEntity.MemberSchema
		{
			// CategoryID Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CategoryID
			{
				get; 
				internal set;
			} 
			// CountMax Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CountMax
			{
				get; 
				internal set;
			} 
			// CountMean Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CountMean
			{
				get; 
				internal set;
			} 
			// CountMin Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CountMin
			{
				get; 
				internal set;
			} 
			// CountPerDay Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CountPerDay
			{
				get; 
				internal set;
			} 
			// SizeMax Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement SizeMax
			{
				get; 
				internal set;
			} 
			// SizeMean Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement SizeMean
			{
				get; 
				internal set;
			} 
			// SizeMin Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement SizeMin
			{
				get; 
				internal set;
			} 
			// SizePerDay Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement SizePerDay
			{
				get; 
				internal set;
			} 
			// ParentEntry Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement ParentEntry
			{
				get; 
				internal set;
			} 
		}// class MemberSchema
		/// CategoryID Strongly typed member accessors
		public string CategoryID
		{
			get { return m_wstrCategoryID;}
			set 
			{
				// SetChanged is called before the field is overwritten so it receives both the old
				// and the new value; swapping the two lines would pass the new value twice.
				SetChanged(MemberSchema.CategoryID, m_wstrCategoryID, value);
				m_wstrCategoryID = value;
			}
		}
		/// CountMax Strongly typed member accessors
		public long CountMax
		{
			get { return m_lngCountMax;}
			set 
			{
				SetChanged(MemberSchema.CountMax, m_lngCountMax, value);
				m_lngCountMax = value;
			}
		}
		/// CountMean Strongly typed member accessors
		public long CountMean
		{
			get { return m_lngCountMean;}
			set 
			{
				SetChanged(MemberSchema.CountMean, m_lngCountMean, value);
				m_lngCountMean = value;
			}
		}
		/// CountMin Strongly typed member accessors
		public long CountMin
		{
			get { return m_lngCountMin;}
			set 
			{
				SetChanged(MemberSchema.CountMin, m_lngCountMin, value);
				m_lngCountMin = value;
			}
		}
		/// CountPerDay Strongly typed member accessors
		public long CountPerDay
		{
			get { return m_lngCountPerDay;}
			set 
			{
				SetChanged(MemberSchema.CountPerDay, m_lngCountPerDay, value);
				m_lngCountPerDay = value;
			}
		}
		/// SizeMax Strongly typed member accessors
		public long SizeMax
		{
			get { return m_gfsSizeMax;}
			set 
			{
				SetChanged(MemberSchema.SizeMax, m_gfsSizeMax, value);
				m_gfsSizeMax = value;
			}
		}
		/// SizeMean Strongly typed member accessors
		public long SizeMean
		{
			get { return m_gfsSizeMean;}
			set 
			{
				SetChanged(MemberSchema.SizeMean, m_gfsSizeMean, value);
				m_gfsSizeMean = value;
			}
		}
		/// SizeMin Strongly typed member accessors
		public long SizeMin
		{
			get { return m_gfsSizeMin;}
			set 
			{
				SetChanged(MemberSchema.SizeMin, m_gfsSizeMin, value);
				m_gfsSizeMin = value;
			}
		}
		/// SizePerDay Strongly typed member accessors
		public long SizePerDay
		{
			get { return m_gfsSizePerDay;}
			set 
			{
				SetChanged(MemberSchema.SizePerDay, m_gfsSizePerDay, value);
				m_gfsSizePerDay = value;
			}
		}
		/// ParentEntry Strongly typed member accessors
		public  DLPBaseline ParentEntry
		{
			// The parent is looked up through the context on every read from the stored id, so no
			// object reference is held in this record.
			get { return MelvoRa.Gemini.Contexts.GetInstance<DLPBaseline>(DBContext,m_refParentEntry);}
			set 
			{	var valID = MelvoRa.Gemini.Contexts.GetObjectID(value);
				// Only the object id is stored and tracked, so the relation and ParentEntry_RefID
				// below share one field and one change element.
				SetChanged(MemberSchema.ParentEntry, m_refParentEntry, valID);
				m_refParentEntry = valID;
			}
		}
		/// Low Level member access
		/// ParentEntry_RefID
		public long ParentEntry_RefID
		{
			// Raw id access without a context lookup; writes here are tracked under the same
			// ParentEntry element as the object setter.
			get { return m_refParentEntry;}
			set 
			{
				SetChanged(MemberSchema.ParentEntry, m_refParentEntry, value);
				m_refParentEntry = value;
			}
		}
		#endregion
		#region --- Constructors ---
		/// <summary>
		/// Default constructor
		/// </summary>
		public DLPBaselineAtta()
		{
			// m_wstrCategoryID
			this.m_wstrCategoryID = "";
			// m_lngCountMax
			this.m_lngCountMax = 0;
			// m_lngCountMean
			this.m_lngCountMean = 0;
			// m_lngCountMin
			this.m_lngCountMin = 0;
			// m_lngCountPerDay
			this.m_lngCountPerDay = 0;
			// m_gfsSizeMax
			this.m_gfsSizeMax = 0;
			// m_gfsSizeMean
			this.m_gfsSizeMean = 0;
			// m_gfsSizeMin
			this.m_gfsSizeMin = 0;
			// m_gfsSizePerDay
			this.m_gfsSizePerDay = 0;
			// m_refParentEntry
			this.m_refParentEntry = 0;
		}
		/// <summary>
		/// copy constructor
		/// <param name="other">data to copy</param>
		/// </summary>
		public DLPBaselineAtta(DLPBaselineAtta other) : base(other)
		{
			// m_wstrCategoryID
			this.m_wstrCategoryID = other.m_wstrCategoryID;
			// m_lngCountMax
			this.m_lngCountMax = other.m_lngCountMax;
			// m_lngCountMean
			this.m_lngCountMean = other.m_lngCountMean;
			// m_lngCountMin
			this.m_lngCountMin = other.m_lngCountMin;
			// m_lngCountPerDay
			this.m_lngCountPerDay = other.m_lngCountPerDay;
			// m_gfsSizeMax
			this.m_gfsSizeMax = other.m_gfsSizeMax;
			// m_gfsSizeMean
			this.m_gfsSizeMean = other.m_gfsSizeMean;
			// m_gfsSizeMin
			this.m_gfsSizeMin = other.m_gfsSizeMin;
			// m_gfsSizePerDay
			this.m_gfsSizePerDay = other.m_gfsSizePerDay;
		}
		#endregion
		#region --- RFL: SellenorReflection specific overrides ---
		/// <summary>
		/// Access to common information about the structure of this class.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema 
		{
			// Returns the static schema as it stands and does not trigger initialization, unlike
			// ClassSchema.
			get { return _schema; }
		}
		/// <summary>
		/// Return a deep copy of this object.
		/// </summary>
		public new DLPBaselineAtta Clone() 
		{
			// The "as" cast yields null if CloneRFL returns another type; on a DLPBaselineAttaView
			// instance the overridden CloneRFL produces a view, which passes this cast as its base
			// type.
			return CloneRFL() as DLPBaselineAtta;
		}
		/// <summary>
		/// Return a deep copy of this object (as ISellenorRFL).
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL() 
		{
			// Copying goes through the copy constructor, which also runs the base copy constructor
			// for the inherited state.
			return new DLPBaselineAtta(this);
		}
		/// <summary>
		/// Return a default constructed new object for
		/// Gemini framework internal purpose.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			// Used only as the factory passed to SellenorRFLSchema.Create; it must return a default
			// constructed instance of exactly this class.
			return new DLPBaselineAtta();
		}
		#endregion

	} // class DLPBaselineAtta;


	/// <summary>
	/// Description of the DLPBaselineAttaView class.
	/// </summary>
	public class DLPBaselineAttaView : DLPBaselineAtta
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrCollectConfigID;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private MelvoRa.Cymerel.SellenorDateTime m_datCreationDate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string m_wstrSender;
		/// <summary>
		/// Schema singleton for this class
		/// </summary>
		private static MelvoRa.Gemini.SellenorRFLSchema _schema;
		/// <summary>
		/// Init or extend schema
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			// This is a separate static singleton from the base class's _schema, with its own
			// class key and urn.
			if (_schema == null)
			{
				_schema = MelvoRa.Gemini.SellenorRFLSchema.Create(
					new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL)
					,"dlpbaselattav","DLPBaselineAttaView","urn:schemas:group-ag:content-classes:dlpbaselineattaview","DLPBaselineAttaView", typeof(DLPBaselineAttaView).Namespace);
			}
			// no additional intialization once the schema is complete!
			if (!ignoreInitialization && !_schema.Complete )
			{
				// initialize a schema with respect to possible base class!
				_schema.Parent = DLPBaselineAtta.GetRFLClassSchema(false);
				// The parent schema is DLPBaselineAtta's, fully initialized, so the inherited
				// members are registered before this view adds its three own members.
				_schema.Tags["dbbased"] = "dlp";
				_schema.Tags["classkey"] = "dlpbaselattav";
				// CollectConfigID -- member schema --
				MemberSchema.CollectConfigID = _schema.AddSchemaElement(typeof(string), "CollectConfigID", 0);
				// CreationDate -- member schema --
				MemberSchema.CreationDate = _schema.AddSchemaElement(typeof(MelvoRa.Cymerel.SellenorDateTime), "CreationDate", 0);
				// Sender -- member schema --
				MemberSchema.Sender = _schema.AddSchemaElement(typeof(string), "Sender", 0);
				// no further schema modification allowed after this point
				_schema.Complete = true;
			}
		}
		/// <summary>
		/// Access SellenorRFLSchema
		/// </summary>
		public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
		{
			// Hides the base ClassSchema; calling it through the base type yields the base schema
			// instead.
			get { return GetRFLClassSchema(false); }
		}
		/// <summary>
		/// Get (and initialize once) the SellenorRFLSchema for this class.
		/// </summary>
		public static new  MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{ 
			// Runs only this class's InitSchema; the base schema is initialized through the Parent
			// assignment inside it.
			InitSchema(ignoreInitialization);
			return _schema;
		}
		#region --- Member access (Schema, Data)
		/// <summary>
		/// Inherits the base member elements, so DLPBaselineAttaView.MemberSchema.CountMax reaches
		/// the same element as the base class.
		/// </summary>
		public new class MemberSchema : DLPBaselineAtta.MemberSchema
		{
			// CollectConfigID Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CollectConfigID
			{
				get; 
				internal set;
			} 
			// CreationDate Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement CreationDate
			{
				get; 
				internal set;
			} 
			// Sender Strongly typed member accessors
			public static MelvoRa.Gemini.SellenorRFLSchemaElement Sender
			{
				get; 
				internal set;
			} 
		}// class MemberSchema
		/// CollectConfigID Strongly typed member accessors
		public string CollectConfigID
		{
			get { return m_wstrCollectConfigID;}
			set 
			{
				// The element used here belongs to this view's schema; it is null until the view's
				// InitSchema has completed.
				SetChanged(MemberSchema.CollectConfigID, m_wstrCollectConfigID, value);
				m_wstrCollectConfigID = value;
			}
		}
		/// CreationDate Strongly typed member accessors
		public MelvoRa.Cymerel.SellenorDateTime CreationDate
		{
			get { return m_datCreationDate;}
			set 
			{
				// CreationDate starts as SellenorDateTime.InvalidDateTime in the default constructor,
				// so the first assignment is tracked against that value.
				SetChanged(MemberSchema.CreationDate, m_datCreationDate, value);
				m_datCreationDate = value;
			}
		}
		/// Sender Strongly typed member accessors
		public string Sender
		{
			get { return m_wstrSender;}
			set 
			{
				SetChanged(MemberSchema.Sender, m_wstrSender, value);
				m_wstrSender = value;
			}
		}
		#endregion
		#region --- Constructors ---
		/// <summary>
		/// Default constructor
		/// </summary>
		public DLPBaselineAttaView()
		{
			// m_wstrCollectConfigID
			this.m_wstrCollectConfigID = "";
			// m_datCreationDate
			this.m_datCreationDate = MelvoRa.Cymerel.SellenorDateTime.InvalidDateTime;
			// m_wstrSender
			this.m_wstrSender = "";
		}
		/// <summary>
		/// copy constructor
		/// <param name="other">data to copy</param>
		/// </summary>
		public DLPBaselineAttaView(DLPBaselineAttaView other) : base(other)
		{
			// m_wstrCollectConfigID
			this.m_wstrCollectConfigID = other.m_wstrCollectConfigID;
			// m_datCreationDate
			this.m_datCreationDate = other.m_datCreationDate;
			// m_wstrSender
			this.m_wstrSender = other.m_wstrSender;
		}
		#endregion
		#region --- RFL: SellenorReflection specific overrides ---
		/// <summary>
		/// Access to common information about the structure of this class.
		/// </summary>
		public override MelvoRa.Gemini.SellenorRFLSchema Schema 
		{
			// Overrides the base property so an instance reports the view schema even when
			// accessed through a DLPBaselineAtta reference.
			get { return _schema; }
		}
		/// <summary>
		/// Return a deep copy of this object.
		/// </summary>
		public new DLPBaselineAttaView Clone() 
		{
			// Hides the base Clone to return the view type; the copy itself comes from the
			// CloneRFL override below.
			return CloneRFL() as DLPBaselineAttaView;
		}
		/// <summary>
		/// Return a deep copy of this object (as ISellenorRFL).
		/// </summary>
		public override MelvoRa.Gemini.SellenorReflection CloneRFL() 
		{
			// The base copy constructor copies the inherited statistics before the three view
			// fields are copied here.
			return new DLPBaselineAttaView(this);
		}
		/// <summary>
		/// Return a default constructed new object for
		/// Gemini framework internal purpose.
		/// </summary>
		private static MelvoRa.Gemini.SellenorReflection CreateRFL()
		{
			// Supplies view instances to the framework factory registered for "dlpbaselattav".
			return new DLPBaselineAttaView();
		}
		#endregion
	} // class DLPBaselineAttaView;

}
