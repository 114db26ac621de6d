/*
 * Three data-model classes derived from ExternalProgram describe their stored fields and relations
 * in a reflection schema and expose them as properties. Each class keeps one static
 * SellenorRFLSchema built lazily by its InitSchema. The first call creates the empty schema
 * object, and a call without ignoreInitialization then fills in the parent link, tags, field
 * elements and relation elements once, and marks the schema Complete. The element handles are kept
 * in the nested MemberSchema class, which the setters pass to SetChanged and which the relation
 * properties use to find records. Relation properties hold no data of their own; they query or
 * update the other class's records through Contexts, keyed by this object's ObjectID.
 */
namespace TC
{
  using MelvoRa.Gemini;
  using System;
  using System.Diagnostics;

  #region MODEL SOURCE: Gemini Schema XML file

  /// <summary>
  /// Holds seven scalar settings with change tracking, and four one-to-many relations that are
  /// resolved through reference elements on JobCryptProImport, EPKMS, EPPdfCrypt2 and EPSMIME
  /// records.
  /// </summary>
  public class EPWinCert : ExternalProgram
  {
    /// <summary>
    /// Hidden from the debugger view; outside the constructors, all writes go through the matching
    /// property so that SetChanged sees each change.
    /// </summary>
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private Boolean  m_blnCountExistingCertificates;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private String  m_wstrGenCertRoot;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private String  m_wstrGenCertRootPassword;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private String  m_wstrGenCertTemplate;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private String  m_wstrGenCertTemplatePassword;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private Boolean  m_blnIgnoreTenant;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private Boolean  m_blnUseFileSystemForPrivateCerts;

    // Schema Handling
    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Builds the schema in two phases: with ignoreInitialization true it only makes sure the
    /// schema object exists, and with false it also fills that object once. This class fetches its
    /// related classes' schemas with true, so filling this schema needs only their bare objects and
    /// does not start their filling.
    /// </summary>
    private static void InitSchema( Boolean ignoreInitialization = false )
    {
      // The first call of either kind creates the schema with CreateRFL as its factory; later
      // calls reuse the same instance.
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create( CreateRFL, "epwcert", "EPWinCert", "urn:schemas:group-ag:content-classes:epwincert" , "EPWinCert", typeof(EPWinCert).Namespace );
      }
      // Calls with ignoreInitialization true skip this block even while the schema is incomplete,
      // and once Complete is set no call enters it again.
      if (!ignoreInitialization && !_schema.Complete)
      {
        // The parent is requested with false, so ExternalProgram's schema is fully populated
        // before this one links to it.
        _schema.Parent = ExternalProgram.GetRFLClassSchema(false);
        _schema.Tags[ "classkey" ] = "epwcert";
        _schema.Tags[ "language" ] = "lss";
        // Each AddSchemaElement result is stored in MemberSchema; those properties stay null until
        // this block runs, and the setters below pass them to SetChanged.
        MemberSchema.CountExistingCertificates = _schema.AddSchemaElement( typeof(Boolean), "CountExistingCertificates", 0 );
// Indicates, if existing certificates are taking into account for warnings and the maximum certifications before warning being shown.Default value=false
        MemberSchema.GenCertRoot = _schema.AddSchemaElement( typeof(String), "GenCertRoot", 0 );
// Template file for creation of self signed certificates (version 5.0)
        MemberSchema.GenCertRootPassword = _schema.AddSchemaElement( typeof(String), "GenCertRootPassword", 0 );
        // Only the two password elements carry the DBEncrypt tag; the tag is read from Tags by the
        // schema's consumers, and nothing in this class acts on it.
        MemberSchema.GenCertRootPassword.Tags[ "DBEncrypt" ] = "true";
        MemberSchema.GenCertTemplate = _schema.AddSchemaElement( typeof(String), "GenCertTemplate", 0 );
// Template file for creation of S/Mime certificates (version 5.0)
        MemberSchema.GenCertTemplatePassword = _schema.AddSchemaElement( typeof(String), "GenCertTemplatePassword", 0 );
        MemberSchema.GenCertTemplatePassword.Tags[ "DBEncrypt" ] = "true";
        MemberSchema.IgnoreTenant = _schema.AddSchemaElement( typeof(Boolean), "IgnoreTenant", 0 );
// Use file system for private certificates. False= use registry, True= use file system (version 5.0)
        MemberSchema.UseFileSystemForPrivateCerts = _schema.AddSchemaElement( typeof(Boolean), "UseFileSystemForPrivateCerts", 0 );

        // A pure relation stores no value on this class: ImportJobs names JobCryptProImport's
        // WinCertEngine element, the reference on the job side that holds this object's ID. That
        // schema is fetched with true, so it only needs to exist, not be filled.
        MemberSchema.ImportJobs  = _schema.AddPureRelationElement( "ImportJobs", JobCryptProImport.GetRFLClassSchema( true ), "WinCertEngine", String.Empty );
        // reftype multi with reversereftype single means this side lists many jobs, while each job
        // references a single EPWinCert.
        MemberSchema.ImportJobs.Tags[ "gemini::reftype" ] = "multi";
        MemberSchema.ImportJobs.Tags[ "gemini::reversereftype" ] = "single";
        MemberSchema.KeyManagers  = _schema.AddPureRelationElement( "KeyManagers", EPKMS.GetRFLClassSchema( true ), "SMIMECache", String.Empty );
        // Only KeyManagers carries a platform tag; this class reads none of these tags itself.
        MemberSchema.KeyManagers.Tags[ "platform" ] = "MSX";
        MemberSchema.KeyManagers.Tags[ "gemini::reftype" ] = "multi";
        MemberSchema.KeyManagers.Tags[ "gemini::reversereftype" ] = "single";
        MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore  = _schema.AddPureRelationElement( "REVERSEREF_EPPdfCrypt2_WinCertStore", EPPdfCrypt2.GetRFLClassSchema( true ), "WinCertStore", String.Empty );
        // The generated tag is set on two of the four relations: this one and SMIMEEngines.
        MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore.Tags[ "gemini::generated" ] = "true";
        MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore.Tags[ "gemini::reftype" ] = "multi";
        MemberSchema.REVERSEREF_EPPdfCrypt2_WinCertStore.Tags[ "gemini::reversereftype" ] = "single";
        MemberSchema.SMIMEEngines  = _schema.AddPureRelationElement( "SMIMEEngines", EPSMIME.GetRFLClassSchema( true ), "WinCertEngine", String.Empty );
        MemberSchema.SMIMEEngines.Tags[ "gemini::generated" ] = "true";
        MemberSchema.SMIMEEngines.Tags[ "gemini::reftype" ] = "multi";
        MemberSchema.SMIMEEngines.Tags[ "gemini::reversereftype" ] = "single";
        // Set last, so the parent link, tags and every element are in place before any call sees
        // the schema as finished.
        _schema.Complete = true;
      }
    } // InitSchema

    // Member variable Setters/Getters
    public Boolean CountExistingCertificates
    {
      get { return m_blnCountExistingCertificates; }
      set
      { 
        // SetChanged runs before the field is overwritten, so it receives both the old and the new
        // value; swapping these two lines would pass the new value twice.
        SetChanged( MemberSchema.CountExistingCertificates, m_blnCountExistingCertificates, value );
        m_blnCountExistingCertificates = value;
      }
    }
    public String GenCertRoot
    {
      get { return m_wstrGenCertRoot; }
      set
      { 
        SetChanged( MemberSchema.GenCertRoot, m_wstrGenCertRoot, value );
        m_wstrGenCertRoot = value;
      }
    }
    public String GenCertRootPassword
    {
      get { return m_wstrGenCertRootPassword; }
      set
      { 
        // Same pattern as the other setters; the field keeps the value as given, and any DBEncrypt
        // handling happens outside this class.
        SetChanged( MemberSchema.GenCertRootPassword, m_wstrGenCertRootPassword, value );
        m_wstrGenCertRootPassword = value;
      }
    }
    public String GenCertTemplate
    {
      get { return m_wstrGenCertTemplate; }
      set
      { 
        SetChanged( MemberSchema.GenCertTemplate, m_wstrGenCertTemplate, value );
        m_wstrGenCertTemplate = value;
      }
    }
    public String GenCertTemplatePassword
    {
      get { return m_wstrGenCertTemplatePassword; }
      set
      { 
        SetChanged( MemberSchema.GenCertTemplatePassword, m_wstrGenCertTemplatePassword, value );
        m_wstrGenCertTemplatePassword = value;
      }
    }
    public Boolean IgnoreTenant
    {
      get { return m_blnIgnoreTenant; }
      set
      { 
        SetChanged( MemberSchema.IgnoreTenant, m_blnIgnoreTenant, value );
        m_blnIgnoreTenant = value;
      }
    }
    public Boolean UseFileSystemForPrivateCerts
    {
      get { return m_blnUseFileSystemForPrivateCerts; }
      set
      { 
        SetChanged( MemberSchema.UseFileSystemForPrivateCerts, m_blnUseFileSystemForPrivateCerts, value );
        m_blnUseFileSystemForPrivateCerts = value;
      }
    }

    // Relation Handling
    public SellenorDBCollection<JobCryptProImport> ImportJobs
    {
      // Each get runs a fresh lookup through DBContext for JobCryptProImport records whose
      // WinCertEngine reference equals this ObjectID; the collection is not cached on this object.
      get { return Contexts.GetInstances<JobCryptProImport>( DBContext, JobCryptProImport.MemberSchema.WinCertEngine, this.ObjectID ); }
      // Set mode treats the passed collection as the new content of the whole relation, while the
      // Add and Remove methods below pass only the listed records. All three modes work on the
      // WinCertEngine reference of the job records, not on a field here.
      set { Contexts.MaintainInstances<JobCryptProImport>( DBContext, value, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.WinCertEngine, this.ObjectID, Contexts.MaintenanceMode.Set ); }
    }
    /// <summary>
    /// Adds the given jobs to the relation and keeps the ones already linked.
    /// </summary>
    public void ImportJobsAdd( SellenorDBCollection<JobCryptProImport> others )
    {
      Contexts.MaintainInstances<JobCryptProImport>( DBContext, others, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.WinCertEngine, this.ObjectID, Contexts.MaintenanceMode.Add );
    }
    /// <summary>
    /// Unlinks only the given jobs from this object; other linked jobs stay.
    /// </summary>
    public void ImportJobsRemove( SellenorDBCollection<JobCryptProImport> others )
    {
      Contexts.MaintainInstances<JobCryptProImport>( DBContext, others, JobCryptProImport.GetRFLClassSchema( true ), JobCryptProImport.MemberSchema.WinCertEngine, this.ObjectID, Contexts.MaintenanceMode.Remove );
    }
    public SellenorDBCollection<EPKMS> KeyManagers
    {
      // KeyManagers is found through EPKMS's SMIMECache element, so the relation name and the
      // reference name differ. Renaming that element on the EPKMS side would break this lookup.
      get { return Contexts.GetInstances<EPKMS>( DBContext, EPKMS.MemberSchema.SMIMECache, this.ObjectID ); }
      set { Contexts.MaintainInstances<EPKMS>( DBContext, value, EPKMS.GetRFLClassSchema( true ), EPKMS.MemberSchema.SMIMECache, this.ObjectID, Contexts.MaintenanceMode.Set ); }
    }
    public void KeyManagersAdd( SellenorDBCollection<EPKMS> others )
    {
      Contexts.MaintainInstances<EPKMS>( DBContext, others, EPKMS.GetRFLClassSchema( true ), EPKMS.MemberSchema.SMIMECache, this.ObjectID, Contexts.MaintenanceMode.Add );
    }
    public void KeyManagersRemove( SellenorDBCollection<EPKMS> others )
    {
      Contexts.MaintainInstances<EPKMS>( DBContext, others, EPKMS.GetRFLClassSchema( true ), EPKMS.MemberSchema.SMIMECache, this.ObjectID, Contexts.MaintenanceMode.Remove );
    }
    /// <summary>
    /// Reverse side of EPPdfCrypt2's WinCertStore reference; its getter, its setter and the two
    /// methods below follow the same pattern as ImportJobs.
    /// </summary>
    public SellenorDBCollection<EPPdfCrypt2> REVERSEREF_EPPdfCrypt2_WinCertStore
    {
      get { return Contexts.GetInstances<EPPdfCrypt2>( DBContext, EPPdfCrypt2.MemberSchema.WinCertStore, this.ObjectID ); }
      set { Contexts.MaintainInstances<EPPdfCrypt2>( DBContext, value, EPPdfCrypt2.GetRFLClassSchema( true ), EPPdfCrypt2.MemberSchema.WinCertStore, this.ObjectID, Contexts.MaintenanceMode.Set ); }
    }
    public void REVERSEREF_EPPdfCrypt2_WinCertStoreAdd( SellenorDBCollection<EPPdfCrypt2> others )
    {
      Contexts.MaintainInstances<EPPdfCrypt2>( DBContext, others, EPPdfCrypt2.GetRFLClassSchema( true ), EPPdfCrypt2.MemberSchema.WinCertStore, this.ObjectID, Contexts.MaintenanceMode.Add );
    }
    public void REVERSEREF_EPPdfCrypt2_WinCertStoreRemove( SellenorDBCollection<EPPdfCrypt2> others )
    {
      Contexts.MaintainInstances<EPPdfCrypt2>( DBContext, others, EPPdfCrypt2.GetRFLClassSchema( true ), EPPdfCrypt2.MemberSchema.WinCertStore, this.ObjectID, Contexts.MaintenanceMode.Remove );
    }
    public SellenorDBCollection<EPSMIME> SMIMEEngines
    {
      // Uses a reference element named WinCertEngine, like ImportJobs, but on EPSMIME records, so
      // the two relations stay separate.
      get { return Contexts.GetInstances<EPSMIME>( DBContext, EPSMIME.MemberSchema.WinCertEngine, this.ObjectID ); }
      set { Contexts.MaintainInstances<EPSMIME>( DBContext, value, EPSMIME.GetRFLClassSchema( true ), EPSMIME.MemberSchema.WinCertEngine, this.ObjectID, Contexts.MaintenanceMode.Set ); }
    }
    public void SMIMEEnginesAdd( SellenorDBCollection<EPSMIME> others )
    {
      Contexts.MaintainInstances<EPSMIME>( DBContext, others, EPSMIME.GetRFLClassSchema( true ), EPSMIME.MemberSchema.WinCertEngine, this.ObjectID, Contexts.MaintenanceMode.Add );
    }
    public void SMIMEEnginesRemove( SellenorDBCollection<EPSMIME> others )
    {
      Contexts.MaintainInstances<EPSMIME>( DBContext, others, EPSMIME.GetRFLClassSchema( true ), EPSMIME.MemberSchema.WinCertEngine, this.ObjectID, Contexts.MaintenanceMode.Remove );
    }

    // Constructors
    public EPWinCert() : base()
    {
      // Strings start as empty strings rather than null, so getters return empty text for unset
      // values; flags start as false.
      m_blnCountExistingCertificates = false;
      m_wstrGenCertRoot = "";
      m_wstrGenCertRootPassword = "";
      m_wstrGenCertTemplate = "";
      m_wstrGenCertTemplatePassword = "";
      m_blnIgnoreTenant = false;
      m_blnUseFileSystemForPrivateCerts = false;
    }
    /// <summary>
    /// Copies each field of this class after base(other) has run; relations are not copied here
    /// because they are stored on the related records.
    /// </summary>
    public EPWinCert( EPWinCert other ) : base( other )
    {
      m_blnCountExistingCertificates = other.m_blnCountExistingCertificates;
      m_wstrGenCertRoot = other.m_wstrGenCertRoot;
      m_wstrGenCertRootPassword = other.m_wstrGenCertRootPassword;
      m_wstrGenCertTemplate = other.m_wstrGenCertTemplate;
      m_wstrGenCertTemplatePassword = other.m_wstrGenCertTemplatePassword;
      m_blnIgnoreTenant = other.m_blnIgnoreTenant;
      m_blnUseFileSystemForPrivateCerts = other.m_blnUseFileSystemForPrivateCerts;
    }

    // RFL Infrastructure
    public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    /// <summary>
    /// Static and marked new, so it hides ExternalProgram's version; called with no argument it
    /// fills the schema, which ClassSchema relies on.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema( Boolean ignoreInitialization = false )
    {
      InitSchema( ignoreInitialization );
      return _schema;
    } // GetRFLClassSchema
    /// <summary>
    /// Returns the field as it stands without calling InitSchema, so it is null until
    /// GetRFLClassSchema or ClassSchema has run at least once.
    /// </summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }
    /// <summary>
    /// Goes through the virtual CloneRFL, so an override in a derived class decides the concrete
    /// type that comes back.
    /// </summary>
    public new EPWinCert Clone()
    {
      return (EPWinCert)this.CloneRFL();
    } // Clone
    /// <summary>
    /// Uses the copy constructor, so the clone carries the same field values.
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      return new EPWinCert( this );
    } // Clone
    /// <summary>
    /// This is the factory handed to SellenorRFLSchema.Create. It uses the default constructor, so the
    /// defaults above apply to objects the schema creates.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      return new EPWinCert();
    }

    // define [MemberElements]. Its a helper class; its purpose is to reference all elements in a read only declarative style fashion
    public new class MemberSchema : ExternalProgram.MemberSchema
    {
      public static SellenorRFLSchemaElement CountExistingCertificates { get; internal set; }
      public static SellenorRFLSchemaElement GenCertRoot { get; internal set; }
      public static SellenorRFLSchemaElement GenCertRootPassword { get; internal set; }
      public static SellenorRFLSchemaElement GenCertTemplate { get; internal set; }
      public static SellenorRFLSchemaElement GenCertTemplatePassword { get; internal set; }
      public static SellenorRFLSchemaElement IgnoreTenant { get; internal set; }
      public static SellenorRFLSchemaElement UseFileSystemForPrivateCerts { get; internal set; }
      public static SellenorRFLSchemaElement ImportJobs { get; internal set; }
      public static SellenorRFLSchemaElement KeyManagers { get; internal set; }
      public static SellenorRFLSchemaElement REVERSEREF_EPPdfCrypt2_WinCertStore { get; internal set; }
      public static SellenorRFLSchemaElement SMIMEEngines { get; internal set; }
    } // MemberSchema
  } // class EPWinCert


  /// <summary>
  /// Program record with two text settings and one relation to JobConnectWorkflow records; it is
  /// marked obsolete, and its schema carries the same message as a tag.
  /// </summary>
  [System.Obsolete( "Version 24.3, not longer supported" )]
  public class EPWorkflow : ExternalProgram
  {
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private String  m_wstrApplicationName;
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private String  m_wstrDomain;

    // Schema Handling
    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Same two-phase construction as in EPWinCert: the object is created on the first call and
    /// populated once on a call with ignoreInitialization false.
    /// </summary>
    private static void InitSchema( Boolean ignoreInitialization = false )
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create( CreateRFL, "epwf", "EPWorkflow", "urn:schemas:group-ag:content-classes:epworkflow" , "EPWorkflow", typeof(EPWorkflow).Namespace );
      }
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent = ExternalProgram.GetRFLClassSchema(false);
        _schema.Tags[ "classkey" ] = "epwf";
        _schema.Tags[ "language" ] = "lss";
        // Copies the Obsolete attribute's message into the schema tags, so the deprecation is
        // recorded in the schema as well as on the type.
        _schema.Tags[ "deprecated" ] = "Version 24.3, not longer supported";
        // The element is kept in MemberSchema for the setter's SetChanged call.
        MemberSchema.ApplicationName = _schema.AddSchemaElement( typeof(String), "ApplicationName", 0 );
// Application name of this Cryptshare Web Plugin.
        MemberSchema.Domain = _schema.AddSchemaElement( typeof(String), "Domain", 0 );
// The adress (Domain) of Cryptshare manager the Web plug-in has to connect to.

        MemberSchema.Jobs  = _schema.AddPureRelationElement( "Jobs", JobConnectWorkflow.GetRFLClassSchema( true ), "EP", String.Empty );
        // Many jobs per program; the EP element of each JobConnectWorkflow holds a single
        // EPWorkflow ID.
        MemberSchema.Jobs.Tags[ "gemini::reftype" ] = "multi";
        MemberSchema.Jobs.Tags[ "gemini::reversereftype" ] = "single";
        // Set after the relation's tags, so the schema counts as finished only with every element
        // present.
        _schema.Complete = true;
      }
    } // InitSchema

    // Member variable Setters/Getters
    public String ApplicationName
    {
      get { return m_wstrApplicationName; }
      set
      { 
        // The old value goes to SetChanged before the field is replaced, as in the other setters.
        SetChanged( MemberSchema.ApplicationName, m_wstrApplicationName, value );
        m_wstrApplicationName = value;
      }
    }
    public String Domain
    {
      get { return m_wstrDomain; }
      set
      { 
        SetChanged( MemberSchema.Domain, m_wstrDomain, value );
        m_wstrDomain = value;
      }
    }

    // Relation Handling
    public SellenorDBCollection<JobConnectWorkflow> Jobs
    {
      // Finds JobConnectWorkflow records whose EP element matches this ObjectID; the lookup runs
      // again on each get.
      get { return Contexts.GetInstances<JobConnectWorkflow>( DBContext, JobConnectWorkflow.MemberSchema.EP, this.ObjectID ); }
      // Replaces the whole relation; JobsAdd and JobsRemove below change only the listed jobs.
      set { Contexts.MaintainInstances<JobConnectWorkflow>( DBContext, value, JobConnectWorkflow.GetRFLClassSchema( true ), JobConnectWorkflow.MemberSchema.EP, this.ObjectID, Contexts.MaintenanceMode.Set ); }
    }
    public void JobsAdd( SellenorDBCollection<JobConnectWorkflow> others )
    {
      Contexts.MaintainInstances<JobConnectWorkflow>( DBContext, others, JobConnectWorkflow.GetRFLClassSchema( true ), JobConnectWorkflow.MemberSchema.EP, this.ObjectID, Contexts.MaintenanceMode.Add );
    }
    public void JobsRemove( SellenorDBCollection<JobConnectWorkflow> others )
    {
      Contexts.MaintainInstances<JobConnectWorkflow>( DBContext, others, JobConnectWorkflow.GetRFLClassSchema( true ), JobConnectWorkflow.MemberSchema.EP, this.ObjectID, Contexts.MaintenanceMode.Remove );
    }

    // Constructors
    public EPWorkflow() : base()
    {
      // Both strings start empty rather than null.
      m_wstrApplicationName = "";
      m_wstrDomain = "";
    }
    /// <summary>
    /// Copies both text fields after the base copy; the Jobs relation lives on the job records and
    /// is not copied.
    /// </summary>
    public EPWorkflow( EPWorkflow other ) : base( other )
    {
      m_wstrApplicationName = other.m_wstrApplicationName;
      m_wstrDomain = other.m_wstrDomain;
    }

    // RFL Infrastructure
    public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    /// <summary>
    /// Hides the base static method; the default argument of false makes ClassSchema return a
    /// filled schema.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema( Boolean ignoreInitialization = false )
    {
      InitSchema( ignoreInitialization );
      return _schema;
    } // GetRFLClassSchema
    /// <summary>
    /// Not initialized on access; it is null until the class schema has been requested once.
    /// </summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }
    /// <summary>
    /// The result comes from the virtual CloneRFL and is cast to EPWorkflow.
    /// </summary>
    public new EPWorkflow Clone()
    {
      return (EPWorkflow)this.CloneRFL();
    } // Clone
    /// <summary>
    /// Uses the copy constructor, so the clone has the same field values.
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      return new EPWorkflow( this );
    } // Clone
    private static SellenorReflection CreateRFL()
    {
      return new EPWorkflow();
    }

    // define [MemberElements]. Its a helper class; its purpose is to reference all elements in a read only declarative style fashion
    public new class MemberSchema : ExternalProgram.MemberSchema
    {
      public static SellenorRFLSchemaElement ApplicationName { get; internal set; }
      public static SellenorRFLSchemaElement Domain { get; internal set; }
      public static SellenorRFLSchemaElement Jobs { get; internal set; }
    } // MemberSchema
  } // class EPWorkflow


  /// <summary>
  /// Program record with one path setting and one relation to JobCWXBlock records; it is marked
  /// obsolete, like EPWorkflow.
  /// </summary>
  [System.Obsolete( "Version 14.0; feature XBlock removed" )]
  public class EPXBlock : ExternalProgram
  {
    [DebuggerBrowsable( DebuggerBrowsableState.Never )]
    private String  m_wstrLibraryPath;

    // Schema Handling
    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Same lazy two-phase schema construction as in the other two classes.
    /// </summary>
    private static void InitSchema( Boolean ignoreInitialization = false )
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create( CreateRFL, "epxb", "EPXBlock", "urn:schemas:group-ag:content-classes:epxblock" , "EPXBlock", typeof(EPXBlock).Namespace );
      }
      if (!ignoreInitialization && !_schema.Complete)
      {
        _schema.Parent = ExternalProgram.GetRFLClassSchema(false);
        _schema.Tags[ "classkey" ] = "epxb";
        // No language tag is set here, unlike the other two classes; the deprecated tag repeats
        // the Obsolete attribute's message.
        _schema.Tags[ "deprecated" ] = "Version 14.0; feature XBlock removed";
        // The handle is stored for the LibraryPath setter and for lookups by other classes.
        MemberSchema.LibraryPath = _schema.AddSchemaElement( typeof(String), "LibraryPath", 0 );
// Path to the XBlock-delivered file e.g.: C:\XBlock\cs-xblock.dll

        MemberSchema.JobsXBlock  = _schema.AddPureRelationElement( "JobsXBlock", JobCWXBlock.GetRFLClassSchema( true ), "ProgramXBlock", String.Empty );
        // Many JobCWXBlock records per program; each one's ProgramXBlock element holds a single
        // EPXBlock ID.
        MemberSchema.JobsXBlock.Tags[ "gemini::reftype" ] = "multi";
        MemberSchema.JobsXBlock.Tags[ "gemini::reversereftype" ] = "single";
        // Marks the schema finished only after the relation element and its tags are in place.
        _schema.Complete = true;
      }
    } // InitSchema

    // Member variable Setters/Getters
    public String LibraryPath
    {
      get { return m_wstrLibraryPath; }
      set
      { 
        // SetChanged gets the previous path before the field is overwritten.
        SetChanged( MemberSchema.LibraryPath, m_wstrLibraryPath, value );
        m_wstrLibraryPath = value;
      }
    }

    // Relation Handling
    public SellenorDBCollection<JobCWXBlock> JobsXBlock
    {
      // Fetches JobCWXBlock records whose ProgramXBlock element matches this ObjectID; no result
      // is cached.
      get { return Contexts.GetInstances<JobCWXBlock>( DBContext, JobCWXBlock.MemberSchema.ProgramXBlock, this.ObjectID ); }
      // Set mode replaces the full relation; the Add and Remove methods below change only the
      // listed jobs.
      set { Contexts.MaintainInstances<JobCWXBlock>( DBContext, value, JobCWXBlock.GetRFLClassSchema( true ), JobCWXBlock.MemberSchema.ProgramXBlock, this.ObjectID, Contexts.MaintenanceMode.Set ); }
    }
    public void JobsXBlockAdd( SellenorDBCollection<JobCWXBlock> others )
    {
      Contexts.MaintainInstances<JobCWXBlock>( DBContext, others, JobCWXBlock.GetRFLClassSchema( true ), JobCWXBlock.MemberSchema.ProgramXBlock, this.ObjectID, Contexts.MaintenanceMode.Add );
    }
    public void JobsXBlockRemove( SellenorDBCollection<JobCWXBlock> others )
    {
      Contexts.MaintainInstances<JobCWXBlock>( DBContext, others, JobCWXBlock.GetRFLClassSchema( true ), JobCWXBlock.MemberSchema.ProgramXBlock, this.ObjectID, Contexts.MaintenanceMode.Remove );
    }

    // Constructors
    public EPXBlock() : base()
    {
      // The path starts as an empty string rather than null.
      m_wstrLibraryPath = "";
    }
    public EPXBlock( EPXBlock other ) : base( other )
    {
      // Copies the path after base(other); linked jobs stay on their own records.
      m_wstrLibraryPath = other.m_wstrLibraryPath;
    }

    // RFL Infrastructure
    public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    /// <summary>
    /// Hides the base version; without an argument it fills the schema before returning it.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema( Boolean ignoreInitialization = false )
    {
      InitSchema( ignoreInitialization );
      return _schema;
    } // GetRFLClassSchema
    /// <summary>
    /// Returns the static field directly; it is null until GetRFLClassSchema or ClassSchema has
    /// been called.
    /// </summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }
    /// <summary>
    /// The clone comes from the virtual CloneRFL, so the concrete type follows that method.
    /// </summary>
    public new EPXBlock Clone()
    {
      return (EPXBlock)this.CloneRFL();
    } // Clone
    public override SellenorReflection CloneRFL()
    {
      return new EPXBlock( this );
    } // Clone
    private static SellenorReflection CreateRFL()
    {
      return new EPXBlock();
    }

    // define [MemberElements]. Its a helper class; its purpose is to reference all elements in a read only declarative style fashion
    public new class MemberSchema : ExternalProgram.MemberSchema
    {
      /// <summary>
      /// Assigned only when InitSchema fills the schema; null before that.
      /// </summary>
      public static SellenorRFLSchemaElement LibraryPath { get; internal set; }
      public static SellenorRFLSchemaElement JobsXBlock { get; internal set; }
    } // MemberSchema
  } // class EPXBlock

  #endregion

} // namespace
