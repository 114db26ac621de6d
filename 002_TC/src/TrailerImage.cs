namespace TC
{
    using System.Diagnostics;
    using System.Collections.Generic;
    using MelvoRa.Gemini;


    /// <summary>
    /// Class TrailerImage stores an image used in trailer documents
    ///
    /// This class is a generated content class for CSB (Gemini) framework
    ///
    /// </summary>
    ///
    /// <remarks>
    /// Generated on 10/08/2021 11:52:57
    /// </remarks>
    public class TrailerImage : SellenorDBEntityTC
    {
    //
    // private members
    //
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrAttachmentName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrCategoryName;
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
        private long m_enuTrailerImageType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngWidth;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refImageCategory;

        /// <summary>
        /// this is the private class schema we are referencing in our public object
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Initialize the class schema. If referenced classes are as well complete
        /// this method initialization is called with ignoreInitialization set to true.
        /// </summary>
        /// <param name="ignoreInitialization"></param>
        private static void InitSchema(bool ignoreInitialization)
        {
            // create the schema object if it isn't created at all
            if (_schema == null)
            {
                // Created once per process and shared by every TrailerImage; the member
                // definitions follow only on a call that asks for full initialization.
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),
                    "trimg", "TrailerImage", "urn:schemas:group-ag:content-classes:trailerimage", "TrailerImage", typeof(TrailerImage).Namespace);
            }

            // if you need to control the initialization flow, you may override the InitSchema method and
            // do initialize all referenced schema objects up-front
            if ((!ignoreInitialization) && (!_schema.Complete))
            {
                // The parent schema is fully initialized first so inherited entity members come
                // before the ones added below.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                // add class reflection tags
                _schema.Tags["classkey"] = "trimg";
                _schema.Tags["language"] = "lss, ps";
                // add class member schema reflection definitions
                TrailerImage.MemberSchema.AttachmentName = _schema.AddSchemaElement(typeof(string), "AttachmentName", 0);
                TrailerImage.MemberSchema.CategoryName = _schema.AddSchemaElement(typeof(string), "CategoryName", 0);
                TrailerImage.MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
                TrailerImage.MemberSchema.Comment.Tags["EditHint"] ="MULTILINE";
                TrailerImage.MemberSchema.Comment.Tags["LanguageHint"] ="EXPORT";
                TrailerImage.MemberSchema.Data = _schema.AddSchemaElement(typeof(byte[]), "Data", 0);
                TrailerImage.MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
                TrailerImage.MemberSchema.DisplayName.Tags["LanguageHint"] ="EXPORT";
                TrailerImage.MemberSchema.Height = _schema.AddSchemaElement(typeof(long), "Height", 0);
                TrailerImage.MemberSchema.ImageFormat = _schema.AddSchemaElement(typeof(long), "ImageFormat", 0);
                // ImageFormat is held as a long in the class, and this tag names
                // TrailerImageFormat as the enum type the framework should use for it.
                TrailerImage.MemberSchema.ImageFormat.Tags["gemini::enumtypename"] ="TrailerImageFormat";
                TrailerImage.MemberSchema.Reference = _schema.AddSchemaElement(typeof(string), "Reference", 0);
                TrailerImage.MemberSchema.Size = _schema.AddSchemaElement(typeof(long), "Size", 0);
                TrailerImage.MemberSchema.TrailerImageType = _schema.AddSchemaElement(typeof(long), "TrailerImageType", 0);
                // Likewise TrailerImageType is stored as a long and mapped to the enum type named
                // TrailerImgType.
                TrailerImage.MemberSchema.TrailerImageType.Tags["gemini::enumtypename"] ="TrailerImgType";
                TrailerImage.MemberSchema.Width = _schema.AddSchemaElement(typeof(long), "Width", 0);
                // Persisted as ImageCategory_RefID; the category sees all its images through its
                // Images member.
                TrailerImage.MemberSchema.ImageCategory = _schema.AddRelationSchemaElement(typeof(TrailerImageCategory), "ImageCategory_RefID", TrailerImageCategory.GetRFLClassSchema(true), "Images");
                TrailerImage.MemberSchema.ImageCategory.Tags["gemini::generated"] ="true";
                TrailerImage.MemberSchema.ImageCategory.Tags["gemini::reftype"] ="single";
                TrailerImage.MemberSchema.ImageCategory.Tags["gemini::reversereftype"] ="multi";
                // No column is added on this side; the relation is read from the DefaultImage
                // reference held by each TrailerImagePersonal.
                TrailerImage.MemberSchema.IsDefaultFor = _schema.AddPureRelationElement("IsDefaultFor", TrailerImagePersonal.GetRFLClassSchema(true), "DefaultImage", string.Empty);
                TrailerImage.MemberSchema.IsDefaultFor.Tags["gemini::reftype"] ="multi";
                TrailerImage.MemberSchema.IsDefaultFor.Tags["gemini::reversereftype"] ="single";
                // This is the image side of the link shared with TrailerDocumentOverride.Images;
                // TrImage and TrDocumentOv must stay the reverse of the names used there.
                TrailerImage.MemberSchema.TrailerOverrides = _schema.AddPureRelationElement("TrailerOverrides", MNTrDocOv_TrImg.GetRFLClassSchema(true), "TrImage", "TrDocumentOv");
                TrailerImage.MemberSchema.TrailerOverrides.Tags["classkey"] = "docimgtrov";
                TrailerImage.MemberSchema.TrailerOverrides.Tags["mntablename"] = "MNTrDocOv_TrImg";
                TrailerImage.MemberSchema.TrailerOverrides.Tags["mnreferencename"] = "TrImage";
                TrailerImage.MemberSchema.TrailerOverrides.Tags["gemini::reftype"] ="multi";
                TrailerImage.MemberSchema.TrailerOverrides.Tags["gemini::reversereftype"] ="mn";
                // This link runs through a separate link class, MNTrDoc_TrImg, to plain trailer
                // documents, apart from the override link above.
                TrailerImage.MemberSchema.Trailers = _schema.AddPureRelationElement("Trailers", MNTrDoc_TrImg.GetRFLClassSchema(true), "TrImage", "TrDocument");
                TrailerImage.MemberSchema.Trailers.Tags["classkey"] = "docimgtr";
                TrailerImage.MemberSchema.Trailers.Tags["mntablename"] = "MNTrDoc_TrImg";
                TrailerImage.MemberSchema.Trailers.Tags["mnreferencename"] = "TrImage";
                // The web client shows this relation under the name Documents.
                TrailerImage.MemberSchema.Trailers.Tags["webclient_name"] ="Documents";
                TrailerImage.MemberSchema.Trailers.Tags["gemini::reftype"] ="multi";
                TrailerImage.MemberSchema.Trailers.Tags["gemini::reversereftype"] ="mn";
                // Set last so a partly built schema is never reported as complete.
                _schema.Complete = true;
            }
        }


        public string AttachmentName
        {
            get
            {
                return m_wstrAttachmentName;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.AttachmentName, m_wstrAttachmentName, value);
                m_wstrAttachmentName = value;
            }
        }


        public string CategoryName
        {
            get
            {
                return m_wstrCategoryName;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.CategoryName, m_wstrCategoryName, value);
                m_wstrCategoryName = value;
            }
        }


        public string Comment
        {
            get
            {
                return m_wstrComment;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.Comment, m_wstrComment, value);
                m_wstrComment = value;
            }
        }


        public byte[] Data
        {
            get
            {
                return m_binData;
            }
            set
            {

                // The change is recorded before the field is overwritten, so the old value is
                // still available when the change is registered.
                SetChanged(TrailerImage.MemberSchema.Data, m_binData, value);
                m_binData = value;
            }
        }


        public string DisplayName
        {
            get
            {
                return m_wstrDisplayName;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.DisplayName, m_wstrDisplayName, value);
                m_wstrDisplayName = value;
            }
        }


        public long Height
        {
            get
            {
                return m_lngHeight;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.Height, m_lngHeight, value);
                m_lngHeight = value;
            }
        }


        public long ImageFormat
        {
            get
            {
                return m_enuImageFormat;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.ImageFormat, m_enuImageFormat, value);
                m_enuImageFormat = value;
            }
        }


        public string Reference
        {
            get
            {
                return m_wstrReference;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.Reference, m_wstrReference, value);
                m_wstrReference = value;
            }
        }


        public long Size
        {
            get
            {
                return m_lngSize;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.Size, m_lngSize, value);
                m_lngSize = value;
            }
        }


        public long TrailerImageType
        {
            get
            {
                return m_enuTrailerImageType;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.TrailerImageType, m_enuTrailerImageType, value);
                m_enuTrailerImageType = value;
            }
        }


        public long Width
        {
            get
            {
                return m_lngWidth;
            }
            set
            {

                SetChanged(TrailerImage.MemberSchema.Width, m_lngWidth, value);
                m_lngWidth = value;
            }
        }


    //
    // local declarations of mn relations
    //
        /// <summary>
        /// This property represents an MN relation to the entity TrailerDocumentOverride
        /// You may modify elements in the returned result collection. To
        /// persist the modifications in the database you must store the collection to the property
        /// or invoke the MaintainInstancesMN method to add, update or remove instances.
        /// </summary>
        public SellenorDBCollection<TrailerDocumentOverride> TrailerOverrides
        {
            get
            {
                // Reading queries the override link table for this image's ObjectID on every call,
                // so it returns the stored links.
                return Contexts.GetInstancesMN<TrailerDocumentOverride, MNTrDocOv_TrImg>(DBContext, MNTrDocOv_TrImg.GetRFLClassSchema(true), MNTrDocOv_TrImg.MemberSchema.TrImage, ObjectID, MNTrDocOv_TrImg.MemberSchema.TrDocumentOv);
            }
            set
            {
                // save the others collection to ensure the collection equality
                Contexts.MaintainInstancesMN<TrailerDocumentOverride>(DBContext, value, MNTrDocOv_TrImg.GetRFLClassSchema(true), MNTrDocOv_TrImg.MemberSchema.TrImage, ObjectID, MNTrDocOv_TrImg.MemberSchema.TrDocumentOv, Contexts.MaintenanceMode.Set);
            }
        }
        /// <summary>
        /// This method add another instances to the similar named property. You can use
        /// this method to add non-existent instances only. The method won't check for that.
        /// </summary>
        /// <param name="others">the collection to be added</param>
        public void TrailerOverridesAdd(SellenorDBCollection<TrailerDocumentOverride> others)
        {
            // Overrides that are already linked are not checked here.
            Contexts.MaintainInstancesMN<TrailerDocumentOverride>(DBContext, others, MNTrDocOv_TrImg.GetRFLClassSchema(true), MNTrDocOv_TrImg.MemberSchema.TrImage, ObjectID, MNTrDocOv_TrImg.MemberSchema.TrDocumentOv, Contexts.MaintenanceMode.Add);
        }
        /// <summary>
        /// This method removes instances to the similar named property. You can use
        /// this method to remove existent instances only. The method won't check for that.
        /// </summary>
        /// <param name="others">the collection to be removed</param>
        public void TrailerOverridesRemove(SellenorDBCollection<TrailerDocumentOverride> others)
        {
            Contexts.MaintainInstancesMN<TrailerDocumentOverride>(DBContext, others, MNTrDocOv_TrImg.GetRFLClassSchema(true), MNTrDocOv_TrImg.MemberSchema.TrImage, ObjectID, MNTrDocOv_TrImg.MemberSchema.TrDocumentOv, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// This property represents an MN relation to the entity TrailerDocument
        /// You may modify elements in the returned result collection. To
        /// persist the modifications in the database you must store the collection to the property
        /// or invoke the MaintainInstancesMN method to add, update or remove instances.
        /// </summary>
        public SellenorDBCollection<TrailerDocument> Trailers
        {
            get
            {
                // Same pattern as TrailerOverrides, but through the MNTrDoc_TrImg link class to
                // plain trailer documents.
                return Contexts.GetInstancesMN<TrailerDocument, MNTrDoc_TrImg>(DBContext, MNTrDoc_TrImg.GetRFLClassSchema(true), MNTrDoc_TrImg.MemberSchema.TrImage, ObjectID, MNTrDoc_TrImg.MemberSchema.TrDocument);
            }
            set
            {
                // save the others collection to ensure the collection equality
                Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, value, MNTrDoc_TrImg.GetRFLClassSchema(true), MNTrDoc_TrImg.MemberSchema.TrImage, ObjectID, MNTrDoc_TrImg.MemberSchema.TrDocument, Contexts.MaintenanceMode.Set);
            }
        }
        /// <summary>
        /// This method add another instances to the similar named property. You can use
        /// this method to add non-existent instances only. The method won't check for that.
        /// </summary>
        /// <param name="others">the collection to be added</param>
        public void TrailersAdd(SellenorDBCollection<TrailerDocument> others)
        {
            Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, others, MNTrDoc_TrImg.GetRFLClassSchema(true), MNTrDoc_TrImg.MemberSchema.TrImage, ObjectID, MNTrDoc_TrImg.MemberSchema.TrDocument, Contexts.MaintenanceMode.Add);
        }
        /// <summary>
        /// This method removes instances to the similar named property. You can use
        /// this method to remove existent instances only. The method won't check for that.
        /// </summary>
        /// <param name="others">the collection to be removed</param>
        public void TrailersRemove(SellenorDBCollection<TrailerDocument> others)
        {
            Contexts.MaintainInstancesMN<TrailerDocument>(DBContext, others, MNTrDoc_TrImg.GetRFLClassSchema(true), MNTrDoc_TrImg.MemberSchema.TrImage, ObjectID, MNTrDoc_TrImg.MemberSchema.TrDocument, Contexts.MaintenanceMode.Remove);
        }

        //
        // local declarations of reference properties
        //
        /// <summary>
        /// The property that represents a (mandatory). If you have to set null for the reference (only for non-mandatory reference)
        /// use the RID property (<underlying-property>_RefID).
        /// </summary>
        public TrailerImageCategory ImageCategory
        {
            get
            {
                return Contexts.GetInstance<TrailerImageCategory>(DBContext, m_refImageCategory);
            }
            set
            {
                // Only the object ID of the category is kept, and ImageCategory is fetched again
                // through the context on every read.
                long newOjectID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(TrailerImage.MemberSchema.ImageCategory, m_refImageCategory, newOjectID);
                m_refImageCategory = newOjectID;
            }
        }

        /// <summary>
        /// Changes the Intracom RID of the reference. This is supported only for non-mandatory references. You should
        /// restrain from using this property.
        /// </summary>
        public long ImageCategory_RefID
        {
            get
            {
                return m_refImageCategory;
            }
            set
            {
                // This sets the raw reference ID directly, without going through a category
                // object.
                SetChanged(TrailerImage.MemberSchema.ImageCategory, m_refImageCategory, value);
                m_refImageCategory = value;
            }
        }

        /// <summary>
        /// This property represents an 1:* inverse relation to the entity TrailerImagePersonal through the relation defaultimage
        /// </summary>
        public SellenorDBCollection<TrailerImagePersonal> IsDefaultFor
        {
            get
            {
                // The personal image records are found through their DefaultImage reference to
                // this image's ObjectID, not through a link table.
                return Contexts.GetInstances<TrailerImagePersonal>(DBContext, TrailerImagePersonal.MemberSchema.DefaultImage, ObjectID);
            }
            set
            {
                // Set mode makes the DefaultImage references of the stored records follow the
                // assigned collection.
                Contexts.MaintainInstances<TrailerImagePersonal>(DBContext, value, TrailerImagePersonal.GetRFLClassSchema(true), TrailerImagePersonal.MemberSchema.DefaultImage, ObjectID, Contexts.MaintenanceMode.Set);
            }
        }
          /// <summary>
          /// This method add another instances to the similar named property. You can use
          /// this method to add non-existent instances only. The method won't check for that.
          /// </summary>
          /// <param name="others">the collection to be added</param>
          public void IsDefaultForAdd(SellenorDBCollection<TrailerImagePersonal> others)
          {
              Contexts.MaintainInstances<TrailerImagePersonal>(DBContext, others, TrailerImagePersonal.GetRFLClassSchema(true), TrailerImagePersonal.MemberSchema.DefaultImage, ObjectID, Contexts.MaintenanceMode.Add);
          }
          /// <summary>
          /// This method removes instances to the similar named property. You can use
          /// this method to remove existent instances only. The method won't check for that.
          /// </summary>
          /// <param name="others">the collection to be removed</param>
          public void IsDefaultForRemove(SellenorDBCollection<TrailerImagePersonal> others)
          {
              Contexts.MaintainInstances<TrailerImagePersonal>(DBContext, others, TrailerImagePersonal.GetRFLClassSchema(true), TrailerImagePersonal.MemberSchema.DefaultImage, ObjectID, Contexts.MaintenanceMode.Remove);
          }

        //
        // Constructors
        //
        public TrailerImage()
        {
            m_wstrAttachmentName = "";
            m_wstrCategoryName = "";
            m_wstrComment = "";
            // Data starts as null rather than an empty array, so code reading it must handle null.
            m_binData = null;
            m_wstrDisplayName = "";
            m_lngHeight = 0;
            m_enuImageFormat = 0;
            m_wstrReference = "";
            m_lngSize = 0;
            m_enuTrailerImageType = 0;
            m_lngWidth = 0;
            // A zero reference ID means no category is set yet.
            m_refImageCategory = 0;
        }

        /// <summary>
        /// The copy constructor does not copy m_refImageCategory, so a clone starts with a zero
        /// category reference.
        /// </summary>
        public TrailerImage(TrailerImage other) : base(other)
        {
            m_wstrAttachmentName = other.m_wstrAttachmentName;
            m_wstrCategoryName = other.m_wstrCategoryName;
            m_wstrComment = other.m_wstrComment;
            // Only the array reference is copied, so the clone and the source share the same image
            // bytes, and a change to those bytes shows in both.
            m_binData = other.m_binData;
            m_wstrDisplayName = other.m_wstrDisplayName;
            m_lngHeight = other.m_lngHeight;
            m_enuImageFormat = other.m_enuImageFormat;
            m_wstrReference = other.m_wstrReference;
            m_lngSize = other.m_lngSize;
            m_enuTrailerImageType = other.m_enuTrailerImageType;
            m_lngWidth = other.m_lngWidth;
        }

        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // Passing false makes sure the schema is complete before it is handed out.
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// This method initializes the schema (internal use only)
        /// </summary>
        /// <param name="ignoreInitialization">specifies whether to ignore circular schema initializations (since relations are required relfections as well - but might be circular).</param>
        /// <returns>an instance of GSellenorRFLSchema being the class schema</returns>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // Called with true by related classes while building their own schema, so mutually
            // referring classes do not recurse endlessly.
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// This method represents a universal call to retrieve a class schema. It is intended to
        /// use the schema polymorphically. You never should call this member on a generated content
        /// class instance. Use ClassSchema instead.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns the shared field as it stands, which may still be null or
                // incomplete if no full initialization has run yet.
                return _schema;
            }
        }

        /// <summary>
        /// Clone immdediate local members. Readonly members might be cloned partially (one level)
        /// only. The objective is to be used for UI functionality handling changed object states.
        /// This method clones read-only members and your content class object can tell immediately,
        /// whether local stored values or read-only values have been changed.
        /// </summary>
        /// <returns>a typed clone of your content class instance</returns>
        public TrailerImage Clone()
        {
            return (TrailerImage)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            // Cloning goes through the copy constructor, so anything that constructor skips is
            // also missing from the clone.
            return new TrailerImage(this);
        }

        private static SellenorReflection CreateRFL()
        {
            // Factory handed to the schema so the framework can create empty instances when
            // loading rows.
            return new TrailerImage();
        }

        /// <summary>
        /// Hier die Verweise auf die von dieser Aufgabe verwendeten Objekte ablegen
        /// </summary>
        new public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement AttachmentName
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
            public static SellenorRFLSchemaElement Data
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement DisplayName
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Height
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement ImageFormat
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Reference
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Size
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement TrailerImageType
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Width
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement ImageCategory
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement IsDefaultFor
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement TrailerOverrides
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Trailers
            {
                get; internal set;
            }
        }
    }
}
