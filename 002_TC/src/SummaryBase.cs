/*
 * Defines a database entity derived from SellenorDBEntityTC that holds eight value columns and one
 * reference to a NotificationTPL, kept as a long ID. One static SellenorRFLSchema describes the
 * type. InitSchema creates it on any request, but adds its parent, tags and one element per member
 * only when called with ignoreInitialization false. Each property setter passes its old and new
 * values to SetChanged, along with an element from the nested MemberSchema class; those elements
 * are set only once the schema has been completed. Instances come from the parameterless
 * constructor, the schema factory CreateRFL, or the copy constructor used by CloneRFL and Clone.
 */
using MelvoRa.Cymerel.Timer;
using MelvoRa.Gemini;

namespace TC
{
   public class SummaryBase:SellenorDBEntityTC
   {
      /// <summary>
      /// The backing fields match the defaults named in the property summaries, so a new instance
      /// starts with false, empty strings, SellenorTimer.Empty and a Template ID of 0.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private bool     m_blnSBAllowExternal = false;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string   m_wstrSBColumns = "";
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string   m_wstrSBComment = "";
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string   m_wstrSBDisplayName = "";
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private bool     m_blnSBPaused = false;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private SellenorTimer m_timSBStartTimes = SellenorTimer.Empty;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string   m_wstrSBSummaryDetails = "";
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private string   m_wstrSBSummaryEntry = "";
      /// <summary>
      /// Stores the related NotificationTPL only as its object ID. Both Template and Template_RefID
      /// read and write this one field.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)] private long     m_refTemplate = 0;



      /// <summary>
      /// Shared by all instances. It stays null until the first call of InitSchema, whose null
      /// check creates it once and reuses it afterwards.
      /// </summary>
      private static SellenorRFLSchema _schema = null;
      /// <summary>
      /// Works in two stages. The schema object is created on any call, but its parent, tags and
      /// elements are added only when ignoreInitialization is false and Complete is not yet set.
      /// For example, GetRFLClassSchema(true) from another class returns the bare schema with no
      /// elements. A later ClassSchema call then fills it in, and Complete being true makes every
      /// further call skip that block.
      /// </summary>
      private static void InitSchema (bool ignoreInitialization)
      {
         // Hands over the factory CreateRFL together with the class key, the names and the
         // namespace of this type.
         if (_schema == null)
            _schema = SellenorRFLSchema.Create(CreateRFL, "suba", "SummaryBase", "urn:schemas:group-ag:content-classes:summarybase", "SummaryBase", typeof(SummaryBase).Namespace);
         if ( ! ignoreInitialization  &&  ! _schema.Complete)
         {
            // The parent schema is fetched with the same flag, so completing this schema also asks
            // for completion of the SellenorDBEntityTC schema.
            _schema.Parent                 = SellenorDBEntityTC.GetRFLClassSchema(ignoreInitialization);
            // The classkey tag repeats the key already passed to Create.
            _schema.Tags["classkey"]       = "suba";
            // Each value element is stored in its MemberSchema property, so the setter of the same
            // name can hand it to SetChanged.
            MemberSchema.SBAllowExternal   = _schema.AddSchemaElement(typeof(bool),              "SBAllowExternal",   0  );
            MemberSchema.SBColumns         = _schema.AddSchemaElement(typeof(string),            "SBColumns",         0  );
            MemberSchema.SBComment         = _schema.AddSchemaElement(typeof(string),            "SBComment",         0  );
            MemberSchema.SBDisplayName     = _schema.AddSchemaElement(typeof(string),            "SBDisplayName",     0  );
            MemberSchema.SBPaused          = _schema.AddSchemaElement(typeof(bool),              "SBPaused",          0  );
            MemberSchema.SBStartTimes      = _schema.AddSchemaElement(typeof(SellenorTimer),          "SBStartTimes",      0  );
            // Only the two summary text elements get an EditHint tag of MULTILINE; the other
            // string elements get no tag.
            MemberSchema.SBSummaryDetails  = _schema.AddSchemaElement(typeof(string),            "SBSummaryDetails",  0  ); MemberSchema.SBSummaryDetails.Tags["EditHint"]
                                                                                                                                                              = "MULTILINE";
            MemberSchema.SBSummaryEntry    = _schema.AddSchemaElement(typeof(string),            "SBSummaryEntry",    0  ); MemberSchema.SBSummaryEntry.Tags["EditHint"]
                                                                                                                                                                = "MULTILINE";
            // Fetches the NotificationTPL schema with true, so this call adds no elements to it.
            // SummaryBase is the name given for the other side. The tags mark this side as single
            // and the reverse side as multi, which matches the single ID field kept here.
            MemberSchema.Template          = _schema.AddRelationSchemaElement(typeof(NotificationTPL), "Template_RefID", NotificationTPL.GetRFLClassSchema(true), "SummaryBase"); MemberSchema.Template.Tags["aggregate"]
                                                                                                                                                                                                                              = "aggregate"; MemberSchema.Template.Tags["gemini::reftype"]
                                                                                                                                                                                                                                                                                                                       = "single"; MemberSchema.Template.Tags["gemini::reversereftype"]
                                                                                                                                                                                                                                                                                                                                                                                                                     = "multi";
            // Set only after every element has been added; until then, a further call with false
            // would run this block again.
            _schema.Complete                = true;
         }
      }


      /// <summary>
      /// The SQL column 'SB_ALLOWEXTERNAL'; BOOL; default: "false"
      /// </summary>
      public bool SBAllowExternal
      {
         get { return this.m_blnSBAllowExternal; }
         // SetChanged reads the current field value before the assignment overwrites it, so these
         // two statements cannot swap. Every setter in this class keeps the same order.
         set { this.SetChanged(MemberSchema.SBAllowExternal, this.m_blnSBAllowExternal, value); this.m_blnSBAllowExternal = value; }
      }

      /// <summary>
      /// The SQL column 'SB_COLUMNS'; SINGLE_TEXT; default: ""
      /// </summary>
      public string SBColumns
      {
         get { return this.m_wstrSBColumns; }
         set { this.SetChanged(MemberSchema.SBColumns, this.m_wstrSBColumns, value); this.m_wstrSBColumns = value; }
      }

      /// <summary>
      /// The SQL column 'SB_COMMENT'; SINGLE_TEXT; default: ""
      /// </summary>
      public string SBComment
      {
         get { return this.m_wstrSBComment; }
         set { this.SetChanged(MemberSchema.SBComment, this.m_wstrSBComment, value); this.m_wstrSBComment = value; }
      }

      /// <summary>
      /// The SQL column 'SB_DISPLAYNAME'; SINGLE_TEXT; default: ""
      /// </summary>
      public string SBDisplayName
      {
         get { return this.m_wstrSBDisplayName; }
         set { this.SetChanged(MemberSchema.SBDisplayName, this.m_wstrSBDisplayName, value); this.m_wstrSBDisplayName = value; }
      }

      /// <summary>
      /// The SQL column 'SB_PAUSED'; BOOL; default: "false"
      /// </summary>
      public bool SBPaused
      {
         get { return this.m_blnSBPaused; }
         set { this.SetChanged(MemberSchema.SBPaused, this.m_blnSBPaused, value); this.m_blnSBPaused = value; }
      }

      /// <summary>
      /// The SQL column 'SB_STARTTIMES'; TIMER; default: ""
      /// </summary>
      public SellenorTimer SBStartTimes
      {
         // The timer value is passed through as is in both directions.
         get { return this.m_timSBStartTimes; }
         set { this.SetChanged(MemberSchema.SBStartTimes, this.m_timSBStartTimes, value); this.m_timSBStartTimes = value; }
      }

      /// <summary>
      /// The SQL column 'SB_SUMMARYDETAILS'; SINGLE_TEXT; default: ""
      /// </summary>
      public string SBSummaryDetails
      {
         get { return this.m_wstrSBSummaryDetails; }
         set { this.SetChanged(MemberSchema.SBSummaryDetails, this.m_wstrSBSummaryDetails, value); this.m_wstrSBSummaryDetails = value; }
      }

      /// <summary>
      /// The SQL column 'SB_SUMMARYENTRY'; SINGLE_TEXT; default: ""
      /// </summary>
      public string SBSummaryEntry
      {
         get { return this.m_wstrSBSummaryEntry; }
         set { this.SetChanged(MemberSchema.SBSummaryEntry, this.m_wstrSBSummaryEntry, value); this.m_wstrSBSummaryEntry = value; }
      }

      /// <summary>
      /// Template of custom notifications.
      /// </summary>
      public NotificationTPL Template
      {
         // Looks the object up from the stored ID through this entity's DBContext on each read;
         // nothing is cached in this class.
         get { return Contexts.GetInstance<NotificationTPL>(this.DBContext, this.m_refTemplate); }
         // Turns the object into its ID with Contexts.GetObjectID. That ID goes to SetChanged as
         // the new value and is then stored, so Template and Template_RefID always agree.
         set { long lngExpectedOldValue = Contexts.GetObjectID(value); this.SetChanged(MemberSchema.Template, this.m_refTemplate, lngExpectedOldValue); this.m_refTemplate = lngExpectedOldValue; }
      }
      /// <summary>
      /// The SQL column 'Template_REFID'
      /// </summary>
      public long Template_RefID
      {
         get { return this.m_refTemplate; }
         // Shares the Template element and field with the object property, so setting an ID here
         // changes what Template returns on its next read.
         set { this.SetChanged(MemberSchema.Template, this.m_refTemplate, value); this.m_refTemplate = value; }
      }
      /// <summary>
      /// Extends the base MemberSchema with one element per member of this class. The internal
      /// setters are assigned by InitSchema when the schema is completed.
      /// </summary>
      public class MemberSchema:SellenorDBEntityTC.MemberSchema
      {
         public static SellenorRFLSchemaElement SBAllowExternal   {get; internal set;}
         public static SellenorRFLSchemaElement SBColumns         {get; internal set;}
         public static SellenorRFLSchemaElement SBComment         {get; internal set;}
         public static SellenorRFLSchemaElement SBDisplayName     {get; internal set;}
         public static SellenorRFLSchemaElement SBPaused          {get; internal set;}
         public static SellenorRFLSchemaElement SBStartTimes      {get; internal set;}
         public static SellenorRFLSchemaElement SBSummaryDetails  {get; internal set;}
         public static SellenorRFLSchemaElement SBSummaryEntry    {get; internal set;}
         public static SellenorRFLSchemaElement Template          {get; internal set;} // Template of custom notifications.
      }
      public SummaryBase()
      {
      }
      /// <summary>
      /// Copies the eight value fields after the base copy. m_refTemplate is not assigned here, so
      /// the new instance keeps its initial ID of 0.
      /// </summary>
      public SummaryBase(SummaryBase other)
      :
         base(other)
      {
         this.m_blnSBAllowExternal   = other.m_blnSBAllowExternal  ;
         this.m_wstrSBColumns        = other.m_wstrSBColumns       ;
         this.m_wstrSBComment        = other.m_wstrSBComment       ;
         this.m_wstrSBDisplayName    = other.m_wstrSBDisplayName   ;
         this.m_blnSBPaused          = other.m_blnSBPaused         ;
         this.m_timSBStartTimes      = other.m_timSBStartTimes     ;
         this.m_wstrSBSummaryDetails = other.m_wstrSBSummaryDetails;
         this.m_wstrSBSummaryEntry   = other.m_wstrSBSummaryEntry  ;
      }
      /// <summary>
      /// Always asks for a complete schema, so the first read fills in the elements.
      /// </summary>
      public static SellenorRFLSchema ClassSchema
      {
         get { return GetRFLClassSchema(false); }
      }
      public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         InitSchema(ignoreInitialization);
         return _schema;
      }
      /// <summary>
      /// Reads the static field directly without calling InitSchema. It returns whatever state the
      /// schema has reached through ClassSchema or GetRFLClassSchema.
      /// </summary>
      public override SellenorRFLSchema Schema
      {
         get { return _schema; }
      }
      /// <summary>
      /// Hides the base Clone and gives it a typed result. The cast relies on CloneRFL returning a
      /// SummaryBase, which the override below does through the copy constructor.
      /// </summary>
      public new SummaryBase Clone()
      {
         return (SummaryBase)this.CloneRFL();
      }
      public override SellenorReflection CloneRFL()
      {
         return new SummaryBase(this);
      }
      /// <summary>
      /// Factory handed to SellenorRFLSchema.Create. It returns an instance with default field values.
      /// </summary>
      private static SellenorReflection CreateRFL()
      {
         return new SummaryBase();
      }
   }
}
