using MelvoRa.Gemini;

namespace TC
{
  /// <summary>
  /// Thin representation of class \Engine\jobbase\JobBridgeAzureBlob 
  /// </summary>
  public class JobBridgeAzureBlob : JobBase
  {
    #region Schema
    /// <summary>
    /// Shared by every instance of the class. It is created lazily by InitSchema and filled in only
    /// once, on the first call that does not ask to skip initialization.
    /// </summary>
    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Runs in two stages so related classes can refer to each other's schema without recursing
    /// forever. A call with ignoreInitialization set only ensures the schema object exists. A later
    /// call without it adds the elements, and the Complete flag stops that from happening twice.
    /// </summary>
    private static void InitSchema( bool ignoreInitialization )/*throws GeminiException*/
    {
      //
      // initiate Schema
      //
      if ( _schema == null )
        _schema = SellenorRFLSchema.Create( CreateRFL, "jobgab", "JobBridgeAzureBlob", "urn:schemas:group-ag:content-classes:jobbridgeazureblob", "JobBridgeAzureBlob", typeof( JobBridgeAzureBlob ).Namespace );
      //
      // initiate schema elements
      //
      if ( (!ignoreInitialization) && (!_schema.Complete) )
      {
        // The parent schema is fully initialized (false) so that the inherited JobBase elements
        // are in place before this class adds its own.
        _schema.Parent = JobBase.GetRFLClassSchema( false );
        // The "jobgab" key given here matches the key passed to SellenorRFLSchema.Create above. The two
        // must change together.
        _schema.Tags[ "classkey" ] = "jobgab";
        MemberSchema.BlobContainerName = _schema.AddSchemaElement( typeof( string ), "BlobContainerName", 0 );
        MemberSchema.BlobNameTemplate = _schema.AddSchemaElement( typeof( string ), "BlobNameTemplate", 0 );
        MemberSchema.BlobRelativePath = _schema.AddSchemaElement( typeof( string ), "BlobRelativePath", 0 );
        MemberSchema.ConnectionString = _schema.AddSchemaElement( typeof( string ), "ConnectionString", 0 );
        // Only this element carries the DBEncrypt tag, so the connection string is the one field
        // marked for special handling when stored.
        MemberSchema.ConnectionString.Tags[ "DBEncrypt" ] = "true";
        MemberSchema.ExportAttachments = _schema.AddSchemaElement( typeof( bool ), "ExportAttachments", 0 );
        MemberSchema.OverwriteExisting = _schema.AddSchemaElement( typeof( bool ), "OverwriteExisting", 0 );
        // The related class schema is fetched with ignoreInitialization true, which only creates
        // it. Fully initializing it here could recurse back into this class, since that side names
        // "JobAzureBlob" as its reverse reference.
        MemberSchema.Engine = _schema.AddRelationSchemaElement( typeof( EPBridgeAzureBlob ), "Engine_RefID", EPBridgeAzureBlob.GetRFLClassSchema( true ), "JobAzureBlob" );
        MemberSchema.Engine.Tags[ "aggregate" ] = "aggregate";
        // The reference types declare many jobs per engine, each job pointing to a single engine.
        MemberSchema.Engine.Tags[ "gemini::reftype" ] = "single";
        MemberSchema.Engine.Tags[ "gemini::reversereftype" ] = "multi";
        //
        // mark schema as initialized
        //
        _schema.Complete = true;
      }
    }
    /// <summary>
    /// Derives from JobBase.MemberSchema so that inherited element handles stay reachable through
    /// this class. The setters are internal, and the values stay null until InitSchema has run with
    /// initialization enabled.
    /// </summary>
    public class MemberSchema : JobBase.MemberSchema
    {
      public static SellenorRFLSchemaElement BlobContainerName { get; internal set; }
      public static SellenorRFLSchemaElement BlobNameTemplate { get; internal set; }
      public static SellenorRFLSchemaElement BlobRelativePath { get; internal set; }
      public static SellenorRFLSchemaElement ConnectionString { get; internal set; }
      public static SellenorRFLSchemaElement ExportAttachments { get; internal set; }
      public static SellenorRFLSchemaElement OverwriteExisting { get; internal set; }
      public static SellenorRFLSchemaElement Engine { get; internal set; }
    }
    #endregion
    #region Member variables
    //
    // member variables
    // 
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrBlobContainerName = "";
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrBlobNameTemplate = "";
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrBlobRelativePath = "";
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrConnectionString = "";
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnExportAttachments = false;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnOverwriteExisting = false;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refEngine = 0;
    #endregion
    #region Properties
    public string BlobContainerName { get { return m_wstrBlobContainerName; } set { SetChanged( MemberSchema.BlobContainerName, m_wstrBlobContainerName, value ); m_wstrBlobContainerName = value; } }
    public string BlobNameTemplate { get { return m_wstrBlobNameTemplate; } set { SetChanged( MemberSchema.BlobNameTemplate, m_wstrBlobNameTemplate, value ); m_wstrBlobNameTemplate = value; } }
    public string BlobRelativePath { get { return m_wstrBlobRelativePath; } set { SetChanged( MemberSchema.BlobRelativePath, m_wstrBlobRelativePath, value ); m_wstrBlobRelativePath = value; } }
    public string ConnectionString { get { return m_wstrConnectionString; } set { SetChanged( MemberSchema.ConnectionString, m_wstrConnectionString, value ); m_wstrConnectionString = value; } }
    public bool ExportAttachments { get { return m_blnExportAttachments; } set { SetChanged( MemberSchema.ExportAttachments, m_blnExportAttachments, value ); m_blnExportAttachments = value; } }
    public bool OverwriteExisting { get { return m_blnOverwriteExisting; } set { SetChanged( MemberSchema.OverwriteExisting, m_blnOverwriteExisting, value ); m_blnOverwriteExisting = value; } }
    /// <summary>
    /// The relation is stored only as an object ID. The getter resolves it through DBContext on
    /// every access. The setter records the ID of the given instance and reports the change against
    /// the same schema element as Engine_RefID.
    /// </summary>
    public EPBridgeAzureBlob Engine { get { return Contexts.GetInstance<EPBridgeAzureBlob>( DBContext, m_refEngine ); } set { long lngValueID = Contexts.GetObjectID( value ); SetChanged( MemberSchema.Engine, m_refEngine, lngValueID ); m_refEngine = lngValueID; } }
    /// <summary>
    /// Writes the raw ID directly, without resolving an instance, and is tracked under the same
    /// Engine element as the object-valued property.
    /// </summary>
    public long Engine_RefID { get { return m_refEngine; } set { SetChanged( MemberSchema.Engine, m_refEngine, value ); m_refEngine = value; } }
    #endregion
    #region Constructors
    /// <summary>
    /// Default constructor
    /// </summary>
    public JobBridgeAzureBlob()
    : base()
    {
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="other">Copy initiator</param>
    public JobBridgeAzureBlob( JobBridgeAzureBlob other )
    : base( other )
    {
      // Copies only the scalar fields. The inherited state is copied by the base copy constructor.
      m_wstrBlobContainerName = other.m_wstrBlobContainerName;
      m_wstrBlobNameTemplate = other.m_wstrBlobNameTemplate;
      m_wstrBlobRelativePath = other.m_wstrBlobRelativePath;
      m_wstrConnectionString = other.m_wstrConnectionString;
      m_blnExportAttachments = other.m_blnExportAttachments;
      m_blnOverwriteExisting = other.m_blnOverwriteExisting;
    }
    #endregion
    #region Auxilary methods
    /// <summary>
    /// Static property that returns the schema of the class into which this object supposedly fits ...
    /// </summary>
    public static SellenorRFLSchema ClassSchema
    {
      get
      {
        // Unlike the Schema property, this forces full initialization.
        return GetRFLClassSchema( false );
      }
    }
    /// <summary>
    /// Method that returns the class schema, with optional run-time schema initialization
    /// </summary>
    /// <param name="ignoreInitialization">if true, the schema is *not* initialized</param>
    /// <returns>The schema for this class</returns>
    public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )/* throws GeminiException */
    {
      InitSchema( ignoreInitialization );
      return _schema;
    }
    /// <summary>
    /// Instance method that returns the schema associated to this concrete instance
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      get
      {
        // Returns the static field without initializing it. It can be null or incomplete until
        // GetRFLClassSchema(false) has been called somewhere.
        return _schema;
      }
    }
    /// <summary>
    /// Returns a copy of this instance, dispatches to CloneRFL()
    /// </summary>
    /// <returns>A copy of this instance</returns>
    public new JobBridgeAzureBlob Clone()/* throws GeminiException */
    {
      // The cast always holds because CloneRFL in this class builds a JobBridgeAzureBlob. A
      // subclass overriding CloneRFL must keep returning this type.
      return ( JobBridgeAzureBlob )CloneRFL();
    }
    /// <summary>
    /// Returns a copy of this instance that is safe to treat as a SellenorReflection
    /// </summary>
    /// <returns>A copy of this instance</returns>
    public override SellenorReflection CloneRFL()/* throws GeminiException */
    {
      return new JobBridgeAzureBlob( this );
    }
    /// <summary>
    /// Reflection factory method
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // Passed to SellenorRFLSchema.Create as the factory, so the schema can create empty instances
      // without reflection over constructors.
      return new JobBridgeAzureBlob();
    }
    #endregion
  }
}
