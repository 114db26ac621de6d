using Csb = MelvoRa.Cymerel;
using MelvoRa.Gemini;
using System;
using System.Diagnostics;
using TC;




namespace TC
{
  /// <summary>Das eigentliche Datenmodell</summary>
  public class MailboxData
          : MailData
  {
    #region Class-fields
    // Slotnames

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrCurrentSendToSubject;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrEwsInfo;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_lngForceInbox;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrMessageClassHint;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrMessageId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrNextSendToSubject;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Csb.SellenorDateTime m_datPostedDate;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Csb.SellenorWStringArray m_warrRecipients;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrReplaceSubjectJobID;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_lngRetryCount;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrSubjectHint;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrThreadIndex;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrThreadTopic;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrUserId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long m_refAction;

    /// <summary>
    /// Shared by every instance. It is created once and then filled on the first call that does not
    /// pass ignoreInitialization, so it can exist while still incomplete.
    /// </summary>
    private static SellenorRFLSchema _schema;


    /// <summary>
    /// Runs in two phases. Phase one creates and publishes the bare schema. Phase two fills it only
    /// when ignoreInitialization is false and the schema is not yet Complete. Calling again after
    /// completion does nothing.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      // local variable for fast access
      SellenorRFLSchema schema = _schema;

      // The schema is stored in _schema before any slots are added. A related class that asks for
      // this schema with ignoreInitialization true can then get the bare object without recursing
      // back into slot filling.
      if (schema == null)
      {

        //create schema
        schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),
                                     "mlbdt", "MailboxData", "urn:schemas:group-ag:content-classes:mailboxdata",
                                     "MailboxData", typeof(MailboxData).Namespace);
        _schema = schema;
      } // Ende If


      // With ignoreInitialization true, only the bare schema is guaranteed. Slots and MemberSchema
      // entries stay null until a later call passes false.
      if (!ignoreInitialization && !schema.Complete)
      {

        //parent schema
        schema.Parent = MailData.GetRFLClassSchema(false);
        #region Slot filling


        // The classkey tag repeats the short key given to Create. Both must stay equal, or lookups
        // by tag and by key disagree.
        schema.Tags["classkey"] = "mlbdt";
        schema.Tags["ignore_language"] = "vb";
        // Each slot is registered under a name that must match the public property name. Changing
        // the type or name here changes the stored shape of MailboxData.
        MemberSchema.CurrentSendToSubject = schema.AddSchemaElement(typeof(System.String), "CurrentSendToSubject", 0);
        MemberSchema.EwsInfo = schema.AddSchemaElement(typeof(System.String), "EwsInfo", 0);
        MemberSchema.ForceInbox = schema.AddSchemaElement(typeof(System.Int64), "ForceInbox", 0);
        MemberSchema.MessageClassHint = schema.AddSchemaElement(typeof(System.String), "MessageClassHint", 0);
        MemberSchema.MessageId = schema.AddSchemaElement(typeof(System.String), "MessageId", 0);
        MemberSchema.NextSendToSubject = schema.AddSchemaElement(typeof(System.String), "NextSendToSubject", 0);
        MemberSchema.PostedDate = schema.AddSchemaElement(typeof(Csb.SellenorDateTime), "PostedDate", 0);
        MemberSchema.Recipients = schema.AddSchemaElement(typeof(Csb.SellenorWStringArray), "Recipients", 0);
        MemberSchema.ReplaceSubjectJobID = schema.AddSchemaElement(typeof(System.String), "ReplaceSubjectJobID", 0);
        MemberSchema.RetryCount = schema.AddSchemaElement(typeof(System.Int64), "RetryCount", 0);
        MemberSchema.SubjectHint = schema.AddSchemaElement(typeof(System.String), "SubjectHint", 0);
        MemberSchema.ThreadIndex = schema.AddSchemaElement(typeof(System.String), "ThreadIndex", 0);
        MemberSchema.ThreadTopic = schema.AddSchemaElement(typeof(System.String), "ThreadTopic", 0);
        MemberSchema.UserId = schema.AddSchemaElement(typeof(System.String), "UserId", 0);
        // The related schema is requested with ignoreInitialization true so that two classes that
        // reference each other do not initialize each other in a loop. Only the bare
        // ActionCopyToMailbox schema is needed here.
        MemberSchema.Action = schema.AddRelationSchemaElement(typeof(ActionCopyToMailbox), "Action_RefID", ActionCopyToMailbox.GetRFLClassSchema(true), "REVERSEREF_MailboxData_Action");
        // The tags mark a contained one-to-one link: this object holds one action, and the action
        // points back to one MailboxData.
        MemberSchema.Action.Tags["gemini::containment"] = "true";
        MemberSchema.Action.Tags["gemini::reftype"] = "single";
        MemberSchema.Action.Tags["gemini::reversereftype"] = "single";


        #endregion
        // Set last, so that a failure while adding slots leaves Complete false and the next full
        // call retries.
        schema.Complete = true;

      }



    } // Ende Method InitSchema


    #endregion

    #region Class-variables-HOT


    /// <summary>Current SubjectPattern while sending emails</summary>
    public string CurrentSendToSubject
    {
      get { return m_wstrCurrentSendToSubject; }
      // SetChanged gets the old and the new value before the field is overwritten. Swapping the
      // two statements would report the new value as the old one.
      set { SetChanged(MemberSchema.CurrentSendToSubject, m_wstrCurrentSendToSubject, value); m_wstrCurrentSendToSubject = value; }
    }


    /// <summary>JSON serialized EWS information</summary>
    public string EwsInfo
    {
      get { return m_wstrEwsInfo; }
      set { SetChanged(MemberSchema.EwsInfo, m_wstrEwsInfo, value); m_wstrEwsInfo = value; }
    }


    /// <summary>Legacy: Force to inbox or not</summary>
    public long ForceInbox
    {
      get { return m_lngForceInbox; }
      set { SetChanged(MemberSchema.ForceInbox, m_lngForceInbox, value); m_lngForceInbox = value; }
    }


    ///<summary>Instead of MessageClass in mail header</summary>
    public string MessageClassHint
    {
      get { return m_wstrMessageClassHint; }
      set { SetChanged(MemberSchema.MessageClassHint, m_wstrMessageClassHint, value); m_wstrMessageClassHint = value; }
    }

    /// <summary>Internet Message Id. This message can be a reply to a given message Id</summary>
    public string MessageId
    {
      get { return m_wstrMessageId; }
      set { SetChanged(MemberSchema.MessageId, m_wstrMessageId, value); m_wstrMessageId = value; }
    }


    /// <summary>Next SubjectPattern while sending emails</summary>
    public string NextSendToSubject
    {
      get { return m_wstrNextSendToSubject; }
      set { SetChanged(MemberSchema.NextSendToSubject, m_wstrNextSendToSubject, value); m_wstrNextSendToSubject = value; }
    }

    /// <summary>Posting Date</summary>
    public Csb.SellenorDateTime PostedDate
    {
      get { return m_datPostedDate; }
      set { SetChanged(MemberSchema.PostedDate, m_datPostedDate, value); m_datPostedDate = value; }
    }


    /// <summary>The recipients of this message, i.e. list of email addresses</summary>
    public Csb.SellenorWStringArray Recipients
    {
      get { return m_warrRecipients; }
      set { SetChanged(MemberSchema.Recipients, m_warrRecipients, value); m_warrRecipients = value; }
    }


    /// <summary>JobID wich defines where to replace the subject</summary>
    public string ReplaceSubjectJobID
    {
      get { return m_wstrReplaceSubjectJobID; }
      set { SetChanged(MemberSchema.ReplaceSubjectJobID, m_wstrReplaceSubjectJobID, value); m_wstrReplaceSubjectJobID = value; }
    }

    /// <summary>How often this email was tried to be sent</summary>
    public long RetryCount
    {
      get { return m_lngRetryCount; }
      set { SetChanged(MemberSchema.RetryCount, m_lngRetryCount, value); m_lngRetryCount = value; }
    }

    /// <summary>The message subject, but encoded</summary>
    public string SubjectHint
    {
      get { return m_wstrSubjectHint; }
      set { SetChanged(MemberSchema.SubjectHint, m_wstrSubjectHint, value); m_wstrSubjectHint = value; }
    }


    /// <summary>Thread index</summary>
    public string ThreadIndex
    {
      get { return m_wstrThreadIndex; }
      set { SetChanged(MemberSchema.ThreadIndex, m_wstrThreadIndex, value); m_wstrThreadIndex = value; }
    }


    /// <summary>Thread topic</summary>
    public string ThreadTopic
    {
      get { return m_wstrThreadTopic; }
      set { SetChanged(MemberSchema.ThreadTopic, m_wstrThreadTopic, value); m_wstrThreadTopic = value; }
    }


    /// <summary>UserID - set in case of DS</summary>
    public string UserId
    {
      get { return m_wstrUserId; }
      set { SetChanged(MemberSchema.UserId, m_wstrUserId, value); m_wstrUserId = value; }
    }


    #endregion
    #region Class-variables-WARM


    /// <summary>Incoming mail</summary>
    public ActionCopyToMailbox Action
    {
      // Only the id is stored. Each read resolves the object through DBContext, so an id of 0, as
      // in a new instance, goes to the lookup as it stands.
      get { return Contexts.GetInstance<ActionCopyToMailbox>(DBContext, m_refAction); }
      // Assigning an object stores its id, not a reference. Both Action and Action_RefID report
      // changes through the same Action schema element.
      set { long id = Contexts.GetObjectID(value); SetChanged(MemberSchema.Action, m_refAction, id); this.m_refAction = id; }
    }
    /// <summary>Incoming mail</summary>
    public long Action_RefID
    {
      get { return m_refAction; }
      // Sets the link by raw id without loading the object. It shares the change tracking of
      // Action.
      set { SetChanged(MemberSchema.Action, m_refAction, value); this.m_refAction = value; }
    }


    #endregion
    #region Construction/Descruction/Initialization
    /// <summary>Initialize fields with default values</summary>
    public MailboxData()
    {
      // Initialize slots
      m_wstrCurrentSendToSubject = "";
      m_wstrEwsInfo = "";
      m_lngForceInbox = 0;
      m_wstrMessageClassHint = "";
      m_wstrMessageId = "";
      m_wstrNextSendToSubject = "";
      // A new message starts with the invalid date marker rather than the current time, so an
      // unset posting date can be told apart.
      m_datPostedDate = Csb.SellenorDateTime.InvalidDateTime;
      // Recipients starts as the Empty array, not null.
      m_warrRecipients = Csb.SellenorWStringArray.Empty;
      m_wstrReplaceSubjectJobID = "";
      m_lngRetryCount = 0;
      m_wstrSubjectHint = "";
      m_wstrThreadIndex = "";
      m_wstrThreadTopic = "";
      m_wstrUserId = "";
      // 0 marks "no linked action".
      m_refAction = 0;
    } // End Constructor


    /// <summary>Constructor to create a deep copy of an other instance</summary>
    public MailboxData(MailboxData other)
      : base(other)
    {
      // Copy slots
      m_wstrCurrentSendToSubject = other.m_wstrCurrentSendToSubject;
      m_wstrEwsInfo = other.m_wstrEwsInfo;
      m_lngForceInbox = other.m_lngForceInbox;
      m_wstrMessageClassHint = other.m_wstrMessageClassHint;
      m_wstrMessageId = other.m_wstrMessageId;
      m_wstrNextSendToSubject = other.m_wstrNextSendToSubject;
      m_datPostedDate = other.m_datPostedDate;
      m_warrRecipients = other.m_warrRecipients;
      m_wstrReplaceSubjectJobID = other.m_wstrReplaceSubjectJobID;
      m_lngRetryCount = other.m_lngRetryCount;
      m_wstrSubjectHint = other.m_wstrSubjectHint;
      m_wstrThreadIndex = other.m_wstrThreadIndex;
      m_wstrThreadTopic = other.m_wstrThreadTopic;
      m_wstrUserId = other.m_wstrUserId;

    } // End Constructor MailboxData(other)


    #endregion
    #region Auxiliary methods

    /// <summary>Schema information for class {MailboxData}</summary>
    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }


    /// <exclude/>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      // Only calls InitSchema when there is no schema yet, or when a full schema is requested and
      // not yet complete. A call with true on a fresh class returns a schema with no slots.
      if (_schema == null || (!ignoreInitialization && !_schema.Complete))
        InitSchema(ignoreInitialization);
      return _schema;
    }


    /// <summary>Schema information for this SellenorReflection-object</summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }


    /// <summary>Creates a copy of this object.</summary>
    /// <returns>The copy of this object.</returns>
    public new MailboxData Clone() { return (MailboxData)CloneRFL(); }


    /// <summary>Creates a copy of this object.</summary>
    /// <returns>The copy of this object.</returns>
    public override SellenorReflection CloneRFL() { return new MailboxData(this); }


    /// <exclude/>
    private static SellenorReflection CreateRFL() { return new MailboxData(); }


    #endregion
    #region Nested class: MemberSchema

    /// <summary>
    /// Nested class containing all schema descriptions of the fields
    /// </summary>
    public new class MemberSchema : MailData.MemberSchema
    {
      #region Class-fields
      /// <summary>Current SubjectPattern while sending emails</summary>
      public static SellenorRFLSchemaElement CurrentSendToSubject { get; internal set; }
      /// <summary>JSON serialized EWS information</summary>
      public static SellenorRFLSchemaElement EwsInfo { get; internal set; }
      /// <summary>Legacy: Force to inbox or not</summary>
      public static SellenorRFLSchemaElement ForceInbox { get; internal set; }
      /// <summary>Instead of MessageClass in mail header</summary>
      public static SellenorRFLSchemaElement MessageClassHint { get; internal set; }
      /// <summary>Internet Message Id. This message can be a reply to a given message Id</summary>
      public static SellenorRFLSchemaElement MessageId { get; internal set; }
      /// <summary>Next SubjectPattern while sending emails</summary>
      public static SellenorRFLSchemaElement NextSendToSubject { get; internal set; }
      /// <summary>Posting Date</summary>
      public static SellenorRFLSchemaElement PostedDate { get; internal set; }
      /// <summary>The recipients of this message, i.e. list of email addresses</summary>
      public static SellenorRFLSchemaElement Recipients { get; internal set; }
      /// <summary>JobID wich defines where to replace the subject</summary>
      public static SellenorRFLSchemaElement ReplaceSubjectJobID { get; internal set; }
      /// <summary>How often this email was tried to be sent</summary>
      public static SellenorRFLSchemaElement RetryCount { get; internal set; }
      /// <summary>The message subject, but encoded</summary>
      public static SellenorRFLSchemaElement SubjectHint { get; internal set; }
      /// <summary>Thread index</summary>
      public static SellenorRFLSchemaElement ThreadIndex { get; internal set; }
      /// <summary>Thread topic</summary>
      public static SellenorRFLSchemaElement ThreadTopic { get; internal set; }
      /// <summary>UserID - set in case of DS</summary>
      public static SellenorRFLSchemaElement UserId { get; internal set; }
      /// <summary>Incoming mail</summary>
      public static SellenorRFLSchemaElement Action { get; internal set; }
      #endregion
    } // End Nested class MemberSchema
    #endregion
  } // Ende der Klasse
} // Ende des Namespace
