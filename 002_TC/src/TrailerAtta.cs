///////////////////////////////////////////////////////////////////////////
// C# Class: TrailerAtta
// (generated with GEMINI - transport edition)
///////////////////////////////////////////////////////////////////////////

using System.Collections.Generic;
using System.Diagnostics;

using MelvoRa.Gemini;

///////////////////////////////////////////////////////////////////////////
namespace TC
{
     /// <summary>
     /// Represents a stored attachment record with plain text, number and flag fields, a single
     /// reference to a TrailerAttaCategory kept as a numeric ID, and a many-to-many link to
     /// JobTrailer objects held through MNTrJob_TrAtta. Each property setter passes the old and new
     /// value to SetChanged before it overwrites the field. The static schema is built lazily by
     /// InitSchema, reached through ClassSchema or GetRFLClassSchema. The MemberSchema elements
     /// that InitSchema fills are the ones the setters and relation calls pass on, so the schema
     /// must be filled before those members are used.
     /// </summary>
     public class TrailerAtta : SellenorDBEntityTC 
    {
    	#region " member schema "

        /// <summary>
        /// RFL class member schema.
        /// </summary>
        /// --------------------------------------------------------------------
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
        	#region " properties "

            /// <summary>
            /// Each element stays null until InitSchema runs with ignoreInitialization false, and
            /// the setters below pass these elements to SetChanged, so they rely on that call
            /// having happened.
            /// </summary>
            public static SellenorRFLSchemaElement AttachmentName 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement AttachmentType 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement CategoryName 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement Comment 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement CustomAttaType 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement DisplayName 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement NeedsResolving 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement isTemplate 
            { 
            	get; internal set; 
            }
            public static SellenorRFLSchemaElement AttachmentCategory 
            { 
            	get; internal set; 
            }
            /// <summary>
            /// Jobs has no backing field; it names the MN relation that the Jobs property reads and
            /// writes through Contexts.
            /// </summary>
            public static SellenorRFLSchemaElement Jobs { get; internal set; }
			#endregion
        }

        #endregion
        #region " schema "

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrAttachmentName;
        /// <summary>
        /// Holds the attachment type as a raw long; the schema tags it with the enum type name
        /// TrailerAttaType, but this class does no conversion.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuAttachmentType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrCategoryName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrComment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrCustomAttaType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnNeedsResolving;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnisTemplate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refAttachmentCategory;

		/// <summary>
		/// Shared by all instances; it is created empty on the first InitSchema call and filled
		/// once, and Complete marks the filled state.
		/// </summary>
		private static SellenorRFLSchema _schema;
        /// <summary>
        /// Works in two steps so other classes can hold this schema without filling it: with
        /// ignoreInitialization true only the empty shell is created, and with false the parent,
        /// tags and elements are added once. This class and TrailerAttaCategory each request the
        /// other's schema with true while building their relation elements, so neither fill
        /// triggers the other and no element is added twice.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(CreateRFL, "tatt", "TrailerAtta",
					"urn:schemas:group-ag:content-classes:traileratta", "TrailerAtta", typeof(TrailerAtta).Namespace);
			}
			// Complete is set only at the end, so a call that re-entered here before then would
			// add every element a second time.
			if (!ignoreInitialization && _schema.Complete == false)
			{
				// Passing false makes the base schema fully built before it becomes the parent.
				_schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "tatt";
				_schema.Tags["language"] = "lss";
				
				MemberSchema.AttachmentName = _schema.AddSchemaElement(typeof(string), "AttachmentName");
				
				MemberSchema.AttachmentType = _schema.AddSchemaElement(typeof(long), "AttachmentType");
				MemberSchema.AttachmentType.Tags["gemini::enumtypename"] = "TrailerAttaType";
				
				MemberSchema.CategoryName = _schema.AddSchemaElement(typeof(string), "CategoryName");
				
				MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment");
				// Comment and DisplayName carry extra edit and language tags that are read
				// elsewhere; this class does not use them.
				MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
				MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
				
				MemberSchema.CustomAttaType = _schema.AddSchemaElement(typeof(string), "CustomAttaType");
				
				MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName");
				MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
				
				MemberSchema.NeedsResolving = _schema.AddSchemaElement(typeof(bool), "NeedsResolving");
				
				MemberSchema.isTemplate = _schema.AddSchemaElement(typeof(bool), "isTemplate");
				
				// The reference is stored under the column name AttachmentCategory_RefID and
				// paired with the Attachments element of TrailerAttaCategory. Single on this side
				// and multi on the reverse means one category per attachment and many attachments
				// per category. Only the category schema's shell is needed here, hence true.
				MemberSchema.AttachmentCategory = _schema.AddRelationSchemaElement(typeof(TrailerAttaCategory), "AttachmentCategory_RefID", TrailerAttaCategory.GetRFLClassSchema(true), "Attachments");
				MemberSchema.AttachmentCategory.Tags["gemini::generated"] = "true";
				MemberSchema.AttachmentCategory.Tags["gemini::reftype"] = "single";
				MemberSchema.AttachmentCategory.Tags["gemini::reversereftype"] = "multi";
				
				// Pure relation with no column on this class: links run through MNTrJob_TrAtta,
				// whose TrAtta reference points at this object and whose TrJob reference points at
				// the job.
				MemberSchema.Jobs = _schema.AddPureRelationElement("Jobs", MNTrJob_TrAtta.GetRFLClassSchema(true), "TrAtta", "TrJob");
				MemberSchema.Jobs.Tags["classkey"] = "jobattatr";
				MemberSchema.Jobs.Tags["mntablename"] = "MNTrJob_TrAtta";
				MemberSchema.Jobs.Tags["mnreferencename"] = "TrAtta";
				MemberSchema.Jobs.Tags["gemini::reftype"] = "multi";
				MemberSchema.Jobs.Tags["gemini::reversereftype"] = "mn";

				_schema.Complete = true;
			}
		}

		public string AttachmentName 
		{
			get { return m_wstrAttachmentName; }
			set
			{
				// The old value is passed before the field is overwritten; swapping the two lines
				// would report the new value as both old and new. The same order holds in every
				// setter below.
				SetChanged(MemberSchema.AttachmentName, m_wstrAttachmentName, value);
				m_wstrAttachmentName = value;
			}
		}
		public long AttachmentType 
		{
			get { return m_enuAttachmentType; }
			set
			{
				SetChanged(MemberSchema.AttachmentType, m_enuAttachmentType, value);
				m_enuAttachmentType = value;
			}
		}
		public string CategoryName 
		{
			get { return m_wstrCategoryName; }
			set
			{
				SetChanged(MemberSchema.CategoryName, m_wstrCategoryName, value);
				m_wstrCategoryName = value;
			}
		}
		public string Comment 
		{
			get { return m_wstrComment; }
			set
			{
				SetChanged(MemberSchema.Comment, m_wstrComment, value);
				m_wstrComment = value;
			}
		}
		public string CustomAttaType 
		{
			get { return m_wstrCustomAttaType; }
			set
			{
				SetChanged(MemberSchema.CustomAttaType, m_wstrCustomAttaType, value);
				m_wstrCustomAttaType = value;
			}
		}
		public string DisplayName 
		{
			get { return m_wstrDisplayName; }
			set
			{
				SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
				m_wstrDisplayName = value;
			}
		}
		public bool NeedsResolving 
		{
			get { return m_blnNeedsResolving; }
			set
			{
				SetChanged(MemberSchema.NeedsResolving, m_blnNeedsResolving, value);
				m_blnNeedsResolving = value;
			}
		}
		public bool isTemplate 
		{
			get { return m_blnisTemplate; }
			set
			{
				SetChanged(MemberSchema.isTemplate, m_blnisTemplate, value);
				m_blnisTemplate = value;
			}
		}
		public TrailerAttaCategory AttachmentCategory 
		{
			get 
			{ 
				// Resolved from the stored ID in this object's DBContext on every read; nothing is
				// cached in this class.
				return Contexts.GetInstance<TrailerAttaCategory>(DBContext, m_refAttachmentCategory); 
			}
			set
			{
                // The object is reduced to its ID, so only the ID is kept and a later read fetches
                // the object again from DBContext.
                long lngID = Contexts.GetObjectID(value);
				SetChanged(MemberSchema.AttachmentCategory, m_refAttachmentCategory, lngID);
				m_refAttachmentCategory = lngID;
			}
		}
		/// <summary>
		/// Uses the same schema element as AttachmentCategory, so a change through either property
		/// is reported as a change to AttachmentCategory.
		/// </summary>
		public long AttachmentCategory_RefID 
		{
			get { return m_refAttachmentCategory; }
			set
			{
				SetChanged(MemberSchema.AttachmentCategory, m_refAttachmentCategory, value);
				m_refAttachmentCategory = value;
			}
		}

        /// <summary>
        /// The getter loads the linked jobs through the MN table using this object's ObjectID. The
        /// setter hands the given collection to MaintainInstancesMN in Set mode, while JobsAdd
        /// and JobsRemove pass Add and Remove explicitly.
        /// </summary>
        public SellenorDBCollection<JobTrailer> Jobs
        {
			get 
			{ 
				// Looks up MN rows whose TrAtta reference equals this object's ObjectID and
				// returns the JobTrailer objects on their TrJob side; no field keeps the
				// collection, so each read calls GetInstancesMN again.
				return Contexts.GetInstancesMN<JobTrailer, MNTrJob_TrAtta>(DBContext, MNTrJob_TrAtta.GetRFLClassSchema(true), MNTrJob_TrAtta.MemberSchema.TrAtta, ObjectID, MNTrJob_TrAtta.MemberSchema.TrJob); 
			}
			set
			{
				Contexts.MaintainInstancesMN<JobTrailer>(DBContext, value, MNTrJob_TrAtta.GetRFLClassSchema(true), MNTrJob_TrAtta.MemberSchema.TrAtta, ObjectID, MNTrJob_TrAtta.MemberSchema.TrJob, Contexts.MaintenanceMode.Set);
			}
        }
		
		public void JobsAdd(SellenorDBCollection<JobTrailer> others)
		{
			Contexts.MaintainInstancesMN<JobTrailer>(DBContext, others, MNTrJob_TrAtta.GetRFLClassSchema(true), MNTrJob_TrAtta.MemberSchema.TrAtta, ObjectID, MNTrJob_TrAtta.MemberSchema.TrJob, Contexts.MaintenanceMode.Add);
		}

		public void JobsRemove(SellenorDBCollection<JobTrailer> others)
		{
			Contexts.MaintainInstancesMN<JobTrailer>(DBContext, others, MNTrJob_TrAtta.GetRFLClassSchema(true), MNTrJob_TrAtta.MemberSchema.TrAtta, ObjectID, MNTrJob_TrAtta.MemberSchema.TrJob, Contexts.MaintenanceMode.Remove);
		}

		#region " constructor "

		/// <summary>
		/// Strings start as empty strings rather than null, numbers at 0 and flags at false.
		/// </summary>
		public TrailerAtta() : base() 
		{
			m_wstrAttachmentName = "";
			m_enuAttachmentType = 0;
			m_wstrCategoryName = "";
			m_wstrComment = "";
			m_wstrCustomAttaType = "";
			m_wstrDisplayName = "";
			m_blnNeedsResolving = false;
			m_blnisTemplate = false;
			m_refAttachmentCategory = 0;
		}

		/// <summary>
		/// Copy constructor for RFL reflection support. Handles base class members correctly.
		/// </summary>
		/// <param name="other">TrailerAtta object to copy.</param>
		public TrailerAtta(TrailerAtta other) : base(other)
		{
			// Copies field values directly instead of going through the setters, so the copy makes
			// no SetChanged calls.
			m_wstrAttachmentName = other.m_wstrAttachmentName;
			m_enuAttachmentType = other.m_enuAttachmentType;
			m_wstrCategoryName = other.m_wstrCategoryName;
			m_wstrComment = other.m_wstrComment;
			m_wstrCustomAttaType = other.m_wstrCustomAttaType;
			m_wstrDisplayName = other.m_wstrDisplayName;
			m_blnNeedsResolving = other.m_blnNeedsResolving;
			m_blnisTemplate = other.m_blnisTemplate;
		}
		#endregion

		#region " schema retrieval "

		/// <summary>
		/// Gets the RFL class schema.
		/// </summary>
		
		public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

		/// <summary>
		/// Gets the RFL class schema.
		/// This method may return null if the schema has not been created yet.
		/// </summary>
		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			// InitSchema runs first, so with false the returned schema is filled, while with true
			// it may be only the shell.
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// See <see cref="SellenorReflection.Schema"/>.
		/// </summary>
		public override SellenorRFLSchema Schema { get { return _schema; } }

		#endregion

		#region " instance creation "

		/// <summary>
		/// Clone method/intercepted copy ctor.
		/// </summary>
		public new TrailerAtta Clone()
		{
			// CloneRFL is virtual, so on a TrailerAttaBinary instance it runs that class's
			// override, and the cast to TrailerAtta still holds.
			return (TrailerAtta)this.CloneRFL();
		}

		/// <summary>
		/// See <see cref="SellenorReflection.CloneRFL"/>.
		/// </summary>
		public override SellenorReflection CloneRFL() { return new TrailerAtta(this); }
		/// <summary>
		/// Factory passed to SellenorRFLSchema.Create so the schema can make new instances.
		/// </summary>
		private static SellenorReflection CreateRFL() { return new TrailerAtta(); }

		#endregion
		#endregion
	}
}
