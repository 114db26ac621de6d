/*
 * Records one relation that belongs to a CfgManip_Request: the relation attribute name, a schema
 * name, and two object ids, together with the id of the owning request. The two object ids are
 * plain long schema elements, not relations, so unlike Request they are never resolved to objects
 * here. The schema is built once, on the first InitSchema call with false, with the
 * SellenorDBEntityTC schema as parent. The Request link is multi on the request side under the
 * name Relations, so a request can own many of these rows. Every setter passes old and new values
 * to SetChanged before storing.
 */
namespace TC
{
    public partial class SerRequestRelation : SellenorDBEntityTC {
        /// <summary>
        /// Both strings start as empty strings, not null, in the default constructor.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrRelationAttrName;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrSchemaName;
        
        /// <summary>
        /// Stored as plain numbers; nothing in this class checks that an object with this id
        /// exists.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngSerializedObjectId;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_lngTargetObjectId;
        
        /// <summary>
        /// Object id of the owning request, written by both Request and Request_RefID.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refRequest;
        
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        
        private static void InitSchema(bool ignoreInitialization)
        {
            if ((_schema == null))
            {
                // The schema object is created on any call, including one with true; its members
                // are added only by the block below.
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "srerl", "SerRequestRelation", "urn:schemas:group-ag:content-classes:serrequestrelation", "SerRequestRelation", typeof(SerRequestRelation).Namespace);
            }
            // Complete is set last, so this block runs once after a full pass.
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false)))
            {
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "srerl";
                _schema.Tags["ignore_language"] = "vb";
                MemberSchema.RelationAttrName = _schema.AddSchemaElement(typeof(string), "RelationAttrName", 0);
                MemberSchema.SchemaName = _schema.AddSchemaElement(typeof(string), "SchemaName", 0);
                MemberSchema.SerializedObjectId = _schema.AddSchemaElement(typeof(long), "SerializedObjectId", 0);
                MemberSchema.TargetObjectId = _schema.AddSchemaElement(typeof(long), "TargetObjectId", 0);
                // The related request schema is obtained with true, the form that does not fill
                // it.
                MemberSchema.Request = _schema.AddRelationSchemaElement(typeof(CfgManip_Request), "Request_RefID", CfgManip_Request.GetRFLClassSchema(true), "Relations");
                MemberSchema.Request.Tags["gemini::generated"] = "true";
                MemberSchema.Request.Tags["gemini::reftype"] = "single";
                MemberSchema.Request.Tags["gemini::reversereftype"] = "multi";
                _schema.Complete = true;
            }
        }
        
        public string RelationAttrName
        {
            get
            {
                return m_wstrRelationAttrName;
            }
            set
            {
                // SetChanged is called before the assignment because it needs the value being
                // replaced.
                SetChanged(MemberSchema.RelationAttrName, m_wstrRelationAttrName, value);
                m_wstrRelationAttrName = value;
            }
        }
        
        public string SchemaName
        {
            get
            {
                return m_wstrSchemaName;
            }
            set
            {
                SetChanged(MemberSchema.SchemaName, m_wstrSchemaName, value);
                m_wstrSchemaName = value;
            }
        }
        
        public long SerializedObjectId
        {
            get
            {
                return m_lngSerializedObjectId;
            }
            set
            {
                // Same order as the other setters: report old and new id, then store.
                SetChanged(MemberSchema.SerializedObjectId, m_lngSerializedObjectId, value);
                m_lngSerializedObjectId = value;
            }
        }
        
        public long TargetObjectId
        {
            get
            {
                return m_lngTargetObjectId;
            }
            set
            {
                SetChanged(MemberSchema.TargetObjectId, m_lngTargetObjectId, value);
                m_lngTargetObjectId = value;
            }
        }
        
        public CfgManip_Request Request
        {
            get
            {
                // Each read resolves the id through the entity's DBContext; no object is kept in
                // this class.
                return MelvoRa.Gemini.Contexts.GetInstance<CfgManip_Request>(DBContext, m_refRequest);
            }
            set
            {
                // An object is reduced to its id through GetObjectID before SetChanged sees it and
                // it is stored.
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
        
        public SerRequestRelation() : 
                base()
        {
            m_wstrRelationAttrName = "";
            m_wstrSchemaName = "";
            m_lngSerializedObjectId = 0;
            m_lngTargetObjectId = 0;
            m_refRequest = 0;
        }
        
        /// <summary>
        /// Copies the two names and two object ids but leaves m_refRequest at its default 0, so the
        /// clone has no owning request.
        /// </summary>
        public SerRequestRelation(SerRequestRelation other) : 
                base(other)
        {
            m_wstrRelationAttrName = other.m_wstrRelationAttrName;
            m_wstrSchemaName = other.m_wstrSchemaName;
            m_lngSerializedObjectId = other.m_lngSerializedObjectId;
            m_lngTargetObjectId = other.m_lngTargetObjectId;
        }
        
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        
        /// <summary>
        /// Hides the base static method of the same name; false fills the schema before it is
        /// returned.
        /// </summary>
        public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        
        /// <summary>
        /// Gives back _schema as it stands without calling InitSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Goes through the virtual CloneRFL and casts, so an override must keep returning this
        /// type.
        /// </summary>
        public SerRequestRelation Clone()
        {
            return ((SerRequestRelation)(this.CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new SerRequestRelation(this);
        }
        
        /// <summary>
        /// This is the factory given to SellenorRFLSchema.Create for empty instances.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new SerRequestRelation();
        }
        
        /// <summary>
        /// Static handles set only inside InitSchema; they stay null until a call with false, and
        /// deriving from the base MemberSchema exposes any elements it declares through this name.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement RelationAttrName
            {
                get;
                internal set;
            }
            
            public static MelvoRa.Gemini.SellenorRFLSchemaElement SchemaName
            {
                get;
                internal set;
            }
            
            public static MelvoRa.Gemini.SellenorRFLSchemaElement SerializedObjectId
            {
                get;
                internal set;
            }
            
            public static MelvoRa.Gemini.SellenorRFLSchemaElement TargetObjectId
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
