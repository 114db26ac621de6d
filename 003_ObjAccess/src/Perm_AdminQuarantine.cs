using System;
using MelvoRa.Gemini;

namespace ObjAccess
{
	public partial class Perm_AdminQuarantine: PermissionQuarantine
	{
		#region Classschema Definition

		/// <summary>
		///Class specific schema object (has to be static)
		/// </summary>
		static SellenorRFLSchema _schema = null;

		/// <summary>
		/// Same two-stage setup as the other permission classes: create on first call, complete
		/// only when ignoreInitialization is false.
		/// </summary>
		static void InitSchema(bool ignoreInitialization)
		{
			if (_schema == null)
			{
				_schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "prmremadm", "Perm_AdminQuarantine", "urn:schemas:group-ag:content-classes:perm_adminquarantine", "Perm_AdminQuarantine", typeof(Perm_AdminQuarantine).Namespace);
			}

			// Parent is resolved with false, so the PermissionQuarantine schema is completed
			// before this one is marked Complete.
			if (!ignoreInitialization && !_schema.Complete)
			{
				// Specify schema hierarchy
				_schema.Parent = PermissionQuarantine.GetRFLClassSchema(false);

				// Specify class information tags
				_schema.Tags["classkey"] = "prmremadm";

				// Specify schema fields
				MemberSchema.CanAddDomainToAddresslist = _schema.AddSchemaElement(typeof(Int64), "CanAddDomainToAddresslist", (Int64)0);
				MemberSchema.CanAddDomainToAddresslist.Tags["sqlfield"] = "Permissions";
				MemberSchema.CanAddDomainToAddresslist.Tags["gemini::enumtypename"] = "Access";

				MemberSchema.DownloadAttachment = _schema.AddSchemaElement(typeof(Int64), "DownloadAttachment", (Int64)0);
				MemberSchema.DownloadAttachment.Tags["sqlfield"] = "Permissions";
				MemberSchema.DownloadAttachment.Tags["gemini::enumtypename"] = "Access";

				MemberSchema.DownloadMail = _schema.AddSchemaElement(typeof(Int64), "DownloadMail", (Int64)0);
				MemberSchema.DownloadMail.Tags["sqlfield"] = "Permissions";
				MemberSchema.DownloadMail.Tags["gemini::enumtypename"] = "Access";

				MemberSchema.Edit = _schema.AddSchemaElement(typeof(Int64), "Edit", (Int64)0);
				MemberSchema.Edit.Tags["sqlfield"] = "Permissions";
				MemberSchema.Edit.Tags["gemini::enumtypename"] = "Access";

				MemberSchema.PreviewAttachment = _schema.AddSchemaElement(typeof(Int64), "PreviewAttachment", (Int64)0);
				MemberSchema.PreviewAttachment.Tags["sqlfield"] = "Permissions";
				MemberSchema.PreviewAttachment.Tags["gemini::enumtypename"] = "Access";

				MemberSchema.PreviewMail = _schema.AddSchemaElement(typeof(Int64), "PreviewMail", (Int64)0);
				MemberSchema.PreviewMail.Tags["sqlfield"] = "Permissions";
				MemberSchema.PreviewMail.Tags["gemini::enumtypename"] = "Access";

				MemberSchema.ViewOutboxConfidential = _schema.AddSchemaElement(typeof(Int64), "ViewOutboxConfidential", (Int64)0);
				MemberSchema.ViewOutboxConfidential.Tags["sqlfield"] = "Permissions";
				MemberSchema.ViewOutboxConfidential.Tags["gemini::enumtypename"] = "Access";

				_schema.Complete = true;
			}
		}
		#endregion

		#region Accessors

		/// <summary>
		///Get or set the value for the Can Add Domain To Addresslist property
		/// </summary>
		public Int64 CanAddDomainToAddresslist
		{
			get
			{
				return m_enuCanAddDomainToAddresslist;
			}
			set
			{
				// Change tracking runs before the assignment so that SetChanged still sees the
				// previous value; the other six setters follow the same rule.
				SetChanged(MemberSchema.CanAddDomainToAddresslist, m_enuCanAddDomainToAddresslist, value);
				m_enuCanAddDomainToAddresslist = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuCanAddDomainToAddresslist = (Int64)0;

		/// <summary>
		///Get or set the value for the Download Attachment property
		/// </summary>
		public Int64 DownloadAttachment
		{
			get
			{
				return m_enuDownloadAttachment;
			}
			set
			{
				SetChanged(MemberSchema.DownloadAttachment, m_enuDownloadAttachment, value);
				m_enuDownloadAttachment = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuDownloadAttachment = (Int64)0;

		/// <summary>
		///Get or set the value for the Download Mail property
		/// </summary>
		public Int64 DownloadMail
		{
			get
			{
				return m_enuDownloadMail;
			}
			set
			{
				SetChanged(MemberSchema.DownloadMail, m_enuDownloadMail, value);
				m_enuDownloadMail = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuDownloadMail = (Int64)0;

		/// <summary>
		///Get or set the value for the Edit property
		/// </summary>
		public Int64 Edit
		{
			get
			{
				return m_enuEdit;
			}
			set
			{
				SetChanged(MemberSchema.Edit, m_enuEdit, value);
				m_enuEdit = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuEdit = (Int64)0;

		/// <summary>
		///Get or set the value for the Preview Attachment property
		/// </summary>
		public Int64 PreviewAttachment
		{
			get
			{
				return m_enuPreviewAttachment;
			}
			set
			{
				SetChanged(MemberSchema.PreviewAttachment, m_enuPreviewAttachment, value);
				m_enuPreviewAttachment = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuPreviewAttachment = (Int64)0;

		/// <summary>
		///Get or set the value for the Preview Mail property
		/// </summary>
		public Int64 PreviewMail
		{
			get
			{
				return m_enuPreviewMail;
			}
			set
			{
				SetChanged(MemberSchema.PreviewMail, m_enuPreviewMail, value);
				m_enuPreviewMail = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuPreviewMail = (Int64)0;

		/// <summary>
		///Get or set the value for the View Outbox Confidential property
		/// </summary>
		public Int64 ViewOutboxConfidential
		{
			get
			{
				return m_enuViewOutboxConfidential;
			}
			set
			{
				SetChanged(MemberSchema.ViewOutboxConfidential, m_enuViewOutboxConfidential, value);
				m_enuViewOutboxConfidential = value;
			}
		}
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private Int64 m_enuViewOutboxConfidential = (Int64)0;

		#endregion

		#region Construction

		/// <summary>
		///Default constructor
		/// </summary>
		public Perm_AdminQuarantine() : base()
		{
			// These assignments repeat the field initializers; both set 0, which matches the
			// schema defaultValue.
			m_enuCanAddDomainToAddresslist = (Int64)(long) 0;
			m_enuDownloadAttachment = (Int64)(long) 0;
			m_enuDownloadMail = (Int64)(long) 0;
			m_enuEdit = (Int64)(long) 0;
			m_enuPreviewAttachment = (Int64)(long) 0;
			m_enuPreviewMail = (Int64)(long) 0;
			m_enuViewOutboxConfidential = (Int64)(long) 0;
		}

		/// <summary> Copy constructor
		/// </summary>
		public Perm_AdminQuarantine(Perm_AdminQuarantine other) : base(other)
		{
			// Each of the seven fields must be copied here; a field left out would keep its
			// initializer value of 0 in the clone instead of the source value.
			m_enuCanAddDomainToAddresslist = other.m_enuCanAddDomainToAddresslist;
			m_enuDownloadAttachment = other.m_enuDownloadAttachment;
			m_enuDownloadMail = other.m_enuDownloadMail;
			m_enuEdit = other.m_enuEdit;
			m_enuPreviewAttachment = other.m_enuPreviewAttachment;
			m_enuPreviewMail = other.m_enuPreviewMail;
			m_enuViewOutboxConfidential = other.m_enuViewOutboxConfidential;
		}

		/// <summary> 
		///Get the class schema
		/// </summary>
		public new static SellenorRFLSchema ClassSchema 
		{ 
			get 
			{
				return GetRFLClassSchema(false); 
			} 
		}

		/// <summary>
		///Get the class schema
		/// </summary>
		public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
		{
			InitSchema(ignoreInitialization);
			return _schema;
		}

		/// <summary>
		///Get the schema object of the real instance
		/// </summary>
		public override SellenorRFLSchema Schema
		{
			get
			{
				// Returns the static field without initialising it, so it is null until a
				// ClassSchema or GetRFLClassSchema call has run.
				return _schema;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///Call copy constructor to create a deep copy of this instance
		/// </summary>
		public new Perm_AdminQuarantine Clone()
		{
			// Relies on CloneRFL creating this type through the copy constructor.
			return (Perm_AdminQuarantine)CloneRFL();
		}

		/// <summary>
		///Call copy constructor to create a deep copy of this instance (reflective basis access)
		/// </summary>
		public override SellenorReflection CloneRFL()
		{
			// Clone and CloneRFL both reach this line, so both produce the same copy.
			return new Perm_AdminQuarantine(this);
		}
		#endregion

		#region Factory

		/// <summary>
		///Method for Create base service
		/// </summary> 
		static SellenorReflection CreateRFL()
		{
			return new Perm_AdminQuarantine();
		}
		#endregion

		#region MemberSchema

		/// <summary> member fields.
		/// </summary>
		public new class MemberSchema : PermissionQuarantine.MemberSchema
		{
			/// <summary>
			/// Member field ENUCANADDDOMAINTOADDRESSLIST
			/// </summary>
			public static SellenorRFLSchemaElement CanAddDomainToAddresslist { get; internal set; }
			/// <summary>
			/// Member field ENUDOWNLOADATTACHMENT
			/// </summary>
			public static SellenorRFLSchemaElement DownloadAttachment { get; internal set; }
			/// <summary>
			/// Member field ENUDOWNLOADMAIL
			/// </summary>
			public static SellenorRFLSchemaElement DownloadMail { get; internal set; }
			/// <summary>
			/// Member field ENUEDIT
			/// </summary>
			public static SellenorRFLSchemaElement Edit { get; internal set; }
			/// <summary>
			/// Member field ENUPREVIEWATTACHMENT
			/// </summary>
			public static SellenorRFLSchemaElement PreviewAttachment { get; internal set; }
			/// <summary>
			/// Member field ENUPREVIEWMAIL
			/// </summary>
			public static SellenorRFLSchemaElement PreviewMail { get; internal set; }
			/// <summary>
			/// Member field ENUVIEWOUTBOXCONFIDENTIAL
			/// </summary>
			public static SellenorRFLSchemaElement ViewOutboxConfidential { get; internal set; }
		}
		#endregion

	} // class Perm_AdminQuarantine

}
