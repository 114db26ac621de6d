/*
 * Holds, on top of what SerializedEntity provides, only the id of a CfgManip_Response; the
 * relation is multi on the response side under the name SuccessfulEntities, so one response can
 * list many of these. The static schema is created on the first InitSchema call and filled once on
 * the first call with false, parented to the SerializedEntity schema. Response and Response_RefID
 * write the same field after reporting old and new id to SetChanged.
 */
namespace TC
{
    public partial class SerSuccessfulEntity : SerializedEntity {
        /// <summary>
        /// Object id of the owning response; Response resolves it through DBContext on each read.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refResponse;
        
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        
        private static void InitSchema(bool ignoreInitialization)
        {
            // Creation happens on any call, so _schema is set even after a call with true.
            if ((_schema == null))
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "ssent", "SerSuccessfulEntity", "urn:schemas:group-ag:content-classes:sersuccessfulentity", "SerSuccessfulEntity", typeof(SerSuccessfulEntity).Namespace);
            }
            // Members are added once; Complete, set last, keeps later calls from adding them
            // again.
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false)))
            {
                _schema.Parent = SerializedEntity.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "ssent";
                _schema.Tags["ignore_language"] = "vb";
                MemberSchema.Response = _schema.AddRelationSchemaElement(typeof(CfgManip_Response), "Response_RefID", CfgManip_Response.GetRFLClassSchema(true), "SuccessfulEntities");
                MemberSchema.Response.Tags["gemini::generated"] = "true";
                MemberSchema.Response.Tags["gemini::reftype"] = "single";
                MemberSchema.Response.Tags["gemini::reversereftype"] = "multi";
                _schema.Complete = true;
            }
        }
        
        public CfgManip_Response Response
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<CfgManip_Response>(DBContext, m_refResponse);
            }
            set
            {
                // A passed object is turned into its id before SetChanged runs and the field is
                // stored.
                long id = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Response, m_refResponse, id);
                m_refResponse = id;
            }
        }
        
        public long Response_RefID
        {
            get
            {
                return m_refResponse;
            }
            set
            {
                // Sets the id without loading the response object.
                SetChanged(MemberSchema.Response, m_refResponse, value);
                m_refResponse = value;
            }
        }
        
        public SerSuccessfulEntity() : 
                base()
        {
            m_refResponse = 0;
        }
        
        /// <summary>
        /// Adds no copying, so the clone's m_refResponse stays at 0 and it is not linked to the
        /// original's response.
        /// </summary>
        public SerSuccessfulEntity(SerSuccessfulEntity other) : 
                base(other)
        {
        }
        
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }
        
        public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        
        /// <summary>
        /// Does not call InitSchema; returns _schema as it is.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Casts the result of CloneRFL, which must therefore return this type.
        /// </summary>
        public SerSuccessfulEntity Clone()
        {
            return ((SerSuccessfulEntity)(this.CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new SerSuccessfulEntity(this);
        }
        
        /// <summary>
        /// This is the factory passed to SellenorRFLSchema.Create.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new SerSuccessfulEntity();
        }
        
        /// <summary>
        /// Response is null until InitSchema runs with false.
        /// </summary>
        public class MemberSchema : SerializedEntity.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Response
            {
                get;
                internal set;
            }
        }
    }
}
