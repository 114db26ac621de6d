namespace TC
{
  using System;
  using System.Collections.Generic;
  using MelvoRa.Gemini;
  using MelvoRa.Cymerel;

  
  /// <summary>
  /// This class provides strongly type access and automatic change maintenance for instances
  /// of theclass @processedEmail.
  /// </summary>
  
  public class ProcessedEmail : SellenorDBEntityTC
  {
    
    /// <summary>
    /// This class provides access to the schema of the attributes @processedEmail
    /// </summary>
    
    public new class MemberSchema: SellenorDBEntityTC.MemberSchema
    {
      
      public static SellenorRFLSchemaElement Duration { get; internal set; }
      
      public static SellenorRFLSchemaElement EndTime { get; internal set; }
      
      public static SellenorRFLSchemaElement MessageId { get; internal set; }
      
      public static SellenorRFLSchemaElement Number { get; internal set; }
      
      public static SellenorRFLSchemaElement ProcessingDone { get; internal set; }
      
      public static SellenorRFLSchemaElement Recipients { get; internal set; }
      
      public static SellenorRFLSchemaElement ReferenceId { get; internal set; }
      
      public static SellenorRFLSchemaElement Sender { get; internal set; }
      
      public static SellenorRFLSchemaElement Size { get; internal set; }
      
      public static SellenorRFLSchemaElement SplitCount { get; internal set; }
      
      public static SellenorRFLSchemaElement StartTime { get; internal set; }
      
      public static SellenorRFLSchemaElement Subject { get; internal set; }
      
      
      public static SellenorRFLSchemaElement Details { get; internal set; }
    }
    
    /// <summary>
    /// This is the schema definition for the @Reflection Type "ProcessedEmail" of the class @processedEmail.
    /// </summary>
    
    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Same two-phase setup as the other model classes. The object is created on the first call,
    /// and the elements are added once, only when ignoreInitialization is false.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema == null ) {
        // The schema instance is created only once. Every later call returns this same object,
        // filled in or not.
        _schema = SellenorRFLSchema.Create(CreateRFL, "procemail", "ProcessedEmail", "urn:schemas:group-ag:content-classes:processedemail", "ProcessedEmail", typeof(ProcessedEmail).Namespace);
      }
      // Related schemas are fetched with ignoreInitialization true, so classes that refer to each
      // other do not start each other's element setup while it is still in progress.
      if ( ! ignoreInitialization && ! _schema.Complete) {
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "procemail";
        ProcessedEmail.MemberSchema.Duration = 
          _schema.AddSchemaElement(typeof(SellenorDuration), "Duration", 0
          );
        ProcessedEmail.MemberSchema.EndTime = 
          _schema.AddSchemaElement(typeof(SellenorDateTime), "EndTime", 0
          );
        ProcessedEmail.MemberSchema.MessageId = 
          _schema.AddSchemaElement(typeof(string), "MessageId", 0
          );
        ProcessedEmail.MemberSchema.Number = 
          _schema.AddSchemaElement(typeof(Int64), "Number", 0
          );
        ProcessedEmail.MemberSchema.ProcessingDone = 
          _schema.AddSchemaElement(typeof(bool), "ProcessingDone", 0
          );
        ProcessedEmail.MemberSchema.Recipients = 
          _schema.AddSchemaElement(typeof(string), "Recipients", 0
          );
        // The webclient_name tag exposes Recipients to the web client under a different name.
        // Renaming the member does not change that exposed name.
        ProcessedEmail.MemberSchema.Recipients.Tags["webclient_name"] = "RecipientList";
        ProcessedEmail.MemberSchema.ReferenceId = 
          _schema.AddSchemaElement(typeof(string), "ReferenceId", 0
          );
        ProcessedEmail.MemberSchema.Sender = 
          _schema.AddSchemaElement(typeof(string), "Sender", 0
          );
        ProcessedEmail.MemberSchema.Size = 
          _schema.AddSchemaElement(typeof(Int64), "Size", 0
          );
        ProcessedEmail.MemberSchema.SplitCount = 
          _schema.AddSchemaElement(typeof(Int64), "SplitCount", 0
          );
        ProcessedEmail.MemberSchema.StartTime = 
          _schema.AddSchemaElement(typeof(SellenorDateTime), "StartTime", 0
          );
        ProcessedEmail.MemberSchema.Subject = 
          _schema.AddSchemaElement(typeof(string), "Subject", 0
          );
        // Details rows are linked through their Email member. This class holds no field for them.
        ProcessedEmail.MemberSchema.Details = _schema.AddPureRelationElement(
          "Details", ProcessedEmailDetails.GetRFLClassSchema(true), "Email", string.Empty
        );
        ProcessedEmail.MemberSchema.Details.Tags["oppositereferencename"] = "Email";
        // Containment marks the detail rows as owned by this email. The oppositereferencename
        // value must match the Email member used by the accessors.
        ProcessedEmail.MemberSchema.Details.Tags["gemini::containment"] = "true";
        ProcessedEmail.MemberSchema.Details.Tags["gemini::reftype"] = "multi";
        ProcessedEmail.MemberSchema.Details.Tags["gemini::reversereftype"] = "single";
        // Set last, so an exception while adding elements leaves Complete false, and the block
        // runs again on the next call.
        _schema.Complete = true;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.Duration
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private SellenorDuration m_durDuration;
    public SellenorDuration Duration {
      get {
        return this.m_durDuration;
      }
      set {
        // The old value is handed to SetChanged before the field is replaced. Keep this order in
        // every setter.
        SetChanged(ProcessedEmail.MemberSchema.Duration, this.m_durDuration, value);
        this.m_durDuration = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.EndTime
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private SellenorDateTime m_datEndTime;
    public SellenorDateTime EndTime {
      get {
        return this.m_datEndTime;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.EndTime, this.m_datEndTime, value);
        this.m_datEndTime = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.MessageId
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrMessageId;
    public string MessageId {
      get {
        return this.m_wstrMessageId;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.MessageId, this.m_wstrMessageId, value);
        this.m_wstrMessageId = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.Number
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_lngNumber;
    public Int64 Number {
      get {
        return this.m_lngNumber;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.Number, this.m_lngNumber, value);
        this.m_lngNumber = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.ProcessingDone
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnProcessingDone;
    public bool ProcessingDone {
      get {
        return this.m_blnProcessingDone;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.ProcessingDone, this.m_blnProcessingDone, value);
        this.m_blnProcessingDone = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.Recipients
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrRecipients;
    public string Recipients {
      get {
        return this.m_wstrRecipients;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.Recipients, this.m_wstrRecipients, value);
        this.m_wstrRecipients = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.ReferenceId
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrReferenceId;
    public string ReferenceId {
      get {
        return this.m_wstrReferenceId;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.ReferenceId, this.m_wstrReferenceId, value);
        this.m_wstrReferenceId = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.Sender
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrSender;
    public string Sender {
      get {
        return this.m_wstrSender;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.Sender, this.m_wstrSender, value);
        this.m_wstrSender = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.Size
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_gfsSize;
    /// <summary>
    /// Stored as Int64, so sizes above the Int32 range are kept without overflow.
    /// </summary>
    public Int64 Size {
      get {
        return this.m_gfsSize;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.Size, this.m_gfsSize, value);
        this.m_gfsSize = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.SplitCount
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_lngSplitCount;
    public Int64 SplitCount {
      get {
        return this.m_lngSplitCount;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.SplitCount, this.m_lngSplitCount, value);
        this.m_lngSplitCount = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.StartTime
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private SellenorDateTime m_datStartTime;
    public SellenorDateTime StartTime {
      get {
        return this.m_datStartTime;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.StartTime, this.m_datStartTime, value);
        this.m_datStartTime = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @processedEmail.Subject
    /// </summary>
    
    
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrSubject;
    public string Subject {
      get {
        return this.m_wstrSubject;
      }
      set {
        SetChanged(ProcessedEmail.MemberSchema.Subject, this.m_wstrSubject, value);
        this.m_wstrSubject = value;
      }
    }

    /// <summary>
    /// This is the typed access method for maintaining instances of the
    /// reflection rield @ProcessedEmail.Details
    /// </summary>
    
    public SellenorDBCollection<ProcessedEmailDetails> Details {
      get {
        // Queries ProcessedEmailDetails by Email equal to this ObjectID on each read. Changes to
        // the returned collection are not written back by this getter.
        return Contexts.GetInstances<ProcessedEmailDetails>(this.DBContext, ProcessedEmailDetails.MemberSchema.Email, this.ObjectID);
      }
      set {
        // Set mode sets the stored details to exactly the given collection. Use DetailsAdd or
        // DetailsRemove to change only part of the set.
        Contexts.MaintainInstances<ProcessedEmailDetails>(this.DBContext, value, ProcessedEmailDetails.GetRFLClassSchema(true), ProcessedEmailDetails.MemberSchema.Email, this.ObjectID, Contexts.MaintenanceMode.Set);
      }
    }
    
    public void DetailsAdd(SellenorDBCollection<ProcessedEmailDetails> others)
    {
      Contexts.MaintainInstances<ProcessedEmailDetails>(this.DBContext, others, ProcessedEmailDetails.GetRFLClassSchema(true), ProcessedEmailDetails.MemberSchema.Email, this.ObjectID, Contexts.MaintenanceMode.Add);
    }
    
    public void DetailsRemove(SellenorDBCollection<ProcessedEmailDetails> others)
    {
      Contexts.MaintainInstances<ProcessedEmailDetails>(this.DBContext, others, ProcessedEmailDetails.GetRFLClassSchema(true), ProcessedEmailDetails.MemberSchema.Email, this.ObjectID, Contexts.MaintenanceMode.Remove);
    }
    
    /// <summary>
    /// Times start as SellenorDateTime.InvalidDateTime rather than a real date, so a missing start or
    /// end time can be told apart from a set one. Duration starts at zero.
    /// </summary>
    public ProcessedEmail() : base()
    {
      this.m_durDuration = SellenorDuration.Zero;
      this.m_datEndTime = SellenorDateTime.InvalidDateTime;
      this.m_wstrMessageId = "";
      this.m_lngNumber = default(Int64);
      this.m_blnProcessingDone = default(bool);
      this.m_wstrRecipients = "";
      this.m_wstrReferenceId = "";
      this.m_wstrSender = "";
      this.m_gfsSize = default(Int64);
      this.m_lngSplitCount = default(Int64);
      this.m_datStartTime = SellenorDateTime.InvalidDateTime;
      this.m_wstrSubject = "";
    }
    
    /// <summary>
    /// Copy constructor behind CloneRFL. It copies scalar fields only. Details stay linked by
    /// ObjectID and are not duplicated.
    /// </summary>
    public ProcessedEmail(ProcessedEmail other) :base(other)
    {
      this.m_durDuration = other.m_durDuration;
      this.m_datEndTime = other.m_datEndTime;
      this.m_wstrMessageId = other.m_wstrMessageId;
      this.m_lngNumber = other.m_lngNumber;
      this.m_blnProcessingDone = other.m_blnProcessingDone;
      this.m_wstrRecipients = other.m_wstrRecipients;
      this.m_wstrReferenceId = other.m_wstrReferenceId;
      this.m_wstrSender = other.m_wstrSender;
      this.m_gfsSize = other.m_gfsSize;
      this.m_lngSplitCount = other.m_lngSplitCount;
      this.m_datStartTime = other.m_datStartTime;
      this.m_wstrSubject = other.m_wstrSubject;
    }
    
    /// <summary>
    /// Always returns the fully initialized schema, unlike GetRFLClassSchema(true).
    /// </summary>
    public static SellenorRFLSchema ClassSchema
    {
      get {
        return GetRFLClassSchema(false);
      }
    }
    
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    
    /// <summary>
    /// Does not trigger initialization. It may return null or an incomplete schema before
    /// ClassSchema has been read.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      get {
        return _schema;
      }
    }
    
    public new ProcessedEmail Clone()
    {
      return (ProcessedEmail) this.CloneRFL();
    }
    
    public override SellenorReflection CloneRFL()
    {
      return new ProcessedEmail(this);
    }
    
    /// <summary>
    /// Factory given to SellenorRFLSchema.Create for building empty instances.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      return new ProcessedEmail();
    }
  }
}
