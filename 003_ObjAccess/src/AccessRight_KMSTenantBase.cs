namespace ObjAccess
{
    using System.Diagnostics;
    using MelvoRa.Gemini;

    /// <summary>
    /// Each right is a long rather than a typed enum. The schema ties every member to the enum type
    /// name "Access" and to the storage field name "Rights". All setters report their change before
    /// storing the value, so change tracking sees every assignment made through a property.
    /// </summary>
    public class AccessRight_KMSTenantBase : AccessRightRemovable
    {
        //
        // member field declarations
        //

        /// <summary>
        /// Member variable to store the value of the property CERT_PGP_CHANGE_TRUST
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_PGP_CHANGE_TRUST;
        /// <summary>
        /// Member variable to store the value of the property CERT_PGP_DELETE
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_PGP_DELETE;
        /// <summary>
        /// Member variable to store the value of the property CERT_PGP_EXPORT
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_PGP_EXPORT;
        /// <summary>
        /// Member variable to store the value of the property CERT_PGP_IMPORT
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_PGP_IMPORT;
        /// <summary>
        /// Member variable to store the value of the property CERT_PGP_LIST
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_PGP_LIST;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_DELETE
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_DELETE;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_EXPORT
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_EXPORT;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_EXTERNAL_CHANGE_TRUST
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_IMPORT
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_IMPORT;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_LIST
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_LIST;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_OWN_CHANGE_TRUST
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_OWN_CHANGE_TRUST;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_RENEW
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_RENEW;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_REQUEST_DELETE
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_REQUEST_DELETE;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_REQUEST_LIST
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_REQUEST_LIST;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_REQUEST_OTHER
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_REQUEST_OTHER;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_REQUEST_SELF
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_REQUEST_SELF;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_REQUEST_STATUS_CHANGE
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_REQUEST_STATUS_CHANGE;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_REVOKE
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_REVOKE;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_ROOT_CHANGE_TRUST
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_ROOT_CHANGE_TRUST;
        /// <summary>
        /// Member variable to store the value of the property CERT_SMIME_UPDATE
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuCERT_SMIME_UPDATE;
        /// <summary>
        /// Member variable to store the value of the property TENANT_CONFIGURE_CONNECTORS
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuTENANT_CONFIGURE_CONNECTORS;
        /// <summary>
        /// Member variable for the schema object
        /// </summary>
        private static SellenorRFLSchema _schema;
        //
        // member methods
        //
        /// <summary>
        /// Internal methods to initialize the schema definition
        /// </summary>
        private static void InitSchema(
            bool   ignoreInitialization)
        {
            // The schema is created once and kept in a static field, so all instances share one
            // schema object. A call with ignoreInitialization true only creates it and leaves out
            // the parent, the tags and the member elements.
            if (_schema == null)
            {
                // CreateRFL is passed in as the factory, so the schema can build empty instances
                // of this class without naming the type itself. The class key given here matches
                // the "classkey" tag set further down.
                _schema = SellenorRFLSchema.Create(
                    new SellenorRFLSchema.GeminiFactory(CreateRFL),
                    "arkmstntbase",
                    "AccessRight_KMSTenantBase",
                    "urn:schemas:group-ag:content-classes:accessright_kmstenantbase",
                    "AccessRight_KMSTenantBase",
                    typeof(ObjAccess.AccessRight_KMSTenantBase).Namespace);
            }
            // should we initialize all the members?
            if (!ignoreInitialization &&
                 _schema.Complete  == false)
            {
                // set the data of the parent schoma
                _schema.Parent = ObjAccess.AccessRightRemovable.GetRFLClassSchema (false);

                // set tags on the schema object
                _schema.Tags["classkey"] = "arkmstntbase";

                // add all schema definitions
                MemberSchema.CERT_PGP_CHANGE_TRUST = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_PGP_CHANGE_TRUST",
                    (long)(0)
                    );
                // Every element in this class gets the same "sqlfield" value, "Rights". Any new
                // member added here must get the same pair of tags to be described the same way as
                // the others.
                MemberSchema.CERT_PGP_CHANGE_TRUST.Tags["sqlfield"] = @"Rights";
                // The enum type name is kept as a tag only; the property itself stays a plain
                // long, so no range check is applied on assignment.
                MemberSchema.CERT_PGP_CHANGE_TRUST.Tags["gemini::enumtypename"] = @"Access";
                // Each element is registered with type long and default 0, which matches the zero
                // the default constructor stores in the field.
                MemberSchema.CERT_PGP_DELETE = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_PGP_DELETE",
                    (long)(0)
                    );
                MemberSchema.CERT_PGP_DELETE.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_PGP_DELETE.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_PGP_EXPORT = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_PGP_EXPORT",
                    (long)(0)
                    );
                MemberSchema.CERT_PGP_EXPORT.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_PGP_EXPORT.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_PGP_IMPORT = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_PGP_IMPORT",
                    (long)(0)
                    );
                MemberSchema.CERT_PGP_IMPORT.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_PGP_IMPORT.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_PGP_LIST = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_PGP_LIST",
                    (long)(0)
                    );
                MemberSchema.CERT_PGP_LIST.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_PGP_LIST.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_DELETE = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_DELETE",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_DELETE.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_DELETE.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_EXPORT = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_EXPORT",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_EXPORT.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_EXPORT.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_EXTERNAL_CHANGE_TRUST",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_IMPORT = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_IMPORT",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_IMPORT.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_IMPORT.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_LIST = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_LIST",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_LIST.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_LIST.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_OWN_CHANGE_TRUST",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_RENEW = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_RENEW",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_RENEW.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_RENEW.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_REQUEST_DELETE = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_REQUEST_DELETE",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_REQUEST_DELETE.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_REQUEST_DELETE.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_REQUEST_LIST = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_REQUEST_LIST",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_REQUEST_LIST.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_REQUEST_LIST.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_REQUEST_OTHER = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_REQUEST_OTHER",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_REQUEST_OTHER.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_REQUEST_OTHER.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_REQUEST_SELF = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_REQUEST_SELF",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_REQUEST_SELF.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_REQUEST_SELF.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_REQUEST_STATUS_CHANGE",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_REVOKE = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_REVOKE",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_REVOKE.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_REVOKE.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_ROOT_CHANGE_TRUST",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.CERT_SMIME_UPDATE = _schema.AddSchemaElement (
                    typeof(long),
                    "CERT_SMIME_UPDATE",
                    (long)(0)
                    );
                MemberSchema.CERT_SMIME_UPDATE.Tags["sqlfield"] = @"Rights";
                MemberSchema.CERT_SMIME_UPDATE.Tags["gemini::enumtypename"] = @"Access";
                MemberSchema.TENANT_CONFIGURE_CONNECTORS = _schema.AddSchemaElement (
                    typeof(long),
                    "TENANT_CONFIGURE_CONNECTORS",
                    (long)(0)
                    );
                // This is the last element; it follows the same pattern as the certificate rights,
                // with the same storage field and enum tag.
                MemberSchema.TENANT_CONFIGURE_CONNECTORS.Tags["sqlfield"] = @"Rights";
                MemberSchema.TENANT_CONFIGURE_CONNECTORS.Tags["gemini::enumtypename"] = @"Access";

                // Complete is set only after every element has been added and tagged. A later call
                // with ignoreInitialization false then skips this block, so the elements are not
                // added a second time to the shared static schema.
                _schema.Complete = true;
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_PGP_CHANGE_TRUST
        /// </summary>
        public long CERT_PGP_CHANGE_TRUST
        {
            set
            {
                // The old value is read from the field before it is overwritten, so SetChanged
                // receives both the previous and the new value. Swapping the two lines below would
                // pass the new value twice. The element comes from MemberSchema, which is filled
                // only in InitSchema, so before the schema is complete this argument is null.
                SetChanged (  MemberSchema.CERT_PGP_CHANGE_TRUST, m_enuCERT_PGP_CHANGE_TRUST, value);
                // The value is stored as given. No range or enum check is made here.
                m_enuCERT_PGP_CHANGE_TRUST = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_PGP_CHANGE_TRUST;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_PGP_DELETE
        /// </summary>
        public long CERT_PGP_DELETE
        {
            set
            {
                // The old value is passed before the field is overwritten, as in the other
                // setters.
                SetChanged (  MemberSchema.CERT_PGP_DELETE, m_enuCERT_PGP_DELETE, value);
                m_enuCERT_PGP_DELETE = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_PGP_DELETE;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_PGP_EXPORT
        /// </summary>
        public long CERT_PGP_EXPORT
        {
            set
            {
                // The old value is passed before the field is overwritten, as in the other
                // setters.
                SetChanged (  MemberSchema.CERT_PGP_EXPORT, m_enuCERT_PGP_EXPORT, value);
                m_enuCERT_PGP_EXPORT = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_PGP_EXPORT;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_PGP_IMPORT
        /// </summary>
        public long CERT_PGP_IMPORT
        {
            set
            {
                SetChanged (  MemberSchema.CERT_PGP_IMPORT, m_enuCERT_PGP_IMPORT, value);
                m_enuCERT_PGP_IMPORT = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_PGP_IMPORT;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_PGP_LIST
        /// </summary>
        public long CERT_PGP_LIST
        {
            set
            {
                SetChanged (  MemberSchema.CERT_PGP_LIST, m_enuCERT_PGP_LIST, value);
                m_enuCERT_PGP_LIST = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_PGP_LIST;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_DELETE
        /// </summary>
        public long CERT_SMIME_DELETE
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_DELETE, m_enuCERT_SMIME_DELETE, value);
                m_enuCERT_SMIME_DELETE = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_DELETE;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_EXPORT
        /// </summary>
        public long CERT_SMIME_EXPORT
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_EXPORT, m_enuCERT_SMIME_EXPORT, value);
                m_enuCERT_SMIME_EXPORT = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_EXPORT;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_EXTERNAL_CHANGE_TRUST
        /// </summary>
        public long CERT_SMIME_EXTERNAL_CHANGE_TRUST
        {
            set
            {
                // The old value is passed before the field is overwritten, as in the other
                // setters.
                SetChanged (  MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST, m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST, value);
                m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_IMPORT
        /// </summary>
        public long CERT_SMIME_IMPORT
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_IMPORT, m_enuCERT_SMIME_IMPORT, value);
                m_enuCERT_SMIME_IMPORT = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_IMPORT;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_LIST
        /// </summary>
        public long CERT_SMIME_LIST
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_LIST, m_enuCERT_SMIME_LIST, value);
                m_enuCERT_SMIME_LIST = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_LIST;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_OWN_CHANGE_TRUST
        /// </summary>
        public long CERT_SMIME_OWN_CHANGE_TRUST
        {
            set
            {
                // The old value is passed before the field is overwritten, as in the other
                // setters.
                SetChanged (  MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST, m_enuCERT_SMIME_OWN_CHANGE_TRUST, value);
                m_enuCERT_SMIME_OWN_CHANGE_TRUST = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_OWN_CHANGE_TRUST;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_RENEW
        /// </summary>
        public long CERT_SMIME_RENEW
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_RENEW, m_enuCERT_SMIME_RENEW, value);
                m_enuCERT_SMIME_RENEW = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_RENEW;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_REQUEST_DELETE
        /// </summary>
        public long CERT_SMIME_REQUEST_DELETE
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_REQUEST_DELETE, m_enuCERT_SMIME_REQUEST_DELETE, value);
                m_enuCERT_SMIME_REQUEST_DELETE = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_REQUEST_DELETE;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_REQUEST_LIST
        /// </summary>
        public long CERT_SMIME_REQUEST_LIST
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_REQUEST_LIST, m_enuCERT_SMIME_REQUEST_LIST, value);
                m_enuCERT_SMIME_REQUEST_LIST = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_REQUEST_LIST;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_REQUEST_OTHER
        /// </summary>
        public long CERT_SMIME_REQUEST_OTHER
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_REQUEST_OTHER, m_enuCERT_SMIME_REQUEST_OTHER, value);
                m_enuCERT_SMIME_REQUEST_OTHER = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_REQUEST_OTHER;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_REQUEST_SELF
        /// </summary>
        public long CERT_SMIME_REQUEST_SELF
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_REQUEST_SELF, m_enuCERT_SMIME_REQUEST_SELF, value);
                m_enuCERT_SMIME_REQUEST_SELF = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_REQUEST_SELF;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_REQUEST_STATUS_CHANGE
        /// </summary>
        public long CERT_SMIME_REQUEST_STATUS_CHANGE
        {
            set
            {
                // The old value is passed before the field is overwritten, as in the other
                // setters.
                SetChanged (  MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE, m_enuCERT_SMIME_REQUEST_STATUS_CHANGE, value);
                m_enuCERT_SMIME_REQUEST_STATUS_CHANGE = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_REQUEST_STATUS_CHANGE;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_REVOKE
        /// </summary>
        public long CERT_SMIME_REVOKE
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_REVOKE, m_enuCERT_SMIME_REVOKE, value);
                m_enuCERT_SMIME_REVOKE = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_REVOKE;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_ROOT_CHANGE_TRUST
        /// </summary>
        public long CERT_SMIME_ROOT_CHANGE_TRUST
        {
            set
            {
                // The old value is passed before the field is overwritten, as in the other
                // setters.
                SetChanged (  MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST, m_enuCERT_SMIME_ROOT_CHANGE_TRUST, value);
                m_enuCERT_SMIME_ROOT_CHANGE_TRUST = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_ROOT_CHANGE_TRUST;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property CERT_SMIME_UPDATE
        /// </summary>
        public long CERT_SMIME_UPDATE
        {
            set
            {
                SetChanged (  MemberSchema.CERT_SMIME_UPDATE, m_enuCERT_SMIME_UPDATE, value);
                m_enuCERT_SMIME_UPDATE = value;    // set the member variable
            }
            get
            {
                return    m_enuCERT_SMIME_UPDATE;   // get the member variable
            }
        }
        /// <summary>
        /// Data accessor for the property TENANT_CONFIGURE_CONNECTORS
        /// </summary>
        public long TENANT_CONFIGURE_CONNECTORS
        {
            set
            {
                // The connector right follows the same change-reporting order as the certificate
                // rights.
                SetChanged (  MemberSchema.TENANT_CONFIGURE_CONNECTORS, m_enuTENANT_CONFIGURE_CONNECTORS, value);
                m_enuTENANT_CONFIGURE_CONNECTORS = value;    // set the member variable
            }
            get
            {
                return    m_enuTENANT_CONFIGURE_CONNECTORS;   // get the member variable
            }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public AccessRight_KMSTenantBase()
        {
            // These zeros match the schema defaults of 0, so a new object and its schema agree on
            // the starting state. The fields are assigned directly, so these assignments are not
            // reported through SetChanged.
            m_enuCERT_PGP_CHANGE_TRUST = 0;
            m_enuCERT_PGP_DELETE = 0;
            m_enuCERT_PGP_EXPORT = 0;
            m_enuCERT_PGP_IMPORT = 0;
            m_enuCERT_PGP_LIST = 0;
            m_enuCERT_SMIME_DELETE = 0;
            m_enuCERT_SMIME_EXPORT = 0;
            m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST = 0;
            m_enuCERT_SMIME_IMPORT = 0;
            m_enuCERT_SMIME_LIST = 0;
            m_enuCERT_SMIME_OWN_CHANGE_TRUST = 0;
            m_enuCERT_SMIME_RENEW = 0;
            m_enuCERT_SMIME_REQUEST_DELETE = 0;
            m_enuCERT_SMIME_REQUEST_LIST = 0;
            m_enuCERT_SMIME_REQUEST_OTHER = 0;
            m_enuCERT_SMIME_REQUEST_SELF = 0;
            m_enuCERT_SMIME_REQUEST_STATUS_CHANGE = 0;
            m_enuCERT_SMIME_REVOKE = 0;
            m_enuCERT_SMIME_ROOT_CHANGE_TRUST = 0;
            m_enuCERT_SMIME_UPDATE = 0;
            m_enuTENANT_CONFIGURE_CONNECTORS = 0;
        }
        /// <summary>
        /// Copy constructor
        /// </summary>
        public AccessRight_KMSTenantBase(AccessRight_KMSTenantBase other) : base (other)
        {
            // The base constructor runs first with the same source object. Only then are the
            // rights copied, by direct field access, so the copy does not go through SetChanged. A
            // null other is passed to the base constructor before any of these lines are reached.
            m_enuCERT_PGP_CHANGE_TRUST = other.m_enuCERT_PGP_CHANGE_TRUST;
            m_enuCERT_PGP_DELETE = other.m_enuCERT_PGP_DELETE;
            m_enuCERT_PGP_EXPORT = other.m_enuCERT_PGP_EXPORT;
            m_enuCERT_PGP_IMPORT = other.m_enuCERT_PGP_IMPORT;
            m_enuCERT_PGP_LIST = other.m_enuCERT_PGP_LIST;
            m_enuCERT_SMIME_DELETE = other.m_enuCERT_SMIME_DELETE;
            m_enuCERT_SMIME_EXPORT = other.m_enuCERT_SMIME_EXPORT;
            m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST = other.m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST;
            m_enuCERT_SMIME_IMPORT = other.m_enuCERT_SMIME_IMPORT;
            m_enuCERT_SMIME_LIST = other.m_enuCERT_SMIME_LIST;
            m_enuCERT_SMIME_OWN_CHANGE_TRUST = other.m_enuCERT_SMIME_OWN_CHANGE_TRUST;
            m_enuCERT_SMIME_RENEW = other.m_enuCERT_SMIME_RENEW;
            m_enuCERT_SMIME_REQUEST_DELETE = other.m_enuCERT_SMIME_REQUEST_DELETE;
            m_enuCERT_SMIME_REQUEST_LIST = other.m_enuCERT_SMIME_REQUEST_LIST;
            m_enuCERT_SMIME_REQUEST_OTHER = other.m_enuCERT_SMIME_REQUEST_OTHER;
            m_enuCERT_SMIME_REQUEST_SELF = other.m_enuCERT_SMIME_REQUEST_SELF;
            m_enuCERT_SMIME_REQUEST_STATUS_CHANGE = other.m_enuCERT_SMIME_REQUEST_STATUS_CHANGE;
            m_enuCERT_SMIME_REVOKE = other.m_enuCERT_SMIME_REVOKE;
            m_enuCERT_SMIME_ROOT_CHANGE_TRUST = other.m_enuCERT_SMIME_ROOT_CHANGE_TRUST;
            m_enuCERT_SMIME_UPDATE = other.m_enuCERT_SMIME_UPDATE;
            m_enuTENANT_CONFIGURE_CONNECTORS = other.m_enuTENANT_CONFIGURE_CONNECTORS;

        }
        /// <summary>
        /// Schema information for the class
        /// </summary>
        static public SellenorRFLSchema ClassSchema 
        {
            get
            {
                // This always requests full initialization, so reading ClassSchema guarantees that
                // the member elements and the parent link are in place.
                return  GetRFLClassSchema(false); 
            }
        }
        /// <summary>
        /// Initializes the class schema if requested and returns it
        /// </summary>
        static public SellenorRFLSchema GetRFLClassSchema(
            bool ignoreInitialization)
        {
            // A call with false runs the full initialization, including the parent schema, when it
            // is not yet complete. A call with true may return a schema without members, or null
            // has no place here because the schema object is always created first.
            InitSchema(ignoreInitialization);
            return _schema;
        }
        /// <summary>
        /// Returns instance schema.
        /// </summary>
        /// <value>Instance schema.</value>
        /// <returns>The instance schema.</returns>
        override public SellenorRFLSchema Schema
        { 
            get
            {
                // This returns the static field as it stands and does not start initialization. It
                // is null until GetRFLClassSchema or ClassSchema has been called at least once.
                return _schema;
            }
        }
        /// <summary>
        /// Creates a copy of the object
        /// </summary>
        public AccessRight_KMSTenantBase Clone()
        {
            // The cast holds only as long as CloneRFL returns this type or a type derived from it.
            // A subclass override of CloneRFL must keep to that, or this call throws
            // InvalidCastException.
            return (AccessRight_KMSTenantBase) CloneRFL();
        }

        /// <summary>
        /// The virtual copy constructor
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            // The copy constructor is used so that the base class state is copied along with the
            // fields of this class.
            return new AccessRight_KMSTenantBase(this);
        }
        /// <summary>
        /// The anonymous creator
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            // This is the factory handed to the schema. It yields an instance with every right at
            // zero.
            return new AccessRight_KMSTenantBase();
        }
        /// <summary>
        /// Member schema
        /// </summary>
        new public class MemberSchema : AccessRightRemovable.MemberSchema
        {
            /// <summary>
            /// Member schema for member: CERT_PGP_CHANGE_TRUST
            /// </summary>
            public static SellenorRFLSchemaElement CERT_PGP_CHANGE_TRUST { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_PGP_DELETE
            /// </summary>
            public static SellenorRFLSchemaElement CERT_PGP_DELETE { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_PGP_EXPORT
            /// </summary>
            public static SellenorRFLSchemaElement CERT_PGP_EXPORT { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_PGP_IMPORT
            /// </summary>
            public static SellenorRFLSchemaElement CERT_PGP_IMPORT { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_PGP_LIST
            /// </summary>
            public static SellenorRFLSchemaElement CERT_PGP_LIST { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_DELETE
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_DELETE { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_EXPORT
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_EXPORT { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_EXTERNAL_CHANGE_TRUST
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_EXTERNAL_CHANGE_TRUST { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_IMPORT
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_IMPORT { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_LIST
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_LIST { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_OWN_CHANGE_TRUST
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_OWN_CHANGE_TRUST { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_RENEW
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_RENEW { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_REQUEST_DELETE
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_DELETE { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_REQUEST_LIST
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_LIST { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_REQUEST_OTHER
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_OTHER { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_REQUEST_SELF
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_SELF { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_REQUEST_STATUS_CHANGE
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_STATUS_CHANGE { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_REVOKE
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_REVOKE { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_ROOT_CHANGE_TRUST
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_ROOT_CHANGE_TRUST { get; internal set; }
            /// <summary>
            /// Member schema for member: CERT_SMIME_UPDATE
            /// </summary>
            public static SellenorRFLSchemaElement CERT_SMIME_UPDATE { get; internal set; }
            /// <summary>
            /// Member schema for member: TENANT_CONFIGURE_CONNECTORS
            /// </summary>
            public static SellenorRFLSchemaElement TENANT_CONFIGURE_CONNECTORS { get; internal set; }
        }
    } // end of AccessRight_KMSTenantBase
}
