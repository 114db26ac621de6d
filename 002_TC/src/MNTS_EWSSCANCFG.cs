/*
 * Defines a link record that ties one EWSScanConfiguration to one ToolServer by keeping each
 * side's numeric id in a long field. InitSchema builds a single static schema in stages and
 * registers it as a many-to-many class under the SellenorDBEntityTCMN schema, with both links as
 * relation elements. Each link is exposed twice: an object property that resolves and converts
 * through Contexts using the instance's DBContext, and a _RefID property for the raw id. Both
 * setters pass the old and new ids to SetChanged before storing the new one. Copying runs through
 * Clone, CloneRFL and the copy constructor.
 */
namespace TC
{
    // generated
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Serializer;
    using System.Diagnostics;
    
    public class MNTS_EWSSCANCFG : SellenorDBEntityTCMN
    {
        /// <summary>
        /// Shared by every instance. It stays null until the first InitSchema call, after which the
        /// same object is kept and only filled in.
        /// </summary>
        static SellenorRFLSchema _schema = null;
        /// <summary>
        /// Builds the schema in two phases. It creates the object whenever the field is null,
        /// whatever the flag says, and completes it only when ignoreInitialization is false and
        /// Complete is not yet set. For example, a first call with true leaves an incomplete
        /// schema, and a later call with false fills in that same instance.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) 
        {
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.CreateMN(CreateRFL, "mnts_ewsscancfg", "MNTS_EWSSCANCFG", "urn:schemas:group-ag:content-classes:mnts_ewsscancfg", "MNTS_EWSSCANCFG", typeof(MNTS_EWSSCANCFG).Namespace);
            }
            if(!ignoreInitialization && !_schema.Complete)
            {                 
                // The parent schema is requested with false so that it is complete before this
                // schema is attached to it.
                _schema.Parent = SellenorDBEntityTCMN.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "mnts_ewsscancfg";
                _schema.Tags["gemini::generated"] = "true";
                // The related class's schema is requested with true, the same flag that skips the
                // completion block in this class's own InitSchema. The returned element is kept in
                // MemberSchema so the setters below can name it when they call SetChanged.
                MemberSchema.EWSScanConfiguration= _schema.AddRelationSchemaElement(typeof(EWSScanConfiguration), "EWSScanConfiguration_RefID", TC.EWSScanConfiguration.GetRFLClassSchema(true), "ExcludedServers");
                MemberSchema.EWSScanConfiguration.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.EWSScanConfiguration.Tags["gemini::reftype"] = "mn";
                MemberSchema.Server= _schema.AddRelationSchemaElement(typeof(ToolServer), "Server_RefID", ToolServer.GetRFLClassSchema(true), "ExcludedEWSScanConfigurations");
                MemberSchema.Server.Tags["gemini::reversereftype"] = "multi";
                MemberSchema.Server.Tags["gemini::reftype"] = "mn";
                // Set only after every tag and element has been added, so later calls with false
                // skip this block instead of adding the elements again.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Always goes through InitSchema with false, so reading this property yields a completed
        /// schema.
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
        /// Reads the static field directly and, unlike ClassSchema, never runs InitSchema.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        
        /// <summary>
        /// Both elements are assigned only in the completion block of InitSchema and are null until
        /// that block has run.
        /// </summary>
        public new class MemberSchema: SellenorDBEntity.MemberSchema
        {
            public static SellenorRFLSchemaElement EWSScanConfiguration
            { 
                get;
                internal set; 
            }
            public static SellenorRFLSchemaElement Server
            { 
                get;
                internal set; 
            }
        }
        /// <summary>
        /// Id of the linked EWSScanConfiguration. It starts at 0 and is the only state the object
        /// property keeps.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refEWSScanConfiguration = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refServer = 0;
        #pragma warning disable 1591

        public EWSScanConfiguration EWSScanConfiguration
        {
            get 
            {
                return Contexts.GetInstance<EWSScanConfiguration>(this.DBContext, m_refEWSScanConfiguration);
            }
            set 
            {
                // Converts the object to its id through Contexts, so only the id is stored. The
                // getter resolves the object again from this instance's DBContext on every read.
                long newID = Contexts.GetObjectID(value);

                // Called before the field is overwritten, so SetChanged still receives the
                // previous id alongside the new one.
                base.SetChanged(MemberSchema.EWSScanConfiguration, m_refEWSScanConfiguration, newID);
                m_refEWSScanConfiguration = newID;
            }
        }
        /// <summary>
        /// Writes the id directly without resolving an object, so this setter does not check that
        /// the id names an existing record.
        /// </summary>
        public long EWSScanConfiguration_RefID
        {
            get 
            {
                return m_refEWSScanConfiguration;
            }
            set 
            {
                base.SetChanged(MemberSchema.EWSScanConfiguration, m_refEWSScanConfiguration, value);
                m_refEWSScanConfiguration = value;
            }
        }
        public ToolServer Server
        {
            get 
            {
                return Contexts.GetInstance<ToolServer>(this.DBContext, m_refServer);
            }
            set 
            {
                long newID = Contexts.GetObjectID(value);

                base.SetChanged(MemberSchema.Server, m_refServer, newID);
                m_refServer = newID;
            }
        }
        public long Server_RefID
        {
            get 
            {
                return m_refServer;
            }
            set 
            {
                base.SetChanged(MemberSchema.Server, m_refServer, value);
                m_refServer = value;
            }
        }


        // constructor
        public MNTS_EWSSCANCFG() : base()
        {
        }

        /// <summary>
        /// All copying is left to the base constructor; this body adds nothing.
        /// </summary>
        public MNTS_EWSSCANCFG(MNTS_EWSSCANCFG other) :
            base(other)
        {
        }

        /// <summary>
        /// Hides the inherited Clone to return the typed record. It routes through the virtual
        /// CloneRFL and casts the result.
        /// </summary>
        public new MNTS_EWSSCANCFG Clone()
        {
            return (MNTS_EWSSCANCFG)CloneRFL();
        }
        public override SellenorReflection CloneRFL()
        {
            return new MNTS_EWSSCANCFG(this);
        }
        /// <summary>
        /// Private factory handed to CreateMN in InitSchema. It produces blank instances through
        /// the parameterless constructor.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new MNTS_EWSSCANCFG();
        }
    }
}
