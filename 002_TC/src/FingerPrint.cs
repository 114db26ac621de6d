namespace TC {
using global::System;
using global::System.Diagnostics;
using global::MelvoRa.Gemini;

/// <summary>
/// &lt;summary xml:lang="de">Ein FingerPrint für ein Infektions-Muster. Kann für Nachrichten und Anhaenge genutzt werden etc..&lt;/summary>
/// </summary>
public class FingerPrint :
SellenorDBEntityTC
{

  #region "Private"

  // Caches for member values
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrComment;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrDisplayName;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private string m_wstrExtension;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private bool m_blnHasBinaryPattern;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private bool m_blnHasHashPattern;
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private bool m_blnMatchBoth;
  // References
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private long m_refAllowedBytesPattern;

  #endregion

  #region "Schema"

  // The scheme representation.
  private static SellenorRFLSchema _schema;

  // The call which will initialize the reflection description of this class.
  private static void InitSchema(bool ignoreInitialization) {
    // The schema object is created once and cached in a static field; the factory CreateRFL is
    // handed over so the framework can build instances from this schema.
    if(_schema == null)
      _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "fprt", "FingerPrint", "urn:schemas:group-ag:content-classes:fingerprint", "FingerPrint", typeof(FingerPrint).Namespace);
    // Members are populated only when initialization is requested and the schema is not yet
    // complete. Callers passing true get the bare schema object, which lets related classes
    // reference each other's schemas without recursing into full initialization.
    if(!ignoreInitialization && !_schema.Complete) {
      // The parent schema is fetched with ignoreInitialization = false, so the base class schema
      // is fully built before this one adds its own elements.
      _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
      _schema.Tags["classkey"] = "fprt";
      _schema.Tags["language"] = "lss";
      // Populate it with member reflection description.
      MemberSchema.Comment            = _schema.AddSchemaElement(typeof(string), "Comment", 0x0L);
      MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
      MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
      MemberSchema.DisplayName        = _schema.AddSchemaElement(typeof(string), "DisplayName", 0x0L);
      MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
      MemberSchema.Extension          = _schema.AddSchemaElement(typeof(string), "Extension", 0x0L);
      // HasBinaryPattern and HasHashPattern are registered with flag 0x1 and tagged as runtime;
      // the other scalar members use 0x0. Keep that pairing when adding a similar value that is
      // computed rather than entered.
      MemberSchema.HasBinaryPattern   = _schema.AddSchemaElement(typeof(bool), "HasBinaryPattern", 0x1L);
      MemberSchema.HasBinaryPattern.Tags["stereotype"] = "runtime";
      MemberSchema.HasHashPattern     = _schema.AddSchemaElement(typeof(bool), "HasHashPattern", 0x1L);
      MemberSchema.HasHashPattern.Tags["stereotype"] = "runtime";
      MemberSchema.MatchBoth          = _schema.AddSchemaElement(typeof(bool), "MatchBoth", 0x0L);
      // AllowedBytesPattern is stored as a single foreign key ("AllowedBytesPattern_RefID") and
      // marked as contained, meaning the referenced record belongs to this fingerprint. The
      // reverse side is also single, so one pattern serves one fingerprint.
      MemberSchema.AllowedBytesPattern      = _schema.AddRelationSchemaElement(typeof(TC.AllowedBytesPattern), "AllowedBytesPattern_RefID", TC.AllowedBytesPattern.GetRFLClassSchema(true), "FingerPrint");
      MemberSchema.AllowedBytesPattern.Tags["gemini::containment"] = "true";
      MemberSchema.AllowedBytesPattern.Tags["gemini::reftype"] = "single";
      MemberSchema.AllowedBytesPattern.Tags["gemini::reversereftype"] = "single";
      // Categories is an m:n link through the MNFP_FPC table; "Fingerprint" is the column pointing
      // at this record and "FingerprintCategory" the column pointing at the category. The tags
      // must match the table and column names used by the Categories accessors below.
      MemberSchema.Categories         = _schema.AddPureRelationElement("Categories", TC.MNFP_FPC.GetRFLClassSchema(true), "Fingerprint", "FingerprintCategory");
      MemberSchema.Categories.Tags["classkey"] = "fprc-fprt";
      MemberSchema.Categories.Tags["mnreferencename"] = "Fingerprint";
      MemberSchema.Categories.Tags["mntablename"] = "MNFP_FPC";
      MemberSchema.Categories.Tags["gemini::reftype"] = "multi";
      MemberSchema.Categories.Tags["gemini::reversereftype"] = "mn";
      // DetectedTypeNum, unlike the pattern lists, has no containment tag, so its rows are linked
      // to this fingerprint but not owned by it.
      MemberSchema.DetectedTypeNum    = _schema.AddPureRelationElement("DetectedTypeNum", TC.DetectedTypeNum.GetRFLClassSchema(true), "FingerPrint", String.Empty);
      MemberSchema.DetectedTypeNum.Tags["gemini::reftype"] = "multi";
      MemberSchema.DetectedTypeNum.Tags["gemini::reversereftype"] = "single";
      MemberSchema.HashPatterns       = _schema.AddPureRelationElement("HashPatterns", TC.FileHashPattern.GetRFLClassSchema(true), "FingerPrint", String.Empty);
      MemberSchema.HashPatterns.Tags["gemini::containment"] = "true";
      MemberSchema.HashPatterns.Tags["gemini::reftype"] = "multi";
      MemberSchema.HashPatterns.Tags["gemini::reversereftype"] = "single";
      MemberSchema.NamePatterns       = _schema.AddPureRelationElement("NamePatterns", TC.FileNamePattern.GetRFLClassSchema(true), "FingerPrint", String.Empty);
      MemberSchema.NamePatterns.Tags["gemini::containment"] = "true";
      MemberSchema.NamePatterns.Tags["gemini::reftype"] = "multi";
      MemberSchema.NamePatterns.Tags["gemini::reversereftype"] = "single";
      MemberSchema.Patterns           = _schema.AddPureRelationElement("Patterns", TC.FingerPrintData.GetRFLClassSchema(true), "Fingerprint", String.Empty);
      MemberSchema.Patterns.Tags["gemini::containment"] = "true";
      MemberSchema.Patterns.Tags["gemini::reftype"] = "multi";
      MemberSchema.Patterns.Tags["gemini::reversereftype"] = "single";
      // SlamasNeg and SlamasPos both point at FPSlama records but go through different link tables
      // (MNFP_FPSLEXC and MNFP_FPSL). Mixing up the table and schema pair here or in the accessors
      // would move thresholds between the exempting and suspicion-raising lists.
      MemberSchema.SlamasNeg          = _schema.AddPureRelationElement("SlamasNeg", TC.MNFP_FPSLEXC.GetRFLClassSchema(true), "Fingerprint", "Slama");
      MemberSchema.SlamasNeg.Tags["mnreferencename"] = "Fingerprint";
      MemberSchema.SlamasNeg.Tags["gemini::reftype"] = "multi";
      MemberSchema.SlamasNeg.Tags["gemini::reversereftype"] = "mn";
      MemberSchema.SlamasPos          = _schema.AddPureRelationElement("SlamasPos", TC.MNFP_FPSL.GetRFLClassSchema(true), "Fingerprint", "Slama");
      MemberSchema.SlamasPos.Tags["mnreferencename"] = "Fingerprint";
      MemberSchema.SlamasPos.Tags["gemini::reftype"] = "multi";
      MemberSchema.SlamasPos.Tags["gemini::reversereftype"] = "mn";
      // Complete is set last, so a schema whose population threw part way is retried on the next
      // call instead of being treated as done.
      _schema.Complete                = true;
    }
  }

  #endregion

  #region "Members"

  /// <summary>
  /// &lt;summary xml:lang="de">Ein Kommentar zum FingerPrint.&lt;/summary>
  /// </summary>
  public string Comment 
  {
    get { return m_wstrComment; }
    set {
      // SetChanged is called with the old and new value before the field is overwritten; reversing
      // the two lines would report the new value as the old one. All scalar setters keep this
      // order.
      SetChanged(MemberSchema.Comment, m_wstrComment, value);
      m_wstrComment = value;
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Ein Name fuer den FingerPrint.&lt;/summary>
  /// </summary>
  public string DisplayName 
  {
    get { return m_wstrDisplayName; }
    set {
      SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
      m_wstrDisplayName = value;
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Eine Dateierweiterung nach welcher gesucht werden soll.&lt;/summary>
  /// </summary>
  public string Extension 
  {
    get { return m_wstrExtension; }
    set {
      SetChanged(MemberSchema.Extension, m_wstrExtension, value);
      m_wstrExtension = value;
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Wird von der FingerPrint-Engine gesetzt. @@Wird von der
  /// Schnittstellen-Engine gesetzt._Wird von der Schnittstellen-Engine_
  /// gesetzt.&lt;/summary>
  /// </summary>
  public bool HasBinaryPattern 
  {
    get { return m_blnHasBinaryPattern; }
    set {
      SetChanged(MemberSchema.HasBinaryPattern, m_blnHasBinaryPattern, value);
      m_blnHasBinaryPattern = value;
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Wird von der FingerPrint-Engine gesetzt.&lt;/summary>
  /// </summary>
  public bool HasHashPattern 
  {
    get { return m_blnHasHashPattern; }
    set {
      SetChanged(MemberSchema.HasHashPattern, m_blnHasHashPattern, value);
      m_blnHasHashPattern = value;
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Legt fest, ob ein FingerPrint auf Name und Inhalt oder
  /// nur auf Inhalt prüft. Wenn FingerPrint z.B. für eine E-Mail gemacht
  /// ist, wird der Absendername ohne Adresse genutzt usw.@@Legt fest ob ein
  /// Fingerprint auf Name und Inhalt prüft oder nur auf
  /// Inhalt prüft. Wenn Fingerprint z.B. für eine E-Mail
  /// gemacht ist wird der Absendername ohne Adresse genutzt usw.&lt;/summary>
  /// </summary>
  public bool MatchBoth 
  {
    get { return m_blnMatchBoth; }
    set {
      SetChanged(MemberSchema.MatchBoth, m_blnMatchBoth, value);
      m_blnMatchBoth = value;
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Byteweise Prüfung nach erlaubten Typen.&lt;/summary>
  /// </summary>
  public TC.AllowedBytesPattern AllowedBytesPattern 
  {
    get {
      // The object is resolved on every read from the stored ID through the current DBContext;
      // with an ID of 0, as after construction, the result depends on Contexts.GetInstance.
      return Contexts.GetInstance<TC.AllowedBytesPattern>(DBContext, m_refAllowedBytesPattern);
    }
    set {
      // The setter keeps only the object's ID, so the assigned instance itself is not held;
      // reading the property back yields whatever the context returns for that ID.
      long l_refNew = Contexts.GetObjectID(value);
      SetChanged(MemberSchema.AllowedBytesPattern, m_refAllowedBytesPattern, l_refNew);
      m_refAllowedBytesPattern = l_refNew;
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Byteweise Prüfung nach erlaubten Typen.&lt;/summary>
  /// </summary>
  public long AllowedBytesPattern_RefID 
  {
    get { return m_refAllowedBytesPattern; }
    set {
      // This setter and AllowedBytesPattern share one field and one schema element, so both kinds
      // of change are tracked as the same member.
      SetChanged(MemberSchema.AllowedBytesPattern, m_refAllowedBytesPattern, value);
      m_refAllowedBytesPattern = value;
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Kategorien aus der Category-Engine
  /// die weiter verwendet werden können.&lt;/summary>
  /// </summary>
  public SellenorDBCollection<FingerPrintCategory> Categories
  {
    get {
      // The collection is read fresh from the link table on every access, keyed by ObjectID.
      // Changing the returned collection does not update the links; assign it back or use
      // CategoriesAdd and CategoriesRemove.
      return Contexts.GetInstancesMN<FingerPrintCategory, TC.MNFP_FPC>(DBContext, TC.MNFP_FPC.GetRFLClassSchema(true), TC.MNFP_FPC.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPC.MemberSchema.FingerprintCategory);
    }
    set {
      // Assigning uses MaintenanceMode.Set, which makes the stored links match the given
      // collection, while the Add and Remove methods below change only the listed entries.
      Contexts.MaintainInstancesMN<FingerPrintCategory>(DBContext, value, TC.MNFP_FPC.GetRFLClassSchema(true), TC.MNFP_FPC.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPC.MemberSchema.FingerprintCategory, Contexts.MaintenanceMode.Set);
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Kategorien aus der Category-Engine
  /// die weiter verwendet werden können.&lt;/summary>
  /// </summary>
  public void CategoriesAdd(SellenorDBCollection<FingerPrintCategory> others) {
      Contexts.MaintainInstancesMN<FingerPrintCategory>(DBContext, others, TC.MNFP_FPC.GetRFLClassSchema(true), TC.MNFP_FPC.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPC.MemberSchema.FingerprintCategory, Contexts.MaintenanceMode.Add);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Kategorien aus der Category-Engine
  /// die weiter verwendet werden können.&lt;/summary>
  /// </summary>
  public void CategoriesRemove(SellenorDBCollection<FingerPrintCategory> others) {
      Contexts.MaintainInstancesMN<FingerPrintCategory>(DBContext, others, TC.MNFP_FPC.GetRFLClassSchema(true), TC.MNFP_FPC.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPC.MemberSchema.FingerprintCategory, Contexts.MaintenanceMode.Remove);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">ContentType-Nummern die dieser FingerPrint ausschließt.&lt;/summary>
  /// </summary>
  public SellenorDBCollection<DetectedTypeNum> DetectedTypeNum 
  {
    // Rows are found by their FingerPrint column equal to this ObjectID, so the record should have
    // its ObjectID before rows are read or maintained.
    get { return Contexts.GetInstances<DetectedTypeNum>(DBContext, TC.DetectedTypeNum.MemberSchema.FingerPrint, ObjectID); }
    set { Contexts.MaintainInstances(DBContext, value, TC.DetectedTypeNum.GetRFLClassSchema(true), TC.DetectedTypeNum.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Set); }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">ContentType-Nummern die dieser FingerPrint ausschließt.&lt;/summary>
  /// </summary>
  public void DetectedTypeNumAdd(SellenorDBCollection<DetectedTypeNum> others) {
    Contexts.MaintainInstances(DBContext, others, TC.DetectedTypeNum.GetRFLClassSchema(true), TC.DetectedTypeNum.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Add);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">ContentType-Nummern die dieser FingerPrint ausschließt.&lt;/summary>
  /// </summary>
  public void DetectedTypeNumRemove(SellenorDBCollection<DetectedTypeNum> others) {
    Contexts.MaintainInstances(DBContext, others, TC.DetectedTypeNum.GetRFLClassSchema(true), TC.DetectedTypeNum.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Remove);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">HashPatterns des FingerPrints.&lt;/summary>
  /// </summary>
  public SellenorDBCollection<FileHashPattern> HashPatterns 
  {
    get { return Contexts.GetInstances<FileHashPattern>(DBContext, FileHashPattern.MemberSchema.FingerPrint, ObjectID); }
    // Set mode replaces the whole list of hash patterns for this fingerprint. Use HashPatternsAdd
    // or HashPatternsRemove to change single entries without touching the rest.
    set { Contexts.MaintainInstances(DBContext, value, FileHashPattern.GetRFLClassSchema(true), FileHashPattern.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Set); }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">HashPatterns des FingerPrints.&lt;/summary>
  /// </summary>
  public void HashPatternsAdd(SellenorDBCollection<FileHashPattern> others) {
    Contexts.MaintainInstances(DBContext, others, FileHashPattern.GetRFLClassSchema(true), FileHashPattern.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Add);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">HashPatterns des FingerPrints.&lt;/summary>
  /// </summary>
  public void HashPatternsRemove(SellenorDBCollection<FileHashPattern> others) {
    Contexts.MaintainInstances(DBContext, others, FileHashPattern.GetRFLClassSchema(true), FileHashPattern.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Remove);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">NamePatterns des FingerPrints.&lt;/summary>
  /// </summary>
  public SellenorDBCollection<FileNamePattern> NamePatterns 
  {
    get { return Contexts.GetInstances<FileNamePattern>(DBContext, FileNamePattern.MemberSchema.FingerPrint, ObjectID); }
    set { Contexts.MaintainInstances(DBContext, value, FileNamePattern.GetRFLClassSchema(true), FileNamePattern.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Set); }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">NamePatterns des FingerPrints.&lt;/summary>
  /// </summary>
  public void NamePatternsAdd(SellenorDBCollection<FileNamePattern> others) {
    Contexts.MaintainInstances(DBContext, others, FileNamePattern.GetRFLClassSchema(true), FileNamePattern.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Add);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">NamePatterns des FingerPrints.&lt;/summary>
  /// </summary>
  public void NamePatternsRemove(SellenorDBCollection<FileNamePattern> others) {
    Contexts.MaintainInstances(DBContext, others, FileNamePattern.GetRFLClassSchema(true), FileNamePattern.MemberSchema.FingerPrint, ObjectID, Contexts.MaintenanceMode.Remove);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Muster des Fingerprints.&lt;/summary>
  /// </summary>
  public SellenorDBCollection<FingerPrintData> Patterns 
  {
    get { return Contexts.GetInstances<FingerPrintData>(DBContext, FingerPrintData.MemberSchema.Fingerprint, ObjectID); }
    // FingerPrintData links back through its member named Fingerprint, spelled differently from
    // the FingerPrint member used by FileHashPattern and FileNamePattern; each accessor must use
    // the spelling of its own target class.
    set { Contexts.MaintainInstances(DBContext, value, FingerPrintData.GetRFLClassSchema(true), FingerPrintData.MemberSchema.Fingerprint, ObjectID, Contexts.MaintenanceMode.Set); }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Muster des Fingerprints.&lt;/summary>
  /// </summary>
  public void PatternsAdd(SellenorDBCollection<FingerPrintData> others) {
    Contexts.MaintainInstances(DBContext, others, FingerPrintData.GetRFLClassSchema(true), FingerPrintData.MemberSchema.Fingerprint, ObjectID, Contexts.MaintenanceMode.Add);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Muster des Fingerprints.&lt;/summary>
  /// </summary>
  public void PatternsRemove(SellenorDBCollection<FingerPrintData> others) {
    Contexts.MaintainInstances(DBContext, others, FingerPrintData.GetRFLClassSchema(true), FingerPrintData.MemberSchema.Fingerprint, ObjectID, Contexts.MaintenanceMode.Remove);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Größe einer ausnahmefähigen Datei mit dieser Endung.&lt;/summary>
  /// </summary>
  public SellenorDBCollection<FPSlama> SlamasNeg 
  {
    get {
      return Contexts.GetInstancesMN<FPSlama, TC.MNFP_FPSLEXC>(DBContext, TC.MNFP_FPSLEXC.GetRFLClassSchema(true), TC.MNFP_FPSLEXC.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPSLEXC.MemberSchema.Slama);
    }
    set {
      Contexts.MaintainInstancesMN<FPSlama>(DBContext, value, TC.MNFP_FPSLEXC.GetRFLClassSchema(true), TC.MNFP_FPSLEXC.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPSLEXC.MemberSchema.Slama, Contexts.MaintenanceMode.Set);
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Größe einer ausnahmefähigen Datei mit dieser Endung.&lt;/summary>
  /// </summary>
  public void SlamasNegAdd(SellenorDBCollection<FPSlama> others) {
      Contexts.MaintainInstancesMN<FPSlama>(DBContext, others, TC.MNFP_FPSLEXC.GetRFLClassSchema(true), TC.MNFP_FPSLEXC.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPSLEXC.MemberSchema.Slama, Contexts.MaintenanceMode.Add);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Größe einer ausnahmefähigen Datei mit dieser Endung.&lt;/summary>
  /// </summary>
  public void SlamasNegRemove(SellenorDBCollection<FPSlama> others) {
      Contexts.MaintainInstancesMN<FPSlama>(DBContext, others, TC.MNFP_FPSLEXC.GetRFLClassSchema(true), TC.MNFP_FPSLEXC.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPSLEXC.MemberSchema.Slama, Contexts.MaintenanceMode.Remove);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Größe der Datei, um Verdacht zu bewirken.&lt;/summary>
  /// </summary>
  public SellenorDBCollection<FPSlama> SlamasPos 
  {
    get {
      return Contexts.GetInstancesMN<FPSlama, TC.MNFP_FPSL>(DBContext, TC.MNFP_FPSL.GetRFLClassSchema(true), TC.MNFP_FPSL.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPSL.MemberSchema.Slama);
    }
    set {
      Contexts.MaintainInstancesMN<FPSlama>(DBContext, value, TC.MNFP_FPSL.GetRFLClassSchema(true), TC.MNFP_FPSL.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPSL.MemberSchema.Slama, Contexts.MaintenanceMode.Set);
    }
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Größe der Datei, um Verdacht zu bewirken.&lt;/summary>
  /// </summary>
  public void SlamasPosAdd(SellenorDBCollection<FPSlama> others) {
      Contexts.MaintainInstancesMN<FPSlama>(DBContext, others, TC.MNFP_FPSL.GetRFLClassSchema(true), TC.MNFP_FPSL.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPSL.MemberSchema.Slama, Contexts.MaintenanceMode.Add);
  }

  /// <summary>
  /// &lt;summary xml:lang="de">Größe der Datei, um Verdacht zu bewirken.&lt;/summary>
  /// </summary>
  public void SlamasPosRemove(SellenorDBCollection<FPSlama> others) {
      Contexts.MaintainInstancesMN<FPSlama>(DBContext, others, TC.MNFP_FPSL.GetRFLClassSchema(true), TC.MNFP_FPSL.MemberSchema.Fingerprint, ObjectID, TC.MNFP_FPSL.MemberSchema.Slama, Contexts.MaintenanceMode.Remove);
  }

  #endregion "Members

  #region typed constructors

  /// <summary xml:lang="en">Initializes a new instance of the &lt;see cref="FingerPrint"/> class.</summary>
  public FingerPrint ()
  {
    m_wstrComment = "";
    m_wstrDisplayName = "";
    m_wstrExtension = "";
    m_blnHasBinaryPattern = false; m_blnHasHashPattern = false;
    m_blnMatchBoth = false;
    m_refAllowedBytesPattern = 0;
    // This later assignment overrides the false set just above, so a new FingerPrint defaults to
    // MatchBoth = true; removing either line changes only readability, removing this one changes
    // the default.
    m_blnMatchBoth = true;
  }

  /// <summary xml:lang="en">Copy-Konstruktor der Klasse.</summary>
  public FingerPrint (FingerPrint other)
    : base(other)
  {
    // The copy constructor copies only the scalar caches; m_refAllowedBytesPattern is not copied,
    // so a copy starts with AllowedBytesPattern_RefID = 0 until it is set. Collections such as
    // Patterns or HashPatterns are never copied either, since they are looked up by ObjectID on
    // each access.
    m_wstrComment = other.m_wstrComment;
    m_wstrDisplayName = other.m_wstrDisplayName;
    m_wstrExtension = other.m_wstrExtension;
    m_blnHasBinaryPattern = other.m_blnHasBinaryPattern;
    m_blnHasHashPattern = other.m_blnHasHashPattern;
    m_blnMatchBoth = other.m_blnMatchBoth;
  }

  #endregion

  #region Schema accessors

  /// <summary>Schema interface accessor.</summary>
  public static new SellenorRFLSchema ClassSchema  {
    get { return GetRFLClassSchema(false); }
  }

  /// <summary> Schema fetcher method.</summary>
  public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)  {
    InitSchema(ignoreInitialization);
    return _schema;
  }

  /// <summary>Schema interface accessor.</summary>
  public override SellenorRFLSchema Schema {
    get { return _schema; }
  }

  #endregion

  /// <summary>Simple Clone method which does NOT deep-copy the structure elements.</summary>
  public new FingerPrint Clone()
  {
    return (FingerPrint)CloneRFL();
  }

  public override SellenorReflection CloneRFL()
  {
    return new FingerPrint(this);
  }

  /// <summary>Factory for reflection creation.</summary>
  static SellenorReflection CreateRFL() {
    return new FingerPrint();
  }

  #region "Schema: Declaration of member schema fields"

  /// <summary>Helper class to easier access all member schema description elements.</summary>
  public new class MemberSchema : SellenorDBEntityTC.MemberSchema {
  /// <summary>MemberSchema descriptor for Comment</summary>
  public static SellenorRFLSchemaElement Comment { get; internal set; }
  /// <summary>MemberSchema descriptor for DisplayName</summary>
  public static SellenorRFLSchemaElement DisplayName { get; internal set; }
  /// <summary>MemberSchema descriptor for Extension</summary>
  public static SellenorRFLSchemaElement Extension { get; internal set; }
  /// <summary>MemberSchema descriptor for HasBinaryPattern</summary>
  public static SellenorRFLSchemaElement HasBinaryPattern { get; internal set; }
  /// <summary>MemberSchema descriptor for HasHashPattern</summary>
  public static SellenorRFLSchemaElement HasHashPattern { get; internal set; }
  /// <summary>MemberSchema descriptor for MatchBoth</summary>
  public static SellenorRFLSchemaElement MatchBoth { get; internal set; }
  /// <summary>MemberSchema descriptor for AllowedBytesPattern</summary>
  public static SellenorRFLSchemaElement AllowedBytesPattern { get; internal set; }
  /// <summary>MemberSchema descriptor for Categories</summary>
  public static SellenorRFLSchemaElement Categories { get; internal set; }
  /// <summary>MemberSchema descriptor for DetectedTypeNum</summary>
  public static SellenorRFLSchemaElement DetectedTypeNum { get; internal set; }
  /// <summary>MemberSchema descriptor for HashPatterns</summary>
  public static SellenorRFLSchemaElement HashPatterns { get; internal set; }
  /// <summary>MemberSchema descriptor for NamePatterns</summary>
  public static SellenorRFLSchemaElement NamePatterns { get; internal set; }
  /// <summary>MemberSchema descriptor for Patterns</summary>
  public static SellenorRFLSchemaElement Patterns { get; internal set; }
  /// <summary>MemberSchema descriptor for SlamasNeg</summary>
  public static SellenorRFLSchemaElement SlamasNeg { get; internal set; }
  /// <summary>MemberSchema descriptor for SlamasPos</summary>
  public static SellenorRFLSchemaElement SlamasPos { get; internal set; }
  }
  #endregion
}}
