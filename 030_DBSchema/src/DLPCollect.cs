namespace DBSchema
{
	using System;
	using MelvoRa.Cymerel;
	using MelvoRa.Gemini;

	/// <summary>
	/// One collection run of the mail statistics: time span, server, sender and counts and sizes of
	/// mails, bodies and recipients, each as a total with minimum and maximum. Each run owns its
	/// per-category attachment entries.
	/// </summary>
	public class DLPCollect : SellenorDBEntity
	{
		#region MemberSchema
	
		public new class MemberSchema : SellenorDBEntity.MemberSchema
		{
			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.AttachmentCount"/>.
			/// </summary>
			public static SellenorRFLSchemaElement AttachmentCount { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.AttachmentCountMax"/>.
			/// </summary>
			public static SellenorRFLSchemaElement AttachmentCountMax { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.AttachmentCountMin"/>.
			/// </summary>
			public static SellenorRFLSchemaElement AttachmentCountMin { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.BodySize"/>.
			/// </summary>
			public static SellenorRFLSchemaElement BodySize { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.BodySizeMax"/>.
			/// </summary>
			public static SellenorRFLSchemaElement BodySizeMax { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.BodySizeMin"/>.
			/// </summary>
			public static SellenorRFLSchemaElement BodySizeMin { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.CollectBegin"/>.
			/// </summary>
			public static SellenorRFLSchemaElement CollectBegin { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.CollectConfigID"/>.
			/// </summary>
			public static SellenorRFLSchemaElement CollectConfigID { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.CollectEnd"/>.
			/// </summary>
			public static SellenorRFLSchemaElement CollectEnd { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.MailCount"/>.
			/// </summary>
			public static SellenorRFLSchemaElement MailCount { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.MailSize"/>.
			/// </summary>
			public static SellenorRFLSchemaElement MailSize { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.MailSizeMax"/>.
			/// </summary>
			public static SellenorRFLSchemaElement MailSizeMax { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.MailSizeMin"/>.
			/// </summary>
			public static SellenorRFLSchemaElement MailSizeMin { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.RecipientCount"/>.
			/// </summary>
			public static SellenorRFLSchemaElement RecipientCount { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.RecipientCountMax"/>.
			/// </summary>
			public static SellenorRFLSchemaElement RecipientCountMax { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.RecipientCountMin"/>.
			/// </summary>
			public static SellenorRFLSchemaElement RecipientCountMin { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.Sender"/>.
			/// </summary>
			public static SellenorRFLSchemaElement Sender { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.Server"/>.
			/// </summary>
			public static SellenorRFLSchemaElement Server { get; internal set; }

			/// <summary>
			/// Schema element for <see cref="DBSchema.DLPCollect.Attachments"/>.
			/// </summary>
			public static SellenorRFLSchemaElement Attachments { get; internal set; }
		}

		#endregion
	
		#region member variables
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngAttachmentCount;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngAttachmentCountMax;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngAttachmentCountMin;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsBodySize;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsBodySizeMax;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsBodySizeMin;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datCollectBegin;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrCollectConfigID;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private SellenorDateTime m_datCollectEnd;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngMailCount;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsMailSize;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsMailSizeMax;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_gfsMailSizeMin;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngRecipientCount;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngRecipientCountMax;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_lngRecipientCountMin;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrSender;
	
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private string m_wstrServer;
	
		#endregion
	
		#region ClassSchema implementation
	
		/// <summary>
		/// The Schema for instances of type DLPCollect.
		/// </summary>
		private static SellenorRFLSchema _schema;

		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				// The schema object is created even when initialization is skipped, so that
				// another class resolving a relation to this one always gets a non-null schema
				// reference. Members are added only later.
				_schema = SellenorRFLSchema.Create(CreateRFL, "dlpcollect", "DLPCollect", @"urn:schemas:group-ag:content-classes:dlpcollect","DLPCollect", typeof(DLPCollect).Namespace);
			}
			
			// Passing true to GetRFLClassSchema only creates the bare schema. DLPCollectAtta calls
			// it that way for its ParentEntry relation while this class may still be initializing
			// itself. The Complete flag keeps the members from being added twice once a full call
			// runs.
			if(!ignoreInitialization && !_schema.Complete)
			{
				_schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
				_schema.Tags["dbbased"] = "dlp";
				_schema.Tags["classkey"] = "dlpcollect";
				MemberSchema.AttachmentCount = _schema.AddSchemaElement(typeof(long), "AttachmentCount", 0);
				MemberSchema.AttachmentCountMax = _schema.AddSchemaElement(typeof(long), "AttachmentCountMax", 0);
				MemberSchema.AttachmentCountMin = _schema.AddSchemaElement(typeof(long), "AttachmentCountMin", 0);
				MemberSchema.BodySize = _schema.AddSchemaElement(typeof(long), "BodySize", 0);
				MemberSchema.BodySizeMax = _schema.AddSchemaElement(typeof(long), "BodySizeMax", 0);
				MemberSchema.BodySizeMin = _schema.AddSchemaElement(typeof(long), "BodySizeMin", 0);
				MemberSchema.CollectBegin = _schema.AddSchemaElement(typeof(SellenorDateTime), "CollectBegin", 0);
				MemberSchema.CollectConfigID = _schema.AddSchemaElement(typeof(string), "CollectConfigID", 0);
				// The DBSize tags give the column widths: 50 for the config ID and server, 150 for
				// the sender. Longer values are not cut short by these setters.
				MemberSchema.CollectConfigID.Tags["DBSize"] = "50";
				MemberSchema.CollectEnd = _schema.AddSchemaElement(typeof(SellenorDateTime), "CollectEnd", 0);
				MemberSchema.MailCount = _schema.AddSchemaElement(typeof(long), "MailCount", 0);
				MemberSchema.MailSize = _schema.AddSchemaElement(typeof(long), "MailSize", 0);
				MemberSchema.MailSizeMax = _schema.AddSchemaElement(typeof(long), "MailSizeMax", 0);
				MemberSchema.MailSizeMin = _schema.AddSchemaElement(typeof(long), "MailSizeMin", 0);
				MemberSchema.RecipientCount = _schema.AddSchemaElement(typeof(long), "RecipientCount", 0);
				MemberSchema.RecipientCountMax = _schema.AddSchemaElement(typeof(long), "RecipientCountMax", 0);
				MemberSchema.RecipientCountMin = _schema.AddSchemaElement(typeof(long), "RecipientCountMin", 0);
				MemberSchema.Sender = _schema.AddSchemaElement(typeof(string), "Sender", 0);
				MemberSchema.Sender.Tags["DBSize"] = "150";
				MemberSchema.Server = _schema.AddSchemaElement(typeof(string), "Server", 0);
				MemberSchema.Server.Tags["DBSize"] = "50";
				// Attachments has no column of its own. It is resolved through the ParentEntry
				// reference on DLPCollectAtta, so the name given here must match that member
				// exactly.
				MemberSchema.Attachments = _schema.AddPureRelationElement("Attachments", DLPCollectAtta.GetRFLClassSchema(true), @"ParentEntry", String.Empty);
				MemberSchema.Attachments.Tags["oppositereferencename"] = "ParentEntry";
				// Containment marks the attachment entries as owned by this run rather than merely
				// referenced.
				MemberSchema.Attachments.Tags["gemini::containment"] = "true";
				MemberSchema.Attachments.Tags["gemini::reftype"] = "multi";
				MemberSchema.Attachments.Tags["gemini::reversereftype"] = "single";

				// Complete is set only after every element is added, so a second call never
				// repeats the AddSchemaElement calls.
				_schema.Complete = true;
			}
		}
	
		#endregion ClassSchema implementation

    
		#region Properties
		/// <summary>
		///Are there any Attachments - will be filled/updated by the collector process. Is intended for the front-end to enable attachment analysis related functionality only.
		/// </summary>
		public long AttachmentCount
		{
			get
			{
				return m_lngAttachmentCount;
			}
			set 
			{
				// The change is recorded against the old value before the field is overwritten, so
				// the tracker sees both old and new. Every setter below keeps this order.
				SetChanged(MemberSchema.AttachmentCount,m_lngAttachmentCount,value);
				m_lngAttachmentCount = value;
			}
		}
    
		/// <summary>
		///Are there any Attachments - will be filled/updated by the collector process. Is intended for the front-end to enable attachment analysis related functionality only.
		/// </summary>
		public long AttachmentCountMax
		{
			get
			{
				return m_lngAttachmentCountMax;
			}
			set 
			{
				SetChanged(MemberSchema.AttachmentCountMax,m_lngAttachmentCountMax,value);
				m_lngAttachmentCountMax = value;
			}
		}
    
		/// <summary>
		///Are there any Attachments - will be filled/updated by the collector process. Is intended for the front-end to enable attachment analysis related functionality only.
		/// </summary>
		public long AttachmentCountMin
		{
			get
			{
				return m_lngAttachmentCountMin;
			}
			set 
			{
				SetChanged(MemberSchema.AttachmentCountMin,m_lngAttachmentCountMin,value);
				m_lngAttachmentCountMin = value;
			}
		}
    
		/// <summary>
		///BodySize in bytes. Will be used in attachment analysis. Maintained by collector daemon.
		/// </summary>
		public long BodySize
		{
			get
			{
				return m_gfsBodySize;
			}
			set 
			{
				SetChanged(MemberSchema.BodySize,m_gfsBodySize,value);
				m_gfsBodySize = value;
			}
		}
    
		/// <summary>
		///BodySize in bytes. Will be used in attachment analysis. Maintained by collector daemon.
		/// </summary>
		public long BodySizeMax
		{
			get
			{
				return m_gfsBodySizeMax;
			}
			set 
			{
				SetChanged(MemberSchema.BodySizeMax,m_gfsBodySizeMax,value);
				m_gfsBodySizeMax = value;
			}
		}
    
		/// <summary>
		///BodySize in bytes. Will be used in attachment analysis. Maintained by collector daemon.
		/// </summary>
		public long BodySizeMin
		{
			get
			{
				return m_gfsBodySizeMin;
			}
			set 
			{
				SetChanged(MemberSchema.BodySizeMin,m_gfsBodySizeMin,value);
				m_gfsBodySizeMin = value;
			}
		}
    
		/// <summary>
		///The begin of the currently collected record series.
		/// </summary>
		public SellenorDateTime CollectBegin
		{
			get
			{
				return m_datCollectBegin;
			}
			set 
			{
				// A run that has not yet started or ended keeps SellenorDateTime.InvalidDateTime, as
				// set by the constructor, rather than a real time.
				SetChanged(MemberSchema.CollectBegin,m_datCollectBegin,value);
				m_datCollectBegin = value;
			}
		}
    
		/// <summary>
		///Identify the currently collected record series. references a row in the DLPCollectConfig table.
		/// </summary>
		public string CollectConfigID
		{
			get
			{
				return m_wstrCollectConfigID;
			}
			set 
			{
				SetChanged(MemberSchema.CollectConfigID,m_wstrCollectConfigID,value);
				m_wstrCollectConfigID = value;
			}
		}
    
		/// <summary>
		///The end of the currently collected record series.
		/// </summary>
		public SellenorDateTime CollectEnd
		{
			get
			{
				return m_datCollectEnd;
			}
			set 
			{
				SetChanged(MemberSchema.CollectEnd,m_datCollectEnd,value);
				m_datCollectEnd = value;
			}
		}
    
		/// <summary>
		///Is intended to display statistics - maintained by the collector. Can be used by an UI to filter interesting collectors only.
		/// </summary>
		public long MailCount
		{
			get
			{
				return m_lngMailCount;
			}
			set 
			{
				SetChanged(MemberSchema.MailCount,m_lngMailCount,value);
				m_lngMailCount = value;
			}
		}
    
		/// <summary>
		///is intended to display statistics - maintained by the collector. Can be used by an UI to filter interesting collectors only.
		/// </summary>
		public long MailSize
		{
			get
			{
				return m_gfsMailSize;
			}
			set 
			{
				SetChanged(MemberSchema.MailSize,m_gfsMailSize,value);
				m_gfsMailSize = value;
			}
		}
    
		/// <summary>
		///is intended to display statistics - maintained by the collector. Can be used by an UI to filter interesting collectors only.
		/// </summary>
		public long MailSizeMax
		{
			get
			{
				return m_gfsMailSizeMax;
			}
			set 
			{
				SetChanged(MemberSchema.MailSizeMax,m_gfsMailSizeMax,value);
				m_gfsMailSizeMax = value;
			}
		}
    
		/// <summary>
		///is intended to display statistics - maintained by the collector. Can be used by an UI to filter interesting collectors only.
		/// </summary>
		public long MailSizeMin
		{
			get
			{
				return m_gfsMailSizeMin;
			}
			set 
			{
				SetChanged(MemberSchema.MailSizeMin,m_gfsMailSizeMin,value);
				m_gfsMailSizeMin = value;
			}
		}
    
		/// <summary>
		///Is intended to display statistics - maintained by the collector. Can be used by an UI to search interesting collectors only. Is the amount of all sent mails (all recipients in to;cc;bcc).
		/// </summary>
		public long RecipientCount
		{
			get
			{
				return m_lngRecipientCount;
			}
			set 
			{
				SetChanged(MemberSchema.RecipientCount,m_lngRecipientCount,value);
				m_lngRecipientCount = value;
			}
		}
    
		/// <summary>
		///Is intended to display statistics - maintained by the collector. Can be used by an UI to search interesting collectors only. Is the amount of all sent mails (all recipients in to;cc;bcc).
		/// </summary>
		public long RecipientCountMax
		{
			get
			{
				return m_lngRecipientCountMax;
			}
			set 
			{
				SetChanged(MemberSchema.RecipientCountMax,m_lngRecipientCountMax,value);
				m_lngRecipientCountMax = value;
			}
		}
    
		/// <summary>
		///Is intended to display statistics - maintained by the collector. Can be used by an UI to search interesting collectors only. Is the amount of all sent mails (all recipients in to;cc;bcc).
		/// </summary>
		public long RecipientCountMin
		{
			get
			{
				return m_lngRecipientCountMin;
			}
			set 
			{
				SetChanged(MemberSchema.RecipientCountMin,m_lngRecipientCountMin,value);
				m_lngRecipientCountMin = value;
			}
		}
    
		/// <summary>
		///Is intended to display statistics - maintained by the collector. Can be used by an UI to filter interesting collectors only.
		/// </summary>
		public string Sender
		{
			get
			{
				return m_wstrSender;
			}
			set 
			{
				SetChanged(MemberSchema.Sender,m_wstrSender,value);
				m_wstrSender = value;
			}
		}
    
		/// <summary>
		///Is intended to display statistics - maintained by the collector. Can be used by an UI to filter interesting collectors only.
		/// </summary>
		public string Server
		{
			get
			{
				return m_wstrServer;
			}
			set 
			{
				SetChanged(MemberSchema.Server,m_wstrServer,value);
				m_wstrServer = value;
			}
		}

		
		/// <summary>
		/// Implementation of unidirectional multiple cardinality relationship.
		/// </summary>
		public SellenorDBCollection<DLPCollectAtta> Attachments
		{
			get
			{
				// Each read runs a lookup by this run's ObjectID. The collection returned is not
				// cached in this object.
				return Contexts.GetInstances<DLPCollectAtta>(DBContext, DLPCollectAtta.MemberSchema.ParentEntry, ObjectID );
			}
			set
			{
				// Replace mode sets the run's attachment set to the given collection. Add and
				// Remove below change it by the given entries only.
				Contexts.MaintainInstances<DLPCollectAtta>(DBContext, value, DLPCollectAtta.GetRFLClassSchema(true), DLPCollectAtta.MemberSchema.ParentEntry, ObjectID, Contexts.MaintenanceMode.Set );
			}
		}
		
		public void AttachmentsAdd(SellenorDBCollection<DLPCollectAtta> others)
		{
			Contexts.MaintainInstances<DLPCollectAtta>(DBContext, others, DLPCollectAtta.GetRFLClassSchema(true), DLPCollectAtta.MemberSchema.ParentEntry, ObjectID, Contexts.MaintenanceMode.Add );
		}
		
		public void AttachmentsRemove(SellenorDBCollection<DLPCollectAtta> others)
		{
			Contexts.MaintainInstances<DLPCollectAtta>(DBContext, others, DLPCollectAtta.GetRFLClassSchema(true), DLPCollectAtta.MemberSchema.ParentEntry, ObjectID, Contexts.MaintenanceMode.Remove );
		}
		#endregion Properties



		#region Constructor
		/// <summary>
		/// All counters and sizes start at 0 and strings start empty rather than null. Unset begin
		/// and end times hold SellenorDateTime.InvalidDateTime.
		/// </summary>
		public DLPCollect()
		{
			m_lngAttachmentCount = 0;
			m_lngAttachmentCountMax = 0;
			m_lngAttachmentCountMin = 0;
			m_gfsBodySize = 0;
			m_gfsBodySizeMax = 0;
			m_gfsBodySizeMin = 0;
			m_datCollectBegin = SellenorDateTime.InvalidDateTime;
			m_wstrCollectConfigID = "";
			m_datCollectEnd = SellenorDateTime.InvalidDateTime;
			m_lngMailCount = 0;
			m_gfsMailSize = 0;
			m_gfsMailSizeMax = 0;
			m_gfsMailSizeMin = 0;
			m_lngRecipientCount = 0;
			m_lngRecipientCountMax = 0;
			m_lngRecipientCountMin = 0;
			m_wstrSender = "";
			m_wstrServer = "";
		}

		/// <summary>
		/// The copy takes only the scalar fields. Attachments are not copied, because they are
		/// looked up by ObjectID on each read.
		/// </summary>
		public DLPCollect(DLPCollect other) : base(other)
		{
			m_lngAttachmentCount = other.m_lngAttachmentCount;
			m_lngAttachmentCountMax = other.m_lngAttachmentCountMax;
			m_lngAttachmentCountMin = other.m_lngAttachmentCountMin;
			m_gfsBodySize = other.m_gfsBodySize;
			m_gfsBodySizeMax = other.m_gfsBodySizeMax;
			m_gfsBodySizeMin = other.m_gfsBodySizeMin;
			m_datCollectBegin = other.m_datCollectBegin;
			m_wstrCollectConfigID = other.m_wstrCollectConfigID;
			m_datCollectEnd = other.m_datCollectEnd;
			m_lngMailCount = other.m_lngMailCount;
			m_gfsMailSize = other.m_gfsMailSize;
			m_gfsMailSizeMax = other.m_gfsMailSizeMax;
			m_gfsMailSizeMin = other.m_gfsMailSizeMin;
			m_lngRecipientCount = other.m_lngRecipientCount;
			m_lngRecipientCountMax = other.m_lngRecipientCountMax;
			m_lngRecipientCountMin = other.m_lngRecipientCountMin;
			m_wstrSender = other.m_wstrSender;
			m_wstrServer = other.m_wstrServer;
		}
		#endregion Constructor

		#region Schema access
		
		/// <summary>
		/// Reading ClassSchema always forces full schema initialization, whereas
		/// GetRFLClassSchema(true) may return a schema whose members are still unset.
		/// </summary>
		public static SellenorRFLSchema ClassSchema
		{
			get
			{ 
				return GetRFLClassSchema(false);
			}
		}

		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema; 
		}

		/// <summary>
		/// Schema returns the static field directly and does not initialize it. It stays null until
		/// GetRFLClassSchema or ClassSchema has been called.
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{ 
				return _schema;
			}
		}
		#endregion Schema access
    
		/// <summary>
		/// Cloning goes through the copy constructor, so the clone shares no attachment list of its
		/// own.
		/// </summary>
		public DLPCollect Clone()
		{
			return (DLPCollect)CloneRFL();
		}

		public override SellenorReflection CloneRFL()
		{
			return new DLPCollect(this);
		}

		/// <summary>
		/// This is the factory handed to SellenorRFLSchema.Create, used to build empty instances from
		/// the schema.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new DLPCollect();
		}

	}

}
