/*
 * Stores one entity record belonging to a CfgManip_Request: a Selector string, a numeric What
 * value tagged with the enum type name CfgManip_Action, and the id of the owning request.
 * InitSchema fills a static schema once, on the first call with false, parented to the
 * SerializedEntity schema. The Request relation is single on this side and multi on the request's
 * side under the name Entities, so one request can hold many of these. Setters report old and new
 * values to SetChanged and then store.
 */
namespace TC
{
    public partial class SerRequestEntity : SerializedEntity {
        /// <summary>
        /// Starts as an empty string rather than null in the default constructor.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrSelector;
        
        /// <summary>
        /// Kept as a long; the schema tags it with the enum type name CfgManip_Action.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_enuWhat;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refRequest;
        
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        
        private static void InitSchema(bool ignoreInitialization)
        {
            if ((_schema == null))
            {
                // Creating the schema does not depend on ignoreInitialization, so even a call with
                // true leaves _schema set.
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "srent", "SerRequestEntity", "urn:schemas:group-ag:content-classes:serrequestentity", "SerRequestEntity", typeof(SerRequestEntity).Namespace);
            }
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false)))
            {
                _schema.Parent = SerializedEntity.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "srent";
                _schema.Tags["ignore_language"] = "vb";
                MemberSchema.Selector = _schema.AddSchemaElement(typeof(string), "Selector", 0);
                MemberSchema.What = _schema.AddSchemaElement(typeof(long), "What", 0);
                MemberSchema.What.Tags["gemini::enumtypename"] = "CfgManip_Action";
                // The request schema is fetched with true, the form that returns it without
                // filling its members.
                MemberSchema.Request = _schema.AddRelationSchemaElement(typeof(CfgManip_Request), "Request_RefID", CfgManip_Request.GetRFLClassSchema(true), "Entities");
                MemberSchema.Request.Tags["gemini::generated"] = "true";
                MemberSchema.Request.Tags["gemini::reftype"] = "single";
                MemberSchema.Request.Tags["gemini::reversereftype"] = "multi";
                _schema.Complete = true;
            }
        }
        
        public string Selector
        {
            get
            {
                return m_wstrSelector;
            }
            set
            {
                // SetChanged receives the previous selector before the field is replaced.
                SetChanged(MemberSchema.Selector, m_wstrSelector, value);
                m_wstrSelector = value;
            }
        }
        
        public long What
        {
            get
            {
                return m_enuWhat;
            }
            set
            {
                SetChanged(MemberSchema.What, m_enuWhat, value);
                m_enuWhat = value;
            }
        }
        
        public CfgManip_Request Request
        {
            get
            {
                // Resolves the stored id through DBContext on each read; the entity keeps only the
                // id.
                return MelvoRa.Gemini.Contexts.GetInstance<CfgManip_Request>(DBContext, m_refRequest);
            }
            set
            {
                // Assigning an object stores its id; Request_RefID below sets the same field
                // without an object.
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Request, m_refRequest, id);
                m_refRequest = id;
            }
        }
        
        public long Request_RefID
        {
            get
            {
                return m_refRequest;
            }
            set
            {
                SetChanged(MemberSchema.Request, m_refRequest, value);
                m_refRequest = value;
            }
        }
        
        public SerRequestEntity() : 
                base()
        {
            m_wstrSelector = "";
            m_enuWhat = 0;
            m_refRequest = 0;
        }
        
        /// <summary>
        /// Copies Selector and What but not m_refRequest, which keeps its default 0, so a clone is
        /// not attached to the original's request.
        /// </summary>
        public SerRequestEntity(SerRequestEntity other) : 
                base(other)
        {
            m_wstrSelector = other.m_wstrSelector;
            m_enuWhat = other.m_enuWhat;
        }
        
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        
        /// <summary>
        /// Passing false fills the schema before returning it; ClassSchema always does so.
        /// </summary>
        public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        
        /// <summary>
        /// Returns _schema without triggering InitSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Relies on CloneRFL returning a SerRequestEntity; the cast throws otherwise.
        /// </summary>
        public SerRequestEntity Clone()
        {
            return ((SerRequestEntity)(this.CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new SerRequestEntity(this);
        }
        
        /// <summary>
        /// This is the factory handed to SellenorRFLSchema.Create, used to make empty instances of
        /// this class.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new SerRequestEntity();
        }
        
        /// <summary>
        /// Each element is null until InitSchema runs with false.
        /// </summary>
        public class MemberSchema : SerializedEntity.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Selector
            {
                get;
                internal set;
            }
            
            public static MelvoRa.Gemini.SellenorRFLSchemaElement What
            {
                get;
                internal set;
            }
            
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Request
            {
                get;
                internal set;
            }
        }
    }
}
