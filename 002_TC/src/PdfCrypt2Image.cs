namespace TC
{
    using System.Diagnostics;
    using System.IO;
    using System.Resources;
    using MelvoRa.Cymerel;
    using MelvoRa.Gemini;

    /// <summary>
    /// Class for PdfCrypt2Image model class
    /// </summary>
    public class PdfCrypt2Image : SellenorDBEntityTC
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrAttachmentName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrComment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] m_binData;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngHeight;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuImageFormat;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrReference;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngSize;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngWidth;

        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
                _schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)CreateRFL, "pdfc2img", "PdfCrypt2Image", "urn:schemas:group-ag:content-classes:pdfcrypt2image", "PdfCrypt2Image", typeof(PdfCrypt2Image).Namespace);
            if (ignoreInitialization || _schema.Complete)
                return;
            _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "pdfc2img";
            // This class is tagged for language handling. DisplayName and Comment, the two members
            // with the EXPORT language hint, are the ones tied to it.
            _schema.Tags["language"] = "lss";

			MemberSchema.AttachmentName = _schema.AddSchemaElement(typeof(string), "AttachmentName", 0);
			MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
			MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
			MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
			MemberSchema.Data = _schema.AddSchemaElement(typeof(byte[]), "Data", 0);
			MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
			MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
			MemberSchema.Height = _schema.AddSchemaElement(typeof(long), "Height", 0);
			MemberSchema.ImageFormat = _schema.AddSchemaElement(typeof(long), "ImageFormat", 0);
			// ImageFormat is stored as a long, and this tag links the value to the
			// TrailerImageFormat enumeration by name.
			MemberSchema.ImageFormat.Tags["gemini::enumtypename"] = "TrailerImageFormat";
			MemberSchema.Reference = _schema.AddSchemaElement(typeof(string), "Reference", 0);
			MemberSchema.Size = _schema.AddSchemaElement(typeof(long), "Size", 0);
			MemberSchema.Width = _schema.AddSchemaElement(typeof(long), "Width", 0);

			// The Templates relation has no field and no column of its own. It is held by the
			// MNPdfC2Tpl_Img link class, whose schema is fetched with ignoreInitialization set so
			// that its setup is not forced from inside this method.
			MemberSchema.Templates = _schema.AddPureRelationElement("Templates", MNPdfC2Tpl_Img.GetRFLClassSchema(true), "MN_PdfCrypt2Image", "MN_PdfCrypt2Tpl");
			// These tags mark the relation as multi-valued on this side and many-to-many in
			// reverse.
			MemberSchema.Templates.Tags["gemini::reftype"] = "multi";
			MemberSchema.Templates.Tags["gemini::reversereftype"] = "mn";

            _schema.Complete = true;
        }

        /// <summary>
        /// Gets or sets the attachment name
        /// </summary>
        public string AttachmentName
        {
            get { return m_wstrAttachmentName; }
            set
            {
                SetChanged(MemberSchema.AttachmentName, m_wstrAttachmentName, value);
                m_wstrAttachmentName = value;
            }
        }

        /// <summary>
        /// Gets or sets the comment
        /// </summary>
        public string Comment
        {
            get { return m_wstrComment; }
            set
            {
                SetChanged(MemberSchema.Comment, m_wstrComment, value);
                m_wstrComment = value;
            }
        }

        /// <summary>
        /// Gets or sets the image data
        /// </summary>
        public byte[] Data
        {
            get { return m_binData; }
            set
            {
                SetChanged(MemberSchema.Data, m_binData, value);
                m_binData = value;
            }
        }

        /// <summary>
        /// Gets or sets the display name
        /// </summary>
        public string DisplayName
        {
            get { return m_wstrDisplayName; }
            set
            {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }

        /// <summary>
        /// Gets or sets the height
        /// </summary>
        public long Height
        {
            get { return m_lngHeight; }
            set
            {
                SetChanged(MemberSchema.Height, m_lngHeight, value);
                m_lngHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets the image format
        /// </summary>
        public long ImageFormat
        {
            get { return m_enuImageFormat; }
            set
            {
                SetChanged(MemberSchema.ImageFormat, m_enuImageFormat, value);
                m_enuImageFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference
        /// </summary>
        public string Reference
        {
            get { return m_wstrReference; }
            set
            {
                SetChanged(MemberSchema.Reference, m_wstrReference, value);
                m_wstrReference = value;
            }
        }

        /// <summary>
        /// Gets or sets the size
        /// </summary>
        public long Size
        {
            get { return m_lngSize; }
            set
            {
                SetChanged(MemberSchema.Size, m_lngSize, value);
                m_lngSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the width
        /// </summary>
        public long Width
        {
            get { return m_lngWidth; }
            set
            {
                SetChanged(MemberSchema.Width, m_lngWidth, value);
                m_lngWidth = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PdfCrypt2Image()
            : base()
        {
            m_wstrAttachmentName = "";
            m_wstrComment = "";
            // Data starts as null rather than an empty array, so readers must be prepared for a
            // missing image. Width, Height and Size start at 0.
            m_binData = null;
            m_wstrDisplayName = "";
            m_lngHeight = 0;
            m_enuImageFormat = 0;
            m_wstrReference = "";
            m_lngSize = 0;
            m_lngWidth = 0;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public PdfCrypt2Image(PdfCrypt2Image other)
            : base(other)
        {
            m_wstrAttachmentName = other.m_wstrAttachmentName;
            m_wstrComment = other.m_wstrComment;
            // The byte array is assigned by reference, so a clone shares the image buffer with its
            // source.
            m_binData = other.m_binData;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_lngHeight = other.m_lngHeight;
            m_enuImageFormat = other.m_enuImageFormat;
            m_wstrReference = other.m_wstrReference;
            m_lngSize = other.m_lngSize;
            m_lngWidth = other.m_lngWidth;
        }

        /// <summary>
        /// Gets the schema of the class
        /// </summary>
        /// <remarks>This property must not be called from static constructors.</remarks>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>
        /// Gets the schema of the class
        /// </summary>
        /// <param name="ignoreInitialization"></param>
        /// <remarks>This method is intended for use in static constructors only.</remarks>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Gets the schema of the class
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Clones the object instance
        /// </summary>
        /// <returns>A new object of type PdfCrypt2Image</returns>
        public new PdfCrypt2Image Clone()
        {
            // The cast cannot fail because CloneRFL below always builds a PdfCrypt2Image.
            return (PdfCrypt2Image)CloneRFL();
        }

        /// <summary>
        /// Clones the instance (overridable version of SellenorBaseReflection)
        /// </summary>
        /// <returns>A new object of type PdfCrypt2Image</returns>
        public override SellenorReflection CloneRFL()
        {
            return new PdfCrypt2Image(this);
        }

        /// <summary>
        /// Static creator method. This is needed for schema registry.
        /// </summary>
        /// <returns>A new SellenorBaseReflection object</returns>
        private static SellenorReflection CreateRFL()
        {
            return new PdfCrypt2Image();
        }

		#region Templates relation handling

		/// <summary>
		/// Gets or sets the linked instances of M:N relation Templates of PdfCrypt2Tpl.
		/// </summary>
		/// <remarks>Use MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image to refer to this side of the relation.</remarks>
		public SellenorDBCollection<PdfCrypt2Tpl> Templates
		{
			get
			{
				// Each read queries the link table through DBContext for this ObjectID and returns
				// a new collection. Changing that collection does not update the links; use the
				// setter or the Add and Remove methods instead.
				return Contexts.GetInstancesMN<PdfCrypt2Tpl, MNPdfC2Tpl_Img>(DBContext, MNPdfC2Tpl_Img.GetRFLClassSchema(true), MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image, ObjectID, MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Tpl);
			}
			set
			{
				// Assigning a collection replaces the whole link set for this image. TemplatesAdd
				// and TemplatesRemove change only the given entries.
				Contexts.MaintainInstancesMN(DBContext, value, MNPdfC2Tpl_Img.GetRFLClassSchema(true),
					MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image, ObjectID, MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Tpl, Contexts.MaintenanceMode.Set);
			}
		}

		/// <summary>
		/// Modifies the linked instances of M:N relation Templates of PdfCrypt2Tpl by adding
		/// another collection of instances.
		/// </summary>
		/// <remarks>Use MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image to refer to this side of the relation.</remarks>
		public void TemplatesAdd(SellenorDBCollection<PdfCrypt2Tpl> others)
		{
			// Only links to the given templates are added here; existing links are left in place.
			Contexts.MaintainInstancesMN(DBContext, others, MNPdfC2Tpl_Img.GetRFLClassSchema(true),
				MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image, ObjectID, MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Tpl, Contexts.MaintenanceMode.Add);
		}

		/// <summary>
		/// Modifies the linked instances of M:N relation Templates of PdfCrypt2Tpl by removing
		/// a collection of instances.
		/// </summary>
		/// <remarks>Use MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image to refer to this side of the relation.</remarks>
		public void TemplatesRemove(SellenorDBCollection<PdfCrypt2Tpl> others)
		{
			// Only links to the given templates are removed here; all other links are kept.
			Contexts.MaintainInstancesMN(DBContext, others, MNPdfC2Tpl_Img.GetRFLClassSchema(true),
				MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Image, ObjectID, MNPdfC2Tpl_Img.MemberSchema.MN_PdfCrypt2Tpl, Contexts.MaintenanceMode.Remove);
		}


		#endregion

		/// <summary>
		/// Member name constants
		/// </summary>
		public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
			/// <summary>
			/// Gets the schema object for member AttachmentName
			/// </summary>
			public static SellenorRFLSchemaElement AttachmentName { get; internal set; }

			/// <summary>
			/// Gets the schema object for member Comment
			/// </summary>
			public static SellenorRFLSchemaElement Comment { get; internal set; }

			/// <summary>
			/// Gets the schema object for member Data
			/// </summary>
			public static SellenorRFLSchemaElement Data { get; internal set; }

			/// <summary>
			/// Gets the schema object for member DisplayName
			/// </summary>
			public static SellenorRFLSchemaElement DisplayName { get; internal set; }

			/// <summary>
			/// Gets the schema object for member Height
			/// </summary>
			public static SellenorRFLSchemaElement Height { get; internal set; }

			/// <summary>
			/// Gets the schema object for member ImageFormat
			/// </summary>
			public static SellenorRFLSchemaElement ImageFormat { get; internal set; }

			/// <summary>
			/// Gets the schema object for member Reference
			/// </summary>
			public static SellenorRFLSchemaElement Reference { get; internal set; }

			/// <summary>
			/// Gets the schema object for member Size
			/// </summary>
			public static SellenorRFLSchemaElement Size { get; internal set; }

			/// <summary>
			/// Gets the schema object for member Width
			/// </summary>
			public static SellenorRFLSchemaElement Width { get; internal set; }

			/// <summary>
			/// Gets the schema object for member Templates
			/// </summary>
			/// <seealso cref="PdfCrypt2Tpl"/>
			public static SellenorRFLSchemaElement Templates { get; internal set; }
		}
    }
}
