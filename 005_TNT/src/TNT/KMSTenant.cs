/*
 * Defines a tenant-scoped entity that links a display name and a tenant id string to two other
 * entities, a Tenant and a KMSServer, each held as a single reference stored by object id. Each
 * reference has two properties over one long field. One property resolves the object through
 * Contexts on every read, the other exposes the raw id, and both report changes through the same
 * schema element. The Server reference is the stored side that KMSServer.Tenants queries with its
 * own ObjectID.
 */
namespace TNT {
    using System.Diagnostics;

    using MelvoRa.Gemini;

    /// <summary>This GROUP Reflection class represents the following schema construct:
    /// <code>class 'kmsten'
    /// {
    ///   string 'DisplayName' [sqlfield('ExtendedData')];
    ///   string 'TenantID' [sqlfield('ExtendedData')];
    ///   single reltype('RealTenant','Tenant', 'KeymanagerTenants') 'RealTenant_RefID';
    ///   single reltype('Server','KMSServer', 'Tenants') 'Server_RefID';
    /// }
    /// </code></summary>
    /// <remarks>Please use the provided <c>MemberSchema</c> class to refer to schema members rather than
    /// using string literals.</remarks>
    public class KMSTenant : SellenorDBEntityTenant {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrDisplayName;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrTenantID;
        
        /// <summary>
        /// Holds the ObjectID of the referenced Tenant; it is 0 after the default constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refRealTenant;

        /// <summary>
        /// Holds the ObjectID of the referenced KMSServer; it is 0 after the default constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refServer;

        private static SellenorRFLSchema _schema;
        
        /// <summary>
        /// Uses the same two-stage build as the server class. Relation elements are registered
        /// under the _RefID names and point at target schemas fetched with true, so the Tenant and
        /// KMSServer member builds are not started from here.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if ((_schema==null)) {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "kmsten", "KMSTenant", "urn:schemas:group-ag:content-classes:kmstenant", "KMSTenant", typeof(KMSTenant).Namespace);
            }
            if (((ignoreInitialization==false) 
                        && (_schema.Complete==false))) {
                _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "kmsten";
                // build 'DisplayName' schema.
                MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), @"DisplayName", 0);
                MemberSchema.DisplayName.Tags["sqlfield"] = "ExtendedData";
                // build 'TenantID' schema.
                MemberSchema.TenantID = _schema.AddSchemaElement(typeof(string), @"TenantID", 0);
                MemberSchema.TenantID.Tags["sqlfield"] = "ExtendedData";
                // build 'RealTenant' schema.
                MemberSchema.RealTenant = _schema.AddRelationSchemaElement(typeof(Tenant), "RealTenant_RefID", Tenant.GetRFLClassSchema(true), "KeymanagerTenants");
                MemberSchema.RealTenant.Tags["gemini::reftype"] = "single";
                MemberSchema.RealTenant.Tags["gemini::reversereftype"] = "multi";
                // build 'Server' schema.
                MemberSchema.Server = _schema.AddRelationSchemaElement(typeof(KMSServer), "Server_RefID", KMSServer.GetRFLClassSchema(true), "Tenants");
                MemberSchema.Server.Tags["gemini::reftype"] = "single";
                MemberSchema.Server.Tags["gemini::reversereftype"] = "multi";
                _schema.Complete = true;
            }
        }

        #region properties
        public string DisplayName {
            
            get {
                return m_wstrDisplayName; 
            }
            set {
                SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
                this.m_wstrDisplayName = value;
            }
        }
        
        public string TenantID {
            
            get {
                return m_wstrTenantID; 
            }
            set {
                SetChanged(MemberSchema.TenantID, m_wstrTenantID, value);
                this.m_wstrTenantID = value;
            }
        }
        
        public Tenant RealTenant {
            get { 
                // Looks the Tenant up in this DBContext by the stored id on each read; the object
                // itself is not cached.
                return Contexts.GetInstance<TNT.Tenant>(this.DBContext, this.m_refRealTenant); 
            }
            set { 
                // Only the id of the assigned object is kept. For example, assigning a Tenant
                // whose ObjectID is 7 calls SetChanged(MemberSchema.RealTenant, old id, 7) and
                // then stores 7.
                long lngRefId = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.RealTenant, m_refRealTenant, lngRefId);
                this.m_refRealTenant = lngRefId;
            }
        }
        
        public long RealTenant_RefID {
            get { 
                return this.m_refRealTenant; 
            }
            set { 
                // Writes the same field as RealTenant and reports under the same schema element,
                // so setting either property marks the relation as changed.
                SetChanged(MemberSchema.RealTenant, m_refRealTenant, value);
                this.m_refRealTenant = value;
            }
        }
        
        public KMSServer Server {
            get { 
                return Contexts.GetInstance<KMSServer>(this.DBContext, this.m_refServer); 
            }
            set { 
                // Works like the RealTenant setter: the server becomes its ObjectID through
                // Contexts, and the old and new ids are reported before the new id is stored.
                long lngRefId = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.Server, m_refServer, lngRefId);
                this.m_refServer = lngRefId;
            }
        }
        
        public long Server_RefID {
            get { 
                return this.m_refServer; 
            }
            // Writes the raw id and reports it under the Server element that the object-typed
            // setter also uses.
            set { 
                SetChanged(MemberSchema.Server, m_refServer, value);
                this.m_refServer = value;
            }
        }
        #endregion

        /// <summary>
        /// Strings start empty and both references start at id 0.
        /// </summary>
        public KMSTenant() {
            m_wstrDisplayName = "";
            m_wstrTenantID = "";
            m_refRealTenant = 0;
            m_refServer = 0;
        }
        
        /// <summary>
        /// Used by CloneRFL to build the copy that Clone returns; fields are assigned directly, so
        /// SetChanged is not called.
        /// </summary>
        public KMSTenant(KMSTenant other) :
                base(other) {
            this.m_wstrDisplayName = other.m_wstrDisplayName;
            this.m_wstrTenantID = other.m_wstrTenantID;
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
        
        public new KMSTenant Clone() {
            return ((KMSTenant)(CloneRFL()));
        }
        
        public override SellenorReflection CloneRFL() {
            return new KMSTenant(this);
        }
        
        private static SellenorReflection CreateRFL() {
            return new KMSTenant();
        }

        #region member schema class.
        /// <summary>
        /// RealTenant and Server here are relation elements registered under the _RefID names;
        /// every element stays null until InitSchema builds the members.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTenant.MemberSchema {
            
            public static SellenorRFLSchemaElement DisplayName {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement TenantID {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement RealTenant {
                get; internal set;
            }
            
            public static SellenorRFLSchemaElement Server {
                get; internal set;
            }
        }
        #endregion
    }
}
