/*
 * Defines a job record, linked through its schema to an EPBridge engine, with its persisted
 * fields, its lazily built class schema and its copy logic. A static schema is created on first
 * use and filled in once, with four scalar elements and seven references to other records, each
 * tagged for the Gemini layer. ClassSchema and GetRFLClassSchema build the schema, while the
 * instance Schema property only reads it. Every property setter reports the old and new value to
 * SetChanged before storing it. Each reference is held as a long ID and turned into an object
 * through Contexts on every read.
 */
using MelvoRa.Gemini;

namespace TC
{
  /// <summary>
  /// Thin representation of class \Engine\jobbase\JobBridgeGenericEP 
  /// </summary>
  public class JobBridgeGenericEP : JobBase
  {
    #region Schema
    /// <summary>
    /// Shared by all instances and by both static entry points; it stays null until InitSchema
    /// first runs.
    /// </summary>
    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Works in two stages: the schema object is created once if it is null, and its elements are
    /// added only when initialization is requested and Complete is still false. For example,
    /// GetRFLClassSchema(true) on a fresh class creates an empty schema, and a later
    /// GetRFLClassSchema(false) fills it in. Complete is set only after the last element, so if an
    /// element step throws, a later call runs the whole block again.
    /// </summary>
    private static void InitSchema( bool ignoreInitialization )/*throws GeminiException*/
    {
      //
      // initiate Schema
      //
      if ( _schema == null )
        _schema = SellenorRFLSchema.Create( CreateRFL, "jobggenep", "JobBridgeGenericEP", "urn:schemas:group-ag:content-classes:jobbridgegenericep", "JobBridgeGenericEP", typeof( JobBridgeGenericEP ).Namespace );
      //
      // initiate schema elements
      //
      if ( (!ignoreInitialization) && (!_schema.Complete) )
      {
        // The parent schema is fetched with false, so JobBase's elements are fully set up before
        // this schema is marked complete.
        _schema.Parent = JobBase.GetRFLClassSchema( false );
        // This class key must stay equal to the "jobggenep" key passed to SellenorRFLSchema.Create.
        _schema.Tags[ "classkey" ] = "jobggenep";
        // Each AddSchemaElement result is stored in MemberSchema, because the property setters
        // pass these elements to SetChanged.
        MemberSchema.AttachmentSuffix = _schema.AddSchemaElement( typeof( string ), "AttachmentSuffix", 0 );
        MemberSchema.ModifyMail = _schema.AddSchemaElement( typeof( bool ), "ModifyMail", 0 );
        MemberSchema.PrependUrl = _schema.AddSchemaElement( typeof( bool ), "PrependUrl", 0 );
        // Stored as a long, while the tag on the next line names the enumeration its values belong
        // to.
        MemberSchema.ReplaceAttachment = _schema.AddSchemaElement( typeof( long ), "ReplaceAttachment", 0 );
        MemberSchema.ReplaceAttachment.Tags[ "gemini::enumtypename" ] = "BridgeReplaceAttaMethod";
        // The related ActionSequence schema is requested with true; in this class's own
        // GetRFLClassSchema, true creates the schema object but skips filling in its elements.
        MemberSchema.ASBridgeRestriction = _schema.AddRelationSchemaElement( typeof( ActionSequence ), "ASBridgeRestriction_RefID", ActionSequence.GetRFLClassSchema( true ), "BridgeGenericEP" );
        MemberSchema.ASBridgeRestriction.Tags[ "aggregate" ] = "aggregate";
        // ASBridgeSuccess carries the same XOR value, so these two ActionSequence references form
        // one group.
        MemberSchema.ASBridgeRestriction.Tags[ "XOR" ] = "ActionSequence_group1";
        MemberSchema.ASBridgeRestriction.Tags[ "oppositereferencename" ] = "BridgeGenericEP";
        MemberSchema.ASBridgeRestriction.Tags[ "poco" ] = "custom_impl";
        // Marked as contained with single references both ways, unlike BridgeEngine, which is
        // single from this side and multi in reverse.
        MemberSchema.ASBridgeRestriction.Tags[ "gemini::containment" ] = "true";
        MemberSchema.ASBridgeRestriction.Tags[ "gemini::reftype" ] = "single";
        MemberSchema.ASBridgeRestriction.Tags[ "gemini::reversereftype" ] = "single";
        MemberSchema.ASBridgeSuccess = _schema.AddRelationSchemaElement( typeof( ActionSequence ), "ASBridgeSuccess_RefID", ActionSequence.GetRFLClassSchema( true ), "JobBridgeSuccess" );
        MemberSchema.ASBridgeSuccess.Tags[ "aggregate" ] = "aggregate";
        MemberSchema.ASBridgeSuccess.Tags[ "XOR" ] = "ActionSequence_group1";
        MemberSchema.ASBridgeSuccess.Tags[ "oppositereferencename" ] = "JobBridgeSuccess";
        MemberSchema.ASBridgeSuccess.Tags[ "poco" ] = "custom_impl";
        MemberSchema.ASBridgeSuccess.Tags[ "gemini::containment" ] = "true";
        MemberSchema.ASBridgeSuccess.Tags[ "gemini::reftype" ] = "single";
        MemberSchema.ASBridgeSuccess.Tags[ "gemini::reversereftype" ] = "single";
        // The reverse reference type is multi, so one EPBridge can stand behind many of these
        // jobs.
        MemberSchema.BridgeEngine = _schema.AddRelationSchemaElement( typeof( EPBridge ), "BridgeEngine_RefID", EPBridge.GetRFLClassSchema( true ), "Job" );
        MemberSchema.BridgeEngine.Tags[ "aggregate" ] = "aggregate";
        MemberSchema.BridgeEngine.Tags[ "gemini::reftype" ] = "single";
        MemberSchema.BridgeEngine.Tags[ "gemini::reversereftype" ] = "multi";
        MemberSchema.CustomPropertyData = _schema.AddRelationSchemaElement( typeof( CustomProperty ), "CustomPropertyData_RefID", CustomProperty.GetRFLClassSchema( true ), "BridgeJob" );
        MemberSchema.CustomPropertyData.Tags[ "aggregate" ] = "aggregate";
        MemberSchema.CustomPropertyData.Tags[ "gemini::reftype" ] = "single";
        MemberSchema.CustomPropertyData.Tags[ "gemini::reversereftype" ] = "single";
        // MailExportData is the only member of the MailExport_group1 XOR group in this schema.
        MemberSchema.MailExportData = _schema.AddRelationSchemaElement( typeof( MailExport ), "MailExportData_RefID", MailExport.GetRFLClassSchema( true ), "BridgeJob" );
        MemberSchema.MailExportData.Tags[ "aggregate" ] = "aggregate";
        MemberSchema.MailExportData.Tags[ "XOR" ] = "MailExport_group1";
        MemberSchema.MailExportData.Tags[ "gemini::reftype" ] = "single";
        MemberSchema.MailExportData.Tags[ "gemini::reversereftype" ] = "single";
        // Both text references below point to BridgeReplaceText and differ only in their opposite
        // reference name, JobReplaceAttachment versus JobReplaceURL.
        MemberSchema.ReplaceAttachmentText = _schema.AddRelationSchemaElement( typeof( BridgeReplaceText ), "ReplaceAttachmentText_RefID", BridgeReplaceText.GetRFLClassSchema( true ), "JobReplaceAttachment" );
        MemberSchema.ReplaceAttachmentText.Tags[ "aggregate" ] = "aggregate";
        MemberSchema.ReplaceAttachmentText.Tags[ "oppositereferencename" ] = "JobReplaceAttachment";
        MemberSchema.ReplaceAttachmentText.Tags[ "gemini::reftype" ] = "single";
        MemberSchema.ReplaceAttachmentText.Tags[ "gemini::reversereftype" ] = "single";
        MemberSchema.ReplaceURLText = _schema.AddRelationSchemaElement( typeof( BridgeReplaceText ), "ReplaceURLText_RefID", BridgeReplaceText.GetRFLClassSchema( true ), "JobReplaceURL" );
        MemberSchema.ReplaceURLText.Tags[ "aggregate" ] = "aggregate";
        MemberSchema.ReplaceURLText.Tags[ "oppositereferencename" ] = "JobReplaceURL";
        MemberSchema.ReplaceURLText.Tags[ "gemini::reftype" ] = "single";
        MemberSchema.ReplaceURLText.Tags[ "gemini::reversereftype" ] = "single";
        //
        // mark schema as initialized
        //
        _schema.Complete = true;
      }
    }
    /// <summary>
    /// Extends JobBase.MemberSchema, so element handles of the base class stay reachable through
    /// this nested class as well. The setters are internal so that only InitSchema assigns them.
    /// </summary>
    public class MemberSchema : JobBase.MemberSchema
    {
      public static SellenorRFLSchemaElement AttachmentSuffix { get; internal set; }
      public static SellenorRFLSchemaElement ModifyMail { get; internal set; }
      public static SellenorRFLSchemaElement PrependUrl { get; internal set; }
      public static SellenorRFLSchemaElement ReplaceAttachment { get; internal set; }
      public static SellenorRFLSchemaElement ASBridgeRestriction { get; internal set; }
      public static SellenorRFLSchemaElement ASBridgeSuccess { get; internal set; }
      public static SellenorRFLSchemaElement BridgeEngine { get; internal set; }
      public static SellenorRFLSchemaElement CustomPropertyData { get; internal set; }
      public static SellenorRFLSchemaElement MailExportData { get; internal set; }
      public static SellenorRFLSchemaElement ReplaceAttachmentText { get; internal set; }
      public static SellenorRFLSchemaElement ReplaceURLText { get; internal set; }
    }
    #endregion
    #region Member variables
    //
    // member variables
    // 
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrAttachmentSuffix = "";
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnModifyMail = false;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnPrependUrl = false;
    /// <summary>
    /// Holds the raw value behind ReplaceAttachment; 0 is the start value in both the field
    /// initializer and the default constructor.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuReplaceAttachment = 0;
    /// <summary>
    /// Each m_ref field holds only the ID of the related record, with 0 before anything is
    /// assigned.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refASBridgeRestriction = 0;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refASBridgeSuccess = 0;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refBridgeEngine = 0;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refCustomPropertyData = 0;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refMailExportData = 0;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refReplaceAttachmentText = 0;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refReplaceURLText = 0;
    #endregion
    #region Properties
    /// <summary>
    /// SetChanged receives the old value before the field is overwritten. If the two steps were
    /// swapped, it would see the new value twice.
    /// </summary>
    public string AttachmentSuffix { get { return m_wstrAttachmentSuffix; } set { SetChanged( MemberSchema.AttachmentSuffix, m_wstrAttachmentSuffix, value ); m_wstrAttachmentSuffix = value; } }
    public bool ModifyMail { get { return m_blnModifyMail; } set { SetChanged( MemberSchema.ModifyMail, m_blnModifyMail, value ); m_blnModifyMail = value; } }
    public bool PrependUrl { get { return m_blnPrependUrl; } set { SetChanged( MemberSchema.PrependUrl, m_blnPrependUrl, value ); m_blnPrependUrl = value; } }
    public long ReplaceAttachment { get { return m_enuReplaceAttachment; } set { SetChanged( MemberSchema.ReplaceAttachment, m_enuReplaceAttachment, value ); m_enuReplaceAttachment = value; } }
    /// <summary>
    /// The object is resolved through Contexts and DBContext on every read, not cached. The setter
    /// converts the object to its ID with Contexts.GetObjectID, so this property and
    /// ASBridgeRestriction_RefID share one field and one schema element.
    /// </summary>
    public ActionSequence ASBridgeRestriction { get { return Contexts.GetInstance<ActionSequence>( DBContext, m_refASBridgeRestriction ); } set { long lngValueID = Contexts.GetObjectID( value ); SetChanged( MemberSchema.ASBridgeRestriction, m_refASBridgeRestriction, lngValueID ); m_refASBridgeRestriction = lngValueID; } }
    /// <summary>
    /// Sets the ID directly without loading the related record, and reports the change under the
    /// same schema element as the object property.
    /// </summary>
    public long ASBridgeRestriction_RefID { get { return m_refASBridgeRestriction; } set { SetChanged( MemberSchema.ASBridgeRestriction, m_refASBridgeRestriction, value ); m_refASBridgeRestriction = value; } }
    public ActionSequence ASBridgeSuccess { get { return Contexts.GetInstance<ActionSequence>( DBContext, m_refASBridgeSuccess ); } set { long lngValueID = Contexts.GetObjectID( value ); SetChanged( MemberSchema.ASBridgeSuccess, m_refASBridgeSuccess, lngValueID ); m_refASBridgeSuccess = lngValueID; } }
    public long ASBridgeSuccess_RefID { get { return m_refASBridgeSuccess; } set { SetChanged( MemberSchema.ASBridgeSuccess, m_refASBridgeSuccess, value ); m_refASBridgeSuccess = value; } }
    public EPBridge BridgeEngine { get { return Contexts.GetInstance<EPBridge>( DBContext, m_refBridgeEngine ); } set { long lngValueID = Contexts.GetObjectID( value ); SetChanged( MemberSchema.BridgeEngine, m_refBridgeEngine, lngValueID ); m_refBridgeEngine = lngValueID; } }
    public long BridgeEngine_RefID { get { return m_refBridgeEngine; } set { SetChanged( MemberSchema.BridgeEngine, m_refBridgeEngine, value ); m_refBridgeEngine = value; } }
    public CustomProperty CustomPropertyData { get { return Contexts.GetInstance<CustomProperty>( DBContext, m_refCustomPropertyData ); } set { long lngValueID = Contexts.GetObjectID( value ); SetChanged( MemberSchema.CustomPropertyData, m_refCustomPropertyData, lngValueID ); m_refCustomPropertyData = lngValueID; } }
    public long CustomPropertyData_RefID { get { return m_refCustomPropertyData; } set { SetChanged( MemberSchema.CustomPropertyData, m_refCustomPropertyData, value ); m_refCustomPropertyData = value; } }
    public MailExport MailExportData { get { return Contexts.GetInstance<MailExport>( DBContext, m_refMailExportData ); } set { long lngValueID = Contexts.GetObjectID( value ); SetChanged( MemberSchema.MailExportData, m_refMailExportData, lngValueID ); m_refMailExportData = lngValueID; } }
    public long MailExportData_RefID { get { return m_refMailExportData; } set { SetChanged( MemberSchema.MailExportData, m_refMailExportData, value ); m_refMailExportData = value; } }
    public BridgeReplaceText ReplaceAttachmentText { get { return Contexts.GetInstance<BridgeReplaceText>( DBContext, m_refReplaceAttachmentText ); } set { long lngValueID = Contexts.GetObjectID( value ); SetChanged( MemberSchema.ReplaceAttachmentText, m_refReplaceAttachmentText, lngValueID ); m_refReplaceAttachmentText = lngValueID; } }
    public long ReplaceAttachmentText_RefID { get { return m_refReplaceAttachmentText; } set { SetChanged( MemberSchema.ReplaceAttachmentText, m_refReplaceAttachmentText, value ); m_refReplaceAttachmentText = value; } }
    public BridgeReplaceText ReplaceURLText { get { return Contexts.GetInstance<BridgeReplaceText>( DBContext, m_refReplaceURLText ); } set { long lngValueID = Contexts.GetObjectID( value ); SetChanged( MemberSchema.ReplaceURLText, m_refReplaceURLText, lngValueID ); m_refReplaceURLText = lngValueID; } }
    public long ReplaceURLText_RefID { get { return m_refReplaceURLText; } set { SetChanged( MemberSchema.ReplaceURLText, m_refReplaceURLText, value ); m_refReplaceURLText = value; } }
    #endregion
    #region Constructors
    /// <summary>
    /// Default constructor
    /// </summary>
    public JobBridgeGenericEP()
    : base()
    {
      // The field initializers set these flags to false, but this body runs after them, so every
      // instance made by the default constructor, including those from CreateRFL, starts with both
      // flags true.
      m_blnModifyMail = true;
      m_blnPrependUrl = true;
      m_enuReplaceAttachment = 0;
    }
    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="other">Copy initiator</param>
    public JobBridgeGenericEP( JobBridgeGenericEP other )
    : base( other )
    {
      // Only the four scalar fields are copied here, so all seven reference IDs in the copy keep
      // their initial 0. The values are written to the fields directly, so SetChanged is not
      // called for them.
      m_wstrAttachmentSuffix = other.m_wstrAttachmentSuffix;
      m_blnModifyMail = other.m_blnModifyMail;
      m_blnPrependUrl = other.m_blnPrependUrl;
      m_enuReplaceAttachment = other.m_enuReplaceAttachment;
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
        // Requests full initialization, so reading ClassSchema always leaves the schema complete.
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
      // Runs on every call, but after the first complete initialization it only checks null and
      // Complete.
      InitSchema( ignoreInitialization );
      return _schema;
    }
    /// <summary>
    /// Instance method that returns the schema associated to this concrete instance
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      // Returns the static field as it is, without calling InitSchema. It is null until
      // ClassSchema or GetRFLClassSchema has run at least once.
      get
      {
        return _schema;
      }
    }
    /// <summary>
    /// Returns a copy of this instance, dispatches to CloneRFL()
    /// </summary>
    /// <returns>A copy of this instance</returns>
    public new JobBridgeGenericEP Clone()/* throws GeminiException */
    {
      // Hides the base Clone with a typed result. The cast succeeds here because CloneRFL builds
      // the copy with this class's copy constructor.
      return ( JobBridgeGenericEP )CloneRFL();
    }
    /// <summary>
    /// Returns a copy of this instance that is safe to treat as a SellenorReflection
    /// </summary>
    /// <returns>A copy of this instance</returns>
    public override SellenorReflection CloneRFL()/* throws GeminiException */
    {
      // Goes through the copy constructor, so the copy keeps the scalar fields and whatever
      // base(other) copies, but not the reference IDs.
      return new JobBridgeGenericEP( this );
    }
    /// <summary>
    /// Reflection factory method
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // Passed to SellenorRFLSchema.Create as the factory, so instances it makes get the default
      // constructor's start values, with ModifyMail and PrependUrl set to true.
      return new JobBridgeGenericEP();
    }
    #endregion
  }
}
