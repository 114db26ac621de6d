namespace TC
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using MelvoRa.Gemini;

  
  /// <summary>
  /// This class provides strongly type access and automatic change maintenance for instances
  /// of theclass @pgpOptions.
  /// </summary>
  
  public class PGPExeOptions : SellenorDBEntityTC
  {
    
    /// <summary>
    /// This class provides access to the schema of the attributes @pgpOptions
    /// </summary>
    
    public new class MemberSchema: SellenorDBEntityTC.MemberSchema
    {
      
      public static SellenorRFLSchemaElement CommandLine { get; internal set; }
      
      public static SellenorRFLSchemaElement Comment { get; internal set; }
      
      public static SellenorRFLSchemaElement DisplayName { get; internal set; }
      
      public static SellenorRFLSchemaElement Executable { get; internal set; }
      
      public static SellenorRFLSchemaElement HomeDir { get; internal set; }
      
      public static SellenorRFLSchemaElement IsTemplate { get; internal set; }
      
      public static SellenorRFLSchemaElement Options { get; internal set; }
      
      public static SellenorRFLSchemaElement Passphrase { get; internal set; }
      
      public static SellenorRFLSchemaElement PubRing { get; internal set; }
      
      public static SellenorRFLSchemaElement SecRing { get; internal set; }
      
      public static SellenorRFLSchemaElement Version { get; internal set; }
      
      public static SellenorRFLSchemaElement EPPGPs { get; internal set; }
      
      
      public static SellenorRFLSchemaElement KeyManager { get; internal set; }
      
      
      public static SellenorRFLSchemaElement KeyValueMap { get; internal set; }
    }
    
    /// <summary>
    /// This is the schema definition for the @Reflection Type "ExeOptions" of the class @pgpOptions.
    /// </summary>
    
    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Builds the schema in two phases. The first call only creates the empty schema object, so
    /// other classes can refer to it early. The second phase fills in parent, tags and elements,
    /// only when ignoreInitialization is false and the schema is not yet Complete.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema == null ) {
        // The schema is created only once. Later calls reuse it, so the same SellenorRFLSchema instance
        // is returned whether or not its elements are filled in yet.
        _schema = SellenorRFLSchema.Create(CreateRFL, "pgpopt", "PGPExeOptions", "urn:schemas:group-ag:content-classes:pgpexeoptions", "PGPExeOptions", typeof(PGPExeOptions).Namespace);
      }
      // Related classes are asked for their schema with ignoreInitialization true. That lets two
      // schemas refer to each other without either one filling in the other while it is still
      // being built.
      if ( ! ignoreInitialization && ! _schema.Complete) {
        // The parent schema is fully initialized before this one adds its own elements, so the
        // inherited elements exist first.
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "pgpopt";
        PGPExeOptions.MemberSchema.CommandLine = 
          _schema.AddSchemaElement(typeof(string), "CommandLine", 0
          );
        PGPExeOptions.MemberSchema.Comment = 
          _schema.AddSchemaElement(typeof(string), "Comment", 0
          );
        PGPExeOptions.MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
        PGPExeOptions.MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
        PGPExeOptions.MemberSchema.DisplayName = 
          _schema.AddSchemaElement(typeof(string), "DisplayName", 0
          );
        PGPExeOptions.MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
        PGPExeOptions.MemberSchema.Executable = 
          _schema.AddSchemaElement(typeof(string), "Executable", 0
          );
        PGPExeOptions.MemberSchema.HomeDir = 
          _schema.AddSchemaElement(typeof(string), "HomeDir", 0
          );
        PGPExeOptions.MemberSchema.IsTemplate = 
          _schema.AddSchemaElement(typeof(bool), "IsTemplate", 0
          );
        PGPExeOptions.MemberSchema.Options = 
          _schema.AddSchemaElement(typeof(string), "Options", 0
          );
        PGPExeOptions.MemberSchema.Options.Tags["EditHint"] = "MULTILINE";
        PGPExeOptions.MemberSchema.Passphrase = 
          _schema.AddSchemaElement(typeof(string), "Passphrase", 0
          );
        // Passphrase is tagged DBEncrypt, so the stored value goes through the tag-driven
        // encryption path. Keep this tag if the element is renamed or recreated.
        PGPExeOptions.MemberSchema.Passphrase.Tags["DBEncrypt"] = "true";
        PGPExeOptions.MemberSchema.PubRing = 
          _schema.AddSchemaElement(typeof(string), "PubRing", 0
          );
        PGPExeOptions.MemberSchema.SecRing = 
          _schema.AddSchemaElement(typeof(string), "SecRing", 0
          );
        PGPExeOptions.MemberSchema.Version = 
          _schema.AddSchemaElement(typeof(Int64), "Version", 0
          );
        // Version is stored as Int64, but the tag links it to the GnuPGVersion enum type name. Its
        // values must stay inside that enum's range.
        PGPExeOptions.MemberSchema.Version.Tags["gemini::enumtypename"] = "GnuPGVersion";
        // EPPGPs is a relation only. The link is held on the EPPGP2 side in its ExeOptions member,
        // not as a field in this class.
        PGPExeOptions.MemberSchema.EPPGPs = _schema.AddPureRelationElement(
          "EPPGPs", EPPGP2.GetRFLClassSchema(true), "ExeOptions", string.Empty
        );
        // The deprecation tag text must match the Obsolete message on the EPPGPs property, so the
        // schema and the compiler report the same reason.
        PGPExeOptions.MemberSchema.EPPGPs.Tags["deprecated"] = "Version 14.0; reverse reference no longer needed, as this is referenced via KeyRing";
        PGPExeOptions.MemberSchema.EPPGPs.Tags["gemini::reftype"] = "multi";
        PGPExeOptions.MemberSchema.EPPGPs.Tags["gemini::reversereftype"] = "single";
        PGPExeOptions.MemberSchema.KeyManager = _schema.AddPureRelationElement(
          "KeyManager", EPKMS.GetRFLClassSchema(true), "KeyRing", string.Empty
        );
        // KeyManager is a one-to-one relation whose key is stored on the EPKMS side in its KeyRing
        // member.
        PGPExeOptions.MemberSchema.KeyManager.Tags["gemini::generated"] = "true";
        PGPExeOptions.MemberSchema.KeyManager.Tags["gemini::reftype"] = "single";
        PGPExeOptions.MemberSchema.KeyManager.Tags["gemini::reversereftype"] = "single";
        PGPExeOptions.MemberSchema.KeyValueMap = _schema.AddPureRelationElement(
          "KeyValueMap", KeyValuePGP.GetRFLClassSchema(true), "PGPOptions", string.Empty
        );
        PGPExeOptions.MemberSchema.KeyValueMap.Tags["oppositereferencename"] = "PGPOptions";
        // Containment marks the KeyValuePGP entries as owned by these options. The opposite
        // reference name must stay equal to the PGPOptions member used by the accessors below.
        PGPExeOptions.MemberSchema.KeyValueMap.Tags["gemini::containment"] = "true";
        PGPExeOptions.MemberSchema.KeyValueMap.Tags["gemini::reftype"] = "multi";
        PGPExeOptions.MemberSchema.KeyValueMap.Tags["gemini::reversereftype"] = "single";
        // Complete is set last, so a call that fails partway leaves the schema incomplete, and the
        // next call runs this block again.
        _schema.Complete = true;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.CommandLine
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrCommandLine;
    public string CommandLine {
      get {
        return this.m_wstrCommandLine;
      }
      set {
        // SetChanged is passed the old and new value before the field is overwritten. Swapping
        // these two lines would report the new value as the old one. All setters below follow the
        // same order.
        SetChanged(PGPExeOptions.MemberSchema.CommandLine, this.m_wstrCommandLine, value);
        this.m_wstrCommandLine = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.Comment
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrComment;
    public string Comment {
      get {
        return this.m_wstrComment;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.Comment, this.m_wstrComment, value);
        this.m_wstrComment = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.DisplayName
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrDisplayName;
    public string DisplayName {
      get {
        return this.m_wstrDisplayName;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.DisplayName, this.m_wstrDisplayName, value);
        this.m_wstrDisplayName = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.Executable
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrExecutable;
    public string Executable {
      get {
        return this.m_wstrExecutable;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.Executable, this.m_wstrExecutable, value);
        this.m_wstrExecutable = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.HomeDir
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrHomeDir;
    public string HomeDir {
      get {
        return this.m_wstrHomeDir;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.HomeDir, this.m_wstrHomeDir, value);
        this.m_wstrHomeDir = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.IsTemplate
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool m_blnIsTemplate;
    public bool IsTemplate {
      get {
        return this.m_blnIsTemplate;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.IsTemplate, this.m_blnIsTemplate, value);
        this.m_blnIsTemplate = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.Options
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrOptions;
    public string Options {
      get {
        return this.m_wstrOptions;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.Options, this.m_wstrOptions, value);
        this.m_wstrOptions = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.Passphrase
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrPassphrase;
    /// <summary>
    /// This holds the passphrase value as it is in memory. The DBEncrypt tag in the schema applies
    /// to storage, not to this field.
    /// </summary>
    public string Passphrase {
      get {
        return this.m_wstrPassphrase;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.Passphrase, this.m_wstrPassphrase, value);
        this.m_wstrPassphrase = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.PubRing
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrPubRing;
    public string PubRing {
      get {
        return this.m_wstrPubRing;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.PubRing, this.m_wstrPubRing, value);
        this.m_wstrPubRing = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.SecRing
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string m_wstrSecRing;
    public string SecRing {
      get {
        return this.m_wstrSecRing;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.SecRing, this.m_wstrSecRing, value);
        this.m_wstrSecRing = value;
      }
    }
    
    /// <summary>
    /// This is the typed access to the corresponding element @pgpOptions.Version
    /// </summary>
    
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Int64 m_enuVersion;
    /// <summary>
    /// Holds a GnuPGVersion enum value as Int64. It defaults to 0.
    /// </summary>
    public Int64 Version {
      get {
        return this.m_enuVersion;
      }
      set {
        SetChanged(PGPExeOptions.MemberSchema.Version, this.m_enuVersion, value);
        this.m_enuVersion = value;
      }
    }

    /// <summary>
    /// This is the typed access method for maintaining instances of the
    /// reflection rield @PGPExeOptions.EPPGPs
    /// </summary>
    
    
    [Obsolete("Version 14.0; reverse reference no longer needed, as this is referenced via KeyRing", false)]
    public SellenorDBCollection<EPPGP2> EPPGPs {
      get {
        // Each read runs a fresh query for EPPGP2 rows whose ExeOptions equals this ObjectID. No
        // list is cached on this object.
        return Contexts.GetInstances<EPPGP2>(this.DBContext, EPPGP2.MemberSchema.ExeOptions, this.ObjectID);
      }
      set {
        // Set mode sets the related set to the given collection. EPPGPsAdd and EPPGPsRemove
        // below change it one part at a time with the Add and Remove modes.
        Contexts.MaintainInstances<EPPGP2>(this.DBContext, value, EPPGP2.GetRFLClassSchema(true), EPPGP2.MemberSchema.ExeOptions, this.ObjectID, Contexts.MaintenanceMode.Set);
      }
    }
    public void EPPGPsAdd(SellenorDBCollection<EPPGP2> others)
    {
      Contexts.MaintainInstances<EPPGP2>(this.DBContext, others, EPPGP2.GetRFLClassSchema(true), EPPGP2.MemberSchema.ExeOptions, this.ObjectID, Contexts.MaintenanceMode.Add);
    }
    public void EPPGPsRemove(SellenorDBCollection<EPPGP2> others)
    {
      Contexts.MaintainInstances<EPPGP2>(this.DBContext, others, EPPGP2.GetRFLClassSchema(true), EPPGP2.MemberSchema.ExeOptions, this.ObjectID, Contexts.MaintenanceMode.Remove);
    }
    
    /// <summary>
    /// The link is stored on EPKMS.KeyRing, so this property reads and writes that back-reference
    /// rather than a local field.
    /// </summary>
    public EPKMS KeyManager {
          get {
            return Contexts.GetInstanceFrom<EPKMS>(this.DBContext, EPKMS.MemberSchema.KeyRing, this.ObjectID);
          }
      set {
            // Any old key manager is detached before the new one is attached, so at most one EPKMS
            // points at this instance.
            var instance = this.KeyManager;
            if (instance != value)
            {
              // When instance equals value, nothing is cleared here. The same object is simply
              // pointed at this instance again below.
              if (instance  != null)
              {
                instance.KeyRing = null;
              }
            }
            // A null value only detaches the old key manager and leaves this instance with none.
            if (value != null)
            {
              value.KeyRing = this;
            }
          }
    }

    /// <summary>
    /// This is the typed access method for maintaining instances of the
    /// reflection rield @PGPExeOptions.KeyValueMap
    /// </summary>
    
    public SellenorDBCollection<KeyValuePGP> KeyValueMap {
      get {
        return Contexts.GetInstances<KeyValuePGP>(this.DBContext, KeyValuePGP.MemberSchema.PGPOptions, this.ObjectID);
      }
      set {
        // Set mode makes the contained KeyValuePGP set match the given collection.
        Contexts.MaintainInstances<KeyValuePGP>(this.DBContext, value, KeyValuePGP.GetRFLClassSchema(true), KeyValuePGP.MemberSchema.PGPOptions, this.ObjectID, Contexts.MaintenanceMode.Set);
      }
    }
    
    public void KeyValueMapAdd(SellenorDBCollection<KeyValuePGP> others)
    {
      Contexts.MaintainInstances<KeyValuePGP>(this.DBContext, others, KeyValuePGP.GetRFLClassSchema(true), KeyValuePGP.MemberSchema.PGPOptions, this.ObjectID, Contexts.MaintenanceMode.Add);
    }
    
    public void KeyValueMapRemove(SellenorDBCollection<KeyValuePGP> others)
    {
      Contexts.MaintainInstances<KeyValuePGP>(this.DBContext, others, KeyValuePGP.GetRFLClassSchema(true), KeyValuePGP.MemberSchema.PGPOptions, this.ObjectID, Contexts.MaintenanceMode.Remove);
    }
    
    /// <summary>
    /// Strings start as empty, not null, so new unsaved instances never hand out null text. Version
    /// starts at 0.
    /// </summary>
    public PGPExeOptions() : base()
    {
      this.m_wstrCommandLine = "";
      this.m_wstrComment = "";
      this.m_wstrDisplayName = "";
      this.m_wstrExecutable = "";
      this.m_wstrHomeDir = "";
      this.m_blnIsTemplate = default(bool);
      this.m_wstrOptions = "";
      this.m_wstrPassphrase = "";
      this.m_wstrPubRing = "";
      this.m_wstrSecRing = "";
      this.m_enuVersion = default(Int64);
    }
    
    /// <summary>
    /// Copy constructor used by CloneRFL. It copies scalar fields only. Relations are not copied,
    /// because they are looked up by ObjectID.
    /// </summary>
    public PGPExeOptions(PGPExeOptions other) :base(other)
    {
      this.m_wstrCommandLine = other.m_wstrCommandLine;
      this.m_wstrComment = other.m_wstrComment;
      this.m_wstrDisplayName = other.m_wstrDisplayName;
      this.m_wstrExecutable = other.m_wstrExecutable;
      this.m_wstrHomeDir = other.m_wstrHomeDir;
      this.m_blnIsTemplate = other.m_blnIsTemplate;
      this.m_wstrOptions = other.m_wstrOptions;
      this.m_wstrPassphrase = other.m_wstrPassphrase;
      this.m_wstrPubRing = other.m_wstrPubRing;
      this.m_wstrSecRing = other.m_wstrSecRing;
      this.m_enuVersion = other.m_enuVersion;
    }
    
    /// <summary>
    /// Unlike GetRFLClassSchema(true), this always returns the fully initialized schema.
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
    /// Returns the static field without running initialization. It can be incomplete until
    /// ClassSchema or GetRFLClassSchema(false) has run once.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      get {
        return _schema;
      }
    }
    
    /// <summary>
    /// A typed wrapper that goes through the virtual CloneRFL, so subclasses that override CloneRFL
    /// still clone correctly.
    /// </summary>
    public new PGPExeOptions Clone()
    {
      return (PGPExeOptions) this.CloneRFL();
    }
    
    public override SellenorReflection CloneRFL()
    {
      return new PGPExeOptions(this);
    }
    
    /// <summary>
    /// Factory passed to SellenorRFLSchema.Create so the schema can build empty instances of this class.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      return new PGPExeOptions();
    }
  }
}
