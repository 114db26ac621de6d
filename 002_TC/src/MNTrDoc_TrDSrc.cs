/*
 * Represents a many-to-many link between one TrailerDataSource and one TrailerDocument, stored as
 * two long ids. The static schema is created on demand and completed once, attaching it to the
 * SellenorDBEntityTCMN schema and adding a relation element for each side. Object properties turn
 * ids into instances through Contexts and the record's DBContext, and turn instances back into
 * ids. The _RefID properties expose the ids themselves. Every setter reports the schema element
 * with the old and new id to SetChanged before assignment.
 */
namespace TC
{
    // generated
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Serializer;
    using System.Diagnostics;
    
    public class MNTrDoc_TrDSrc : SellenorDBEntityTCMN
    {
        /// <summary>
        /// Static, so all instances of this class share and see the same schema object.
        /// </summary>
        static SellenorRFLSchema _schema = null;
        /// <summary>
        /// The null check runs on every call, but the completion block runs only for a false flag
        /// on a schema whose Complete flag is still false.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) 
        {
            if (_schema == null)
            {
                // The first argument and the classkey tag below both carry doctrds rather than the
                // class name, while the other name arguments use MNTrDoc_TrDSrc.
                _schema = SellenorRFLSchema.CreateMN(CreateRFL, "doctrds", "MNTrDoc_TrDSrc", "urn:schemas:group-ag:content-classes:mntrdoc_trdsrc", "MNTrDoc_TrDSrc", typeof(MNTrDoc_TrDSrc).Namespace);
            }
            if(!ignoreInitialization && !_schema.Complete)
            {                 
                // Parent is fetched completed, before any of this schema's own elements are added.
                _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "doctrds";
                _schema.Tags["gemini::generated"] = "true";
                // The TrailerDataSource schema is fetched with true, so its completion is not
                // triggered from here. The element is saved for use in SetChanged calls.
                MemberSchema.MN_TrailerDataSource= _schema.AddRelationSchemaElement(typeof(TrailerDataSource), "MN_TrailerDataSource_RefID", TrailerDataSource.GetRFLClassSchema(true), "Documents");
                MemberSchema.MN_TrailerDataSource.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.MN_TrailerDataSource.Tags["gemini::reftype"] = "mn";
                // Second relation, tagged identically to the first so that both directions count
                // as multi-valued.
                MemberSchema.TrDocument= _schema.AddRelationSchemaElement(typeof(TrailerDocument), "TrDocument_RefID", TrailerDocument.GetRFLClassSchema(true), "DataSources");
                MemberSchema.TrDocument.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.TrDocument.Tags["gemini::reftype"] = "mn";
                // Set last; a later call with false then finds Complete already true and returns
                // after the null check.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// The usual entry point from outside the class, because it forces completion.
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
        /// Instance-level view of the same shared field, read without initialization.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Static holders that InitSchema fills in; reading them before completion gives null.
        /// </summary>
        public new class MemberSchema: SellenorDBEntity.MemberSchema
        {
            public static SellenorRFLSchemaElement MN_TrailerDataSource
            { 
                get;
                internal set; 
            }
            public static SellenorRFLSchemaElement TrDocument
            { 
                get;
                internal set; 
            }
        }
        /// <summary>
        /// Id of the TrailerDataSource side, defaulting to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refMN_TrailerDataSource = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refTrDocument = 0;
        #pragma warning disable 1591

        public TrailerDataSource MN_TrailerDataSource
        {
            get 
            {
                return Contexts.GetInstance<TrailerDataSource>(this.DBContext, m_refMN_TrailerDataSource);
            }
            set 
            {
                // Contexts maps the assigned object to the id that is kept in the field.
                long newID = Contexts.GetObjectID(value);

                // The previous id is passed before being replaced. Going from 3 to 5, for example,
                // calls SetChanged with 3 and 5 and then stores 5.
                base.SetChanged(MemberSchema.MN_TrailerDataSource, m_refMN_TrailerDataSource, newID);
                m_refMN_TrailerDataSource = newID;
            }
        }
        /// <summary>
        /// The raw id form of the same link, sharing one field with MN_TrailerDataSource.
        /// </summary>
        public long MN_TrailerDataSource_RefID
        {
            get 
            {
                return m_refMN_TrailerDataSource;
            }
            set 
            {
                base.SetChanged(MemberSchema.MN_TrailerDataSource, m_refMN_TrailerDataSource, value);
                m_refMN_TrailerDataSource = value;
            }
        }
        /// <summary>
        /// Each read asks Contexts for the TrailerDocument with the stored id in this record's
        /// DBContext.
        /// </summary>
        public TrailerDocument TrDocument
        {
            get 
            {
                return Contexts.GetInstance<TrailerDocument>(this.DBContext, m_refTrDocument);
            }
            set 
            {
                long newID = Contexts.GetObjectID(value);

                base.SetChanged(MemberSchema.TrDocument, m_refTrDocument, newID);
                m_refTrDocument = newID;
            }
        }
        /// <summary>
        /// Writes the document id without looking up the object.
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


        // constructor
        public MNTrDoc_TrDSrc() : base()
        {
        }

        /// <summary>
        /// Only the base constructor receives the source; no field is set in this body.
        /// </summary>
        public MNTrDoc_TrDSrc(MNTrDoc_TrDSrc other) :
            base(other)
        {
        }

        /// <summary>
        /// Typed wrapper over CloneRFL that casts its result back to this class.
        /// </summary>
        public new MNTrDoc_TrDSrc Clone()
        {
            return (MNTrDoc_TrDSrc)CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new MNTrDoc_TrDSrc(this);
        }
        /// <summary>
        /// Factory delegate given to CreateMN, returning a fresh empty record.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new MNTrDoc_TrDSrc();
        }
    }
}
