using System.Collections.Generic;
using System.Diagnostics;
using MelvoRa.Gemini;
// GENERATED with Gemini 25.0.0.1055 -- DO NOT MODIFY
namespace ObjAccess {
  /// <summary>
  /// Implements the SchemaRoot-Entity "Perm_UserQuarantine" of the Gemini Schema.
  /// </summary>
  public class Perm_UserQuarantine: PermissionQuarantine {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuDeleteOutbox;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuDownloadAttachment;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuDownloadMail;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuPreviewAttachment;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuPreviewMail;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuRequestWithInjectionTarget;
    private static SellenorRFLSchema _schema;                                                              // complete class schema
    private static void InitSchema(bool ignoreInitialization) { // schema initialization
      if (_schema == null) {
        // The schema object is created once per process and shared by every instance; it is only
        // filled in later, so a partly built schema can be returned while the hierarchy is still
        // being scanned.
        _schema = SellenorRFLSchema.Create(CreateRFL, "prmremusr", "Perm_UserQuarantine", "urn:schemas:group-ag:content-classes:perm_userquarantine", "Perm_UserQuarantine", typeof(Perm_UserQuarantine).Namespace);
      }
      // With ignoreInitialization set, only the bare schema is returned. This lets callers
      // reference this class without triggering member setup. The Complete flag keeps the elements
      // from being added twice.
      if (!ignoreInitialization && !_schema.Complete) {
        // The parent schema is fully initialised first, so the inherited members exist before this
        // class adds its own.
        _schema.Parent = PermissionQuarantine.GetRFLClassSchema(false);
        ((Dictionary<string, string>)_schema.Tags)["classkey"] = "prmremusr";
        // All six quarantine settings carry the same sqlfield tag, "Permissions", and the enum
        // type name "Access". They are stored as long values, not as a typed enum, so any long can
        // be assigned.
        MemberSchema.DeleteOutbox = _schema.AddSchemaElement(typeof(long), "DeleteOutbox", 0);
        ((Dictionary<string, string>)MemberSchema.DeleteOutbox.Tags)["sqlfield"] = "Permissions";
        ((Dictionary<string, string>)MemberSchema.DeleteOutbox.Tags)["gemini::enumtypename"] = "Access";
        MemberSchema.DownloadAttachment = _schema.AddSchemaElement(typeof(long), "DownloadAttachment", 0);
        ((Dictionary<string, string>)MemberSchema.DownloadAttachment.Tags)["sqlfield"] = "Permissions";
        ((Dictionary<string, string>)MemberSchema.DownloadAttachment.Tags)["gemini::enumtypename"] = "Access";
        MemberSchema.DownloadMail = _schema.AddSchemaElement(typeof(long), "DownloadMail", 0);
        ((Dictionary<string, string>)MemberSchema.DownloadMail.Tags)["sqlfield"] = "Permissions";
        ((Dictionary<string, string>)MemberSchema.DownloadMail.Tags)["gemini::enumtypename"] = "Access";
        MemberSchema.PreviewAttachment = _schema.AddSchemaElement(typeof(long), "PreviewAttachment", 0);
        ((Dictionary<string, string>)MemberSchema.PreviewAttachment.Tags)["sqlfield"] = "Permissions";
        ((Dictionary<string, string>)MemberSchema.PreviewAttachment.Tags)["gemini::enumtypename"] = "Access";
        MemberSchema.PreviewMail = _schema.AddSchemaElement(typeof(long), "PreviewMail", 0);
        ((Dictionary<string, string>)MemberSchema.PreviewMail.Tags)["sqlfield"] = "Permissions";
        ((Dictionary<string, string>)MemberSchema.PreviewMail.Tags)["gemini::enumtypename"] = "Access";
        MemberSchema.RequestWithInjectionTarget = _schema.AddSchemaElement(typeof(long), "RequestWithInjectionTarget", 0);
        ((Dictionary<string, string>)MemberSchema.RequestWithInjectionTarget.Tags)["sqlfield"] = "Permissions";
        ((Dictionary<string, string>)MemberSchema.RequestWithInjectionTarget.Tags)["gemini::enumtypename"] = "Access";
        // Complete is set only after every element is registered. If an exception is thrown before
        // this line, the next call repeats the setup on the same schema object.
        _schema.Complete = true;
      }
    }
    /// <summary>
    /// SetChanged receives the old value before the field is overwritten. Swapping these two lines
    /// would report the new value as the previous one.
    /// </summary>
    public long DeleteOutbox              { get { return m_enuDeleteOutbox; } set { SetChanged(MemberSchema.DeleteOutbox, m_enuDeleteOutbox, value); m_enuDeleteOutbox = value; } }
    public long DownloadAttachment        { get { return m_enuDownloadAttachment; } set { SetChanged(MemberSchema.DownloadAttachment, m_enuDownloadAttachment, value); m_enuDownloadAttachment = value; } }
    public long DownloadMail              { get { return m_enuDownloadMail; } set { SetChanged(MemberSchema.DownloadMail, m_enuDownloadMail, value); m_enuDownloadMail = value; } }
    public long PreviewAttachment         { get { return m_enuPreviewAttachment; } set { SetChanged(MemberSchema.PreviewAttachment, m_enuPreviewAttachment, value); m_enuPreviewAttachment = value; } }
    public long PreviewMail               { get { return m_enuPreviewMail; } set { SetChanged(MemberSchema.PreviewMail, m_enuPreviewMail, value); m_enuPreviewMail = value; } }
    public long RequestWithInjectionTarget { get { return m_enuRequestWithInjectionTarget; } set { SetChanged(MemberSchema.RequestWithInjectionTarget, m_enuRequestWithInjectionTarget, value); m_enuRequestWithInjectionTarget = value; } }
    #region GENERATED TO BE MODIFIED WITH FURTHER METHODS AND PROPERTIES
    #endregion GENERATED TO BE MODIFIED WITH FURTHER METHODS AND PROPERTIES
    /// <summary>Creates a new instance of Perm_UserQuarantine.</summary>
    public Perm_UserQuarantine() : base() {
      // Every permission starts at 0, so a fresh instance holds the same value for each of the six
      // settings until it is assigned.
      m_enuDeleteOutbox = 0;
      m_enuDownloadAttachment = 0;
      m_enuDownloadMail = 0;
      m_enuPreviewAttachment = 0;
      m_enuPreviewMail = 0;
      m_enuRequestWithInjectionTarget = 0;
    }
    /// <summary>Deep copy constructor. Try to use the Clone() operator whenever possible!</summary>
    public Perm_UserQuarantine(Perm_UserQuarantine other) : base(other) {
      // Only the six long fields are copied here. The base constructor copies the inherited state
      // first.
      m_enuDeleteOutbox = other.m_enuDeleteOutbox;
      m_enuDownloadAttachment = other.m_enuDownloadAttachment;
      m_enuDownloadMail = other.m_enuDownloadMail;
      m_enuPreviewAttachment = other.m_enuPreviewAttachment;
      m_enuPreviewMail = other.m_enuPreviewMail;
      m_enuRequestWithInjectionTarget = other.m_enuRequestWithInjectionTarget;
    }
    /// <summary>Reflection: Returns the schema object which defines the structure and the characteristics of this class.</summary>
    public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    /// <summary>Special function used by Contexts.GetSchemas() during initialization to look for all schemas recursively.</summary>
    new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      // A call from ClassSchema passes false, so the schema is complete before it is returned.
      // Schema, the instance property, skips this call and relies on the static schema having been
      // built already.
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Reflection: Returns the schema object which defines the structure and the characteristics of this class.</summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }
    /// <summary>Clone operator.</summary>
    new public Perm_UserQuarantine Clone() { return (Perm_UserQuarantine)CloneRFL(); }
    /// <summary>Clone operator.</summary>
    public override SellenorReflection CloneRFL() { return new Perm_UserQuarantine(this); }
    /// <summary>
    /// This factory is handed to SellenorRFLSchema.Create, so the schema can build instances without
    /// knowing the concrete type.
    /// </summary>
    private static SellenorReflection CreateRFL() { return new Perm_UserQuarantine(); }
    /// <summary>Compile-safe member schema definition.</summary>
    new public class MemberSchema: PermissionQuarantine.MemberSchema {
      /// <summary>
      /// The internal setters are assigned only inside InitSchema. These properties stay null until
      /// the class schema has been initialised with ignoreInitialization false.
      /// </summary>
      public static SellenorRFLSchemaElement DeleteOutbox { get; internal set; }
      public static SellenorRFLSchemaElement DownloadAttachment { get; internal set; }
      public static SellenorRFLSchemaElement DownloadMail { get; internal set; }
      public static SellenorRFLSchemaElement PreviewAttachment { get; internal set; }
      public static SellenorRFLSchemaElement PreviewMail { get; internal set; }
      public static SellenorRFLSchemaElement RequestWithInjectionTarget { get; internal set; }
    }
  }
  /// <summary>
  /// Implements the SchemaRoot-Entity "Perm_WordList" of the Gemini Schema.
  /// </summary>
  public class Perm_WordList: PermissionConfiguration {
    private static SellenorRFLSchema _schema;                                                              // complete class schema
    private static void InitSchema(bool ignoreInitialization) { // schema initialization
      if (_schema == null) {
        // The class key "prmwl" is used both here and in the classkey tag below. The two must stay
        // identical.
        _schema = SellenorRFLSchema.Create(CreateRFL, "prmwl", "Perm_WordList", "urn:schemas:group-ag:content-classes:perm_wordlist", "Perm_WordList", typeof(Perm_WordList).Namespace);
      }
      // This class adds no members of its own, so completing it only links the parent schema and
      // sets the class key.
      if (!ignoreInitialization && !_schema.Complete) {
        _schema.Parent = PermissionConfiguration.GetRFLClassSchema(false);
        ((Dictionary<string, string>)_schema.Tags)["classkey"] = "prmwl";
        _schema.Complete = true;
      }
    }
    /// <summary>Creates a new instance of Perm_WordList.</summary>
    public Perm_WordList() : base() {
    }
    /// <summary>Deep copy constructor. Try to use the Clone() operator whenever possible!</summary>
    public Perm_WordList(Perm_WordList other) : base(other) {
    }
    /// <summary>Reflection: Returns the schema object which defines the structure and the characteristics of this class.</summary>
    public new static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    /// <summary>Special function used by Contexts.GetSchemas() during initialization to look for all schemas recursively.</summary>
    new public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Reflection: Returns the schema object which defines the structure and the characteristics of this class.</summary>
    public override SellenorRFLSchema Schema { get { return _schema; } }
    /// <summary>Clone operator.</summary>
    new public Perm_WordList Clone() { return (Perm_WordList)CloneRFL(); }
    /// <summary>Clone operator.</summary>
    public override SellenorReflection CloneRFL() { return new Perm_WordList(this); }
    /// <summary>
    /// This factory is passed to SellenorRFLSchema.Create so the schema can create empty instances.
    /// </summary>
    private static SellenorReflection CreateRFL() { return new Perm_WordList(); }
    /// <summary>Compile-safe member schema definition.</summary>
    new public class MemberSchema: PermissionConfiguration.MemberSchema {
    }
  }
}
