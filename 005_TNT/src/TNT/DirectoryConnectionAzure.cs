/*
 * Defines a persisted DirectoryConnection subtype that adds Azure and EWS login settings, filters
 * and LDIF options as string, long and bool members, plus a contained single reference to an
 * LdifExportConfig and a one-to-one link to a Tenant. A static schema is built once, on the first
 * call to ClassSchema or GetRFLClassSchema. That build registers every member as a schema element
 * and stores its handle in MemberSchema. Each property setter passes that handle to SetChanged, so
 * the schema must be initialized before change tracking can work. The Tenant link has no field
 * here: it is stored on the Tenant side and found through this object's ObjectID. Copies are made
 * through the copy constructor, and the schema creates blank instances through CreateRFL.
 */
using System.Diagnostics;
using MelvoRa.Gemini;

namespace TNT
{
    public class DirectoryConnectionAzure : TNT.DirectoryConnection
    {
        #region -- member fields --

        /// <summary>
        /// DebuggerBrowsable Never hides every backing field in the debugger, so only the public
        /// properties show there. Each field is written only through its property setter or a
        /// constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrAzureFilterContacts; // AzureFilterContacts

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrAzureFilterGroups; // AzureFilterGroups

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrAzureFilterUsers; // AzureFilterUsers

        /// <summary>
        /// Held as long to match the typeof(long) schema element. The setter accepts any value,
        /// negative ones included, and nothing here checks a range.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngAzureGroupSearchDepth; // AzureGroupSearchDepth

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrAzureIdentifierLDIFField; // AzureIdentifierLDIFField

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrClientId; // ClientId

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrClientSecretKey; // ClientSecretKey

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrEWSCertificateToLogin; // EWSCertificateToLogin

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrEWSCertificateToLoginPassword; // EWSCertificateToLoginPassword

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrEWSPassword; // EWSPassword

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnEWSUseCertificateToLogin; // EWSUseCertificateToLogin

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrEWSUser; // EWSUser

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrLDIFFilename; // LDIFFilename

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrLastConsentedId; // LastConsentedId

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrO365DirectoryPassword; // O365DirectoryPassword

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrO365DirectoryUser; // O365DirectoryUser

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrPSClientId; // PSClientId

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrTenantId; // TenantId

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnUseConsent; // UseConsent

        /// <summary>
        /// Holds the object id of the related LdifExportConfig, not the object itself. The
        /// LdifExportConfig property resolves it through the DBContext on every read.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refLdifExportConfig; // LdifExportConfig
		#endregion
		#region -- static schema --

		/// <summary>
		/// Shared by all instances and null until InitSchema first runs. After that, the same
		/// object is returned for the life of the process.
		/// </summary>
		static SellenorRFLSchema _schema = null;

        /// <summary>
        /// Declared with new so it hides the base MemberSchema while inheriting its members. The
        /// setters are internal and are assigned only in InitSchema, so each handle stays null
        /// until the schema is complete.
        /// </summary>
        public new class MemberSchema : DirectoryConnection.MemberSchema
        {
            public static SellenorRFLSchemaElement AzureFilterContacts { get; internal set; }
            public static SellenorRFLSchemaElement AzureFilterGroups { get; internal set; }
            public static SellenorRFLSchemaElement AzureFilterUsers { get; internal set; }
            public static SellenorRFLSchemaElement AzureGroupSearchDepth { get; internal set; }
            public static SellenorRFLSchemaElement AzureIdentifierLDIFField { get; internal set; }
            public static SellenorRFLSchemaElement ClientId { get; internal set; }
            public static SellenorRFLSchemaElement ClientSecretKey { get; internal set; }
            public static SellenorRFLSchemaElement EWSCertificateToLogin { get; internal set; }
            public static SellenorRFLSchemaElement EWSCertificateToLoginPassword { get; internal set; }
            public static SellenorRFLSchemaElement EWSPassword { get; internal set; }
            public static SellenorRFLSchemaElement EWSUseCertificateToLogin { get; internal set; }
            public static SellenorRFLSchemaElement EWSUser { get; internal set; }
            public static SellenorRFLSchemaElement LDIFFilename { get; internal set; }
            public static SellenorRFLSchemaElement LastConsentedId { get; internal set; }
            public static SellenorRFLSchemaElement O365DirectoryPassword { get; internal set; }
            public static SellenorRFLSchemaElement O365DirectoryUser { get; internal set; }
            public static SellenorRFLSchemaElement PSClientId { get; internal set; }
            public static SellenorRFLSchemaElement TenantId { get; internal set; }
            public static SellenorRFLSchemaElement UseConsent { get; internal set; }
            public static SellenorRFLSchemaElement LdifExportConfig { get; internal set; }
            /// <summary>
            /// The Tenant handle has no matching backing field, because the relation is kept on the
            /// Tenant side.
            /// </summary>
            public static SellenorRFLSchemaElement Tenant { get; internal set; }
        }
        /// <summary>
        /// Fills the static schema in two stages. It creates the empty schema object on first use,
        /// then adds the elements unless the caller asked to skip that or the schema is already
        /// complete.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
         {
            // Creating the schema registers CreateRFL as the factory, so the schema can produce
            // blank DirectoryConnectionAzure instances.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "dirconaz", 
                    "DirectoryConnectionAzure", "urn:schemas:group-ag:content-classes:directoryconnectionazure", "DirectoryConnectionAzure", typeof(DirectoryConnectionAzure).Namespace);
            }
            // With ignoreInitialization true, the caller gets the schema object before its
            // elements are added. Related classes can therefore refer to it without forcing a full
            // build, and a schema that is already complete is never rebuilt.
            if (ignoreInitialization || _schema.Complete)
                return;
            // The parent is requested with false, so the base DirectoryConnection schema is fully
            // built before this schema is linked under it.
            _schema.Parent = TNT.DirectoryConnection.GetRFLClassSchema(false);

            _schema.Tags["classkey"] = "dirconaz";
            #region Add Element Definions

            // Each scalar element follows the same pattern: it is added with the CLR type of its
            // backing field, and its handle is tagged with the same sqlfield value as every other
            // scalar element in this class.
            MemberSchema.AzureFilterContacts = _schema.AddSchemaElement(typeof(string), "AzureFilterContacts");
            MemberSchema.AzureFilterContacts.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.AzureFilterGroups = _schema.AddSchemaElement(typeof(string), "AzureFilterGroups");
            MemberSchema.AzureFilterGroups.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.AzureFilterUsers = _schema.AddSchemaElement(typeof(string), "AzureFilterUsers");
            MemberSchema.AzureFilterUsers.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.AzureGroupSearchDepth = _schema.AddSchemaElement(typeof(long), "AzureGroupSearchDepth");
            MemberSchema.AzureGroupSearchDepth.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.AzureIdentifierLDIFField = _schema.AddSchemaElement(typeof(string), "AzureIdentifierLDIFField");
            MemberSchema.AzureIdentifierLDIFField.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.ClientId = _schema.AddSchemaElement(typeof(string), "ClientId");
            MemberSchema.ClientId.Tags["sqlfield"] = "ExtendedData";

            // Four elements get the additional DBEncrypt tag: ClientSecretKey,
            // EWSCertificateToLoginPassword, EWSPassword and O365DirectoryPassword. The other
            // elements carry only sqlfield.
            MemberSchema.ClientSecretKey = _schema.AddSchemaElement(typeof(string), "ClientSecretKey");
            MemberSchema.ClientSecretKey.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.ClientSecretKey.Tags["DBEncrypt"] = "true";

            MemberSchema.EWSCertificateToLogin = _schema.AddSchemaElement(typeof(string), "EWSCertificateToLogin");
            MemberSchema.EWSCertificateToLogin.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.EWSCertificateToLoginPassword = _schema.AddSchemaElement(typeof(string), "EWSCertificateToLoginPassword");
            MemberSchema.EWSCertificateToLoginPassword.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.EWSCertificateToLoginPassword.Tags["DBEncrypt"] = "true";

            MemberSchema.EWSPassword = _schema.AddSchemaElement(typeof(string), "EWSPassword");
            MemberSchema.EWSPassword.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.EWSPassword.Tags["DBEncrypt"] = "true";

            MemberSchema.EWSUseCertificateToLogin = _schema.AddSchemaElement(typeof(bool), "EWSUseCertificateToLogin");
            MemberSchema.EWSUseCertificateToLogin.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.EWSUser = _schema.AddSchemaElement(typeof(string), "EWSUser");
            MemberSchema.EWSUser.Tags["sqlfield"] = "ExtendedData";

            
            MemberSchema.LDIFFilename = _schema.AddSchemaElement(typeof(string), "LDIFFilename");
            MemberSchema.LDIFFilename.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.LastConsentedId = _schema.AddSchemaElement(typeof(string), "LastConsentedId");
            MemberSchema.LastConsentedId.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.O365DirectoryPassword = _schema.AddSchemaElement(typeof(string), "O365DirectoryPassword");
            MemberSchema.O365DirectoryPassword.Tags["sqlfield"] = "ExtendedData";
            MemberSchema.O365DirectoryPassword.Tags["DBEncrypt"] = "true";

            MemberSchema.O365DirectoryUser = _schema.AddSchemaElement(typeof(string), "O365DirectoryUser");
            MemberSchema.O365DirectoryUser.Tags["sqlfield"] = "ExtendedData";

            
            MemberSchema.PSClientId = _schema.AddSchemaElement(typeof(string), "PSClientId");
            MemberSchema.PSClientId.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.TenantId = _schema.AddSchemaElement(typeof(string), "TenantId");
            MemberSchema.TenantId.Tags["sqlfield"] = "ExtendedData";

            MemberSchema.UseConsent = _schema.AddSchemaElement(typeof(bool), "UseConsent");
            MemberSchema.UseConsent.Tags["sqlfield"] = "ExtendedData";

            // This is a relation element named LdifExportConfig_RefID, backed by the long id
            // field. It is tagged as containment with single references in both directions. The
            // target schema is requested with true, so it only has to exist at this point, not be
            // complete.
            MemberSchema.LdifExportConfig = _schema.AddRelationSchemaElement(typeof(TNT.LdifExportConfig), "LdifExportConfig_RefID", TNT.LdifExportConfig.GetRFLClassSchema(true), "DirectoryConnectionAzure");
            MemberSchema.LdifExportConfig.Tags["oppositereferencename"] = "DirectoryConnectionAzure";
            MemberSchema.LdifExportConfig.Tags["gemini::containment"] = "true";
            MemberSchema.LdifExportConfig.Tags["gemini::reftype"] = "single";
            MemberSchema.LdifExportConfig.Tags["gemini::reversereftype"] = "single";

            // A pure relation adds no storage to this class. The link is read back through the
            // Tenant member named DirectoryAzure, which is why the Tenant property queries by that
            // member and this ObjectID.
            MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TNT.Tenant.GetRFLClassSchema(true), "DirectoryAzure", string.Empty);
            MemberSchema.Tenant.Tags["gemini::generated"] = "true";
            MemberSchema.Tenant.Tags["gemini::reftype"] = "single";
            MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";

            #endregion
            // Complete is set only after every element is added. Later calls then return at the
            // early check and do not add the elements again.
            _schema.Complete = true;
         }
        #endregion
        #region -- public properties
        /// <summary>
        /// Every setter follows the same order: it calls SetChanged with the schema handle, the old
        /// value and the new value, and assigns the field only afterwards. If the field were
        /// assigned first, SetChanged would receive equal old and new values.
        /// </summary>
        public string AzureFilterContacts
        {
            get { return m_wstrAzureFilterContacts; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.AzureFilterContacts, m_wstrAzureFilterContacts, value);
                m_wstrAzureFilterContacts = value;
            }
        }
        public string AzureFilterGroups
        {
            get { return m_wstrAzureFilterGroups; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.AzureFilterGroups, m_wstrAzureFilterGroups, value);
                m_wstrAzureFilterGroups = value;
            }
        }
        public string AzureFilterUsers
        {
            get { return m_wstrAzureFilterUsers; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.AzureFilterUsers, m_wstrAzureFilterUsers, value);
                m_wstrAzureFilterUsers = value;
            }
        }
        /// <summary>
        /// No clamping happens here, so values such as 0 or -1 are stored as given.
        /// </summary>
        public long AzureGroupSearchDepth
        {
            get { return m_lngAzureGroupSearchDepth; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.AzureGroupSearchDepth, m_lngAzureGroupSearchDepth, value);
                m_lngAzureGroupSearchDepth = value;
            }
        }
        public string AzureIdentifierLDIFField
        {
            get { return m_wstrAzureIdentifierLDIFField; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.AzureIdentifierLDIFField, m_wstrAzureIdentifierLDIFField, value);
                m_wstrAzureIdentifierLDIFField = value;
            }
        }
        public string ClientId
        {
            get { return m_wstrClientId; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.ClientId, m_wstrClientId, value);
                m_wstrClientId = value;
            }
        }
        public string ClientSecretKey
        {
            get { return m_wstrClientSecretKey; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.ClientSecretKey, m_wstrClientSecretKey, value);
                m_wstrClientSecretKey = value;
            }
        }
        public string EWSCertificateToLogin
        {
            get { return m_wstrEWSCertificateToLogin; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.EWSCertificateToLogin, m_wstrEWSCertificateToLogin, value);
                m_wstrEWSCertificateToLogin = value;
            }
        }
        public string EWSCertificateToLoginPassword
        {
            get { return m_wstrEWSCertificateToLoginPassword; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.EWSCertificateToLoginPassword, m_wstrEWSCertificateToLoginPassword, value);
                m_wstrEWSCertificateToLoginPassword = value;
            }
        }
        public string EWSPassword
        {
            get { return m_wstrEWSPassword; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.EWSPassword, m_wstrEWSPassword, value);
                m_wstrEWSPassword = value;
            }
        }
        public bool EWSUseCertificateToLogin
        {
            get { return m_blnEWSUseCertificateToLogin; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.EWSUseCertificateToLogin, m_blnEWSUseCertificateToLogin, value);
                m_blnEWSUseCertificateToLogin = value;
            }
        }
        public string EWSUser
        {
            get { return m_wstrEWSUser; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.EWSUser, m_wstrEWSUser, value);
                m_wstrEWSUser = value;
            }
        }
        public string LDIFFilename
        {
            get { return m_wstrLDIFFilename; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.LDIFFilename, m_wstrLDIFFilename, value);
                m_wstrLDIFFilename = value;
            }
        }
        public string LastConsentedId
        {
            get { return m_wstrLastConsentedId; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.LastConsentedId, m_wstrLastConsentedId, value);
                m_wstrLastConsentedId = value;
            }
        }
        public string O365DirectoryPassword
        {
            get { return m_wstrO365DirectoryPassword; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.O365DirectoryPassword, m_wstrO365DirectoryPassword, value);
                m_wstrO365DirectoryPassword = value;
            }
        }
        public string O365DirectoryUser
        {
            get { return m_wstrO365DirectoryUser; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.O365DirectoryUser, m_wstrO365DirectoryUser, value);
                m_wstrO365DirectoryUser = value;
            }
        }
        public string PSClientId
        {
            get { return m_wstrPSClientId; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.PSClientId, m_wstrPSClientId, value);
                m_wstrPSClientId = value;
            }
        }
        public string TenantId
        {
            get { return m_wstrTenantId; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.TenantId, m_wstrTenantId, value);
                m_wstrTenantId = value;
            }
        }
        public bool UseConsent
        {
            get { return m_blnUseConsent; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.UseConsent, m_blnUseConsent, value);
                m_blnUseConsent = value;
            }
        }
        /// <summary>
        /// The getter looks the object up by id in this object's DBContext on each access, so it
        /// returns whatever that context holds for the stored id.
        /// </summary>
        public TNT.LdifExportConfig LdifExportConfig
        {
            get { return Contexts.GetInstance<TNT.LdifExportConfig>(this.DBContext, this.m_refLdifExportConfig); }
            set
            {
                // The object is reduced to its id before change tracking. SetChanged therefore
                // compares old and new ids, not object references.
                long lngNewReferenceId = Contexts.GetObjectID(value);
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.LdifExportConfig, m_refLdifExportConfig, lngNewReferenceId);
                m_refLdifExportConfig = lngNewReferenceId;
            }
        }
        /// <summary>
        /// This property and LdifExportConfig share one field and one schema handle. Writing either
        /// one records the change under the same LdifExportConfig element.
        /// </summary>
        public long LdifExportConfig_RefID
        {
            get { return m_refLdifExportConfig; }
            set
            {
                this.SetChanged(DirectoryConnectionAzure.MemberSchema.LdifExportConfig, m_refLdifExportConfig, value);
                m_refLdifExportConfig = value;
            }
        }
        /// <summary>
        /// The relation has no field on this side. The getter asks the context for the Tenant whose
        /// DirectoryAzure member points at this ObjectID, and the setter works by updating that
        /// member on the Tenant objects.
        /// </summary>
        public TNT.Tenant Tenant
        {
            get { return Contexts.GetInstanceFrom<TNT.Tenant>(this.DBContext, TNT.Tenant.MemberSchema.DirectoryAzure, this.ObjectID ); }
            set
            {
                // The current tenant is read before anything changes, so it can be detached if the
                // link moves elsewhere.
                TNT.Tenant previousEnd = this.Tenant;
                // The casts to object force a reference comparison. For example, with tenant A
                // linked, setting B clears A.DirectoryAzure, while setting A again leaves A
                // untouched. Setting null clears A only.
                if((object)previousEnd != (object)value && previousEnd != null)
                {
                    previousEnd.DirectoryAzure = null;
                }
                if(value != null)
                {
                    // The new link is made by assigning this object to the tenant's
                    // DirectoryAzure. Any change tracking for the link therefore happens on the
                    // Tenant side.
                    value.DirectoryAzure = this;
                }
            }
        }
        #endregion
        #region -- constructors --
        /// <summary>
        /// A new instance starts with empty strings rather than null, 0 for the depth and the
        /// LdifExportConfig id, and false for both flags.
        /// </summary>
        public DirectoryConnectionAzure() : base()
        {
            m_wstrAzureFilterContacts = "";
            m_wstrAzureFilterGroups = "";
            m_wstrAzureFilterUsers = "";
            m_lngAzureGroupSearchDepth = 0;
            m_wstrAzureIdentifierLDIFField = "";
            m_wstrClientId = "";
            m_wstrClientSecretKey = "";
            m_wstrEWSCertificateToLogin = "";
            m_wstrEWSCertificateToLoginPassword = "";
            m_wstrEWSPassword = "";
            m_blnEWSUseCertificateToLogin = false;
            m_wstrEWSUser = "";
            m_wstrLDIFFilename = "";
            m_wstrLastConsentedId = "";
            m_wstrO365DirectoryPassword = "";
            m_wstrO365DirectoryUser = "";
            m_wstrPSClientId = "";
            m_wstrTenantId = "";
            m_blnUseConsent = false;
            m_refLdifExportConfig = 0;
        }

        /// <summary>
        /// The base constructor copies the inherited state first. Then each string, long and bool
        /// setting is copied straight from the source's fields, without passing through SetChanged.
        /// </summary>
        public DirectoryConnectionAzure(TNT.DirectoryConnectionAzure other) : base((TNT.DirectoryConnection)other)
        {
            m_wstrAzureFilterContacts = other.m_wstrAzureFilterContacts;
            m_wstrAzureFilterGroups = other.m_wstrAzureFilterGroups;
            m_wstrAzureFilterUsers = other.m_wstrAzureFilterUsers;
            m_lngAzureGroupSearchDepth = other.m_lngAzureGroupSearchDepth;
            m_wstrAzureIdentifierLDIFField = other.m_wstrAzureIdentifierLDIFField;
            m_wstrClientId = other.m_wstrClientId;
            m_wstrClientSecretKey = other.m_wstrClientSecretKey;
            m_wstrEWSCertificateToLogin = other.m_wstrEWSCertificateToLogin;
            m_wstrEWSCertificateToLoginPassword = other.m_wstrEWSCertificateToLoginPassword;
            m_wstrEWSPassword = other.m_wstrEWSPassword;
            m_blnEWSUseCertificateToLogin = other.m_blnEWSUseCertificateToLogin;
            m_wstrEWSUser = other.m_wstrEWSUser;
            m_wstrLDIFFilename = other.m_wstrLDIFFilename;
            m_wstrLastConsentedId = other.m_wstrLastConsentedId;
            m_wstrO365DirectoryPassword = other.m_wstrO365DirectoryPassword;
            m_wstrO365DirectoryUser = other.m_wstrO365DirectoryUser;
            m_wstrPSClientId = other.m_wstrPSClientId;
            m_wstrTenantId = other.m_wstrTenantId;
            m_blnUseConsent = other.m_blnUseConsent;
        }
        #endregion
        #region - schema resolvers -

        /// <summary>
        /// Reading this property triggers a full schema build.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema(false); }
        }
        /// <summary>
        /// This is the entry point that builds the schema. With false it returns a complete schema;
        /// with true it may return a schema that has no elements yet.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization = false)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// This returns the static field without calling InitSchema. It is populated only after
        /// ClassSchema or GetRFLClassSchema has run at least once.
        /// </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                return _schema;
            }
        }
        #endregion
        #region - Cloning -
        /// <summary>
        /// Hides the base Clone to return the derived type. The cast holds because CloneRFL below
        /// always creates a DirectoryConnectionAzure.
        /// </summary>
        public new TNT.DirectoryConnectionAzure Clone()
        {
            return (TNT.DirectoryConnectionAzure)this.CloneRFL();
        }
        /// <summary>
        /// Cloning goes through the copy constructor, so the clone has the same field values as the
        /// source.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            return new TNT.DirectoryConnectionAzure(this);
        }
        #endregion
        #region - Internal -
        /// <summary>
        /// This factory is handed to SellenorRFLSchema.Create in InitSchema, so the schema can
        /// build blank instances through the parameterless constructor.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new TNT.DirectoryConnectionAzure();
        }
        #endregion
    }
}
