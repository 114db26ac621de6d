/*
 * Maps a summary record for the Gemini persistence layer. It holds two string members that are
 * tagged deprecated and marked Obsolete. It also holds three aggregated single references, to a
 * DBConnection, a ToolDomain and a ToolServer, each kept as an object id. InitSchema builds the
 * static schema lazily, and each setter reports the old and new value to SetChanged before
 * storing. Each reference has an object property that converts through DBContext and a _RefID
 * property that reads and writes the raw id, and both work on one field.
 */
namespace TC
{
    public class GlobalSummary: SellenorDBEntityTC
    {
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;
        /// <summary>
        /// The first call always creates the schema object. Members are added only when
        /// ignoreInitialization is false and Complete is still false. Related classes are asked
        /// with true, because only their schema object is needed to describe the relation.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if(_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "glsu", "GlobalSummary", "urn:schemas:group-ag:content-classes:globalsummary", "GlobalSummary", typeof(GlobalSummary).Namespace);
            }
            if(ignoreInitialization == false && _schema.Complete == false)
            {
                // The parent is built fully first. Complete is set at the end so this block runs
                // at most once after it succeeds.
                _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "glsu";
                MemberSchema.Password = _schema.AddSchemaElement(typeof(string), "Password",0);
                // Password is the only element in this schema tagged DBEncrypt. Both string
                // elements also carry deprecated and ignore_language tags for code that reads the
                // schema.
                MemberSchema.Password.Tags["DBEncrypt"] = "true";
                MemberSchema.Password.Tags["deprecated"] = "Version 12.1; implementation uses ToolDomain.AllAccessPassword instead";
                MemberSchema.Password.Tags["ignore_language"] = "vb";
                MemberSchema.Username = _schema.AddSchemaElement(typeof(string), "Username",0);
                MemberSchema.Username.Tags["deprecated"] = "Version 12.1; no longer needed; using anonymous user (or server name) with ToolDomain.AllAccessPassword";
                MemberSchema.Username.Tags["ignore_language"] = "vb";
                // ComputeTokenDB is the only reference here with an oppositereferencename tag, and
                // that tag repeats the name passed to AddRelationSchemaElement.
                MemberSchema.ComputeTokenDB = _schema.AddRelationSchemaElement(typeof(DBConnection), "ComputeTokenDB_RefID", DBConnection.GetRFLClassSchema(true), "GlobalSummary");
                MemberSchema.ComputeTokenDB.Tags["oppositereferencename"] = "GlobalSummary";
                MemberSchema.ComputeTokenDB.Tags["aggregate"] = "aggregate";
                MemberSchema.ComputeTokenDB.Tags["gemini::reftype"] = "single";
                MemberSchema.ComputeTokenDB.Tags["gemini::reversereftype"] = "single";
                // Domain and ResponsibleServer follow the same pattern: an id column with the
                // _RefID suffix, an aggregate tag, and a single reference in both directions.
                MemberSchema.Domain = _schema.AddRelationSchemaElement(typeof(ToolDomain), "Domain_RefID", ToolDomain.GetRFLClassSchema(true), "GlobalSummaryServer");
                MemberSchema.Domain.Tags["aggregate"] = "aggregate";
                MemberSchema.Domain.Tags["gemini::reftype"] = "single";
                MemberSchema.Domain.Tags["gemini::reversereftype"] = "single";
                MemberSchema.ResponsibleServer = _schema.AddRelationSchemaElement(typeof(ToolServer), "ResponsibleServer_RefID", ToolServer.GetRFLClassSchema(true), "GlobalSummaryDomain");
                MemberSchema.ResponsibleServer.Tags["aggregate"] = "aggregate";
                MemberSchema.ResponsibleServer.Tags["gemini::reftype"] = "single";
                MemberSchema.ResponsibleServer.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }



        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrPassword;
        /// <summary>
        /// Marked Obsolete, so any code that uses Password or Username gets a build warning that
        /// matches the deprecated tags in the schema.
        /// </summary>
        [System.Obsolete("Version 12.1; implementation uses ToolDomain.AllAccessPassword instead")]
        public string Password
        {
            get
            {
                return m_wstrPassword;
            }
            set
            {
                // The old value must still be in the field when SetChanged receives it, so the
                // assignment comes after.
                SetChanged(MemberSchema.Password, m_wstrPassword, value);

                m_wstrPassword = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string m_wstrUsername;
        [System.Obsolete("Version 12.1; no longer needed; using anonymous user (or server name) with ToolDomain.AllAccessPassword")]
        public string Username
        {
            get
            {
                return m_wstrUsername;
            }
            set
            {
                SetChanged(MemberSchema.Username, m_wstrUsername, value);

                m_wstrUsername = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private long m_refComputeTokenDB;
        /// <summary>
        /// The getter looks the id up in DBContext on every call. The setter stores only the id
        /// from GetObjectID, so a later read returns whatever DBContext resolves for that id.
        /// </summary>
        public DBConnection ComputeTokenDB
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<DBConnection>(DBContext, m_refComputeTokenDB);
            }
            set
            {
                 long LNGID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                 SetChanged(MemberSchema.ComputeTokenDB, m_refComputeTokenDB, LNGID);
                 // set id
                 m_refComputeTokenDB =  LNGID;
            }
        }
        /// <summary>
        /// Shares m_refComputeTokenDB and MemberSchema.ComputeTokenDB with the object property, so
        /// writing the id directly skips the lookup but is tracked as the same change.
        /// </summary>
        public long ComputeTokenDB_RefID
        {
            get
            {
                return m_refComputeTokenDB;
            }
            set
            {
                SetChanged(MemberSchema.ComputeTokenDB, m_refComputeTokenDB, value);
                m_refComputeTokenDB = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private long m_refDomain;
        public ToolDomain Domain
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<ToolDomain>(DBContext, m_refDomain);
            }
            set
            {
                 long LNGID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                 SetChanged(MemberSchema.Domain, m_refDomain, LNGID);
                 // set id
                 m_refDomain =  LNGID;
            }
        }
        public long Domain_RefID
        {
            get
            {
                return m_refDomain;
            }
            set
            {
                SetChanged(MemberSchema.Domain, m_refDomain, value);
                m_refDomain = value;
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]

        private long m_refResponsibleServer;
        public ToolServer ResponsibleServer
        {
            get
            {
                return MelvoRa.Gemini.Contexts.GetInstance<ToolServer>(DBContext, m_refResponsibleServer);
            }
            set
            {
                 long LNGID = MelvoRa.Gemini.Contexts.GetObjectID(value);
                 SetChanged(MemberSchema.ResponsibleServer, m_refResponsibleServer, LNGID);
                 // set id
                 m_refResponsibleServer =  LNGID;
            }
        }
        public long ResponsibleServer_RefID
        {
            get
            {
                return m_refResponsibleServer;
            }
            set
            {
                SetChanged(MemberSchema.ResponsibleServer, m_refResponsibleServer, value);
                m_refResponsibleServer = value;
            }
        }

        /// <summary>
        /// Strings start empty and every reference id starts at 0.
        /// </summary>
        public GlobalSummary()
        {
            m_wstrPassword = "";
            m_wstrUsername = "";
            m_refComputeTokenDB = 0;
            m_refDomain = 0;
            m_refResponsibleServer = 0;
        }

        /// <summary>
        /// Copies the two strings only. The three reference ids keep the C# default of 0 in the
        /// copy.
        /// </summary>
        public GlobalSummary(GlobalSummary other) : base(other)
        {
            m_wstrPassword = other.m_wstrPassword;
            m_wstrUsername = other.m_wstrUsername;
      }
        public static new MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            get {
                return GetRFLClassSchema(false);
            }
        }
        /// <summary>
        /// With false this fills the schema when needed, and ClassSchema always passes false.
        /// </summary>
        new public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema; 
        }
        /// <summary>
        /// Returns the static schema as it stands, without calling InitSchema.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            get {
                return _schema; 
            }
        }


        public GlobalSummary Clone()
        {
            return (GlobalSummary)CloneRFL();
        }
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new GlobalSummary(this);
        }
        /// <summary>
        /// Passed to SellenorRFLSchema.Create as the factory for new instances.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new GlobalSummary();
        }

        /// <summary>
        /// Hides the base MemberSchema. Its static elements stay null until InitSchema fills them.
        /// </summary>
        public new class MemberSchema: SellenorDBEntityTC.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Password {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Username {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ComputeTokenDB {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Domain {get; internal set;}
            public static MelvoRa.Gemini.SellenorRFLSchemaElement ResponsibleServer {get; internal set;}
        }
    }
}
