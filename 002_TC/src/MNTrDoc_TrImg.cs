/*
 * Stores a many-to-many link between one TrailerDocument and one TrailerImage as two long ids. A
 * single static schema is created lazily, completed once under the SellenorDBEntityTCMN schema,
 * and given one relation element for each side. Each side has an object property that goes through
 * Contexts with the record's DBContext and a _RefID property for the bare id. Every setter calls
 * SetChanged with the old and new id and only then stores the new id.
 */
namespace TC
{
    // generated
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Serializer;
    using System.Diagnostics;
    
    public class MNTrDoc_TrImg : SellenorDBEntityTCMN
    {
        /// <summary>
        /// The one schema object for this class, created on first use and never replaced
        /// afterwards.
        /// </summary>
        static SellenorRFLSchema _schema = null;
        /// <summary>
        /// The flag controls only the completion step. Creation happens on any call that finds the
        /// field null.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) 
        {
            if (_schema == null)
            {
                // Both the first argument and the classkey tag use docimgtr instead of the class
                // name.
                _schema = SellenorRFLSchema.CreateMN(CreateRFL, "docimgtr", "MNTrDoc_TrImg", "urn:schemas:group-ag:content-classes:mntrdoc_trimg", "MNTrDoc_TrImg", typeof(MNTrDoc_TrImg).Namespace);
            }
            if(!ignoreInitialization && !_schema.Complete)
            {                 
                // The parent is requested with false, so it is completed first.
                _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "docimgtr";
                _schema.Tags["gemini::generated"] = "true";
                // The document side's schema is requested with true, leaving its completion to its
                // own calls.
                MemberSchema.TrDocument= _schema.AddRelationSchemaElement(typeof(TrailerDocument), "TrDocument_RefID", TrailerDocument.GetRFLClassSchema(true), "Images");
                MemberSchema.TrDocument.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.TrDocument.Tags["gemini::reftype"] = "mn";
                // The image side gets the same pair of tags as the document side.
                MemberSchema.TrImage= _schema.AddRelationSchemaElement(typeof(TrailerImage), "TrImage_RefID", TrailerImage.GetRFLClassSchema(true), "Trailers");
                MemberSchema.TrImage.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.TrImage.Tags["gemini::reftype"] = "mn";
                // Flipped only after every element exists, so completion runs at most once after
                // it succeeds.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Forces completion before returning, unlike the Schema property.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns the shared field without calling InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Each property here holds the element that the matching setter passes to SetChanged, and
        /// is null until completion.
        /// </summary>
        public new class MemberSchema: SellenorDBEntity.MemberSchema
        {
            public static SellenorRFLSchemaElement TrDocument
            { 
                get;
                internal set; 
            }
            public static SellenorRFLSchemaElement TrImage
            { 
                get;
                internal set; 
            }
        }
        /// <summary>
        /// Document id, 0 until a setter assigns one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refTrDocument = 0;
        /// <summary>
        /// Image id, 0 until a setter assigns one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refTrImage = 0;
        #pragma warning disable 1591

        public TrailerDocument TrDocument
        {
            get 
            {
                return Contexts.GetInstance<TrailerDocument>(this.DBContext, m_refTrDocument);
            }
            set 
            {
                // Only the id that Contexts derives from the object is kept.
                long newID = Contexts.GetObjectID(value);

                // Called with the field's current value before it changes, so both ids reach
                // SetChanged.
                base.SetChanged(MemberSchema.TrDocument, m_refTrDocument, newID);
                m_refTrDocument = newID;
            }
        }
        /// <summary>
        /// Same field as TrDocument, set without resolving an object.
        /// </summary>
        public long TrDocument_RefID
        {
            get 
            {
                return m_refTrDocument;
            }
            set 
            {
                base.SetChanged(MemberSchema.TrDocument, m_refTrDocument, value);
                m_refTrDocument = value;
            }
        }
        /// <summary>
        /// Resolved from the stored id on every access rather than cached.
        /// </summary>
        public TrailerImage TrImage
        {
            get 
            {
                return Contexts.GetInstance<TrailerImage>(this.DBContext, m_refTrImage);
            }
            set 
            {
                long newID = Contexts.GetObjectID(value);

                // For example, replacing image 12 with image 20 calls SetChanged with 12 and 20,
                // then stores 20.
                base.SetChanged(MemberSchema.TrImage, m_refTrImage, newID);
                m_refTrImage = newID;
            }
        }
        public long TrImage_RefID
        {
            get 
            {
                return m_refTrImage;
            }
            set 
            {
                base.SetChanged(MemberSchema.TrImage, m_refTrImage, value);
                m_refTrImage = value;
            }
        }


        // constructor
        public MNTrDoc_TrImg() : base()
        {
        }

        /// <summary>
        /// Relies wholly on the base constructor for copying.
        /// </summary>
        public MNTrDoc_TrImg(MNTrDoc_TrImg other) :
            base(other)
        {
        }

        /// <summary>
        /// Typed Clone that casts the result of the virtual CloneRFL.
        /// </summary>
        public new MNTrDoc_TrImg Clone()
        {
            return (MNTrDoc_TrImg)CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new MNTrDoc_TrImg(this);
        }
        /// <summary>
        /// Empty-instance factory supplied to CreateMN.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new MNTrDoc_TrImg();
        }
    }
}
