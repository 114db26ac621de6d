/*
 * Defines a tenant-scoped server entity holding display data, host name, port, path, a shared
 * secret tagged for database encryption, and a secure-connection flag. Its schema is built lazily
 * in InitSchema and exposed through MemberSchema, whose elements the setters pass to SetChanged
 * with the old and new values. Unlike the scalar members, the Tenants relation has no backing
 * field here. It is read and written through Contexts using the KMSTenant Server reference and
 * this object's ObjectID, so its results depend on this instance's DBContext and ObjectID.
 */
namespace TNT {
    using System.Diagnostics;

    using MelvoRa.Gemini;

    /// <summary>This GROUP Reflection class represents the following schema construct:
    /// <code>class 'kmsser'
    /// {
    ///   string 'Comment' [sqlfield('ExtendedData'), EditHint('MULTILINE')];
    ///   string 'DisplayName' [sqlfield('ExtendedData')];
    ///   string 'Path' [sqlfield('ExtendedData')];
    ///   string 'ServerName' [sqlfield('ExtendedData')];
    ///   long 'ServerPort' [sqlfield('ExtendedData')];
    ///   string 'SharedServerSecret' [sqlfield('ExtendedData'), DBEncrypt('true')];
    ///   bool 'UseSecureConnection' [sqlfield('ExtendedData')];
    ///   multi rel('Tenants') 'KMSTenant' 'KMSServer' 'Server';
    /// }
    /// </code></summary>
    /// <remarks>Please use the provided <c>MemberSchema</c> class to refer to schema members rather than
    /// using string literals.</remarks>
    public class KMSServer : SellenorDBEntityTenant {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrComment;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrPath;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrServerName;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngServerPort;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSharedServerSecret;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseSecureConnection;
        
        /// <summary>
        /// Static and shared by all instances; it stays null until a GetRFLClassSchema call creates
        /// it.
        /// </summary>
        private static SellenorRFLSchema _schema;
        
        /// <summary>
        /// Creates the schema once, then builds the members when ignoreInitialization is false and
        /// Complete is unset. Complete is set last, so after a successful build the second stage
        /// never runs again.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if ((_schema==null)) {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "kmsser", "KMSServer", "urn:schemas:group-ag:content-classes:kmsserver", "KMSServer", typeof(KMSServer).Namespace);
            }
            if (((ignoreInitialization==false) 
                        && (_schema.Complete==false))) {
                // The parent schema is requested fully built (false) before any member of this
                // class is added.
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "kmsser";
                // build 'Comment' schema.
                MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), @"Comment", 0);
                // All seven scalar members get the same sqlfield tag value; only Comment also
                // carries an edit hint.
                MemberSchema.Comment.Tags["sqlfield"] = "ExtendedData";
                MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
                // build 'DisplayName' schema.
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), @"DisplayName", 0);
                MemberSchema.DisplayName.Tags["sqlfield"] = "ExtendedData";
                // build 'Path' schema.
                MemberSchema.Path = _schema.AddSchemaElement(typeof(string), @"Path", 0);
                MemberSchema.Path.Tags["sqlfield"] = "ExtendedData";
                // build 'ServerName' schema.
                MemberSchema.ServerName = _schema.AddSchemaElement(typeof(string), @"ServerName", 0);
                MemberSchema.ServerName.Tags["sqlfield"] = "ExtendedData";
                // build 'ServerPort' schema.
                MemberSchema.ServerPort = _schema.AddSchemaElement(typeof(long), @"ServerPort", 0);
                MemberSchema.ServerPort.Tags["sqlfield"] = "ExtendedData";
                // build 'SharedServerSecret' schema.
                MemberSchema.SharedServerSecret = _schema.AddSchemaElement(typeof(string), @"SharedServerSecret", 0);
                MemberSchema.SharedServerSecret.Tags["sqlfield"] = "ExtendedData";
                // SharedServerSecret is the only member with the DBEncrypt tag; the property
                // itself holds and returns the value unchanged in memory.
                MemberSchema.SharedServerSecret.Tags["DBEncrypt"] = "true";
                // build 'UseSecureConnection' schema.
                MemberSchema.UseSecureConnection = _schema.AddSchemaElement(typeof(bool), @"UseSecureConnection", 0);
                MemberSchema.UseSecureConnection.Tags["sqlfield"] = "ExtendedData";
                // build 'Tenants' schema.
                MemberSchema.Tenants = _schema.AddPureRelationElement("Tenants", KMSTenant.GetRFLClassSchema(true), "Server", string.Empty);
                // Multi here with a single reverse mirrors the KMSTenant side, where Server is
                // single with a multi reverse.
                MemberSchema.Tenants.Tags["gemini::reftype"] = "multi";
                MemberSchema.Tenants.Tags["gemini::reversereftype"] = "single";
                _schema.Complete = true;
            }
        }

        #region properties
        public string Comment {
            
            get {
                return m_wstrComment; 
            }
            set {
                SetChanged(MemberSchema.Comment, m_wstrComment, value);
                this.m_wstrComment = value;
            }
        }
        
        public string DisplayName {
            
            get {
                return m_wstrDisplayName; 
            }
            set {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                this.m_wstrDisplayName = value;
            }
        }
        
        public string Path {
            
            get {
                return m_wstrPath; 
            }
            set {
                SetChanged(MemberSchema.Path, m_wstrPath, value);
                this.m_wstrPath = value;
            }
        }
        
        public string ServerName {
            
            get {
                return m_wstrServerName; 
            }
            set {
                SetChanged(MemberSchema.ServerName, m_wstrServerName, value);
                this.m_wstrServerName = value;
            }
        }
        
        public long ServerPort {
            
            get {
                return m_lngServerPort; 
            }
            set {
                // For example, changing the port from 0 to 443 calls
                // SetChanged(MemberSchema.ServerPort, 0, 443) before the field is overwritten, so
                // the old value is still passed along.
                SetChanged(MemberSchema.ServerPort, m_lngServerPort, value);
                this.m_lngServerPort = value;
            }
        }
        
        public string SharedServerSecret {
            
            get {
                return m_wstrSharedServerSecret; 
            }
            set {
                SetChanged(MemberSchema.SharedServerSecret, m_wstrSharedServerSecret, value);
                this.m_wstrSharedServerSecret = value;
            }
        }
        
        public bool UseSecureConnection {
            
            get {
                return m_blnUseSecureConnection; 
            }
            set {
                SetChanged(MemberSchema.UseSecureConnection, m_blnUseSecureConnection, value);
                this.m_blnUseSecureConnection = value;
            }
        }
        
        public SellenorDBCollection<KMSTenant> Tenants {
            get { 
                // Each read asks Contexts for the KMSTenant instances in this DBContext whose
                // Server reference equals this ObjectID, and nothing is cached on this object.
                // With ObjectID 42, for instance, it returns the tenants whose Server_RefID is 42.
                return Contexts.GetInstances<KMSTenant>(this.DBContext, KMSTenant.MemberSchema.Server, this.ObjectID);
            }
            set { 
                // Assigning a collection uses Set mode; TenantsAdd and TenantsRemove below pass
                // the same arguments with Add and Remove modes.
                Contexts.MaintainInstances<KMSTenant>(this.DBContext, value, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.Server, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

    #region methods.

    public void TenantsAdd(SellenorDBCollection<KMSTenant> others) {
        // Adds the given tenants to this server's relation through Contexts, keyed on the
        // KMSTenant Server member and this ObjectID.
        Contexts.MaintainInstances<KMSTenant>(this.DBContext, others, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.Server, this.ObjectID, Contexts.MaintenanceMode.Add);
    }
    
    public void TenantsRemove(SellenorDBCollection<KMSTenant> others) {
        // Same call as TenantsAdd but in Remove mode, so the given tenants are taken out of the
        // relation keyed on this ObjectID.
        Contexts.MaintainInstances<KMSTenant>(this.DBContext, others, KMSTenant.GetRFLClassSchema(true), KMSTenant.MemberSchema.Server, this.ObjectID, Contexts.MaintenanceMode.Remove);
    }
    #endregion
        #endregion

        /// <summary>
        /// Defaults are empty strings, port 0 and UseSecureConnection false; no relation state is
        /// kept on the object.
        /// </summary>
        public KMSServer() {
            m_wstrComment = "";
            m_wstrDisplayName = "";
            m_wstrPath = "";
            m_wstrServerName = "";
            m_lngServerPort = 0;
            m_wstrSharedServerSecret = "";
            m_blnUseSecureConnection = false;
        }

        /// <summary>
        /// Copies the seven scalar fields directly, without SetChanged. There is no field for
        /// Tenants, so what a copy returns from Tenants depends on the DBContext and ObjectID it
        /// gets from the base constructor.
        /// </summary>
        public KMSServer(KMSServer other) :
                base(other) {
            this.m_wstrComment = other.m_wstrComment;
            this.m_wstrDisplayName = other.m_wstrDisplayName;
            this.m_wstrPath = other.m_wstrPath;
            this.m_wstrServerName = other.m_wstrServerName;
            this.m_lngServerPort = other.m_lngServerPort;
            this.m_wstrSharedServerSecret = other.m_wstrSharedServerSecret;
            this.m_blnUseSecureConnection = other.m_blnUseSecureConnection;
        }

        public static SellenorRFLSchema ClassSchema {
            get { return GetRFLClassSchema(false); }
        }

        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field without calling InitSchema, so it reflects whatever state the
        /// static schema has reached.
        /// </summary>
        public override SellenorRFLSchema Schema {
            get { return _schema; }
        }

        public new KMSServer Clone() {
            return ((KMSServer)(CloneRFL()));
        }

        /// <summary>
        /// Virtual copy hook; Clone above casts its result back to KMSServer.
        /// </summary>
        public override SellenorReflection CloneRFL() {
            return new KMSServer(this);
        }

        private static SellenorReflection CreateRFL() {
            return new KMSServer();
        }

        #region member schema class.
        /// <summary>
        /// Tenants here is the relation element; every element stays null until InitSchema builds
        /// the members.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTenant.MemberSchema {
            
            public static SellenorRFLSchemaElement Comment {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement DisplayName {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement Path {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement ServerName {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement ServerPort {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement SharedServerSecret {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement UseSecureConnection {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement Tenants {
                get; internal set;
            }
        }
        #endregion
    }
}
