namespace TC
{
  /// <summary>
  /// Criterion Base class for DLP Criteria
  /// </summary>
  public class DLPCritBase : TC.SellenorDBEntityTC
  {
    #region schema
    /// <summary>Internal class that holds all member information as static variables. </summary>
    public new class MemberSchema : TC.SellenorDBEntityTC.MemberSchema
    {
      /// <summary>Schema for member Active</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Active { get; internal set; }
      /// <summary>Schema for member Comment</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Comment { get; internal set; }
      /// <summary>Schema for member CriteriaBaseType</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement CriteriaBaseType { get; internal set; }
      /// <summary>Schema for member DisplayName</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement DisplayName { get; internal set; }
      /// <summary>Schema for member AnalyseJobs</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement AnalyseJobs { get; internal set; }
    }

    /// <summary>
    /// Each class in this hierarchy keeps its own _schema field, so a subclass never shares or
    /// overwrites its parent's schema. The field stays null until the class's GetRFLClassSchema or
    /// ClassSchema is first called.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
    #endregion
    #region schema basic
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnActive;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrComment;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCriteriaBaseType;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private string m_wstrDisplayName;
    /// <summary>Initializes the schema for the DLPCritBase RFL class. </summary>
    /// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
    private static void InitSchema(bool ignoreInitialization)
    {
      // The schema shell is created even when ignoreInitialization is true. This lets related
      // classes get a schema reference without triggering full registration, which keeps mutually
      // referencing classes from recursing into each other.
      if ((_schema == null))
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(delegate() { return CreateRFL(); }, "dlpcritbase", "DLPCritBase", "urn:schemas:group-ag:content-classes:dlpcritbase", "DLPCritBase", typeof(DLPCritBase).Namespace);
      // Members are registered only once, and only when the caller asks for full initialization.
      // Complete is set last, so if any step below throws, the schema stays incomplete and the
      // next full call runs the whole registration again.
      if (((ignoreInitialization == false) && (_schema.Complete == false)))
      {
        // Passing false fully initializes the parent schema before this class's members are added,
        // so inherited members are already registered by then.
        _schema.Parent = TC.SellenorDBEntityTC.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "dlpcritbase";
        _schema.Tags["language"] = "lss";
        MemberSchema.Active = _schema.AddSchemaElement(typeof(bool), "Active", 0);
        MemberSchema.Comment = _schema.AddSchemaElement(typeof(string), "Comment", 0);
        MemberSchema.CriteriaBaseType = _schema.AddSchemaElement(typeof(long), "CriteriaBaseType", 0);
        // The value is stored as a long, and this tag names the enum type that the mapping layer
        // uses to interpret it.
        MemberSchema.CriteriaBaseType.Tags["gemini::enumtypename"] = "DLPCriteriaType";
        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);
        // The jobs relation is many-to-many and goes through UsedCriteria, with Criterion pointing
        // at this object and Job at the job. The UsedCriteria schema is requested with true, so
        // only its shell is required at this point.
        MemberSchema.AnalyseJobs = _schema.AddPureRelationElement("AnalyseJobs", TC.UsedCriteria.GetRFLClassSchema(true), "Criterion", "Job");
        MemberSchema.AnalyseJobs.Tags["mnreferencename"] = "Criterion";
        MemberSchema.AnalyseJobs.Tags["gemini::reftype"] = "multi";
        MemberSchema.AnalyseJobs.Tags["gemini::reversereftype"] = "mn";
        _schema.Complete = true;
      }
    }
    /// <summary>Gets or sets the Active member value. </summary>
    public bool Active
    {
      get { return m_blnActive; }
      set
      {
        // SetChanged runs before the field is assigned so that it receives the old value and the
        // new value together. Swapping these two lines would pass the same value twice. The same
        // order is used in every setter below.
        SetChanged(MemberSchema.Active, m_blnActive, value);
        m_blnActive = value;
      }
    }
    /// <summary>Gets or sets the Comment member value. </summary>
    public string Comment
    {
      get { return m_wstrComment; }
      set
      {
        SetChanged(MemberSchema.Comment, m_wstrComment, value);
        m_wstrComment = value;
      }
    }
    /// <summary>Gets or sets the CriteriaBaseType member value. Type of the criteria, e.g. like message-body, attachment, etc..</summary>
    public long CriteriaBaseType
    {
      get { return m_enuCriteriaBaseType; }
      set
      {
        SetChanged(MemberSchema.CriteriaBaseType, m_enuCriteriaBaseType, value);
        m_enuCriteriaBaseType = value;
      }
    }
    /// <summary>Gets or sets the DisplayName member value. Display name of the Criterion</summary>
    public string DisplayName
    {
      get { return m_wstrDisplayName; }
      set
      {
        SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
        m_wstrDisplayName = value;
      }
    }
    /// <summary>Gets or sets the AnalyseJobs member value. </summary>
    public MelvoRa.Gemini.SellenorDBCollection<TC.JobDLPAnalyse> AnalyseJobs
    {
      // Nothing is cached here. Every read runs the many-to-many lookup again through DBContext,
      // keyed by this object's ObjectID.
      get { return MelvoRa.Gemini.Contexts.GetInstancesMN<TC.JobDLPAnalyse, TC.UsedCriteria>(DBContext, TC.UsedCriteria.GetRFLClassSchema(true), TC.UsedCriteria.MemberSchema.Criterion, this.ObjectID, TC.UsedCriteria.MemberSchema.Job); }
      // Assigning a collection uses MaintenanceMode.Set, so the given collection becomes the
      // complete set of links. Use AnalyseJobsAdd or AnalyseJobsRemove to change only part of it.
      set {  MelvoRa.Gemini.Contexts.MaintainInstancesMN<TC.JobDLPAnalyse>(DBContext, value, TC.UsedCriteria.GetRFLClassSchema(true), TC.UsedCriteria.MemberSchema.Criterion, this.ObjectID, TC.UsedCriteria.MemberSchema.Job, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
    }
    /// <summary>Adds instances to AnalyseJobs in case of a multi valued reference.</summary>
    public void AnalyseJobsAdd(MelvoRa.Gemini.SellenorDBCollection<TC.JobDLPAnalyse> others)
    {
      // This uses MaintenanceMode.Add, so the given jobs are linked and existing links are kept.
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<TC.JobDLPAnalyse>(DBContext, others, TC.UsedCriteria.GetRFLClassSchema(true), TC.UsedCriteria.MemberSchema.Criterion, this.ObjectID, TC.UsedCriteria.MemberSchema.Job, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
    }
    /// <summary>Removes instances from AnalyseJobs in case of a multi valued reference.</summary>
    public void AnalyseJobsRemove(MelvoRa.Gemini.SellenorDBCollection<TC.JobDLPAnalyse> others)
    {
      // This uses MaintenanceMode.Remove, so only the links to the given jobs are dropped.
      MelvoRa.Gemini.Contexts.MaintainInstancesMN<TC.JobDLPAnalyse>(DBContext, others, TC.UsedCriteria.GetRFLClassSchema(true), TC.UsedCriteria.MemberSchema.Criterion, this.ObjectID, TC.UsedCriteria.MemberSchema.Job, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
    }
    #endregion
    /// <summary>Initializes a new instance of the <see cref="DLPCritBase" /> class. </summary>
    public DLPCritBase() : 
        base()
    {
      m_blnActive = false;
      m_wstrComment = "";
      m_enuCriteriaBaseType = 0;
      m_wstrDisplayName = "";
      // This second assignment overrides the 0 set a few lines above, so a new criterion starts
      // with CriteriaBaseType 1.
      m_enuCriteriaBaseType = (long)Root.DLPCriteriaType.BLMean;
    }
    /// <summary>Initializes a new instance of the <see cref="DLPCritBase" /> class as a copy of the passed parameter. Notice that the new object is considered as a new object and not from the data base. </summary>
    public DLPCritBase(DLPCritBase other) : 
        base(other)
    {
      m_blnActive = other.m_blnActive;
      m_wstrComment = other.m_wstrComment;
      m_enuCriteriaBaseType = other.m_enuCriteriaBaseType;
      m_wstrDisplayName = other.m_wstrDisplayName;
    }
    /// <summary>Gets the schema description for the RFL class <see cref="DLPCritBase"/>. </summary>
    public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      // Calling this property always forces full schema initialization.
      get { return GetRFLClassSchema(false); }
    }
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Gets the schema description for this RFL class . </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      // This returns the static field without initializing it. It is null until GetRFLClassSchema
      // or ClassSchema has been called for this class.
      get { return _schema; }
    }
    /// <summary>Clones this instance of <see cref="DLPCritBase" />.  Notice that the new object is considered as a new object and not from the data base. </summary>
    public new DLPCritBase Clone()
    {
      // The cast holds because CloneRFL is overridden to construct this exact type. A subclass
      // that does not override CloneRFL would make this cast fail.
      return (DLPCritBase)CloneRFL();
    }
    /// <summary><see cref="SellenorReflection"/>clone method</summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DLPCritBase(this);
    }
    /// <summary>
    /// Schema.Create receives this factory as a delegate, so the mapping layer can create instances
    /// without a public constructor call.
    /// </summary>
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DLPCritBase();
    }
  } // class DLPCritBase

  /// <summary>
  /// Defines Baseline criteria
  /// </summary>
  public class DLPCritBaseline : DLPCritBase
  {
    #region schema
    /// <summary>Internal class that holds all member information as static variables. </summary>
    public new class MemberSchema : DLPCritBase.MemberSchema
    {
      /// <summary>Schema for member CombineAND</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement CombineAND { get; internal set; }
      /// <summary>Schema for member AbsoluteThreshold</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement AbsoluteThreshold { get; internal set; }
      /// <summary>Schema for member RelativeThreshold</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement RelativeThreshold { get; internal set; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
    #endregion
    #region schema basic
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private bool m_blnCombineAND;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refAbsoluteThreshold;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refRelativeThreshold;
    /// <summary>Initializes the schema for the DLPCritBaseline RFL class. </summary>
    /// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
    private static void InitSchema(bool ignoreInitialization)
    {
      if ((_schema == null))
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(delegate() { return CreateRFL(); }, "dlpcritbl", "DLPCritBaseline", "urn:schemas:group-ag:content-classes:dlpcritbaseline", "DLPCritBaseline", typeof(DLPCritBaseline).Namespace);
      if (((ignoreInitialization == false) && (_schema.Complete == false)))
      {
        _schema.Parent = DLPCritBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "dlpcritbl";
        _schema.Tags["language"] = "lss";
        MemberSchema.CombineAND = _schema.AddSchemaElement(typeof(bool), "CombineAND", 0);
        // The relation is stored as an ObjectID column named AbsoluteThreshold_RefID.
        // DLPThresholdConfig exposes the reverse side as DLPCritBaselineAbs.
        MemberSchema.AbsoluteThreshold = _schema.AddRelationSchemaElement(typeof(TC.DLPThresholdConfig), "AbsoluteThreshold_RefID", TC.DLPThresholdConfig.GetRFLClassSchema(true), "DLPCritBaselineAbs");
        MemberSchema.AbsoluteThreshold.Tags["oppositereferencename"] = "DLPCritBaselineAbs";
        MemberSchema.AbsoluteThreshold.Tags["LNDEmbedded"] = "true";
        // The threshold is tagged as contained, which means it belongs to this criterion, and both
        // sides of the relation are single-valued.
        MemberSchema.AbsoluteThreshold.Tags["gemini::containment"] = "true";
        MemberSchema.AbsoluteThreshold.Tags["gemini::reftype"] = "single";
        MemberSchema.AbsoluteThreshold.Tags["gemini::reversereftype"] = "single";
        // This is a separate relation with its own reverse name, DLPCritBaselineRel, so the two
        // thresholds can point to different DLPThresholdConfig objects of the same type.
        MemberSchema.RelativeThreshold = _schema.AddRelationSchemaElement(typeof(TC.DLPThresholdConfig), "RelativeThreshold_RefID", TC.DLPThresholdConfig.GetRFLClassSchema(true), "DLPCritBaselineRel");
        MemberSchema.RelativeThreshold.Tags["oppositereferencename"] = "DLPCritBaselineRel";
        MemberSchema.RelativeThreshold.Tags["LNDEmbedded"] = "true";
        MemberSchema.RelativeThreshold.Tags["gemini::containment"] = "true";
        MemberSchema.RelativeThreshold.Tags["gemini::reftype"] = "single";
        MemberSchema.RelativeThreshold.Tags["gemini::reversereftype"] = "single";
        _schema.Complete = true;
      }
    }
    /// <summary>Gets or sets the CombineAND member value. </summary>
    public bool CombineAND
    {
      get { return m_blnCombineAND; }
      set
      {
        SetChanged(MemberSchema.CombineAND, m_blnCombineAND, value);
        m_blnCombineAND = value;
      }
    }
    /// <summary>Gets or sets the <see cref="DLPThresholdConfig" /> aggregated via the member <see cref="AbsoluteThreshold" />. The property object is lazily loaded when accessed the first time. Whenever possible the member <see cref="AbsoluteThreshold_RefID"/> should be used in repetitive read scenarios instead of loading the real object in the <see cref="AbsoluteThreshold"/> property.</summary>
    public TC.DLPThresholdConfig AbsoluteThreshold
    {
      // Only the ObjectID is held. Every read resolves the object through DBContext again, so
      // loops should read AbsoluteThreshold_RefID instead.
      get { return MelvoRa.Gemini.Contexts.GetInstance<TC.DLPThresholdConfig>(DBContext, m_refAbsoluteThreshold); }
      set 
      {
        // The object is reduced to its ObjectID. The instance itself is not kept, and later reads
        // of the getter come back through DBContext.
        long newValue= MelvoRa.Gemini.Contexts.GetObjectID(value);
        SetChanged(MemberSchema.AbsoluteThreshold, m_refAbsoluteThreshold, newValue);
        m_refAbsoluteThreshold = newValue; 
      }
    }
    /// <summary>Gets or sets the ObjectID of the instance reference via the member <see cref="AbsoluteThreshold"/>. Whenever possible this member should be used in repetitive read scenarios instead of loading the real object in the <see cref="AbsoluteThreshold"/> property.</summary>
    public long AbsoluteThreshold_RefID
    {
      get { return m_refAbsoluteThreshold; }
      set
      {
        // Both properties report changes under the same schema element, because the ID property
        // and the object property represent a single stored column.
        SetChanged(MemberSchema.AbsoluteThreshold, m_refAbsoluteThreshold, value);
        m_refAbsoluteThreshold = value;
      }
    }
    /// <summary>Gets or sets the <see cref="DLPThresholdConfig" /> aggregated via the member <see cref="RelativeThreshold" />. The property object is lazily loaded when accessed the first time. Whenever possible the member <see cref="RelativeThreshold_RefID"/> should be used in repetitive read scenarios instead of loading the real object in the <see cref="RelativeThreshold"/> property.</summary>
    public TC.DLPThresholdConfig RelativeThreshold
    {
      // Only the ObjectID is held, and every read resolves the object through DBContext again.
      get { return MelvoRa.Gemini.Contexts.GetInstance<TC.DLPThresholdConfig>(DBContext, m_refRelativeThreshold); }
      set 
      {
        long newValue= MelvoRa.Gemini.Contexts.GetObjectID(value);
        SetChanged(MemberSchema.RelativeThreshold, m_refRelativeThreshold, newValue);
        m_refRelativeThreshold = newValue; 
      }
    }
    /// <summary>Gets or sets the ObjectID of the instance reference via the member <see cref="RelativeThreshold"/>. Whenever possible this member should be used in repetitive read scenarios instead of loading the real object in the <see cref="RelativeThreshold"/> property.</summary>
    public long RelativeThreshold_RefID
    {
      get { return m_refRelativeThreshold; }
      set
      {
        SetChanged(MemberSchema.RelativeThreshold, m_refRelativeThreshold, value);
        m_refRelativeThreshold = value;
      }
    }
    #endregion
    /// <summary>Initializes a new instance of the <see cref="DLPCritBaseline" /> class. </summary>
    public DLPCritBaseline() : 
        base()
    {
      m_blnCombineAND = false;
      // A RefID of 0 is the starting value when no threshold has been assigned.
      m_refAbsoluteThreshold = 0;
      m_refRelativeThreshold = 0;
    }
    /// <summary>Initializes a new instance of the <see cref="DLPCritBaseline" /> class as a copy of the passed parameter. Notice that the new object is considered as a new object and not from the data base. </summary>
    public DLPCritBaseline(DLPCritBaseline other) : 
        base(other)
    {
      // The base(other) call copies the fields declared in DLPCritBase before this line runs.
      m_blnCombineAND = other.m_blnCombineAND;
    }
    /// <summary>Gets the schema description for the RFL class <see cref="DLPCritBaseline"/>. </summary>
    public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Gets the schema description for this RFL class . </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get { return _schema; }
    }
    /// <summary>Clones this instance of <see cref="DLPCritBaseline" />.  Notice that the new object is considered as a new object and not from the data base. </summary>
    public new DLPCritBaseline Clone()
    {
      return (DLPCritBaseline)CloneRFL();
    }
    /// <summary><see cref="SellenorReflection"/>clone method</summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DLPCritBaseline(this);
    }
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DLPCritBaseline();
    }
  } // class DLPCritBaseline

  /// <summary>
  /// Basline criterion for mean of emails
  /// </summary>
  public class DLPCritBLMean : DLPCritBaseline
  {
    #region schema
    /// <summary>Internal class that holds all member information as static variables. </summary>
    public new class MemberSchema : DLPCritBaseline.MemberSchema
    {
      /// <summary>Schema for member CritType</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement CritType { get; internal set; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
    #endregion
    #region schema basic
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCritType;
    /// <summary>Initializes the schema for the DLPCritBLMean RFL class. </summary>
    /// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
    private static void InitSchema(bool ignoreInitialization)
    {
      if ((_schema == null))
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(delegate() { return CreateRFL(); }, "dlpcritblm", "DLPCritBLMean", "urn:schemas:group-ag:content-classes:dlpcritblmean", "DLPCritBLMean", typeof(DLPCritBLMean).Namespace);
      if (((ignoreInitialization == false) && (_schema.Complete == false)))
      {
        _schema.Parent = DLPCritBaseline.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "dlpcritblm";
        _schema.Tags["language"] = "lss";
        MemberSchema.CritType = _schema.AddSchemaElement(typeof(long), "CritType", 0);
        // CritType is stored as a long, and the enum named here is used to interpret its value.
        MemberSchema.CritType.Tags["gemini::enumtypename"] = "DLPCriteriaMean";
        _schema.Complete = true;
      }
    }
    /// <summary>Gets or sets the CritType member value. </summary>
    public long CritType
    {
      get { return m_enuCritType; }
      set
      {
        SetChanged(MemberSchema.CritType, m_enuCritType, value);
        m_enuCritType = value;
      }
    }
    #endregion
    /// <summary>Initializes a new instance of the <see cref="DLPCritBLMean" /> class. </summary>
    public DLPCritBLMean() : 
        base()
    {
      m_enuCritType = 0;
      // This second assignment overrides the 0 set on the line above, so a new instance starts
      // with CritType 10.
      m_enuCritType = (long)Root.DLPCriteriaMean.MailSizeMean;
    }
    /// <summary>Initializes a new instance of the <see cref="DLPCritBLMean" /> class as a copy of the passed parameter. Notice that the new object is considered as a new object and not from the data base. </summary>
    public DLPCritBLMean(DLPCritBLMean other) : 
        base(other)
    {
      m_enuCritType = other.m_enuCritType;
    }
    /// <summary>Gets the schema description for the RFL class <see cref="DLPCritBLMean"/>. </summary>
    public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Gets the schema description for this RFL class . </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get { return _schema; }
    }
    /// <summary>Clones this instance of <see cref="DLPCritBLMean" />.  Notice that the new object is considered as a new object and not from the data base. </summary>
    public new DLPCritBLMean Clone()
    {
      return (DLPCritBLMean)CloneRFL();
    }
    /// <summary><see cref="SellenorReflection"/>clone method</summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DLPCritBLMean(this);
    }
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DLPCritBLMean();
    }
  } // class DLPCritBLMean

  /// <summary>
  /// Baseline criterion for attachment count of emails
  /// </summary>
  public class DLPCritBLMeanAtta : DLPCritBaseline
  {
    #region schema
    /// <summary>Internal class that holds all member information as static variables. </summary>
    public new class MemberSchema : DLPCritBaseline.MemberSchema
    {
      /// <summary>Schema for member CritType</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement CritType { get; internal set; }
      /// <summary>Schema for member Category</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Category { get; internal set; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
    #endregion
    #region schema basic
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCritType;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refCategory;
    /// <summary>Initializes the schema for the DLPCritBLMeanAtta RFL class. </summary>
    /// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
    private static void InitSchema(bool ignoreInitialization)
    {
      if ((_schema == null))
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(delegate() { return CreateRFL(); }, "dlpcritblma", "DLPCritBLMeanAtta", "urn:schemas:group-ag:content-classes:dlpcritblmeanatta", "DLPCritBLMeanAtta", typeof(DLPCritBLMeanAtta).Namespace);
      if (((ignoreInitialization == false) && (_schema.Complete == false)))
      {
        _schema.Parent = DLPCritBaseline.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "dlpcritblma";
        _schema.Tags["language"] = "lss";
        MemberSchema.CritType = _schema.AddSchemaElement(typeof(long), "CritType", 0);
        MemberSchema.CritType.Tags["gemini::enumtypename"] = "DLPCriteriaMeanAtta";
        // Many criteria can refer to the same category: the reverse side, DLPBLMeanAttaCrits, is
        // multi-valued. Unlike the thresholds, the category is not tagged as contained.
        MemberSchema.Category = _schema.AddRelationSchemaElement(typeof(TC.FingerPrintCategory), "Category_RefID", TC.FingerPrintCategory.GetRFLClassSchema(true), "DLPBLMeanAttaCrits");
        MemberSchema.Category.Tags["oppositereferencename"] = "DLPBLMeanAttaCrits";
        MemberSchema.Category.Tags["LNDEmbedded"] = "true";
        MemberSchema.Category.Tags["gemini::reftype"] = "single";
        MemberSchema.Category.Tags["gemini::reversereftype"] = "multi";
        _schema.Complete = true;
      }
    }
    /// <summary>Gets or sets the CritType member value. </summary>
    public long CritType
    {
      get { return m_enuCritType; }
      set
      {
        SetChanged(MemberSchema.CritType, m_enuCritType, value);
        m_enuCritType = value;
      }
    }
    /// <summary>Gets or sets the <see cref="FingerPrintCategory" /> aggregated via the member <see cref="Category" />. The property object is lazily loaded when accessed the first time. Whenever possible the member <see cref="Category_RefID"/> should be used in repetitive read scenarios instead of loading the real object in the <see cref="Category"/> property.</summary>
    public TC.FingerPrintCategory Category
    {
      // Every read resolves the category through DBContext again. Read Category_RefID in repeated
      // reads to avoid this.
      get { return MelvoRa.Gemini.Contexts.GetInstance<TC.FingerPrintCategory>(DBContext, m_refCategory); }
      set 
      {
        // Only the category's ObjectID is stored. The object itself is not kept.
        long newValue= MelvoRa.Gemini.Contexts.GetObjectID(value);
        SetChanged(MemberSchema.Category, m_refCategory, newValue);
        m_refCategory = newValue; 
      }
    }
    /// <summary>Gets or sets the ObjectID of the instance reference via the member <see cref="Category"/>. Whenever possible this member should be used in repetitive read scenarios instead of loading the real object in the <see cref="Category"/> property.</summary>
    public long Category_RefID
    {
      get { return m_refCategory; }
      set
      {
        // The ID setter and the Category setter report to the same schema element, because they
        // represent one stored column.
        SetChanged(MemberSchema.Category, m_refCategory, value);
        m_refCategory = value;
      }
    }
    #endregion
    /// <summary>Initializes a new instance of the <see cref="DLPCritBLMeanAtta" /> class. </summary>
    public DLPCritBLMeanAtta() : 
        base()
    {
      m_enuCritType = 0;
      m_refCategory = 0;
      // This overrides the 0 above, so a new instance starts with CritType 10.
      m_enuCritType = (long)Root.DLPCriteriaMeanAtta.CountMean;
    }
    /// <summary>Initializes a new instance of the <see cref="DLPCritBLMeanAtta" /> class as a copy of the passed parameter. Notice that the new object is considered as a new object and not from the data base. </summary>
    public DLPCritBLMeanAtta(DLPCritBLMeanAtta other) : 
        base(other)
    {
      m_enuCritType = other.m_enuCritType;
    }
    /// <summary>Gets the schema description for the RFL class <see cref="DLPCritBLMeanAtta"/>. </summary>
    public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Gets the schema description for this RFL class . </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get { return _schema; }
    }
    /// <summary>Clones this instance of <see cref="DLPCritBLMeanAtta" />.  Notice that the new object is considered as a new object and not from the data base. </summary>
    public new DLPCritBLMeanAtta Clone()
    {
      return (DLPCritBLMeanAtta)CloneRFL();
    }
    /// <summary><see cref="SellenorReflection"/>clone method</summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DLPCritBLMeanAtta(this);
    }
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DLPCritBLMeanAtta();
    }
  } // class DLPCritBLMeanAtta

  /// <summary>
  /// Baseline criterion for message size of emails
  /// </summary>
  public class DLPCritBLPerDay : DLPCritBaseline
  {
    #region schema
    /// <summary>Internal class that holds all member information as static variables. </summary>
    public new class MemberSchema : DLPCritBaseline.MemberSchema
    {
      /// <summary>Schema for member CritType</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement CritType { get; internal set; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
    #endregion
    #region schema basic
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCritType;
    /// <summary>Initializes the schema for the DLPCritBLPerDay RFL class. </summary>
    /// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
    private static void InitSchema(bool ignoreInitialization)
    {
      if ((_schema == null))
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(delegate() { return CreateRFL(); }, "dlpcritblpd", "DLPCritBLPerDay", "urn:schemas:group-ag:content-classes:dlpcritblperday", "DLPCritBLPerDay", typeof(DLPCritBLPerDay).Namespace);
      if (((ignoreInitialization == false) && (_schema.Complete == false)))
      {
        _schema.Parent = DLPCritBaseline.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "dlpcritblpd";
        _schema.Tags["language"] = "lss";
        MemberSchema.CritType = _schema.AddSchemaElement(typeof(long), "CritType", 0);
        MemberSchema.CritType.Tags["gemini::enumtypename"] = "DLPCriteriaPerDay";
        _schema.Complete = true;
      }
    }
    /// <summary>Gets or sets the CritType member value. </summary>
    public long CritType
    {
      get { return m_enuCritType; }
      set
      {
        SetChanged(MemberSchema.CritType, m_enuCritType, value);
        m_enuCritType = value;
      }
    }
    #endregion
    /// <summary>Initializes a new instance of the <see cref="DLPCritBLPerDay" /> class. </summary>
    public DLPCritBLPerDay() : 
        base()
    {
      // Unlike the mean criteria, this class leaves CritType at 0 for a new instance.
      m_enuCritType = 0;
    }
    /// <summary>Initializes a new instance of the <see cref="DLPCritBLPerDay" /> class as a copy of the passed parameter. Notice that the new object is considered as a new object and not from the data base. </summary>
    public DLPCritBLPerDay(DLPCritBLPerDay other) : 
        base(other)
    {
      m_enuCritType = other.m_enuCritType;
    }
    /// <summary>Gets the schema description for the RFL class <see cref="DLPCritBLPerDay"/>. </summary>
    public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Gets the schema description for this RFL class . </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get { return _schema; }
    }
    /// <summary>Clones this instance of <see cref="DLPCritBLPerDay" />.  Notice that the new object is considered as a new object and not from the data base. </summary>
    public new DLPCritBLPerDay Clone()
    {
      return (DLPCritBLPerDay)CloneRFL();
    }
    /// <summary><see cref="SellenorReflection"/>clone method</summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DLPCritBLPerDay(this);
    }
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DLPCritBLPerDay();
    }
  } // class DLPCritBLPerDay

  /// <summary>
  /// Baseline for emails with attachments on otherwise normal email flow
  /// </summary>
  public class DLPCritBLPerDayAtta : DLPCritBaseline
  {
    #region schema
    /// <summary>Internal class that holds all member information as static variables. </summary>
    public new class MemberSchema : DLPCritBaseline.MemberSchema
    {
      /// <summary>Schema for member CritType</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement CritType { get; internal set; }
      /// <summary>Schema for member Category</summary>
      public static MelvoRa.Gemini.SellenorRFLSchemaElement Category { get; internal set; }
    }

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static MelvoRa.Gemini.SellenorRFLSchema _schema = null;
    #endregion
    #region schema basic
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_enuCritType;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private long m_refCategory;
    /// <summary>Initializes the schema for the DLPCritBLPerDayAtta RFL class. </summary>
    /// <param name="ignoreInitialization">if set to <c>true</c> [ignore initialization].</param>
    private static void InitSchema(bool ignoreInitialization)
    {
      if ((_schema == null))
        _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(delegate() { return CreateRFL(); }, "dlpcritblpda", "DLPCritBLPerDayAtta", "urn:schemas:group-ag:content-classes:dlpcritblperdayatta", "DLPCritBLPerDayAtta", typeof(DLPCritBLPerDayAtta).Namespace);
      if (((ignoreInitialization == false) && (_schema.Complete == false)))
      {
        _schema.Parent = DLPCritBaseline.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "dlpcritblpda";
        _schema.Tags["language"] = "lss";
        MemberSchema.CritType = _schema.AddSchemaElement(typeof(long), "CritType", 0);
        MemberSchema.CritType.Tags["gemini::enumtypename"] = "DLPCriteriaPerDayAtta";
        // The reverse side of this relation, DLPBLPerDayAttaCrits, is multi-valued, so one
        // category can be shared by many of these criteria.
        MemberSchema.Category = _schema.AddRelationSchemaElement(typeof(TC.FingerPrintCategory), "Category_RefID", TC.FingerPrintCategory.GetRFLClassSchema(true), "DLPBLPerDayAttaCrits");
        MemberSchema.Category.Tags["oppositereferencename"] = "DLPBLPerDayAttaCrits";
        MemberSchema.Category.Tags["LNDEmbedded"] = "true";
        MemberSchema.Category.Tags["gemini::reftype"] = "single";
        MemberSchema.Category.Tags["gemini::reversereftype"] = "multi";
        _schema.Complete = true;
      }
    }
    /// <summary>Gets or sets the CritType member value. </summary>
    public long CritType
    {
      get { return m_enuCritType; }
      set
      {
        SetChanged(MemberSchema.CritType, m_enuCritType, value);
        m_enuCritType = value;
      }
    }
    /// <summary>Gets or sets the <see cref="FingerPrintCategory" /> aggregated via the member <see cref="Category" />. The property object is lazily loaded when accessed the first time. Whenever possible the member <see cref="Category_RefID"/> should be used in repetitive read scenarios instead of loading the real object in the <see cref="Category"/> property.</summary>
    public TC.FingerPrintCategory Category
    {
      // Every read resolves the category through DBContext again. Prefer Category_RefID for
      // repeated reads.
      get { return MelvoRa.Gemini.Contexts.GetInstance<TC.FingerPrintCategory>(DBContext, m_refCategory); }
      set 
      {
        long newValue= MelvoRa.Gemini.Contexts.GetObjectID(value);
        SetChanged(MemberSchema.Category, m_refCategory, newValue);
        m_refCategory = newValue; 
      }
    }
    /// <summary>Gets or sets the ObjectID of the instance reference via the member <see cref="Category"/>. Whenever possible this member should be used in repetitive read scenarios instead of loading the real object in the <see cref="Category"/> property.</summary>
    public long Category_RefID
    {
      get { return m_refCategory; }
      set
      {
        SetChanged(MemberSchema.Category, m_refCategory, value);
        m_refCategory = value;
      }
    }
    #endregion
    /// <summary>Initializes a new instance of the <see cref="DLPCritBLPerDayAtta" /> class. </summary>
    public DLPCritBLPerDayAtta() : 
        base()
    {
      // CritType starts at 0 here, not at the 10 used by the mean criteria.
      m_enuCritType = 0;
      m_refCategory = 0;
    }
    /// <summary>Initializes a new instance of the <see cref="DLPCritBLPerDayAtta" /> class as a copy of the passed parameter. Notice that the new object is considered as a new object and not from the data base. </summary>
    public DLPCritBLPerDayAtta(DLPCritBLPerDayAtta other) : 
        base(other)
    {
      m_enuCritType = other.m_enuCritType;
    }
    /// <summary>Gets the schema description for the RFL class <see cref="DLPCritBLPerDayAtta"/>. </summary>
    public new static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }
    public static new MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    /// <summary>Gets the schema description for this RFL class . </summary>
    public override MelvoRa.Gemini.SellenorRFLSchema Schema
    {
      get { return _schema; }
    }
    /// <summary>Clones this instance of <see cref="DLPCritBLPerDayAtta" />.  Notice that the new object is considered as a new object and not from the data base. </summary>
    public new DLPCritBLPerDayAtta Clone()
    {
      return (DLPCritBLPerDayAtta)CloneRFL();
    }
    /// <summary><see cref="SellenorReflection"/>clone method</summary>
    public override MelvoRa.Gemini.SellenorReflection CloneRFL()
    {
      return new DLPCritBLPerDayAtta(this);
    }
    private static MelvoRa.Gemini.SellenorReflection CreateRFL()
    {
      return new DLPCritBLPerDayAtta();
    }
  } // class DLPCritBLPerDayAtta
}
