using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using System;

namespace ObjAccess
{
  /// <summary>
  /// Holds one long access value per tenant operation. Each value is registered as an element of
  /// this class's reflection schema, and changes made through the property setters are reported via
  /// SetChanged.
  /// </summary>
  public class Permission_KMSTenantBase : PermissionConfiguration
  {
    #region property storage
    /// <summary>
    /// These backing fields are hidden from the debugger. The public properties of the same names
    /// expose the values.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_PGP_CHANGE_TRUST;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_PGP_DELETE;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_PGP_EXPORT;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_PGP_IMPORT;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_PGP_LIST;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_DELETE;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_EXPORT;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_IMPORT;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_LIST;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_OWN_CHANGE_TRUST;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_RENEW;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_REQUEST_DELETE;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_REQUEST_LIST;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_REQUEST_OTHER;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_REQUEST_SELF;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_REQUEST_STATUS_CHANGE;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_REVOKE;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_ROOT_CHANGE_TRUST;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCERT_SMIME_UPDATE;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuTENANT_CONFIGURE_CONNECTORS;
    #endregion
    #region publics
    //
    // Schema class holding the schema description of the class
    private static SellenorRFLSchema _schema;
    //
    // Initializes the schema to a valid state
    private static void InitSchema( bool ignoreInitialization )
    {
        // do not initialize the schema again
        if( _schema == null )
        {
            // Create a schema for this class
            _schema = SellenorRFLSchema.Create(
                      new SellenorRFLSchema.GeminiFactory(CreateRFL), // Delegate to the create function for this class
                      "prmkmstntbase", // will be copied from the BM by MOdelCompiler
                      "Permission_KMSTenantBase", // will be copied from the BM by ModelCompiler
                      "urn:schemas:group-ag:content-classes:permission_kmstenantbase", // will be copied from the BM by MOdelCompiler
                      "Permission_KMSTenantBase", // Class name
                      typeof( Permission_KMSTenantBase ).Namespace
                      );
        }
        // Only a full initialization fills in the parent link, the class key tag and the member
        // elements. With ignoreInitialization true, callers get only the structural schema created
        // above, and the MemberSchema properties stay null until a later call passes false.
        if( !ignoreInitialization && _schema.Complete == false )
        {
            // First synchronize the parent schema
            _schema.Parent = PermissionConfiguration.GetRFLClassSchema( false );
            // Add behavior tags
            _schema.Tags[ "classkey" ] = "prmkmstntbase"; // will be copied from the BM by ModelCompiler
            // Add the RFL representation for properties
            MemberSchema.CERT_PGP_CHANGE_TRUST = _schema.AddSchemaElement( typeof( long ), "CERT_PGP_CHANGE_TRUST", 0L );
            // Every permission in this class is tagged with the same sqlfield, "Permissions". The
            // values are read as the "Access" enum type even though they are stored as long.
            MemberSchema.CERT_PGP_CHANGE_TRUST.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_CHANGE_TRUST.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_DELETE = _schema.AddSchemaElement( typeof( long ), "CERT_PGP_DELETE", 0L );
            MemberSchema.CERT_PGP_DELETE.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_DELETE.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_EXPORT = _schema.AddSchemaElement( typeof( long ), "CERT_PGP_EXPORT", 0L );
            MemberSchema.CERT_PGP_EXPORT.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_EXPORT.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_IMPORT = _schema.AddSchemaElement( typeof( long ), "CERT_PGP_IMPORT", 0L );
            MemberSchema.CERT_PGP_IMPORT.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_IMPORT.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_LIST = _schema.AddSchemaElement( typeof( long ), "CERT_PGP_LIST", 0L );
            MemberSchema.CERT_PGP_LIST.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_PGP_LIST.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_DELETE = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_DELETE", 0L );
            MemberSchema.CERT_SMIME_DELETE.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_DELETE.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_EXPORT = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_EXPORT", 0L );
            MemberSchema.CERT_SMIME_EXPORT.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_EXPORT.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_EXTERNAL_CHANGE_TRUST", 0L );
            MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_IMPORT = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_IMPORT", 0L );
            MemberSchema.CERT_SMIME_IMPORT.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_IMPORT.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_LIST = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_LIST", 0L );
            MemberSchema.CERT_SMIME_LIST.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_LIST.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_OWN_CHANGE_TRUST", 0L );
            MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_RENEW = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_RENEW", 0L );
            MemberSchema.CERT_SMIME_RENEW.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_RENEW.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_DELETE = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_REQUEST_DELETE", 0L );
            MemberSchema.CERT_SMIME_REQUEST_DELETE.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_DELETE.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_LIST = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_REQUEST_LIST", 0L );
            MemberSchema.CERT_SMIME_REQUEST_LIST.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_LIST.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_OTHER = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_REQUEST_OTHER", 0L );
            MemberSchema.CERT_SMIME_REQUEST_OTHER.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_OTHER.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_SELF = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_REQUEST_SELF", 0L );
            MemberSchema.CERT_SMIME_REQUEST_SELF.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_SELF.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_REQUEST_STATUS_CHANGE", 0L );
            MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REVOKE = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_REVOKE", 0L );
            MemberSchema.CERT_SMIME_REVOKE.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_REVOKE.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_ROOT_CHANGE_TRUST", 0L );
            MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_UPDATE = _schema.AddSchemaElement( typeof( long ), "CERT_SMIME_UPDATE", 0L );
            MemberSchema.CERT_SMIME_UPDATE.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.CERT_SMIME_UPDATE.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler
            MemberSchema.TENANT_CONFIGURE_CONNECTORS = _schema.AddSchemaElement( typeof( long ), "TENANT_CONFIGURE_CONNECTORS", 0L );
            MemberSchema.TENANT_CONFIGURE_CONNECTORS.Tags[ "sqlfield" ] = "Permissions"; // will be copied from the BM by ModelCompiler
            MemberSchema.TENANT_CONFIGURE_CONNECTORS.Tags[ "gemini::enumtypename" ] = "Access"; // will be copied from the BM by ModelCompiler

            // Complete is set only after every element has been added. This way a caller that sees
            // Complete == true can rely on all MemberSchema entries being set.
            _schema.Complete = true;
        }
    }
    /// <summary>
    /// Holds the schema of all members in this class
    /// </summary>
    new public class MemberSchema : PermissionConfiguration.MemberSchema
    {
      /// <summary>
      /// These are filled only by InitSchema during full initialization. Reading them before
      /// ClassSchema or GetRFLClassSchema(false) has been called yields null, and SetChanged would
      /// then receive a null element.
      /// </summary>
      public static SellenorRFLSchemaElement CERT_PGP_CHANGE_TRUST { get; internal set; }
      public static SellenorRFLSchemaElement CERT_PGP_DELETE { get; internal set; }
      public static SellenorRFLSchemaElement CERT_PGP_EXPORT { get; internal set; }
      public static SellenorRFLSchemaElement CERT_PGP_IMPORT { get; internal set; }
      public static SellenorRFLSchemaElement CERT_PGP_LIST { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_DELETE { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_EXPORT { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_EXTERNAL_CHANGE_TRUST { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_IMPORT { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_LIST { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_OWN_CHANGE_TRUST { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_RENEW { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_DELETE { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_LIST { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_OTHER { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_SELF { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_REQUEST_STATUS_CHANGE { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_REVOKE { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_ROOT_CHANGE_TRUST { get; internal set; }
      public static SellenorRFLSchemaElement CERT_SMIME_UPDATE { get; internal set; }
      public static SellenorRFLSchemaElement TENANT_CONFIGURE_CONNECTORS { get; internal set; }
    }

    #region Exposed properties
    public long CERT_PGP_CHANGE_TRUST
    {
      get
      {
        return m_enuCERT_PGP_CHANGE_TRUST;
      }
      set
      {
        // SetChanged runs before the field is overwritten so it receives both the old and the new
        // value. Swapping these two lines would pass the new value twice.
        SetChanged( MemberSchema.CERT_PGP_CHANGE_TRUST, m_enuCERT_PGP_CHANGE_TRUST, value );
        m_enuCERT_PGP_CHANGE_TRUST = value;
      }
    }
    public long CERT_PGP_DELETE
    {
      get
      {
        return m_enuCERT_PGP_DELETE;
      }
      set
      {
        SetChanged( MemberSchema.CERT_PGP_DELETE, m_enuCERT_PGP_DELETE, value );
        m_enuCERT_PGP_DELETE = value;
      }
    }
    public long CERT_PGP_EXPORT
    {
      get
      {
        return m_enuCERT_PGP_EXPORT;
      }
      set
      {
        SetChanged( MemberSchema.CERT_PGP_EXPORT, m_enuCERT_PGP_EXPORT, value );
        m_enuCERT_PGP_EXPORT = value;
      }
    }
    public long CERT_PGP_IMPORT
    {
      get
      {
        return m_enuCERT_PGP_IMPORT;
      }
      set
      {
        SetChanged( MemberSchema.CERT_PGP_IMPORT, m_enuCERT_PGP_IMPORT, value );
        m_enuCERT_PGP_IMPORT = value;
      }
    }
    public long CERT_PGP_LIST
    {
      get
      {
        return m_enuCERT_PGP_LIST;
      }
      set
      {
        SetChanged( MemberSchema.CERT_PGP_LIST, m_enuCERT_PGP_LIST, value );
        m_enuCERT_PGP_LIST = value;
      }
    }
    public long CERT_SMIME_DELETE
    {
      get
      {
        return m_enuCERT_SMIME_DELETE;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_DELETE, m_enuCERT_SMIME_DELETE, value );
        m_enuCERT_SMIME_DELETE = value;
      }
    }
    public long CERT_SMIME_EXPORT
    {
      get
      {
        return m_enuCERT_SMIME_EXPORT;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_EXPORT, m_enuCERT_SMIME_EXPORT, value );
        m_enuCERT_SMIME_EXPORT = value;
      }
    }
    public long CERT_SMIME_EXTERNAL_CHANGE_TRUST
    {
      get
      {
        return m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_EXTERNAL_CHANGE_TRUST, m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST, value );
        m_enuCERT_SMIME_EXTERNAL_CHANGE_TRUST = value;
      }
    }
    public long CERT_SMIME_IMPORT
    {
      get
      {
        return m_enuCERT_SMIME_IMPORT;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_IMPORT, m_enuCERT_SMIME_IMPORT, value );
        m_enuCERT_SMIME_IMPORT = value;
      }
    }
    public long CERT_SMIME_LIST
    {
      get
      {
        return m_enuCERT_SMIME_LIST;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_LIST, m_enuCERT_SMIME_LIST, value );
        m_enuCERT_SMIME_LIST = value;
      }
    }
    public long CERT_SMIME_OWN_CHANGE_TRUST
    {
      get
      {
        return m_enuCERT_SMIME_OWN_CHANGE_TRUST;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_OWN_CHANGE_TRUST, m_enuCERT_SMIME_OWN_CHANGE_TRUST, value );
        m_enuCERT_SMIME_OWN_CHANGE_TRUST = value;
      }
    }
    public long CERT_SMIME_RENEW
    {
      get
      {
        return m_enuCERT_SMIME_RENEW;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_RENEW, m_enuCERT_SMIME_RENEW, value );
        m_enuCERT_SMIME_RENEW = value;
      }
    }
    public long CERT_SMIME_REQUEST_DELETE
    {
      get
      {
        return m_enuCERT_SMIME_REQUEST_DELETE;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_REQUEST_DELETE, m_enuCERT_SMIME_REQUEST_DELETE, value );
        m_enuCERT_SMIME_REQUEST_DELETE = value;
      }
    }
    public long CERT_SMIME_REQUEST_LIST
    {
      get
      {
        return m_enuCERT_SMIME_REQUEST_LIST;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_REQUEST_LIST, m_enuCERT_SMIME_REQUEST_LIST, value );
        m_enuCERT_SMIME_REQUEST_LIST = value;
      }
    }
    public long CERT_SMIME_REQUEST_OTHER
    {
      get
      {
        return m_enuCERT_SMIME_REQUEST_OTHER;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_REQUEST_OTHER, m_enuCERT_SMIME_REQUEST_OTHER, value );
        m_enuCERT_SMIME_REQUEST_OTHER = value;
      }
    }
    public long CERT_SMIME_REQUEST_SELF
    {
      get
      {
        return m_enuCERT_SMIME_REQUEST_SELF;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_REQUEST_SELF, m_enuCERT_SMIME_REQUEST_SELF, value );
        m_enuCERT_SMIME_REQUEST_SELF = value;
      }
    }
    public long CERT_SMIME_REQUEST_STATUS_CHANGE
    {
      get
      {
        return m_enuCERT_SMIME_REQUEST_STATUS_CHANGE;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_REQUEST_STATUS_CHANGE, m_enuCERT_SMIME_REQUEST_STATUS_CHANGE, value );
        m_enuCERT_SMIME_REQUEST_STATUS_CHANGE = value;
      }
    }
    public long CERT_SMIME_REVOKE
    {
      get
      {
        return m_enuCERT_SMIME_REVOKE;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_REVOKE, m_enuCERT_SMIME_REVOKE, value );
        m_enuCERT_SMIME_REVOKE = value;
      }
    }
    public long CERT_SMIME_ROOT_CHANGE_TRUST
    {
      get
      {
        return m_enuCERT_SMIME_ROOT_CHANGE_TRUST;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_ROOT_CHANGE_TRUST, m_enuCERT_SMIME_ROOT_CHANGE_TRUST, value );
        m_enuCERT_SMIME_ROOT_CHANGE_TRUST = value;
      }
    }
    public long CERT_SMIME_UPDATE
    {
      get
      {
        return m_enuCERT_SMIME_UPDATE;
      }
      set
      {
        SetChanged( MemberSchema.CERT_SMIME_UPDATE, m_enuCERT_SMIME_UPDATE, value );
        m_enuCERT_SMIME_UPDATE = value;
      }
    }
    public long TENANT_CONFIGURE_CONNECTORS
    {
      get
      {
        return m_enuTENANT_CONFIGURE_CONNECTORS;
      }
      set
      {
        SetChanged( MemberSchema.TENANT_CONFIGURE_CONNECTORS, m_enuTENANT_CONFIGURE_CONNECTORS, value );
        m_enuTENANT_CONFIGURE_CONNECTORS = value;
      }
    }
    #endregion

    #endregion
    /// <summary>
    /// Constructor
    /// </summary>
    public Permission_KMSTenantBase()
        : base()
    {
      // Zero here matches the 0L default registered for each element in InitSchema. If one
      // changes, the other should change with it so new objects and schema defaults agree.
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
    public Permission_KMSTenantBase( Permission_KMSTenantBase other )
        : base( other )
    {
      // The fields are copied directly rather than through the property setters, so the copy
      // constructor itself never calls SetChanged for these members.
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
    #region RFL access methods
    public new static SellenorRFLSchema ClassSchema
    {
      // Unlike Schema, this always requests full initialization (ignoreInitialization false), so
      // the member elements are populated after the first access.
      get { return GetRFLClassSchema( false ); }
    }
    ///
    /// <summary>
    /// Returns the schema used .
    /// <param name="ignoreInitialization"> 
    /// <para> if <code>ignoreInitialization==true</code></para> 
    /// <para> only a structural schema is provided i.e. initialization of component schema is not triggered.</para>
    /// <para> This is important for data transfer</para> 
    /// </param>
    /// </summary>
    public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
    {
      // initialize the class schema
      InitSchema( ignoreInitialization );
      // return it
      return _schema;
    }
    /// <summary>
    /// Returns the schema used to this object
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      // This returns the static schema as it stands and does not call InitSchema. It stays null
      // until GetRFLClassSchema or ClassSchema has run at least once.
      get
      {
        // return the class schema
        return _schema;
      }
    }
    /// <summary>
    /// Clones the object
    /// </summary>
    public new Permission_KMSTenantBase Clone()
    {
      // The cast always succeeds here because CloneRFL in this class always returns a
      // Permission_KMSTenantBase.
      return (Permission_KMSTenantBase)CloneRFL();
    }
    /// <summary>
    /// Clones the object returning the clone as new object
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      // Cloning goes through the copy constructor, so base state is copied by the base copy
      // constructor before these fields.
      return new Permission_KMSTenantBase( this );
    }
    /// <summary>
    /// Factory method creating a new object with default constructor
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // This is the factory passed to SellenorRFLSchema.Create. It builds instances through the default
      // constructor, so all permissions start at zero.
      return new Permission_KMSTenantBase();
    }
    #endregion
  }
}
