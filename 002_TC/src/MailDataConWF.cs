using Csb = MelvoRa.Cymerel;
using MelvoRa.Gemini;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TC;




namespace TC
{



  /// <summary>Mail data with attachments</summary>
  public class MailDataConWF
          : SellenorDBEntityTC
  {
    #region Class-fields
    // Slotnames

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrBody;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrCustomFields;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Csb.SellenorDateTime m_datPostedDate;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrRecipients;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrSender;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrSubject;

    /// <summary>
    /// One schema per class, shared by all instances. This class derives directly from
    /// SellenorDBEntityTC, not from MailData.
    /// </summary>
    private static SellenorRFLSchema _schema;


    /// <summary>
    /// A bare schema is created and published first, then filled once when ignoreInitialization is
    /// false. Later calls find it Complete and do nothing.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      // local variable for fast access
      SellenorRFLSchema schema = _schema;

      if (schema == null)
      {

        //create schema
        schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL),
                                     "mldtconwf", "MailDataConWF", "urn:schemas:group-ag:content-classes:maildataconwf",
                                     "MailDataConWF", typeof(MailDataConWF).Namespace);
        _schema = schema;
      } // Ende If


      if (!ignoreInitialization && !schema.Complete)
      {

        //parent schema
        schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        #region Slot filling


        schema.Tags["classkey"] = "mldtconwf";
        schema.Tags["ignore_language"] = "vb";
        MemberSchema.Body = schema.AddSchemaElement(typeof(System.String), "Body", 0);
        MemberSchema.CustomFields = schema.AddSchemaElement(typeof(System.String), "CustomFields", 0);
        MemberSchema.PostedDate = schema.AddSchemaElement(typeof(Csb.SellenorDateTime), "PostedDate", 0);
        // Unlike MailboxData, Recipients here is stored as one string, not as an array.
        MemberSchema.Recipients = schema.AddSchemaElement(typeof(System.String), "Recipients", 0);
        MemberSchema.Sender = schema.AddSchemaElement(typeof(System.String), "Sender", 0);
        MemberSchema.Subject = schema.AddSchemaElement(typeof(System.String), "Subject", 0);
        // Attachments is a pure relation. This class keeps no reference field for it. Instead each
        // FileData carries the owner's id in its Mail slot. The FileData schema is taken with
        // ignoreInitialization true to avoid a recursive setup.
        MemberSchema.Attachments = schema.AddPureRelationElement("Attachments", FileData.GetRFLClassSchema(true), "Mail", string.Empty);
        // Marks a contained one-to-many link: many attachments belong to one mail.
        MemberSchema.Attachments.Tags["gemini::containment"] = "true";
        MemberSchema.Attachments.Tags["gemini::reftype"] = "multi";
        MemberSchema.Attachments.Tags["gemini::reversereftype"] = "single";


        #endregion
        // Marked complete only after all slots and the relation are registered.
        schema.Complete = true;

      }



    } // Ende Method InitSchema


    #endregion

    #region Class-variables-HOT


    /// <summary>Body</summary>
    public string Body
    {
      get { return m_wstrBody; }
      set { SetChanged(MemberSchema.Body, m_wstrBody, value); m_wstrBody = value; }
    }


    /// <summary>Custom fields for rule trigger</summary>
    public string CustomFields
    {
      get { return m_wstrCustomFields; }
      set { SetChanged(MemberSchema.CustomFields, m_wstrCustomFields, value); m_wstrCustomFields = value; }
    }


    /// <summary>PostedDate</summary>
    public Csb.SellenorDateTime PostedDate
    {
      get { return m_datPostedDate; }
      set { SetChanged(MemberSchema.PostedDate, m_datPostedDate, value); m_datPostedDate = value; }
    }


    /// <summary>Recipients</summary>
    public string Recipients
    {
      get { return m_wstrRecipients; }
      set { SetChanged(MemberSchema.Recipients, m_wstrRecipients, value); m_wstrRecipients = value; }
    }


    /// <summary>Sender</summary>
    public string Sender
    {
      get { return m_wstrSender; }
      set { SetChanged(MemberSchema.Sender, m_wstrSender, value); m_wstrSender = value; }
    }


    /// <summary>Subject</summary>
    public string Subject
    {
      get { return m_wstrSubject; }
      set { SetChanged(MemberSchema.Subject, m_wstrSubject, value); m_wstrSubject = value; }
    }


    #endregion
    #region Class-variables-WARM


    /// <summary>Attachments</summary>
    public SellenorDBCollection<FileData> Attachments
    {
      // Queries by this.ObjectID on every read. For an object that has no id yet, the query has no
      // persisted owner to match.
      get { return Contexts.GetInstances<FileData>(DBContext, FileData.MemberSchema.Mail, this.ObjectID); }
      // Set mode makes the given collection the full set of attachments for this mail, unlike
      // AttachmentsAdd and AttachmentsRemove, which change only the given items.
      set { Contexts.MaintainInstances<FileData>(DBContext, value, FileData.GetRFLClassSchema(true), FileData.MemberSchema.Mail, this.ObjectID, Contexts.MaintenanceMode.Set); }
    } // End Attachments
    /// <summary>Attachments</summary>
    public void AttachmentsAdd(SellenorDBCollection<FileData> others) { Contexts.MaintainInstances<FileData>(DBContext, others, FileData.GetRFLClassSchema(true), FileData.MemberSchema.Mail, this.ObjectID, Contexts.MaintenanceMode.Add); } // End AttachmentsAdd
    /// <summary>Attachments</summary>
    public void AttachmentsRemove(SellenorDBCollection<FileData> others) { Contexts.MaintainInstances<FileData>(DBContext, others, FileData.GetRFLClassSchema(true), FileData.MemberSchema.Mail, this.ObjectID, Contexts.MaintenanceMode.Remove); } // End AttachmentsRemove


    #endregion
    #region Construction/Descruction/Initialization
    /// <summary>Initialize fields with default values</summary>
    public MailDataConWF()
    {
      // Initialize slots
      m_wstrBody = "";
      m_wstrCustomFields = "";
      // The invalid date marker stands for "not posted yet", so the default can be told apart from
      // a real time.
      m_datPostedDate = Csb.SellenorDateTime.InvalidDateTime;
      m_wstrRecipients = "";
      m_wstrSender = "";
      m_wstrSubject = "";
    } // End Constructor


    /// <summary>Constructor to create a deep copy of an other instance</summary>
    public MailDataConWF(MailDataConWF other)
      : base(other)
    {
      // Copy slots
      m_wstrBody = other.m_wstrBody;
      m_wstrCustomFields = other.m_wstrCustomFields;
      m_datPostedDate = other.m_datPostedDate;
      m_wstrRecipients = other.m_wstrRecipients;
      m_wstrSender = other.m_wstrSender;
      m_wstrSubject = other.m_wstrSubject;

    } // End Constructor MailDataConWF(other)


    #endregion
    #region Auxiliary methods

    /// <summary>Schema information for class {MailDataConWF}</summary>
    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }


    /// <exclude/>
    public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      // Slots are filled only by a call with ignoreInitialization false. Until then MemberSchema
      // properties such as Attachments are null.
      if (_schema == null || (!ignoreInitialization && !_schema.Complete))
        InitSchema(ignoreInitialization);
      return _schema;
    }


    /// <summary>Schema information for this SellenorReflection-object</summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }


    /// <summary>Creates a copy of this object.</summary>
    /// <returns>The copy of this object.</returns>
    public new MailDataConWF Clone() { return (MailDataConWF)CloneRFL(); }


    /// <summary>Creates a copy of this object.</summary>
    /// <returns>The copy of this object.</returns>
    public override SellenorReflection CloneRFL() { return new MailDataConWF(this); }


    /// <exclude/>
    private static SellenorReflection CreateRFL() { return new MailDataConWF(); }


    #endregion
    #region Nested class: MemberSchema

    /// <summary>
    /// Nested class containing all schema descriptions of the fields
    /// </summary>
    public new class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      #region Class-fields
      /// <summary>Body</summary>
      public static SellenorRFLSchemaElement Body { get; internal set; }
      /// <summary>Custom fields for rule trigger</summary>
      public static SellenorRFLSchemaElement CustomFields { get; internal set; }
      /// <summary>PostedDate</summary>
      public static SellenorRFLSchemaElement PostedDate { get; internal set; }
      /// <summary>Recipients</summary>
      public static SellenorRFLSchemaElement Recipients { get; internal set; }
      /// <summary>Sender</summary>
      public static SellenorRFLSchemaElement Sender { get; internal set; }
      /// <summary>Subject</summary>
      public static SellenorRFLSchemaElement Subject { get; internal set; }
      /// <summary>Attachments</summary>
      public static SellenorRFLSchemaElement Attachments { get; internal set; }
      #endregion
    } // End Nested class MemberSchema
    #endregion
  } // Ende der Klasse
} // Ende des Namespace
