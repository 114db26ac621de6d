/*
 * Defines the stored record for one attachment category inside a DLP collect run, holding a
 * category ID, count and size totals with their minimum and maximum, and the ID of the owning
 * DLPCollect. The class schema is built lazily in two stages: the first call creates an empty
 * shell, and a call without ignoreInitialization fills in the elements and links the parent
 * schema. The owning DLPCollect finds these rows through its Attachments property by matching
 * ParentEntry against its own ObjectID, so ParentEntry_RefID is what joins the two types. Every
 * setter reports the old and new value to SetChanged before it stores the new one.
 */
namespace DBSchema
{
	using System;
	using MelvoRa.Cymerel;
	using MelvoRa.Gemini;

	public class DLPCollectAtta : SellenorDBEntity
	{
		#region MemberSchema
	
		public new class MemberSchema : SellenorDBEntity.MemberSchema
		{
			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollectAtta.CategoryID"/>.
			/// </summary>
			public static SellenorRFLSchemaElement CategoryID { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollectAtta.Count"/>.
			/// </summary>
			public static SellenorRFLSchemaElement Count { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollectAtta.CountMax"/>.
			/// </summary>
			public static SellenorRFLSchemaElement CountMax { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollectAtta.CountMin"/>.
			/// </summary>
			public static SellenorRFLSchemaElement CountMin { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollectAtta.Size"/>.
			/// </summary>
			public static SellenorRFLSchemaElement Size { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollectAtta.SizeMax"/>.
			/// </summary>
			public static SellenorRFLSchemaElement SizeMax { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollectAtta.SizeMin"/>.
			/// </summary>
			public static SellenorRFLSchemaElement SizeMin { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollectAtta.ParentEntry"/>.
			/// </summary>
			public static SellenorRFLSchemaElement ParentEntry { get; internal set; }
		}

		#endregion
	
		#region member variables
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrCategoryID;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngCount;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngCountMax;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngCountMin;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsSize;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsSizeMax;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsSizeMin;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_refParentEntry;
	
		#endregion
	
		#region ClassSchema implementation
	
		/// <summary>
		/// The Schema for instances of type DLPCollectAtta.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// With ignoreInitialization true, only the shell is created and returned, which lets
		/// DLPCollect and this class refer to each other's schema without recursing forever.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "dlpcollectatta", "DLPCollectAtta", @"urn:schemas:group-ag:content-classes:dlpcollectatta","DLPCollectAtta", typeof(DLPCollectAtta).Namespace);
			}
			
			// Complete is set only after every element is added, so later calls skip this block
			// and the elements are registered once per schema.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
				_schema.Tags["dbbased"] = "dlp";
				_schema.Tags["classkey"] = "dlpcollectatta";
				MemberSchema.CategoryID = _schema.AddSchemaElement(typeof(string), "CategoryID", 0);
				MemberSchema.CategoryID.Tags["DBSize"] = "150";
				MemberSchema.Count = _schema.AddSchemaElement(typeof(long), "Count", 0);
				MemberSchema.CountMax = _schema.AddSchemaElement(typeof(long), "CountMax", 0);
				MemberSchema.CountMin = _schema.AddSchemaElement(typeof(long), "CountMin", 0);
				MemberSchema.Size = _schema.AddSchemaElement(typeof(long), "Size", 0);
				MemberSchema.SizeMax = _schema.AddSchemaElement(typeof(long), "SizeMax", 0);
				MemberSchema.SizeMin = _schema.AddSchemaElement(typeof(long), "SizeMin", 0);
				// The element is stored under the column name ParentEntry_RefID, and its opposite
				// name is Attachments. This mirrors the pure relation that DLPCollect registers
				// with ParentEntry as its opposite name.
				MemberSchema.ParentEntry = _schema.AddRelationSchemaElement(typeof(DLPCollect),"ParentEntry_RefID", DLPCollect.GetRFLClassSchema(true), "Attachments");
				MemberSchema.ParentEntry.Tags["gemini::generated"] = "true";
				// These tags are the reverse of the parent's side, which tags Attachments as multi
				// with a single reverse, so each attachment row has one parent and a parent has
				// many rows.
				MemberSchema.ParentEntry.Tags["gemini::reftype"] = "single";
				MemberSchema.ParentEntry.Tags["gemini::reversereftype"] = "multi";

				_schema.Complete = true;
			}
		}
	
		#endregion ClassSchema implementation

    
		#region Properties
		/// <summary>
		///Identifies the Attachmentcategory of the analysis, e.g. OfficeDocuments, ExecutableCode, ArchiveFiles or Images.
		/// </summary>
		public string CategoryID
		{
			get
			{
				return m_wstrCategoryID;
			}
			set 
			{
				// SetChanged runs before the assignment so that it still sees the old value in the
				// field. The same order is kept in every setter below.
				SetChanged(MemberSchema.CategoryID,m_wstrCategoryID,value);
				m_wstrCategoryID = value;
			}
		}
    
		/// <summary>
		///The amount of Attachments of this category.
		/// </summary>
		public long Count
		{
			get
			{
				return m_lngCount;
			}
			set 
			{
				SetChanged(MemberSchema.Count,m_lngCount,value);
				m_lngCount = value;
			}
		}
    
		/// <summary>
		///The amount of Attachments of this category.
		/// </summary>
		public long CountMax
		{
			get
			{
				return m_lngCountMax;
			}
			set 
			{
				SetChanged(MemberSchema.CountMax,m_lngCountMax,value);
				m_lngCountMax = value;
			}
		}
    
		/// <summary>
		///The amount of Attachments of this category.
		/// </summary>
		public long CountMin
		{
			get
			{
				return m_lngCountMin;
			}
			set 
			{
				SetChanged(MemberSchema.CountMin,m_lngCountMin,value);
				m_lngCountMin = value;
			}
		}
    
		/// <summary>
		///The Attachmentsize in bytes.
		/// </summary>
		public long Size
		{
			get
			{
				return m_gfsSize;
			}
			set 
			{
				SetChanged(MemberSchema.Size,m_gfsSize,value);
				m_gfsSize = value;
			}
		}
    
		/// <summary>
		///The Attachmentsize in bytes.
		/// </summary>
		public long SizeMax
		{
			get
			{
				return m_gfsSizeMax;
			}
			set 
			{
				SetChanged(MemberSchema.SizeMax,m_gfsSizeMax,value);
				m_gfsSizeMax = value;
			}
		}
    
		/// <summary>
		///The Attachmentsize in bytes.
		/// </summary>
		public long SizeMin
		{
			get
			{
				return m_gfsSizeMin;
			}
			set 
			{
				SetChanged(MemberSchema.SizeMin,m_gfsSizeMin,value);
				m_gfsSizeMin = value;
			}
		}
    
		/// <summary>
		/// Implementation of unidirectional single cardinality relationship.
		/// </summary>
		public DLPCollect ParentEntry
		{
			get
			{
				// Only the numeric ID is kept in the object, and the parent object is looked up
				// from it in DBContext on each read.
				return Contexts.GetInstance<DLPCollect>(DBContext, m_refParentEntry);
			}
			set
			{
				// The object is reduced to its ID through Contexts.GetObjectID, so this setter and
				// ParentEntry_RefID both end up writing the same field.
				long refID=Contexts.GetObjectID(value);
				SetChanged(MemberSchema.ParentEntry,m_refParentEntry,refID);
				m_refParentEntry = refID;
			}
		}
		
    /// <summary>
    /// The ID of the referenced object.
    /// </summary>
    public long ParentEntry_RefID
    {
		get
		{
			return m_refParentEntry;
		}
		set
		{
			// It reports against the same MemberSchema.ParentEntry element as the object setter,
			// so a change made through either property is tracked as one column.
			SetChanged(MemberSchema.ParentEntry,m_refParentEntry,value);
			m_refParentEntry = value;
		}
    }

		
		#endregion Properties



		#region Constructor
		public DLPCollectAtta()
		{
			m_wstrCategoryID = "";
			m_lngCount = 0;
			m_lngCountMax = 0;
			m_lngCountMin = 0;
			m_gfsSize = 0;
			m_gfsSizeMax = 0;
			m_gfsSizeMin = 0;
			// The parent reference starts at 0 until a parent is assigned, and the string starts
			// empty rather than null.
			m_refParentEntry = 0;
		}

		public DLPCollectAtta(DLPCollectAtta other) : base(other)
		{
			m_wstrCategoryID = other.m_wstrCategoryID;
			m_lngCount = other.m_lngCount;
			m_lngCountMax = other.m_lngCountMax;
			m_lngCountMin = other.m_lngCountMin;
			m_gfsSize = other.m_gfsSize;
			m_gfsSizeMax = other.m_gfsSizeMax;
			m_gfsSizeMin = other.m_gfsSizeMin;
		}
		#endregion Constructor

		#region Schema access
		
		public static SellenorRFLSchema ClassSchema
		{
			get
			{ 
				// It requests full initialization, so reading this property always yields a schema
				// that has its elements and parent set.
				return GetRFLClassSchema(false);
			}
		}

		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema; 
		}

		/// <summary>
		/// It returns the static field as it is, without running InitSchema, so the instance view
		/// depends on the schema having been initialized elsewhere first.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{ 
				return _schema;
			}
		}
		#endregion Schema access
    
		public DLPCollectAtta Clone()
		{
			// The cast holds because the override below always builds a DLPCollectAtta.
			return (DLPCollectAtta)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			// The copy goes through the copy constructor, which also passes the source to the base
			// copy constructor.
			return new DLPCollectAtta(this);
		}

		/// <summary>
		/// This is the factory handed to SellenorRFLSchema.Create, used to build empty instances
		/// from the schema.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new DLPCollectAtta();
		}

	}

}
