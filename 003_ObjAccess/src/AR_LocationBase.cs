/*
 * Holds ten long-valued access settings for a location on top of AccessRightRemovable, and
 * registers each setting as an element of the class's reflection schema. InitSchema creates the
 * schema, links the parent schema and adds the ten elements. It stores each element in a static
 * MemberSchema property, and each property setter passes that element to SetChanged. Both
 * constructors set or copy all ten fields. Adding a setting means touching the field, InitSchema,
 * MemberSchema, a property and both constructors together.
 */
using MelvoRa.Gemini;

namespace ObjAccess
{
	public class AR_LocationBase : AccessRightRemovable
	{
		/// <summary>
		/// One schema is shared by every instance of this class. Only InitSchema assigns it.
		/// </summary>
		private static SellenorRFLSchema _schema;

		/// <summary>
		/// This attribute hides the backing fields in the debugger, so only the properties below
		/// are shown.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuBlockItem;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuDeleteItem;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuDownloadAttachment;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuDownloadMail;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuPreviewAttachment;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuPreviewMail;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuReleaseItem;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuRequestItem;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuResendItem;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private long m_enuViewInMonitor;

		/// <summary>
		/// The schema is built in two phases: creation happens once, and the element block runs on
		/// the first call made with false. A call with true returns a schema that has neither
		/// parent nor elements.
		/// </summary>
		private static void InitSchema(bool ignoreInitialization)
		{
			if(_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "arloba", "AR_LocationBase", "urn:schemas:group-ag:content-classes:ar_locationbase", "AR_LocationBase", typeof(AR_LocationBase).Namespace);
			}
			if(!ignoreInitialization && !_schema.Complete)
			{
				// The parent is resolved first. Calling the base with false completes the base
				// schema before this class's elements are added.
				_schema.Parent = AccessRightRemovable.GetRFLClassSchema(false);
				_schema.Tags["classkey"] = "arloba";
				// Each element is registered as type long with default 0L, the same value the
				// constructor assigns. The returned handle is stored in MemberSchema so that the
				// setter can pass it to SetChanged.
				MemberSchema.BlockItem = _schema.AddSchemaElement(typeof(long), "BlockItem", 0L);
				// All ten elements carry the same sqlfield value, "Rights", and the same
				// gemini::enumtypename value, "Access". Only the element name differs between
				// them.
				MemberSchema.BlockItem.Tags["sqlfield"] = "Rights";
				MemberSchema.BlockItem.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.DeleteItem = _schema.AddSchemaElement(typeof(long), "DeleteItem", 0L);
				MemberSchema.DeleteItem.Tags["sqlfield"] = "Rights";
				MemberSchema.DeleteItem.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.DownloadAttachment = _schema.AddSchemaElement(typeof(long), "DownloadAttachment", 0L);
				MemberSchema.DownloadAttachment.Tags["sqlfield"] = "Rights";
				MemberSchema.DownloadAttachment.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.DownloadMail = _schema.AddSchemaElement(typeof(long), "DownloadMail", 0L);
				MemberSchema.DownloadMail.Tags["sqlfield"] = "Rights";
				MemberSchema.DownloadMail.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.PreviewAttachment = _schema.AddSchemaElement(typeof(long), "PreviewAttachment", 0L);
				MemberSchema.PreviewAttachment.Tags["sqlfield"] = "Rights";
				MemberSchema.PreviewAttachment.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.PreviewMail = _schema.AddSchemaElement(typeof(long), "PreviewMail", 0L);
				MemberSchema.PreviewMail.Tags["sqlfield"] = "Rights";
				MemberSchema.PreviewMail.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.ReleaseItem = _schema.AddSchemaElement(typeof(long), "ReleaseItem", 0L);
				MemberSchema.ReleaseItem.Tags["sqlfield"] = "Rights";
				MemberSchema.ReleaseItem.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.RequestItem = _schema.AddSchemaElement(typeof(long), "RequestItem", 0L);
				MemberSchema.RequestItem.Tags["sqlfield"] = "Rights";
				MemberSchema.RequestItem.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.ResendItem = _schema.AddSchemaElement(typeof(long), "ResendItem", 0L);
				MemberSchema.ResendItem.Tags["sqlfield"] = "Rights";
				MemberSchema.ResendItem.Tags["gemini::enumtypename"] = "Access";
				MemberSchema.ViewInMonitor = _schema.AddSchemaElement(typeof(long), "ViewInMonitor", 0L);
				MemberSchema.ViewInMonitor.Tags["sqlfield"] = "Rights";
				MemberSchema.ViewInMonitor.Tags["gemini::enumtypename"] = "Access";
				// Complete is set after every element has been added, so a second call with false
				// skips the block and adds no duplicates.
				_schema.Complete = true;
			}
		}

		/// <summary>
		/// The ten properties share one pattern: the getter returns the backing field, and the
		/// setter calls SetChanged before it assigns the field.
		/// </summary>
		public long BlockItem
		{
			get { return m_enuBlockItem; }

			set
			{
				// SetChanged receives the element handle, the old value and the new value. The
				// field is written only afterwards, so reversing the two lines would pass the new
				// value as the old one. The handle stays null until InitSchema has run with false.
				SetChanged(MemberSchema.BlockItem, m_enuBlockItem, value);
				m_enuBlockItem = value;
			}
		}

		public long DeleteItem
		{
			get { return m_enuDeleteItem; }

			set
			{
				SetChanged(MemberSchema.DeleteItem, m_enuDeleteItem, value);
				m_enuDeleteItem = value;
			}
		}

		public long DownloadAttachment
		{
			get { return m_enuDownloadAttachment; }

			set
			{
				SetChanged(MemberSchema.DownloadAttachment, m_enuDownloadAttachment, value);
				m_enuDownloadAttachment = value;
			}
		}

		public long DownloadMail
		{
			get { return m_enuDownloadMail; }

			set
			{
				SetChanged(MemberSchema.DownloadMail, m_enuDownloadMail, value);
				m_enuDownloadMail = value;
			}
		}

		public long PreviewAttachment
		{
			get { return m_enuPreviewAttachment; }

			set
			{
				SetChanged(MemberSchema.PreviewAttachment, m_enuPreviewAttachment, value);
				m_enuPreviewAttachment = value;
			}
		}

		public long PreviewMail
		{
			get { return m_enuPreviewMail; }

			set
			{
				SetChanged(MemberSchema.PreviewMail, m_enuPreviewMail, value);
				m_enuPreviewMail = value;
			}
		}

		public long ReleaseItem
		{
			get { return m_enuReleaseItem; }

			set
			{
				SetChanged(MemberSchema.ReleaseItem, m_enuReleaseItem, value);
				m_enuReleaseItem = value;
			}
		}

		public long RequestItem
		{
			get { return m_enuRequestItem; }

			set
			{
				SetChanged(MemberSchema.RequestItem, m_enuRequestItem, value);
				m_enuRequestItem = value;
			}
		}

		public long ResendItem
		{
			get { return m_enuResendItem; }

			set
			{
				SetChanged(MemberSchema.ResendItem, m_enuResendItem, value);
				m_enuResendItem = value;
			}
		}

		public long ViewInMonitor
		{
			get { return m_enuViewInMonitor; }

			set
			{
				SetChanged(MemberSchema.ViewInMonitor, m_enuViewInMonitor, value);
				m_enuViewInMonitor = value;
			}
		}

		/// <summary>
		/// All ten fields start at 0L, the default that InitSchema registers for each element.
		/// </summary>
		public AR_LocationBase()
			: base()
		{
			m_enuBlockItem = 0L;
			m_enuDeleteItem = 0L;
			m_enuDownloadAttachment = 0L;
			m_enuDownloadMail = 0L;
			m_enuPreviewAttachment = 0L;
			m_enuPreviewMail = 0L;
			m_enuReleaseItem = 0L;
			m_enuRequestItem = 0L;
			m_enuResendItem = 0L;
			m_enuViewInMonitor = 0L;
		}

		public new static SellenorRFLSchema ClassSchema
		{
			get { return GetRFLClassSchema(false); }
		}

		public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		/// Each static property holds the schema element for the matching instance property. Only
		/// InitSchema assigns them, and they stay null until it has run with false. The internal
		/// setters keep assignment within this assembly.
		/// </summary>
		public new class MemberSchema : AccessRightRemovable.MemberSchema
		{
			public static SellenorRFLSchemaElement BlockItem { get; internal set; }
			public static SellenorRFLSchemaElement DeleteItem { get; internal set; }
			public static SellenorRFLSchemaElement DownloadAttachment { get; internal set; }
			public static SellenorRFLSchemaElement DownloadMail { get; internal set; }
			public static SellenorRFLSchemaElement PreviewAttachment { get; internal set; }
			public static SellenorRFLSchemaElement PreviewMail { get; internal set; }
			public static SellenorRFLSchemaElement ReleaseItem { get; internal set; }
			public static SellenorRFLSchemaElement RequestItem { get; internal set; }
			public static SellenorRFLSchemaElement ResendItem { get; internal set; }
			public static SellenorRFLSchemaElement ViewInMonitor { get; internal set; }

			public MemberSchema()
				: base()
			{
			}
		}

		public override SellenorRFLSchema Schema
		{
			get { return _schema; }
		}

		/// <summary>
		/// base(other) copies the inherited state, and the body copies the ten settings of this
		/// class.
		/// </summary>
		public AR_LocationBase(AR_LocationBase other)
			: base(other)
		{
			// The fields are copied directly rather than through the properties, so SetChanged is
			// not called while a copy is being built.
			m_enuBlockItem = other.m_enuBlockItem;
			m_enuDeleteItem = other.m_enuDeleteItem;
			m_enuDownloadAttachment = other.m_enuDownloadAttachment;
			m_enuDownloadMail = other.m_enuDownloadMail;
			m_enuPreviewAttachment = other.m_enuPreviewAttachment;
			m_enuPreviewMail = other.m_enuPreviewMail;
			m_enuReleaseItem = other.m_enuReleaseItem;
			m_enuRequestItem = other.m_enuRequestItem;
			m_enuResendItem = other.m_enuResendItem;
			m_enuViewInMonitor = other.m_enuViewInMonitor;
		}

		public new AR_LocationBase Clone()
		{
			return (AR_LocationBase)CloneRFL();
		}

		/// <summary>
		/// This override always returns an AR_LocationBase, so the cast in Clone holds.
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			return new AR_LocationBase(this);
		}

		/// <summary>
		/// The schema receives this method as its factory. Blank instances it creates start with
		/// all ten settings at 0L.
		/// </summary>
		private static SellenorReflection CreateRFL()
		{
			return new AR_LocationBase();
		}
	}
}
